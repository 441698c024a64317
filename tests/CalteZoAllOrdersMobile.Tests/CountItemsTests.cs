using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Forms;
using Xunit;
using static CalteZoAllOrdersMobile.Tests.ModalSteps;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// Counting the items of count 301 (job 14): the count item screen by hand, with Auto Scan and
    /// with Auto Check, then the count items list: its filter, the Difference column, Go To Item on
    /// a lot line and the removal of a counted line.
    /// </summary>
    public class CountItemsTests : IClassFixture<AOWebServicesFixture>
    {
        private readonly AOWebServicesFixture server;

        public CountItemsTests(AOWebServicesFixture server)
        {
            this.server = server;
        }

        private static string Counted()
        {
            // Row order is the order lines were added, e.g. "1:40 4:6 2:2"; a line counted again
            // keeps its place.
            return string.Join(" ", AppContext.DSCounts.CountItems.Rows.Cast<DataRow>().Select(r => r["CIID"] + ":" + r["CntINewQty"]));
        }

        private static string Differences()
        {
            // Unlike Counted, this goes through the binding source, so it shows only what the
            // list's filter leaves and includes the computed Difference.
            return string.Join(" ", AppContext.BindingSourceCountItems.List.Cast<DataRowView>().Select(r => r["CIID"] + ":" + r["Difference"]));
        }

        private static Control Type(Form form, string field, string text)
        {
            Control control = Get<Control>(form, field);
            // Focus first, as a user's typing would, so that handlers see this control as the
            // current one.
            control.Focus();
            control.Text = text;
            return control;
        }

        /// <summary>A scan into the field, which ends with Enter.</summary>
        private static void Scan(Form form, string field, string text)
        {
            // The key handler gets the field as its sender and an Enter key, as a scanner's Enter
            // would reach it.
            Call(form, "Ctrl_KeyDown", Type(form, field, text), new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void ItemsAreCountedByHandByScanAndByAutoCheckAndListedWithTheirDifference()
        {
            string counted = null, filtered = null, edited = null, left = null;
            using (var answers = new MessageBoxAnswers())
            using (var steps = new ModalSteps())
            using (FormMain form = Screen.Start(server.Url, "buttonCount"))
            {
                Screen.Type(form, "textBoxCount", "301");
                Screen.Click(form, "buttonGo");
                steps.On<FormCountItem>(f =>
                {
                    // By hand: 38 Widget Small in A-01 (40 on hand), then 6 of lot LOT-B after a wrong lot.
                    Type(f, "comboBoxBin", "A-01");
                    Type(f, "comboBoxItem", "Widget Small");
                    Click(f, "buttonCheck");
                    Type(f, "textBoxNewQty", "38");
                    Click(f, "buttonSaveNew");
                    Type(f, "comboBoxBin", "A-02");
                    Type(f, "comboBoxItem", "Paint Can");
                    // LOT-C is not a lot of Paint Can in A-02. The Check shows "Invalid Bin, Item
                    // or Lot/Serial# !", which is the first entry of answers.Shown asserted at the
                    // end.
                    Type(f, "textBoxLotSerial", "LOT-C");
                    Click(f, "buttonCheck");
                    Type(f, "textBoxLotSerial", "LOT-B");
                    Click(f, "buttonCheck");
                    Type(f, "textBoxNewQty", "6");
                    Click(f, "buttonSaveNew");
                    // Auto Scan: each scan of bin and item adds one Widget Large.
                    Click(f, "checkBoxAutoScan");
                    for (int i = 0; i < 2; i++)
                    {
                        Scan(f, "comboBoxBin", "A-02");
                        Scan(f, "comboBoxItem", "Widget Large");
                        Scan(f, "textBoxLotSerial", "");
                    }
                    Click(f, "checkBoxAutoScan");
                    // Auto Check: the item shows its count at once, and the quantity is saved on Enter.
                    Click(f, "checkBoxAutoCheck");
                    Scan(f, "comboBoxBin", "A-01");
                    Scan(f, "comboBoxItem", "Widget Small");
                    Assert.Equal("38", Get<TextBox>(f, "textBoxNewQty").Text);
                    Scan(f, "textBoxNewQty", "40");
                    Click(f, "checkBoxAutoCheck");
                    counted = Counted();
                    Click(f, "buttonCancel");
                });
                Screen.Click(form, "buttonPerformCount");
                steps.Verify();
                Assert.Equal("1:40 4:6 2:2", counted);
                // Both check boxes were clicked off again; the settings must show that, or the
                // next count would start in these modes.
                Assert.False(AppContext.Settings.CountAutoScan || AppContext.Settings.CountAutoCheck);

                steps.On<FormCountItemsList>(f =>
                {
                    // The list is refreshed each time it comes up; Mono under Xvfb raises no Activated.
                    Call(f, "OnActivated", EventArgs.Empty);
                    Get<RadioButton>(f, "radioButtonCounted").Checked = true;
                    Get<ComboBox>(f, "comboBoxBin").Text = "A-02";
                    Click(f, "buttonFilter");
                    filtered = Differences();
                    Get<DataGrid>(f, "dataGridCountItems").CurrentRowIndex = 1;
                    Click(f, "buttonEditCount");
                }).On<FormCountItem>(f =>
                {
                    Assert.Equal("Paint Can LOT-B 5 6", Get<ComboBox>(f, "comboBoxItem").Text + " " + Get<TextBox>(f, "textBoxLotSerial").Text
                        + " " + Get<Label>(f, "labelCurrentQty").Text + " " + Get<TextBox>(f, "textBoxNewQty").Text);
                    // 4 counted against 5 current gives a Difference of -1.
                    Get<TextBox>(f, "textBoxNewQty").Text = "4";
                    Click(f, "buttonOK");
                }).On<FormCountItemsList>(f =>
                {
                    Call(f, "OnActivated", EventArgs.Empty);
                    edited = Differences();
                    Get<DataGrid>(f, "dataGridCountItems").CurrentRowIndex = 0;
                    Click(f, "buttonDeleteCount");
                    Call(f, "OnActivated", EventArgs.Empty);
                    left = Differences();
                    Click(f, "pbX");
                });
                Screen.Click(form, "buttonSeeCountItems");
                steps.Verify();
                Assert.Equal(new[] { "Invalid Bin, Item or Lot/Serial# !", "Are you sure you want to delete this count?" }, answers.Shown);
                Assert.Equal("1:40 4:4", Counted());
            }
            // DSCounts lives in AppContext and outlives this test, so it is emptied before the
            // next test of the class.
            AppContext.DSCounts.Clear();

            Assert.Equal("2:-23 4:1", filtered);
            Assert.Equal("2:-23 4:-1", edited);
            Assert.Equal("4:-1", left);
        }

        [Fact]
        public void ALineWhoseBinAndItemAreTypedAsAScannerTypesThemIsSaved()
        {
            string counted = null;
            using (var answers = new MessageBoxAnswers())
            using (var steps = new ModalSteps())
            using (FormMain form = Screen.Start(server.Url, "buttonCount"))
            {
                Screen.Type(form, "textBoxCount", "301");
                Screen.Click(form, "buttonGo");
                steps.On<FormCountItem>(f =>
                {
                    // Keys go to the combo's text box and select no list entry.
                    Get<TextBox>(Get<ComboBox>(f, "comboBoxBin"), "textbox_ctrl").Text = "A-01";
                    Get<TextBox>(Get<ComboBox>(f, "comboBoxItem"), "textbox_ctrl").Text = "Widget Small";
                    Click(f, "buttonCheck");
                    Type(f, "textBoxNewQty", "38");
                    Click(f, "buttonSaveNew");
                    counted = Counted();
                    Click(f, "buttonCancel");
                });
                Screen.Click(form, "buttonPerformCount");
                steps.Verify();
                // No message shown means the line was found from the typed text alone, with no
                // list entry selected.
                Assert.Empty(answers.Shown);
            }
            AppContext.DSCounts.Clear();
            Assert.Equal("1:38", counted);
        }

        [Fact]
        public void AGS1ScanIsCountedInTheBinScannedBeforeIt()
        {
            DataSet count = OrderData.Count();
            // Widget is counted in A-1 and in B-1; its GS1 code carries the UPC.
            count.Tables["Table1"].Rows.Add(32, 10, 101, "", "WIDGET", "Widget", "B-1", 2m, DBNull.Value, "EA");
            count.Tables["Table2"].Columns.Add("UPC");
            count.Tables["Table2"].Rows[0]["UPC"] = "00012345678905";
            count.Tables["Table3"].Rows.Add(101, "B-1");
            // Set directly so that FormCountItem opens on this data with no call to the server.
            AppContext.CurrentAction = CalteZo.AllOrdersMobile.Classes.Action.Count;
            AppContext.DSCountInfo = count;
            AppContext.Settings.ScanGS1 = true;
            try
            {
                using (var answers = new MessageBoxAnswers())
                using (FormCountItem form = new FormCountItem())
                {
                    form.Show();
                    Type(form, "comboBoxBin", "B-1");
                    // With ScanGS1 on, the scan is read as GS1 application identifiers: (01) gives
                    // the item's code and (30) gives a quantity of 3.
                    Scan(form, "comboBoxItem", "(01)00012345678905(30)3");
                    Assert.Empty(answers.Shown);
                }
                Assert.Equal("32:3", Counted());
            }
            finally
            {
                // Settings are shared with later tests, so the GS1 mode is turned off even when an
                // assert fails.
                AppContext.Settings.ScanGS1 = false;
                AppContext.DSCounts.Clear();
            }
        }
    }
}
