using System;
using System.Collections.Generic;
using System.Data.SQLite;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Database;

namespace CalteZo.AllOrdersMobile.Model
{
    /// <summary>
    /// A pending adjustment, one row of tblAdjustments. Local stock in tblItemAvailable already
    /// holds the effect of every stored row: Add, Update and Delete change it through DataHelper.
    /// Values go into the SQL as parameters.
    /// </summary>
    public class Adjustments
    {
        private const string SelectColumns = @"SELECT SequenceId, LocIdFrom, LocIdTo, LocFrom, LocTo, ItemId, ItemName, LotSer,
                                FromBinId, FromBinName, ToBinId, ToBinName, Qty, Type, Status, ErrorMessage FROM tblAdjustments";

        #region Props
        public int SequenceId { get; set; }
        public int LocIdFrom { get; set; }
        public int LocIdTo { get; set; }
        public string LocFrom { get; set; }
        public string LocTo { get; set; }
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public string LotSer { get; set; }
        public int FromBinId { get; set; }
        public string FromBinName { get; set; }
        public int ToBinId { get; set; }
        public string ToBinName { get; set; }
        public decimal Qty { get; set; }
        public AdjustmentType Type { get; set; }
        public AdjustmentStatus Status { get; set; }
        public string ErrorMessage { get; set; }

        // Shown in the pending adjustments list only; neither is stored.
        public string BinName { get; set; }
        public string QtyString { get; set; }
        #endregion

        #region CTOR
        public Adjustments() { }

        public Adjustments(int sequenceId, int locIdFrom, int locIdTo, string locFrom, string locTo, int itemId,
            string itemName, string lotSer, int fromBinId, string fromBinName, int toBinId, string toBinName,
            decimal qty, AdjustmentType type, AdjustmentStatus status, string errorMessage)
        {
            SequenceId = sequenceId;
            LocIdFrom = locIdFrom;
            LocIdTo = locIdTo;
            LocFrom = locFrom;
            LocTo = locTo;
            ItemId = itemId;
            ItemName = itemName;
            LotSer = lotSer;
            FromBinId = fromBinId;
            FromBinName = fromBinName;
            ToBinId = toBinId;
            ToBinName = toBinName;
            Qty = qty;
            Type = type;
            Status = status;
            ErrorMessage = errorMessage;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Stores the adjustment as a new CREATED row going to the given bin and location. For an
        /// ADD or DEDUCT the caller passes the source bin and location.
        /// </summary>
        public bool Save(string toBinName, int toBinId, string toLoc, int toLocId, AdjustmentType type)
        {
            ToBinName = toBinName;
            ToBinId = toBinId;
            LocTo = toLoc;
            LocIdTo = toLocId;
            Type = type;
            Status = AdjustmentStatus.CREATED;
            return Add();
        }

        /// <summary>
        /// Inserts the adjustment as it stands. SequenceId is left to the table, which gives the
        /// next id; local stock then takes the adjustment's effect.
        /// </summary>
        public bool Add()
        {
            const string SQL = @"INSERT INTO tblAdjustments (LocIdFrom, LocIdTo, LocFrom, LocTo, ItemId, ItemName, LotSer,
                                FromBinId, FromBinName, ToBinId, ToBinName, Qty, Type, Status, ErrorMessage)
                                VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            bool added = SQLiteDatabase.ExecuteNonQuery(SQL, LocIdFrom, LocIdTo, LocFrom, LocTo, ItemId, ItemName, LotSer,
                FromBinId, FromBinName, ToBinId, ToBinName, Qty, Type.ToString(), Status.ToString(), ErrorMessage);
            if (!added)
                return false;

            SequenceId = Convert.ToInt32(SQLiteDatabase.ExecuteScalar("SELECT last_insert_rowid()"));
            return DataHelper.AdjustItemAvailable(AdjustAction.Insert, this);
        }

        /// <summary>
        /// Local stock is changed by the difference from the stored quantity, so it must be done
        /// before the row is rewritten.
        /// </summary>
        public bool Update()
        {
            const string SQL = @"UPDATE tblAdjustments SET LocIdFrom = ?, LocIdTo = ?, LocFrom = ?, LocTo = ?, ItemId = ?,
                                ItemName = ?, LotSer = ?, FromBinId = ?, FromBinName = ?, ToBinId = ?, ToBinName = ?,
                                Qty = ?, Type = ?, Status = ?, ErrorMessage = ? WHERE SequenceId = ?";
            return DataHelper.AdjustItemAvailable(AdjustAction.Update, this)
                && SQLiteDatabase.ExecuteNonQuery(SQL, LocIdFrom, LocIdTo, LocFrom, LocTo, ItemId, ItemName, LotSer,
                FromBinId, FromBinName, ToBinId, ToBinName, Qty, Type.ToString(), Status.ToString(), ErrorMessage, SequenceId);
        }

        /// <summary>
        /// Local stock is given back from the stored quantity before the row goes. The negated
        /// copy that the pending list shows for a move shares the SequenceId: deleted second, it
        /// finds no row and changes nothing.
        /// </summary>
        public bool Delete()
        {
            return DataHelper.AdjustItemAvailable(AdjustAction.Delete, this) && DeleteWhenSubmissionSuccess(SequenceId);
        }

        /// <summary>
        /// Local stock already holds a submitted adjustment, so only the row goes.
        /// </summary>
        public static bool DeleteWhenSubmissionSuccess(int sequenceId)
        {
            return SQLiteDatabase.ExecuteNonQuery("DELETE FROM tblAdjustments WHERE SequenceId = ?", sequenceId);
        }

        /// <summary>
        /// Keeps the server's status text (e.g. "ERROR") and message on a row it did not accept.
        /// </summary>
        public static bool UpdateWithNewStatus(int sequenceId, string status, string message)
        {
            return SQLiteDatabase.ExecuteNonQuery("UPDATE tblAdjustments SET Status = ?, ErrorMessage = ? WHERE SequenceId = ?",
                status, message, sequenceId);
        }

        /// <summary>
        /// Every stored adjustment, oldest first. All are pending: submitted ones are deleted.
        /// </summary>
        public static List<Adjustments> GetAll()
        {
            return Search(" ORDER BY SequenceId");
        }

        /// <summary>
        /// The stored row, or null when there is none.
        /// </summary>
        public static Adjustments Load(int sequenceId)
        {
            List<Adjustments> found = Search(" WHERE SequenceId = ?", sequenceId);
            return found.Count > 0 ? found[0] : null;
        }

        private static List<Adjustments> Search(string filter, params object[] values)
        {
            var list = new List<Adjustments>();
            try
            {
                using (SQLiteDataReader dr = SQLiteDatabase.ExecuteReader(SelectColumns + filter, values))
                {
                    // A null reader gives an empty list, never null. Type and Status are stored
                    // as their names.
                    while (dr != null && dr.Read())
                    {
                        list.Add(new Adjustments(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetString(3),
                            dr[4] as string, dr.GetInt32(5), Convert.ToString(dr[6]), dr[7] as string, dr.GetInt32(8),
                            dr.GetString(9), dr.GetInt32(10), dr.GetString(11), dr.GetDecimal(12),
                            (AdjustmentType)Enum.Parse(typeof(AdjustmentType), dr.GetString(13), true),
                            (AdjustmentStatus)Enum.Parse(typeof(AdjustmentStatus), dr.GetString(14), true),
                            dr[15] as string));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged; the caller gets the rows read before the failure.
                Logging.LogException(ex);
            }
            return list;
        }
        #endregion
    }
}
