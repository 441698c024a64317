namespace CalteZo.AllOrdersMobile.Model
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using Classes;
    using Database;

    /// <summary>
    /// Items Available
    /// </summary>
    public class ItemAvailable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the item id.
        /// </summary>
        /// <value>The item id.</value>
        public int ItemId { get; set; }

        /// <summary>
        /// Gets or sets the bin id.
        /// </summary>
        /// <value>The bin id.</value>
        public int BinId { get; set; }

        /// <summary>
        /// Gets or sets the lot ser.
        /// </summary>
        /// <value>The lot ser.</value>
        public string LotSer { get; set; }

        /// <summary>
        /// Gets or sets the qty.
        /// </summary>
        /// <value>The qty.</value>
        public decimal Quantity { get; set; }
        #endregion //properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemAvailable"/> class.
        /// </summary>
        public ItemAvailable()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemAvailable"/> class.
        /// </summary>
        /// <param name="itemId">The item id.</param>
        /// <param name="binId">The bin id.</param>
        /// <param name="lotSer">The lot ser.</param>
        /// <param name="qty">The qty.</param>
        public ItemAvailable(int itemId, int binId, string lotSer, decimal qty)
        {
            ItemId = itemId;
            BinId = binId;
            LotSer = lotSer;
            Quantity = qty;
        }
        #endregion //constructors

        #region Methods

        /// <summary>
        /// Adds this instance.
        /// </summary>
        /// <exception cref="Exception">ItemAvailable could not be inserted.</exception>
        public void Add()
        {
            const string SQL = @"INSERT INTO tblItemAvailable (ItemId,BinId,LotSer,Qty) VALUES ({0},{1},{2},{3})";

            var query = string.Format(SQL, ItemId, BinId, SQLiteDatabase.FixLotString(LotSer), Quantity.ToString(CultureInfo.InvariantCulture));
            var added = SQLiteDatabase.ExecuteNonQuery(query);
            if (added == false)
            {
                throw new Exception("ItemAvailable could not be inserted.");
            }
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            const string SQL =
                @"UPDATE tblItemAvailable SET  Qty = {0} WHERE ItemId = {1} AND BinId = {2} AND LotSer = {3}";

            var query = string.Format(SQL, Quantity.ToString(CultureInfo.InvariantCulture), ItemId, BinId, SQLiteDatabase.FixLotString(LotSer));
            return SQLiteDatabase.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            const string SQL = @"DELETE FROM tblItemAvailable WHERE ItemId = {0} AND BinId = {1} AND LotSer = {2}";
            var query = string.Format(SQL, ItemId, BinId, SQLiteDatabase.FixLotString(LotSer));
            return SQLiteDatabase.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Searches the specified item id.
        /// </summary>
        /// <param name="itemId">The item id.</param>
        /// <param name="binId">The bin id.</param>
        /// <param name="lotSer">The lot ser.</param>
        /// <returns></returns>
        public static List<ItemAvailable> Search(int? itemId, int? binId, string lotSer)
        {
            var returnValue = new List<ItemAvailable>();

            try
            {
                var where = string.Empty;

                if (itemId.HasValue)
                {
                    where = string.Format("ItemId = {0}", itemId.Value);
                }

                if (binId.HasValue)
                {
                    where = string.IsNullOrEmpty(where) ? string.Empty : where + " AND ";
                    where = where + string.Format("BinId = {0}", binId.Value);
                }

                if (!string.IsNullOrEmpty(lotSer))
                {
                    where = string.IsNullOrEmpty(where) ? string.Empty : where + " AND ";
                    where = where + string.Format("LotSer = {0}", SQLiteDatabase.FixLotString(lotSer));
                }

                where = string.IsNullOrEmpty(where) ? string.Empty : " WHERE " + where;

                const string SQL = @"SELECT ItemId, BinId, LotSer, Qty FROM tblItemAvailable";
                var query = SQL + where;

                using (var sqLiteDataReader = SQLiteDatabase.ExecuteReader(query))
                {
                    if (sqLiteDataReader == null || !sqLiteDataReader.HasRows)
                    {
                        return returnValue;
                    }

                    while (sqLiteDataReader.Read())
                    {
                        returnValue.Add(new ItemAvailable(
                                            sqLiteDataReader.GetInt32(0),
                                            sqLiteDataReader.GetInt32(1),
                                            sqLiteDataReader.GetString(2),
                                            sqLiteDataReader.GetDecimal(3)
                                            ));
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Saves the item available.
        /// </summary>
        /// <param name="dtItemAvailable">The dt item available.</param>
        /// <exception cref="Exception">ItemAvailable could not be deleted.</exception>
        public static void SaveItemAvailable(DataTable dtItemAvailable)
        {
            // Remove existing data
            var deleted = DeleteAllAvailableItems();
            if (deleted == false)
            {
                throw new Exception("ItemAvailable could not be deleted.");
            }

            // Save new AvailableItems
            foreach (DataRow dr in dtItemAvailable.Rows)
            {
                var itemAvailable = new ItemAvailable(
                                                Convert.ToInt32(dr["ItemId"].ToString()),
                                                Convert.ToInt32(dr["BinId"].ToString()),
                                                dr["LotSer"].ToString(),
                                                Convert.ToDecimal(dr["SumQty"].ToString())
                                                );

                itemAvailable.Add();
            }

            // Now adjust
            var adjustments = Adjustments.GetAll();
            foreach (var adjustment in adjustments)
            {
                DataHelper.AdjustItemAvailable(AdjustAction.Insert, adjustment);
            }
        }

        /// <summary>
        /// Deletes all available items.
        /// </summary>
        /// <returns></returns>
        private static bool DeleteAllAvailableItems()
        {
            const string SQL = @"DELETE FROM tblItemAvailable";
            return SQLiteDatabase.ExecuteNonQuery(SQL);
        }

        #endregion //methods
    }
}
