/*
 * Drives the Receive scan screen through the main form against the web service fixture. Scans are
 * typed in with the Scan helper, then edited, deleted and summed in the modal scan list, edit and
 * ordered list forms, whose steps are set with ModalSteps. The first test checks the bins offered,
 * the stored scan rows and what the ordered list shows as left. The second checks that a
 * lot-tracked item is refused without its lot. Each test clears the order grid's DataSource before
 * the form is disposed, then reads AppContext.DSScanInfo, which outlives the form.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using CalteZo.AllOrdersMobile.Forms;
using Xunit;
using static CalteZoAllOrdersMobile.Tests.ModalSteps;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    public class ReceiveScanScreenTests : IClassFixture<AOWebServicesFixture>
    {
        private readonly AOWebServicesFixture server;

        public ReceiveScanScreenTests(AOWebServicesFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Start Scanning on an order of the list: the order, item and bin the scan screen offers.
        /// </summary>
        private static string[] StartScanning(FormMain form, int order)
        {
            ((UserControlPOList)form.Controls[0]).dataGridPOList.CurrentRowIndex = order;
            // The click acts on the row set just above, so the scan screen opens on that row's
            // order.
            Screen.Click(form, "buttonStartScanning");
            return Shown(form);
        }

        /// <summary>
        /// Texts of the order label, item label and bin box, in that order; callers compare them by
        /// position.
        /// </summary>
        private static string[] Shown(FormMain form)
        {
            return new[] { "labelOrder", "labelItem", "comboBoxBins" }.Select(name => form.Controls.Find(name, true)[0].Text).ToArray();
        }

        private static void Scan(FormMain form, string item, string bin, string quantity)
        {
            Screen.Type(form, "textBoxScanItem", item);
            // A null bin leaves the bin box as the screen filled it, so the item's own bin is
            // used.
            if (bin != null)
                Screen.Type(form, "comboBoxBins", bin);
            Screen.Type(form, "textBoxQuantity", quantity);
            Screen.Click(form, "buttonScan");
        }

        [Fact]
        public void ScansAreEditedAndDeletedInTheScanListAndTheOrderedListShowsWhatIsLeft()
        {
            // Filled inside the FormOrderedList step and checked only after the main form is gone.
            string[] ordered = null;
            string leftToScan = null;
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            using (ModalSteps steps = new ModalSteps())
            using (FormMain form = Screen.Start(server.Url, "buttonReceive"))
            {
                Screen.Type(form, "textBoxOrder", "7001,7002");
                Screen.Click(form, "buttonGo");
                // The screen opens on a line of the chosen order; neither item of order 7002 has a
                // bin of its own, so the location's default bin is offered.
                string[] shown = StartScanning(form, 1);
                Assert.Equal(new[] { "7002", "RECEIVING" }, new[] { shown[0], shown[2] });
                Assert.Contains(shown[1], new[] { "Paint Can", "Gadget Pro" });
                Screen.Click(form, "buttonOrderList");
                Assert.Equal("7001", StartScanning(form, 0)[0]);
                // Widget Small goes into its own bin, A-01, unless another is chosen.
                Scan(form, "Widget Small", null, "5");
                Scan(form, "Widget Small", "A-02", "3");

                // The first scan becomes 4 in bin B-01, the second is deleted.
                steps.On<FormScanList>(f =>
                {
                    Click(f, "buttonEditScan");
                    // Row 1 is the second scan, 3 in A-02. Its delete asks for a confirmation,
                    // which MessageBoxAnswers records.
                    Get<DataGrid>(f, "dataGridScanList").CurrentRowIndex = 1;
                    Click(f, "buttonDeleteScan");
                    Click(f, "btnCancel");
                }).On<FormEditScan>(f =>
                {
                    Get<TextBox>(f, "textBoxScanQty").Text = "4";
                    Get<ComboBox>(f, "comboBoxBin").Text = "B-01";
                    Click(f, "buttonOK");
                }).On<FormOrderedList>(f =>
                {
                    // Each row is joined by spaces; the later assertion shows order, vendor,
                    // ordered and scanned.
                    ordered = ((DataTable)Get<DataGrid>(f, "dataGridOrderedList").DataSource).Rows.Cast<DataRow>().Select(row => string.Join(" ", row.ItemArray)).ToArray();
                    leftToScan = Get<Label>(f, "labelLeftToPick").Text;
                    f.Close();
                });
                // Scan List runs the first two steps, and Ordered List runs the third.
                Screen.Click(form, "buttonScanList");
                Screen.Click(form, "buttonOrderedList");
                steps.Verify();

                // Widget Large is scanned on the line that orders it, into its own bin.
                Scan(form, "Widget Large", null, "1");
                Assert.Equal(new[] { "7001", "Widget Large", "A-02" }, Shown(form));
                // Only the delete asked a question; the scans and the edit showed no message.
                Assert.Equal(new[] { "Are you sure you want to delete this scan?" }, answers.Shown);
                Screen.Click(form, "buttonOrderList");
                // 7002 stays Open because nothing was scanned on it.
                Assert.Equal(new[] { "7001 Partial", "7002 Open" }, Screen.Statuses());
                ((UserControlPOList)form.Controls[0]).dataGridPOList.DataSource = null;
            }
            // 20 ordered and 4 scanned after the edit, so 20 - 4 = 16 is left.
            Assert.Equal(new[] { "7001 Steel Supply 20 4" }, ordered);
            Assert.Equal("16", leftToScan);
            Assert.Equal(new[] { "7001 1 B-01 4", "7001 2 A-02 1" }, AppContext.DSScanInfo.Scans.Select().Select(scan => scan["OrderID"] + " " + scan["LineNo"] + " " + scan["BinName"] + " " + scan["QtyScanned"]));
        }

        [Fact]
        public void ALotTrackedItemScannedFromAnotherItemsLineNeedsItsLot()
        {
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            using (FormMain form = Screen.Start(server.Url, "buttonReceive"))
            {
                Screen.Type(form, "textBoxOrder", "7001,7002");
                Screen.Click(form, "buttonGo");
                Assert.Equal("7001", StartScanning(form, 0)[0]);
                // Paint Can is scanned from 7001's screen with no lot, and the scan is refused
                // with a message.
                Scan(form, "Paint Can", "A-02", "1");
                Assert.Equal(new[] { "Lot / Serial # must be scanned!" }, answers.Shown);
                Screen.Click(form, "buttonOrderList");
                ((UserControlPOList)form.Controls[0]).dataGridPOList.DataSource = null;
            }
            // The refused scan added no row.
            Assert.Equal(0, AppContext.DSScanInfo.Scans.Rows.Count);
        }
    }
}
