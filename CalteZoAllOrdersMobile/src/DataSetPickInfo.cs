using System.Data;

namespace CalteZo.AllOrdersMobile
{
    /// <summary>
    /// The picks made on the loaded sales orders, one row per AddPick, until they are submitted.
    /// CustomerName, ItemName, BinName and UM are only shown.
    /// </summary>
    public class DataSetPickInfo : DataSet
    {
        public DataSetPickInfo()
        {
            DataSetName = "DataSetPickInfo";
            Picks = new PicksDataTable();
            Picks.Columns.Add("OrderID", typeof(int));
            Picks.Columns.Add("CustomerName", typeof(string));
            Picks.Columns.Add("LineNo", typeof(int));
            Picks.Columns.Add("ItemID", typeof(int));
            Picks.Columns.Add("ItemName", typeof(string));
            Picks.Columns.Add("BinID", typeof(int));
            Picks.Columns.Add("BinName", typeof(string));
            Picks.Columns.Add("LotSer", typeof(string));
            Picks.Columns.Add("QtyPicked", typeof(double));
            Picks.Columns.Add("UM", typeof(string));
            Tables.Add(Picks);
        }

        public PicksDataTable Picks { get; private set; }

        public class PicksDataTable : DataTable
        {
            public PicksDataTable() : base("Picks") { }

            public int Count
            {
                get { return Rows.Count; }
            }
        }
    }
}
