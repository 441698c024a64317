using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ClassLibrary1;
using Microsoft.Win32;
using Xunit;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// The setup custom action, called as its host calls it: a Context holding targetdir, Install,
    /// then Commit. Mono's installutil cannot be used here: it never sets Context.
    /// </summary>
    public class SetupCustomActionTests : IDisposable
    {
        const string AppPathsKey = "Software\\microsoft\\windows\\currentversion\\app paths\\ceappmgr.exe";
        static readonly string RegistryFolder = Path.Combine(Path.GetTempPath(), "setup-registry-" + Guid.NewGuid().ToString("N"));
        readonly string folder = Path.Combine(Path.GetTempPath(), "setup-" + Guid.NewGuid().ToString("N"));

        static SetupCustomActionTests()
        {
            // Mono reads this at the first registry use and keeps HKLM there: the user's registry is
            // never touched.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryFolder);
        }

        public SetupCustomActionTests()
        {
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ceappmgr.exe"), Path.Combine(folder, "ceappmgr.exe"));
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(AppPathsKey, false);
            Directory.Delete(folder, true);
            if (Directory.Exists(RegistryFolder))
                Directory.Delete(RegistryFolder, true);
        }

        /// <summary>Runs the custom action; returns the caption of the message box it showed, if any.</summary>
        string Commit()
        {
            Installer1 installer = new Installer1();
            installer.Context = new InstallContext();
            installer.Context.Parameters["targetdir"] = folder + "/";
            Hashtable state = new Hashtable();
            installer.Install(state);

            string caption = null;
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer())
            {
                closer.Interval = 200;
                closer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms)
                    {
                        // A form disposed while it loaded stays listed under Mono, hidden.
                        if (!box.Visible)
                            continue;
                        caption = box.Text;
                        box.Close();
                        return;
                    }
                };
                closer.Start();
                installer.Commit(state);
            }
            return caption;
        }

        [Fact]
        public void CommitHandsTheRuntimeThenTheProgramToTheSyncManager()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AppPathsKey))
                key.SetValue(null, Path.Combine(folder, "ceappmgr.exe"));

            Assert.Null(Commit());

            // The second start is not waited on.
            string log = Path.Combine(folder, "ceappmgr.log");
            for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++)
                Thread.Sleep(100);
            Assert.Equal(new[] { folder + "/netcf35.ini", folder + "/aom.inf" }, File.ReadAllLines(log));
        }

        [Fact]
        public void CommitWithoutTheSyncManagerWarnsAndStartsNothing()
        {
            Assert.Equal("ActiveSync Not Found", Commit());
            Assert.False(File.Exists(Path.Combine(folder, "ceappmgr.log")));
        }
    }
}
