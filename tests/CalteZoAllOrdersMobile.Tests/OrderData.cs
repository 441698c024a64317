/*
 * Builds DataSets in the table layout that the order and count code reads from the server, for
 * tests that need orders without calling it. Tables are named by position, Table, Table1, Table2
 * and so on, and the Table helper takes its columns as alternating name and type arguments. Each
 * method returns a new set, so a test may change it freely. Ids line up across tables: an item id
 * in the order lines matches its inventory, item-bin and quantity rows.
 */
using System;
using System.Data;

namespace CalteZoAllOrdersMobile.Tests
{
    /// <summary>
    /// Order and count data sets shaped like the server's.
    /// </summary>
    internal static class OrderData
    {
        /// <summary>
        /// Adds the next table, named Table if the set is empty and otherwise Table plus the number
        /// of tables already present: the third table added becomes Table2.
        /// </summary>
        private static DataTable Table(DataSet data, params object[] columns)
        {
            DataTable table = data.Tables.Add("Table" + (data.Tables.Count == 0 ? "" : data.Tables.Count.ToString()));
            // Arguments are read two at a time, a name and then its Type, so their count must be
            // even.
            for (int i = 0; i < columns.Length; i += 2)
                table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            return table;
        }

        /// <summary>
        /// Orders 1 and 2 at location 7. Item 10 "WIDGET" (UPC 00012345678905) is open 10 on order
        /// 1 and 5 on order 2; item 20 "GADGET" is open 3 on order 1. Bin 100 "A-1" holds 5 of
        /// item 10 without lot, and 2 of item 20 in lot "L1".
        /// </summary>
        public static DataSet SalesOrders()
        {
            DataSet data = new DataSet("NewDataSet");
            Table(data, "OrderID", typeof(int), "CustomerName", typeof(string), "LocationID", typeof(int), "LocationName", typeof(string), "LastModified", typeof(DateTime));
            Table(data, "OrderID", typeof(int), "LineNo", typeof(short), "ItemID", typeof(int), "OpenQty", typeof(decimal), "UM", typeof(string), "ItemName", typeof(string), "ItemDesc", typeof(string));
            // BinID is a string in this table and in Table3 but an int in Table4 and Table5, so
            // the same bin appears as the text 100 in one place and the number 100 in another.
            Table(data, "ItemID", typeof(int), "BinID", typeof(string), "HasLotSer", typeof(bool), "ItemName", typeof(string));
            Table(data, "NCItemInventoryID", typeof(int), "FullName", typeof(string), "Name", typeof(string), "UPC", typeof(string), "MftgPartNumber", typeof(string), "HasLotSer", typeof(int), "BinID", typeof(string));
            // In this set the default-bin column is named IsDefaut, while PurchaseOrders uses
            // IsDefault, so code reading it must use the spelling of the set at hand.
            Table(data, "BinID", typeof(int), "BinName", typeof(string), "FriendlyName", typeof(string), "LocID", typeof(int), "LocLocation", typeof(string), "IsDefaut", typeof(int));
            Table(data, "ItemID", typeof(int), "BinID", typeof(int), "LotSer", typeof(string), "Qty", typeof(decimal));
            data.Tables["Table"].Rows.Add(1, "Acme", 7, "Main", new DateTime(2024, 1, 2));
            data.Tables["Table"].Rows.Add(2, "Bolt", 7, "Main", new DateTime(2024, 1, 3));
            // LineNo values are passed as short to match the column's Int16 type.
            data.Tables["Table1"].Rows.Add(1, (short)1, 10, 10m, "EA", "WIDGET", "Widget");
            data.Tables["Table1"].Rows.Add(1, (short)2, 20, 3m, "EA", "GADGET", "Gadget");
            data.Tables["Table1"].Rows.Add(2, (short)1, 10, 5m, "EA", "WIDGET", "Widget");
            data.Tables["Table2"].Rows.Add(10, "100", false, "WIDGET");
            data.Tables["Table2"].Rows.Add(20, "100", true, "GADGET");
            // HasLotSer is 0 or 1 in this table but a bool in Table2; item 20 is the item with
            // lots in both.
            data.Tables["Table3"].Rows.Add(10, "WIDGET", "Widget", "00012345678905", "W-1", 0, "100");
            data.Tables["Table3"].Rows.Add(20, "GADGET", "Gadget", "00012345678912", "G-1", 1, "100");
            data.Tables["Table4"].Rows.Add(100, "A-1", "Main A-1", 7, "Main", 1);
            // Item 10's lot is an empty string rather than DBNull, while item 20's 2 units are in
            // lot L1.
            data.Tables["Table5"].Rows.Add(10, 100, "", 5m);
            data.Tables["Table5"].Rows.Add(20, 100, "L1", 2m);
            return data;
        }

