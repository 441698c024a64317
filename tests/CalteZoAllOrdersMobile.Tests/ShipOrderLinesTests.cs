/*
 * Drives the Ship flow of the main form against the web service fixture. It picks 3 Widget Small
 * on order 5001, then views the lines of each order from the list and opens the pick screen on the
 * one selected. ViewLines selects a row of the order list, clicks View Lines and joins the order,
 * line, item and picked quantity of each line.
 */
using System.Data;
using System.Linq;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using Xunit;

namespace CalteZoAllOrdersMobile.Tests
{
    public class ShipOrderLinesTests : IClassFixture<AOWebServicesFixture>
    {
        private readonly AOWebServicesFixture server;

        public ShipOrderLinesTests(AOWebServicesFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// The order list's View Lines for the selected order: its lines with what is picked of each.
        /// </summary>
        private static string[] ViewLines(FormMain form, int order)
        {
            ((UserControlSOList)form.Controls[0]).dataGridSOList.CurrentRowIndex = order;
            // The click acts on the row set just above, so the lines shown are that order's.
            Screen.Click(form, "buttonViewLines");
            DataView lines = (DataView)((UserControlSOLineList)form.Controls[0]).dataGridSOLineList.DataSource;
            return lines.Cast<DataRowView>().Select(line => line["OrderID"] + "/" + line["LineNo"] + " " + line["ItemName"] + " " + line["Picked"]).ToArray();
        }

        [Fact]
        public void TheLinesOfTheChosenOrderShowWhatIsPickedAndGoToPickOpensThatOrder()
        {
            using (new MessageBoxAnswers())
            using (FormMain form = Screen.Start(server.Url, "buttonShip"))
            {
                Screen.Type(form, "textBoxOrder", "5001,5002");
                Screen.Click(form, "buttonGo");
                Screen.Click(form, "buttonStartPicking");
                Screen.Type(form, "textBoxScanItem", "Widget Small");
                Screen.Type(form, "textBoxQuantity", "3");
                // 3 Widget Small picked on 5001's first line.
                Screen.Click(form, "buttonPick");
                Screen.Click(form, "buttonOrderList");

                // Row 1 is order 5002, with nothing picked yet.
                Assert.Equal(new[] { "5002/1 Widget Large 0", "5002/2 Paint Can 0" }, ViewLines(form, 1));
                // The pick screen, last on order 5001, follows the order chosen in the list.
                Screen.Click(form, "buttonOpenSelected");
                Assert.Equal(new[] { "5002", "Widget Large" }, new[] { "labelOrder", "labelItem" }.Select(name => form.Controls.Find(name, true)[0].Text));
                Screen.Click(form, "buttonOrderList");

                // The 3 picks show on 5001's Widget Small line.
                Assert.Equal(new[] { "5001/1 Widget Small 3", "5001/2 Gadget Pro 0" }, ViewLines(form, 0));
                Screen.Click(form, "buttonOrderList");
                // 5001 is Partial with 3 picked; 5002 stays Open.
                Assert.Equal(new[] { "5001 Partial", "5002 Open" }, Screen.Statuses());
                ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
            }
        }
    }
}
