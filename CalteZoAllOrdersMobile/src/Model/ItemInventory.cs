using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Database;

namespace CalteZo.AllOrdersMobile.Model
{
    /// <summary>
    /// Local copy of one item, a row of ItemInventory, filled from the server's search replies.
    /// Values go into the SQL as parameters.
    /// </summary>
    public class ItemInventory
    {
        public int NCItemInventoryID { get; set; }
        public string FullName { get; set; }
        public string Name { get; set; }
        public string UPC { get; set; }
        public string MPN { get; set; }
        public string VPN { get; set; }
        // 0 means the item has no bin of its own.
        public int BinId { get; set; }
        public bool HasLotSer { get; set; }
        public int NCUnitOfMeasureId { get; set; }
        public int LastUpdated { get; set; }

        public ItemInventory()
        {
        }

        public ItemInventory(int itemId, string fullName, string name, string upc, string mpn, string vpn, int binId,
            bool hasLotSer, int unitOfMeasureId, int lastUpdated)
        {
            NCItemInventoryID = itemId;
            FullName = fullName;
            Name = name;
            UPC = upc;
            MPN = mpn;
            VPN = vpn;
            BinId = binId;
            HasLotSer = hasLotSer;
            NCUnitOfMeasureId = unitOfMeasureId;
            LastUpdated = lastUpdated;
        }

        #region Database methods

        public void Add()
        {
            string commandText = @"INSERT INTO ItemInventory (NCItemInventoryID, FullName, Name, UPC, MPN, VPN, BinId,
                                    HasLotSer, NCUnitOfMeasureId, LastUpdated) VALUES (?,?,?,?,?,?,?,?,?,?)";
            if (!SQLiteDatabase.ExecuteNonQuery(commandText, NCItemInventoryID, FullName, Name, UPC, MPN, VPN, BinId,
                    SQLiteDatabase.FixBool(HasLotSer), NCUnitOfMeasureId, LastUpdated))
                throw new Exception("ItemInventory could not be inserted.");
        }

        public void Update()
        {
            string commandText = @"UPDATE ItemInventory SET FullName = ?, Name = ?, UPC = ?, MPN = ?, VPN = ?, BinId = ?,
                                    HasLotSer = ?, NCUnitOfMeasureId = ?, LastUpdated = ? WHERE NCItemInventoryID = ?";
            if (!SQLiteDatabase.ExecuteNonQuery(commandText, FullName, Name, UPC, MPN, VPN, BinId,
                    SQLiteDatabase.FixBool(HasLotSer), NCUnitOfMeasureId, LastUpdated, NCItemInventoryID))
                throw new Exception("ItemInventory could not be updated.");
        }

        public void Delete()
        {
            if (!SQLiteDatabase.ExecuteNonQuery("DELETE FROM ItemInventory WHERE NCItemInventoryID = ?", NCItemInventoryID))
                throw new Exception("ItemInventory could not be deleted.");
        }

        /// <summary>
        /// An itemId wins. Otherwise the text is matched, ignoring case, with the full name, name,
        /// UPC, MPN or VPN. With neither, every item is returned. Never null.
        /// </summary>
        public static List<ItemInventory> Search(int? itemId, string text)
        {
            var resultItems = new List<ItemInventory>();
            try
            {
                string commandText = @"SELECT NCItemInventoryID, FullName, Name, UPC, MPN, VPN, BinId, HasLotSer,
                                        NCUnitOfMeasureId, LastUpdated FROM ItemInventory";
                object value = null;
                if (itemId != null)
                {
                    commandText += " WHERE NCItemInventoryID = ?";
                    value = itemId.Value;
                }
                else if (!string.IsNullOrEmpty(text))
                {
                    commandText += " WHERE ? IN (UPPER(FullName), UPPER(Name), UPPER(UPC), UPPER(MPN), UPPER(VPN))";
                    value = text.ToUpper();
                }

                using (SQLiteDataReader dr = value == null
                    ? SQLiteDatabase.ExecuteReader(commandText)
                    : SQLiteDatabase.ExecuteReader(commandText, value))
                {
                    // Text columns that may be NULL read as empty.
                    while (dr != null && dr.Read())
                    {
                        resultItems.Add(new ItemInventory(dr.GetInt32(0), dr.GetString(1), dr.GetString(2),
                            Convert.ToString(dr[3]), Convert.ToString(dr[4]), Convert.ToString(dr[5]), dr.GetInt32(6),
                            dr.GetInt32(7) == 1, dr.GetInt32(8), dr.GetInt32(9)));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the caller gets the items read before the failure.
                Logging.LogException(ex);
            }
            return resultItems;
        }

        /// <summary>
        /// Stores the server's items: new ones are inserted, known ones updated when their
        /// LastUpdated differs. Items the server did not send stay.
        /// </summary>
        /// <param name="dtItems">The ItemInventory table of a search reply.</param>
        public static void SynchronizeItemInventoryData(DataTable dtItems)
        {
            List<ItemInventory> oldItems = Search(null, string.Empty);

            foreach (DataRow dr in dtItems.Rows)
            {
                // BinId, HasLotSer and the unit may come empty; HasLotSer is 1/0 or a bool.
                var newItem = new ItemInventory(Convert.ToInt32(dr["NCItemInventoryID"]), dr["FullName"].ToString(),
                    dr["Name"].ToString(), dr["UPC"].ToString(), dr["MPN"].ToString(), dr["VPN"].ToString(),
                    Convert.ToInt32(SQLiteDatabase.FixDBNullValue(dr["BinId"], 0)),
                    Convert.ToInt32(SQLiteDatabase.FixDBNullValue(dr["HasLotSer"], 0)) == 1,
                    Convert.ToInt32(SQLiteDatabase.FixDBNullValue(dr["NCUnitOfMeasureId"], 0)),
                    Convert.ToInt32(dr["LastUpdated"]));

                ItemInventory oldItem = oldItems.Find(item => item.NCItemInventoryID == newItem.NCItemInventoryID);
                if (oldItem == null)
                    newItem.Add();
                else if (oldItem.LastUpdated != newItem.LastUpdated)
                    newItem.Update();
            }
        }

        /// <summary>
        /// Search and sync one item: on a local miss the item is fetched from the server and
        /// searched again. Null means it still was not found; server errors are thrown.
        /// </summary>
        public static ItemInventory SearchAndSyncItemInventory(int locationId, string scanText)
        {
            List<ItemInventory> items = Search(null, scanText);
            if (items.Count == 0)
            {
                try
                {
                    WarehousingUtilities.SearchAndSynchronizeItems(SearchTypes.Item, locationId, scanText, false, true);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                items = Search(null, scanText);
            }
            // When several items match, the first row returned wins.
            return items.Count > 0 ? items[0] : null;
        }

        #endregion
    }
}
