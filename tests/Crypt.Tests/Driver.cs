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
        private int clicking;

        public void WaitForWindow()
        {
            // Under Mono the window shows before its Load has run, and a call sent to it may even run in the middle of Load.
            form = Until(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "Form1" && f.Visible));
            Until(() => On(() => (bool)Field(form, typeof(Form), "is_loaded") ? form : null));
        }

        // A second start hands its files over through a pipe, some time after it has returned.
        public void WaitForFiles(int count)
        {
            Until(() => On(() => ((string[])Field(form, typeof(Form1), "args")).Length == count ? form : null));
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
            Interlocked.Increment(ref clicking);
            form.BeginInvoke((Action)(() =>
            {
                try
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
                }
                finally
                {
                    Interlocked.Decrement(ref clicking);
                }
            }));
        }

        // Waits for a message box, answers it and returns "caption: text".
        public string Answer(DialogResult answer)
        {
            Form box = Until(() => On(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)));
            string shown = On(() => box.Text + ": " + Field(box, box.GetType(), "msgbox_text"));
            On(() => box.DialogResult = answer);

            // As a user's next click would, wait until the click has returned: under Mono an exit sent while the box
            // is still closing can end only the box's own message loop.
            Until(() => Volatile.Read(ref clicking) == 0 ? box : null);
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

        // State that no public member shows.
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

        // Waits up to 20 s for get to find something.
        internal static T Until<T>(Func<T> get) where T : class
        {
            Stopwatch watch = Stopwatch.StartNew();
            T found;
            while ((found = Try(get)) == null)
            {
                if (watch.Elapsed.TotalSeconds > 20)
                {
                    throw new TimeoutException("Not there after 20 s");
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
