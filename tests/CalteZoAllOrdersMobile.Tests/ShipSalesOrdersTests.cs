/*
 * Holds the Screen helper that the screen tests use to act on forms by control name, plus an
 * end-to-end test of the Ship activity against the fixture server. Screen.Start logs in on a new
 * main form; Type and Click then find controls anywhere below the control they are given. The test
 * walks order entry errors, the Open, Partial and Picked statuses, and a submit made after the
 * server's copy of an order has changed. Afterwards it reads the server's open quantities through
 * AppContext.WSProxy.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using Xunit;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// What a user does on the program's screens: types into a box and clicks a button by name.
    /// </summary>
    internal static class Screen
    {
        public static void Type(Control screen, string textBoxName, string text)
        {
            // Find searches all descendants because of true. With no match, [0] throws
            // IndexOutOfRangeException; with several matches, the first is used.
            screen.Controls.Find(textBoxName, true)[0].Text = text;
        }

        /// <summary>
        /// PerformClick raises Click only when the button can be selected, so a click on a disabled
        /// or hidden button passes without effect.
        /// </summary>
        public static void Click(Control screen, string buttonName)
        {
            ((Button)screen.Controls.Find(buttonName, true)[0]).PerformClick();
        }

        /// <summary>
        /// The main form started as Program.Main starts it, with no saved work to restore, logged
        /// in to the stand-in on the login screen, with the activity of that button chosen.
        /// </summary>
        public static FormMain Start(string url, string activityButton)
        {
            AppContext.Settings.SavedAction = -1;
            FormMain form = new FormMain();
            AppContext.FormMainReference = form;
            form.Show();
            Type(form, "textBoxWebServiceUrl", url);
            Type(form, "textBoxUserName", AOWebServicesFixture.UserName);
            Type(form, "textBoxPassword", AOWebServicesFixture.Password);
            // The activity button is clicked on the screen the login leaves.
            Click(form, "buttonLogIn");
            Click(form, activityButton);
            return form;
        }

        public static string[] Statuses()
        {
            // Each order row becomes its ID and status, as "5002 Partial", in the binding source's
            // order.
            return AppContext.BindingSourceOrders.List.Cast<DataRowView>().Select(order => order["OrderID"] + " " + order["Status"]).ToArray();
        }
    }

    public class ShipSalesOrdersTests : IClassFixture<AOWebServicesFixture>
    {
        private readonly AOWebServicesFixture server;

        public ShipSalesOrdersTests(AOWebServicesFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void PickedOrdersShowTheirStatusAndTheirSubmitLowersTheServersOpenQuantities()
        {
            // Every message box is answered OK, but for the confirmation of the modified order.
            using (MessageBoxAnswers answers = new MessageBoxAnswers(DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.Yes))
            using (FormMain form = Screen.Start(server.Url, "buttonShip"))
            {
                Assert.Equal("Type your SOs", ((UserControlOrderScan)form.Controls[0]).labelHeader.Text);
                // 50x3 is not a number, which gives "Order # is not a valid!"; 5004 then gives
                // "Order not found or is closed!".
                Screen.Type(form, "textBoxOrder", "5002,50x3");
                Screen.Click(form, "buttonGo");
                Screen.Type(form, "textBoxOrder", "5002,5004");
                Screen.Click(form, "buttonGo");
                Assert.Equal(new[] { "Order # is not a valid!", "Order not found or is closed!" }, answers.Shown);
                Assert.Equal(string.Empty, form.Controls.Find("textBoxOrder", true)[0].Text);

                // A space after the comma is accepted, and the list shows 5002 before 5003.
                Screen.Type(form, "textBoxOrder", "5003, 5002");
                Screen.Click(form, "buttonGo");
                Assert.IsType<UserControlSOList>(form.Controls[0]);
                Assert.Equal(new[] { "5002 Open", "5003 Open" }, Screen.Statuses());

                // Order 5002: two of the four Widget Large of line 1. Order 5003: both Widget
                // Small of its only line.
                Screen.Click(form, "buttonStartPicking");
                UserControlPickItems pickItems = Assert.IsType<UserControlPickItems>(form.Controls[0]);
                Screen.Type(pickItems, "textBoxScanItem", "Widget Large");
                Screen.Type(pickItems, "textBoxQuantity", "2");
                // PickItem is called directly instead of through the Pick button.
                pickItems.PickItem();
                Screen.Click(form, "buttonOrderList");
                ((UserControlSOList)form.Controls[0]).dataGridSOList.CurrentRowIndex = 1;
                // Row index 1 is 5003, whose customer is Corner Store.
                Screen.Click(form, "buttonViewLines");
                Assert.Equal("Corner Store", form.Controls.Find("labelCustomer", true)[0].Text);
                Screen.Click(form, "buttonOpenSelected");
                pickItems = Assert.IsType<UserControlPickItems>(form.Controls[0]);
                Screen.Type(pickItems, "textBoxScanItem", "Widget Small");
                Screen.Type(pickItems, "textBoxQuantity", "2");
                pickItems.PickItem();
                // 4 is the 2 Widget Large plus the 2 Widget Small.
                Assert.Equal(4, AppContext.GetPickedQuantity(""));

                Screen.Click(form, "buttonOrderList");
                Assert.Equal(new[] { "5002 Partial", "5003 Picked" }, Screen.Statuses());

                // Someone else changes order 5002 after it was loaded: the submit asks, and Yes
                // sends it again.
                DataTable otherPick = AppContext.WSProxy.GetSalesOrderInfo(AppContext.LoginInfo, "5002").Tables["Table"];
                DataTable picks = new DataSetPickInfo().Picks.Clone();
                picks.Columns.Add("OrderLastModified", typeof(DateTime));
                picks.Rows.Add(5002, null, 2, 105, null, 3, null, "LOT-A", 1.0, null, otherPick.Rows[0]["LastModified"]);
                // An empty ErrorMsg in the first result means the server took this pick.
                Assert.Equal(string.Empty, AppContext.WSProxy.SubmitPicks(AppContext.LoginInfo, picks, false)[0].ErrorMsg);

                Screen.Click(form, "buttonSubmitPicks");
                // Shown[3] is the fourth message, answered Yes by the fourth answer.
                Assert.Equal("SO 5002 is modified in All Orders. Continue submit?", answers.Shown[3]);
                // 5003 is reported before 5002.
                Assert.EndsWith("was created for Sales Order 5003", answers.Shown[4]);
                Assert.EndsWith("was created for Sales Order 5002", answers.Shown[5]);
                Assert.Equal(6, answers.Shown.Count);
                // After the submit, the local picks are emptied and the form is back on the order
                // scan.
                Assert.Equal(0, AppContext.DSPickInfo.Picks.Count);
                Assert.IsType<UserControlOrderScan>(form.Controls[0]);
            }

            DataSet left = AppContext.WSProxy.GetSalesOrderInfo(AppContext.LoginInfo, "5002");
            Assert.Equal(new[] { 2m, 2m }, left.Tables["Table1"].Rows.Cast<DataRow>().Select(line => (decimal)line["OpenQty"]));
            // 5003 is no longer returned once both its Widget Small are submitted.
            Assert.Null(AppContext.WSProxy.GetSalesOrderInfo(AppContext.LoginInfo, "5003"));
        }
    }
}
