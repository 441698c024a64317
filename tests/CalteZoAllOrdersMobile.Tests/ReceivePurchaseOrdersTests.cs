/*
 * Drives the Receive flow of the main form against the web service fixture. StartAndScan logs in,
 * loads two purchase orders, scans one line of the first and every line of the second, and returns
 * the form on the order list. The submit test then reads the server's open quantities back to see
 * the scans applied. Scans are kept in the static AppContext.DSScanInfo, so they outlive the form
 * that made them.
 */
using System.Data;
using System.Linq;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using Xunit;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    public class ReceivePurchaseOrdersTests : IClassFixture<AOWebServicesFixture>
    {
        /// <summary>
        /// Fixture shared by the tests of the class; only its Url is read, to point the form at the
        /// service.
        /// </summary>
        private readonly AOWebServicesFixture server;

        public ReceivePurchaseOrdersTests(AOWebServicesFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Logs in for Receive, loads purchase orders 7001 and 7002 on the order scan, scans 20
        /// Widget Small into bin A-01 on line 1 of 7001 (its line 2 stays open) and all of 7002,
        /// and goes back to the order list.
        /// </summary>
        internal static FormMain StartAndScan(string url)
        {
            FormMain form = Screen.Start(url, "buttonReceive");
            Assert.Equal("Type your POs", ((UserControlOrderScan)form.Controls[0]).labelHeader.Text);
            Screen.Type(form, "textBoxOrder", "7001,7002");
            Screen.Click(form, "buttonGo");
            Assert.IsType<UserControlPOList>(form.Controls[0]);

            Screen.Click(form, "buttonViewLines");
            UserControlPOLineList lines = Assert.IsType<UserControlPOLineList>(form.Controls[0]);
            // Vendor, PO number and location labels of the first selected order, compared in that
            // order.
            Assert.Equal(new[] { "Steel Supply", "7001", "Main Warehouse" }, new[] { "labelVendor", "labelPONumber", "labelLocation" }.Select(name => form.Controls.Find(name, true)[0].Text));
            Assert.Equal(2, ((DataView)lines.dataGridPOLineList.DataSource).Count);
            Screen.Click(form, "buttonOpenSelected");
            UserControlScanItems scanItems = Assert.IsType<UserControlScanItems>(form.Controls[0]);
            Screen.Type(scanItems, "textBoxScanItem", "Widget Small");
            Screen.Type(scanItems, "comboBoxBins", "A-01");
            Screen.Type(scanItems, "textBoxQuantity", "20");
            scanItems.ScanItem();
            // AddScan takes order, line, item, quantity, bin and lot, and returns true when the
            // scan is accepted; here 12 and 2 go on both lines of 7002.
            Assert.True(AppContext.AddScan(7002, 1, 105, 12, 3, "LOT-C"));
            Assert.True(AppContext.AddScan(7002, 2, 103, 2, 2, "SN-2001"));
            // An empty filter sums every scan: 20 + 12 + 2 = 34.
            Assert.Equal(34, AppContext.GetScannedQuantity(""));
            Screen.Click(form, "buttonOrderList");
            Assert.Equal(new[] { "7001 Partial", "7002 Received" }, Screen.Statuses());
            return form;
        }

        [Fact]
        public void ScannedOrdersShowTheirStatusAndTheirSubmitLowersTheServersOpenQuantities()
        {
            using (new MessageBoxAnswers())
            using (FormMain form = StartAndScan(server.Url))
            {
                Screen.Click(form, "buttonSubmitScans");
                // Submitting empties the local scan table and returns to the order entry screen.
                Assert.Equal(0, AppContext.DSScanInfo.Scans.Count);
                Assert.IsType<UserControlOrderScan>(form.Controls[0]);
            }

            DataSet left = AppContext.WSProxy.GetPurchaseOrderInfo(AppContext.LoginInfo, "7001");
            Assert.Equal(new[] { "2 10" }, left.Tables["Table1"].Rows.Cast<DataRow>().Select(line => line["LineNo"] + " " + (decimal)line["OpenQty"]));
            // With nothing left open, the server returns null for 7002.
            Assert.Null(AppContext.WSProxy.GetPurchaseOrderInfo(AppContext.LoginInfo, "7002"));
        }
    }
}
