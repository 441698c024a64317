/*
 * Runs Find's search against the web service fixture. SearchAndSynchronizeItems should return bin
 * A-02's stock and write the items, the bin and the availability into SQLite. A failed search made
 * through FormFind should show the server's message. The constructor calls Dispose to clear the
 * rows these tests add, so each test starts without them and leaves none behind.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Controls.Warehousing;
using CalteZo.AllOrdersMobile.Database;
using CalteZo.AllOrdersMobile.Forms;
using CalteZo.AllOrdersMobile.Model;
using Xunit;
using AppContext = CalteZo.AllOrdersMobile.AppContext;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// Find's search against the web service stand-in: the stock it returns is kept locally, and
    /// the server's reason for a failed search is shown.
    /// </summary>
    public class FindSearchTests : IClassFixture<AOWebServicesFixture>, IDisposable
    {
        public FindSearchTests()
        {
            // The database is initialized before clearing, so the DELETE statements have tables to
            // work on.
            SQLiteDatabase.InitializeDatabase();
            Dispose();
        }

        public void Dispose()
        {
            // Only the ids these tests add are removed from the bin, inventory and location
            // tables; other local data stays.
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblItemAvailable");
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblBin WHERE BinId = 3");
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM ItemInventory WHERE NCItemInventoryID IN (102, 105)");
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblLocation WHERE LocId = 99");
        }

        [Fact]
        public void SearchByBinReturnsThatBinsStockAndStoresItLocally()
        {
            DataSet results = WarehousingUtilities.SearchAndSynchronizeItems(SearchTypes.Bin, 1, "A-02", true, true);

            // Each row is flattened as bin, name, lot and quantity; the double space after Widget
            // Large comes from its empty lot.
            Assert.Equal(new[] { "A-02 Widget Large  25", "A-02 Paint Can LOT-A 8", "A-02 Paint Can LOT-B 5" },
                results.Tables[1].Rows.Cast<DataRow>().Select(r => r["BinName"] + " " + r["FullName"] + " " + r["LotSer"] + " " + r["SumQty"]));
            // Local availability is keyed by item id and bin id 3, the id the synchronized A-02
            // bin gets in tblBin; the lot picks out one of the two Paint Can rows.
            Assert.Equal(25m, ItemAvailable.Search(102, 3, string.Empty)[0].Quantity);
            Assert.Equal(5m, ItemAvailable.Search(105, 3, "LOT-B")[0].Quantity);
            Assert.Equal(3, Bin.Search(null, null, "A-02")[0].BinId);
            Assert.True(ItemInventory.Search(105, string.Empty)[0].HasLotSer);
        }

        [Fact]
        public void AFailedSearchShowsTheServersMessage()
        {
            // A location the device still holds that the server no longer has.
            new Location(99, "Closed site", true, true, "MAIN", 5).Add();
            // Starting the scan with a bin makes the scanned A-01 a bin name.
            AppContext.Settings.WarehouseStartScanWith = "Bin";
            using (FormFind find = new FormFind())
            using (MessageBoxAnswers answers = new MessageBoxAnswers())
            {
                find.Show();
                ((UserControlLocation)find.Controls["userControlLocation1"]).SetLocation(99);
                ((UserControlScan)find.Controls["userControlScan1"]).ScanText = "A-01";
                ((Button)find.Controls["buttonPickSelected"]).PerformClick();

                // Location 99 exists only on the device, so this text must come from the server's
                // reply to the search.
                Assert.Equal(new[] { "Location 99 does not exist." }, answers.Shown);
            }
        }
    }
}
