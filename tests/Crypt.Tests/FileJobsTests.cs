/*
 * Tests the Crypt tab end to end. Each test starts Crypt on files in its own folder, sets the
 * options and password through Driver, clicks OK and waits for the exit. The written files are
 * compared byte for byte with Xor. Other cases cover the naming of the new file, options saved in
 * the copied config for the next start, files handed over by a second start, and the messages
 * shown for bad input.
 */
namespace Crypt.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Xunit;

    public class FileJobsTests : CryptTest
    {
        private string NewFile(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Xor repeats the UTF-8 password bytes over the data. For "abc" with "pw" (0x70, 0x77):
        /// 0x61^0x70=0x11, 0x62^0x77=0x15, 0x63^0x70=0x13. An empty password has no key bytes, so i
        /// % 0 throws for any non-empty data.
        /// </summary>
        private static byte[] Xor(byte[] data, string password)
        {
            byte[] key = Encoding.UTF8.GetBytes(password);
            return data.Select((b, i) => (byte)(b ^ key[i % key.Length])).ToArray();
        }

        // Starts Crypt on the files with these options, types the password, clicks OK and waits for the exit.
        private void Perform(string password, bool keepExt, bool addExt, bool deleteFile, params string[] files)
        {
            using (CryptRun run = new CryptRun(config, files))
            {
                // All three options are set every time, because the options saved by an earlier
                // run in the same config would otherwise carry over.
                run.Window.Check("chBoxKeepExt", keepExt);
                run.Window.Check("chBoxAddExt", addExt);
                run.Window.Check("chBoxDeleteFile", deleteFile);
                run.Window.Type("txtBoxPassword", password);
                run.Window.Click("btnOk");
                // Exited waits up to 20 s for Crypt's main thread to end after OK.
                Assert.True(run.Exited());
            }
        }

        [Fact]
        public void StartOpensTheCryptTabWithTheSavedOptionsAndNoKeepExtensionForACryFileAndCancelExits()
        {
            // With a.cry first, Keep extension is unticked and disabled. The other boxes show the
            // defaults from the shipped config.
            using (CryptRun run = new CryptRun(config, NewFile("a.cry", "x"), NewFile("b.txt", "y")))
            {
                Assert.Equal("tabPageCrypt", run.Window.SelectedTab());
                Assert.False(run.Window.Checked("chBoxKeepExt"));
                Assert.True(run.Window.Checked("chBoxAddExt"));
                Assert.False(run.Window.Checked("chBoxDeleteFile"));
                Assert.False(run.Window.Enabled("chBoxKeepExt"));
            }
            // The files from the first run are still in dir. With b.txt first, Keep extension is
            // enabled.
            using (CryptRun run = new CryptRun(config, Path.Combine(dir, "b.txt"), Path.Combine(dir, "a.cry")))
            {
                Assert.True(run.Window.Enabled("chBoxKeepExt"));

                run.Window.Click("btnCancel");
                Assert.True(run.Exited());
            }
        }

        [Fact]
        public void EncryptWritesEachFileXoredWithThePasswordAndExits()
        {
            // 599 bytes are 100 blocks of the password, the last one short: the progress bar must hold them all.
            string a = NewFile("a.txt", new string('x', 599));
            // "hi" is shorter than the password, so only the first two key bytes are used.
            string b = NewFile("b.bin", "hi");

            // With no kept extension and Add extension ticked, a.txt becomes a.cry and b.bin
            // becomes b.cry.
            Perform("secret", false, true, false, a, b);

            // a is read again as the expected input, which works because Delete is off and the
            // source stays.
            Assert.Equal(Xor(File.ReadAllBytes(a), "secret"), File.ReadAllBytes(Path.Combine(dir, "a.cry")));
            Assert.Equal(Xor(File.ReadAllBytes(b), "secret"), File.ReadAllBytes(Path.Combine(dir, "b.cry")));
        }

        [Fact]
        public void DecryptWithTheSamePasswordGivesBackTheOriginalBytes()
        {
            string a = NewFile("a.txt", "some text that is longer than the password");
            // 'ä' is two bytes in UTF-8, so the key is 9 bytes long, not 8.
            Perform("pässwort", false, true, false, a);

            // XOR with the same key undoes itself. The asserted name shows that a.cry yields "a",
            // with no .cry added.
            Perform("pässwort", false, true, false, Path.Combine(dir, "a.cry"));

            Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(Path.Combine(dir, "a")));
        }

        [Fact]
        public void DeleteOriginalFileRemovesTheSourceOnceWritten()
        {
            string a = NewFile("a.txt", "to be deleted");

            Perform("pw", false, true, true, a);

            Assert.False(File.Exists(a));
            // The source is gone, but the encrypted copy was fully written.
            Assert.Equal(Xor(Encoding.UTF8.GetBytes("to be deleted"), "pw"), File.ReadAllBytes(Path.Combine(dir, "a.cry")));
        }

        [Theory]
        [InlineData(true, true, new string[0], "a.txt.cry")]
        [InlineData(false, false, new string[0], "a")]
        [InlineData(false, true, new[] { "a.cry", "a.cry(1)" }, "a.cry(2)")]
        public void NameRulesOfTheNewFile(bool keepExt, bool addExt, string[] existing, string expected)
        {
            foreach (string name in existing)
            {
                NewFile(name, "already here");
            }

            // The rows cover: keep and add gives a.txt.cry, neither gives a, and add alone with
            // a.cry and a.cry(1) taken gives a.cry(2).
            Perform("pw", keepExt, addExt, false, NewFile("a.txt", "abc"));

            Assert.Equal(Xor(Encoding.UTF8.GetBytes("abc"), "pw"), File.ReadAllBytes(Path.Combine(dir, expected)));
        }

        [Fact]
        public void OptionsSavedOnOkWithNoFilesAreTickedAtTheNextStart()
        {
            // OK with no files saves the options into the copied config, and Crypt still exits.
            Perform("pw", true, false, true);

            using (CryptRun run = new CryptRun(config))
            {
                Assert.True(run.Window.Checked("chBoxKeepExt"));
                Assert.False(run.Window.Checked("chBoxAddExt"));
                Assert.True(run.Window.Checked("chBoxDeleteFile"));
            }
        }

        [Fact]
        public void SecondStartHandsItsFilesToTheOpenWindowAndOneOkHandlesAll()
        {
            string a = NewFile("a.txt", "first");
            string b = NewFile("b.txt", "second");

            using (CryptRun run = new CryptRun(config, a))
            {
                // True means the second start's Main returned within 20 s, without opening a
                // window of its own.
                Assert.True(CryptRun.StartAndWait(config, b));
                // The handed-over file arrives later through a pipe, so this waits until the
                // window holds both files.
                run.Window.WaitForFiles(2);
                run.Window.Type("txtBoxPassword", "pw");
                run.Window.Click("btnOk");
                Assert.True(run.Exited());
            }

            Assert.Equal(Xor(Encoding.UTF8.GetBytes("first"), "pw"), File.ReadAllBytes(Path.Combine(dir, "a.cry")));
            Assert.Equal(Xor(Encoding.UTF8.GetBytes("second"), "pw"), File.ReadAllBytes(Path.Combine(dir, "b.cry")));
        }

        [Fact]
        public void EmptyPasswordAndAPathThatIsNoFileAreTold()
        {
            string missing = Path.Combine(dir, "missing.txt");

            using (CryptRun run = new CryptRun(config, missing))
            {
                // No password has been typed yet, so OK only reports passEmpty and the window
                // stays open.
                run.Window.Click("btnOk");
                Assert.Equal("Info: " + Mensajes.GetString("passEmpty"), run.Window.Answer(DialogResult.OK));

                run.Window.Type("txtBoxPassword", "pw");
                run.Window.Click("btnOk");
                // The message is the path, a newline, then noFile, and after it Crypt exits.
                Assert.Equal("Info: " + missing + "\n" + Mensajes.GetString("noFile"), run.Window.Answer(DialogResult.OK));
                Assert.True(run.Exited());
            }
            // Only the copied config is left, so no output file was written.
            Assert.Single(Directory.GetFiles(dir));
        }

        [Fact]
        public void ATargetThatCannotBeWrittenShowsTheErrorAndExits()
        {
            // A directory already occupies the target path a.cry, so writing there fails.
            Directory.CreateDirectory(Path.Combine(dir, "a.cry"));

            using (CryptRun run = new CryptRun(config, NewFile("a.txt", "abc")))
            {
                run.Window.Type("txtBoxPassword", "pw");
                run.Window.Click("btnOk");
                Assert.StartsWith("Error: ", run.Window.Answer(DialogResult.OK));
                Assert.True(run.Exited());
            }
        }
    }
}
