/*
 * Maps rows of tblUnitOfMeasure to objects and back. Each instance holds an id, a short name and a
 * LastUpdated value. Add, Update and Delete format those properties into SQL text and run it
 * through SQLiteDatabase.ExecuteNonQuery, returning its result. The static Get reads rows through
 * SQLiteDatabase.ExecuteReader and builds one instance per row. The short name passes through
 * SQLiteDatabase.FixString before formatting, while the integers go in directly; UOMId picks the
 * row for Update and Delete.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Database;

namespace CalteZo.AllOrdersMobile.Model
{
    public class UnitOfMeasure
    {
        public int UOMId { get; set; }
        public string UOMShort { get; set; }
        public int LastUpdated { get; set; }

        public UnitOfMeasure()
        {
            
        }
        public UnitOfMeasure(int uomId, string uomShort, int lastUpdated)
        {
            UOMId = uomId;
            UOMShort = uomShort;
            LastUpdated = lastUpdated;
        }
        public bool Add()
        {
            // The placeholders follow the column list in order: {0} id, {1} short name, {2}
            // LastUpdated.
            var sqlAdd = "INSERT INTO tblUnitOfMeasure (UOMID, UOMShort, LastUpdated) VALUES ({0},{1},{2})";
            var sqlCommandAdd = string.Format(sqlAdd, UOMId, SQLiteDatabase.FixString(UOMShort), LastUpdated);
            return SQLiteDatabase.ExecuteNonQuery(sqlCommandAdd);
        }

        public bool Update()
        {
            // The argument order differs from Add: short name, LastUpdated, then the id for WHERE.
            // Swapping the Format arguments would write values into the wrong columns.
            var sqlUpdate = "UPDATE tblUnitOfMeasure SET  UOMShort = {0}, LastUpdated = {1} WHERE UOMID = {2}";
            var sqlCommandUpdate = string.Format(sqlUpdate, 
                SQLiteDatabase.FixString(UOMShort), LastUpdated, UOMId);
            return SQLiteDatabase.ExecuteNonQuery(sqlCommandUpdate);
        }
        public bool Delete()
        {
            // Only UOMId is used here; the other properties are ignored.
            var sqlCommand = "DELETE FROM tblUnitOfMeasure WHERE UOMID = {0}";
            var sqlCommandDel = string.Format(sqlCommand, UOMId);
            return SQLiteDatabase.ExecuteNonQuery(sqlCommandDel);
        }
        /// <summary>
        /// Gets one unit of measure if uomId is present. Otherwise, gets all units of measure.
        /// </summary>
        /// <param name="uomId">The unit of measure id.</param>
        public static List<UnitOfMeasure> Get(int? uomId)
        {
            var uomList = new List<UnitOfMeasure>();
            try
            {
                // For example, uomId 5 gives " WHERE UOMID = 5", while null leaves the query
                // unfiltered so that every row comes back. The leading space keeps the clause
                // apart from the table name.
                var specParam = uomId.HasValue ? string.Format(" WHERE UOMID = {0}", uomId.Value) : string.Empty;
                var sqlUOM = "SELECT UOMID, UOMShort, LastUpdated FROM tblUnitOfMeasure" + specParam;
                using (var oUomReader = SQLiteDatabase.ExecuteReader(sqlUOM))
                {
                    // A null reader or an empty result returns the empty list, never null.
                    if (oUomReader == null || !oUomReader.HasRows) return uomList;
                    while (oUomReader.Read())
                    {
                        // Columns are read by position, so the SELECT order of id, short name and
                        // LastUpdated must match these getters.
                        uomList.Add(new UnitOfMeasure(
                            oUomReader.GetInt32(0),
                            oUomReader.GetString(1),
                            oUomReader.GetInt32(2)));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, and the caller gets whatever rows were read
                // before the error, which may be none.
                Logging.LogException(ex);
            }
            return uomList;
        }
    }
}