        /// <summary>
        /// Purchase orders 5 and 6 at location 7, both with item 10, open 8 and 4; bin 100 "A-1".
        /// </summary>
        public static DataSet PurchaseOrders()
        {
            DataSet data = new DataSet("NewDataSet");
            Table(data, "OrderID", typeof(int), "VendorName", typeof(string), "LocationID", typeof(int), "LocationName", typeof(string), "LastModified", typeof(DateTime));
            Table(data, "OrderID", typeof(int), "LineNo", typeof(short), "ItemID", typeof(int), "OpenQty", typeof(decimal), "UM", typeof(string), "ItemName", typeof(string), "ItemDesc", typeof(string));
            // Purchase orders carry no item-bin or quantity table, so inventory is Table2 and bins
            // Table3, one position earlier than in SalesOrders.
            Table(data, "NCItemInventoryID", typeof(int), "FullName", typeof(string), "Name", typeof(string), "UPC", typeof(string), "MftgPartNumber", typeof(string), "HasLotSer", typeof(int), "BinID", typeof(string));
            Table(data, "BinID", typeof(int), "BinName", typeof(string), "LocID", typeof(int), "LocLocation", typeof(string), "IsDefault", typeof(int));
            data.Tables["Table"].Rows.Add(5, "Parts Inc", 7, "Main", new DateTime(2024, 2, 1));
            data.Tables["Table"].Rows.Add(6, "Tools Ltd", 7, "Main", new DateTime(2024, 2, 2));
            data.Tables["Table1"].Rows.Add(5, (short)1, 10, 8m, "EA", "WIDGET", "Widget");
            data.Tables["Table1"].Rows.Add(6, (short)1, 10, 4m, "EA", "WIDGET", "Widget");
            data.Tables["Table2"].Rows.Add(10, "WIDGET", "Widget", "00012345678905", "W-1", 0, "100");
            data.Tables["Table3"].Rows.Add(100, "A-1", 7, "Main", 1);
            return data;
        }

        /// <summary>
        /// Count 3 at "Main": line 31 item 10 in bin 100, current 6, not counted yet.
        /// </summary>
        public static DataSet Count()
        {
            DataSet data = new DataSet("NewDataSet");
            // Unlike the text header returned by the service in CountTests, DocNo is an int here.
            Table(data, "DocNo", typeof(int), "Location", typeof(string));
            Table(data, "CIID", typeof(int), "ItemID", typeof(int), "BinID", typeof(int), "LotSer", typeof(string), "ItemName", typeof(string), "ItemDesc", typeof(string), "BinName", typeof(string), "CntICurrentQty", typeof(decimal), "CntINewQty", typeof(decimal), "UOMShort", typeof(string));
            Table(data, "NCItemInventoryID", typeof(int), "FullName", typeof(string));
            Table(data, "BinID", typeof(int), "BinName", typeof(string));
            data.Tables["Table"].Rows.Add(3, "Main");
            // A DBNull in CntINewQty marks the line as not counted yet, beside a current quantity
            // of 6.
            data.Tables["Table1"].Rows.Add(31, 10, 100, "", "WIDGET", "Widget", "A-1", 6m, DBNull.Value, "EA");
            data.Tables["Table2"].Rows.Add(10, "WIDGET");
            data.Tables["Table3"].Rows.Add(100, "A-1");
            return data;
        }
    }
}
