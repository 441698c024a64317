using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Forms;
using CalteZo.AllOrdersMobile.Model;
using CalteZo.AllOrdersMobile.Properties;

namespace CalteZo.AllOrdersMobile.Classes
{
    public static class WarehousingUtilities
    {
   
        #region Public Properties

        private static FormStatusGridFindResults _openFindGridResults = null;
        /// <summary>
        /// Property that is an instance of Find Results grid when one is open;
        /// Used when adjustments are processed in the Find Results grid so 
        /// everything can be re-loaded.
        /// </summary>
        public static  FormStatusGridFindResults OpenFindGridResults
         {
             get { return _openFindGridResults; }
             set { _openFindGridResults = value; }
         }

        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Synchronize General data (Process, UOM, Locations). The list of processes including
        /// added, updated records and deleted records is sent to the server and compared with the SQL Server.
        /// Missing records are added into a table and sent back to the mobile device where we synchronize
        /// the local database with the "difference", for example added records into SQL Server are added
        /// in the mobile database, modified records on the SQL Server are update in mobile database and 
        /// deleted records from SQL Server are deleted from the mobile database.
        /// </summary>
        /// <returns></returns>
        public static bool SynchronizeGeneralData()
        {
            try
            {
                //Synchronize Process, UOM using webservice
                DataSet generalDataSync = AppContext.WSProxy.SynchronizeGeneralData(
                    AppContext.LoginInfo, BuildAndLoadGeneralDataSet());

                // A null reply from the server counts as failure, and the method returns false
                // without touching the local database.
                if (generalDataSync != null)
                    //Perform database operations
                    return PerformDatabaseOperations(generalDataSync);
               
            }
            catch (Exception ex)
            {
                Logging.LogException(ex);
            }
            return false;
        }

        /// <summary>
        /// Search and synchronize for items based on the selected location and search text
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="selectedLocationId"></param>
        /// <param name="scanText"></param>
        /// <returns></returns>
        public static DataSet SearchAndSynchronizeItems(SearchTypes searchType, int selectedLocationId, string scanText,
            bool canSyncItemAvailable, bool canSyncBins)
        {
            DataSet dsResults = AppContext.WSProxy.SearchForItems(AppContext.LoginInfo, searchType,
                selectedLocationId, scanText);

            //throw exception if no results
            if (dsResults == null || dsResults.Tables.Count == 0)
            {
                throw new Exception(Resources.SyncTablesEmpty);
            }

            // Only the first table is checked for a status row; if that table has no rows,
            // indexing row 0 throws instead of raising the SyncTablesEmpty message.
            if (dsResults.Tables[0].Rows[0]["RESULT"].ToString() == "FAIL")
            {
                // The server's own MSG text becomes the exception message, so the caller shows the
                // server-side reason instead of a local resource string.
                throw new Exception(dsResults.Tables[0].Rows[0]["MSG"].ToString());
            }

            //perform the database ops
            // A local sync failure throws after the server search has already succeeded, so the
            // caller gets no results even though the server answered.
            if (!PerformDataSynchronization(dsResults, canSyncItemAvailable, canSyncBins))
                //throw exception
                throw new Exception(Resources.LocalSyncFailed);

            return dsResults;
        }

