using System;
using System.Data;
using System.IO;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Classes;

namespace CalteZo.AllOrdersMobile
{
    /// <summary>
    /// What the screens share: the settings, the web service and the login, the loaded orders or
    /// count with the binding sources over their tables, the picks, scans and counts made so far,
    /// and the helpers that read and change them.
    /// </summary>
    public static class AppContext
    {
        #region State
        public static FormMain FormMainReference { get; set; }
        public static Settings Settings { get; private set; } = Settings.Load();
        public static Classes.Action CurrentAction { get; set; }
        /// <summary>
        /// Set by the login screen, which also gives it its Url.
        /// </summary>
        public static AOWebServices WSProxy { get; set; }
        public static LoginInfo LoginInfo { get; set; }
        public static DataSet UserRoles { get; set; }
        public static CompanyPreferenceContainer CompanyPreferences { get; set; } = new CompanyPreferenceContainer();

        public const string DSSOInfo_LinesTable = "Table1";
        public const string DSSOInfo_ItemsTable = "Table3";

        public static readonly SoundPlayer Beep = new SoundPlayer(new MemoryStream(Properties.Resources.NCbeep));
        public static readonly SoundPlayer Warn = new SoundPlayer(new MemoryStream(Properties.Resources.NCwarn));

        /// <summary>
        /// The folder of the executable, where the settings file and the SavedData folder are kept.
        /// </summary>
        internal static string ProgramFolder
        {
            get { return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath); }
        }

        static AppContext()
        {
            DSCounts = new DataSetCountInfo();
        }

        private static Controls.UserControlPickItems userControlPickItems;
        private static DataSet userControlPickItemsOrders;
        /// <summary>
        /// The pick screen, built on the current order when first shown, and again for other
        /// sales orders or when another order was chosen than the one whose line it shows.
        /// </summary>
        public static Controls.UserControlPickItems UserControlPickItems
        {
            get
            {
                DataRowView line = BindingSourceOrderLineItems.Current as DataRowView;
                if (userControlPickItems == null || userControlPickItemsOrders != DSSalesOrderInfo ||
                    line == null || !line["OrderID"].Equals(((DataRowView)BindingSourceOrders.Current)["OrderID"]))
                {
                    userControlPickItems = new Controls.UserControlPickItems() { Dock = DockStyle.Fill };
                    userControlPickItemsOrders = DSSalesOrderInfo;
                }
                return userControlPickItems;
            }
        }
        #endregion

        #region Binding Sources
        // The setters of the data sets bind these. The screens filter and move them, and read
        // their Current rows.
        public static readonly BindingSource BindingSourceOrders = new BindingSource();
        public static readonly BindingSource BindingSourceOrderLineItems = new BindingSource();
        public static readonly BindingSource BindingSourceItems = new BindingSource();
        public static readonly BindingSource BindingSourceBins = new BindingSource();
        public static readonly BindingSource BindingSourcePickPathBins = new BindingSource();
        public static readonly BindingSource BindingSourceAvailable = new BindingSource();
        public static readonly BindingSource BindingSourceCounts = new BindingSource();
        public static readonly BindingSource BindingSourceCountItems = new BindingSource();
        public static readonly BindingSource BindingSourceCountInfoItems = new BindingSource();

        private static void Bind(BindingSource source, DataSet data, string tableName)
        {
            source.Filter = null;
            source.DataSource = data;
            source.DataMember = tableName;
            // New data starts on its first row: the grid of an earlier order list stays bound
            // and would move it to the row chosen there.
            source.Position = 0;
        }

        private static void AddColumn(DataTable table, string columnName, string expression)
        {
            if (!table.Columns.Contains(columnName))
                table.Columns.Add(columnName, typeof(double), expression);
        }
        #endregion

        #region Data Sets
        private static DataSet dsSalesOrderInfo;
        /// <summary>
        /// The loaded sales orders: "Table" orders, "Table1" lines, "Table2" pick-path bins,
        /// "Table3" items, "Table4" bins and "Table5" available stock (Qty by ItemID, BinID and
        /// LotSer). The lines get a Picked column for the line list.
        /// </summary>
        public static DataSet DSSalesOrderInfo
        {
            get { return dsSalesOrderInfo; }
            set
            {
                dsSalesOrderInfo = value;
                AddColumn(value.Tables[DSSOInfo_LinesTable], "Picked", null);
                Bind(BindingSourceOrders, value, "Table");
                Bind(BindingSourceOrderLineItems, value, DSSOInfo_LinesTable);
                Bind(BindingSourcePickPathBins, value, "Table2");
                Bind(BindingSourceItems, value, DSSOInfo_ItemsTable);
                Bind(BindingSourceBins, value, "Table4");
                Bind(BindingSourceAvailable, value, "Table5");
            }
        }

