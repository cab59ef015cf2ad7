/*
 * Tests the About tab of a running Crypt: the version label, the links that open the web site, and
 * each outcome of the update check. The update check reads a version from a local HttpListener
 * (Site) at the uri in this test's copy of the settings. Programs that Crypt launches are replaced
 * by shell scripts that append their arguments to a record file, which Lines polls. Each Site is
 * created before the CryptRun, so it is already listening when the check runs.
 */
namespace Crypt.Tests
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    public class AboutTests : CryptTest
    {
        private readonly string uri;

        public AboutTests()
        {
            // Crypt reads this same "uri" setting from the copied config, so the Site listening
            // here gets its version request and the links open this address.
            uri = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = config }, ConfigurationUserLevel.None).AppSettings.Settings["uri"].Value;
        }

        // A program that writes the arguments it was started with into a file.
        private string Recorder(string program)
        {
            string record = Path.Combine(dir, Path.GetFileName(program) + ".args");
            // "$*" joins all the arguments with spaces and appends them as one line, so each
            // launch adds exactly one line to the record.
            File.WriteAllText(program, "#!/bin/sh\necho \"$*\" >> '" + record + "'\n");
            // Without the execute bit, the program could not start the script.
            Process.Start("chmod", "+x " + program).WaitForExit();
            return record;
        }

        private static string[] Lines(string record, int count)
        {
            // Returning null keeps Until polling every 50 ms, for up to 20 s. Once the record has
            // at least count lines, every line is returned.
            return Driver.Until(() => File.Exists(record) && File.ReadAllLines(record).Length >= count ? File.ReadAllLines(record) : null);
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            using (CryptRun run = new CryptRun(config))
            {
                run.Window.ShowAbout();
                // " 1.2" is also the version the update test treats as the same as the running
                // one.
                Assert.EndsWith(" 1.2", run.Window.Text("lblVersion"));
            }
        }

        [Fact]
        public void WebPageAndDonateOpenTheSiteThroughExplorer()
        {
            string record = Recorder(Path.Combine(dir, "explorer.exe"));
            string path = Environment.GetEnvironmentVariable("PATH");
            // dir goes first in PATH, so a launch of explorer.exe finds the recording script
            // before any other.
            Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + path);
            try
            {
                using (CryptRun run = new CryptRun(config))
                {
                    run.Window.ShowAbout();
                    run.Window.Click("lnkLblWebpage");
                    // Waiting for the first line keeps the record in click order: the web page
                    // first, then donate.
                    Lines(record, 1);
                    run.Window.Click("btnDonar");
                    Assert.Equal(new[] { uri, uri + "/donate.php" }, Lines(record, 2));
                }
            }
            finally
            {
                // PATH belongs to the whole test process, so it is restored even when an assertion
                // fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void CheckForUpdatesTellsASameOrOlderVersionAndAFailedRequest()
        {
            using (Site site = new Site(uri, "1.2"))
            using (CryptRun run = new CryptRun(config))
            {
                run.Window.ShowAbout();
                run.Window.Click("lnkLblCheckUpdate");
                // The site answers "1.2", equal to the running version.
                Assert.Equal("Info: " + Mensajes.GetString("noNewVersion"), run.Window.Answer(DialogResult.OK));

                // Version is volatile, so the serving thread picks up "1.0" on the next request. A
                // version older than the running one gets newVersionError.
                site.Version = "1.0";
                run.Window.Click("lnkLblCheckUpdate");
                Assert.Equal("Info: " + Mensajes.GetString("newVersionError"), run.Window.Answer(DialogResult.OK));

                // Closing the listener makes the request fail, which Crypt shows with the Error
                // caption.
                site.Dispose();
                run.Window.Click("lnkLblCheckUpdate");
                Assert.StartsWith("Error: ", run.Window.Answer(DialogResult.OK));
            }
        }

        [Fact]
        public void ANewerVersionIsOfferedAndYesStartsTheUpdaterAndExits()
        {
            // updater.exe goes next to Crypt.exe in the shared Bin folder, so the finally block
            // deletes it.
            string updater = Path.Combine(CryptRun.Bin, "updater.exe");
            string record = Recorder(updater);
            try
            {
                using (new Site(uri, "1.3"))
                using (CryptRun run = new CryptRun(config))
                {
                    // Answer returns "caption: text", so the caption is newVersion and the text
                    // embeds the offered version.
                    string question = Mensajes.GetString("newVersion") + ": " + Mensajes.GetString("newVersion1") + " (1.3). " + Mensajes.GetString("newVersion2");
                    run.Window.ShowAbout();
                    run.Window.Click("lnkLblCheckUpdate");
                    // No leaves Crypt open, so the link can be clicked again.
                    Assert.Equal(question, run.Window.Answer(DialogResult.No));

                    run.Window.Click("lnkLblCheckUpdate");
                    Assert.Equal(question, run.Window.Answer(DialogResult.Yes));
                    Assert.True(run.Exited());
                }
                // The updater gets the full path of Crypt.exe as its only argument.
                Assert.Equal(new[] { Path.Combine(CryptRun.Bin, "Crypt.exe") }, Lines(record, 1));
            }
            finally
            {
                File.Delete(updater);
            }
        }

        // The web site on this machine, answering every request with the latest published version.
        private sealed class Site : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Written by the test thread and read by the serving thread.
            /// </summary>
            public volatile string Version;

            public Site(string uri, string version)
            {
                Version = version;
                listener.Prefixes.Add(uri + "/");
                listener.Start();
                // A background thread, so the serving loop cannot keep the test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                try
                {
                    while (true)
                    {
                        // GetContext blocks until a request arrives. Once Dispose closes the
                        // listener, it throws and the catch ends the loop.
                        HttpListenerContext context = listener.GetContext();
                        // Every request, whatever its path, gets the bare version as ASCII text.
                        byte[] answer = Encoding.ASCII.GetBytes(Version);
                        context.Response.OutputStream.Write(answer, 0, answer.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // The site was stopped.
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
