/*
 * Drives Move from the warehousing menu: a partial move of Widget Small from A-01 to B-01, then a
 * whole-bin move of A-02 to B-01, then a Find of A-01 and the menu's Submit. It checks that the
 * first move saves a single line and that Previous leads back from the second move's scan screen.
 * It also checks the quantity Find reads locally while the move is pending, and the server stock
 * of all three bins after submission. WarehouseSubmitTests and WarehouseTransferTests also use
 * ServerStock.
 */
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
    /// Move between bins from the warehousing menu (job 18), and the menu's Submit of the moves.
    /// </summary>
    public class WarehouseMoveTests : IClassFixture<AOWebServicesFixture>
    {
        public WarehouseMoveTests(AOWebServicesFixture server)
        {
            server.StartWarehousing();
        }

        internal static List<string> ServerStock(int location, string bin)
        {
            // Returns each stock line of one bin as name/lot/qty, in the order the service returns
            // them.
            return AppContext.WSProxy.SearchForItems(AppContext.LoginInfo, SearchTypes.Bin, location, bin).Tables[1].Rows
                .Cast<DataRow>().Select(r => r["FullName"] + "/" + r["LotSer"] + "/" + decimal.Parse(r["SumQty"].ToString()).ToString("0")).ToList();
        }

        private static void MoveFrom(FormMove move, string bin, bool entireBin)
        {
            // Fills the source screen with location 1, a bin and the entire-bin flag, then presses
            // Next. With the flag set, the next screen is the destination and no items are
            // scanned.
            var from = Get<UserControlMoveFrom>(move, "_userControlMoveFrom");
            from.SetLocation(1);
            from.FromBinText = bin;
            from.MoveEntireBinState = entireBin;
            Click(move, "buttonNext");
        }

        private static void Scan(FormMove move, string qty)
        {
            var scan = Get<UserControlScan>(move, "_userControlItemScan");
            scan.ScanText = "Widget Small";
            scan.QtyText = qty;
            Click(scan, "buttonScan");
        }

        [Fact]
        public void MoveAnItemAndAWholeBinThenFindAndSubmit()
        {
            Adjustments saved = null;
            bool previousOnSecondMove = false;
            decimal local = 0;
            using (var answers = new MessageBoxAnswers())
            using (var steps = new ModalSteps())
            using (var menu = new FormWarehousingMenu())
            {
                steps.On<FormWarehousingMenu>(f => Click(f, "moveBinButton"))
                    .On<FormMove>(f =>
                    {
                        // What was scanned before Prev and another source bin is dropped.
                        MoveFrom(f, "A-02", false);
                        // The 4 scanned from A-02 is dropped by Previous and the new source, so
                        // only the A-01 line of 15 is saved.
                        Scan(f, "4");
                        Click(f, "buttonPrevious");
                        MoveFrom(f, "A-01", false);
                        Scan(f, "15");
                        Click(f, "buttonNext");
                        Get<UserControlMoveTo>(f, "_userControlMoveTo").ToBinText = "B-01";
                        Click(f, "buttonNext");
                    })
                    .On<FormPendingAdjustmentsList>(f =>
                    {
                        saved = Assert.Single(Adjustments.GetAll());
                        Click(f, "buttonContinueScanning");
                    })
                    .On<FormMove>(f =>
                    {
                        // The form starts over for the next move; Prev leads back from the scan screen.
                        MoveFrom(f, "A-02", false);
                        // Records whether Previous is one of the form's direct controls while the
                        // scan screen shows.
                        previousOnSecondMove = f.Controls.Contains(Get<Control>(f, "buttonPrevious"));
                        Click(f, "buttonPrevious");
                        // Whole bin this time, so this Next already leads to the destination.
                        MoveFrom(f, "A-02", true);
                        Get<UserControlMoveTo>(f, "_userControlMoveTo").ToBinText = "B-01";
                        Click(f, "buttonNext");
                    })
                    .On<FormPendingAdjustmentsList>(f => Click(f, "buttonWHSMenu"))
                    .On<FormWarehousingMenu>(f => Click(f, "findButton"))
                    .On<FormFind>(f =>
                    {
                        Get<UserControlLocation>(f, "userControlLocation1").SetLocation(1);
                        Get<UserControlScan>(f, "userControlScan1").ScanText = "A-01";
                        Click(f, "buttonPickSelected");
                    })
                    .On<FormStatusGridFindResults>(f =>
                    {
                        // Find keeps the bin's stock locally less what is pending; the grid reloads from it.
                        local = ItemAvailable.Search(101, 2, string.Empty)[0].Quantity;
                        Click(f, "btnClose");
                    })
                    .On<FormWarehousingMenu>(f =>
                    {
                        // Submits both pending moves; its confirmation is the only message shown.
                        Click(f, "submitScansButton");
                        Click(f, "changeActivityButton");
                    });
                menu.ShowDialog();
                steps.Verify();
                Assert.Equal(new[] { "Adjustments submitted." }, answers.Shown);
            }

            Assert.Equal(new object[] { AdjustmentType.BIN_MOVE, 101, "Widget Small", 2, "A-01", "B-01", 15m },
                new object[] { saved.Type, saved.ItemId, saved.ItemName, saved.FromBinId, saved.FromBinName, saved.ToBinName, saved.Qty });
            Assert.True(previousOnSecondMove);
            Assert.Equal(25m, local);
            Assert.Empty(Adjustments.GetAll());
            // After submission A-01 holds 25 of Widget Small and A-02 is empty. B-01 holds the 15
            // moved plus everything A-02 held, in the service's order.
            Assert.Equal(new[] { "Widget Small//25", "Gadget Pro/SN-1001/1", "Gadget Pro/SN-1002/1" }, ServerStock(1, "A-01"));
            Assert.Empty(ServerStock(1, "A-02"));
            Assert.Equal(new[] { "Widget Small//15", "Widget Large//25", "Gadget Pro/SN-1003/1", "Bolt Box//10", "Paint Can/LOT-A/8", "Paint Can/LOT-B/5" },
                ServerStock(1, "B-01"));
        }
    }
}
