/*
 * Checks AppContext's pick rules with no server and no main form, on orders from OrderData loaded
 * into the static AppContext data sets. LoadOrders replaces the company preferences, the pick data
 * set and the sales orders, so each test starts with no picks and default preferences. The tests
 * cover the required list's totals, AddPick's refusals under the negative inventory and
 * more-than-ordered preferences, and ScanSplit's reading of GS1 barcodes.
 */
using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Forms;
using Xunit;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    public class ShipPickTests
    {
        private static void LoadOrders()
        {
            AppContext.CompanyPreferences = new CompanyPreferenceContainer();
            AppContext.DSPickInfo = new DataSetPickInfo();
            AppContext.DSSalesOrderInfo = OrderData.SalesOrders();
        }

        [Fact]
        public void RequiredListSumsOpenAndPickedQuantitiesOfTheItemOverAllOrders()
        {
            LoadOrders();
            AppContext.CompanyPreferences.AllowNegativeInventory = 1;
            // AddPick takes order, line, item ID, quantity, bin ID and lot, as the row asserted in
            // the next test shows.
            Assert.True(AppContext.AddPick(1, 1, 10, 4, 100, ""));
            Assert.True(AppContext.AddPick(2, 1, 10, 5, 100, ""));
            Assert.True(AppContext.AddPick(1, 2, 20, 1, 100, "L1"));
            Assert.True(AppContext.AddPick(2, 1, 10, 7, 100, ""));
            // A pick deleted in the pick list no longer counts.
            AppContext.DSPickInfo.Picks.Rows[3].Delete();

            using (FormRequiredList form = new FormRequiredList())
            {
                AppContext.BindingSourceOrderLineItems.Position = 0;
                form.Show();
                DataGrid grid = (DataGrid)form.Controls.Find("dataGridRequiredList", true)[0];
                System.Data.DataTable rows = (System.Data.DataTable)grid.DataSource;
                Assert.Equal(new object[] { "1", "Acme", "10", "4" }, rows.Rows[0].ItemArray);
                Assert.Equal(new object[] { "2", "Bolt", "5", "5" }, rows.Rows[1].ItemArray);
                // Left to pick 6 is the item's open 10+5 less its picked 4+5 over both orders.
                Assert.Equal("6", form.Controls.Find("labelLeftToPick", true)[0].Text);
            }
            // 10 is 4+5+1 over both items; the deleted 7 is left out.
            Assert.Equal(10, AppContext.GetPickedQuantity(""));
            Assert.Equal(18, AppContext.GetRequiredQuantity(""));
        }

        [Fact]
        public void AddPickRefusesStockTheBinLacksUnlessNegativeInventoryIsAllowed()
        {
            LoadOrders();
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            {
                // Under default preferences, the second 3 from bin 100 and item 20's lot L2 are
                // both refused, which leaves 3 picked.
                Assert.True(AppContext.AddPick(1, 1, 10, 3, 100, ""));
                Assert.False(AppContext.AddPick(2, 1, 10, 3, 100, ""));
                Assert.False(AppContext.AddPick(1, 2, 20, 1, 100, "L2"));
                Assert.Equal(3, AppContext.GetPickedQuantity(""));

                AppContext.CompanyPreferences.AllowNegativeInventory = 1;
                Assert.True(AppContext.AddPick(2, 1, 10, 3, 100, ""));
                // The stored row holds order, customer, line, item ID, item, bin ID, bin, lot,
                // quantity as a double, and unit.
                Assert.Equal(new object[] { 2, "Bolt", 1, 10, "WIDGET", 100, "A-1", "", 3.0, "EA" }, AppContext.DSPickInfo.Picks.Rows[1].ItemArray);

                // DenyMoreThanOrdered keeps a line from being picked beyond its open quantity.
                AppContext.CompanyPreferences.DenyMoreThanOrdered = 1;
                // Order 2's line already holds 3 picked. Another 3 would exceed its open 5, while
                // 2 reaches it exactly.
                Assert.False(AppContext.AddPick(2, 1, 10, 3, 100, ""));
                Assert.True(AppContext.AddPick(2, 1, 10, 2, 100, ""));
                Assert.Equal(new[] { "Unable to pick! Neg. Inv. is not allowed!", "Unable to pick! Neg. Inv. is not allowed!", "Unable to pick more than ordered!" }, answers.Shown);
            }
            // The preferences are static, so they are replaced to undo the flags this test set.
            AppContext.CompanyPreferences = new CompanyPreferenceContainer();
        }

        [Fact]
        public void ScanSplitReadsGs1CodesAndRefusesPlainOnes()
        {
            LoadOrders();
            string item = "", lot = "", expiry = "";
            double qty = 0;

            // A GS1 element string: 01 with a 14-digit GTIN, 17 with a YYMMDD expiry, 10 with a
            // lot ended by the GS character, then 30 with a count of 5.
            Assert.True(AppContext.ScanSplit("0100012345678905" + "17251231" + "10LOT7\x1D" + "305", ref item, ref lot, ref expiry, ref qty));
            Assert.Equal(new object[] { "00012345678905", "LOT7", "251231", 5.0 }, new object[] { item, lot, expiry, qty });
            Assert.Equal(10, AppContext.GetItemID(item, Action.Ship));

            lot = "";
            Assert.True(AppContext.ScanSplit("(01)00012345678912(21)SN9", ref item, ref lot, ref expiry, ref qty));
            // The bracketed form is read too. Here 21 fills the lot with the serial, and with no
            // 30 the quantity is 1.
            Assert.Equal(new object[] { "00012345678912", "SN9", 1.0 }, new object[] { item, lot, qty });
            Assert.Equal(20, AppContext.GetItemID(item, Action.Ship));

            Assert.False(AppContext.ScanSplit("WIDGET", ref item, ref lot, ref expiry, ref qty));
            // A plain item name and an 01 with too few digits are both refused.
            Assert.False(AppContext.ScanSplit("01123", ref item, ref lot, ref expiry, ref qty));
        }
    }
}
