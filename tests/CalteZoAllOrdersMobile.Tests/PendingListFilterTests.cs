/*
 * Tests the pending adjustments list reached from the warehousing menu. Five adjustments are saved
 * to tblAdjustments and the page size is set to three. ModalSteps then clicks through the menu,
 * the list's page buttons and its item, location and bin filters. Each list state is recorded as
 * text and compared only after the dialogs close, so a failing assertion never leaves a modal form
 * waiting. The page size and the table are restored in finally, even when a step fails.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Classes;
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
    /// The pending adjustments list opened from the warehousing menu's See List: its pages and
    /// its item, location and bin filters (job 21).
    /// </summary>
    public class PendingListFilterTests
    {
        public PendingListFilterTests()
        {
            SQLiteDatabase.InitializeDatabase();
            // The table is cleared so that only the rows this test saves are listed.
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblAdjustments");
        }

        /// <summary>
        /// Every adjustment starts at location Main, id 1; a destination other than Main gets
        /// location id 2.
        /// </summary>
        private static void Save(AdjustmentType type, string item, string fromBin, string toLocation, string toBin, decimal qty)
        {
            var adjustment = new Adjustments { ItemName = item, LocFrom = "Main", LocIdFrom = 1, FromBinName = fromBin, Qty = qty };
            Assert.True(adjustment.Save(toBin, 0, toLocation, toLocation == "Main" ? 1 : 2, type));
        }

        /// <summary>
        /// Renders the visible rows as item:quantity from sub-items 4 and 9, then the page label in
        /// brackets when it is visible; when a filter leaves one page, the label is hidden and no
        /// brackets appear.
        /// </summary>
        private static string Page(FormPendingAdjustmentsList list)
        {
            Label page = Get<Label>(list, "labelPageNo");
            return string.Join(" ", Get<ListView>(list, "listViewPendingAdjustments").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems[4].Text + ":" + i.SubItems[9].Text)) + (page.Visible ? " (" + page.Text + ")" : "");
        }

        [Fact]
        public void PagesAndFiltersOfThePendingList()
        {
            Save(AdjustmentType.ADD, "Widget Small", "A-01", "Main", "A-01", 3);
            Save(AdjustmentType.DEDUCT, "Widget Large", "A-02", "Main", "A-02", 2);
            Save(AdjustmentType.BIN_MOVE, "Widget Small", "A-01", "Main", "B-01", 4);
            Save(AdjustmentType.LOCATION_MOVE, "Widget Small", "A-01", "Store", "FLOOR", 5);
            Save(AdjustmentType.BIN_MOVE_ALL, null, "A-02", "Main", "B-01", 0);
            // The old page size is kept so it can be put back in finally, since the setting is
            // shared with other tests.
            int rows = AppContext.Settings.PendingAdjustmentsNoRows;
            AppContext.Settings.PendingAdjustmentsNoRows = 3;
            var pages = new List<string>();
            try
            {
                using (var steps = new ModalSteps())
                using (var menu = new FormWarehousingMenu())
                {
                    // Steps run in order: See List opens the list, the list step runs, and when
                    // the list closes the menu is on top again and Change Activity ends the
                    // dialog.
                    steps.On<FormWarehousingMenu>(f => Click(f, "seeListButton"))
                        .On<FormPendingAdjustmentsList>(f =>
                        {
                            pages.Add(Page(f));
                            // Next on the last page stays there.
                            foreach (string picture in new[] { "pictureBoxNextPage", "pictureBoxNextPage", "pictureBoxNextPage", "pictureBoxPrevPage" })
                            {
                                Click(f, picture);
                                pages.Add(Page(f));
                            }
                            // Filtering on Widget Small keeps its four rows and goes back to page
                            // 1 of 2.
                            Get<ComboBox>(f, "comboBoxItem").SelectedItem = "Widget Small";
                            pages.Add(Page(f));
                            // Adding the Store filter leaves only the location move's two rows, on
                            // one page, so no page label shows.
                            Get<ComboBox>(f, "comboBoxLocation").SelectedItem = "Store";
                            pages.Add(Page(f));
                            // Clear drops both filters before the B-01 bin filter, which keeps the
                            // bin move and the move-all.
                            Click(f, "pictureBoxClear");
                            Get<ComboBox>(f, "comboBoxBin").SelectedItem = "B-01";
                            pages.Add(Page(f));
                            // Going back to the menu closes the list, so the next step finds the
                            // menu on top.
                            Click(f, "buttonWHSMenu");
                        })
                        .On<FormWarehousingMenu>(f => Click(f, "changeActivityButton"));
                    // ShowDialog blocks until the last step closes the menu; the steps' timer
                    // fires inside its message loop.
                    menu.ShowDialog();
                    // Verify rethrows an exception raised by a step, or reports a form that never
                    // came up.
                    steps.Verify();
                }
            }
            finally
            {
                // Restored even when a step or Verify throws, so other tests see the usual page
                // size and an empty table.
                AppContext.Settings.PendingAdjustmentsNoRows = rows;
                SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblAdjustments");
            }

            Assert.Equal(new[]
            {
                "Widget Small:3 Widget Large:-2 Widget Small:4 (1 of 3)",
                "Widget Small:-5 Widget Small:5 :-ALL (2 of 3)",
                ":ALL (3 of 3)",
                ":ALL (3 of 3)",
                "Widget Small:-5 Widget Small:5 :-ALL (2 of 3)",
                "Widget Small:3 Widget Small:4 Widget Small:-5 (1 of 2)",
                "Widget Small:-5 Widget Small:5",
                "Widget Small:4 :ALL"
            }, pages);
        }
    }
}
