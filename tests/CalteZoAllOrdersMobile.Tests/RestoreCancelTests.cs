using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using Xunit;
using Action = CalteZo.AllOrdersMobile.Classes.Action;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    public class RestoreCancelTests
    {
        /// <summary>
        /// The main form run as Program.Main runs it, by Application.Run, with saved Ship work: Cancel
        /// on the restore prompt ends the run, and the work stays saved for the next start. (Mono
        /// keeps the form, disposed while it loaded, hidden in Application.OpenForms.)
        /// </summary>
        [Fact]
        public void CancelOnTheRestorePromptQuitsAndKeepsTheSavedWork()
        {
            AppContext.DSPickInfo = new DataSetPickInfo();
            AppContext.DSSalesOrderInfo = OrderData.SalesOrders();
            FormMain form = new FormMain();
            using (MessageBoxAnswers answers = new MessageBoxAnswers(DialogResult.OK, DialogResult.Cancel))
            using (Timer giveUp = new Timer { Interval = 30000 })
            {
                AppContext.SaveToDisk(Action.Ship);
                AppContext.FormMainReference = form;
                // Were the form to stay, the run ends here and the test fails.
                giveUp.Tick += delegate { Application.ExitThread(); };
                giveUp.Start();
                Application.Run(form);
                Assert.StartsWith("Saved data found!", answers.Shown[1]);
                Assert.Equal(2, answers.Shown.Count);
            }
            Assert.True(form.IsDisposed);
            Assert.Equal((short)Action.Ship, AppContext.Settings.SavedAction);
            AppContext.ClearDiskData();
        }
    }
}
