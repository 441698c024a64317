/*
 * Shows, for the item at the current position of the order-line binding source, how much of it
 * each order in the orders binding source asks for and has picked, plus the total left to pick. On
 * load it filters the shared sales-order view once per order, sums the matching lines, and binds a
 * new table to the grid. The picture box closes the form with Cancel and is shown only on one OS
 * version range.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CalteZo.AllOrdersMobile.Forms
{
    public partial class FormRequiredList : AllOrdersMobileForm
    {
        public FormRequiredList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            ShowPbX();
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void FormRequiredList_Load(object sender, System.EventArgs e)
        {
           // This row's ItemID is the one matched against every order line below.
           System.Data.DataRowView currentItemRow = AppContext.BindingSourceOrderLineItems.Current as System.Data.DataRowView;

            labelItem.Text = currentItemRow["ItemName"].ToString();
            DataTable dataTable = new DataTable();

            // These names must equal the MappingName values of the designer's grid columns, or the
            // table style won't apply.
            dataTable.Columns.Add("SO #");
            dataTable.Columns.Add("Customer");
            dataTable.Columns.Add("Ord.");
            dataTable.Columns.Add("Pckd.");
            
            double totalOrdered = 0;
            double totalPicked = 0;

            DataView dataView = AppContext.DSSalesOrderInfo.Tables["Table1"].DefaultView;

            foreach (DataRowView orderRow in AppContext.BindingSourceOrders.List)
            {
                double orderedQty = 0;
                double pickedQty = 0;

                // Reassigning RowFilter on the shared DefaultView narrows it to this order's
                // lines; the last filter stays set after load.
                dataView.RowFilter = string.Format("OrderID = {0}", orderRow["OrderID"].ToString());

                // Select item's order lines
                foreach (DataRowView drv in dataView)
                {
                    if (drv["ItemID"].ToString() == currentItemRow["ItemID"].ToString())
                    {
                        // Each matching line adds its own picked and open quantity, so lines with
                        // OpenQty 3 and 2 for one item give 5 ordered.
                        pickedQty += AppContext.GetPickedQuantity(string.Format("OrderID = {0} and LineNo = {1}",
                                                    orderRow["OrderID"].ToString(),
                                                    drv["LineNo"].ToString()));
                        orderedQty += double.Parse(drv["OpenQty"].ToString());
                    }                
                }

                // Orders with no open quantity of the item get no grid row, but their picked
                // quantity still counts toward the total.
                if (orderedQty > 0)
                    dataTable.Rows.Add(new object[] { orderRow["OrderID"], orderRow["CustomerName"], orderedQty, pickedQty });

                totalOrdered += orderedQty;
                totalPicked += pickedQty;
            }
            
            // For 10 ordered and 4 picked this shows 6; over-picking gives a negative number.
            labelLeftToPick.Text = (totalOrdered - totalPicked).ToString();

            dataGridRequiredList.DataSource = dataTable;
        }
        private void pbX_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ShowPbX()
        {
            // Visible only for OS version 5.2 with build 23000 or later.
            if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 2 && Environment.OSVersion.Version.Build >= 23000)
            {
                pbX.Visible = true;
            }
            else
            {
                pbX.Visible = false;
            }
        }

    }
}
