namespace Crypt
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Threading;
    using System.IO;
    using System.Net;
    using System.Security;
    using System.Resources;
    using System.Configuration;
    using System.Text;
    using System.Net.NetworkInformation;

    public partial class Form1 : Form
    {
        private static string version = "1.2";
        private String[] args;
        private static int files = 0;
        private static int performed = 0;
        private static string uri;
        private ResourceManager rm;

        public Form1(string[] args)
        {
            InitializeComponent();
            this.args = args;
            files = args.Length;
        }

        public Form1()
        {
            InitializeComponent();
            this.args = null;
            files = 0;
        }

        public void EntradaShellExt(string[] args) 
        {
            string[] argsTemp;
            int l;

            if (this.args == null)
            {
                this.args = args;
                Form1.files = args.Length;
            }
            else
            {
                l = this.args.Length;
                argsTemp = new string[args.Length + l];

                for (int i = 0; i < l; i++)
                {
                    argsTemp[i] = this.args[i];
                }
                for (int i = 0; i < args.Length; i++)
                {
                    argsTemp[this.args.Length + i] = args[i];
                }

                this.args = argsTemp;
                Form1.files = argsTemp.Length;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.ActiveControl = txtBoxPassword;

            rm = new ResourceManager("Crypt.Mensajes", this.GetType().Assembly);

            progressBar.Maximum = 0;
            lblVersion.Text = lblVersion.Text + version;

            string valKeepExt = ConfigurationManager.AppSettings["keepExt"];
            string valAddExt = ConfigurationManager.AppSettings["addExt"];
            string valDeleteFile = ConfigurationManager.AppSettings["deleteFile"];
            Form1.uri = ConfigurationManager.AppSettings["uri"];

            if (valKeepExt == "true")
            {
                chBoxKeepExt.Checked = true;
            }

            if (valAddExt == "true")
            {
                chBoxAddExt.Checked = true;
            }

            if (valDeleteFile == "true")
            {
                chBoxDeleteFile.Checked = true;
            }

            if (args != null && args.Length > 0)
            {
                int index = args[0].LastIndexOf(".");
                if (index >= 0)
                {
                    if (args[0].Substring(index).StartsWith(".cry", StringComparison.Ordinal))
                    {
                        chBoxKeepExt.Enabled = false;
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtBoxPassword.Text.Length > 0)
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                config.AppSettings.Settings.Remove("keepExt");
                if (chBoxKeepExt.Checked)
                {
                    config.AppSettings.Settings.Add("keepExt", "true");
                }
                else
                {
                    config.AppSettings.Settings.Add("keepExt", "false");
                }

                config.AppSettings.Settings.Remove("addExt");
                if (chBoxAddExt.Checked)
                {
                    config.AppSettings.Settings.Add("addExt", "true");
                }
                else
                {
                    config.AppSettings.Settings.Add("addExt", "false");
                }

                config.AppSettings.Settings.Remove("deleteFile");
                if (chBoxDeleteFile.Checked)
                {
                    config.AppSettings.Settings.Add("deleteFile", "true");
                }
                else
                {
                    config.AppSettings.Settings.Add("deleteFile", "false");
                }
                
                try
                {
                    config.Save(ConfigurationSaveMode.Modified);
                }
                catch (Exception)
                {
                    // Supresión de excepciones vacía
                }

                ConfigurationManager.RefreshSection("appSettings");


                for (int i = 0; i < args.Length; i++)
                {
                    performFile(args[i]);
                }

                if (args.Length == 0)
                {
                    Application.Exit();
                }
            }
            else
            {
                MessageBox.Show(rm.GetString("passEmpty"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void lnkLblWebpage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("explorer.exe", uri));
        }

        private void lnkLblCheckUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string location = null;
            string checkUrl = ConfigurationManager.AppSettings["uri"] + "/getVersion.php";
            int index;
            double ver1, ver2;
            Ping ping = new Ping();


            if (ping.Send(ConfigurationManager.AppSettings["pingHost"]).Status == IPStatus.Success)
            {
                try
                {
                    WebRequest request = WebRequest.Create(checkUrl);
                    request.Credentials = CredentialCache.DefaultCredentials;
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream data = response.GetResponseStream();
                    StreamReader reader = new StreamReader(data);
                    string recVersion = reader.ReadToEnd();
                    reader.Close();
                    data.Close();
                    response.Close();

                    ver1 = Convert.ToDouble(recVersion);
                    ver2 = Convert.ToDouble(version);
                    if (ver2 < ver1)
                    {
                        if (MessageBox.Show(rm.GetString("newVersion1") + " (" + recVersion + "). " + rm.GetString("newVersion2"), rm.GetString("newVersion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            location = System.Reflection.Assembly.GetEntryAssembly().Location;
                            index = location.LastIndexOf(Path.DirectorySeparatorChar);
                            if (index != -1)
                            {
                                location = location.Substring(0, index);
                            }
                            Process.Start(location + Path.DirectorySeparatorChar + "updater.exe", System.Reflection.Assembly.GetEntryAssembly().Location);
                            Application.Exit();
                        }

                    }
                    else if (ver2 == ver1)
                    {
                        MessageBox.Show(rm.GetString("noNewVersion"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (ver2 > ver1)
                    {
                        MessageBox.Show(rm.GetString("newVersionError"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                catch (Exception excp)
                {
                    MessageBox.Show(excp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
            else
            {
                MessageBox.Show(rm.GetString("noInternet"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            
        }

        private void performFile(string dir)
        {

            BinaryReader origenReader = null;
            BinaryWriter destinoWriter = null;


            if (File.Exists(dir))
            {

                String destino = dir;
                int index = dir.LastIndexOf(".");

                if (index >= 0 && dir.Substring(index).StartsWith(".cry", StringComparison.Ordinal))
                {
                    if (chBoxAddExt.Checked)
                    {
                        destino = dir.Substring(0, index);
                    }
                }
                else
                {
                    if (!chBoxKeepExt.Checked)
                    {
                        index = dir.LastIndexOf(".");
                        if (index != -1)
                        {
                            destino = dir.Substring(0, index);
                        }
                    }
                    if (chBoxAddExt.Checked)
                    {
                        destino = destino + ".cry"; 
                    }
                }

                if (File.Exists(destino))
                {
                    int i = 0;
                    string temp;

                    do
                    {
                        i += 1;
                        temp = destino + "(" + i + ")" ;
                    } while (File.Exists(temp));

                    destino = temp;
                }

                
                try
                {
                    origenReader = new BinaryReader(new FileStream(dir, FileMode.Open));
                    destinoWriter = new BinaryWriter(new FileStream(destino, FileMode.Create));
                }
                catch (System.Security.SecurityException)
                {
                    if (origenReader != null) origenReader.Close();
                    MessageBox.Show(rm.GetString("privilegesError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Application.Exit();
                    return;
                }
                catch (Exception ex)
                {
                    if (origenReader != null) origenReader.Close();
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return;
                }


                String password = txtBoxPassword.Text;
                byte[] passBytes = Encoding.UTF8.GetBytes(password);

                long longitud = (origenReader.BaseStream.Length + passBytes.Length - 1) / passBytes.Length;
                progressBar.Maximum = (int)(progressBar.Maximum + longitud); 

                CustomThreadArgs cta = new CustomThreadArgs(this, passBytes, dir, origenReader, destinoWriter);
                Thread thread = new Thread(new ParameterizedThreadStart(ThreadProc));
                thread.Start(cta);

            }
            else
            {
                MessageBox.Show(dir + "\n" + rm.GetString("noFile"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Interlocked.Increment(ref performed);
                if (performed == files)
                {
                    Application.Exit();
                }
            }

            return;
        }

        private static void ThreadProc(object cta)
        {
            CustomThreadArgs ct = (CustomThreadArgs)cta;
            String origendir = ct.origen;
            Form1 form = (Form1)ct.form;
            byte[] passBytes = ct.passBytes;
            BinaryReader origenReader = ct.origenReader;
            BinaryWriter destinoWriter = ct.destinoWriter;

            DisableOkButtonAndTextBox(form);

            int count = 0;

            
            if (origenReader.BaseStream.Position < origenReader.BaseStream.Length)
            {
                do
                {
                    destinoWriter.Write(XOR(origenReader.ReadBytes(passBytes.Length), passBytes));

                    count += 1;
                    if (count % 100 == 0)
                    {
                        SafeThread(ct.form);
                    }
                } while (origenReader.BaseStream.Position < origenReader.BaseStream.Length);
            }

            origenReader.Close();
            destinoWriter.Close();
            if (form.chBoxDeleteFile.Checked)
            {
                File.Delete(origendir);
            }

            Interlocked.Increment(ref performed);

            if (performed == files)
            {
                Application.Exit();
            }

            return;
        }


        public delegate void ProgressBarCallback(Object obj);

        private static void SafeThread(Object form)
        {
            Form1 Form = (Form1)form;
           
            if (Form.progressBar.InvokeRequired)
            {
                ProgressBarCallback d = new ProgressBarCallback(SafeThread);
                Form.Invoke(d, new object[] { Form });
            }
            else
            {
                Form.progressBar.Value = Form.progressBar.Value + 100;
            }

        }

        private static void SafeThreadComplete(Object form)
        {
            Form1 Form = (Form1)form;
            Form.progressBar.Value = Form.progressBar.Maximum;
        }

        private static void DisableOkButtonAndTextBox(Object form)
        {

            Form1 Form = (Form1)form;

            if (Form.btnOk.InvokeRequired)
            {
                ProgressBarCallback d = new ProgressBarCallback(DisableOkButtonAndTextBox);
                Form.Invoke(d, new object[] { Form });
            }
            else
            {
                Form.btnOk.Enabled = false;
            }


            if (Form.txtBoxPassword.InvokeRequired)
            {
                ProgressBarCallback d = new ProgressBarCallback(DisableOkButtonAndTextBox);
                Form.Invoke(d, new object[] { Form });
            }
            else
            {
                Form.txtBoxPassword.Enabled = false;
            }
        }

        static byte[] XOR(byte[] buffer1, byte[] buffer2)
        {
            byte[] ret = new byte[buffer1.Length];

            for (int i = 0; i < buffer1.Length; i++)
                ret[i] = (byte)(buffer1[i] ^ buffer2[i]);

            return ret;
        }

        private void txtBoxPassword_TextChanged(object sender, EventArgs e)
        {
            if (txtBoxPassword.Text.Length > 0)
            {
                btnOk.Enabled = true;
            }
            else
            {
                btnOk.Enabled = false;
            }
        }

        private void btnDonar_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo("explorer.exe", uri + "/donate.php"));
        }
        

        private class CustomThreadArgs
        {
            public Object form;
            public byte[] passBytes;
            public string origen;
            public BinaryReader origenReader;
            public BinaryWriter destinoWriter;

            public CustomThreadArgs(Object o, byte[] p, string ori, BinaryReader or, BinaryWriter dw)
            {
                form = o;
                passBytes = p;
                origen = ori;
                origenReader = or;
                destinoWriter = dw;
            }
        }
    }
}
