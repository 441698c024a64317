/*
 * Drives Adjust from the warehousing menu through scripted modal steps, then checks the local
 * adjustments table and the stock the web service reports. The first test adds 5 and deducts 2 of
 * Widget Small in bin A-01. It then edits the add to 7, deletes the deduct and submits, so the
 * server's A-01 total must rise by exactly 7. The second test scans the item in two bins of
 * location 2 and checks which bin ids each line stores. Lines and ServerStock build the strings
 * and totals the assertions compare.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Controls.Warehousing;
using CalteZo.AllOrdersMobile.Database;
using CalteZo.AllOrdersMobile.Forms;
using CalteZo.AllOrdersMobile.Forms.Warehousing;
using CalteZo.AllOrdersMobile.Model;
using Xunit;
using static CalteZoAllOrdersMobile.Tests.ModalSteps;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// Add and deduct (job 20), the pending adjustments list with an edit and a delete (job 21),
    /// and its Submit (job 22).
    /// </summary>
    public class WarehouseAdjustTests : IClassFixture<AOWebServicesFixture>
    {
        public WarehouseAdjustTests(AOWebServicesFixture server)
        {
            // xUnit builds a new instance per test, so this runs before each test in the class.
            server.StartWarehousing();
        }

        private static decimal ServerStock(string item)
        {
            // Queries location 1, bin A-01 on the server; table 1 of the result holds one row per
            // stock line.
            DataTable stock = AppContext.WSProxy.SearchForItems(AppContext.LoginInfo, SearchTypes.Bin, 1, "A-01").Tables[1];
            // Sums every row of the item, so lot or serial lines add up; an item with no rows
            // gives 0.
            return stock.Rows.Cast<DataRow>().Where(r => (string)r["FullName"] == item).Sum(r => Convert.ToDecimal(r["SumQty"]));
        }

        private static void Check(FormPendingAdjustmentsList list, string qty)
        {
            // Checks only the rows whose quantity column (sub-item 9) reads exactly qty and
            // unchecks the rest, so "5" picks the add and "-2" the deduct, which the list shows
            // negative.
            foreach (ListViewItem line in Get<ListView>(list, "listViewPendingAdjustments").Items)
                line.Checked = line.SubItems[9].Text == qty;
        }

        private static string Lines()
        {
            // Lists each stored line as type:item:bin:qty with no decimals; a deduct keeps a
            // positive quantity here, as in DEDUCT:Widget Small:A-01:2.
            return string.Join(" ", Adjustments.GetAll().Select(a => a.Type + ":" + a.ItemName + ":" + a.FromBinName + ":" + a.Qty.ToString("0")));
        }

        [Fact]
        public void AddAndDeductThenEditDeleteAndSubmitThePendingList()
        {
            decimal before = ServerStock("Widget Small");
            string saved = null, edited = null, submitted = null;
            // OK, OK and Yes match the first three messages asserted below: the two refused
            // quantities and the delete confirmation.
            using (var answers = new MessageBoxAnswers(DialogResult.OK, DialogResult.OK, DialogResult.Yes))
            using (var steps = new ModalSteps())
            using (var menu = new FormWarehousingMenu())
            {
                // The menu is matched twice: first to open Adjust, last to leave.
                steps.On<FormWarehousingMenu>(f => Click(f, "button4"))
                    .On<FormAdjust>(f =>
                    {
                        Get<UserControlLocation>(f, "userControlLocation").SetLocation(1);
                        Click(f, "buttonNext");
                        var scan = Get<UserControlScan>(f, "userControlScan");
                        scan.ScanText = "A-01";
                        // Enter on the scan box takes A-01 as the bin before any item is scanned.
                        Call(scan, "textBoxScan_KeyDown", scan, new KeyEventArgs(Keys.Enter));
                        scan.ScanText = "Widget Small";
                        scan.QtyText = "5";
                        Click(scan, "buttonScan");
                        // Switching to deduct after the first scan makes the scan of 2 a separate
                        // DEDUCT line.
                        Get<RadioButton>(f, "radioButtonDeduct").Checked = true;
                        scan.ScanText = "Widget Small";
                        scan.QtyText = "2";
                        Click(scan, "buttonScan");
                        Click(f, "buttonNext");
                    })
                    .On<FormPendingAdjustmentsList>(f =>
                    {
                        saved = Lines();
                        Check(f, "5");
                        // Opens FormEditLine, whose step below runs before this click returns, so
                        // edited already sees 7.
                        Click(f, "pictureBoxEdit");
                        edited = Lines();
                        Check(f, "-2");
                        // Deleting after the Yes leaves only ADD 7, which Submit sends before the
                        // table empties.
                        Click(f, "pictureBoxDelete");
                        Click(f, "buttonSubmit");
                        submitted = Lines();
                        Click(f, "buttonWHSMenu");
                    })
                    .On<FormEditLine>(f =>
                    {
                        // Refused first: an empty and a negative quantity.
                        Get<TextBox>(f, "textBoxQty").Text = "";
                        Click(f, "buttonOK");
                        Get<TextBox>(f, "textBoxQty").Text = "-3";
                        Click(f, "buttonOK");
                        Get<TextBox>(f, "textBoxQty").Text = "7";
                        Click(f, "buttonOK");
                    })
                    .On<FormWarehousingMenu>(f => Click(f, "changeActivityButton"));
                // Returns only once the last step closes the menu.
                menu.ShowDialog();
                steps.Verify();
                Assert.Equal(new[] { "Please enter a quantity.", "The quantity cannot be negative.",
                    "Are you sure you want to delete selected lines?", "The selected adjustments were deleted.", "Adjustments submitted." },
                    answers.Shown);
            }

            Assert.Equal("ADD:Widget Small:A-01:5 DEDUCT:Widget Small:A-01:2", saved);
            Assert.Equal("ADD:Widget Small:A-01:7 DEDUCT:Widget Small:A-01:2", edited);
            Assert.Equal(string.Empty, submitted);
            // Only the edited add reached the server: before plus 7.
            Assert.Equal(before + 7, ServerStock("Widget Small"));
        }

        [Fact]
        public void AnItemScannedInTwoBinsIsAdjustedInEachBinOfTheChosenLocation()
        {
            // Find at the Main Warehouse brought its A-01 to the device; the Store Front has one too.
            WarehousingUtilities.SearchAndSynchronizeItems(SearchTypes.Bin, 1, "A-01", false, true);
            string saved = null;
            using (new MessageBoxAnswers())
            using (var steps = new ModalSteps())
            using (var menu = new FormWarehousingMenu())
            {
                steps.On<FormWarehousingMenu>(f => Click(f, "button4"))
                    .On<FormAdjust>(f =>
                    {
                        Get<UserControlLocation>(f, "userControlLocation").SetLocation(2);
                        Click(f, "buttonNext");
                        var scan = Get<UserControlScan>(f, "userControlScan");
                        foreach (string bin in new[] { "A-01", "FLOOR" })
                        {
                            // Bin mode is set on each pass before the bin is entered with Enter.
                            Get<RadioButton>(scan, "radioButtonBin").Checked = true;
                            scan.ScanText = bin;
                            Call(scan, "textBoxScan_KeyDown", scan, new KeyEventArgs(Keys.Enter));
                            scan.ScanText = "Widget Small";
                            scan.QtyText = bin == "A-01" ? "5" : "3";
                            Click(scan, "buttonScan");
                        }
                        Click(f, "buttonNext");
                    })
                    .On<FormPendingAdjustmentsList>(f =>
                    {
                        saved = string.Join(" ", Adjustments.GetAll().Select(a => a.LocIdFrom + "/" + a.FromBinId + "/" + a.FromBinName + ":" + a.Qty.ToString("0")));
                        Click(f, "buttonWHSMenu");
                    })
                    .On<FormWarehousingMenu>(f => Click(f, "changeActivityButton"));
                menu.ShowDialog();
                steps.Verify();
            }
            // Cleared before asserting, so a failing assertion leaves no lines behind.
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblAdjustments");

            // Both lines carry location 2, and A-01 resolves to bin id 8 rather than the Main
            // Warehouse A-01 (bin id 2 in WarehouseMoveTests).
            Assert.Equal("2/8/A-01:5 2/5/FLOOR:3", saved);
        }
    }
}
