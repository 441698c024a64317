/*
 * Records inventory counts on a small-screen form: the user picks a bin and an item from combos
 * bound to DSCountInfo tables, enters or scans a lot/serial number, and the matching row in Table1
 * receives the counted quantity. In manual use, Check runs ValidateValues and then LoadCount,
 * which reveals the quantity fields, and OK or Save & New runs Save. Save writes the quantity into
 * the Table1 row and into DSCounts.CountItems. Auto Scan and Auto Check drive the same path from
 * LostFocus handlers instead of buttons. The shared fields iScanTracker, bInLostLotFocus and
 * bInLoad keep those chained focus events in order and stop them from re-entering each other.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Classes;

namespace CalteZo.AllOrdersMobile.Forms
{
    public class FormCountItem : AllOrdersMobileForm
    {
        /// <summary>
        /// Scan progress states held in iScanTracker. A non-empty bin leaving focus moves it to
        /// VALID_BIN. An item leaving focus after that, or with the bin combo disabled, moves it to
        /// VALID_ITEM. An auto-scan save from the lot box resets it to DO_NOTHING.
        /// </summary>
        private const int VALID_BIN = 1;
        private const int VALID_ITEM = 2;
        private const int DO_NOTHING = 0;

        // Member variables and constants.
        private int iScanTracker = DO_NOTHING;
        /// <summary>
        /// The Table1 row being counted. ValidateValues, SetItemDetails, the GS1 scan path and the
        /// second constructor set it; LoadCount and Save read it, so it must point at a row before
        /// either of them runs.
        /// </summary>
        DataRowView drvCount;
        /// <summary>
        /// Filled only by GetComboValues, which zeroes both IDs first so that a failed validation
        /// never leaves an earlier ID in place.
        /// </summary>
        int ItemId;
        int BinId;
        /// <summary>
        /// Re-entrancy guard shared by the lot and item focus handlers and by SelectedIndexChanged.
        /// Those handlers move focus themselves, which raises further LostFocus events while they
        /// are still running.
        /// </summary>
        bool bInLostLotFocus = false;
        /// <summary>
        /// While set, comboBoxItem_SelectedIndexChanged skips SetItemDetails, so combo changes made
        /// by code do not start item lookups or auto checks.
        /// </summary>
        bool bInLoad = false;

        private IContainer components = null;
        private Label labelHeader;
        private Label label1;
        private TextBox textBoxLotSerial;
        private Label label2;
        private Label label3;
        private Label labelCurrentQtyCaption;
        private Label labelItemDesc;
        private Label labelItemDescCaption;
        private Label labelCurrentQty;
        private Label labelUOM;
        private Label labelUOMCaption;
        private TextBox textBoxNewQty;
        private Label labelNewQtyCaption;
        private Button buttonCancel;
        private Button buttonOK;
        private Button buttonCheck;
        private Button buttonSaveNew;
        private CheckBox checkBoxAutoScan;
        private CheckBox checkBoxAutoCheck;
        private ComboBox comboBoxBin;
        private ComboBox comboBoxItem;
        private LinkLabel linkLabelTabStop;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelHeader = new Label();
            this.label1 = new Label();
            this.textBoxLotSerial = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.labelCurrentQtyCaption = new Label();
            this.labelItemDesc = new Label();
            this.labelItemDescCaption = new Label();
            this.labelCurrentQty = new Label();
            this.labelUOM = new Label();
            this.labelUOMCaption = new Label();
            this.textBoxNewQty = new TextBox();
            this.labelNewQtyCaption = new Label();
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.buttonCheck = new Button();
            this.buttonSaveNew = new Button();
            this.checkBoxAutoScan = new CheckBox();
            this.checkBoxAutoCheck = new CheckBox();
            this.comboBoxBin = new ComboBox();
            this.comboBoxItem = new ComboBox();
            this.linkLabelTabStop = new LinkLabel();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = DockStyle.Top;
            this.labelHeader.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelHeader.Location = new Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(240, 20);
            this.labelHeader.Text = "Count Item";
            this.labelHeader.TextAlign = ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.label1.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.label1.Location = new Point(3, 70);
            this.label1.Name = "label1";
            this.label1.Size = new Size(74, 20);
            this.label1.Text = "Item";
            // 
            // textBoxLotSerial
            // 
            this.textBoxLotSerial.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.textBoxLotSerial.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.textBoxLotSerial.Location = new Point(70, 95);
            this.textBoxLotSerial.Name = "textBoxLotSerial";
            this.textBoxLotSerial.Size = new Size(167, 21);
            this.textBoxLotSerial.TabIndex = 3;
            this.textBoxLotSerial.KeyDown += new KeyEventHandler(this.Ctrl_KeyDown);
            this.textBoxLotSerial.LostFocus += new EventHandler(this.textBoxLotSerial_LostFocus);
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.label2.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.label2.Location = new Point(3, 97);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 18);
            this.label2.Text = "Lot/Sl #";
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.label3.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.label3.Location = new Point(3, 44);
            this.label3.Name = "label3";
            this.label3.Size = new Size(74, 20);
            this.label3.Text = "Bin";
            // 
            // labelCurrentQtyCaption
            // 
            this.labelCurrentQtyCaption.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.labelCurrentQtyCaption.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.labelCurrentQtyCaption.Location = new Point(3, 180);
            this.labelCurrentQtyCaption.Name = "labelCurrentQtyCaption";
            this.labelCurrentQtyCaption.Size = new Size(74, 18);
            this.labelCurrentQtyCaption.Text = "Current Qty";
            this.labelCurrentQtyCaption.Visible = false;
            // 
            // labelItemDesc
            // 
            this.labelItemDesc.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.labelItemDesc.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.labelItemDesc.Location = new Point(70, 121);
            this.labelItemDesc.Name = "labelItemDesc";
            this.labelItemDesc.Size = new Size(167, 30);
            // 
            // labelItemDescCaption
            // 
            this.labelItemDescCaption.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.labelItemDescCaption.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.labelItemDescCaption.Location = new Point(3, 124);
            this.labelItemDescCaption.Name = "labelItemDescCaption";
            this.labelItemDescCaption.Size = new Size(70, 18);
            this.labelItemDescCaption.Text = "Desc";
            // 
            // labelCurrentQty
            // 
            this.labelCurrentQty.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.labelCurrentQty.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.labelCurrentQty.Location = new Point(83, 179);
            this.labelCurrentQty.Name = "labelCurrentQty";
            this.labelCurrentQty.Size = new Size(154, 19);
            this.labelCurrentQty.Text = "123";
            this.labelCurrentQty.Visible = false;
            // 
            // labelUOM
            // 
            this.labelUOM.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.labelUOM.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.labelUOM.Location = new Point(83, 199);
            this.labelUOM.Name = "labelUOM";
            this.labelUOM.Size = new Size(154, 18);
            this.labelUOM.Text = "123";
            this.labelUOM.Visible = false;
            // 
            // labelUOMCaption
            // 
            this.labelUOMCaption.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.labelUOMCaption.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.labelUOMCaption.Location = new Point(3, 200);
            this.labelUOMCaption.Name = "labelUOMCaption";
            this.labelUOMCaption.Size = new Size(74, 18);
            this.labelUOMCaption.Text = "UOM";
            this.labelUOMCaption.Visible = false;
            // 
            // textBoxNewQty
            // 
            this.textBoxNewQty.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.textBoxNewQty.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.textBoxNewQty.Location = new Point(70, 220);
            this.textBoxNewQty.Name = "textBoxNewQty";
            this.textBoxNewQty.Size = new Size(167, 21);
            this.textBoxNewQty.TabIndex = 6;
            this.textBoxNewQty.Visible = false;
            this.textBoxNewQty.KeyDown += new KeyEventHandler(this.Ctrl_KeyDown);
            this.textBoxNewQty.LostFocus += new EventHandler(this.textBoxNewQty_LostFocus);
            // 
            // labelNewQtyCaption
            // 
            this.labelNewQtyCaption.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.labelNewQtyCaption.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.labelNewQtyCaption.Location = new Point(3, 221);
            this.labelNewQtyCaption.Name = "labelNewQtyCaption";
            this.labelNewQtyCaption.Size = new Size(74, 18);
            this.labelNewQtyCaption.Text = "New Qty";
            this.labelNewQtyCaption.Visible = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonCancel.BackColor = Color.White;
            this.buttonCancel.Location = new Point(122, 271);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(115, 20);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.buttonOK.BackColor = Color.White;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new Point(3, 271);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(115, 20);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCheck
            // 
            this.buttonCheck.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.buttonCheck.BackColor = Color.White;
            this.buttonCheck.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.buttonCheck.Location = new Point(3, 154);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new Size(234, 20);
            this.buttonCheck.TabIndex = 5;
            this.buttonCheck.Text = "Check";
            this.buttonCheck.Click += new EventHandler(this.buttonCheck_Click);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.buttonSaveNew.BackColor = Color.White;
            this.buttonSaveNew.Enabled = false;
            this.buttonSaveNew.Location = new Point(3, 247);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new Size(234, 20);
            this.buttonSaveNew.TabIndex = 7;
            this.buttonSaveNew.Text = "Save && New";
            this.buttonSaveNew.Click += new EventHandler(this.buttonSaveNew_Click);
            // 
            // checkBoxAutoScan
            // 
            this.checkBoxAutoScan.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.checkBoxAutoScan.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.checkBoxAutoScan.Location = new Point(3, 22);
            this.checkBoxAutoScan.Name = "checkBoxAutoScan";
            this.checkBoxAutoScan.Size = new Size(90, 16);
            this.checkBoxAutoScan.TabIndex = 0;
            this.checkBoxAutoScan.Text = "Auto Scan";
            this.checkBoxAutoScan.Click += new EventHandler(this.checkBoxAutoScan_Click);
            // 
            // checkBoxAutoCheck
            // 
            this.checkBoxAutoCheck.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.checkBoxAutoCheck.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.checkBoxAutoCheck.Location = new Point(95, 22);
            this.checkBoxAutoCheck.Name = "checkBoxAutoCheck";
            this.checkBoxAutoCheck.Size = new Size(100, 16);
            this.checkBoxAutoCheck.TabIndex = 0;
            this.checkBoxAutoCheck.Text = "Auto Check";
            this.checkBoxAutoCheck.Click += new EventHandler(this.checkBoxAutoCheck_Click);
            // 
            // comboBoxBin
            // 
            this.comboBoxBin.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.comboBoxBin.DisplayMember = "BinName";
            this.comboBoxBin.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBoxBin.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.comboBoxBin.Location = new Point(70, 40);
            this.comboBoxBin.Name = "comboBoxBin";
            this.comboBoxBin.Size = new Size(167, 21);
            this.comboBoxBin.TabIndex = 1;
            this.comboBoxBin.ValueMember = "BinID";
            this.comboBoxBin.LostFocus += new EventHandler(this.comboBoxBin_LostFocus);
            this.comboBoxBin.KeyDown += new KeyEventHandler(this.Ctrl_KeyDown);
            // 
            // comboBoxItem
            // 
            this.comboBoxItem.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.comboBoxItem.DisplayMember = "FullName";
            this.comboBoxItem.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBoxItem.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.comboBoxItem.Location = new Point(70, 67);
            this.comboBoxItem.Name = "comboBoxItem";
            this.comboBoxItem.Size = new Size(167, 21);
            this.comboBoxItem.TabIndex = 2;
            this.comboBoxItem.ValueMember = "NCItemInventoryID";
            this.comboBoxItem.LostFocus += new EventHandler(this.comboBoxItem_LostFocus);
            this.comboBoxItem.SelectedIndexChanged += new EventHandler(this.comboBoxItem_SelectedIndexChanged);
            this.comboBoxItem.KeyDown += new KeyEventHandler(this.Ctrl_KeyDown);
            this.comboBoxItem.TextChanged += new EventHandler(this.comboBoxItem_TextChanged);
            // 
            // linkLabelTabStop
            // 
            this.linkLabelTabStop.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.linkLabelTabStop.Location = new Point(212, 19);
            this.linkLabelTabStop.Name = "linkLabelTabStop";
            this.linkLabelTabStop.Size = new Size(25, 20);
            this.linkLabelTabStop.TabIndex = 4;
            this.linkLabelTabStop.TabStop = false;
            // 
            // FormCountItem
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.linkLabelTabStop);
            this.Controls.Add(this.comboBoxItem);
            this.Controls.Add(this.comboBoxBin);
            this.Controls.Add(this.checkBoxAutoScan);
            this.Controls.Add(this.checkBoxAutoCheck);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxNewQty);
            this.Controls.Add(this.labelNewQtyCaption);
            this.Controls.Add(this.labelUOM);
            this.Controls.Add(this.labelUOMCaption);
            this.Controls.Add(this.labelCurrentQty);
            this.Controls.Add(this.labelCurrentQtyCaption);
            this.Controls.Add(this.labelItemDesc);
            this.Controls.Add(this.labelItemDescCaption);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxLotSerial);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelHeader);
            this.Name = "FormCountItem";
            this.Text = AppContext.GetApplicationName();
            this.Load += new EventHandler(this.FormCountItem_Load);
            this.ResumeLayout(false);
        }

        // Constructor
        public FormCountItem()
        {
            // Raised before the combos get their DataSource, because binding a list can change the
            // selected index and raise SelectedIndexChanged.
            bInLoad = true;
            // Required for Windows Form Designer support
            InitializeComponent();

            checkBoxAutoCheck.Checked = AppContext.Settings.CountAutoCheck;
            checkBoxAutoScan.Checked = AppContext.Settings.CountAutoScan;
            // Hides Check and Save & New when Auto Scan is on, because scans then save through the
            // focus handlers.
            ToggleManualCounting();

            // Table3 supplies bins (BinName/BinID) and Table2 supplies items
            // (FullName/NCItemInventoryID), matching the Display and Value members set in
            // InitializeComponent.
            comboBoxBin.DataSource = AppContext.DSCountInfo.Tables["Table3"];
            comboBoxItem.DataSource = AppContext.DSCountInfo.Tables["Table2"];

            // if only 1 bin, auto select and disable bin combo
            if (AppContext.DSCountInfo.Tables["Table3"].Rows.Count == 1)
            {
                comboBoxBin.Enabled = false;
                // With exactly one bin there is nothing to choose, so that bin stays selected and
                // locked, and every later lookup uses it.
                comboBoxBin.SelectedIndex = 0;
            }
            else
            {
                comboBoxBin.SelectedIndex = -1;
                comboBoxBin.Text = string.Empty;
            }

            // In Auto Check mode ResetForm clears the fields and sets the starting focus;
            // otherwise the same clearing is done here directly.
            if (AppContext.Settings.CountAutoCheck == true)
                ResetForm();
            else
            {
                comboBoxBin.Focus();
                comboBoxItem.Text = "";
                comboBoxItem.SelectedIndex = -1;
                textBoxLotSerial.Text = "";
            }

            ItemId = 0;
            BinId = 0;
            bInLoad = false;
        }
        /// <summary>
        /// Opens the form on an existing count row: the bin and item are selected by their IDs, the
        /// row's lot is shown, and LoadCount goes straight to the quantity stage.
        /// </summary>
        public FormCountItem(DataRowView drvCount)
            : this()
        {
            comboBoxBin.SelectedValue = drvCount["BinID"];
            comboBoxItem.SelectedValue = drvCount["ItemID"];
            // Set after the item is selected, whose lookup points drvCount at the item's first row.
            this.drvCount = drvCount;
            textBoxLotSerial.Text = drvCount["LotSer"].ToString();
            // Shows the row's current and new quantities and locks bin, item and lot, so the row
            // cannot change before Save.
            LoadCount();

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Leaves without writing anything; quantities already saved by Save &amp; New stay in the
        /// tables.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Validates the quantity text, writes it to drvCount, and mirrors it into
        /// DSCounts.CountItems. For example, "" and "abc" are rejected with a message, "-2" is
        /// rejected as negative, and "3.5" is stored.
        /// </summary>
        private bool Save()
        {
            if (textBoxNewQty.Text.Trim() == string.Empty)
            {
                MessageBox.Show("New Quantity must be entered!");
                return false;
            }
            else
            {
                double iNewQty;
                try
                {
                    // double.Parse follows the current culture, so the decimal separator the user
                    // types has to match it.
                    iNewQty = double.Parse(textBoxNewQty.Text.Trim());
                }
                catch
                {
                    MessageBox.Show("Quantity entered is invalid!");
                    return false;
                }

                if (iNewQty < 0)
                {
                    MessageBox.Show("Quantity entered must be >= 0!");
                    return false;
                }
                else
                {
                    // The quantity box is hidden when saving from a scan rather than from the
                    // Check stage, and then the value is added to the stored count. For example, a
                    // stored 4 plus a scan quantity of 1 gives 5. An empty stored value (DBNull
                    // prints as "") uses the scan quantity alone.
                    if (!textBoxNewQty.Visible == true)
                    {
                        iNewQty = drvCount["CntINewQty"].ToString() == "" ? iNewQty : Convert.ToDouble(drvCount["CntINewQty"]) + iNewQty;
                    }
                    drvCount["CntINewQty"] = iNewQty;


                    // The CIID filter finds this row's entry in the CountItems list. With no
                    // match, a new row is built from drvCount and added; otherwise the existing
                    // row's quantity is overwritten.
                    AppContext.BindingSourceCountInfoItems.Filter = string.Format("CIID = {0}", drvCount["CIID"].ToString());
                    DataRowView drvItem = AppContext.BindingSourceCountInfoItems.Current as DataRowView;
                    if (drvItem == null)
                    {
                        DataRow NewRow = AppContext.DSCounts.CountItems.NewRow();
                        NewRow["CIID"] = drvCount["CIID"].ToString();
                        NewRow["BinID"] = drvCount["BinID"];
                        NewRow["ItemID"] = drvCount["ItemID"];
                        NewRow["LotSer"] = textBoxLotSerial.Text;
                        NewRow["CntINewQty"] = iNewQty;
                        NewRow.EndEdit();
                        AppContext.DSCounts.CountItems.Rows.Add(NewRow);
                        // AcceptChanges marks the table's rows as unchanged once the new row is
                        // added.
                        AppContext.DSCounts.CountItems.AcceptChanges();
                    }
                    else
                    {
                        drvItem["CntINewQty"] = iNewQty;
                    }

                    return true;
                }
            }
        }
        /// <summary>
        /// The dialog stays open if Save fails, so the user can correct the quantity.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Resolves the bin and item IDs, then looks for the Table1 row that matches the bin, item
        /// and lot exactly. On success drvCount points at that row.
        /// </summary>
        private bool ValidateValues()
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = AppContext.DSCountInfo.Tables["Table1"];

            if (GetComboValues() == false)
                return false;
            else
            {

                // Single quotes in the lot are doubled for the filter expression. For example, the
                // lot O'Neil becomes 'O''Neil'.
                bs.Filter = string.Format("ItemID = {0} and BinID = {1} and LotSer = '{2}'", ItemId.ToString(), BinId.ToString(), textBoxLotSerial.Text.Replace("'", "''"));
                drvCount = bs.Current as DataRowView;
                bs.Dispose();
                if (drvCount == null)
                {
                    // While the user is still on Auto Scan or one of the combos, a miss is silent:
                    // focus moves to the hidden tab-stop link instead of raising an error in the
                    // middle of entry.
                    if (checkBoxAutoScan.Focused || comboBoxBin.Focused || comboBoxItem.Focused)
                    {
                        linkLabelTabStop.Focus();
                        return false;
                    }
                    else
                    {
                        MessageBox.Show("Invalid Bin, Item or Lot/Serial# !");
                        textBoxLotSerial.Text = "";

                        // Fix .NET bug
                        // Must occur at least 3 times or it doesn't work.
                        if (comboBoxBin.Text.Trim() != "" && comboBoxItem.Text.Trim() != "")
                        {
                            textBoxLotSerial.Focus();
                            textBoxLotSerial.Focus();
                            textBoxLotSerial.Focus();
                        }
                        return false;
                    }
                }
                else
                    return true;
            }
        }
        /// <summary>
        /// Each combo accepts either a list pick, read through SelectedValue, or typed or scanned
        /// text, resolved through AppContext lookups. Invalid text clears that combo, puts focus
        /// back on it, and returns false before the next combo is checked.
        /// </summary>
        private bool GetComboValues()
        {
            ItemId = 0;
            BinId = 0;

            if (AppContext.ValidateBin(comboBoxBin.Text))
            {
                if (comboBoxBin.SelectedIndex != -1)
                {
                    BinId = (int)comboBoxBin.SelectedValue;
                }
                else
                {
                    BinId = AppContext.GetBinID(comboBoxBin.Text);
                }
            }
            else
            {
                comboBoxBin.Text = "";

                // Fix .NET bug
                // Must occur at least 3 times or it doesn't work.
                comboBoxBin.Focus();
                comboBoxBin.Focus();
                comboBoxBin.Focus();

                return false;
            }
            if (AppContext.ValidateItem(comboBoxItem.Text))
            {
                if (comboBoxItem.SelectedIndex != -1)
                {
                    ItemId = (int)comboBoxItem.SelectedValue;
                }
                else
                {
                    ItemId = AppContext.GetItemID(comboBoxItem.Text, Classes.Action.Count);
                }
            }
            else
            {
                comboBoxItem.Text = "";
                comboBoxItem.SelectedIndex = -1;

                // Fix .NET bug
                // Must occur at least 3 times or it doesn't work.
                comboBoxItem.Focus();
                comboBoxItem.Focus();
                comboBoxItem.Focus();

                return false;
            }
            return true;
        }
        /// <summary>
        /// Manual Check: LoadCount runs only once ValidateValues has found a matching row.
        /// </summary>
        private void buttonCheck_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (ValidateValues())
                LoadCount();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Moves the form from the selection stage to the quantity stage.
        /// AppContext.Settings.CountHideCurrentQty decides whether the expected quantity is shown.
        /// </summary>
        private void LoadCount()
        {
            // hide current Qty settings
            labelCurrentQtyCaption.Visible = !AppContext.Settings.CountHideCurrentQty;
            labelCurrentQty.Text = drvCount["CntICurrentQty"].ToString();
            labelCurrentQty.Visible = !AppContext.Settings.CountHideCurrentQty;


            labelUOM.Visible = true;
            labelUOM.Text = drvCount["UOMShort"].ToString();
            labelUOMCaption.Visible = true;

            labelNewQtyCaption.Visible = true;
            textBoxNewQty.Visible = true;

            textBoxLotSerial.Enabled = false;
            comboBoxItem.Enabled = false;
            comboBoxBin.Enabled = false;
            buttonCheck.Enabled = false;
            buttonSaveNew.Enabled = true;
            buttonOK.Enabled = true;

            // A DBNull value passes this test and appears as an empty box.
            if (drvCount["CntINewQty"] != null)
            {
                textBoxNewQty.Text = drvCount["CntINewQty"].ToString();
            }
        }
        /// <summary>
        /// Save &amp; New keeps the form open and returns it to the selection stage only when Save
        /// succeeds.
        /// </summary>
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            if (Save())
                ResetForm();
        }
        /// <summary>
        /// Returns to the selection stage and hides the quantity fields, so the next save has to go
        /// through Check or a scan again. With a single bin, the bin combo is not cleared and focus
        /// starts at the item combo.
        /// </summary>
        private void ResetForm()
        {
            labelCurrentQtyCaption.Visible = false;
            labelCurrentQty.Visible = false;
            labelUOM.Visible = false;
            labelUOMCaption.Visible = false;
            labelNewQtyCaption.Visible = false;
            textBoxNewQty.Visible = false;

            textBoxLotSerial.Enabled = true;
            textBoxLotSerial.Text = string.Empty;
            comboBoxItem.Enabled = true;
            comboBoxItem.Text = string.Empty;
            comboBoxItem.SelectedIndex = -1;
            labelItemDesc.Text = "";

            // if only 1 bin, auto select and disable bin combo
            if (AppContext.DSCountInfo.Tables["Table3"].Rows.Count == 1)
            {
                comboBoxBin.Enabled = false;
                comboBoxItem.Text = string.Empty;
                comboBoxItem.SelectedIndex = -1;
                comboBoxItem.Focus();
            }
            else
            {
                comboBoxBin.Enabled = true;
                comboBoxBin.Text = string.Empty;
                comboBoxBin.SelectedIndex = -1;
                comboBoxBin.Focus();
            }
            buttonCheck.Enabled = true;
            buttonSaveNew.Enabled = false;
            buttonOK.Enabled = false;
        }
        /// <summary>
        /// Auto Scan and Auto Check exclude each other: turning Auto Scan on clears Auto Check, and
        /// both settings are saved.
        /// </summary>
        private void checkBoxAutoScan_Click(object sender, EventArgs e)
        {
            if (checkBoxAutoScan.Checked)
            {
                checkBoxAutoCheck.Checked = false;
                AppContext.Settings.CountAutoCheck = checkBoxAutoCheck.Checked;
            }
            AppContext.Settings.CountAutoScan = checkBoxAutoScan.Checked;

            AppContext.SaveSettings();

            ToggleManualCounting();
        }
        /// <summary>
        /// While Auto Scan is on, a click on Auto Check is undone and no setting is saved.
        /// </summary>
        private void checkBoxAutoCheck_Click(object sender, EventArgs e)
        {
            if (checkBoxAutoScan.Checked)
            {
                checkBoxAutoCheck.Checked = false;
            }
            else
            {
                AppContext.Settings.CountAutoCheck = checkBoxAutoCheck.Checked;
                AppContext.SaveSettings();
            }
        }
        private void ToggleManualCounting()
        {
            buttonCheck.Visible = !checkBoxAutoScan.Checked;
            buttonSaveNew.Visible = !checkBoxAutoScan.Checked;
        }
        /// <summary>
        /// Handles leaving the lot box in one of three ways. In Auto Scan mode it saves a quantity
        /// of 1 once a valid item has been recorded. In Auto Check mode it runs Check. Otherwise it
        /// moves focus to the Check button.
        /// </summary>
        private void textBoxLotSerial_LostFocus(object sender, EventArgs e)
        {
            if (bInLostLotFocus == true)
                return;

            bInLostLotFocus = true;

            if (AppContext.Settings.CountAutoScan)
            {
                // Without a valid item, leaving the lot box does nothing, which keeps partial
                // scans from saving.
                if (iScanTracker != VALID_ITEM)
                {
                    bInLostLotFocus = false;
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                if (ValidateValues())
                {
                    // The quantity box is still hidden here, so Save adds 1 to the stored count
                    // instead of replacing it.
                    textBoxNewQty.Text = "1";
                    buttonSaveNew_Click(this, EventArgs.Empty);
                    if (comboBoxBin.Enabled)
                        comboBoxBin.Focus();
                    else
                        comboBoxItem.Focus();

                    iScanTracker = DO_NOTHING;
                }
                Cursor.Current = Cursors.Default;

            }
            else if (AppContext.Settings.CountAutoCheck)
            {
                buttonCheck_Click(this, EventArgs.Empty);
            }
            else
            {
                buttonCheck.Focus();
            }

            bInLostLotFocus = false;
        }
        private void FormCountItem_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// A non-empty bin marks the scan sequence as having a bin and moves focus to the item
        /// combo. bInLoad is raised during the move so a selection change it causes skips
        /// SetItemDetails.
        /// </summary>
        private void comboBoxBin_LostFocus(object sender, EventArgs e)
        {
            if (iScanTracker != VALID_BIN && comboBoxBin.Text.Trim().Equals("") == false)
            {
                iScanTracker = VALID_BIN;
                bInLoad = true;
                comboBoxItem.Focus();
                bInLoad = false;

            }
        }
        /// <summary>
        /// Without GS1 scanning, this advances the scan tracker and looks up the typed or scanned
        /// item. With GS1, ScanSplit breaks the scanned text into item, lot, expiry and quantity,
        /// and a matching row is saved at once. Either way the fields are cleared afterwards for
        /// the next scan.
        /// </summary>
        private void comboBoxItem_LostFocus(object sender, EventArgs e)
        {
            if (bInLostLotFocus == true)
                return;
            try
            {
                bInLostLotFocus = true;
                if (comboBoxItem.Text.Trim().Equals("") == false)
                {

                    string sItemScan = "";
                    string sLotScan = "";
                    string sExpScan = "";
                    double dQScan = 0;

                    if (AppContext.Settings.ScanGS1 == false)
                    {
                        if (iScanTracker == VALID_BIN || comboBoxBin.Enabled == false)
                            iScanTracker = VALID_ITEM;

                        // non-gs1 and no bin scanning required.
                        SetItemDetails(AppContext.GetItemID(comboBoxItem.Text.Trim(), Classes.Action.Count));
                    }
                    else
                    {
                        if (AppContext.ScanSplit(comboBoxItem.Text.Trim(), ref sItemScan, ref sLotScan, ref sExpScan, ref dQScan))
                        {
                            comboBoxItem.Text = sItemScan;
                            textBoxLotSerial.Text = sLotScan;
                            textBoxNewQty.Text = dQScan.ToString();
                            // IDs are looked up again from text, because the scan fills the
                            // combo's text and not its selected value.
                            int ItemID = AppContext.GetItemID(comboBoxItem.Text.Trim(), Classes.Action.Count);
                            int BinID = AppContext.GetBinID(comboBoxBin.Text);

                            // Confirms that the item and lot belong to this count in the bin before
                            // binding to it, so Save never runs against a missing row.
                            if (AppContext.DSCountInfo.Tables["Table1"].Select("ItemID=" + ItemID.ToString() + " and BinID=" + BinID.ToString() + " and LotSer='" + textBoxLotSerial.Text.Replace("'", "''") + "'").Length <= 0)
                            {
                                MessageBox.Show("Invalid item & lot/serial # for this count.");
                            }
                            else
                            {
                                BindingSource bs = new BindingSource();
                                bs.DataSource = AppContext.DSCountInfo.Tables["Table1"];
                                bs.Filter = "ItemID=" + ItemID.ToString() + " and BinID=" + BinID.ToString() + " and LotSer='" + textBoxLotSerial.Text.Replace("'", "''") + "'";
                                drvCount = bs.Current as DataRowView;
                                bs.Dispose();

                                if (!Save())
                                {
                                    MessageBox.Show("Unable to save this scan.");
                                }
                            }
                        }
                        // Clears the fields whether or not the scan parsed, so each scan starts
                        // from empty.
                        textBoxLotSerial.Text = string.Empty;
                        comboBoxItem.Text = string.Empty;
                        comboBoxItem.SelectedIndex = -1;
                        comboBoxItem.Text = string.Empty;
                        comboBoxItem.SelectedIndex = -1;

                        textBoxNewQty.Text = string.Empty;
                        comboBoxItem.Focus();
                    }
                }
            }
            finally
            {
                bInLostLotFocus = false;
            }
        }
        /// <summary>
        /// A pick from the list, outside loading and outside the focus handlers, loads item
        /// details. A cleared selection blanks the description.
        /// </summary>
        private void comboBoxItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bInLostLotFocus == true)
                return;
            if (comboBoxItem.SelectedIndex != -1 && bInLoad == false)
            {
                // Get Item LOT from DataTable.
                int itemID = (int)comboBoxItem.SelectedValue;
                if (itemID > 0)
                    SetItemDetails(itemID);
            }
            else
            {
                labelItemDesc.Text = "";
            }
        }
        /// <summary>
        /// Every text edit blanks the description; it comes back only when an item is resolved
        /// again.
        /// </summary>
        private void comboBoxItem_TextChanged(object sender, EventArgs e)
        {
            labelItemDesc.Text = "";
        }
        /// <summary>
        /// Only in Auto Check mode: leaving the quantity box with a number saves and starts a new
        /// entry, and anything else is cleared.
        /// </summary>
        private void textBoxNewQty_LostFocus(object sender, EventArgs e)
        {
            if (AppContext.Settings.CountAutoCheck == false)
                return;
            if (textBoxNewQty.Text.Trim() != "" && AppContext.IsNumeric(textBoxNewQty.Text.Trim()))
                buttonSaveNew_Click(this, EventArgs.Empty);
            else
                textBoxNewQty.Text = "";
        }
        /// <summary>
        /// Filters Table1 by item alone, so it uses that item's first row in any bin. That row
        /// gives the description and the suggested lot. Items without a lot go straight to Check
        /// when Auto Check is on; otherwise a lot is pre-filled and selected so the next scan
        /// overwrites it.
        /// </summary>
        private void SetItemDetails(int iItemId)
        {
            if (iItemId > 0)
            {
                string sIdealLotSer = "";
                BindingSource bs = new BindingSource();
                bs.DataSource = AppContext.DSCountInfo.Tables["Table1"];
                bs.Filter = string.Format("ItemID = {0} ", iItemId.ToString());
                drvCount = bs.Current as DataRowView;

                if (drvCount != null)
                {
                    labelItemDesc.Text = drvCount["ItemDesc"].ToString();
                    sIdealLotSer = drvCount["LotSer"].ToString().Trim();
                }

                if (sIdealLotSer == "")
                {
                    if (AppContext.Settings.CountAutoCheck)
                        buttonCheck_Click(this, EventArgs.Empty);
                    if (!AppContext.Settings.CountAutoScan)
                        buttonCheck.Focus();
                }
                else
                {
                    textBoxLotSerial.Text = sIdealLotSer;
                    textBoxLotSerial.SelectAll();
                }

                // The filter is cleared before disposal so the BindingSource lets go of its
                // filtered view of Table1.
                bs.Filter = string.Empty;
                bs.Dispose();
            }
        }
        /// <summary>
        /// Enter, LineFeed and Tab move focus by hand. Only visible text boxes, and visible enabled
        /// combos, can be chosen, so buttons and check boxes are skipped.
        /// </summary>
        private void Ctrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.LineFeed || e.KeyCode == Keys.Tab)
            {
                Control ctrl = AppContext.GetNextControl(sender as Control, false, this);
                while (true)
                {
                    // for a combo box to be able to receive focus
                    // must be visible and enabled
                    if (ctrl.Visible)
                    {
                        // Text boxes are accepted even when disabled.
                        if (ctrl as TextBox != null)
                            break;
                        else if (ctrl as ComboBox != null)
                            if (sender == textBoxNewQty && AppContext.Settings.CountAutoCheck)
                            {
                                if (ctrl.Name == "comboBoxBin" || ctrl.Name == "comboBoxItem")
                                {
                                    if (comboBoxBin.Items.Count > 1)
                                    {
                                        comboBoxBin.Enabled = true;
                                        comboBoxBin.Focus();
                                    }
                                    else
                                    {
                                        comboBoxItem.Enabled = true;
                                        comboBoxItem.Focus();
                                    }
                                    break;
                                }
                            }
                            else if (ctrl.Enabled)
                                break;
                    }
                    ctrl = AppContext.GetNextControl(ctrl, false, this);
                }
                // Marks the key as handled so it is not also processed by the control itself.
                e.Handled = true;

                // If the search came back to the sender, focus goes to the next control after it
                // whatever its type.
                if (ctrl == sender)
                {
                    AppContext.GetNextControl(sender as Control, false, this).Focus();
                }
                else
                {
                    // With GS1 scanning, reaching the lot box runs the item combo's scan handling
                    // instead, because a GS1 scan already carries the lot.
                    if (ctrl.Name == "textBoxLotSerial" && AppContext.Settings.ScanGS1)
                    {
                        comboBoxItem_LostFocus(sender, new EventArgs());
                    }
                    else
                    ctrl.Focus();
                }
            }
        }
    }
}
