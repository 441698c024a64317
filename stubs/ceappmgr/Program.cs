// Stand-in for ceappmgr.exe, the desktop sync manager that the setup custom action
// (ClassLibrary1/src/Installer1.cs) starts to hand a file to the device. There is no device
// here: it installs nothing and only records the file it was asked to install, one line a start,
// at the end of ceappmgr.log in its own folder.
using System;
using System.IO;

static class Program
{
    static void Main(string[] args)
    {
        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ceappmgr.log"),
            string.Join(" ", args) + Environment.NewLine);
    }
}
