/*
 * Shows count items from the shared AppContext.BindingSourceCountItems in a grid and lets the user
 * narrow them by bin, item and counted state, open a count dialog, or delete a saved count. Each
 * time the form activates, it copies the saved quantities from AppContext.DSCounts.CountItems onto
 * the grid's Table1 rows and then rebuilds the filter through the Clear or Filter handler. Delete
 * clears the grid row's quantity and removes the saved row, so a later activation does not restore
 * it. The bin and item lists come from Table3 and Table2 of AppContext.DSCountInfo, and closing
 * the form unbinds the grid.
 */
using System;
using Action = CalteZo.AllOrdersMobile.Classes.Action;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using CalteZo.AllOrdersMobile.Classes;

namespace CalteZo.AllOrdersMobile.Forms
{
    /// <summary>
    /// Summary description for FormCountItemsList.
    /// </summary>
    public class FormCountItemsList : AllOrdersMobileForm
    {
        /// <summary>
        /// The grid's table style maps the Table1 columns, and the grid is bound to the shared
        /// binding source on every activation.
        /// </summary>
        private DataGrid dataGridCountItems;
        private Label labelHeader;
        private Button buttonDeleteCount;
        private Button buttonEditCount;
        private DataGridTableStyle dataGridTableStyle1;
        private DataGridTextBoxColumn dataGridTextBoxColumn1;
        private DataGridTextBoxColumn dataGridTextBoxColumn2;
        private DataGridTextBoxColumn dataGridTextBoxColumn3;
        private DataGridTextBoxColumn dataGridTextBoxColumn4;
        private Button buttonFilter;
        private Label label3;
        private Label label1;
        private Button buttonClear;
        private Button buttonPerformCount;
        /// <summary>
        /// Counted, Uncounted and All form one exclusive group; All is checked at design time and
        /// again by Clear.
        /// </summary>
        private RadioButton radioButtonCounted;
        private RadioButton radioButtonUncounted;
        private RadioButton radioButtonAll;
        private DataGridTextBoxColumn dataGridTextBoxColumn5;
        private DataGridTextBoxColumn dataGridTextBoxColumn6;
        private DataGridTextBoxColumn dataGridTextBoxColumn7;
        /// <summary>
        /// DropDown style lets the user type a bin name that is not in the list, which Filter then
        /// resolves by name with GetBinID.
        /// </summary>
        private ComboBox comboBoxBin;
        /// <summary>
        /// Also DropDown style; its value member is NCItemInventoryID, and Filter compares that
        /// value with the grid's ItemID column.
        /// </summary>
        private ComboBox comboBoxItem;
        /// <summary>
        /// Closes the form; ShowPbX decides whether it is visible.
        /// </summary>
        private PictureBox pbX;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The data sources are set after InitializeComponent because the combos exist only after
        /// it runs, and AppContext.DSCountInfo must already hold Table2 and Table3 when the form is
        /// built.
        /// </summary>
        public FormCountItemsList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            comboBoxItem.DataSource = AppContext.DSCountInfo.Tables["Table2"];
            // Assigning a DataSource selects the first row, so the selection is cleared to start
            // unfiltered.
            comboBoxItem.SelectedIndex = -1;

            comboBoxBin.DataSource = AppContext.DSCountInfo.Tables["Table3"];
            // With only one bin, it is fixed and preselected. The Clear button keeps this by
            // reselecting index 0.
            if (AppContext.DSCountInfo.Tables["Table3"].Rows.Count == 1)
            {
                comboBoxBin.Enabled = false;
                comboBoxBin.SelectedIndex = 0;
            }
            else
            {
                comboBoxBin.SelectedIndex = -1;
            }

            // Show the PictureBox used as an X on Windows CE (over the top right "OK" button in the title bar of the form)

