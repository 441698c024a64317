/*
 * Runs a form only when no other copy holds a mutex named after the executing assembly, using
 * coredll.dll's CreateMutex and ReleaseMutex.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zalbefen
{
    internal static class SingleInstanceApplication
    {
        private const long ERROR_ALREADY_EXISTS = 183;
        [DllImport("coredll.dll", SetLastError = true)]

        public static extern IntPtr CreateMutex(IntPtr Attr, bool Own, String Name);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool ReleaseMutex(IntPtr hMutex);

        public static void Run(Form frm)
        {
            string appname = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

            IntPtr appMutex = CreateMutex(IntPtr.Zero, true, appname);
            // Read immediately after CreateMutex; error 183 means the named mutex already existed,
            // so the form is skipped and the mutex released.
            long lastErr = Marshal.GetLastWin32Error();

            if (lastErr != ERROR_ALREADY_EXISTS)
                Application.Run(frm);
            ReleaseMutex(appMutex);
        }
    }
}
