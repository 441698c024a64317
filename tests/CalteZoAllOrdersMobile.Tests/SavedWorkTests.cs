/*
 * Checks AppContext.SaveToDisk and the restore at start-up for Ship, Receive and Count work,
 * without the web service. The first test saves each kind and reads the XML and schema files back
 * by hand to check column types, rows and computed columns. ClearDiskData then removes the folder
 * and resets the saved action. The second test saves picks or scans and opens a new FormMain,
 * answering its restore prompt, to see order statuses worked out again from the restored data.
 * MessageBoxAnswers answers the message boxes in the order given.
 */
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using CalteZo.AllOrdersMobile;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Controls;
using Xunit;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    public class SavedWorkTests
    {
        /// <summary>
        /// Folder of the application's assembly; the SavedData files and App_Config.xml are read
        /// beside it.
        /// </summary>
        private static readonly string ProgramFolder = Path.GetDirectoryName(typeof(AppContext).Assembly.Location);

        /// <summary>
        /// Reads the saved files back the way FormMain.LoadFromDisk does.
        /// </summary>
        private static T ReadBack<T>(T data, string name) where T : DataSet
        {
            // The schema is read first, so columns get their saved types before the rows are
            // loaded.
            data.ReadXmlSchema(ProgramFolder + "\\SavedData\\" + name + "Schema.xsd");
            data.ReadXml(ProgramFolder + "\\SavedData\\" + name + ".xml");
            return data;
        }

        /// <summary>
        /// Reads SavedAction from App_Config.xml itself, so the value on disk is checked rather
        /// than the one in memory.
        /// </summary>
        private static short SavedActionInTheFile()
        {
            using (StreamReader reader = new StreamReader(ProgramFolder + "\\App_Config.xml"))
                return ((Settings)new XmlSerializer(typeof(Settings)).Deserialize(reader)).SavedAction;
        }

        [Fact]
        public void SaveToDiskWritesWhatTheRestoreReadsBackForShipReceiveAndCount()
        {
            AppContext.CompanyPreferences = new CompanyPreferenceContainer();
            AppContext.DSPickInfo = new DataSetPickInfo();
            AppContext.DSSalesOrderInfo = OrderData.SalesOrders();
            AppContext.AddPick(1, 1, 10, 4, 100, "");
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            {
                AppContext.SaveToDisk(Action.Ship);
                Assert.Equal(new[] { "Data saved to disk!" }, answers.Shown);
            }
            Assert.Equal((short)Action.Ship, SavedActionInTheFile());

            DataSet orders = ReadBack(new DataSet(), "ShippingInfo");
            DataSetPickInfo picks = ReadBack(new DataSetPickInfo(), "Picked");
            // Through the schema, LineNo comes back a short rather than an inferred string.
            Assert.IsType<short>(orders.Tables["Table1"].Rows[0]["LineNo"]);
            Assert.Equal(3, orders.Tables["Table1"].Rows.Count);
            Assert.Equal(new object[] { 1, "Acme", 1, 10, "WIDGET", 100, "A-1", "", 4.0, "EA" }, picks.Picks.Rows[0].ItemArray);
            AppContext.DSPickInfo = picks;
            AppContext.DSSalesOrderInfo = orders;
            Assert.Equal(4, AppContext.GetPickedQuantity("OrderID = 1 and LineNo = 1"));
            Assert.Equal(15, AppContext.GetRequiredQuantity("ItemID = 10"));

            AppContext.DSScanInfo = new DataSetScanInfo();
            AppContext.DSPurchaseOrderInfo = OrderData.PurchaseOrders();
            // A lot with an apostrophe must come back unchanged.
            AppContext.AddScan(6, 1, 10, 2, 100, "LOT'1");
            using (new MessageBoxAnswers())
                AppContext.SaveToDisk(Action.Receive);
            Assert.Equal((short)Action.Receive, SavedActionInTheFile());
            // The LastModified column keeps its DateTime type through the schema.
            Assert.Equal(typeof(System.DateTime), ReadBack(new DataSet(), "ReceiveInfo").Tables["Table"].Columns["LastModified"].DataType);
            Assert.Equal(new object[] { 6, "Tools Ltd", 1, 10, "WIDGET", 100, "A-1", "LOT'1", 2.0, "EA" }, ReadBack(new DataSetScanInfo(), "Received").Scans.Rows[0].ItemArray);

            AppContext.DSCounts = new DataSetCountInfo();
            AppContext.DSCountInfo = OrderData.Count();
            AppContext.DSCountInfo.Tables["Table1"].Rows[0]["CntINewQty"] = 4m;
            AppContext.DSCounts.CountItems.Rows.Add(31, 100, 10, "", 4.0);
            // Difference is computed from the counted quantity, -2 here.
            Assert.Equal(-2.0, AppContext.DSCountInfo.Tables["Table1"].Rows[0]["Difference"]);
            using (new MessageBoxAnswers())
                AppContext.SaveToDisk(Action.Count);
            Assert.Equal((short)Action.Count, SavedActionInTheFile());
            DataSet count = ReadBack(new DataSet(), "CountInfo");
            DataSetCountInfo counted = ReadBack(new DataSetCountInfo(), "Counted");
            // The column is dropped before binding and still comes back as -2, so it is recomputed
            // rather than read from the file.
            count.Tables["Table1"].Columns.Remove("Difference");
            AppContext.DSCounts = counted;
            AppContext.DSCountInfo = count;
            Assert.Equal(-2.0, ((DataRowView)AppContext.BindingSourceCountItems.Current)["Difference"]);
            Assert.Equal(new object[] { 31, 100, 10, "", 4.0 }, counted.CountItems.Rows[0].ItemArray);

            AppContext.DSCounts.Clear();
            AppContext.ClearDiskData();
            Assert.False(Directory.Exists(ProgramFolder + "\\SavedData"));
            // -1 in the file marks no saved work.
            Assert.Equal(-1, SavedActionInTheFile());
        }

        [Fact]
        public void AStartWithSavedWorkOffersTheRestoreAndListsTheSavedOrdersWithTheirStatus()
        {
            // The preference is on only while the picks are added, one of which is 6 against 5
            // open; it is reset before the save.
            AppContext.CompanyPreferences = new CompanyPreferenceContainer { AllowNegativeInventory = 1 };
            AppContext.DSPickInfo = new DataSetPickInfo();
            AppContext.DSSalesOrderInfo = OrderData.SalesOrders();
            AppContext.AddPick(1, 1, 10, 10, 100, "");
            AppContext.AddPick(1, 2, 20, 3, 100, "L1");
            AppContext.AddPick(2, 1, 10, 6, 100, "");
            AppContext.CompanyPreferences = new CompanyPreferenceContainer();
            // OK closes the saved message, and No answers the restore prompt when FormMain starts.
            using (MessageBoxAnswers answers = new MessageBoxAnswers(DialogResult.OK, DialogResult.No))
            {
                AppContext.SaveToDisk(Action.Ship);
                AppContext.DSPickInfo = new DataSetPickInfo();
                // The data in memory is fresh, so the statuses come from the saved files.
                AppContext.DSSalesOrderInfo = OrderData.SalesOrders();
                using (FormMain form = new FormMain())
                {
                    form.Show();
                    DataGrid grid = Assert.IsType<UserControlSOList>(form.Controls[0]).dataGridSOList;
                    Assert.Same(AppContext.BindingSourceOrders, grid.DataSource);
                    // Open 10 and 3 with 13 picked, and open 5 with 6 picked.
                    Assert.Equal(new[] { "Picked", "Partial" }, AppContext.DSSalesOrderInfo.Tables["Table"].Rows.Cast<DataRow>().Select(r => r["Status"]));
                    // 10 + 3 + 6 = 19.
                    Assert.Equal(19, AppContext.GetPickedQuantity(""));
                    // The grid leaves the shared binding source before its window goes.
                    grid.DataSource = null;
                }
                // The second message is the restore prompt, naming the work type.
                Assert.Contains("Type - Shipping", answers.Shown[1]);
            }

            AppContext.DSScanInfo = new DataSetScanInfo();
            AppContext.DSPurchaseOrderInfo = OrderData.PurchaseOrders();
            // 4 scanned on order 6, which has 4 open, so it shows Received.
            AppContext.AddScan(6, 1, 10, 4, 100, "");
            using (new MessageBoxAnswers(DialogResult.OK, DialogResult.No))
            {
                AppContext.SaveToDisk(Action.Receive);
                using (FormMain form = new FormMain())
                {
                    form.Show();
                    DataGrid grid = Assert.IsType<UserControlPOList>(form.Controls[0]).dataGridPOList;
                    // Nothing scanned of 8, and 4 of 4.
                    Assert.Equal(new[] { "Open", "Received" }, AppContext.DSPurchaseOrderInfo.Tables["Table"].Rows.Cast<DataRow>().Select(r => r["Status"]));
                    grid.DataSource = null;
                }
            }
            // Removes the saved files so later tests start with no saved work.
            AppContext.ClearDiskData();
        }
    }
}
