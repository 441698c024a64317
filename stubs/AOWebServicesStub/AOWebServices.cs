// A stand-in for the AOWebServices web service: its web methods. Every answer is computed from
// the seed data (AOWebServicesData.txt) and the request; the data is held in memory for the life
// of the process, and submissions change it. Program.cs calls these methods by the name in the
// SOAPAction header; a thrown exception becomes a SOAP fault with the exception's message.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CalteZo.AOWebServicesStub
{
    public class AOWebServices
    {
        public const string Namespace = "http://caltezo.com/";

        /// <summary>
        /// The client's AdjustmentType members in their order, for types sent as numbers.
        /// </summary>
        private static readonly string[] AdjustmentTypes = { "BIN_MOVE", "BIN_MOVE_ALL", "LOCATION_MOVE", "MOVE_LOC_BIN_ALL", "ADD", "DEDUCT" };

        private readonly DataSet data = new DataSet();
        /// <summary>
        /// Users who logged in since the server started. Any other login is no longer valid.
        /// </summary>
        private readonly List<string> loggedInUsers = new List<string>();
        private int lastDocumentNo = 1000;

        /// <summary>
        /// Loads the seed data: "[Table]" starts a table, its first line names the columns
        /// ("Name:Type", String when no type), and each line after it is a row of cells separated
        /// by "|". An empty cell is NULL, or '' in a text column.
        /// </summary>
        public AOWebServices(string dataFile)
        {
            string tableName = null;
            DataTable table = null;
            foreach (string line in File.ReadAllLines(dataFile))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("["))
                {
                    tableName = line.Trim().Trim('[', ']');
                    table = null;
                }
                else if (table == null)
                    table = AddTable(data, tableName, line);
                else
                {
                    string[] cells = line.Split('|');
                    DataRow row = table.NewRow();
                    for (int i = 0; i < cells.Length; i++)
                        if (cells[i].Length > 0 || table.Columns[i].DataType == typeof(string))
                            row[i] = Convert.ChangeType(cells[i], table.Columns[i].DataType, CultureInfo.InvariantCulture);
                    table.Rows.Add(row);
                }
            }
        }

        #region Web Methods

        /// <summary>
        /// Checks the password and returns the user's roles: Table holds one row per permitted
        /// activity (Activity), Table1 the preferences (PreferenceName, PreferenceValue) and Table2
        /// one row of company preferences.
        /// </summary>
        public DataSet Login(LoginInfo loginInfo)
        {
            DataRow user = CheckPassword(loginInfo);
            if (!loggedInUsers.Contains(user["UserName"].ToString()))
                loggedInUsers.Add(user["UserName"].ToString());

            DataSet userRoles = new DataSet();
            DataTable roles = AddTable(userRoles, null, "Activity");
            foreach (string activity in user["Activities"].ToString().Split(','))
                roles.Rows.Add(activity.Trim());
            foreach (string table in new[] { "Preferences", "CompanyPreferences" })
            {
                DataTable copy = data.Tables[table].Copy();
                copy.TableName = "Table" + userRoles.Tables.Count;
                userRoles.Tables.Add(copy);
            }
            return userRoles;
        }

        /// <summary>
        /// Returns what the client must INSERT, UPDATE or DELETE so that its processes, units of
        /// measure and locations (request tables 0, 1 and 2; null when it holds none) equal ours.
        /// </summary>
        public DataSet SynchronizeGeneralData(LoginInfo loginInfo, DataSet generalData)
        {
            CheckLogin(loginInfo);
            DataSet differences = new DataSet();
            AddDifferences(differences, generalData, "Processes");
            AddDifferences(differences, generalData, "UnitsOfMeasure");
            AddDifferences(differences, generalData, "Locations", "DefaultBinName");
            return differences;
        }

        /// <summary>
        /// Finds the stock of one location by bin name, item (by the field the AOM_RecognizeScan
        /// preference names) or lot/serial number. Tables: status (RESULT, MSG), the stock rows,
        /// their items and their bins.
        /// </summary>
        public DataSet SearchForItems(LoginInfo loginInfo, SearchTypes searchType, int locationId, string scanText)
        {
            CheckLogin(loginInfo);
            DataSet results = new DataSet();
            DataTable status = AddTable(results, null, "RESULT|MSG");
            DataTable available = AddTable(results, null, "ItemId:Int32|FullName|BinId:Int32|BinName|HasLotSer:Int32|LotSer|SumQty:Decimal|RowNumber:Int32");
            DataTable items = AddTable(results, null, "NCItemInventoryID:Int32|FullName|Name|UPC|MPN|VPN|BinId:Int32|HasLotSer:Int16|NCUnitOfMeasureId:Int32|LastUpdated:Int32");
            DataTable bins = AddTable(results, null, "BinId:Int32|LocId:Int32|BinName|IsAvailable:Boolean|IsActive:Boolean");

            if (Find("Locations", "LocID = " + locationId) == null)
            {
                status.Rows.Add("FAIL", string.Format("Location {0} does not exist.", locationId));
                return results;
            }
            if (string.IsNullOrEmpty(scanText))
            {
                status.Rows.Add("FAIL", "Nothing was scanned.");
                return results;
            }
            status.Rows.Add("SUCCESS", string.Empty);

            DataRow recognizeScan = Find("Preferences", "PreferenceName = 'AOM_RecognizeScan'");
            string field = recognizeScan == null ? "FullName" : recognizeScan["PreferenceValue"].ToString();
            const string itemColumns = "ItemID|FullName|Name|UPC|MPN|VPN|BinID|HasLotSer|UOMID|LastUpdated";
            if (searchType == SearchTypes.Item)
                foreach (DataRow item in Select("Items", field + " = " + Quote(scanText)))
                    AddOnce(items, item, itemColumns);

            foreach (DataRow bin in Select("Bins", "LocID = " + locationId, "PickOrder"))
            {
                bool isScannedBin = searchType == SearchTypes.Bin && Same(bin["BinName"], scanText);
                if (isScannedBin)
                    AddOnce(bins, bin, "BinID|LocID|BinName|IsAvailable|IsActive");
                foreach (DataRow stock in Select("Stock", "Qty <> 0 AND BinID = " + bin["BinID"], "ItemID, LotSer"))
                {
                    DataRow item = Item(stock["ItemID"]);
                    if (isScannedBin || (searchType == SearchTypes.Item && Same(item[field], scanText)) ||
                        (searchType == SearchTypes.LotSer && Same(stock["LotSer"], scanText)))
                    {
                        available.Rows.Add(item["ItemID"], item["FullName"], bin["BinID"], bin["BinName"],
                            item["HasLotSer"], stock["LotSer"], stock["Qty"], available.Rows.Count + 1);
                        AddOnce(items, item, itemColumns);
                        AddOnce(bins, bin, "BinID|LocID|BinName|IsAvailable|IsActive");
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Applies each adjustment to the stock. Request table 0 holds location moves, table 1 the
        /// other types. Reply: Table (AdjustmentID, Message) for the rows of request table 0, and
        /// Table1 (AdjustmentID, Status, Message) for every row.
        /// </summary>
        public DataSet SubmitPendingAdjustments(LoginInfo loginInfo, DataSet adjustments)
        {
            CheckLogin(loginInfo);
            DataSet results = new DataSet();
            DataTable locationMoves = AddTable(results, null, "AdjustmentID:Int32|Message");
            DataTable statuses = AddTable(results, null, "AdjustmentID|Status|Message");
            for (int i = 0; i < adjustments.Tables.Count; i++)
            {
                foreach (DataRow adjustment in adjustments.Tables[i].Rows)
                {
                    string error = Adjust(adjustment);
                    string status = error == null ? "SUCCESS" : "ERROR";
                    if (i == 0)
                        locationMoves.Rows.Add(adjustment["AdjustmentID"], status);
                    statuses.Rows.Add(adjustment["AdjustmentID"], status, error ?? string.Empty);
                }
            }
            return results;
        }

        public POScanRet[] SubmitScans(LoginInfo loginInfo, DataTable scans, bool submitEvenIfModified)
        {
            return SubmitOrders(loginInfo, scans, submitEvenIfModified, "PurchaseOrders", "PurchaseOrderLines",
                "QtyScanned", 1, "PO_IS_MODIFIED");
        }

        public SOPickRet[] SubmitPicks(LoginInfo loginInfo, DataTable picks, bool submitEvenIfModified)
        {
            return SubmitOrders(loginInfo, picks, submitEvenIfModified, "SalesOrders", "SalesOrderLines",
                "QtyPicked", -1, "SO_IS_MODIFIED")
                .Select(result => new SOPickRet { SONo = result.PONo, SDNo = result.RDNo, ErrorMsg = result.ErrorMsg }).ToArray();
        }

        /// <summary>
        /// Stores the counted quantities (CntINewQty) of the count lines named by CIID. Nothing is
        /// stored when one of them is not part of an open count.
        /// </summary>
        public void SubmitCounts(LoginInfo loginInfo, DataTable countItems)
        {
            CheckLogin(loginInfo);
            List<DataRow> counted = countItems.Rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted).ToList();
            foreach (DataRow row in counted)
            {
                DataRow line = Find("CountLines", "CIID = " + row["CIID"]);
                if (line == null || Find("Counts", "IsClosed = false AND CountID = " + line["CountID"]) == null)
                    throw new Exception(string.Format("Count line {0} is not part of an open count.", row["CIID"]));
            }
            foreach (DataRow row in counted)
                Find("CountLines", "CIID = " + row["CIID"])["CntINewQty"] = row["CntINewQty"];
        }

        /// <summary>
        /// Returns an open count: Table (header), Table1 (lines, with the current stock), Table2
        /// (their items) and Table3 (their bins); null when the count is unknown or closed.
        /// </summary>
        public DataSet GetCountInfo(LoginInfo loginInfo, int countID)
        {
            CheckLogin(loginInfo);
            DataRow count = Find("Counts", "IsClosed = false AND CountID = " + countID);
            if (count == null)
                return null;

            DataSet info = new DataSet();
            DataTable header = AddTable(info, null, "CountID:Int32|DocNo|Location");
            DataTable lines = AddTable(info, null, "CIID:Int32|ItemID:Int32|BinID:Int32|LotSer|ItemName|ItemDesc|BinName|UOMShort|CntICurrentQty:Decimal|CntINewQty:Decimal");
            DataTable items = AddTable(info, null, "NCItemInventoryID:Int32|FullName");
            DataTable bins = AddTable(info, null, "BinID:Int32|BinName");
            header.Rows.Add(count["CountID"], count["DocNo"], Find("Locations", "LocID = " + count["LocID"])["LocLocation"]);
            foreach (DataRow line in Select("CountLines", "CountID = " + countID, "CIID"))
            {
                DataRow item = Item(line["ItemID"]);
                DataRow bin = Find("Bins", "BinID = " + line["BinID"]);
                lines.Rows.Add(line["CIID"], line["ItemID"], line["BinID"], line["LotSer"], item["FullName"], item["ItemDesc"],
                    bin["BinName"], UnitName(item), StockRow(line["ItemID"], line["BinID"], line["LotSer"])["Qty"], line["CntINewQty"]);
                AddOnce(items, item, "ItemID|FullName");
                AddOnce(bins, bin, "BinID|BinName");
            }
            return info;
        }

        public DataSet GetSalesOrderInfo(LoginInfo loginInfo, string orderNumbers)
        {
            CheckLogin(loginInfo);
            return OrderInfo(orderNumbers, "SalesOrders", "SalesOrderLines", "CustomerName", true);
        }

        public DataSet GetPurchaseOrderInfo(LoginInfo loginInfo, string orderNumbers)
        {
            CheckLogin(loginInfo);
            return OrderInfo(orderNumbers, "PurchaseOrders", "PurchaseOrderLines", "VendorName", false);
        }

        #endregion

        #region Rules

        private DataRow CheckPassword(LoginInfo loginInfo)
        {
            DataRow user = loginInfo == null ? null : Find("Users", "UserName = " + Quote(loginInfo.UserName));
            if (user == null || user["Password"].ToString() != loginInfo.Password)
                throw new Exception("Invalid user name or password.");
            return user;
        }

        /// <summary>
        /// Every call but Login needs the password and a login since the server started.
        /// </summary>
        private void CheckLogin(LoginInfo loginInfo)
        {
            DataRow user = CheckPassword(loginInfo);
            if (!loggedInUsers.Contains(user["UserName"].ToString()))
                throw new Exception(string.Format("User {0} is not logged in. Please log in again.", user["UserName"]));
        }

        /// <summary>
        /// Adds a table of the rows of ours (id first, then the columns the reply needs) that the
        /// client lacks (INSERT) or holds with another LastUpdated or other compared columns
        /// (UPDATE), and of the ids the client holds and we do not (DELETE).
        /// </summary>
        private void AddDifferences(DataSet differences, DataSet generalData, string tableName, params string[] alsoCompared)
        {
            DataTable ours = data.Tables[tableName];
            int index = differences.Tables.Count;
            DataTable theirs = generalData != null && generalData.Tables.Count > index ? generalData.Tables[index] : ours.Clone();
            string id = ours.Columns[0].ColumnName;
            string[] compared = alsoCompared.Concat(new[] { "LastUpdated" }).ToArray();

            DataTable table = ours.Clone();
            table.TableName = index == 0 ? "Table" : "Table" + index;
            table.Columns.Add("Action").SetOrdinal(0);
            differences.Tables.Add(table);
            foreach (DataRow row in ours.Rows)
            {
                DataRow[] known = theirs.Select(id + " = " + row[id]);
                if (known.Length == 0)
                    table.Rows.Add(new object[] { "INSERT" }.Concat(row.ItemArray).ToArray());
                else if (compared.Any(column => Convert.ToString(known[0][column]) != Convert.ToString(row[column])))
                    table.Rows.Add(new object[] { "UPDATE" }.Concat(row.ItemArray).ToArray());
            }
            foreach (DataRow row in theirs.Rows)
                if (ours.Select(id + " = " + row[id]).Length == 0)
                    table.Rows.Add("DELETE")[id] = row[id];
        }

        /// <summary>
        /// The open orders typed by the user (numbers separated by commas or spaces), in OrderID
        /// order: Table (headers), Table1 (open lines); for sales orders Table2 (the pick path: per
        /// bin in pick order, the items it holds; items with no stock last, without a bin);
        /// then the items and the bins of the orders' locations; for sales orders last the
        /// available stock. Null when a number is not an open order.
        /// </summary>
        private DataSet OrderInfo(string orderNumbers, string orderTable, string lineTable, string partyColumn, bool sales)
        {
            List<DataRow> orders = new List<DataRow>();
            foreach (string number in (orderNumbers ?? string.Empty).Split(new[] { ',', ' ', ';', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int orderId;
                DataRow order = int.TryParse(number, out orderId) ? Find(orderTable, "IsClosed = false AND OrderID = " + orderId) : null;
                if (order == null)
                    return null;
                if (!orders.Contains(order))
                    orders.Add(order);
            }
            if (orders.Count == 0)
                return null;
            orders.Sort((a, b) => ((int)a["OrderID"]).CompareTo((int)b["OrderID"]));

            DataSet info = new DataSet();
            DataTable headers = AddTable(info, null, "OrderID:Int32|" + partyColumn + "|LocationID:Int32|LocationName|LastModified:DateTime");
            DataTable lines = AddTable(info, null, "OrderID:Int32|LineNo:Int16|ItemID:Int32|ItemName|ItemDesc|OpenQty:Decimal|UM|" + (sales ? "Picked" : "Scanned") + ":Double");
            DataTable pickPath = sales ? AddTable(info, null, "ItemID:Int32|BinID:Int32|HasLotSer:Boolean|ItemName") : null;
            DataTable items = AddTable(info, null, "NCItemInventoryID:Int32|FullName|Name|UPC|MftgPartNumber|HasLotSer:Int32|BinID:Int32");
            DataTable bins = AddTable(info, null, "BinID:Int32|BinName|FriendlyName|LocID:Int32|LocLocation|" + (sales ? "IsDefaut" : "IsDefault") + ":Int32");
            DataTable available = sales ? AddTable(info, null, "ItemID:Int32|BinID:Int32|LotSer|Qty:Decimal") : null;

            foreach (DataRow order in orders)
            {
                DataRow location = Find("Locations", "LocID = " + order["LocationID"]);
                headers.Rows.Add(order["OrderID"], order[partyColumn], order["LocationID"], location["LocLocation"], order["LastModified"]);
                if (bins.Select("LocID = " + order["LocationID"]).Length == 0)
                    foreach (DataRow bin in Select("Bins", "LocID = " + order["LocationID"], "PickOrder"))
                        bins.Rows.Add(bin["BinID"], bin["BinName"], location["LocLocation"] + " " + bin["BinName"],
                            bin["LocID"], location["LocLocation"], bin["IsDefault"]);
                foreach (DataRow line in Select(lineTable, "OpenQty > 0 AND OrderID = " + order["OrderID"], "LineNo"))
                {
                    DataRow item = Item(line["ItemID"]);
                    lines.Rows.Add(line["OrderID"], line["LineNo"], line["ItemID"], item["FullName"], item["ItemDesc"],
                        line["OpenQty"], UnitName(item), 0);
                    AddOnce(items, item, "ItemID|FullName|Name|UPC|MPN|HasLotSer|BinID");
                }
            }
            if (!sales)
                return info;

            foreach (DataRow bin in bins.Rows)
            {
                foreach (DataRow item in items.Rows)
                {
                    DataRow[] stock = Select("Stock", string.Format("Qty > 0 AND ItemID = {0} AND BinID = {1}", item["NCItemInventoryID"], bin["BinID"]), "LotSer");
                    foreach (DataRow row in stock)
                        available.Rows.Add(row["ItemID"], row["BinID"], row["LotSer"], row["Qty"]);
                    if (stock.Length > 0)
                        pickPath.Rows.Add(item["NCItemInventoryID"], bin["BinID"], item["HasLotSer"].Equals(1), item["FullName"]);
                }
            }
            foreach (DataRow item in items.Rows)
                if (pickPath.Select("ItemID = " + item["NCItemInventoryID"]).Length == 0)
                    pickPath.Rows.Add(item["NCItemInventoryID"], DBNull.Value, item["HasLotSer"].Equals(1), item["FullName"]);
            return info;
        }

        /// <summary>
        /// Applies the scanned (sign 1) or picked (sign -1) quantities of each order of the table:
        /// the stock at (ItemID, BinID, LotSer) changes, the lines' open quantities go down, the
        /// order gets a new LastModified and a document number, and closes when nothing is open.
        /// An order is refused whole: not open, changed since it was loaded (unless
        /// submitEvenIfModified), an unknown line or bin, or a pick beyond the stock.
        /// </summary>
        private POScanRet[] SubmitOrders(LoginInfo loginInfo, DataTable rows, bool submitEvenIfModified,
            string orderTable, string lineTable, string qtyColumn, int sign, string modifiedError)
        {
            string loginError = null;
            try
            {
                CheckLogin(loginInfo);
            }
            catch (Exception)
            {
                loginError = "USER_LOGGED_IN";
            }

            List<POScanRet> results = new List<POScanRet>();
            foreach (IGrouping<int, DataRow> orderRows in rows.Rows.Cast<DataRow>()
                .Where(row => row.RowState != DataRowState.Deleted).GroupBy(row => Convert.ToInt32(row["OrderID"])))
            {
                DataRow order = Find(orderTable, "IsClosed = false AND OrderID = " + orderRows.Key);
                string error = loginError;
                if (error == null && order == null)
                    error = string.Format("Order {0} is not open.", orderRows.Key);
                else if (error == null && !submitEvenIfModified && !order["LastModified"].Equals(orderRows.First()["OrderLastModified"]))
                    error = modifiedError;
                foreach (DataRow row in orderRows)
                {
                    if (error == null && Find(lineTable, string.Format("OrderID = {0} AND LineNo = {1} AND ItemID = {2}", row["OrderID"], row["LineNo"], row["ItemID"])) == null)
                        error = string.Format("Order {0} has no line {1} of item {2}.", row["OrderID"], row["LineNo"], row["ItemID"]);
                    else if (error == null && Find("Bins", "BinID = " + row["BinID"]) == null)
                        error = string.Format("Bin {0} does not exist.", row["BinID"]);
                }
                if (error == null && sign < 0 && !AllowNegativeInventory())
                {
                    foreach (var picked in orderRows.GroupBy(row => StockRow(row["ItemID"], row["BinID"], row["LotSer"])))
                        if (picked.Sum(row => Convert.ToDecimal(row[qtyColumn])) > (decimal)picked.Key["Qty"])
                            error = string.Format("Only {0} of item {1} in bin {2}.", picked.Key["Qty"], picked.Key["ItemID"], picked.Key["BinID"]);
                }
                if (error != null)
                {
                    results.Add(new POScanRet { PONo = orderRows.Key, ErrorMsg = error });
                    continue;
                }

                foreach (DataRow row in orderRows)
                {
                    decimal qty = Convert.ToDecimal(row[qtyColumn]);
                    DataRow stock = StockRow(row["ItemID"], row["BinID"], row["LotSer"]);
                    stock["Qty"] = (decimal)stock["Qty"] + sign * qty;
                    DataRow line = Find(lineTable, string.Format("OrderID = {0} AND LineNo = {1}", row["OrderID"], row["LineNo"]));
                    line["OpenQty"] = Math.Max(0, (decimal)line["OpenQty"] - qty);
                }
                order["LastModified"] = DateTime.Now;
                order["IsClosed"] = Select(lineTable, "OpenQty > 0 AND OrderID = " + orderRows.Key).Length == 0;
                results.Add(new POScanRet { PONo = orderRows.Key, RDNo = ++lastDocumentNo, ErrorMsg = string.Empty });
            }
            return results.ToArray();
        }

        /// <summary>
        /// Applies one pending adjustment to the stock; returns why it was refused, or null. Ids
        /// of 0 are resolved by name. ADD and DEDUCT change the "from" bin; the moves take Qty
        /// (the *_ALL types: all stock) from the "from" bin to the "to" bin.
        /// </summary>
        private string Adjust(DataRow adjustment)
        {
            string type = adjustment["Type"].ToString();
            int number;
            if (int.TryParse(type, out number))
                type = AdjustmentTypes[number];
            bool addOrDeduct = type == "ADD" || type == "DEDUCT";
            DataRow from = FindBin(adjustment["FromBinId"], adjustment["LocIdFrom"], adjustment["FromBinName"]);
            DataRow to = addOrDeduct ? from : FindBin(adjustment["ToBinId"], adjustment["LocIdTo"], adjustment["ToBinName"]);
            if (from == null || to == null)
                return string.Format("Bin {0} was not found.", from == null ? adjustment["FromBinName"] : adjustment["ToBinName"]);

            if (type.EndsWith("_ALL"))
            {
                foreach (DataRow stock in Select("Stock", "Qty <> 0 AND BinID = " + from["BinID"]))
                {
                    decimal all = (decimal)stock["Qty"];
                    stock["Qty"] = 0m;
                    DataRow target = StockRow(stock["ItemID"], to["BinID"], stock["LotSer"]);
                    target["Qty"] = (decimal)target["Qty"] + all;
                }
                return null;
            }

            DataRow item = Convert.ToInt32(adjustment["ItemId"]) > 0 ? Item(adjustment["ItemId"]) :
                Find("Items", string.Format("FullName = {0} OR Name = {0} OR UPC = {0} OR MPN = {0}", Quote(adjustment["ItemName"])));
            if (item == null)
                return string.Format("Item {0} was not found.", adjustment["ItemName"]);
            // The quantity that leaves the "from" bin; ADD brings it in instead.
            decimal qty = Convert.ToDecimal(adjustment["Qty"]) * (type == "ADD" ? -1 : 1);
            DataRow source = StockRow(item["ItemID"], from["BinID"], adjustment["LotSer"]);
            if (qty > (decimal)source["Qty"] && !AllowNegativeInventory())
                return string.Format("Only {0} of {1} in bin {2}.", source["Qty"], item["FullName"], from["BinName"]);
            source["Qty"] = (decimal)source["Qty"] - qty;
            if (!addOrDeduct)
            {
                DataRow target = StockRow(item["ItemID"], to["BinID"], adjustment["LotSer"]);
                target["Qty"] = (decimal)target["Qty"] + qty;
            }
            return null;
        }

        private bool AllowNegativeInventory()
        {
            return data.Tables["CompanyPreferences"].Rows[0]["AllowNegativeInventory"].Equals(1);
        }

        #endregion

        #region Data

        /// <summary>
        /// Adds a table; columns are "Name:Type|..." (a System type, String when none). Without a
        /// name it is named as SqlDataAdapter.Fill names a procedure's results: Table, Table1...
        /// </summary>
        private static DataTable AddTable(DataSet dataSet, string name, string columns)
        {
            DataTable table = dataSet.Tables.Add(name ?? (dataSet.Tables.Count == 0 ? "Table" : "Table" + dataSet.Tables.Count));
            foreach (string column in columns.Split('|'))
            {
                string[] nameAndType = column.Split(':');
                table.Columns.Add(nameAndType[0], nameAndType.Length == 1 ? typeof(string) : Type.GetType("System." + nameAndType[1]));
            }
            return table;
        }

        /// <summary>
        /// Adds the named columns of a row to a reply table, unless it has a row with that id
        /// (the first column) already.
        /// </summary>
        private static void AddOnce(DataTable table, DataRow source, string columns)
        {
            object[] values = columns.Split('|').Select(column => source[column]).ToArray();
            if (table.Select(table.Columns[0].ColumnName + " = " + values[0]).Length == 0)
                table.Rows.Add(values);
        }

        private DataRow[] Select(string table, string filter, string sort = "")
        {
            return data.Tables[table].Select(filter, sort);
        }

        private DataRow Find(string table, string filter)
        {
            return Select(table, filter).FirstOrDefault();
        }

        private DataRow Item(object itemId)
        {
            return Find("Items", "ItemID = " + itemId);
        }

        private DataRow FindBin(object binId, object locationId, object binName)
        {
            return Convert.ToInt32(binId) > 0 ? Find("Bins", "BinID = " + binId) :
                Find("Bins", string.Format("LocID = {0} AND BinName = {1}", locationId, Quote(binName)));
        }

        /// <summary>
        /// The stock row of an item, bin and lot/serial number; added with 0 when there is none.
        /// </summary>
        private DataRow StockRow(object itemId, object binId, object lotSer)
        {
            DataRow stock = Find("Stock", string.Format("ItemID = {0} AND BinID = {1} AND LotSer = {2}", itemId, binId, Quote(lotSer)));
            return stock ?? data.Tables["Stock"].Rows.Add(itemId, binId, Convert.ToString(lotSer), 0m);
        }

        private object UnitName(DataRow item)
        {
            return Find("UnitsOfMeasure", "UOMID = " + item["UOMID"])["UOMShort"];
        }

        /// <summary>
        /// A text value for a filter. Text comparisons of the data ignore case.
        /// </summary>
        private static string Quote(object text)
        {
            return "'" + Convert.ToString(text).Replace("'", "''") + "'";
        }

        private static bool Same(object value, string text)
        {
            return string.Equals(Convert.ToString(value), text, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
