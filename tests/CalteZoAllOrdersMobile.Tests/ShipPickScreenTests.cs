/*
 * Drives the Ship activity's pick screen end to end against the AOWebServicesFixture server. Each
 * test starts the main form through Screen.Start, loads orders and works the pick screen and its
 * available, pick, edit and required lists by control name. Modal forms are answered by handlers
 * queued on ModalSteps before the click that opens them. Message boxes are answered by
 * MessageBoxAnswers, whose Shown list records each text in order. Results are read from the shared
 * AppContext.DSPickInfo pick table through Picks. Every test ends by going back to the order list
 * and unbinding its grid before the form is disposed.
 */
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using CalteZo.AllOrdersMobile.Forms;
using Xunit;
using static CalteZoAllOrdersMobile.Tests.ModalSteps;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// All tests share one fixture server through IClassFixture; the orders, items and bin stock
    /// the tests name come from that server.
    /// </summary>
    public class ShipPickScreenTests : IClassFixture<AOWebServicesFixture>
    {
        private readonly AOWebServicesFixture server;

        public ShipPickScreenTests(AOWebServicesFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Joins each row's values with single spaces, so a row of LOT-B, 5 and 1 reads "LOT-B 5
        /// 1"; a DBNull value becomes an empty string between two spaces.
        /// </summary>
        private static string[] Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => string.Join(" ", row.ItemArray)).ToArray();
        }

        private static string[] Picks()
        {
            return AppContext.DSPickInfo.Picks.Select().Select(pick => pick["LineNo"] + " " + pick["BinName"] + " " + pick["LotSer"] + " " + pick["QtyPicked"]).ToArray();
        }

        /// <summary>Loads the orders on the order scan and opens the pick screen on them.</summary>
        private static UserControlPickItems StartPicking(FormMain form, string orders)
        {
            // Orders go in as one comma-separated string, as "5001,5003".
            Screen.Type(form, "textBoxOrder", orders);
            Screen.Click(form, "buttonGo");
            Screen.Click(form, "buttonStartPicking");
            // The cast assumes Start Picking left the pick screen as the form's first control; any
            // other screen there throws InvalidCastException.
            return (UserControlPickItems)form.Controls[0];
        }

        /// <summary>
        /// Leaves the lot box as it is; the tests use it only for items picked without a lot.
        /// </summary>
        private static void Pick(UserControlPickItems pickItems, string item, string qty)
        {
            Screen.Type(pickItems, "textBoxScanItem", item);
            Screen.Type(pickItems, "textBoxQuantity", qty);
            Screen.Click(pickItems, "buttonPick");
        }

        [Fact]
        public void ALotIsPickedFromTheAvailableListAndByScanThenEditedAndDeletedInThePickList()
        {
            // Values read inside the modal handlers are kept here and asserted after the form is
            // disposed.
            string[] available = null, pickList = null, required = null;
            string leftToPick = null;
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            using (ModalSteps steps = new ModalSteps())
            using (FormMain form = Screen.Start(server.Url, "buttonShip"))
            {
                UserControlPickItems pickItems = StartPicking(form, "5002");
                // Line 2 of order 5002: 3 Paint Can, whose lots LOT-A (8) and LOT-B (5) lie in bin A-02.
                Click(pickItems, "pictureBoxNextSOL");
                // The handler picks from the second lot row (index 1, LOT-B), then reads the grid
                // and the label as they stand after that pick.
                steps.On<FormAvailableList>(f =>
                {
                    DataGrid lots = Get<DataGrid>(f, "dataGridAvailable");
                    lots.CurrentRowIndex = 1;
                    Click(f, "buttonPerformPick");
                    // The grid is bound through a BindingSource over a DataTable, so both casts
                    // are needed to reach the rows. After the pick, LOT-B's row ends in 1 and
                    // LOT-A's in 0.
                    available = Rows((DataTable)((BindingSource)lots.DataSource).DataSource);
                    // Left to pick 2 is the line's 3 less the 1 just picked.
                    leftToPick = Get<Label>(f, "labelLeftToPick").Text;
                    f.Close();
                });
                Screen.Click(pickItems, "buttonAvailableList");
                steps.Verify();

                // LOT-X is not a lot of this line, so this pick is refused with "Invalid Lot /
                // Serial #!" and focus goes back to the lot box.
                Screen.Type(pickItems, "textBoxScanItem", "Paint Can");
                Screen.Type(pickItems, "textBoxLotSer", "LOT-X");
                Screen.Type(pickItems, "textBoxQuantity", "2");
                Screen.Click(pickItems, "buttonPick");
                // The refused lot is to be scanned again.
                Assert.True(Get<TextBox>(pickItems, "textBoxLotSer").Focused);
                Screen.Type(pickItems, "textBoxScanItem", "Paint Can");
                Screen.Type(pickItems, "textBoxLotSer", "LOT-B");
                Screen.Type(pickItems, "textBoxQuantity", "2");
                Screen.Click(pickItems, "buttonPick");
                // The scan pick adds a second row instead of adding to the first. It shows no
                // message: the only "Pick made!" in Shown comes from the available list.
                Assert.Equal(new[] { "2 A-02 LOT-B 1", "2 A-02 LOT-B 2" }, Picks());

                // The first pick becomes 3 after a refused -2, the second is deleted.
                steps.On<FormPickList>(f =>
                {
                    // Edit acts on the first row. Delete then acts on row index 1, the 2 from the
                    // scan, after its confirmation.
                    DataGrid picks = Get<DataGrid>(f, "dataGridPickList");
                    Click(f, "buttonEditPick");
                    picks.CurrentRowIndex = 1;
                    Click(f, "buttonDeletePick");
                    pickList = ((BindingSource)picks.DataSource).Cast<DataRowView>().Select(pick => pick["QtyPicked"].ToString()).ToArray();
                    Click(f, "btnCancel");
                }).On<FormEditPick>(f =>
                {
                    // A negative quantity is refused with "Pick Qty. is invalid!" and the same
                    // edit form takes the second try, so one handler covers both.
                    Get<TextBox>(f, "textBoxPickQty").Text = "-2";
                    Click(f, "buttonOK");
                    Get<TextBox>(f, "textBoxPickQty").Text = "3";
                    Click(f, "buttonOK");
                }).On<FormRequiredList>(f =>
                {
                    // Unlike the other grids, the required list's grid is bound straight to a
                    // DataTable. Its row ends in "3 3", the line's 3 against the 3 now picked.
                    required = Rows((DataTable)Get<DataGrid>(f, "dataGridRequiredList").DataSource);
                    f.Close();
                });
                // The two clicks open the pick list and then the required list, in the order the
                // handlers were queued.
                Screen.Click(pickItems, "buttonPickList");
                Screen.Click(pickItems, "buttonRequiredList");
                steps.Verify();

                // Shown lists the message boxes in the order they appeared across the whole test.
                Assert.Equal(new[] { "Pick made!", "Invalid Lot / Serial #!", "Pick Qty. is invalid!", "Are you sure you want to delete this pick?" }, answers.Shown);
                // The expected 10 equals LOT-A's 8 plus LOT-B's 5, less the 3 still picked.
                Assert.Equal("10", form.Controls.Find("labelAvailable", true)[0].Text);
                Screen.Click(form, "buttonOrderList");
                ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
            }
            Assert.Equal(new[] { "LOT-A 8 0", "LOT-B 5 1" }, available);
            Assert.Equal("2", leftToPick);
            Assert.Equal(new[] { "3" }, pickList);
            // Only the edited pick remains, at 3.
            Assert.Equal(new[] { "2 A-02 LOT-B 3" }, Picks());
            Assert.Equal(new[] { "5002 Bright Shop 3 3" }, required);
        }

        [Fact]
        public void APickListOpenedASecondTimeDeletesItsFirstRow()
        {
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            using (ModalSteps steps = new ModalSteps())
            using (FormMain form = Screen.Start(server.Url, "buttonShip"))
            {
                UserControlPickItems pickItems = StartPicking(form, "5001,5003");
                Pick(pickItems, "Widget Small", "5");
                // Goes back to order 5001's Widget Small line, which holds the pick of 5.
                Click(pickItems, "pictureBoxPrevOrder");
                // Queued for two openings of the pick list: the first is cancelled untouched, and
                // the second deletes the first row.
                steps.On<FormPickList>(f => Click(f, "btnCancel")).On<FormPickList>(f =>
                {
                    Click(f, "buttonDeletePick");
                    Click(f, "btnCancel");
                });
                Screen.Click(pickItems, "buttonPickList");
                Screen.Click(pickItems, "buttonPickList");
                steps.Verify();
                Assert.Equal(new[] { "Are you sure you want to delete this pick?" }, answers.Shown);
                Screen.Click(form, "buttonOrderList");
                ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
            }
            // Picks() is empty because the only pick was deleted and Select() skips deleted rows.
            Assert.Empty(Picks());
        }

        [Fact]
        public void EditPickRefusesMoreThanThePicksBinHoldsWhileTheItemAlsoLiesInAnotherBin()
        {
            string available = null;
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            using (ModalSteps steps = new ModalSteps())
            using (FormMain form = Screen.Start(server.Url, "buttonShip"))
            {
                // Widget Small: 40 in A-01, 12 more in FLOOR.
                UserControlPickItems pickItems = StartPicking(form, "5001,5003");
                Pick(pickItems, "Widget Small", "5");
                Click(pickItems, "pictureBoxPrevOrder");
                steps.On<FormPickList>(f =>
                {
                    Click(f, "buttonEditPick");
                    Click(f, "btnCancel");
                }).On<FormEditPick>(f =>
                {
                    // Available 35 is A-01's 40 less the 5 already picked; FLOOR's 12 are not
                    // counted in it.
                    available = Get<Label>(f, "labelAvailable").Text;
                    // 41 is more than A-01 holds, so it is refused with the negative inventory
                    // message although FLOOR holds enough. The 40 that follows is accepted.
                    Get<TextBox>(f, "textBoxPickQty").Text = "41";
                    Click(f, "buttonOK");
                    Get<TextBox>(f, "textBoxPickQty").Text = "40";
                    Click(f, "buttonOK");
                });
                Screen.Click(pickItems, "buttonPickList");
                steps.Verify();
                Assert.Equal(new[] { "Unable to pick! Neg. Inv. is not allowed!" }, answers.Shown);
                Screen.Click(form, "buttonOrderList");
                ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
            }
            Assert.Equal("35", available);
            // The single pick now reads 40 from A-01 with no lot.
            Assert.Equal(new[] { "1 A-01  40" }, Picks());
        }

        [Fact]
        public void APickedLineGoesOnToTheItemsLineOfTheNextOrderAndARefusedPickIsNotReportedAsMade()
        {
            // The walk to the next order once never ended; the test thread is stopped after 30 s.
            Thread test = Thread.CurrentThread;
            // The timer fires once, after 30000 ms, because its period is Timeout.Infinite.
            // Disposing it at the end of the using block keeps it from aborting a test that has
            // finished.
            using (new System.Threading.Timer(_ => test.Abort(), null, 30000, Timeout.Infinite))
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            using (ModalSteps steps = new ModalSteps())
            using (FormMain form = Screen.Start(server.Url, "buttonShip"))
            {
                UserControlPickItems pickItems = StartPicking(form, "5001,5003");
                // Widget Small's line of 5001 is picked: the screen goes on to its line of 5003.
                Pick(pickItems, "Widget Small", "5");
                // The current row of the order line binding source names the item the screen now
                // stands on.
                Assert.Equal(new[] { "5003", "Widget Small" }, new[] { Get<Label>(pickItems, "labelOrder").Text, ((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemName"].ToString() });

                // Gadget Pro's serial is picked on its line of 5001: the item is done, and the
                // screen goes on to the next line of another item. Back on that line, the serial
                // is picked again from the available list.
                Screen.Type(pickItems, "textBoxScanItem", "Gadget Pro");
                Screen.Type(pickItems, "textBoxLotSer", "SN-1001");
                Screen.Type(pickItems, "textBoxQuantity", "1");
                Screen.Click(pickItems, "buttonPick");
                Assert.Equal(new[] { "5003", "Widget Small" }, new[] { "labelOrder", "labelItem" }.Select(name => Get<Label>(pickItems, name).Text));
                // Previous order and then next line bring the screen back to 5001's Gadget Pro
                // line.
                Click(pickItems, "pictureBoxPrevOrder");
                Click(pickItems, "pictureBoxNextSOL");
                Assert.Equal(new[] { "5001", "Gadget Pro" }, new[] { "labelOrder", "labelItem" }.Select(name => Get<Label>(pickItems, name).Text));
                steps.On<FormAvailableList>(f =>
                {
                    // Picking the same serial a second time is refused, and no "Pick made!"
                    // follows: Shown holds the refusal alone.
                    Click(f, "buttonPerformPick");
                    f.Close();
                });
                Screen.Click(pickItems, "buttonAvailableList");
                steps.Verify();
                Assert.Equal(new[] { "Unable to pick! Neg. Inv. is not allowed!" }, answers.Shown);
                Screen.Click(form, "buttonOrderList");
                ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
            }
            Assert.Equal(new[] { "1 A-01  5", "2 A-01 SN-1001 1" }, Picks());
        }

        [Fact]
        public void AScannedItemGoesToItsLowestLineAndAPickedLineOfDecimalQuantityGoesOnToTheNextItem()
        {
            string leftToPick = null;
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            using (ModalSteps steps = new ModalSteps())
            using (FormMain form = Screen.Start(server.Url, "buttonShip"))
            {
                // Order 5005, open "1.00000000" and so on: Widget Large on line 1, Widget Small on
                // lines 2 and 3.
                UserControlPickItems pickItems = StartPicking(form, "5005");
                Pick(pickItems, "Widget Small", "1");
                steps.On<FormAvailableList>(f =>
                {
                    leftToPick = Get<Label>(f, "labelLeftToPick").Text;
                    f.Close();
                });
                Screen.Click(pickItems, "buttonAvailableList");
                steps.Verify();

                // Line 1 picked in full: the screen goes on to Widget Small's line 2.
                Pick(pickItems, "Widget Large", "1");
                Assert.Equal(new[] { "Widget Small", "1" }, new[] { "labelItem", "labelPicked" }.Select(name => Get<Label>(pickItems, name).Text));
                // No message box appears at all, so neither pick was refused.
                Assert.Empty(answers.Shown);
                Screen.Click(form, "buttonOrderList");
                ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
            }
            Assert.Equal("1", leftToPick);
            Assert.Equal(new[] { "2 A-01  1", "1 A-02  1" }, Picks());
        }

        [Fact]
        public void APickedLineGoesOnToTheNextLineOfItsOwnItemAfterALineOfAnotherItem()
        {
            using (new MessageBoxAnswers())
            using (FormMain form = Screen.Start(server.Url, "buttonShip"))
            {
                UserControlPickItems pickItems = StartPicking(form, "5001,5002,5005");
                // Widget Small's line of 5001, then Widget Large's of 5002: each goes on to the
                // item's line of 5005.
                Pick(pickItems, "Widget Small", "5");
                Pick(pickItems, "Widget Large", "4");
                Assert.Equal(new[] { "5005", "Widget Large" }, new[] { "labelOrder", "labelItem" }.Select(name => Get<Label>(pickItems, name).Text));
                Screen.Click(form, "buttonOrderList");
                ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
            }
            Assert.Equal(new[] { "1 A-01  5", "1 A-02  4" }, Picks());
        }

        [Fact]
        public void WithAutoScanALotEnteredBeforeItsItemIsPickedWhenTheItemScanEnds()
        {
            using (new MessageBoxAnswers())
            using (FormMain form = Screen.Start(server.Url, "buttonShip"))
            {
                UserControlPickItems pickItems = StartPicking(form, "5002");
                Click(pickItems, "pictureBoxNextSOL");
                // Auto Scan: the lot is entered first, then the item, and focus leaves the item.
                Click(pickItems, "checkBoxAutoScan");
                Screen.Type(pickItems, "textBoxLotSer", "LOT-A");
                Get<TextBox>(pickItems, "textBoxScanItem").Focus();
                Screen.Type(pickItems, "textBoxScanItem", "Paint Can");
                // Moving focus off the item box ends the item scan. With Auto Scan on, that makes
                // the pick with the lot entered first and a quantity of 1.
                Get<TextBox>(pickItems, "textBoxLotSer").Focus();
                // Auto Scan is switched off again before the screen is left.
                Click(pickItems, "checkBoxAutoScan");
                Screen.Click(form, "buttonOrderList");
                ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
            }
            // The quantity box was never typed in, yet the pick holds 1.
            Assert.Equal(new[] { "2 A-02 LOT-A 1" }, Picks());
        }
    }
}
