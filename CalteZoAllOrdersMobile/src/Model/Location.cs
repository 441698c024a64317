/*
 * Maps rows of the tblLocation table in the SQLite database to Location objects and back. Add,
 * Update and Delete format the object's properties into SQL text, passing strings and bools
 * through SQLiteDatabase.FixString and FixBool. They return the bool that
 * SQLiteDatabase.ExecuteNonQuery reports. Search reads the matching rows into new Location
 * objects.
 */
namespace CalteZo.AllOrdersMobile.Model
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Text;
    using Classes;
    using Database;

    public class Location
    {
        #region Props
        public Int32 LocId { get; set; }
        public string LocLocation { get; set; }
        public bool IsAvailable { get; set; }
        public bool HasBins { get; set; }
        public string DefaultBinName { get; set; }
        public Int32 LastUpdated { get; set; }
        #endregion

        #region CTOR
        public Location() { }

        public Location(Int32 locId, string locLocation, bool isAvailable, bool hasBins, string defaultBin, Int32 lastUpdated)
        {
            LocId = locId;
            LocLocation = locLocation;
            IsAvailable = isAvailable;
            HasBins = hasBins;
            LastUpdated = lastUpdated;
            DefaultBinName = defaultBin;
        }
        #endregion

        #region Methods
        public bool Add()
        {
            //LocId 0
            //LocLocation 1
            //IsAvailable 2
            //HasBins 3
            //LastUpdated 4
            //DefaultBin 5
            string sqlCommand = "INSERT INTO tblLocation (LocId, LocLocation, IsAvailable, HasBins, LastUpdated, DefaultBinName) " +
                " VALUES ({0},{1},{2},{3},{4}, {5})";
            string command = string.Format(sqlCommand, LocId, SQLiteDatabase.FixString(LocLocation), SQLiteDatabase.FixBool(IsAvailable), SQLiteDatabase.FixBool(HasBins), LastUpdated, SQLiteDatabase.FixString(DefaultBinName));
            return SQLiteDatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The row is matched on LocId, so LocId must name an existing row; every other column is
        /// overwritten with the current property values.
        /// </summary>
        public bool Update()
        {
            //LocLocation = {0}
            //IsAvailable = {1}
            //HasBins = {2}
            //LastUpdated = {3}
            //DefaultBin = {4}
            //LocId = {5}
            string sqlCommand = "UPDATE tblLocation SET " +
                " LocLocation = {0}, IsAvailable = {1}, HasBins = {2}, LastUpdated = {3}, DefaultBinName = {4}" +
                " WHERE LocId = {5}";
            string command = string.Format(sqlCommand, SQLiteDatabase.FixString(LocLocation), SQLiteDatabase.FixBool(IsAvailable), SQLiteDatabase.FixBool(HasBins), LastUpdated, SQLiteDatabase.FixString(DefaultBinName), LocId);
            return SQLiteDatabase.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Only LocId is used; the other properties are ignored.
        /// </summary>
        public bool Delete()
        {
            string sqlCommand = "DELETE FROM tblLocation WHERE LocId = {0}";
            string command = string.Format(sqlCommand, LocId);
            return SQLiteDatabase.ExecuteNonQuery(command);
        }

        public static List<Location> Search(Int32? locId, string locName)
        {
            var list = new List<Location>();

            try
            {
                string filter = string.Empty;
                // LocId takes precedence, so the name is ignored whenever it has a value; when
                // neither is given, the filter stays empty and every row is returned.
                if (locId.HasValue)
                    filter = string.Format(" WHERE LocId = {0}", locId.Value);
                else if (!string.IsNullOrEmpty(locName))
                    filter = string.Format(" WHERE LocLocation = {0}", SQLiteDatabase.FixString(locName));

                // The filter goes after the table name, and this column order fixes the reader
                // indexes used below.
                string sqlCommand = "SELECT LocId, LocLocation,IsAvailable,HasBins,LastUpdated, DefaultBinName FROM tblLocation" + filter;
                using (SQLiteDataReader readerLoc = SQLiteDatabase.ExecuteReader(sqlCommand))
                {
                    // A null reader or a result with no rows gives back the empty list.
                    if (readerLoc == null || !readerLoc.HasRows)
                        return list;
                    while (readerLoc.Read())
                    {
                        // IsAvailable and HasBins are stored as integers; 1 reads as true and any
                        // other value as false. Columns 5 and 4 are passed swapped because the
                        // constructor takes defaultBin before lastUpdated.
                        list.Add(new Location(readerLoc.GetInt32(0), readerLoc.GetString(1), (readerLoc.GetInt32(2) == 1)
                            , (readerLoc.GetInt32(3) == 1), readerLoc.GetString(5), readerLoc.GetInt32(4)));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged rather than thrown, and the caller gets the rows read
                // before the failure.
                Logging.LogException(ex);
            }

            return list;
        }
        #endregion
    }
}