        private static DataSet dsPurchaseOrderInfo;
        /// <summary>
        /// The loaded purchase orders: "Table" orders, "Table1" lines, "Table2" items and "Table3"
        /// bins. The lines get a Scanned column for the line list.
        /// </summary>
        public static DataSet DSPurchaseOrderInfo
        {
            get { return dsPurchaseOrderInfo; }
            set
            {
                dsPurchaseOrderInfo = value;
                AddColumn(value.Tables["Table1"], "Scanned", null);
                Bind(BindingSourceOrders, value, "Table");
                Bind(BindingSourceOrderLineItems, value, "Table1");
                Bind(BindingSourceItems, value, "Table2");
                Bind(BindingSourceBins, value, "Table3");
            }
        }

        private static DataSet dsCountInfo;
        /// <summary>
        /// The loaded count, or null when the server found none: "Table" the count, "Table1" its
        /// lines, "Table2" items and "Table3" bins. The lines get a Difference column, the new
        /// quantity less the current one.
        /// </summary>
        public static DataSet DSCountInfo
        {
            get { return dsCountInfo; }
            set
            {
                dsCountInfo = value;
                if (value == null)
                    return;
                AddColumn(value.Tables["Table1"], "Difference", "CntINewQty - CntICurrentQty");
                Bind(BindingSourceCounts, value, "Table");
                Bind(BindingSourceCountItems, value, "Table1");
            }
        }

        private static DataSetCountInfo dsCounts;
        public static DataSetCountInfo DSCounts
        {
            get { return dsCounts; }
            set
            {
                dsCounts = value;
                BindingSourceCountInfoItems.DataSource = value.CountItems;
            }
        }

        public static DataSetPickInfo DSPickInfo { get; set; } = new DataSetPickInfo();
        public static DataSetScanInfo DSScanInfo { get; set; } = new DataSetScanInfo();
        #endregion

        #region Quantities
        // Each sums a column over the rows that match a row filter; an empty filter takes every
        // row. Deleted rows are left out, and the shared views and binding sources keep their
        // filters.
        public static double GetPickedQuantity(string rowFilter)
        {
            return Sum(DSPickInfo.Picks, "QtyPicked", rowFilter);
        }

        public static double GetRequiredQuantity(string rowFilter)
        {
            return Sum(DSSalesOrderInfo.Tables[DSSOInfo_LinesTable], "OpenQty", rowFilter);
        }

        public static double GetAvailableQuantity(string rowFilter)
        {
            return Sum(DSSalesOrderInfo.Tables["Table5"], "Qty", rowFilter);
        }

        public static double GetScannedQuantity(string rowFilter)
        {
            return Sum(DSScanInfo.Scans, "QtyScanned", rowFilter);
        }

        public static double GetOrderedQuantity(string rowFilter)
        {
            return Sum(DSPurchaseOrderInfo.Tables["Table1"], "OpenQty", rowFilter);
        }

        /// <summary>
        /// Each value is converted on its own, since OpenQty may come as text such as "5.00000000".
        /// </summary>
        private static double Sum(DataTable table, string columnName, string rowFilter)
        {
            double sum = 0;
            foreach (DataRow row in table.Select(rowFilter))
                sum += Convert.ToDouble(row[columnName]);
            return sum;
        }
        #endregion

        #region Picks and Scans
        /// <summary>
        /// Records a pick of an order line from a bin. It is refused, with a message, when the bin
        /// holds less of that item and lot than is then picked from it, unless negative inventory
        /// is allowed, or when DenyMoreThanOrdered is set and the line would be picked beyond its
        /// open quantity.
        /// </summary>
        public static bool AddPick(int orderId, int lineNo, int itemId, double qty, int binId, string lotSer)
        {
            string stock = string.Format("ItemID = {0} and BinID = {1} and LotSer = '{2}'", itemId, binId, lotSer.Replace("'", "''"));
            if (GetAvailableQuantity(stock) < GetPickedQuantity(stock) + qty && CompanyPreferences.AllowNegativeInventory != 1)
            {
                MessageBox.Show("Unable to pick! Neg. Inv. is not allowed!");
                return false;
            }
            string line = string.Format("OrderID = {0} and LineNo = {1}", orderId, lineNo);
            if (CompanyPreferences.DenyMoreThanOrdered == 1 && GetRequiredQuantity(line) < GetPickedQuantity(line) + qty)
            {
                MessageBox.Show("Unable to pick more than ordered!");
                return false;
            }
            DataRow orderLine = DSSalesOrderInfo.Tables[DSSOInfo_LinesTable].Select(line)[0];
            DSPickInfo.Picks.Rows.Add(orderId,
                DSSalesOrderInfo.Tables["Table"].Select("OrderID = " + orderId)[0]["CustomerName"],
                lineNo, itemId, orderLine["ItemName"], binId,
                DSSalesOrderInfo.Tables["Table4"].Select("BinID = " + binId)[0]["BinName"],
                lotSer, qty, orderLine["UM"]);
            return true;
        }

