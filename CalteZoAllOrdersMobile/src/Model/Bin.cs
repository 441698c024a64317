/*
 * Maps rows of the local SQLite table tblBin to Bin objects and writes them back through the
 * SQLiteDatabase helper. Add, Update and Delete build one SQL statement from the instance's
 * properties and throw if the helper reports failure. Search reads rows back, filtering by id,
 * location or case-insensitive name. SynchronizeBinData merges a server DataTable into the local
 * table by inserting new BinIds and updating changed ones. SearchAndSyncBin tries the local table
 * first and, on a miss, asks WarehousingUtilities to synchronize that bin before searching once
 * more.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using CalteZo.AllOrdersMobile.Database;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Controls;
using System.Data;

namespace CalteZo.AllOrdersMobile.Model
{
    public class Bin
    {
        public int BinId { get; set; }
        public int LocId { get; set; }
        public string BinName { get; set; }  
        public bool IsAvailable { get; set; }
        public bool IsActive { get; set; }
        public Bin()
        {
        }

        /// <summary>
        /// Assigns the five columns as given, with no checks; Search and SynchronizeBinData build
        /// instances through this constructor.
        /// </summary>
        public Bin(int binId,int locId, string binName, bool isAvailable, bool isActive)
        {
            this.BinId = binId;
            this.LocId = locId;
            this.BinName = binName;
            this.IsAvailable = isAvailable;
            this.IsActive = isActive;
     
        }

        #region Database methods

        /// <summary>
        /// Save Bin to database
        /// </summary>
        public void Add()
        {
            // The column order here must match the argument order in string.Format below, since
            // placeholders {0} to {4} are positional.
            string commandText = @"INSERT INTO tblBin (BinId,LocId,BinName,BinAvailable,BinActive) VALUES ({0},{1},{2},{3},{4})";
            string sqlstr = string.Format(commandText, this.BinId, this.LocId,SQLiteDatabase.FixString(this.BinName),
                            SQLiteDatabase.FixBool(this.IsAvailable), SQLiteDatabase.FixBool(this.IsActive));
                  
            // ExecuteNonQuery signals failure by returning false, which is turned into an
            // exception so callers such as SynchronizeBinData stop at the first failed row.
            bool IsSuccesfull = SQLiteDatabase.ExecuteNonQuery(sqlstr);
            if (!IsSuccesfull)
                throw new Exception("Bin could not be inserted.");
        }

        /// <summary>
        /// Update Bin in database
        /// </summary>
        public void Update()
        {
            // BinId is only used in the WHERE clause, so an update can never change a bin's id; a
            // BinId with no row matches nothing.
            string commandText = @"UPDATE tblBin SET 
                                    LocId = {0},
                                    BinName = {1},
                                    BinAvailable = {2},
                                    BinActive = {3}
                                    WHERE BinId = {4}";

            string sqlstr = string.Format(commandText, this.LocId,
                            SQLiteDatabase.FixString(this.BinName),
                            SQLiteDatabase.FixBool(this.IsAvailable), SQLiteDatabase.FixBool(this.IsActive),
                            this.BinId);
            bool IsSuccesfull = SQLiteDatabase.ExecuteNonQuery(sqlstr);
            if (!IsSuccesfull)
                throw new Exception("Bin could not be updated.");
        }

        /// <summary>
        /// Delete Bin from database
        /// </summary>
        public void Delete()
        {
            string commandText = @"DELETE FROM tblBin WHERE BinId = {0}";
            string sqlstr = string.Format(commandText, this.BinId);
            bool IsSuccesfull = SQLiteDatabase.ExecuteNonQuery(sqlstr);
            if (!IsSuccesfull)
                throw new Exception("Bin could not be deleted.");
        }

        /// <summary>
        /// Search Bins
        /// </summary>
        /// <param name="binId">BinId</param>
        /// <param name="locId">LocId</param>
        /// <param name="binName">Bin Name</param>
        /// <returns>List<Bin></returns>
        public static List<Bin> Search(int? binId, int? locId, string binName)
        {
            List<Bin> resultBins = new List<Bin>();

            try
            {
                string strwhere = string.Empty;
                // A BinId filter takes precedence: when it is given, locId and binName are ignored
                // entirely.
                if (binId != null)
                    strwhere = string.Format(" WHERE BinId = {0}", binId.Value);
                else
                {
                    if (locId != null)
                        strwhere = string.Format(" WHERE LocId = {0}", locId.Value);
                    if (!string.IsNullOrEmpty(binName))
                    {
                        // Chooses the joining word so that both filters combine, e.g. locId 3 and
                        // name "a1" give " WHERE LocId = 3 AND  UPPER(BinName) = " followed by
                        // FixString("A1").
                        if (strwhere.Length == 0)
                            strwhere += " WHERE ";
                        else
                            strwhere += " AND ";

                        // Both sides are upper-cased, so the name match ignores letter case.
                        strwhere += string.Format(" UPPER(BinName) = {0}", SQLiteDatabase.FixString(binName.ToUpper()));
                    }
                }

                string commandText = @"SELECT 
                                        BinId,LocId,BinName,BinAvailable,BinActive 
                                        FROM tblBin" + strwhere;
             
                using (SQLiteDataReader dr = SQLiteDatabase.ExecuteReader(commandText))
                {
                    // An empty result returns the empty list, not null.
                    if (dr == null || !dr.HasRows)
                        return resultBins;

                    while (dr.Read())
                    {
                  
                        resultBins.Add(
                            new Bin(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetString(2),                      
                            dr.GetInt32(3) == 1,
                            dr.GetInt32(4) == 1
                            )
                          );
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex);
            }

            return resultBins;

        }

        /// <summary>
        /// Synchronize Bin Data
        /// </summary>
        /// <param name="dtBins">Bin Data table DataTable</param>
        public static void SynchronizeBinData(DataTable dtBins)
        {
            List<Bin> OldBins;
            bool OldBinsIsNullOrEmpty;

            #region Get All Data
          
            // Loads every local bin once so each incoming row can be matched in memory instead of
            // with a query per row.
            OldBins = Bin.Search(null, null, string.Empty);
            OldBinsIsNullOrEmpty = (OldBins == null || OldBins.Count == 0);

            #endregion

            #region Update Existing Records or Create New Records

            // dtBins must have BinId, LocId, BinName, IsAvailable and IsActive columns; a missing
            // column or an unconvertible value throws and stops the merge part-way, leaving
            // earlier rows already written.
            foreach (DataRow dr in dtBins.Rows)
            {                
                Bin newBin = new Bin(Convert.ToInt32(dr["BinId"].ToString()), Convert.ToInt32(dr["LocId"].ToString()), 
                                     dr["BinName"].ToString(), Convert.ToBoolean(dr["IsAvailable"]),Convert.ToBoolean(dr["IsActive"]));

                // With an empty local table every row is inserted without any lookup.
                if (OldBinsIsNullOrEmpty)
                {
                    newBin.Add();
                    continue;
                }
              
                Bin OldBin = OldBins.Find(bin => bin.BinId == newBin.BinId);
               
                if (OldBin == null)
                {
                    //Create new bin in local database
                    newBin.Add();
                }
                else
                {
                   
                    // Rows that are identical to the local copy are skipped, so only changed bins
                    // cost an UPDATE.
                    if (!AreBinEqual(newBin, OldBin))
                        newBin.Update();
                                       
                    // Removing the matched bin shrinks later searches; a second row with the same
                    // BinId then finds no match and goes to Add.
                    OldBins.Remove(OldBin);
                }//Else
            }//Foreach

            #endregion

            OldBins = null;
        }

        /// <summary>
        /// Search and sync one bin name 
        /// </summary>
        /// <param name="locationId"></param>
        /// <param name="bin"></param>
        /// <returns></returns>
        public static Bin SearchAndSyncBin(int locationId, string bin)
        {
            Bin resultBin = new Bin();
            // An empty bin name leaves only the location filter, so the first bin at that location
            // is returned.
            List<Bin> bins = Search(null, locationId, bin);
            if (bins.Count > 0)
            {
                resultBin = bins[0];
            }
            else
            {
                try
                {
                    // The local miss triggers a remote synchronization of this bin at this
                    // location, after which the local table is searched again.
                    WarehousingUtilities.SearchAndSynchronizeItems(SearchTypes.Bin, locationId, bin, false, true);
                }
                catch (Exception ex)
                {
                    // The failure is rethrown as a new Exception carrying only the original
                    // message.
                    throw new Exception(ex.Message);
                }
                bins = Search(null, locationId, bin);
                if (bins.Count > 0)
                {
                    resultBin = bins[0];
                }
                else
                {
                    // Returns null only when the bin is still missing after synchronization; a
                    // local hit returns the first match.
                    return null;
                }
            }
            return resultBin;
        }

        private static bool AreBinEqual(Bin firstBin, Bin secondBin)
        {

            // Compares all five fields; BinName uses ordinal, case-sensitive equality, so a name
            // differing only in case counts as a change and is updated.
            return 
            firstBin.BinId == secondBin.BinId &&
            firstBin.BinName == secondBin.BinName &&  
            firstBin.IsActive == secondBin.IsActive &&
            firstBin.IsAvailable == secondBin.IsAvailable &&
            firstBin.LocId == secondBin.LocId
            ;
        }

        #endregion

    }
}
