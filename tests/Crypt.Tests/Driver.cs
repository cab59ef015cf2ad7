namespace Crypt.Tests
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    // Works the window of a Crypt started by CryptRun, from inside its application domain.
    public class Driver : MarshalByRefObject
    {
        private Form form;

        public void WaitForWindow()
        {
            // Under Mono the window shows before its Load has run, and a call sent to it may even run in the middle of Load.
            form = Until(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "Form1" && f.Visible));
            Until(() => On(() => (bool)Field(form, typeof(Form), "is_loaded") ? form : null));
        }

        public string Text(string name) { return On(() => Find(name).Text); }
        public bool Checked(string name) { return On(() => ((CheckBox)Find(name)).Checked); }
        public bool Enabled(string name) { return On(() => Find(name).Enabled); }
        public string SelectedTab() { return On(() => ((TabControl)Find("tabControl")).SelectedTab.Name); }
        public void Type(string name, string text) { On(() => Find(name).Text = text); }
        public void Check(string name, bool value) { On(() => ((CheckBox)Find(name)).Checked = value); }
        public void ShowAbout() { On(() => ((TabControl)Find("tabControl")).SelectedIndex = 1); }

        // Clicks as the user does; the click runs later on the window's thread, so a message box it opens blocks nobody.
        public void Click(string name)
        {
            form.BeginInvoke((Action)(() =>
            {
                Control control = Find(name);
                if (control is LinkLabel)
                {
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(control, new object[] { new LinkLabelLinkClickedEventArgs(((LinkLabel)control).Links[0]) });
                }
                else
                {
                    ((Button)control).PerformClick();
                }
            }));
        }

        // Waits for a message box, answers it and returns "caption: text".
        public string Answer(DialogResult answer)
        {
            Form box = Until(() => On(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)));
            string shown = On(() => box.Text + ": " + Field(box, box.GetType(), "msgbox_text"));
            On(() => box.DialogResult = answer);
            return shown;
        }

        public void Exit()
        {
            if (form != null && !form.IsDisposed)
            {
                form.BeginInvoke((Action)(() => Application.Exit()));
            }
        }

        private Control Find(string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        // Mono's own state, which no public member shows.
        private static object Field(object target, Type type, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private T On<T>(Func<T> get)
        {
            return (T)form.Invoke(get);
        }

        private void On(Action act)
        {
            form.Invoke(act);
        }

        private static T Until<T>(Func<T> get) where T : class
        {
            Stopwatch watch = Stopwatch.StartNew();
            T found;
            while ((found = Try(get)) == null)
            {
                if (watch.Elapsed.TotalSeconds > 20)
                {
                    throw new TimeoutException("Crypt's window did not show it");
                }
                Thread.Sleep(50);
            }
            return found;
        }

        // Application.OpenForms may change on the window's thread while it is read.
        private static T Try<T>(Func<T> get) where T : class
        {
            try
            {
                return get();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
