/*
 * Keeps item availability quantities in step with stock adjustments, and converts dates to and
 * from whole seconds counted from 1 January 1970. AdjustItemAvailable works out the sign of the
 * change and any previously stored quantity, then passes them to UpdateItemAvailableQty for the
 * source bin and, for bin moves, the destination bin. Failures are logged and reported as false
 * rather than thrown.
 */
using System;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Database;
using System.Collections.Generic;

namespace CalteZo.AllOrdersMobile.Model
{
    public static class DataHelper
    {
        /// <summary>
        /// The offset is measured from 1970-01-01 without looking at DateTime.Kind, and the int
        /// cast drops fractional seconds.
        /// </summary>
        public static int GetDateInSeconds(DateTime dateToConvert)
        {
            DateTime dt = new DateTime(1970, 1, 1);
            return (int)dateToConvert.Subtract(dt).TotalSeconds;
        }

        /// <summary>
        /// Reverses GetDateInSeconds, so 86400 gives 1970-01-02 00:00.
        /// </summary>
        public static DateTime GetDateFromSeconds(int noOfSeconds)
        {
            DateTime dt = new DateTime(1970, 1, 1);
            dt = dt.Add(TimeSpan.FromSeconds((double)noOfSeconds));
            return dt;
        }

        #region Adjust ItemAvailable
        public static bool AdjustItemAvailable(AdjustAction action, Adjustments adj)
        {
            try
            {
                decimal prevQty = 0;
                // ADD raises availability and every other adjustment type lowers it.
                decimal factor = -1;
                if (adj.Type == AdjustmentType.ADD)
                {
                    factor = 1;
                }

                // The stored quantity is loaded only for Update and Delete, so that change can be
                // undone; an Insert has no earlier record.
                if (adj.SequenceId != 0 && action != AdjustAction.Insert)
                {
                    Adjustments prevAdj = Adjustments.Load(adj.SequenceId);
                    if (prevAdj != null)
                    {
                        prevQty = prevAdj.Qty;
                    }
                }
                ItemAvailable avail = null;
                // Only the first matching availability row is changed; if none is found, that bin
                // is skipped.
                List<ItemAvailable> availItems = ItemAvailable.Search(adj.ItemId, adj.FromBinId, adj.LotSer);
                if (availItems != null && availItems.Count > 0)
                {
                    avail = availItems[0];
                }
                if (avail != null)
                {
                    UpdateItemAvailableQty(action, avail, factor, adj, prevQty);
                }

                avail = null;
                availItems = null;
                if (adj.Type == AdjustmentType.BIN_MOVE || adj.Type == AdjustmentType.BIN_MOVE_ALL)
                {
                    if (adj.ItemId != 0 && adj.ToBinId != 0)
                    {
                        // The destination bin gets the opposite sign, so moving 5 takes 5 from the
                        // source and adds 5 to the destination.
                        factor = -1 * factor;
                        availItems = ItemAvailable.Search(adj.ItemId, adj.ToBinId, adj.LotSer);
                        if (availItems != null && availItems.Count > 0)
                        {
                            avail = availItems[0];
                        }
                    }
                    if (avail != null)
                    {
                        UpdateItemAvailableQty(action, avail, factor, adj, prevQty);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Logging.LogException(e);
                return false;
            }
        }

        private static void UpdateItemAvailableQty(AdjustAction action, ItemAvailable avail, decimal factor, Adjustments adj, decimal prevQty)
        {
            if (avail != null)
            {
                switch (action)
                {
                    case AdjustAction.Delete:
                        avail.Quantity -= factor * prevQty;
                        break;
                    case AdjustAction.Update:
                        // Swaps the old quantity for the new one: with factor -1, old 3 and new 5,
                        // Quantity changes by -5 + 3 = -2.
                        avail.Quantity += factor * adj.Qty - factor * prevQty;
                        break;
                    default:
                        avail.Quantity += factor * adj.Qty;
                        break;
                }
                avail.Update();
            }
        }
        #endregion

        public static void DeleteAllItems()
        {
            string strQuaryText = "DELETE FROM ItemInventory ";
            bool blnResult = SQLiteDatabase.ExecuteNonQuery(strQuaryText);

            // Reports a failed delete by throwing, unlike AdjustItemAvailable, which returns
            // false.
            if (!blnResult) throw new Exception("ItemInventory could not be deleted.");
        }
    }
}
