/*
 * Checks that Save to Disk writes the Ship picks and shipping info as XML in a SavedData folder
 * beside the program's assembly and records Ship as the saved action. It also checks that Stop
 * Picking asks "Are you sure?" and stays on the order list when answered Cancel. The saved files
 * are read after the form is disposed, then cleared through AppContext.ClearDiskData.
 */
using System.IO;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using Xunit;
using Action = CalteZo.AllOrdersMobile.Classes.Action;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    public class ShipSaveAndAbandonTests : IClassFixture<AOWebServicesFixture>
    {
        private readonly AOWebServicesFixture server;

        public ShipSaveAndAbandonTests(AOWebServicesFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void SaveToDiskKeepsThePicksForTheNextStartAndAbandonAsksBeforeLeavingTheList()
        {
            string savedData = Path.GetDirectoryName(typeof(AppContext).Assembly.Location) + "\\SavedData\\";
            // Save to Disk, then Abandon answered Cancel, then OK.
            using (MessageBoxAnswers answers = new MessageBoxAnswers(DialogResult.OK, DialogResult.Cancel, DialogResult.OK))
            using (FormMain form = Screen.Start(server.Url, "buttonShip"))
            {
                Screen.Type(form, "textBoxOrder", "5003");
                Screen.Click(form, "buttonGo");
                Screen.Click(form, "buttonStartPicking");
                Screen.Type(form, "textBoxScanItem", "Widget Small");
                Screen.Type(form, "textBoxQuantity", "1");
                Screen.Click(form, "buttonPick");
                Screen.Click(form, "buttonOrderList");

                Screen.Click(form, "buttonSaveToDisk");
                // The first Stop Picking gets Cancel and leaves the order list in place.
                Screen.Click(form, "buttonStopPicking");
                UserControlSOList list = Assert.IsType<UserControlSOList>(form.Controls[0]);
                list.dataGridSOList.DataSource = null;
                // The second gets OK and returns to the order scan.
                Screen.Click(form, "buttonStopPicking");
                Assert.IsType<UserControlOrderScan>(form.Controls[0]);
                Assert.Equal(new[] { "Data saved to disk!", "Are you sure?", "Are you sure?" }, answers.Shown);
            }
            Assert.Equal((short)Action.Ship, AppContext.Settings.SavedAction);
            DataSetPickInfo saved = new DataSetPickInfo();
            saved.ReadXml(savedData + "Picked.xml");
            Assert.Equal(new object[] { 5003, "Corner Store", 1, 101, "Widget Small", 5, "FLOOR", "", 1.0, "EA" }, saved.Picks.Rows[0].ItemArray);
            Assert.Contains("Corner Store", File.ReadAllText(savedData + "ShippingInfo.xml"));
            AppContext.ClearDiskData();
        }
    }
}
