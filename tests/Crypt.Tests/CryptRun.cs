// One Crypt at a time: a second one would hand its files to the first.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Crypt.Tests
{
    using System;
    using System.IO;
    using System.Resources;
    using System.Threading;

    // Starts Crypt.exe as a file manager does, in an application domain of its own: Main runs on its own
    // thread with Crypt.exe as the entry assembly and a copy of Crypt.exe.config as its settings.
    public sealed class CryptRun : IDisposable
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public readonly Driver Window;
        private readonly Thread main;

        public CryptRun(string config, params string[] files)
        {
            AppDomain domain = Start(config, files, out main);
            Window = (Driver)domain.CreateInstanceAndUnwrap(typeof(Driver).Assembly.FullName, typeof(Driver).FullName);
            Window.WaitForWindow();
        }

        // A start that returns at once, as a second start does when a window is open.
        public static bool StartAndWait(string config, params string[] files)
        {
            Thread thread;
            Start(config, files, out thread);
            return thread.Join(TimeSpan.FromSeconds(20));
        }

        public bool Exited()
        {
            return main.Join(TimeSpan.FromSeconds(20));
        }

        public void Dispose()
        {
            if (main.IsAlive)
            {
                Window.Exit();
                main.Join(TimeSpan.FromSeconds(10));
            }
        }

        private static AppDomain Start(string config, string[] files, out Thread thread)
        {
            AppDomain domain = AppDomain.CreateDomain("Crypt", null, new AppDomainSetup { ApplicationBase = Bin, ConfigurationFile = config });
            thread = new Thread(() => domain.ExecuteAssembly(Path.Combine(Bin, "Crypt.exe"), files));
            thread.Start();
            return domain;
        }
    }

    // A test with a folder of its own, holding its files and a fresh copy of the settings that the build ships.
    public abstract class CryptTest : IDisposable
    {
        protected static readonly ResourceManager Mensajes = new ResourceManager("Crypt.Mensajes", typeof(Form1).Assembly);
        protected readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "crypt-" + Guid.NewGuid().ToString("N"))).FullName;
        protected readonly string config;

        protected CryptTest()
        {
            config = Path.Combine(dir, "Crypt.exe.config");
            File.Copy(Path.Combine(CryptRun.Bin, "Crypt.exe.config"), config);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }
    }
}
