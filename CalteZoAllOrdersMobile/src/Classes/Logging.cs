/*
 * Appends timestamped entries for exceptions or free-text messages to a Log.txt file in the folder
 * the executing assembly was loaded from. Each method builds the entry in a StringBuilder, finds
 * that folder from the assembly's CodeBase URI, then opens the file in append mode. Entries
 * therefore build up across runs, and the file is created on first use.
 */
namespace CalteZo.AllOrdersMobile.Classes
{
    using System;
    using System.IO;
    using System.Text;
    using System.Reflection;

    public static class Logging
    {
        public static void LogException(Exception ex)
        {
            StringBuilder sbMsgs = new StringBuilder();
            sbMsgs.Append("-------------------------------------------------------");
            // Every field of an entry ends with the two-character sequence newline then carriage
            // return, in that order.
            sbMsgs.Append("\n\r");
            sbMsgs.Append("TimeStamp: " + DateTime.Now.ToString());
            sbMsgs.Append("\n\r");
            sbMsgs.Append("Exception: " + ex.GetType().ToString());
            sbMsgs.Append("\n\r");
            sbMsgs.Append("Message: " + ex.Message);
            sbMsgs.Append("\n\r");
            sbMsgs.Append("Stack Trace: " + ex.StackTrace);
            sbMsgs.Append("\n\r");
            // CodeBase is a URI string, so Uri.LocalPath turns it into a file-system path before
            // its directory is taken.
            var exepath = Path.GetDirectoryName(
                new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            using (StreamWriter sw = File.AppendText(
                exepath + "\\Log.txt"))
            {
                sw.Write(sbMsgs.ToString());
                sw.Flush();
            }
        }

        public static void LogMessage(string sMsgs)
        {
            StringBuilder sbMsgs = new StringBuilder();
            sbMsgs.Append("-------------------------------------------------------");
            sbMsgs.Append("\n\r");
            sbMsgs.Append("TimeStamp: " + DateTime.Now.ToString());
            sbMsgs.Append("\n\r");
            sbMsgs.Append("Message: " + sMsgs);
            sbMsgs.Append("\n\r");
            var exepath = Path.GetDirectoryName(
                new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            using (StreamWriter sw = File.AppendText(
                exepath + "\\Log.txt"))
            {
                sw.Write(sbMsgs.ToString());
                sw.Flush();
            }
        }
    }
}
