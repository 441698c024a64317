/*
 * Exercises the Receive bookkeeping of AppContext on OrderData.PurchaseOrders, without the web
 * service. Bins are looked up and checked against the order's location, scans are added with
 * AddScan, and FormOrderedList totals the current line's item over all orders. The second test
 * puts UserControlScanItems on a bare form to see a scan move from a fully received line to
 * another order's open one. Both tests reset the shared preferences, current action and scan set
 * first, because AppContext is static.
 */
using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Controls;
using CalteZo.AllOrdersMobile.Forms;
using Xunit;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    public class ReceiveScanTests
    {
        [Fact]
        public void OrderedListSumsOpenAndScannedQuantitiesOfTheItemOverAllOrders()
        {
            AppContext.CompanyPreferences = new CompanyPreferenceContainer();
            AppContext.CurrentAction = Action.Receive;
            AppContext.DSScanInfo = new DataSetScanInfo();
            AppContext.DSPurchaseOrderInfo = OrderData.PurchaseOrders();
            // The bin name is found despite the surrounding spaces and the lower case.
            Assert.Equal(100, AppContext.GetBinID(" a-1 "));
            // Bin 100 passes for the second argument 7, the order's location; 8 is refused below.
            Assert.True(AppContext.ValidateBin(100, 7));
            // Arguments are order, line, item, quantity, bin and lot, as the stored row checked
            // below shows.
            Assert.True(AppContext.AddScan(5, 1, 10, 3, 100, ""));
            Assert.True(AppContext.AddScan(6, 1, 10, 6, 100, ""));
            Assert.True(AppContext.AddScan(5, 1, 10, 2, 100, ""));
            // A scan deleted in the scan list no longer counts.
            AppContext.DSScanInfo.Scans.Rows[2].Delete();

            using (FormOrderedList form = new FormOrderedList())
            {
                // Position 0 picks the line whose item the form sums over all orders.
                AppContext.BindingSourceOrderLineItems.Position = 0;
                form.Show();
                DataGrid grid = (DataGrid)form.Controls.Find("dataGridOrderedList", true)[0];
                System.Data.DataTable rows = (System.Data.DataTable)grid.DataSource;
                // Order 5 shows 8 open and 3 scanned, the deleted 2 left out; order 6 shows 4 open
                // and 6 scanned.
                Assert.Equal(new object[] { "5", "Parts Inc", "8", "3" }, rows.Rows[0].ItemArray);
                Assert.Equal(new object[] { "6", "Tools Ltd", "4", "6" }, rows.Rows[1].ItemArray);
                // The open 8 + 4 = 12, less the scanned 3 + 6 = 9, leaves 3.
                Assert.Equal("3", form.Controls.Find("labelLeftToPick", true)[0].Text);
            }
            // AddScan filled in the vendor, item name, bin name and unit from the order data.
            Assert.Equal(new object[] { 6, "Tools Ltd", 1, 10, "WIDGET", 100, "A-1", "", 6.0, "EA" }, AppContext.DSScanInfo.Scans.Rows[1].ItemArray);

            // DenyReceivingMoreThanOrdered keeps a line from being received beyond its open
            // quantity.
            AppContext.CompanyPreferences.DenyReceivingMoreThanOrdered = 1;
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            {
                Assert.False(AppContext.AddScan(5, 1, 10, 6, 100, ""));
                Assert.True(AppContext.AddScan(5, 1, 10, 5, 100, ""));
                Assert.False(AppContext.ValidateBin(100, 8));
                Assert.Equal(new[] { "Unable to receive more than ordered!", "The bin is not in the order's location!" }, answers.Shown);
            }
            // The preferences are reset so later tests see the defaults.
            AppContext.CompanyPreferences = new CompanyPreferenceContainer();
        }

        [Fact]
        public void AnItemScannedOnItsReceivedLineGoesToTheLineStillOpen()
        {
            AppContext.CompanyPreferences = new CompanyPreferenceContainer();
            AppContext.CurrentAction = Action.Receive;
            AppContext.DSScanInfo = new DataSetScanInfo();
            System.Data.DataSet orders = OrderData.PurchaseOrders();
            // Order 5 has received all its widgets; order 6 still waits for 4.
            orders.Tables["Table1"].Rows[0]["OpenQty"] = 0m;
            AppContext.DSPurchaseOrderInfo = orders;

            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            using (Form form = new Form())
            {
                UserControlScanItems screen = new UserControlScanItems();
                form.Controls.Add(screen);
                form.Show();
                // The screen opens on order 5's widget line even though nothing is left open on
                // it.
                Assert.Equal("5", screen.Controls.Find("labelOrder", true)[0].Text);
                Screen.Type(screen, "textBoxScanItem", "WIDGET");
                Screen.Type(screen, "textBoxQuantity", "2");
                Screen.Click(screen, "buttonScan");
            }
            // The scan went to order 6, where 4 are still open.
            Assert.Equal(6, AppContext.DSScanInfo.Scans.Rows[0]["OrderID"]);
        }
    }
}
