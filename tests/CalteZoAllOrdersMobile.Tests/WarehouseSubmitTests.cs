/*
 * Checks Submit Scans when the adjustments table is empty and when one of two stored lines fails
 * on the server. The ADD of 5 to A-02 goes through, while the LOCATION_MOVE of 50 from A-01, which
 * holds 40, is refused. The refused line stays stored with ERROR status, and the pending list
 * shows the server's text on both rows of that transfer.
 */
using System.Linq;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Database;
using CalteZo.AllOrdersMobile.Forms;
using CalteZo.AllOrdersMobile.Forms.Warehousing;
using CalteZo.AllOrdersMobile.Model;
using Xunit;
using static CalteZoAllOrdersMobile.Tests.ModalSteps;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// The warehousing menu's Submit Scans (job 22) with nothing pending and with a transfer the
    /// server refuses; See List then shows the server's reason.
    /// </summary>
    public class WarehouseSubmitTests : IClassFixture<AOWebServicesFixture>
    {
        public WarehouseSubmitTests(AOWebServicesFixture server)
        {
            // Unlike the other classes, this readies only the local database and empties the
            // table, so the first Submit finds nothing.
            SQLiteDatabase.InitializeDatabase();
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblAdjustments");
        }

        [Fact]
        public void NothingPendingThenARefusedTransferIsReportedAndKept()
        {
            string errors = null;
            var add = new Adjustments { ItemName = "Widget Large", LocFrom = "Main Warehouse", LocIdFrom = 1, FromBinName = "A-02", Qty = 5 };
            var transfer = new Adjustments { ItemName = "Widget Small", LocFrom = "Main Warehouse", LocIdFrom = 1, FromBinName = "A-01", Qty = 50 };
            using (var answers = new MessageBoxAnswers())
            using (var steps = new ModalSteps())
            using (var menu = new FormWarehousingMenu())
            {
                steps.On<FormWarehousingMenu>(f =>
                    {
                        Click(f, "submitScansButton");
                        // Saved inside the step, after the first Submit, so that press still saw
                        // an empty table.
                        Assert.True(add.Save("A-02", 0, "Main Warehouse", 1, AdjustmentType.ADD));
                        Assert.True(transfer.Save("FLOOR", 0, "Store Front", 2, AdjustmentType.LOCATION_MOVE));
                        Click(f, "submitScansButton");
                        Click(f, "seeListButton");
                    })
                    .On<FormPendingAdjustmentsList>(f =>
                    {
                        // Sub-item 9 is the quantity and sub-item 10 the error text.
                        errors = string.Join(" | ", Get<ListView>(f, "listViewPendingAdjustments").Items.Cast<ListViewItem>()
                            .Select(i => i.SubItems[9].Text + " " + i.SubItems[10].Text));
                        Click(f, "buttonWHSMenu");
                    })
                    .On<FormWarehousingMenu>(f => Click(f, "changeActivityButton"));
                menu.ShowDialog();
                steps.Verify();
                Assert.Equal(new[] { "There are no pending adjustments to submit.",
                    "Some adjustments could not be submitted. Open See List to view the errors." }, answers.Shown);
            }

            // The transfer shows as two rows, -50 and 50, both carrying the same error.
            Assert.Equal("-50 Only 40 of Widget Small in bin A-01. | 50 Only 40 of Widget Small in bin A-01.", errors);
            Adjustments kept = Assert.Single(Adjustments.GetAll());
            // The kept line is the transfer, matched by its SequenceId; the submitted add is gone.
            Assert.Equal(new object[] { transfer.SequenceId, AdjustmentStatus.ERROR }, new object[] { kept.SequenceId, kept.Status });
            // The added 5 is in A-02's Widget Large, while A-01 still holds its 40.
            Assert.Equal(new[] { "Widget Large//30", "Paint Can/LOT-A/8", "Paint Can/LOT-B/5" }, WarehouseMoveTests.ServerStock(1, "A-02"));
            Assert.Contains("Widget Small//40", WarehouseMoveTests.ServerStock(1, "A-01"));
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblAdjustments");
        }
    }
}
