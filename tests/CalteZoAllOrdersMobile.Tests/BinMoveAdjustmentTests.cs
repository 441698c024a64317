/*
 * Checks that a bin move saved as a pending adjustment takes stock from one bin and adds it to the
 * other. It also checks that editing the move and then deleting it adjusts both bins again, and
 * that a part of a unit moves under a decimal-comma culture. xunit builds a new instance for each
 * test. The constructor seeds 10 units in FromBin and 3 in ToBin, and Dispose removes every row of
 * the test item, so each test starts from 10 and 3.
 */
using System;
using System.Globalization;
using System.Threading;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Database;
using CalteZo.AllOrdersMobile.Model;
using Xunit;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// A bin move kept as a pending adjustment, as FormMove saves it and the pending list edits
    /// and deletes it: local stock of both bins follows.
    /// </summary>
    public class BinMoveAdjustmentTests : IDisposable
    {
        /// <summary>
        /// The cleanup deletes by ItemId only, so these ids must not be used by any other data in
        /// the local database.
        /// </summary>
        const int Item = 9101, FromBin = 9201, ToBin = 9202;

        public BinMoveAdjustmentTests()
        {
            SQLiteDatabase.InitializeDatabase();
            // Clears rows left by an earlier run that stopped before Dispose, so the two Adds
            // below do not sit beside old stock.
            Dispose();
            new ItemAvailable(Item, FromBin, "L1", 10m).Add();
            new ItemAvailable(Item, ToBin, "L1", 3m).Add();
        }

        public void Dispose()
        {
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblItemAvailable WHERE ItemId = " + Item);
            SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblAdjustments WHERE ItemId = " + Item);
        }

        static Adjustments SaveMove(decimal qty)
        {
            var move = new Adjustments { ItemId = Item, ItemName = "Widget", LotSer = "L1", FromBinId = FromBin, FromBinName = "A-1", LocFrom = "Main", LocIdFrom = 1, Qty = qty };
            // Save gets the destination bin's name and id, its location and location id, and the
            // adjustment type.
            Assert.True(move.Save("A-2", ToBin, "Main", 1, AdjustmentType.BIN_MOVE));
            return move;
        }

        static decimal Stock(int bin)
        {
            // Takes the first match, which relies on the seed giving one row for each bin and lot.
            return ItemAvailable.Search(Item, bin, "L1")[0].Quantity;
        }

        [Fact]
        public void SavedMoveTakesFromOneBinAndAddsToTheOther()
        {
            var move = SaveMove(4m);

            // 10 - 4 = 6 in FromBin and 3 + 4 = 7 in ToBin.
            Assert.Equal(6m, Stock(FromBin));
            Assert.Equal(7m, Stock(ToBin));
            var stored = Adjustments.GetAll().Find(a => a.SequenceId == move.SequenceId);
            Assert.Equal(AdjustmentStatus.CREATED, stored.Status);
            Assert.Equal(4m, stored.Qty);
            Assert.Equal("A-2", stored.ToBinName);
        }

        [Fact]
        public void EditingThenDeletingTheMoveRestoresBothBins()
        {
            var move = SaveMove(4m);

            move.Qty = 6m;
            Assert.True(move.Update());
            // Update applies the new quantity in place of the old one: 10 - 6 = 4 and 3 + 6 = 9,
            // not a further 6 on top of 6 and 7.
            Assert.Equal(4m, Stock(FromBin));
            Assert.Equal(9m, Stock(ToBin));

            Assert.True(move.Delete());
            // Deleting the move gives back the whole 6, and Load no longer finds the adjustment.
            Assert.Equal(10m, Stock(FromBin));
            Assert.Equal(3m, Stock(ToBin));
            Assert.Null(Adjustments.Load(move.SequenceId));
        }

        [Fact]
        public void APartOfAUnitMovesOnADeviceWithADecimalComma()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 2.5 as "2,5". Only the save runs under it, and the finally restores the
            // thread's culture before the asserts.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                SaveMove(2.5m);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // 10 - 2.5 = 7.5 and 3 + 2.5 = 5.5: the fraction is kept, not dropped or read as 25.
            Assert.Equal(7.5m, Stock(FromBin));
            Assert.Equal(5.5m, Stock(ToBin));
        }
    }
}