        /// <summary>
        /// Initializes temporary settings module with preferences and 
        /// sets the AppContext.Settings with settings grabbed from the App_Config file.
        /// </summary>
        public static void PopulateSettingsWithPreferences()
        {
            DataSet dsUserRoles = AppContext.UserRoles;
            DataTable dtPreferences = dsUserRoles.Tables[1];

            bool bAutoFillItem = false;
            
            if (dtPreferences.Rows.Count != 0)
            {
                foreach (DataRow dr in dtPreferences.Rows)
                {
                    string strPreference = dr["PreferenceName"].ToString();
                    object value = dr["PreferenceValue"];
                    try
                    {
                        // Preference names are matched to the enum ignoring case; an unknown name
                        // or a value that cannot be converted throws into the empty catch, so that
                        // preference is skipped and the rest still apply.
                        switch ((CompanyPreferences)Enum.Parse(typeof(CompanyPreferences), strPreference, true))
                        {
                            case CompanyPreferences.AOM_ShipOrder_AutoFill:
                                AppContext.Settings.PickAutoFill = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_ShipOrder_AutoFillItem:
                                // This flag is only held locally; it is applied after the loop so
                                // the final StartScanWith value is used whatever order the rows
                                // come in.
                                bAutoFillItem = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_ShipOrder_AutoScan:
                                AppContext.Settings.PickAutoScan = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_WHS_FindGridSize:
                                AppContext.Settings.WarehouseFindNoRows = Convert.ToInt32(value);
                                break;

                            case CompanyPreferences.AOM_WHS_PendingGridSize:
                                AppContext.Settings.PendingAdjustmentsNoRows = Convert.ToInt32(value);
                                break;

                            case CompanyPreferences.AOM_WHS_AutoScan:
                                AppContext.Settings.WarehouseAutoScan = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_WHS_StartScanWith:
                                AppContext.Settings.WarehouseStartScanWith = Convert.ToString(value);
                                break;
                            
                            case CompanyPreferences.AOM_RecognizeScan:
                                AppContext.Settings.RecognizeScan = Convert.ToString(value);
                                break;

                            case CompanyPreferences.AOM_ReceiveOrder_AutoScan:
                                AppContext.Settings.ScanAutoScan = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_ReceiveOrder_ScanBin:
                                AppContext.Settings.ScanScanBin = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_ReceiveOrder_SeekItem:
                                AppContext.Settings.ScanSeekItem = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_Count_AutoScan:
                                AppContext.Settings.CountAutoScan = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_Count_AutoCheck:
                                AppContext.Settings.CountAutoCheck = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_Count_HideCurrentQty:
                                AppContext.Settings.CountHideCurrentQty = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_ShipOrder_HideAvailableButton:
                                AppContext.Settings.PickHideAvailableButton = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_ScanGS1:
                                AppContext.Settings.ScanGS1 = Convert.ToInt32(value) == 1;
                                break;

                            case CompanyPreferences.AOM_WHS_ClearCache:
                                AppContext.Settings.ClearCache = Convert.ToInt32(value) == 1;
                                //clear cached items
                                if (AppContext.Settings.ClearCache)
                                {
                                    // Turning on ClearCache deletes every cached item each time
                                    // preferences are applied, not only the first time.
                                    DataHelper.DeleteAllItems();
                                }
                                break;
                        }
                    }
                    catch
                    {
                        // Continue if Cast crashes
                    }
                }
            }

            // This check runs even when the preference table is empty, so RecognizeScan always
            // ends with a value.
            if (AppContext.Settings.RecognizeScan == null || AppContext.Settings.RecognizeScan.Length == 0)
            {
                // When the preference is missing or blank, recognition falls back to FullName.
                AppContext.Settings.RecognizeScan = "FullName";
            }
             //Set the autofill as enabled based on AutoFillItem and Scan direction.
                if (bAutoFillItem) //check if autofill item is on
                {
                    // A StartScanWith value outside these four names leaves AutoFill unchanged
                    // from its previous setting.
                    switch (AppContext.Settings.WarehouseStartScanWith) //Get the SCAN STARTS BY Value
                    {
                        case "FullName":
                            AppContext.Settings.AutoFill = (int)AutoFill.FullName;
                            break;
                        case "Name":
                            AppContext.Settings.AutoFill = (int)AutoFill.Name;
                            break;
                        case "UPC":
                            AppContext.Settings.AutoFill = (int)AutoFill.UPC;
                            break;
                        case "MPN":
                            AppContext.Settings.AutoFill = (int)AutoFill.MfgPartNo;
                            break;
                    }
                }
                else
                {
                    AppContext.Settings.AutoFill = (int)AutoFill.Off;
                }

        }

