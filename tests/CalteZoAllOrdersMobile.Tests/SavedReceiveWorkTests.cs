/*
 * Saves the Receive work made by StartAndScan to disk, starts a new main form that finds it, and
 * submits it. The second form runs with an empty scan set and another current action. So the
 * restored statuses and the scanned total of 34 can only come from the saved files. Submitting
 * sets the saved action back to -1 and removes the SavedData folder.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using Xunit;
using Action = CalteZo.AllOrdersMobile.Classes.Action;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    public class SavedReceiveWorkTests : IClassFixture<AOWebServicesFixture>
    {
        private readonly AOWebServicesFixture server;

        public SavedReceiveWorkTests(AOWebServicesFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void SavedWorkIsListedAgainOnTheNextStartAndClearedOnceSubmitted()
        {
            using (new MessageBoxAnswers())
            using (FormMain form = ReceivePurchaseOrdersTests.StartAndScan(server.Url))
            {
                Screen.Click(form, "buttonSaveToDisk");
                // The user then leaves the list; the saved work stays on disk.
                Screen.Click(form, "buttonStopScanning");
            }
            // The settings record that Receive work is waiting on disk.
            Assert.Equal((short)Action.Receive, AppContext.Settings.SavedAction);

            // The next start offers the saved work; No resumes it on the order list, offline.
            AppContext.DSScanInfo = new DataSetScanInfo();
            AppContext.CurrentAction = Action.Count;
            using (MessageBoxAnswers answers = new MessageBoxAnswers(DialogResult.No))
            using (FormMain form = new FormMain())
            {
                AppContext.FormMainReference = form;
                form.Show();
                Assert.StartsWith("Saved data found!", answers.Shown.Single());
                Assert.IsType<UserControlPOList>(form.Controls[0]);
                Assert.Equal(new[] { "7001 Partial", "7002 Received" }, Screen.Statuses());
                // Same total as before saving: 20 + 12 + 2.
                Assert.Equal(34, AppContext.GetScannedQuantity(""));

                Screen.Click(form, "buttonSubmitScans");
            }
            // -1 marks that no saved work is left.
            Assert.Equal(-1, AppContext.Settings.SavedAction);
            Assert.False(Directory.Exists(Path.GetDirectoryName(typeof(AppContext).Assembly.Location) + "\\SavedData"));
        }
    }
}
