/*
 * Tests the count activity against the web service fixture by driving FormMain as a user would.
 * Each test puts the count scan control on the form, types a number and clicks Go, then checks the
 * shared AppContext data sets and which control the form shows next. The constructor and Dispose
 * reset the saved action and clear DSCounts, so counted lines from one test never reach the next.
 * MessageBoxAnswers and ModalSteps close the boxes and modal lists that the clicks open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using CalteZo.AllOrdersMobile.Forms;
using Xunit;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// Count: the count scan loads a count from the web service stand-in, and the count view's
    /// submit stores the counted quantities there.
    /// </summary>
    public class CountTests : IClassFixture<AOWebServicesFixture>, IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so every test gets a fresh main form, which
        /// Dispose releases.
        /// </summary>
        private readonly FormMain formMain = new FormMain();

        public CountTests()
        {
            // The saved action is reset to -1 before the form is shown, so the form's start-up
            // does not depend on what an earlier test left behind.
            AppContext.Settings.SavedAction = -1;
            AppContext.DSCounts.Clear();
            // The code under test reaches the form through AppContext.FormMainReference, so it
            // must point at this test's form before any control is clicked.
            AppContext.FormMainReference = formMain;
            formMain.Show();
        }

        public void Dispose()
        {
            AppContext.DSCounts.Clear();
            formMain.Dispose();
        }

        /// <summary>
        /// Shows the count scan, as the Count activity does, types a count number and presses Go.
        /// </summary>
        private void ScanCount(string countNumber)
        {
            UserControlCountScan countScan = new UserControlCountScan();
            // Clearing first leaves the scan control as the only child, so formMain.Controls[0] is
            // whatever screen the scan replaces it with.
            formMain.Controls.Clear();
            formMain.Controls.Add(countScan);
            // Controls are found by their designer names; if a name does not match, the indexer
            // yields null and the test fails there.
            countScan.Controls["textBoxCount"].Text = countNumber;
            ((Button)countScan.Controls["buttonGo"]).PerformClick();
        }

        [Fact]
        public void AnOpenCountIsLoadedAndShown()
        {
            ScanCount("301");

            // Count 301 should come back with a header row numbered CNT-301 in Table and four
            // lines in Table1.
            Assert.Equal("CNT-301", AppContext.DSCountInfo.Tables["Table"].Rows[0]["DocNo"]);
            Assert.Equal(4, AppContext.DSCountInfo.Tables["Table1"].Rows.Count);
            Assert.IsType<UserControlCountView>(formMain.Controls[0]);
        }

        [Fact]
        public void AClosedCountIsRefused()
        {
            // No answers are queued, so the refusal box is closed with OK and its text is
            // recorded.
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            {
                ScanCount("302");
                Assert.Equal(new[] { "Count not found or is closed!" }, answers.Shown);
            }
            // A refused count leaves DSCountInfo null, so nothing of count 302 is kept.
            Assert.Null(AppContext.DSCountInfo);
        }

        [Fact]
        public void ACountLoadsAgainAfterTheCountItemsListHasShownItsGrid()
        {
            ScanCount("301");
            using (ModalSteps steps = new ModalSteps())
            {
                // This step runs once FormCountItemsList is the top form, which the See Count
                // Items click below opens.
                steps.On<FormCountItemsList>(f =>
                {
                    // The grid is bound when the list is activated; Mono under Xvfb raises no Activated.
                    ModalSteps.Call(f, "OnActivated", EventArgs.Empty);
                    // Closing the list through its pbX picture box lets ShowDialog return to the
                    // count view.
                    ModalSteps.Click(f, "pbX");
                });
                ((Button)formMain.Controls[0].Controls["buttonSeeCountItems"]).PerformClick();
                steps.Verify();
            }

            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            {
                // Scanning the same count a second time must raise no message box and land on the
                // count view again.
                ScanCount("301");
                Assert.Empty(answers.Shown);
            }
            Assert.IsType<UserControlCountView>(formMain.Controls[0]);
        }

        [Fact]
        public void SubmittedCountsAreStoredOnTheServer()
        {
            ScanCount("301");
            // As the count item screen records a counted line.
            AppContext.DSCounts.CountItems.Rows.Add(1, 2, 101, string.Empty, 38d);
            // Committing the added row leaves it in the Unchanged state before the submit runs.
            AppContext.DSCounts.CountItems.AcceptChanges();

            // The one queued OK answers "Are you sure?"; the following "Count saved!" box falls
            // back to OK.
            using (MessageBoxAnswers answers = new MessageBoxAnswers(DialogResult.OK))
            {
                ((Button)formMain.Controls[0].Controls["buttonSubmitCounts"]).PerformClick();
                Assert.Equal(new[] { "Are you sure?", "Count saved!" }, answers.Shown);
            }
            // The line is read back from the service, not the local set, so the check shows that
            // the submit reached the server.
            DataRow line = AppContext.WSProxy.GetCountInfo(AppContext.LoginInfo, 301).Tables["Table1"].Select("CIID = 1")[0];
            Assert.Equal(38m, line["CntINewQty"]);
            // A successful submit empties the local CountItems table.
            Assert.Equal(0, AppContext.DSCounts.CountItems.Count);
        }
    }
}
