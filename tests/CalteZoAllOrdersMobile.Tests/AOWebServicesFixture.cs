using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Database;
using Xunit;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// Starts the AOWebServices stand-in (stubs/AOWebServicesStub) on a free loopback port as a
    /// child process, with its seed data fresh, and logs the program in to it as the login screen
    /// does (AppContext.WSProxy, LoginInfo and UserRoles); stops it when disposed. A test class
    /// gets its own server with IClassFixture&lt;AOWebServicesFixture&gt;.
    /// </summary>
    public sealed class AOWebServicesFixture : IDisposable
    {
        public const string UserName = "demo", Password = "demo123";

        private readonly Process server;

        public string Url { get; private set; }

        public AOWebServicesFixture()
        {
            // The build copies the stand-in and its data file beside the tests.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AOWebServicesStub.exe");
            TcpListener freePort = new TcpListener(IPAddress.Loopback, 0);
            freePort.Start();
            int port = ((IPEndPoint)freePort.LocalEndpoint).Port;
            freePort.Stop();

            server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1}", exe, port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            try
            {
                if (server.StandardOutput.ReadLine() == null)
                    throw new InvalidOperationException("The AOWebServices stand-in did not start: " + exe);

                Url = string.Format("http://127.0.0.1:{0}/AOWebServices.asmx", port);
                AppContext.WSProxy = new AOWebServices { Url = Url };
                AppContext.LoginInfo = new LoginInfo { UserName = UserName, Password = Password };
                AppContext.UserRoles = AppContext.WSProxy.Login(AppContext.LoginInfo);
            }
            catch
            {
                // xunit does not dispose a fixture whose constructor threw.
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// What the login screen does after the login call (preferences, general data), with no
        /// adjustments pending: the start of each warehousing test.
        /// </summary>
        public void StartWarehousing()
        {
            SQLiteDatabase.InitializeDatabase();
            WarehousingUtilities.PopulateSettingsWithPreferences();
            Assert.True(WarehousingUtilities.SynchronizeGeneralData());
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblAdjustments");
        }

        public void Dispose()
        {
            if (!server.HasExited)
                server.Kill();
            server.WaitForExit();
            server.Dispose();
        }
    }
}