        /// <summary>
        /// Records a scan of a purchase order line into a bin. When DenyReceivingMoreThanOrdered
        /// is set, a scan beyond the line's open quantity is refused with a message.
        /// </summary>
        public static bool AddScan(int orderId, int lineNo, int itemId, double qty, int binId, string lotSer)
        {
            string line = string.Format("OrderID = {0} and LineNo = {1}", orderId, lineNo);
            if (CompanyPreferences.DenyReceivingMoreThanOrdered == 1 && GetOrderedQuantity(line) < GetScannedQuantity(line) + qty)
            {
                MessageBox.Show("Unable to receive more than ordered!");
                return false;
            }
            DataRow orderLine = DSPurchaseOrderInfo.Tables["Table1"].Select(line)[0];
            DSScanInfo.Scans.Rows.Add(orderId,
                DSPurchaseOrderInfo.Tables["Table"].Select("OrderID = " + orderId)[0]["VendorName"],
                lineNo, itemId, orderLine["ItemName"], binId,
                DSPurchaseOrderInfo.Tables["Table3"].Select("BinID = " + binId)[0]["BinName"],
                lotSer, qty, orderLine["UM"]);
            return true;
        }
        #endregion

        #region Items and Bins
        /// <summary>
        /// The NCItemInventoryID of the item whose FullName, Name, UPC or MftgPartNumber is the
        /// text, among the items of the action's data set; 0 when none is.
        /// </summary>
        public static int GetItemID(string text, Classes.Action action)
        {
            DataTable items;
            if (action == Classes.Action.Ship)
                items = DSSalesOrderInfo.Tables[DSSOInfo_ItemsTable];
            else if (action == Classes.Action.Receive)
                items = DSPurchaseOrderInfo.Tables["Table2"];
            else
                items = DSCountInfo.Tables["Table2"];

            foreach (string columnName in new string[] { "FullName", "Name", "UPC", "MftgPartNumber" })
            {
                if (items.Columns.Contains(columnName))
                {
                    DataRow[] rows = items.Select(string.Format("[{0}] = '{1}'", columnName, text.Trim().Replace("'", "''")));
                    if (rows.Length > 0)
                        return Convert.ToInt32(rows[0]["NCItemInventoryID"]);
                }
            }
            return 0;
        }

        /// <summary>
        /// Whether the text names an item of the loaded count. Unknown text is reported.
        /// </summary>
        public static bool ValidateItem(string text)
        {
            if (GetItemID(text, Classes.Action.Count) != 0)
                return true;
            if (text.Trim() != string.Empty)
                MessageBox.Show("Invalid item!");
            return false;
        }

        /// <summary>
        /// The bins of the count while counting, otherwise those of the purchase orders.
        /// </summary>
        private static DataTable Bins
        {
            get { return (CurrentAction == Classes.Action.Count ? DSCountInfo : DSPurchaseOrderInfo).Tables["Table3"]; }
        }

        /// <summary>
        /// Whether the text names a bin. Unknown text is reported.
        /// </summary>
        public static bool ValidateBin(string binText)
        {
            if (GetBinID(binText) != 0)
                return true;
            if (binText.Trim() != string.Empty)
                MessageBox.Show("Invalid bin!");
            return false;
        }

        /// <summary>
        /// Whether the bin lies in the location, such as the order's. A bin elsewhere is reported.
        /// </summary>
        public static bool ValidateBin(int binId, int locationId)
        {
            if (Bins.Select(string.Format("BinID = {0} and LocID = {1}", binId, locationId)).Length > 0)
                return true;
            MessageBox.Show("The bin is not in the order's location!");
            return false;
        }

        /// <summary>
        /// The BinID of the bin with that name; 0 when there is none.
        /// </summary>
        public static int GetBinID(string binText)
        {
            DataRow[] rows = Bins.Select(string.Format("BinName = '{0}'", binText.Trim().Replace("'", "''")));
            return rows.Length > 0 ? Convert.ToInt32(rows[0]["BinID"]) : 0;
        }
        #endregion

        #region Scanning
        private const char GroupSeparator = '\x1D';

