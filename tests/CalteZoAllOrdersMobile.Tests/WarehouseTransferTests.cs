/*
 * Drives Transfer from the warehousing menu twice. First it sends 5 of Widget Small from Main
 * Warehouse A-01 to Store Front FLOOR, then the whole Overflow location to Main Warehouse B-01.
 * Each transfer is first refused for naming the source location as destination. Between the two,
 * it checks that the pending list shows a transfer as a -5/5 pair and that Edit shows 5. After the
 * menu's Submit it checks that the stored lines are gone and reads the server stock of the four
 * bins.
 */
using System.Linq;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Controls.Warehousing;
using CalteZo.AllOrdersMobile.Database;
using CalteZo.AllOrdersMobile.Forms;
using CalteZo.AllOrdersMobile.Forms.Warehousing;
using CalteZo.AllOrdersMobile.Model;
using Xunit;
using static CalteZoAllOrdersMobile.Tests.ModalSteps;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// Transfer between locations from the warehousing menu (job 19), submitted from the menu.
    /// </summary>
    public class WarehouseTransferTests : IClassFixture<AOWebServicesFixture>
    {
        public WarehouseTransferTests(AOWebServicesFixture server)
        {
            server.StartWarehousing();
        }

        private static void MoveTo(FormMove move, int location, string bin)
        {
            // Sets destination location and bin, then Next. A same-location choice is refused with
            // a message and leaves this screen up for the next call.
            var to = Get<UserControlMoveTo>(move, "_userControlMoveTo");
            to.SetLocation(location);
            to.ToBinText = bin;
            Click(move, "buttonNext");
        }

        [Fact]
        public void TransferAnItemAndAWholeBinToOtherLocationsThenSubmit()
        {
            string shown = null, edited = null, saved = null;
            using (var answers = new MessageBoxAnswers())
            using (var steps = new ModalSteps())
            using (var menu = new FormWarehousingMenu())
            {
                steps.On<FormWarehousingMenu>(f => Click(f, "transferLocationButton"))
                    .On<FormMove>(f =>
                    {
                        var from = Get<UserControlMoveFrom>(f, "_userControlMoveFrom");
                        from.SetLocation(1);
                        from.FromBinText = "A-01";
                        Click(f, "buttonNext");
                        // One scanned line of 5 makes up the whole first transfer.
                        var scan = Get<UserControlScan>(f, "_userControlItemScan");
                        scan.ScanText = "Widget Small";
                        scan.QtyText = "5";
                        Click(scan, "buttonScan");
                        Click(f, "buttonNext");
                        // Refused first: the source location again.
                        MoveTo(f, 1, "A-02");
                        MoveTo(f, 2, "FLOOR");
                    })
                    .On<FormPendingAdjustmentsList>(f =>
                    {
                        shown = string.Join(" ", Get<ListView>(f, "listViewPendingAdjustments").Items.Cast<ListViewItem>()
                            .Select(i => i.SubItems[2].Text + ">" + i.SubItems[3].Text + ":" + i.SubItems[9].Text));
                        // Edit from the pair's first line shows the stored quantity.
                        Get<ListView>(f, "listViewPendingAdjustments").Items[0].Checked = true;
                        // Opens FormEditLine, whose step below runs before this click returns;
                        // Continue Scanning then reopens FormMove.
                        Click(f, "pictureBoxEdit");
                        Click(f, "buttonContinueScanning");
                    })
                    .On<FormEditLine>(f =>
                    {
                        // The label gives the stored 5, not the -5 shown on the checked row.
                        edited = Get<Label>(f, "labelCurrentQty").Text;
                        Click(f, "buttonCancel");
                    })
                    .On<FormMove>(f =>
                    {
                        // Overflow has no bins; its default bin is the source.
                        var from = Get<UserControlMoveFrom>(f, "_userControlMoveFrom");
                        from.SetLocation(3);
                        // The whole-bin flag with no bin typed; Next goes straight to the
                        // destination screen.
                        from.MoveEntireBinState = true;
                        Click(f, "buttonNext");
                        // Refused first: the source location again.
                        MoveTo(f, 3, "OVERFLOW");
                        MoveTo(f, 1, "B-01");
                    })
                    .On<FormPendingAdjustmentsList>(f =>
                    {
                        // The whole-bin line carries no item name and a quantity of 0.
                        saved = string.Join(" ", Adjustments.GetAll().Select(a => a.Type + ":" + a.ItemName + ":" + a.LocFrom + "/"
                            + a.FromBinName + ">" + a.LocTo + "/" + a.ToBinName + ":" + a.Qty.ToString("0")));
                        Click(f, "buttonWHSMenu");
                    })
                    .On<FormWarehousingMenu>(f =>
                    {
                        Click(f, "submitScansButton");
                        Click(f, "changeActivityButton");
                    });
                menu.ShowDialog();
                steps.Verify();
                Assert.Equal(new[] { "The destination location must differ from the source location.",
                    "The destination location must differ from the source location.", "Adjustments submitted." }, answers.Shown);
            }

            Assert.Equal("Main Warehouse>Store Front:-5 Main Warehouse>Store Front:5", shown);
            Assert.Equal("5", edited);
            Assert.Equal("LOCATION_MOVE:Widget Small:Main Warehouse/A-01>Store Front/FLOOR:5 "
                + "MOVE_LOC_BIN_ALL::Overflow/OVERFLOW>Main Warehouse/B-01:0", saved);
            Assert.Empty(Adjustments.GetAll());
            // A-01 lost the 5 (40 to 35), FLOOR holds 17, and Overflow was emptied into B-01.
            Assert.Contains("Widget Small//35", WarehouseMoveTests.ServerStock(1, "A-01"));
            Assert.Equal(new[] { "Widget Small//17" }, WarehouseMoveTests.ServerStock(2, "FLOOR"));
            Assert.Empty(WarehouseMoveTests.ServerStock(3, "OVERFLOW"));
            Assert.Contains("Widget Large//6", WarehouseMoveTests.ServerStock(1, "B-01"));
        }
    }
}
