/*
 * Drives Find from the warehousing menu for bin A-01 at location 1 and checks the results grid and
 * the action it offers. The main test picks the Widget Small row and moves 15 of its 40 to B-01
 * through the edit and move dialogs. It then checks the single pending BIN_MOVE and that the grid
 * reloads showing 25. The second test presses Go on the empty results of an unknown bin. Rows
 * flattens the grid into name/lot/qty strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    /// Warehouse menu, Find by bin, and a partial move from the results grid (jobs 16-18).
    /// </summary>
    public class WarehouseFindTests : IClassFixture<AOWebServicesFixture>
    {
        public WarehouseFindTests(AOWebServicesFixture server)
        {
            server.StartWarehousing();
        }

        private static List<string> Rows(FormStatusGridFindResults grid)
        {
            // Reads the grid's bound DataTable rather than its cells, with quantities shown
            // without decimals. A row with no lot leaves the middle empty, as in Widget Small//40.
            return ((DataTable)Get<DataGrid>(grid, "dataGridResults").DataSource).Rows.Cast<DataRow>()
                .Select(r => r["FullName"] + "/" + r["LotSer"] + "/" + decimal.Parse(r["SumQty"].ToString()).ToString("0")).ToList();
        }

        [Fact]
        public void FindByBinThenMovePartOfALineToAnotherBin()
        {
            List<string> found = null, reloaded = null;
            string offered = null;
            List<Adjustments> pending = null;
            using (var steps = new ModalSteps())
            using (var menu = new FormWarehousingMenu())
            {
                steps.On<FormWarehousingMenu>(f => Click(f, "findButton"))
                    .On<FormFind>(f =>
                    {
                        Get<UserControlLocation>(f, "userControlLocation1").SetLocation(1);
                        Get<UserControlScan>(f, "userControlScan1").ScanText = "A-01";
                        Click(f, "buttonPickSelected");
                    })
                    .On<FormStatusGridFindResults>(f =>
                    {
                        found = Rows(f);
                        // Picks the row by its position in found, so the grid's row order doesn't
                        // matter.
                        Get<DataGrid>(f, "dataGridResults").CurrentRowIndex = found.FindIndex(r => r.StartsWith("Widget Small/"));
                        // The combo's index is taken straight from the ItemActions value.
                        Get<ComboBox>(f, "comboBoxItemAction").SelectedIndex = (int)ItemActions.MovePartiallyToBin;
                        Click(f, "buttonGo");
                    })
                    .On<FormEditLine>(f =>
                    {
                        // The dialog offers the line's full 40 before 15 is typed.
                        offered = Get<TextBox>(f, "textBoxQty").Text;
                        Get<TextBox>(f, "textBoxQty").Text = "15";
                        Click(f, "buttonOK");
                    })
                    .On<FormMove>(f =>
                    {
                        Get<UserControlMoveTo>(f, "_userControlMoveTo").ToBinText = "B-01";
                        Click(f, "buttonNext");
                    })
                    .On<FormPendingAdjustmentsList>(f =>
                    {
                        pending = Adjustments.GetAll();
                        Click(f, "buttonContinueScanning");
                    })
                    .On<FormStatusGridFindResults>(f =>
                    {
                        // Xvfb has no window manager to activate the grid again once the dialogs
                        // above it close; the user's return to it is raised here.
                        Call(f, "OnActivated", EventArgs.Empty);
                        // The grid reloads as 40 less the pending 15, giving the 25 checked below.
                        reloaded = Rows(f);
                        Click(f, "btnClose");
                    })
                    .On<FormWarehousingMenu>(f => Click(f, "changeActivityButton"));
                menu.ShowDialog();
                steps.Verify();
            }

            // Sorted, since the grid's own order isn't checked.
            Assert.Equal(new[] { "Gadget Pro/SN-1001/1", "Gadget Pro/SN-1002/1", "Widget Small//40" }, found.OrderBy(r => r));
            Assert.Equal("40", offered);
            Adjustments move = Assert.Single(pending);
            Assert.Equal(new object[] { AdjustmentType.BIN_MOVE, "Widget Small", "A-01", "B-01", 15m },
                new object[] { move.Type, move.ItemName, move.FromBinName, move.ToBinName, move.Qty });
            Assert.Contains("Widget Small//25", reloaded);
            // The move is never submitted, so clearing the table keeps it out of later tests.
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblAdjustments");
        }

        [Fact]
        public void GoOnTheEmptyResultsOfAnUnknownBinAsksForAnItem()
        {
            using (var answers = new MessageBoxAnswers())
            using (var steps = new ModalSteps())
            using (var menu = new FormWarehousingMenu())
            {
                steps.On<FormWarehousingMenu>(f => Click(f, "findButton"))
                    .On<FormFind>(f =>
                    {
                        Get<UserControlLocation>(f, "userControlLocation1").SetLocation(1);
                        // Z-99 yields an empty grid, leaving Go no row to act on.
                        Get<UserControlScan>(f, "userControlScan1").ScanText = "Z-99";
                        Click(f, "buttonPickSelected");
                    })
                    .On<FormStatusGridFindResults>(f =>
                    {
                        Get<ComboBox>(f, "comboBoxItemAction").SelectedIndex = (int)ItemActions.MovePartiallyToBin;
                        Click(f, "buttonGo");
                        // Close still runs after the refusal and returns to the menu.
                        Click(f, "btnClose");
                    })
                    .On<FormWarehousingMenu>(f => Click(f, "changeActivityButton"));
                menu.ShowDialog();
                steps.Verify();
                Assert.Equal(new[] { "Please select an item in the grid." }, answers.Shown);
            }
        }
    }
}
