/*
 * Shows the shared scan table as a list filtered to one inventory item, and lets the user edit or
 * delete the selected scan. The constructor builds the controls and stores the starting item ID.
 * On Load, a BindingSource over AppContext.DSScanInfo.Scans feeds the grid. The combo box is
 * filled from Table2 of the purchase order data, and the starting item is selected so the grid's
 * filter is set. Edit and delete both act on the BindingSource's current row, so any change lands
 * in the shared table.
 */
namespace CalteZo.AllOrdersMobile.Forms
{
    using System;
    using AppContext = CalteZo.AllOrdersMobile.AppContext;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormScanList : AllOrdersMobileForm
    {
        private DataGridTextBoxColumn dataGridTextBoxColumn5;
        private Label labelCustomerCaption;
        private DataGridTextBoxColumn dataGridTextBoxColumn6;
        private DataGridTextBoxColumn dataGridTextBoxColumn4;
        private Button buttonDeleteScan;
        private DataGridTextBoxColumn dataGridTextBoxColumn7;
        private DataGridTextBoxColumn dataGridTextBoxColumn3;
        private DataGridTextBoxColumn dataGridTextBoxColumn8;
        private DataGridTextBoxColumn dataGridTextBoxColumn2;
        private Button buttonEditScan;
        private DataGrid dataGridScanList;
        private DataGridTableStyle dataGridTableStyle1;
        private DataGridTextBoxColumn dataGridTextBoxColumn1;
        private ComboBox comboBoxItems;
        private Label labelHeader;
        private PictureBox pbX;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Backing field for ItemID: the item selected when the form loads.
        /// </summary>
        private int itemID;
        private Button btnCancel;
        /// <summary>
        /// Stays null until FormScanList_Load creates it; every handler that reads it depends on
        /// that.
        /// </summary>
        private BindingSource bsScans;

        public FormScanList(int ItemID)
        {
            this.InitializeComponent();
            this.ItemID = ItemID;
            // Must follow InitializeComponent, which creates pbX.
            this.ShowPbX();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their handlers; the grid's eight columns
        /// find their values by MappingName, such as OrderID and QtyScanned, in the bound rows.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScanList));
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.labelCustomerCaption = new System.Windows.Forms.Label();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.buttonDeleteScan = new System.Windows.Forms.Button();
            this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.buttonEditScan = new System.Windows.Forms.Button();
            this.dataGridScanList = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.comboBoxItems = new System.Windows.Forms.ComboBox();
            this.labelHeader = new System.Windows.Forms.Label();
            this.pbX = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // dataGridTextBoxColumn5
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.HeaderText = "Bin";
            this.dataGridTextBoxColumn5.MappingName = "BinName";
            this.dataGridTextBoxColumn5.Width = 70;
            // labelCustomerCaption
            this.labelCustomerCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCustomerCaption.Location = new System.Drawing.Point(3, 26);
            this.labelCustomerCaption.Name = "labelCustomerCaption";
            this.labelCustomerCaption.Size = new System.Drawing.Size(54, 20);
            this.labelCustomerCaption.Text = "Item:";
            // dataGridTextBoxColumn6
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.HeaderText = "Lt/Sr No";
            this.dataGridTextBoxColumn6.MappingName = "LotSer";
            this.dataGridTextBoxColumn6.Width = 100;
            // dataGridTextBoxColumn3
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.HeaderText = "Ln";
            this.dataGridTextBoxColumn3.MappingName = "LineNo";
            this.dataGridTextBoxColumn3.Width = 25;
            // dataGridTextBoxColumn4
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.HeaderText = "Item";
            this.dataGridTextBoxColumn4.MappingName = "ItemName";
            // dataGridTextBoxColumn8
            this.dataGridTextBoxColumn8.Format = "";
            this.dataGridTextBoxColumn8.HeaderText = "UM";
            this.dataGridTextBoxColumn8.MappingName = "UM";
            // buttonDeleteScan
            this.buttonDeleteScan.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonDeleteScan.BackColor = System.Drawing.Color.White;
            this.buttonDeleteScan.Location = new System.Drawing.Point(81, 273);
            this.buttonDeleteScan.Name = "buttonDeleteScan";
            this.buttonDeleteScan.Size = new System.Drawing.Size(89, 20);
            this.buttonDeleteScan.TabIndex = 3;
            this.buttonDeleteScan.Text = "Delete Scan";
            this.buttonDeleteScan.Click += new System.EventHandler(this.buttonDeleteScan_Click);
            // dataGridTextBoxColumn7
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.HeaderText = "Scnd.";
            this.dataGridTextBoxColumn7.MappingName = "QtyScanned";
            this.dataGridTextBoxColumn7.Width = 35;
            // dataGridTextBoxColumn2
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.HeaderText = "Vendor";
            this.dataGridTextBoxColumn2.MappingName = "VendorName";
            this.dataGridTextBoxColumn2.Width = 130;
            // buttonEditScan
            this.buttonEditScan.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonEditScan.BackColor = System.Drawing.Color.White;
            this.buttonEditScan.Location = new System.Drawing.Point(3, 273);
            this.buttonEditScan.Name = "buttonEditScan";
            this.buttonEditScan.Size = new System.Drawing.Size(72, 20);
            this.buttonEditScan.TabIndex = 2;
            this.buttonEditScan.Text = "Edit Scan";
            this.buttonEditScan.Click += new System.EventHandler(this.buttonEditScan_Click);
            // dataGridScanList
            this.dataGridScanList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridScanList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGridScanList.GridLineColor = System.Drawing.Color.White;
            this.dataGridScanList.HeaderBackColor = System.Drawing.Color.White;
            this.dataGridScanList.Location = new System.Drawing.Point(3, 52);
            this.dataGridScanList.Name = "dataGridScanList";
            this.dataGridScanList.AllowSorting = false;
            this.dataGridScanList.Size = new System.Drawing.Size(234, 218);
            this.dataGridScanList.TabIndex = 1;
            this.dataGridScanList.TableStyles.Add(this.dataGridTableStyle1);
            // dataGridTableStyle1
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn5);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn6);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn7);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn8);
            this.dataGridTableStyle1.MappingName = "Scans";
            // dataGridTextBoxColumn1
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.HeaderText = "PO #";
            this.dataGridTextBoxColumn1.MappingName = "OrderID";
            // comboBoxItems
            this.comboBoxItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxItems.Location = new System.Drawing.Point(60, 24);
            this.comboBoxItems.Name = "comboBoxItems";
            this.comboBoxItems.Size = new System.Drawing.Size(177, 23);
            this.comboBoxItems.TabIndex = 0;
            this.comboBoxItems.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // labelHeader
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Scan List";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // pbX
            this.pbX.Image = ((System.Drawing.Image)(resources.GetObject("pbX.Image")));
            this.pbX.Location = new System.Drawing.Point(223, 3);
            this.pbX.Name = "pbX";
            this.pbX.Size = new System.Drawing.Size(14, 14);
            this.pbX.Click += new System.EventHandler(this.pbX_Click);
            // btnCancel
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(176, 273);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 20);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // FormScanList
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pbX);
            this.Controls.Add(this.labelCustomerCaption);
            this.Controls.Add(this.buttonDeleteScan);
            this.Controls.Add(this.buttonEditScan);
            this.Controls.Add(this.dataGridScanList);
            this.Controls.Add(this.comboBoxItems);
            this.Controls.Add(this.labelHeader);
            this.Name = "FormScanList";
            this.Text = AppContext.GetApplicationName();
            this.Load += new System.EventHandler(this.FormScanList_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Read only in FormScanList_Load, so setting it after the form has loaded does not change
        /// the filter.
        /// </summary>
        public int ItemID
        {
            get
            {
                return this.itemID;
            }

            set
            {
                this.itemID = value;
            }
        }

        private void buttonDeleteScan_Click(object sender, EventArgs e)
        {
            // Current is null when the filter leaves no rows.
            if (this.bsScans.Current != null)
            {
                if (MessageBox.Show("Are you sure you want to delete this scan?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    // Deletes the row in the shared AppContext Scans table, not only in this
                    // filtered view.
                    this.bsScans.RemoveCurrent();
                }
            }
        }

        private void buttonEditScan_Click(object sender, EventArgs e)
        {
            if (this.bsScans.Current != null)
            {
                // The editor gets the bound row itself, so its changes show in this grid.
                FormEditScan form = new FormEditScan(this.bsScans.Current as DataRowView);
                // ShowDialog blocks until the editor closes, so the Dispose below runs only after
                // editing ends.
                form.ShowDialog();
                form.Dispose();
            }
        }

        private void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Null when no item is selected; the previous filter then stays in place.
            if (this.comboBoxItems.SelectedValue != null)
            {
                // For a selected value of 42 this gives the filter "ItemID =42".
                this.bsScans.Filter = string.Format("ItemID ={0}", this.comboBoxItems.SelectedValue);
            }
        }

        private void FormScanList_Load(object sender, EventArgs e)
        {
            // Created before the combo box gets its DataSource, because binding the combo box can
            // raise SelectedValueChanged and that handler uses bsScans.
            this.bsScans = new BindingSource();
            this.bsScans.DataSource = AppContext.DSScanInfo.Scans;

            // Value and display members are set before DataSource, so the first binding already
            // yields NCItemInventoryID values, which the scan filter compares with ItemID.
            this.comboBoxItems.ValueMember = "NCItemInventoryID";
            this.comboBoxItems.DisplayMember = "FullName"; 
            this.comboBoxItems.DataSource = AppContext.DSPurchaseOrderInfo.Tables["Table2"].DefaultView;

            // The grid binds to bsScans rather than the table, so the ItemID filter limits what it
            // shows and Current matches the selected grid row.
            this.dataGridScanList.DataSource = this.bsScans;
            this.comboBoxItems.SelectedValue = this.ItemID;
            // Applies the filter explicitly, since assigning a SelectedValue that is already
            // selected raises no change event.
            this.comboBox_SelectedValueChanged(this, EventArgs.Empty);
        }

        private void pbX_Click(object sender, EventArgs e)
        {
            // Both ways of closing return Cancel.
            this.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void ShowPbX()
        {
            // The close image shows only on OS version 5.2 with build 23000 or later; elsewhere
            // Cancel is the way out.
            if ((System.Environment.OSVersion.Version.Major == 5) && (System.Environment.OSVersion.Version.Minor == 2) && (System.Environment.OSVersion.Version.Build >= 23000))
                this.pbX.Visible = true;
            else
                this.pbX.Visible = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Same result as pbX_Click.
            this.DialogResult = DialogResult.Cancel;
            base.Close();
        }
    }
}