        /// <summary>
        /// Converts the List of PendingAdjustment into a DataSet and calls
        /// webservice SubmitPendingAdjustments with the converted DataSet.
        /// </summary>
        /// <param name="pendingAdjustments"></param>
        public static DataSet SubmitPendingAdjustments(List<Adjustments> pendingAdjustments)
        {
            DataSet pendingAdjustmentsDS = new DataSet();
            DataSet submitResults = new DataSet();
            try
            {
                // The wait cursor is reset in the finally block, including on the early null
                // returns.
                Cursor.Current = Cursors.WaitCursor;

                DataTable dtLocation = new DataTable();
                dtLocation.Columns.Add("AdjustmentID", typeof(int));
                dtLocation.Columns.Add("LocIdFrom", typeof(int));
                dtLocation.Columns.Add("LocIdTo", typeof(int));
                dtLocation.Columns.Add("ItemName", typeof(string));
                dtLocation.Columns.Add("FromBinName", typeof(string));
                dtLocation.Columns.Add("ToBinName", typeof(string));
                dtLocation.Columns.Add("LotSer", typeof(string));
                dtLocation.Columns.Add("Qty", typeof(Double));
                dtLocation.Columns.Add("Type", typeof(string));
                dtLocation.Columns.Add("ItemId", typeof(Int32));
                dtLocation.Columns.Add("FromBinId", typeof(Int32));
                dtLocation.Columns.Add("ToBinId", typeof(Int32));


                // The clone copies only the schema, so both tables have identical columns and a
                // row can be built the same way for either one.
                DataTable dtAdjustments = dtLocation.Clone();

                foreach (Adjustments adjustment in pendingAdjustments)
                {
                    bool isLocMove = (adjustment.Type == AdjustmentType.LOCATION_MOVE) ||
                        (adjustment.Type == AdjustmentType.MOVE_LOC_BIN_ALL);

                    // Location moves and whole-bin moves go to the first table and every other
                    // type to the second; the server relies on this table order to pick the
                    // procedure for each.
                    DataRow dr = (isLocMove ? dtLocation.NewRow() : dtAdjustments.NewRow());

                    dr["AdjustmentID"] = adjustment.SequenceId;
                    dr["LocIdFrom"] = adjustment.LocIdFrom;
                    dr["LocIdTo"] = adjustment.LocIdTo; 
                    dr["ItemName"] = adjustment.ItemName;
                    dr["FromBinName"] = adjustment.FromBinName;
                    dr["ToBinName"] = adjustment.ToBinName;
                    dr["LotSer"] = adjustment.LotSer;
                    dr["Qty"] = adjustment.Qty;
                    dr["Type"] = adjustment.Type;
                    dr["ItemId"] = adjustment.ItemId;
                    dr["FromBinId"] = adjustment.FromBinId;
                    dr["ToBinId"] = adjustment.ToBinId;

                    //Put it into the correct datatable
                    if (isLocMove)
                        dtLocation.Rows.Add(dr);
                    else
                        dtAdjustments.Rows.Add(dr);
                }

                pendingAdjustmentsDS.Tables.Add(dtLocation);
                pendingAdjustmentsDS.Tables.Add(dtAdjustments);

                //Send the web method to call to old Location Move stored procedure
                //and the new Adjustments procedure
                try
                {
                    submitResults = AppContext.WSProxy.SubmitPendingAdjustments(AppContext.LoginInfo,
                        pendingAdjustmentsDS);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex);
                    // On a failed web call nothing local changes and null is returned, so the
                    // caller must treat null as "not sent" and the adjustments stay queued.
                    return null;
                }
                 
                //update local db using the pending adjustments returned based on the results data
                if (submitResults.Tables.Count == 0) return null;

                // Results are read from the second table, so a reply with exactly one table throws
                // here and is caught below, leaving every local adjustment untouched.
                DataTable dtResults = submitResults.Tables[1];

                foreach (DataRow drResult in dtResults.Rows)
                {
                    // AdjustmentID may hold several sequence ids joined by commas, all sharing the
                    // one Status and Message of the row; "3,5,6" with status SUCCESS deletes all
                    // three locally.
                    string sequenceId = Convert.ToString(drResult["AdjustmentID"]);
                    string status = drResult["Status"].ToString();
                    string message = drResult["Message"].ToString();

                    //Status result ex:  3,5,6.  Adjustment 3 is good, adjustment 5 failed, 6 is good.
                    string[] arrSequenceId = sequenceId.Split(',');

                    for (int i = 0; i <= arrSequenceId.Length - 1; i++)
                    {
                        // A blank or non-numeric piece throws here, and the outer catch stops
                        // processing of all remaining result rows; rows already handled keep their
                        // local changes.
                        int nSequence = Convert.ToInt32(arrSequenceId[i]);   
                        // update the meessage and status for any failures
                        if (status.Equals("SUCCESS", StringComparison.OrdinalIgnoreCase))
                        { //delete success adjustments from local
                            Adjustments.DeleteWhenSubmissionSuccess(nSequence);
                        }
                        else if (status.Equals("MESSAGE", StringComparison.OrdinalIgnoreCase))
                        { //delete success adjustments from local
                            // A MESSAGE status is handled like SUCCESS: the adjustment is removed
                            // locally and its message text is not stored.
                            Adjustments.DeleteWhenSubmissionSuccess(nSequence);

                        }
                        else
                        {   //update the status and message for failures from local
                            // Any other status keeps the adjustment and records the server's
                            // status and message, so it stays in the local queue.
                            Adjustments.UpdateWithNewStatus(nSequence, status, message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // If local processing throws after the call succeeds, the server results are still
            // returned even though some local rows may not have been updated.
            return submitResults;
        }

        /// <summary>
        /// Validates the text in a qty textbox to ensure it's.
        /// 1) Not empty, 2) numeric, 3) under a 20 character limit, 4) not negative
        /// Returns true when valid;
        /// </summary>
        /// <param name="qtyText"></param>
        /// <returns>bool</returns>
        public static bool QtyTextBoxValidations(string qtyText)
        {
            if (string.IsNullOrEmpty(qtyText))
            {
                throw new Exception(Resources.QtyEmpty);
            }
            // The length check runs before parsing, so input over 20 characters is rejected as
            // over the limit even when it is a valid number.
            if (qtyText.Length > 20)
            {
                throw new Exception(Resources.QtyOverLimit);
            }
            if (!IsDecimal(qtyText))
            {
                throw new Exception(Resources.QtyNotNumeric);
            }
            decimal value = StringToDecimal(qtyText);
            // Zero is accepted; only values below zero are rejected.
            if (value < 0)
            {
                throw new Exception(Resources.QtyNegative);
            }
            return true;
        }

        /// <summary>
        /// Determines if a string is a decimal (returns true)
        /// or an integer, etc (returns false);
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsDecimal(string value)
        {
            try
            {
                // This also accepts whole numbers such as "5", since any value decimal.Parse
                // accepts counts as decimal.
                StringToDecimal(value);
                return true;
            }
            catch (Exception ex)
            {
                // Every non-numeric entry writes a log entry, so repeated bad input adds log
                // noise.
                Logging.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Converts a string to a decimal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static decimal StringToDecimal(string value)
        {
            // decimal.Parse uses the device's current culture, so the decimal separator follows
            // regional settings; "1.5" may fail where a comma is expected.
            return decimal.Parse(value);
        }


        #endregion  //Public Methods

        #region Private Methods

        /// <summary>
        /// Get The existing General Data (Process, UOM and Locations)
        /// stored in the local database
        /// </summary>
        /// <returns></returns>
        private static DataSet BuildAndLoadGeneralDataSet()
        {
            try
            {
                using (DataSet dataSet = new DataSet())
                {
                    using (DataTable dataTable = new DataTable())
                    {
                        dataTable.Columns.Add("ProcessID", typeof(Int32));
                        dataTable.Columns.Add("LastUpdated", typeof(Int32));
                        dataTable.Columns.Add("Checked", typeof(string));

                        List<AOProcess> processes = AOProcess.Get(null);
                        foreach (AOProcess process in processes)
                        {
                            // Every row starts with Checked = "N"; the server compares ProcessID
                            // and LastUpdated against its own table to return the differences.
                            dataTable.Rows.Add(process.ProcessID,
                                process.LastUpdated, "N");
                        }
                        // AcceptChanges marks rows unchanged so the DataSet is sent as plain
                        // current data, not as pending inserts.
                        dataTable.AcceptChanges();
                        dataSet.Tables.Add(dataTable);
                    }

                    using (DataTable dataTable = new DataTable())
                    {
                        dataTable.Columns.Add("UOMID", typeof(Int32));
                        dataTable.Columns.Add("LastUpdated", typeof(Int32));
                        dataTable.Columns.Add("Checked", typeof(string));

                        List<UnitOfMeasure> uoms = UnitOfMeasure.Get(null);
                        foreach (UnitOfMeasure uom in uoms)
                        {
                            dataTable.Rows.Add(uom.UOMId, uom.LastUpdated, "N");
                        }
                        dataTable.AcceptChanges();
                        dataSet.Tables.Add(dataTable);
                    }

                    using (DataTable dataTable = new DataTable())
                    {
                        dataTable.Columns.Add("LocID", typeof(Int32));
                        dataTable.Columns.Add("LastUpdated", typeof(Int32));
                        dataTable.Columns.Add("DefaultBinName", typeof(string));
                        dataTable.Columns.Add("Checked", typeof(string));

                        // Search with an empty string is used here to load every local location
                        // for the comparison.
                        List<Location> locations = Location.Search(null, string.Empty);
                        foreach (Location location in locations)
                        {
                            dataTable.Rows.Add(location.LocId, location.LastUpdated,
                                location.DefaultBinName, "N");
                        }
                        dataTable.AcceptChanges();
                        dataSet.Tables.Add(dataTable);
                    }

                    // The DataSet is returned from inside its using block, so Dispose runs on it
                    // before the caller gets it; the caller sends it straight to the web service.
                    return dataSet;
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex);
                // A null here is passed on to the server call unchanged.
                return null;
            }
           
        }

        /// <summary>
        /// Compare the Processes, UOM and Locations queried from database
        /// with the ones sent by the server and add, delete, update depending
        /// on what we have and what the server sent to us.
        /// </summary>
        /// <param name="generalDataSet"></param>
        /// <returns></returns>
        private static bool PerformDatabaseOperations(DataSet generalDataSet)
        {
            try
            {
                AOProcess process = new AOProcess();
                //Process table
                foreach (DataRow processRow in generalDataSet.Tables[0].Rows)
                {
                    // The same object is reused for every row; on DELETE rows name and LastUpdated
                    // are not reset and still hold the previous row's values, but only the id
                    // matters for a delete.
                    if (processRow["Action"].ToString() != "DELETE")
                    {
                        process.LastUpdated = Convert.ToInt32(processRow["LastUpdated"]);
                        process.ProcessName = processRow["ProcessName"].ToString();
                    }
                    process.ProcessID = Convert.ToInt32(processRow["ProcessID"]);

                    // Action values are compared case-sensitively; any other value leaves the row
                    // unapplied with no error.
                    switch (processRow["Action"].ToString())
                    {
                        case "DELETE":
                            process.Delete(); break;
                        case "INSERT":
                            process.Add(); break;
                        case "UPDATE":
                            process.Update(); break;
                    }
                }

                UnitOfMeasure uom = new UnitOfMeasure();
                //UOM table
                foreach (DataRow uomRow in generalDataSet.Tables[1].Rows)
                {
                    if (uomRow["Action"].ToString() != "DELETE")
                    {
                        uom.LastUpdated = Convert.ToInt32(uomRow["LastUpdated"]);
                        uom.UOMShort = uomRow["UOMShort"].ToString();
                    }
                    uom.UOMId = Convert.ToInt32(uomRow["UOMID"]);

                    switch (uomRow["Action"].ToString())
                    {
                        case "DELETE":
                            uom.Delete(); break;
                        case "INSERT":
                            uom.Add(); break;
                        case "UPDATE":
                            uom.Update(); break;
                    }
                }

                Location location = new Location();
                //Location table
                foreach (DataRow locationRow in generalDataSet.Tables[2].Rows)
                {
                   
                    // One Location instance is reused across rows, so the fields set for INSERT or
                    // UPDATE carry over to later DELETE rows.
                    location.LocId = Convert.ToInt32(locationRow["LocID"]);

                    string strAction = locationRow["Action"].ToString();

                    // Flags and name are read only for INSERT and UPDATE because DELETE rows need
                    // only the id.
                    if (strAction.Equals("INSERT") || strAction.Equals("UPDATE"))
                    {
		                location.HasBins = Convert.ToBoolean(locationRow["HasBins"]);
		                location.IsAvailable = Convert.ToBoolean(locationRow["IsAvailable"]);
                        location.LastUpdated = Convert.ToInt32(locationRow["LastUpdated"]);
                        location.LocLocation = locationRow["LocLocation"].ToString();
		                location.DefaultBinName = locationRow["DefaultBinName"].ToString();
	                }

                    switch (strAction)
                    {
                        case "DELETE":
                            location.Delete(); break;
                        case "INSERT":
                            location.Add(); break;
                        case "UPDATE":
                            location.Update(); break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the sync midway; rows already applied stay in the local
                // database, so local data may be partly updated when false is returned.
                Logging.LogException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Synchronize the local database by adding, updating or deleting
        /// records in Item_Available, Item_Inventory, Bin tables.
        /// Missing records are added into a table and sent back to the mobile device where we synchronize
        /// the local database with the "difference", for example added records into SQL Server are added
        /// in the mobile database, modified records on the SQL Server are update in mobile database and 
        /// deleted records from SQL Server are deleted from the mobile database.
        /// </summary>
        /// <param name="dsResults"></param>
        /// <returns></returns>
        private static bool PerformDataSynchronization(DataSet dsResults, bool canSyncItemAvailable, bool canSyncBins)
        {
            try
            {
                Logging.LogMessage("CanSync: " + canSyncItemAvailable.ToString());
                Logging.LogMessage("SyncBins: " + canSyncBins.ToString());
                // Item availability and bins are only written when the caller allows it, but item
                // inventory from the third table is always synchronized.
                if (canSyncItemAvailable)
                    ItemAvailable.SaveItemAvailable(dsResults.Tables[1]);
                // The reply must hold at least three tables, and four when bins are synced; a
                // missing table throws and the method reports failure.
                ItemInventory.SynchronizeItemInventoryData(dsResults.Tables[2]);
                if (canSyncBins)
                    Bin.SynchronizeBinData(dsResults.Tables[3]);
            }
            catch (Exception ex)
            {

                Logging.LogException(ex);
                return false;
            }
            return true;
        }
        #endregion  //Private Methods

    }
}
