using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Classes;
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
            Assert.Equal(100, AppContext.GetBinID(" a-1 "));
            Assert.True(AppContext.ValidateBin(100, 7));
            Assert.True(AppContext.AddScan(5, 1, 10, 3, 100, ""));
            Assert.True(AppContext.AddScan(6, 1, 10, 6, 100, ""));
            Assert.True(AppContext.AddScan(5, 1, 10, 2, 100, ""));
            // A scan deleted in the scan list no longer counts.
            AppContext.DSScanInfo.Scans.Rows[2].Delete();

            using (FormOrderedList form = new FormOrderedList())
            {
                AppContext.BindingSourceOrderLineItems.Position = 0;
                form.Show();
                DataGrid grid = (DataGrid)form.Controls.Find("dataGridOrderedList", true)[0];
                System.Data.DataTable rows = (System.Data.DataTable)grid.DataSource;
                Assert.Equal(new object[] { "5", "Parts Inc", "8", "3" }, rows.Rows[0].ItemArray);
                Assert.Equal(new object[] { "6", "Tools Ltd", "4", "6" }, rows.Rows[1].ItemArray);
                Assert.Equal("3", form.Controls.Find("labelLeftToPick", true)[0].Text);
            }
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
            AppContext.CompanyPreferences = new CompanyPreferenceContainer();
        }
    }
}
