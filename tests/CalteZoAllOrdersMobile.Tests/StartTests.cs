/*
 * Runs the built program as a separate Mono process and judges its start from Mono's method trace
 * instead of from forms in the test process. Each test instance copies the test folder's .exe,
 * .dll and .config files into its own temporary folder. Start launches the program there, tracing
 * UserControl.OnLoad and MessageBox.Show, and collects its output. Traced polls that output, and
 * Dispose kills any process still running and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// The program's start as a user makes it: the built .exe under Mono, on the tests' display, in a
    /// fresh copy of its folder, which also holds its single-instance lock. Mono's trace tells which
    /// screen loaded and which message box was shown.
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder, database
        /// and lock.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        readonly List<Process> started = new List<Process>();

        public StartTests()
        {
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                if (file.EndsWith(".exe") || file.EndsWith(".dll") || file.EndsWith(".config"))
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        }

        public void Dispose()
        {
            foreach (Process program in started)
            {
                // A process that has already exited is only waited for and disposed.
                if (!program.HasExited)
                    program.Kill();
                program.WaitForExit();
                program.Dispose();
            }
            Directory.Delete(folder, true);
        }

        Process Start(StringBuilder output)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono",
                "--trace=M:System.Windows.Forms.UserControl:OnLoad,M:System.Windows.Forms.MessageBox:Show CalteZoAllOrdersMobile.exe");
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            // MONO_IOMAP=all lets Mono map Windows-style paths and case differences onto the file
            // system.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // With XDG_RUNTIME_DIR inside the test folder, each test's instance lock stays apart
            // from other runs.
            info.EnvironmentVariables["XDG_RUNTIME_DIR"] = folder;
            Process program = Process.Start(info);
            started.Add(program);
            // Output arrives on another thread, so appends and reads lock the same builder.
            program.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e) { lock (output) output.AppendLine(e.Data); };
            program.BeginOutputReadLine();
            return program;
        }

        /// <summary>Waits up to a minute for a traced call whose line holds the text.</summary>
        static bool Traced(StringBuilder output, string call, string text)
        {
            // 600 tries 100 ms apart give the one-minute limit, and each try splits the whole
            // output again.
            for (int i = 0; i < 600; i++)
            {
                lock (output)
                    foreach (string line in output.ToString().Split('\n'))
                        if (line.Contains("ENTER: " + call) && line.Contains(text))
                            return true;
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void FirstStartBuildsTheDatabaseAndShowsTheLoginWhileASecondStartEndsAtOnce()
        {
            StringBuilder first = new StringBuilder();
            Start(first);
            // The login screen's OnLoad must appear in the trace; on failure the assertion shows
            // the whole output.
            Assert.True(Traced(first, "System.Windows.Forms.UserControl:OnLoad", "UserControlLogIn"), first.ToString());
            using (SQLiteConnection database = new SQLiteConnection("Data Source=" + Path.Combine(folder, "Database", "AOMobileData.db")))
            {
                database.Open();
                // The new database must hold 7 tables.
                Assert.Equal(7L, new SQLiteCommand("SELECT count(*) FROM sqlite_master WHERE type = 'table'", database).ExecuteScalar());
            }

            StringBuilder second = new StringBuilder();
            Process again = Start(second);
            // The second start must exit by itself within 30 s, with code 0.
            Assert.True(again.WaitForExit(30000), second.ToString());
            Assert.Equal(0, again.ExitCode);
        }

        [Fact]
        public void FailedDatabaseInitialisationShowsTheErrorAndLeavesNoDatabase()
        {
            // With SQLite's native library removed, database setup fails, and the message box
            // trace must name the missing file.
            File.Delete(Path.Combine(folder, "SQLite.Interop.dll"));
            StringBuilder output = new StringBuilder();
            Start(output);
            Assert.True(Traced(output, "System.Windows.Forms.MessageBox:Show", "SQLite.Interop.dll"), output.ToString());
            Assert.False(File.Exists(Path.Combine(folder, "Database", "AOMobileData.db")));
        }
    }
}
