/*
 * Runs one test across two starts of FormMain. The first start counts 38 Widget Small in A-01 on
 * count 301, saves to disk, and abandons the count with Change Count, which empties DSCounts and
 * returns to the count scan. The second start, made as Program.Main makes it, opens on the saved
 * count's view. Its items list shows the saved line with its difference. The three message boxes
 * are answered in order, and their texts are checked at the end.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using CalteZo.AllOrdersMobile.Forms;
using Xunit;
using static CalteZoAllOrdersMobile.Tests.ModalSteps;
using Action = CalteZo.AllOrdersMobile.Classes.Action;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// Save to Disk and Change Count on the count view (job 15), and the saved count restored on
    /// the next start with the prompt answered No.
    /// </summary>
    public class CountSaveAndChangeTests : IClassFixture<AOWebServicesFixture>
    {
        private readonly AOWebServicesFixture server;

        public CountSaveAndChangeTests(AOWebServicesFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ASavedCountIsLeftByChangeCountAndResumedOnTheNextStart()
        {
            DataRowView restored = null;
            // Answered in order: OK to "Data saved to disk!", OK to the abandon question, and No
            // to the prompt at the next start.
            using (var answers = new MessageBoxAnswers(DialogResult.OK, DialogResult.OK, DialogResult.No))
            using (var steps = new ModalSteps())
            {
                using (FormMain form = Screen.Start(server.Url, "buttonCount"))
                {
                    Screen.Type(form, "textBoxCount", "301");
                    Screen.Click(form, "buttonGo");
                    steps.On<FormCountItem>(f =>
                    {
                        Get<ComboBox>(f, "comboBoxBin").Text = "A-01";
                        Get<ComboBox>(f, "comboBoxItem").Text = "Widget Small";
                        Click(f, "buttonCheck");
                        Get<TextBox>(f, "textBoxNewQty").Text = "38";
                        Click(f, "buttonOK");
                    });
                    Screen.Click(form, "buttonPerformCount");
                    Screen.Click(form, "buttonSaveToDisk");
                    Screen.Click(form, "buttonAbandonCount");
                    Assert.IsType<UserControlCountScan>(form.Controls[0]);
                    Assert.Equal(0, AppContext.DSCounts.CountItems.Count);
                }
                // The saved action kept in the settings is what the next FormMain goes by when it
                // starts.
                Assert.Equal((short)Action.Count, AppContext.Settings.SavedAction);

                // The next start, as Program.Main makes it.
                using (FormMain form = new FormMain())
                {
                    AppContext.FormMainReference = form;
                    form.Show();
                    // The view shows the saved count as "CNT-301".
                    Assert.Equal("CNT-301", Assert.IsType<UserControlCountView>(form.Controls[0]).Controls["labelCountNo"].Text);
                    steps.On<FormCountItemsList>(f =>
                    {
                        // Mono under Xvfb raises no Activated.
                        Call(f, "OnActivated", EventArgs.Empty);
                        // Taken before the grid is unbound and the list closed, so the restored
                        // row stays readable after the forms are gone.
                        restored = (DataRowView)AppContext.BindingSourceCountItems.Current;
                        Get<DataGrid>(f, "dataGridCountItems").DataSource = null;
                        Click(f, "pbX");
                    });
                    Screen.Click(form, "buttonSeeCountItems");
                }
                steps.Verify();
                // The third message varies, so only the part "Type - Count" is checked.
                Assert.Equal(new[] { "Data saved to disk!", "The loaded count will be abandoned. Are you sure?" }, answers.Shown.GetRange(0, 2));
                Assert.Contains("Type - Count", answers.Shown[2]);
            }
            // Removes the saved data and the counts, so later tests neither find a count to resume
            // nor inherit these lines.
            AppContext.ClearDiskData();
            AppContext.DSCounts.Clear();

            Assert.Equal(38m, restored["CntINewQty"]);
            // The restored line keeps its 38 counted against 40 on hand: 38 - 40 = -2.
            Assert.Equal(-2.0, restored["Difference"]);
        }
    }
}
