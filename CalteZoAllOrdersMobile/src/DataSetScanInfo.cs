using System.Data;

namespace CalteZo.AllOrdersMobile
{
    /// <summary>
    /// The scans made on the loaded purchase orders, one row per AddScan, until they are
    /// submitted. VendorName, ItemName, BinName and UM are only shown.
    /// </summary>
    public class DataSetScanInfo : DataSet
    {
        public DataSetScanInfo()
        {
            DataSetName = "DataSetScanInfo";
            Scans = new ScansDataTable();
            Scans.Columns.Add("OrderID", typeof(int));
            Scans.Columns.Add("VendorName", typeof(string));
            Scans.Columns.Add("LineNo", typeof(int));
            Scans.Columns.Add("ItemID", typeof(int));
            Scans.Columns.Add("ItemName", typeof(string));
            Scans.Columns.Add("BinID", typeof(int));
            Scans.Columns.Add("BinName", typeof(string));
            Scans.Columns.Add("LotSer", typeof(string));
            Scans.Columns.Add("QtyScanned", typeof(double));
            Scans.Columns.Add("UM", typeof(string));
            Tables.Add(Scans);
        }

        public ScansDataTable Scans { get; private set; }

        public class ScansDataTable : DataTable
        {
            public ScansDataTable() : base("Scans") { }

            public int Count
            {
                get { return Rows.Count; }
            }
        }
    }
}
