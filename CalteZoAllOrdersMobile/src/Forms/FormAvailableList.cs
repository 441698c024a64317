/*
 * Shows the lot or serial numbers still available for the current pick path item in one bin, and
 * picks one unit of the selected entry. The Load handler reads the current rows of shared
 * AppContext binding sources, fills a private table bound to the grid and sets the summary labels.
 * The pick button records a pick through AppContext.AddPick and then reruns the Load handler, so
 * the grid and totals reflect the new pick.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CalteZo.AllOrdersMobile;

namespace CalteZo.AllOrdersMobile.Forms
{
    public partial class FormAvailableList : AllOrdersMobileForm
    {
        public System.Windows.Forms.DataGrid dataGridAvailable;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.Label labelItem;
        private System.Windows.Forms.Label labelItemCaption;
        private System.Windows.Forms.Label labelBin;
        private System.Windows.Forms.Label labelBinCaption;
        private System.Windows.Forms.Label labelLeftToPick;
        private System.Windows.Forms.Label labelLeftToPickCaption;
        private System.Windows.Forms.Label labelPicked;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonPerformPick;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.Label labelLocationCaption;
        private PictureBox pbX;
        
        public FormAvailableList(int BinID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Every filter in the Load handler uses BinID, so it must be set before the form is
            // shown.
            this.BinID = BinID;

            ShowPbX();
        }

        private void buttonPickSelected_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private int _binId;
        public int BinID
        {
            get { return _binId; }
            set { _binId = value; }
        }
        /// <summary>
        /// Connects the private result table to the grid; its Current row gives the lot or serial
        /// number that the pick button uses.
        /// </summary>
        BindingSource bindingSource = new BindingSource();

        /// <summary>
        /// Runs on load and again after each pick. The current rows of the pick path bin, bin and
        /// order line item sources are cast and indexed without null checks, so each source needs a
        /// current row.
        /// </summary>
        private void FormAvailableList_Load(object sender, System.EventArgs e)
        {
            DataRowView dr = AppContext.BindingSourcePickPathBins.Current as DataRowView;

            // Items without lot or serial tracking get no grid and no pick button, only the filled
            // labels.
            if (!bool.Parse(dr["HasLotSer"].ToString()))
            {
                this.dataGridAvailable.Visible = false;
                this.buttonPerformPick.Visible = false;
            }
            else
            {
                // These names match the grid columns' MappingName values, so renaming one hides
                // that column; the pick handler also reads "Lt / Sr No" by name.
                DataTable resultsTable = new DataTable();
                resultsTable.Columns.Add("Lt / Sr No");
                resultsTable.Columns.Add("Avail.");
                resultsTable.Columns.Add("Pckd.");

                // The filter is set on the shared AppContext source and is not reset in this form.
                AppContext.BindingSourceAvailable.Filter = string.Format("ItemID = {0} and BinID = {1}",
                    dr["ItemID"].ToString(),
                    this.BinID.ToString());

                // Each row in the filtered list yields at most one grid row. Quotes in a lot
                // number are doubled so it stays inside the quoted filter literal: O'B becomes
                // 'O''B'.
                foreach (DataRowView drv in AppContext.BindingSourceAvailable.List)
                {
                    // Show results for the current Pick path bin only!
                    double currentAvail = AppContext.GetAvailableQuantity(string.Format(
                        "LotSer = '{0}' and ItemID = {1} and BinID = {2}",
                        drv["LotSer"].ToString().Replace("'", "''"),
                        dr["ItemID"].ToString(),
                        this.BinID.ToString()));
                        
                    // Lots with zero or negative availability are skipped, so a lot picked down to
                    // nothing drops out on the reload after a pick.
                    if (currentAvail > 0)
                    {
                        resultsTable.Rows.Add(new object[] { 
                            drv["LotSer"].ToString(), 
                            currentAvail,
                            AppContext.GetPickedQuantity(string.Format("LotSer = '{0}' and ItemID = {1} and BinID = {2}",
                                drv["LotSer"].ToString().Replace("'", "''"),
                                dr["ItemID"].ToString(),
                                this.BinID.ToString()))
                             });
                    }
                }
                this.bindingSource.DataSource = resultsTable;
                this.dataGridAvailable.DataSource = this.bindingSource;
            }

            // After filtering by BinID, the current row is a row for this bin.
            AppContext.BindingSourceBins.Filter = string.Format("BinID = {0}", this.BinID.ToString());
            DataRowView drb = AppContext.BindingSourceBins.Current as DataRowView;
            
            // Set the Location, Bin and Item
            this.labelLocation.Text = drb["LocLocation"].ToString();
            this.labelBin.Text = drb["BinName"].ToString();
            this.labelItem.Text = dr["ItemName"].ToString();
            // Filtered by item only, so picks of this item in any bin or lot count toward Picked
            // and Left To Pick.
            double currentPicked = AppContext.GetPickedQuantity(string.Format("ItemID = {0}", dr["ItemID"].ToString()));

            this.labelPicked.Text = currentPicked.ToString();
            DataRowView drOrder = AppContext.BindingSourceOrderLineItems.Current as DataRowView;
            // OpenQty may carry decimals, such as "10.00000000". With 10 open and 3 picked, Left To
            // Pick shows 7.
            double opQty = double.Parse(drOrder["OpenQty"].ToString());
            this.labelLeftToPick.Text = (opQty - currentPicked).ToString();
        }

        private void buttonPerformPick_Click(object sender, System.EventArgs e)
        {
            // With an empty grid there is no current row, and the click does nothing.
            if (this.bindingSource.Current != null)
            {
                DataRowView drAvail = this.bindingSource.Current as DataRowView;

                DataRowView drOrd = AppContext.BindingSourceOrders.Current as DataRowView;
                DataRowView drOrderItem = AppContext.BindingSourceOrderLineItems.Current as DataRowView;
                DataRowView drPickBin = AppContext.BindingSourcePickPathBins.Current as DataRowView;
                
                // Each click picks a quantity of 1. The message appears only when AddPick returns
                // true, but the screen reloads either way.
                if (AppContext.AddPick( int.Parse(drOrd["OrderID"].ToString()),
                                    int.Parse(drOrderItem["LineNo"].ToString()),
                                    int.Parse(drPickBin["ItemID"].ToString()),
                                    1,
                                    this.BinID,
                                    drAvail["Lt / Sr No"].ToString()))
                    MessageBox.Show("Pick made!");

                // Reload the screen
                this.FormAvailableList_Load(this,EventArgs.Empty);
            }
        }

        private void pbX_Click(object sender, EventArgs e)
        {
            // Gives a caller that shows this form as a dialog a Cancel result.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void ShowPbX()
        {
            // The close picture is shown only for OS version 5.2 with build 23000 or higher.
            if (!((Environment.OSVersion.Version.Major == 5) && (Environment.OSVersion.Version.Minor == 2) && (Environment.OSVersion.Version.Build >= 23000)))
            {
                pbX.Visible = false; // Cancel
            }
            else pbX.Visible = true; // Show Cancel
        }

    }
}
