/*
 * Runs a post-commit install step that finds an executable through its registry App Paths entry
 * and starts it twice with files from the install target directory. The first run gets an .ini
 * file and is waited on; the second gets an .inf file and is left running. If the registry key is
 * missing, a warning dialog is shown and nothing starts.
 */
namespace ClassLibrary1
{
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Configuration.Install;
    using System.Diagnostics;
    using Microsoft.Win32;

    [RunInstaller(true)]
    public class Installer1 : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Cleanup any components being used.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        public Installer1()
        {
            InitializeComponent();
        }

        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
            // The key's default value holds the executable's full path.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\microsoft\\windows\\currentversion\\app paths\\ceappmgr.exe");
            if (key != null)
            {
                string strCmd = key.GetValue(null) as string;
                key.Close();
                // Quoting keeps paths with spaces as one argument; file names are appended
                // directly, so targetdir must end with a separator.
                string cabpath = "\"" + Context.Parameters["targetdir"] + "aom.inf\"";
                string initpath = "\"" + Context.Parameters["targetdir"] + "netcf35.ini\"";
                // A missing or non-string default value starts nothing and shows no warning.
                if (strCmd != null)
                {
                    Process p = new Process();
                    p.StartInfo.FileName = strCmd;
                    p.StartInfo.Arguments = initpath;
                    p.Start();
                    // Waiting ensures the .ini run finishes before the .inf run begins.
                    p.WaitForExit();
                    p.Close();

                    Process p2 = new Process();
                    p2.StartInfo.FileName = strCmd;
                    p2.StartInfo.Arguments = cabpath;
                    p2.Start();
                    // Close frees the handle without waiting, so Commit returns while the second
                    // run continues.
                    p2.Close();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("ActiveSync (Windows 2000/XP) or Windows Mobile Device Center (Windows Vista/7) must be installed and running before All Orders Mobile can be installed.", "ActiveSync Not Found", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
    }
}
