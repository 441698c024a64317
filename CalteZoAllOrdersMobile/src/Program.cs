/*
 * Builds the main form, stores it in AppContext.FormMainReference, then runs it through
 * SingleInstanceApplication; any exception escaping the run is passed to Logging.LogException.
 */
using System;
using System.Windows.Forms;
using Zalbefen;
using CalteZo.AllOrdersMobile.Classes;

namespace CalteZo.AllOrdersMobile
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            FormMain frm = new FormMain();
            AppContext.FormMainReference = frm;

            try
            {
                SingleInstanceApplication.Run(frm);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex);
            }
        }
    }
}
