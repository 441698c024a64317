using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using CalteZo.AllOrdersMobile.Forms;
using Xunit;
using static CalteZoAllOrdersMobile.Tests.ModalSteps;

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

                steps.On<FormWarehousingMenu>(f => Click(f, "changeActivityButton"));
                Screen.Click(form, "buttonWarehouse");
                steps.Verify();
                Assert.IsType<UserControlActivitySelector>(form.Controls[0]);
                Assert.True(form.Controls[0].Controls["buttonShip"].Visible);
            }
        }
    }
}
