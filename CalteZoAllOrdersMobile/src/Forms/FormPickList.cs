/*
 * Shows pick rows from the application-wide pick table in a grid, narrowed by a bin combo and an
 * item combo that start on the bin and item given to the constructor. Load binds the grid through
 * one binding source, fills both combos from two tables of the sales order data set, then applies
 * the filter. Afterwards any change in either combo rebuilds that filter once both have a value.
 * Edit opens a dialog on the current row view, and delete removes the current row; both act on the
 * shared table. Closing clears the grid's data source.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace CalteZo.AllOrdersMobile.Forms
{
    /// <summary>
    /// Lists the picks in the shared pick table, filtered to one item and one bin. Picks can be
    /// edited or deleted from here, and the changes go to that shared table.
    /// </summary>
    public class FormPickList : AllOrdersMobileForm
    {
        private BindingSource bsPicks;
        private Label labelCustomerCaption;
        private Label labelHeader;
        private ComboBox comboBoxItems;
        private ComboBox comboBoxBins;
        private Label labelBin;
        private DataGrid dataGridPickList;
        private Button buttonDeletePick;
        private Button buttonEditPick;
        private DataGridTableStyle dataGridTableStyle1;
        private DataGridTextBoxColumn dataGridTextBoxColumn1;
        private DataGridTextBoxColumn dataGridTextBoxColumn2;
        private DataGridTextBoxColumn dataGridTextBoxColumn3;
        private DataGridTextBoxColumn dataGridTextBoxColumn4;
        private DataGridTextBoxColumn dataGridTextBoxColumn5;
        private DataGridTextBoxColumn dataGridTextBoxColumn6;
        private DataGridTextBoxColumn dataGridTextBoxColumn7;
        private DataGridTextBoxColumn dataGridTextBoxColumn8;
        private PictureBox pbX;
        private Button btnCancel;

        /// <summary>
        /// Within this form these IDs are read only in Load, so setting them after the form has
        /// loaded does not move the combos.
        /// </summary>
        private int _binID;
        private int _itemID;

        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// The IDs are only stored here, because the combos and grid are bound in Load, which runs
        /// when the form is shown.
        /// </summary>
        public FormPickList(int BinID, int ItemID)
		{
			InitializeComponent();

            this.BinID = BinID;
            this.ItemID = ItemID;

            this.ShowPbX();
		}

        public int BinID 
        {
            get { return this._binID; }
            set { this._binID = value; }
        }

        public int ItemID
        {
            get { return this._itemID; }
            set { this._itemID = value; }
        }

        private void FormPickList_Load(object sender, EventArgs e)
        {
            // The binding source must exist before either combo gets its DataSource. Binding the
            // combos raises SelectedValueChanged, and that handler reads bsPicks.
            this.bsPicks = new BindingSource();
            this.bsPicks.DataSource = AppContext.DSPickInfo.Picks;

            // ValueMember is set before DataSource so that the event raised by binding reports the
            // ID value and not the whole row view, which would make an unusable filter string.
            this.comboBoxItems.ValueMember = "NCItemInventoryID";
            this.comboBoxItems.DisplayMember = "FullName";
            this.comboBoxItems.DataSource = AppContext.DSSalesOrderInfo.Tables["Table3"].DefaultView;

            this.comboBoxBins.ValueMember = "BinID";
            this.comboBoxBins.DisplayMember = "FriendlyName";
            // When this binding raises its event, both combos hold values, so the filter is first
            // built from the first item and first bin rows, before the requested ones are selected
            // below.
            this.comboBoxBins.DataSource = AppContext.DSSalesOrderInfo.Tables["Table4"].DefaultView;

            this.dataGridPickList.DataSource = this.bsPicks;

            this.comboBoxBins.SelectedValue = this.BinID;
            this.comboBoxItems.SelectedValue = this.ItemID;
            // Called directly because setting SelectedValue raises no event when the value is
            // already selected. Without this call the grid could stay unfiltered.
            this.comboBox_SelectedValueChanged(this, EventArgs.Empty);            
        }

        private void FormPickList_Closed(object sender, EventArgs e)
        {
            // The grid lets go of its binding source, which stays on the shared pick table. Still
            // bound, it would leave the next list's binding source off its first row.
            this.dataGridPickList.DataSource = null;
        }

        /// <summary>
        /// Shared by both combos and also called from Load, so the sender is never used.
        /// </summary>
        private void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Both combos need a selection before the filter is rebuilt. Otherwise the previous
            // filter stays in place.
            if (this.comboBoxBins.SelectedValue != null & this.comboBoxItems.SelectedValue != null)
            {
                // With bin 12 and item 7, this gives "BinID = 12 and ItemID = 7".
                this.bsPicks.Filter = string.Format("BinID = {0} and ItemID = {1}",
                this.comboBoxBins.SelectedValue.ToString(),
                this.comboBoxItems.SelectedValue.ToString());
            }
        }

        private void buttonEditPick_Click(object sender, EventArgs e)
        {
            // Current is null when the filter matches no rows, and then nothing happens.
            if (this.bsPicks.Current != null)
            {
                // The editor gets the live row view, so its edits land in the shared pick table.
                using (FormEditPick newPickForm = new FormEditPick(this.bsPicks.Current as DataRowView))
                {
                    // The dialog result is not read here, and the using block disposes the editor
                    // once it closes.
                    newPickForm.ShowDialog();
                }
            }
        }

        private void buttonDeletePick_Click(object sender, EventArgs e)
        {
            if (this.bsPicks.Current != null)
            {
                // OK is the default button, so confirming needs a single tap.
                if (MessageBox.Show("Are you sure you want to delete this pick?", "Confirmation",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                    == DialogResult.OK)
                {
                     // This removes the row from the shared Picks table, not only from this
                     // filtered view.
                     this.bsPicks.RemoveCurrent();
                }
            }
        }

        /// <summary>
        /// Same as the Cancel button: the form closes with a Cancel result for the code that showed
        /// it.
        /// </summary>
        private void pbX_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Called only from the constructor, so the image's visibility is fixed for the life of the
        /// form.
        /// </summary>
        private void ShowPbX()
        {
            // The close image shows only on OS version 5.2 with build 23000 or later.
            if (Environment.OSVersion.Version.Major == 5 &&
            Environment.OSVersion.Version.Minor == 2 &&
            Environment.OSVersion.Version.Build >= 23000)
            {
                this.pbX.Visible = true;
            }
            else
            {
                this.pbX.Visible = false;
            }
        }

        /// <summary>
        /// Gives the same result as tapping the close image.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both combos share one SelectedValueChanged handler, and the Load and Closed handlers are
        /// attached at the end. The table style maps its eight grid columns to pick table columns
        /// by name, so a renamed column in that table no longer matches its grid column. Sorting is
        /// turned off, so rows keep the binding source's order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPickList));
            this.labelCustomerCaption = new Label();
            this.labelHeader = new Label();
            this.comboBoxItems = new ComboBox();
            this.comboBoxBins = new ComboBox();
            this.labelBin = new Label();
            this.dataGridPickList = new DataGrid();
            this.dataGridTableStyle1 = new DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn5 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn6 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn7 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn8 = new DataGridTextBoxColumn();
            this.buttonDeletePick = new Button();
            this.buttonEditPick = new Button();
            this.pbX = new PictureBox();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // labelCustomerCaption
            // 
            this.labelCustomerCaption.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelCustomerCaption.Location = new Point(0, 20);
            this.labelCustomerCaption.Name = "labelCustomerCaption";
            this.labelCustomerCaption.Size = new Size(54, 20);
            this.labelCustomerCaption.Text = "Item:";
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = DockStyle.Top;
            this.labelHeader.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelHeader.Location = new Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(240, 20);
            this.labelHeader.Text = "Pick List";
            this.labelHeader.TextAlign = ContentAlignment.TopCenter;
            // 
            // comboBoxItems
            // 
            this.comboBoxItems.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.comboBoxItems.Location = new Point(60, 22);
            this.comboBoxItems.Name = "comboBoxItems";
            this.comboBoxItems.Size = new Size(177, 23);
            this.comboBoxItems.TabIndex = 0;
            this.comboBoxItems.SelectedValueChanged += new EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // comboBoxBins
            // 
            this.comboBoxBins.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.comboBoxBins.Location = new Point(60, 50);
            this.comboBoxBins.Name = "comboBoxBins";
            this.comboBoxBins.Size = new Size(177, 23);
            this.comboBoxBins.TabIndex = 1;
            this.comboBoxBins.SelectedValueChanged += new EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // labelBin
            // 
            this.labelBin.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelBin.Location = new Point(3, 52);
            this.labelBin.Name = "labelBin";
            this.labelBin.Size = new Size(51, 20);
            this.labelBin.Text = "Bin:";
            // 
            // dataGridPickList
            // 
            this.dataGridPickList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridPickList.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dataGridPickList.GridLineColor = Color.White;
            this.dataGridPickList.HeaderBackColor = Color.White;
            this.dataGridPickList.Location = new Point(3, 75);
            this.dataGridPickList.Name = "dataGridPickList";
            this.dataGridPickList.AllowSorting = false;
            this.dataGridPickList.Size = new Size(234, 193);
            this.dataGridPickList.TabIndex = 2;
            this.dataGridPickList.TableStyles.Add(this.dataGridTableStyle1);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn5);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn6);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn7);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn8);
            this.dataGridTableStyle1.MappingName = "Picks";
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.HeaderText = "SO #";
            this.dataGridTextBoxColumn1.MappingName = "OrderID";
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.HeaderText = "Customer";
            this.dataGridTextBoxColumn2.MappingName = "CustomerName";
            this.dataGridTextBoxColumn2.Width = 130;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.HeaderText = "Ln";
            this.dataGridTextBoxColumn3.MappingName = "LineNo";
            this.dataGridTextBoxColumn3.Width = 25;
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.HeaderText = "Item";
            this.dataGridTextBoxColumn4.MappingName = "ItemName";
            // 
            // dataGridTextBoxColumn5
            // 
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.HeaderText = "Bin";
            this.dataGridTextBoxColumn5.MappingName = "BinName";
            this.dataGridTextBoxColumn5.Width = 70;
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.HeaderText = "Lt/Sr No";
            this.dataGridTextBoxColumn6.MappingName = "LotSer";
            this.dataGridTextBoxColumn6.Width = 100;
            // 
            // dataGridTextBoxColumn7
            // 
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.HeaderText = "Pckd.";
            this.dataGridTextBoxColumn7.MappingName = "QtyPicked";
            this.dataGridTextBoxColumn7.Width = 35;
            // 
            // dataGridTextBoxColumn8
            // 
            this.dataGridTextBoxColumn8.Format = "";
            this.dataGridTextBoxColumn8.HeaderText = "UM";
            this.dataGridTextBoxColumn8.MappingName = "UM";
            // 
            // buttonDeletePick
            // 
            this.buttonDeletePick.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonDeletePick.BackColor = Color.White;
            this.buttonDeletePick.Location = new Point(78, 271);
            this.buttonDeletePick.Name = "buttonDeletePick";
            this.buttonDeletePick.Size = new Size(83, 20);
            this.buttonDeletePick.TabIndex = 4;
            this.buttonDeletePick.Text = "Delete Pick";
            this.buttonDeletePick.Click += new EventHandler(this.buttonDeletePick_Click);
            // 
            // buttonEditPick
            // 
            this.buttonEditPick.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonEditPick.BackColor = Color.White;
            this.buttonEditPick.Location = new Point(3, 271);
            this.buttonEditPick.Name = "buttonEditPick";
            this.buttonEditPick.Size = new Size(69, 20);
            this.buttonEditPick.TabIndex = 3;
            this.buttonEditPick.Text = "Edit Pick";
            this.buttonEditPick.Click += new EventHandler(this.buttonEditPick_Click);
            // 
            // pbX
            // 
            this.pbX.Image = ((Image)(resources.GetObject("pbX.Image")));
            this.pbX.Location = new Point(223, 3);
            this.pbX.Name = "pbX";
            this.pbX.Size = new Size(14, 14);
            this.pbX.Click += new EventHandler(this.pbX_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.BackColor = Color.White;
            this.btnCancel.Location = new Point(167, 271);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(70, 20);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormPickList
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pbX);
            this.Controls.Add(this.buttonDeletePick);
            this.Controls.Add(this.buttonEditPick);
            this.Controls.Add(this.dataGridPickList);
            this.Controls.Add(this.comboBoxBins);
            this.Controls.Add(this.labelBin);
            this.Controls.Add(this.comboBoxItems);
            this.Controls.Add(this.labelCustomerCaption);
            this.Controls.Add(this.labelHeader);
            this.MinimizeBox = false;
            this.Name = "FormPickList";
            this.Text = AppContext.GetApplicationName();
            this.Load += new EventHandler(this.FormPickList_Load);
            this.Closed += new EventHandler(this.FormPickList_Closed);
            this.ResumeLayout(false);
        }
    }
}
