using System;
using System.Linq;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Database;
using CalteZo.AllOrdersMobile.Model;
using Xunit;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// The general data sync after login: the stand-in answers with INSERT, UPDATE and DELETE rows
    /// for what the device holds, and the program applies them to its three tables.
    /// </summary>
    public class GeneralDataSyncTests : IClassFixture<AOWebServicesFixture>, IDisposable
    {
        public GeneralDataSyncTests()
        {
            SQLiteDatabase.InitializeDatabase();
            Dispose();
        }

        public void Dispose()
        {
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblProcess");
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblUnitOfMeasure");
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblLocation");
        }

        [Fact]
        public void SyncInsertsNewUpdatesChangedAndDeletesRemovedRows()
        {
            // Id 1 is out of date and id 99 is gone from the server; the others are new.
            Assert.True(new AOProcess(1, "Old name", 5).Add());
            Assert.True(new AOProcess(99, "Gone", 5).Add());
            Assert.True(new UnitOfMeasure(1, "OLD", 5).Add());
            Assert.True(new UnitOfMeasure(99, "GONE", 5).Add());
            Assert.True(new Location(1, "Old name", false, false, "OLD", 5).Add());
            Assert.True(new Location(99, "Gone", true, true, "GONE", 5).Add());

            Assert.True(WarehousingUtilities.SynchronizeGeneralData());

            var processes = AOProcess.Get(null).OrderBy(p => p.ProcessID).ToList();
            Assert.Equal(new[] { "1 Receiving 1714550400", "2 Shipping 1714550400", "3 Counting 1714550400", "4 Warehousing 1714636800" },
                processes.Select(p => p.ProcessID + " " + p.ProcessName + " " + p.LastUpdated));
            Assert.Equal(new[] { "1 EA", "2 BOX", "3 CASE" },
                UnitOfMeasure.Get(null).OrderBy(u => u.UOMId).Select(u => u.UOMId + " " + u.UOMShort));
            var locations = Location.Search(null, null).OrderBy(l => l.LocId).ToList();
            Assert.Equal(new[] { "1 Main Warehouse RECEIVING True True", "2 Store Front FLOOR True True", "3 Overflow OVERFLOW True False" },
                locations.Select(l => l.LocId + " " + l.LocLocation + " " + l.DefaultBinName + " " + l.IsAvailable + " " + l.HasBins));
        }
    }
}
