using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using CalteZo.AllOrdersMobile.Forms;
using Xunit;
using static CalteZoAllOrdersMobile.Tests.ModalSteps;
using Action = CalteZo.AllOrdersMobile.Classes.Action;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    public class ChangeActivityTests : IClassFixture<AOWebServicesFixture>
    {
        private readonly AOWebServicesFixture server;

        public ChangeActivityTests(AOWebServicesFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ChangeActivityLeadsBackToTheActivitiesFromTheOrderScanTheCountScanAndTheWarehouseMenu()
        {
            using (ModalSteps steps = new ModalSteps())
            using (FormMain form = Screen.Start(server.Url, "buttonReceive"))
            {
                Screen.Click(form, "buttonChangeActivity");
                Assert.IsType<UserControlActivitySelector>(form.Controls[0]);
                Screen.Click(form, "buttonCount");
                Assert.IsType<UserControlCountScan>(form.Controls[0]);
                Screen.Click(form, "buttonChangeActivity");
                Assert.IsType<UserControlActivitySelector>(form.Controls[0]);

                // The warehouse menu is modal, so its step must be queued before buttonWarehouse
                // is clicked; Verify then checks that the step ran.
                steps.On<FormWarehousingMenu>(f => Click(f, "changeActivityButton"));
                Screen.Click(form, "buttonWarehouse");
                steps.Verify();
                Assert.IsType<UserControlActivitySelector>(form.Controls[0]);
                // The selector shown after the warehouse menu has the Ship button visible.
                Assert.True(form.Controls[0].Controls["buttonShip"].Visible);
            }
        }

        [Fact]
        public void OrdersLoadedAfterAnotherActivityStartOnTheFirstOrder()
        {
            using (new MessageBoxAnswers())
            using (FormMain form = Screen.Start(server.Url, "buttonReceive"))
            {
                Screen.Type(form, "textBoxOrder", "7001,7002");
                Screen.Click(form, "buttonGo");
                ((UserControlPOList)form.Controls[0]).dataGridPOList.CurrentRowIndex = 1;
                Screen.Click(form, "buttonStopScanning");
                Screen.Click(form, "buttonChangeActivity");
                Screen.Click(form, "buttonShip");
                Screen.Type(form, "textBoxOrder", "5001,5003");
                Screen.Click(form, "buttonGo");
                ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
                // With the grid unbound, Start Picking has no selected row to go by; the label
                // must show 5001, the first of the typed orders.
                Screen.Click(form, "buttonStartPicking");
                Assert.Equal("5001", form.Controls.Find("labelOrder", true)[0].Text);
            }
        }

        [Fact]
        public void ChangeActivityAfterWorkResumedOfflineShowsTheLogin()
        {
            // A new start: nobody has logged in.
            AppContext.UserRoles = null;
            // Pick and sales order data stand for a session left open, and SaveToDisk below writes
            // them out before the form is shown.
            AppContext.DSPickInfo = new DataSetPickInfo();
            AppContext.DSSalesOrderInfo = OrderData.SalesOrders();
            // Save to Disk, No at the restore prompt, then OK to Abandon.
            using (new MessageBoxAnswers(DialogResult.OK, DialogResult.No, DialogResult.OK))
            using (FormMain form = new FormMain())
            {
                AppContext.SaveToDisk(Action.Ship);
                // Set before Show, as Program.Main does on a start.
                AppContext.FormMainReference = form;
                form.Show();
                ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
                Screen.Click(form, "buttonStopPicking");
                Screen.Click(form, "buttonChangeActivity");
                Assert.IsType<UserControlLogIn>(form.Controls[0]);
                Screen.Type(form, "textBoxWebServiceUrl", server.Url);
                Screen.Type(form, "textBoxUserName", AOWebServicesFixture.UserName);
                Screen.Type(form, "textBoxPassword", AOWebServicesFixture.Password);
                Screen.Click(form, "buttonLogIn");
                Assert.IsType<UserControlActivitySelector>(form.Controls[0]);
            }
            // Removes what SaveToDisk wrote, so later starts in other tests do not find it.
            AppContext.ClearDiskData();
        }
    }
}