            // If this is a CE device
            ShowPbX();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs on first display and again whenever a modal count dialog opened from this form
        /// returns, so quantities saved in that dialog reach the grid.
        /// </summary>
        private void FormCountItemsList_Activated(object sender, EventArgs e)
        {
            // Updates current qty for those items that had an adjusting count done.
            foreach (DataRowView drv in AppContext.DSCounts.CountItems.DefaultView)
            {
                // Setting the filter to a single CIID makes Current that row, so the saved
                // quantity can be copied onto it. This overwrites any user filter on the shared
                // binding source, which is why the filter is rebuilt after the loop.
                AppContext.BindingSourceCountItems.Filter = string.Format("CIID = {0}", drv["CIID"]);
                DataRowView drvCurrent = AppContext.BindingSourceCountItems.Current as DataRowView;
                // The write goes through the view row onto the underlying Table1 row, which
                // AcceptChanges then commits so it is not left as a pending edit.
                drvCurrent["CntINewQty"] = drv["CntINewQty"];
            }
            ((DataSet)AppContext.BindingSourceCountItems.DataSource).Tables["Table1"].AcceptChanges();

            // Rebinding is needed because Closed sets the grid's DataSource to null.
            dataGridCountItems.DataSource = AppContext.BindingSourceCountItems;

            // Puts back the filter the loop replaced. With both combos empty, Clear also resets
            // the radio buttons to All, so a Counted or Uncounted choice is dropped unless a bin
            // or item is entered.
            if (comboBoxBin.Text.Trim().Equals("") && comboBoxItem.Text.Trim().Equals(""))
            {
                // Leaves the binding source with an empty filter, which shows every row.
                this.buttonClear_Click(this, EventArgs.Empty);
            }
            else
            {
                // Rebuilds the filter from the current combo text and radio choice.
                this.buttonFilter_Click(this, EventArgs.Empty);
            }
            // Resets the wait cursor that the Go To Item and Perform Count buttons set before
            // opening their dialogs, once this form is active again.
            Cursor.Current = Cursors.Default;
        }

        private void FormCountItemsList_Closed(object sender, EventArgs e)
        {
            // The grid lets go of the shared binding source, which the next count load rebinds.
            dataGridCountItems.DataSource = null;
        }

        /// <summary>
        /// Go To Item opens FormCountItem on the selected row; a click with nothing selected does
        /// nothing.
        /// </summary>
        private void buttonEditCount_Click(object sender, EventArgs e)
        {
            if (AppContext.BindingSourceCountItems.Current != null)
            {
                // The wait cursor stays on until the dialog returns and Activated resets it.
                Cursor.Current = Cursors.WaitCursor;
                FormCountItem frm = new FormCountItem(AppContext.BindingSourceCountItems.Current as DataRowView);
                frm.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                frm.Dispose();
            }
        }

