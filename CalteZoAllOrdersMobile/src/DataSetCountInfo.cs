/*
 * Holds one table, CountItems, built in code with five columns. Its Count and GetEnumerator give
 * the table's rows directly, so callers can read the number of lines and loop over them without
 * going through Rows.
 */
using System.Collections;
using System.Data;

namespace CalteZo.AllOrdersMobile
{
    /// <summary>
    /// The counted quantities of the loaded count, one row per count line (CIID), until they are
    /// submitted.
    /// </summary>
    public class DataSetCountInfo : DataSet
    {
        public DataSetCountInfo()
        {
            DataSetName = "DataSetCountInfo";
            CountItems = new CountItemsDataTable();
            CountItems.Columns.Add("CIID", typeof(int));
            CountItems.Columns.Add("BinID", typeof(int));
            CountItems.Columns.Add("ItemID", typeof(int));
            CountItems.Columns.Add("LotSer", typeof(string));
            CountItems.Columns.Add("CntINewQty", typeof(double));
            Tables.Add(CountItems);
        }

        public CountItemsDataTable CountItems { get; private set; }

        public class CountItemsDataTable : DataTable
        {
            public CountItemsDataTable() : base("CountItems") { }

            public int Count
            {
                get { return Rows.Count; }
            }

            /// <summary>
            /// Because this method is public, foreach can walk the table directly; each item comes
            /// typed as object and is one of the table's DataRow instances.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }
        }
    }
}
