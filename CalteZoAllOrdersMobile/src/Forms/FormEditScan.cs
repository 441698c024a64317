/*
 * Shows one scanned line and lets the user change its quantity and bin, writing the result back
 * into the DataRowView passed to the constructor. On load it fills the labels from that row. It
 * uses the shared bins binding source to find the scan's location, then refilters the same source
 * to that location's bins to feed the combo box. OK with a zero quantity deletes the row, while
 * any other number updates quantity and bin; DialogResult is set before closing.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CalteZo.AllOrdersMobile.Forms
{
    public partial class FormEditScan : AllOrdersMobileForm
    {
        private DataRowView currentScan;

        private FormEditScan()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the private constructor so the controls exist, then stores the row that Load
        /// and OK read.
        /// </summary>
        public FormEditScan(DataRowView currentScan)
            : this()
        {
            this.currentScan = currentScan;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (textBoxScanQty.Text == string.Empty)
                MessageBox.Show("Scan Qty. is required!");
            else
            {
                double qtyScanned;
                try
                {
                    qtyScanned = double.Parse(textBoxScanQty.Text);
                }
                catch { MessageBox.Show("Scan Qty. is invalid!"); return; }
                // A zero quantity removes the scan row instead of storing zero; non-numeric text
                // such as "abc" returns earlier with the dialog still open.
                if (qtyScanned == 0)
                    currentScan.Delete();
                else
                {
                    // BeginEdit and EndEdit group the three field writes into one row edit.
                    currentScan.BeginEdit();
                    currentScan["QtyScanned"] = qtyScanned;
                    currentScan["BinID"] = comboBoxBin.SelectedValue;
                    // SelectedItem is a DataRowView because the combo's DataSource is the bins
                    // list, so the bin name is copied from it.
                    currentScan["BinName"] = (comboBoxBin.SelectedItem as DataRowView)["BinName"].ToString();
                    currentScan.EndEdit();
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void FormEditScan_Load(object sender, EventArgs e)
        {
            labelVendor.Text = currentScan["VendorName"].ToString();
            labelItem.Text = currentScan["ItemName"].ToString();
            labelLineNo.Text = currentScan["LineNo"].ToString();
            labelUM.Text = currentScan["UM"].ToString();
            //--Location and Bin--
            AppContext.BindingSourceBins.Filter = "BinID = " + currentScan["BinID"].ToString();
            // The BinID filter makes the scan's own bin row Current, which gives its location.
            DataRowView dataRowViewLocation = AppContext.BindingSourceBins.Current as DataRowView;
            labelLocation.Text = dataRowViewLocation["LocLocation"].ToString();
            string currentLocationID = dataRowViewLocation["LocID"].ToString();
            labelOrderNo.Text = currentScan["OrderID"].ToString();
            double orderQty = AppContext.GetOrderedQuantity("OrderID = " + currentScan["OrderID"].ToString() + " and LineNo = " + currentScan["LineNo"].ToString());
            double pickedQty = AppContext.GetScannedQuantity("ItemID = " + currentScan["ItemID"]);
            labelOrdered.Text = orderQty.ToString();
            textBoxScanQty.Text = currentScan["QtyScanned"].ToString();
            AppContext.BindingSourceItems.Filter = "NCItemInventoryID = " + currentScan["ItemID"].ToString();
            DataRowView dataRowViewItem = (DataRowView)AppContext.BindingSourceItems.Current;
            if (dataRowViewItem["HasLotSer"].ToString() == "1")
                labelLotSer.Text = currentScan["LotSer"].ToString();
            else
            {
                labelLotSer.Text = string.Empty;
                labelLotSerCaption.Visible = false;
            }
            // The location ID has to be read before this refilter, because the refilter replaces
            // the BinID filter and Current moves with it.
            AppContext.BindingSourceBins.Filter = "LocID = " + currentLocationID;
            comboBoxBin.DisplayMember = "BinName";
            comboBoxBin.ValueMember = "BinID";
            comboBoxBin.DataSource = AppContext.BindingSourceBins.List;
            comboBoxBin.SelectedValue = currentScan["BinID"];
        }
    }
}