        /// <summary>
        /// Works in two steps: it first blanks the quantity on the grid's Table1 row, then removes
        /// the matching row from the saved CountItems table.
        /// </summary>
        private void buttonDeleteCount_Click(object sender, EventArgs e)
        {
            if (AppContext.BindingSourceCountItems.Current != null)
            {
                // The CIID is read before the prompt, so the row acted on is the one that was
                // current when Delete was pressed.
                int iCIID = Int32.Parse(((DataRowView)AppContext.BindingSourceCountItems.Current)["CIID"].ToString());
                // Cancel leaves both tables untouched.
                if (MessageBox.Show("Are you sure you want to delete this count?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    DataRow dr;

                    // Clearing the new quantity shows the row as uncounted in the grid.
                    // AcceptChanges keeps the row from staying marked as modified.
                    if (((DataSet)AppContext.BindingSourceCountItems.DataSource).Tables["Table1"].Select("CIID=" + iCIID.ToString()).Length > 0)
                    {
                        dr = ((DataSet)AppContext.BindingSourceCountItems.DataSource).Tables["Table1"].Select("CIID=" + iCIID.ToString())[0];
                        dr["CntINewQty"] = DBNull.Value;
                        ((DataSet)AppContext.BindingSourceCountItems.DataSource).Tables["Table1"].AcceptChanges();
                    }

                    // find CIID in saved db, remove it and save CountItems table
                    if (AppContext.DSCounts.CountItems.Select("CIID=" + iCIID.ToString()).Length > 0)
                    {
                        // Removing the saved row also stops the Activated loop from copying its
                        // quantity back onto the grid.
                        dr = AppContext.DSCounts.CountItems.Select("CIID=" + iCIID.ToString())[0];
                        // Rows.Remove drops the row outright instead of marking it deleted, and
                        // AcceptChanges then commits the table.
                        AppContext.DSCounts.CountItems.Rows.Remove(dr);
                        AppContext.DSCounts.CountItems.AcceptChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a RowFilter expression from up to three clauses joined with " and "; an empty
        /// result removes the filter.
        /// </summary>
        private void buttonFilter_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            string strFilter = string.Empty;
            // With All checked no state clause is added. Counted and Uncounted are mutually
            // exclusive, so at most one applies.
            if (radioButtonCounted.Checked)
            {
                strFilter = "CntINewQty is not null";
            }
            if (radioButtonUncounted.Checked)
            {
                strFilter = "CntINewQty is null";
            }

            if (comboBoxBin.Text.Trim() != string.Empty) // if item entered was a valid bin
            {
                // Text that fails validation adds no bin clause, so the list is not narrowed by
                // bin.
                if (AppContext.ValidateBin(comboBoxBin.Text))
                {
                    if (strFilter != string.Empty)
                    {
                        strFilter += " and ";
                    }
                    // An index of -1 means the text matched no list row by selection, so the ID is
                    // looked up from the typed name instead.
                    if (! (comboBoxBin.SelectedIndex == -1))
                    {
                        // Example: with Counted checked and bin 4 selected, the filter becomes
                        // "CntINewQty is not null and BinID = 4".
                        strFilter += string.Format("BinID = {0}", (int)comboBoxBin.SelectedValue);
                    }
                    else // otherwise the combo just lost focus (performed object count > 0 on "leave")
                    {
                        strFilter += string.Format("BinID = {0}", AppContext.GetBinID(comboBoxBin.Text));
                    }
                }
            }

            if (comboBoxItem.Text.Trim() != string.Empty) // if item entered was a valid item
            {
                if (AppContext.ValidateItem(comboBoxItem.Text))
                {
                    if (strFilter != string.Empty)
                    {
                        strFilter += " and ";
                    }
                    // Example: with Uncounted checked, no bin and item 12 selected, the filter
                    // becomes "CntINewQty is null and ItemID = 12".
                    if (!(comboBoxItem.SelectedIndex == -1))
                    {
                        strFilter += string.Format("ItemID = {0}", (int) comboBoxItem.SelectedValue);
                    }
                    else // otherwise the combo just lost focus (performed object count > 0 on "leave")
                    {
                        // The lookup is made for the Count action.
                        strFilter += string.Format("ItemID = {0}", AppContext.GetItemID(comboBoxItem.Text, Action.Count));
                    }
                }
            }

            // Example: with All checked and both combos empty, strFilter stays empty and every row
            // is listed.
            AppContext.BindingSourceCountItems.Filter = strFilter;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Resets the combos, the radio choice and the filter.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            comboBoxItem.SelectedIndex = -1;
            // The text is blanked as well, because Activated reads Text rather than SelectedIndex
            // to choose between Clear and Filter.
            comboBoxItem.Text = "";
            // Mirrors the constructor, so a single bin stays selected after clearing.
            if (comboBoxBin.Items.Count == 1)
            {
                comboBoxBin.SelectedIndex = 0;
            }
            else
            {
                comboBoxBin.SelectedIndex = -1;
                comboBoxBin.Text = "";
            }
            // Checking All unchecks Counted and Uncounted, so Filter adds no state clause
            // afterwards.
            radioButtonAll.Checked = true;

            AppContext.BindingSourceCountItems.Filter = string.Empty;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens FormCountItem without a row, unlike Go To Item, which passes the current row.
        /// </summary>
        private void buttonPerformCount_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            
            FormCountItem frm = new FormCountItem();
            frm.ShowDialog();
            // Activated runs once the dialog closes, copying any saved quantity and resetting the
            // wait cursor.
            frm.Dispose();
        }

        private void pbX_Click(object sender, EventArgs e)
        {
            // Closing through the picture box reports Cancel to the caller.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Reads the major, minor and build parts of Environment.OSVersion.Version; a build below
        /// 23000 on 5.2 hides the picture box.
        /// </summary>
        private void ShowPbX()
        {
            // Only OS version 5.2 with build 23000 or later shows the picture box. Every other
            // version hides it.
            if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 2 && Environment.OSVersion.Version.Build >= 23000)
            {
                this.pbX.Visible = true;
            }
            else
            {
                this.pbX.Visible = false;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCountItemsList));
            this.dataGridCountItems = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonDeleteCount = new System.Windows.Forms.Button();
            this.buttonEditCount = new System.Windows.Forms.Button();
            this.buttonFilter = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonPerformCount = new System.Windows.Forms.Button();
            this.radioButtonCounted = new System.Windows.Forms.RadioButton();
            this.radioButtonUncounted = new System.Windows.Forms.RadioButton();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.comboBoxBin = new System.Windows.Forms.ComboBox();
            this.comboBoxItem = new System.Windows.Forms.ComboBox();
            this.pbX = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            //
            // dataGridCountItems
            //
            this.dataGridCountItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridCountItems.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dataGridCountItems.Location = new System.Drawing.Point(3, 117);
            this.dataGridCountItems.Name = "dataGridCountItems";
            this.dataGridCountItems.AllowSorting = false;
            this.dataGridCountItems.Size = new System.Drawing.Size(234, 122);
            this.dataGridCountItems.TabIndex = 7;
            this.dataGridCountItems.TableStyles.Add(this.dataGridTableStyle1);
            //
            // dataGridTableStyle1
            //
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn7);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn5);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn6);
            this.dataGridTableStyle1.MappingName = "Table1";
            //
            // dataGridTextBoxColumn2
            //
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.HeaderText = "Bin";
            this.dataGridTextBoxColumn2.MappingName = "BinName";
            this.dataGridTextBoxColumn2.NullText = "";
            //
            // dataGridTextBoxColumn3
            //
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.HeaderText = "Item";
            this.dataGridTextBoxColumn3.MappingName = "ItemName";
            this.dataGridTextBoxColumn3.NullText = "";
            this.dataGridTextBoxColumn3.Width = 80;
            //
            // dataGridTextBoxColumn7
            //
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.HeaderText = "Desc";
            this.dataGridTextBoxColumn7.MappingName = "ItemDesc";
            this.dataGridTextBoxColumn7.NullText = "";
            this.dataGridTextBoxColumn7.Width = 150;
            //
            // dataGridTextBoxColumn4
            //
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.HeaderText = "Lot/Ser #";
            this.dataGridTextBoxColumn4.MappingName = "LotSer";
            this.dataGridTextBoxColumn4.NullText = "";
            this.dataGridTextBoxColumn4.Width = 100;
            //
            // dataGridTextBoxColumn1
            //
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.HeaderText = "New Qty.";
            this.dataGridTextBoxColumn1.MappingName = "CntINewQty";
            this.dataGridTextBoxColumn1.NullText = "";
            this.dataGridTextBoxColumn1.Width = 60;
            //
            // dataGridTextBoxColumn5
            //
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.HeaderText = "Current Qty.";
            this.dataGridTextBoxColumn5.MappingName = "CntICurrentQty";
            this.dataGridTextBoxColumn5.NullText = "0";
            if (AppContext.Settings.CountHideCurrentQty)
            {
                this.dataGridTextBoxColumn5.Width = 0;
            }
            else
            {
                this.dataGridTextBoxColumn5.Width = 60;
            }
            //
            // dataGridTextBoxColumn6
            //
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.HeaderText = "Diff.";
            this.dataGridTextBoxColumn6.MappingName = "Difference";
            this.dataGridTextBoxColumn6.NullText = "";
            //
            // labelHeader
            //
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 15);
            this.labelHeader.Text = "Count Items List";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // buttonDeleteCount
            //
            this.buttonDeleteCount.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonDeleteCount.BackColor = System.Drawing.Color.White;
            this.buttonDeleteCount.Location = new System.Drawing.Point(123, 271);
            this.buttonDeleteCount.Name = "buttonDeleteCount";
            this.buttonDeleteCount.Size = new System.Drawing.Size(114, 20);
            this.buttonDeleteCount.TabIndex = 10;
            this.buttonDeleteCount.Text = "Delete Count";
            this.buttonDeleteCount.Click += new System.EventHandler(this.buttonDeleteCount_Click);
            //
            // buttonEditCount
            //
            this.buttonEditCount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonEditCount.BackColor = System.Drawing.Color.White;
            this.buttonEditCount.Location = new System.Drawing.Point(3, 271);
            this.buttonEditCount.Name = "buttonEditCount";
            this.buttonEditCount.Size = new System.Drawing.Size(115, 20);
            this.buttonEditCount.TabIndex = 9;
            this.buttonEditCount.Text = "Go To Item";
            this.buttonEditCount.Click += new System.EventHandler(this.buttonEditCount_Click);
            //
            // buttonFilter
            //
            this.buttonFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonFilter.BackColor = System.Drawing.Color.White;
            this.buttonFilter.Location = new System.Drawing.Point(3, 91);
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.Size = new System.Drawing.Size(115, 20);
            this.buttonFilter.TabIndex = 5;
            this.buttonFilter.Text = "Filter";
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(3, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 20);
            this.label3.Text = "Bin:";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(3, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 20);
            this.label1.Text = "Item:";
            //
            // buttonClear
            //
            this.buttonClear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClear.BackColor = System.Drawing.Color.White;
            this.buttonClear.Location = new System.Drawing.Point(122, 91);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(115, 20);
            this.buttonClear.TabIndex = 6;
            this.buttonClear.Text = "Clear";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            //
            // buttonPerformCount
            //
            this.buttonPerformCount.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonPerformCount.BackColor = System.Drawing.Color.White;
            this.buttonPerformCount.Location = new System.Drawing.Point(3, 245);
            this.buttonPerformCount.Name = "buttonPerformCount";
            this.buttonPerformCount.Size = new System.Drawing.Size(234, 20);
            this.buttonPerformCount.TabIndex = 8;
            this.buttonPerformCount.Text = "Perform Count";
            this.buttonPerformCount.Click += new System.EventHandler(this.buttonPerformCount_Click);
            //
            // radioButtonCounted
            //
            this.radioButtonCounted.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonCounted.Location = new System.Drawing.Point(3, 69);
            this.radioButtonCounted.Name = "radioButtonCounted";
            this.radioButtonCounted.Size = new System.Drawing.Size(82, 20);
            this.radioButtonCounted.TabIndex = 2;
            this.radioButtonCounted.TabStop = false;
            this.radioButtonCounted.Text = "Counted";
            //
            // radioButtonUncounted
            //
            this.radioButtonUncounted.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonUncounted.Location = new System.Drawing.Point(92, 69);
            this.radioButtonUncounted.Name = "radioButtonUncounted";
            this.radioButtonUncounted.Size = new System.Drawing.Size(95, 20);
            this.radioButtonUncounted.TabIndex = 3;
            this.radioButtonUncounted.TabStop = false;
            this.radioButtonUncounted.Text = "Uncounted";
            //
            // radioButtonAll
            //
            this.radioButtonAll.Checked = true;
            this.radioButtonAll.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonAll.Location = new System.Drawing.Point(195, 69);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(42, 20);
            this.radioButtonAll.TabIndex = 4;
            this.radioButtonAll.Text = "All";
            //
            // comboBoxBin
            //
            this.comboBoxBin.DisplayMember = "BinName";
            this.comboBoxBin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxBin.Location = new System.Drawing.Point(84, 16);
            this.comboBoxBin.Name = "comboBoxBin";
            this.comboBoxBin.Size = new System.Drawing.Size(153, 26);
            this.comboBoxBin.TabIndex = 0;
            this.comboBoxBin.ValueMember = "BinID";
            //
            // comboBoxItem
            //
            this.comboBoxItem.DisplayMember = "FullName";
            this.comboBoxItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxItem.Location = new System.Drawing.Point(84, 42);
            this.comboBoxItem.Name = "comboBoxItem";
            this.comboBoxItem.Size = new System.Drawing.Size(153, 26);
            this.comboBoxItem.TabIndex = 1;
            this.comboBoxItem.ValueMember = "NCItemInventoryID";
            //
            // pbX
            //
            this.pbX.Image = ((System.Drawing.Image)(resources.GetObject("pbX.Image")));
            this.pbX.Location = new System.Drawing.Point(222, 2);
            this.pbX.Name = "pbX";
            this.pbX.Size = new System.Drawing.Size(14, 14);
            this.pbX.Click += new System.EventHandler(this.pbX_Click);
            //
            // FormCountItemsList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pbX);
            this.Controls.Add(this.comboBoxItem);
            this.Controls.Add(this.comboBoxBin);
            this.Controls.Add(this.radioButtonAll);
            this.Controls.Add(this.radioButtonUncounted);
            this.Controls.Add(this.radioButtonCounted);
            this.Controls.Add(this.buttonPerformCount);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonFilter);
            this.Controls.Add(this.buttonEditCount);
            this.Controls.Add(this.buttonDeleteCount);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.dataGridCountItems);
            this.Name = "FormCountItemsList";
            this.Text = AppContext.GetApplicationName();
            this.Activated += new System.EventHandler(this.FormCountItemsList_Activated);
            this.Closed += new System.EventHandler(this.FormCountItemsList_Closed);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
