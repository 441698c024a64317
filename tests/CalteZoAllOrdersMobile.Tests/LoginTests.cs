/*
 * Drives FormMain's login against the web service fixture, whose Url is typed into the login
 * screen. LogIn builds a form, registers it in AppContext and clicks Log In. The tests then check
 * which screen follows, which activity buttons are visible, the settings and general data taken
 * from the server, and how saved work is offered for upload. Settings live in the shared
 * AppContext, so each test resets the values it checks before logging in.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Controls;
using CalteZo.AllOrdersMobile.Database;
using CalteZo.AllOrdersMobile.Model;
using Xunit;
using Action = CalteZo.AllOrdersMobile.Classes.Action;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    public class LoginTests : IClassFixture<AOWebServicesFixture>
    {
        /// <summary>
        /// The class fixture, shared by the tests of this class, provides the service Url and the
        /// known user name and password.
        /// </summary>
        private readonly AOWebServicesFixture server;

        public LoginTests(AOWebServicesFixture server)
        {
            this.server = server;
            // Each test starts from saved action -1; only the saved-work test stores work of its
            // own.
            AppContext.Settings.SavedAction = -1;
        }

        /// <summary>
        /// Starts the main form, which shows the login screen when there is no saved work or the
        /// user chose to upload it, and logs in there with the stand-in's URL.
        /// </summary>
        private FormMain LogIn(string userName, string password)
        {
            FormMain form = new FormMain();
            AppContext.FormMainReference = form;
            form.Show();
            // Right after Show, the login control is expected as the first child, so this cast
            // fails if start-up shows another screen.
            UserControlLogIn login = (UserControlLogIn)form.Controls[0];
            // The text boxes are public fields of UserControlLogIn, so they are reached directly
            // rather than through the Controls indexer.
            login.textBoxWebServiceUrl.Text = server.Url;
            login.textBoxUserName.Text = userName;
            login.textBoxPassword.Text = password;
            Click(form, "buttonLogIn");
            return form;
        }

        /// <summary>
        /// Buttons are looked up by name on the form's first child, the screen currently shown.
        /// </summary>
        private static void Click(FormMain form, string button)
        {
            ((Button)form.Controls[0].Controls[button]).PerformClick();
        }

        [Fact]
        public void LoginShowsOnlyThePermittedActivitiesAndAppliesAndSavesTheSettings()
        {
            // These values are blanked first, so the assertions below can pass only if login
            // copies them from the server.
            AppContext.Settings.WarehouseFindNoRows = 0;
            AppContext.Settings.WarehouseStartScanWith = null;
            AppContext.Settings.UserName = null;
            // Emptying tblLocation means the three locations counted below come from this login's
            // sync.
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblLocation");
            // The stand-in's user "counter" may only count.
            using (FormMain form = LogIn("counter", "count1"))
            {
                Assert.IsType<UserControlActivitySelector>(form.Controls[0]);
                // Visibility is listed in the order ship, receive, count, warehouse; only count is
                // shown for this user.
                Assert.Equal(new[] { false, false, true, false }, new[] { "buttonShip", "buttonReceive", "buttonCount", "buttonWarehouse" }.Select(b => form.Controls[0].Controls[b].Visible));
            }
            Assert.Equal(10, AppContext.Settings.WarehouseFindNoRows);
            Assert.Equal("Bin", AppContext.Settings.WarehouseStartScanWith);
            // The general data is synchronized into the local database.
            Assert.Equal(3, Location.Search(null, string.Empty).Count);
            // The settings file beside the program is read back and deserialized, to check that
            // the user name was written to disk and not only kept in memory.
            using (StreamReader reader = new StreamReader(Path.GetDirectoryName(typeof(AppContext).Assembly.Location) + "\\App_Config.xml"))
                Assert.Equal("counter", ((Settings)new XmlSerializer(typeof(Settings)).Deserialize(reader)).UserName);
        }

        [Fact]
        public void AnEmptyFieldOrAWrongPasswordKeepsTheLoginScreen()
        {
            // Set to null so the final check shows that neither failed attempt set any roles.
            AppContext.UserRoles = null;
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            using (FormMain form = LogIn(AOWebServicesFixture.UserName, ""))
            {
                ((UserControlLogIn)form.Controls[0]).textBoxPassword.Text = "wrong";
                // The first attempt, with an empty password, raised the "required" message; this
                // second one, with a wrong password, gives the server's rejection.
                Click(form, "buttonLogIn");

                Assert.IsType<UserControlLogIn>(form.Controls[0]);
                Assert.Equal(2, answers.Shown.Count);
                Assert.Contains("required", answers.Shown[0]);
                Assert.Contains("Invalid user name or password.", answers.Shown[1]);
            }
            Assert.Null(AppContext.UserRoles);
        }

        [Fact]
        public void ShipOpensTheOrderScanForSalesOrders()
        {
            // Set to Receive first, so the check for Ship shows that the Ship button changed it.
            AppContext.CurrentAction = Action.Receive;
            using (FormMain form = LogIn(AOWebServicesFixture.UserName, AOWebServicesFixture.Password))
            {
                Click(form, "buttonShip");
                Assert.Equal(Action.Ship, AppContext.CurrentAction);
                // The header reads "Type your SOs", the order scan's text for sales orders.
                Assert.Equal("Type your SOs", ((UserControlOrderScan)form.Controls[0]).labelHeader.Text);
            }
        }

        [Fact]
        public void SavedWorkTheUserChoseToUploadIsShownAfterLogin()
        {
            // Pick info and sales orders are put in AppContext, so SaveToDisk has Ship work to
            // write.
            AppContext.DSPickInfo = new DataSetPickInfo();
            AppContext.DSSalesOrderInfo = OrderData.SalesOrders();
            // Answers are used in order: OK for the first box, then Yes for the upload question,
            // which is checked below as the second message.
            using (MessageBoxAnswers answers = new MessageBoxAnswers(DialogResult.OK, DialogResult.Yes))
            {
                AppContext.SaveToDisk(Action.Ship);
                using (FormMain form = LogIn(AOWebServicesFixture.UserName, AOWebServicesFixture.Password))
                {
                    // The list's grid is unbound before the form goes, or the shared binding source
                    // would still move it when other tests load orders.
                    Assert.IsType<UserControlSOList>(form.Controls[0]);
                    ((UserControlSOList)form.Controls[0]).dataGridSOList.DataSource = null;
                }
                // The second box shown asks whether to log in to upload the saved work.
                Assert.Contains("Login to upload ?", answers.Shown[1]);
            }
            // The saved files are removed so later tests do not start with work to upload.
            AppContext.ClearDiskData();
        }
    }
}