        /// <summary>
        /// Splits a GS1 barcode into the item (AI 01 or 02, the GTIN), the lot (10) or serial
        /// (21), the expiry date (17, YYMMDD) and the quantity (30 or 37; 1 when absent). It reads
        /// the scanned form, where a GS character ends each field of variable length, and the
        /// printed form "(01)...(10)...". Any other code, or one without an item, gives false.
        /// </summary>
        public static bool ScanSplit(string barcode, ref string item, ref string lot, ref string expiry, ref double qty)
        {
            string code = barcode.Replace(")", "").Replace('(', GroupSeparator).TrimStart(GroupSeparator);
            item = string.Empty;
            qty = 1;
            int position = 0;
            while (position < code.Length)
            {
                if (position + 2 > code.Length)
                    return false;
                string ai = code.Substring(position, 2);
                position += 2;
                int length = (ai == "01" || ai == "02") ? 14 : (ai == "17" ? 6 : code.IndexOf(GroupSeparator, position) - position);
                if (length < 0)
                    length = code.Length - position;
                if (position + length > code.Length)
                    return false;
                string value = code.Substring(position, length);
                position += length;
                if (position < code.Length && code[position] == GroupSeparator)
                    position++;

                switch (ai)
                {
                    case "01":
                    case "02":
                        item = value;
                        break;
                    case "10":
                    case "21":
                        lot = value;
                        break;
                    case "17":
                        expiry = value;
                        break;
                    case "30":
                    case "37":
                        if (!double.TryParse(value, out qty))
                            return false;
                        break;
                    default:
                        return false;
                }
            }
            return item != string.Empty;
        }

        /// <summary>
        /// Whether the scan is the current line's item, in the field that Settings.AutoFill
        /// names: 1 UPC, 2 MftgPartNumber, 3 FullName, 4 Name. Case and outer spaces are ignored.
        /// </summary>
        public static bool compareAutoFill(string scanned)
        {
            DataRowView line = (DataRowView)BindingSourceOrderLineItems.Current;
            DataRow item = DSSalesOrderInfo.Tables[DSSOInfo_ItemsTable].Select("NCItemInventoryID = " + line["ItemID"])[0];
            string[] columnNames = { null, "UPC", "MftgPartNumber", "FullName", "Name" };
            return string.Compare(scanned.Trim(), item[columnNames[Settings.AutoFill]].ToString().Trim(), true) == 0;
        }

        public static bool IsNumeric(string text)
        {
            double value;
            return double.TryParse(text, out value);
        }

        /// <summary>
        /// The child of the container that follows the control in tab order, wrapping from the
        /// last to the first. Every caller passes false for the flag and means the next control.
        /// </summary>
        public static Control GetNextControl(Control ctl, bool flag, Control container)
        {
            Control next = null;
            Control first = null;
            foreach (Control child in container.Controls)
            {
                if (first == null || TabOrder(child) < TabOrder(first))
                    first = child;
                if (TabOrder(child) > TabOrder(ctl) && (next == null || TabOrder(child) < TabOrder(next)))
                    next = child;
            }
            return next ?? first;
        }

        /// <summary>
        /// The TabIndex, with the place among the siblings to order equal indexes.
        /// </summary>
        private static long TabOrder(Control ctl)
        {
            return ((long)ctl.TabIndex << 16) + ctl.Parent.Controls.GetChildIndex(ctl);
        }
        #endregion

        #region Messages
        public static string GetUserLoggedInError()
        {
            return "This user has logged in on another device. Please log in again.";
        }

        public static string GetApplicationName()
        {
            return "AllOrders Mobile";
        }
        #endregion

        #region Saved Data
        public static void SaveSettings()
        {
            Settings.Save();
        }

        private static string SavedDataFolder
        {
            get { return ProgramFolder + "\\SavedData"; }
        }

        /// <summary>
        /// Writes the schema and the data of the action's data sets to the SavedData folder, where
        /// FormMain.LoadFromDisk reads them on the next start, and sets SavedAction.
        /// </summary>
        public static void SaveToDisk(Classes.Action action)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Directory.CreateDirectory(SavedDataFolder);
                if (action == Classes.Action.Ship)
                {
                    Write(DSSalesOrderInfo, "ShippingInfo");
                    Write(DSPickInfo, "Picked");
                }
                else if (action == Classes.Action.Receive)
                {
                    Write(DSPurchaseOrderInfo, "ReceiveInfo");
                    Write(DSScanInfo, "Received");
                }
                else
                {
                    Write(DSCountInfo, "CountInfo");
                    Write(DSCounts, "Counted");
                }
                Settings.SavedAction = (short)action;
                MessageBox.Show("Data saved to disk!");
            }
            catch (Exception ex)
            {
                Logging.LogException(ex);
                MessageBox.Show("Could not save to disk! " + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private static void Write(DataSet data, string name)
        {
            data.WriteXmlSchema(SavedDataFolder + "\\" + name + "Schema.xsd");
            data.WriteXml(SavedDataFolder + "\\" + name + ".xml");
        }

        /// <summary>
        /// Removes the saved work once it is submitted.
        /// </summary>
        public static void ClearDiskData()
        {
            if (Directory.Exists(SavedDataFolder))
                Directory.Delete(SavedDataFolder, true);
            Settings.SavedAction = -1;
        }
        #endregion
    }
}
