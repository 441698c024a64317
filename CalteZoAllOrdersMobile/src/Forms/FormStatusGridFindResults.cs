/*
 * Shows a warehouse find result table one page at a time and lets the user start a move, transfer
 * or inventory adjustment on the selected row. Load registers the form in
 * WarehousingUtilities.OpenFindGridResults, which Dispose clears again. It also works out the page
 * count from the WarehouseFindNoRows setting and shows page 0. NavigateResults copies one page of
 * rows, chosen by their RowNumber column, into a new "Items" table bound to the grid, and
 * re-queries quantities while NeedsReload is true. PerformAction builds an Adjustments from the
 * selected row and opens modal dialogs, whose result may close this form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Forms.Warehousing;
using CalteZo.AllOrdersMobile.Model;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Properties;

namespace CalteZo.AllOrdersMobile.Forms
{
    /// <summary>
    /// Find results for status grid.
    /// </summary>
    public class FormStatusGridFindResults : Form
    {
        private Label labelHeader;
        private Label labelResult;
        private Panel panel1;
        private ComboBox comboBoxItemAction;
        private Label labelActivity;
        private Button buttonGo;
        private DataGrid dataGridResults;
        private Panel panelNavigation;
        private Button buttonNext;
        private Button buttonPrevious;
        private Label labelPageNumber;
        private Button btnClose;
        /// <summary>
        /// Zero-based index of the page on screen; only NavigateResults changes it.
        /// </summary>
        private int _currentPageNo = 0;
        /// <summary>
        /// Full result set. NavigateResults adds page rows by position into a Clone of it, so its
        /// columns must be ItemId, FullName, BinId, BinName, HasLotSer, LotSer, SumQty and
        /// RowNumber, in that order.
        /// </summary>
        private DataTable _dtItemsAvailable;
        /// <summary>
        /// Page count; Load sets it to at least 1.
        /// </summary>
        private int _noOfPages;
        /// <summary>
        /// Used by CreateAdjustment as both the source and the destination location of every
        /// adjustment.
        /// </summary>
        private Location _searchedLocation = new Location();
        /// <summary>
        /// Decides in PeformActionOnDialogResult whether an OK result closes this form; Bin
        /// searches stay open.
        /// </summary>
        private SearchTypes _searchType = SearchTypes.Bin;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the shared reference set in Load never
            // outlives the form.
            WarehousingUtilities.OpenFindGridResults = null;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelResult = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonGo = new System.Windows.Forms.Button();
            this.comboBoxItemAction = new System.Windows.Forms.ComboBox();
            this.labelActivity = new System.Windows.Forms.Label();
            this.dataGridResults = new System.Windows.Forms.DataGrid();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.labelPageNumber = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Status Grid Find Results";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelResult
            // 
            this.labelResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelResult.Location = new System.Drawing.Point(0, 20);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(240, 38);
            this.labelResult.Text = "Results for: ";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonGo);
            this.panel1.Controls.Add(this.comboBoxItemAction);
            this.panel1.Controls.Add(this.labelActivity);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 262);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 32);
            // 
            // buttonGo
            // 
            this.buttonGo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonGo.BackColor = System.Drawing.Color.White;
            this.buttonGo.Location = new System.Drawing.Point(200, 6);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new System.Drawing.Size(37, 20);
            this.buttonGo.TabIndex = 13;
            this.buttonGo.Text = "Go";
            this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
            // 
            // comboBoxItemAction
            // 
            this.comboBoxItemAction.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.comboBoxItemAction.Location = new System.Drawing.Point(70, 5);
            this.comboBoxItemAction.Name = "comboBoxItemAction";
            this.comboBoxItemAction.Size = new System.Drawing.Size(124, 23);
            this.comboBoxItemAction.TabIndex = 1;
            // 
            // labelActivity
            // 
            this.labelActivity.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelActivity.Location = new System.Drawing.Point(20, 6);
            this.labelActivity.Name = "labelActivity";
            this.labelActivity.Size = new System.Drawing.Size(53, 20);
            this.labelActivity.Text = "Activity";
            // 
            // dataGridResults
            // 
            this.dataGridResults.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGridResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridResults.Location = new System.Drawing.Point(0, 58);
            this.dataGridResults.Name = "dataGridResults";
            this.dataGridResults.AllowSorting = false;
            this.dataGridResults.Size = new System.Drawing.Size(240, 204);
            this.dataGridResults.TabIndex = 3;
            // 
            // panelNavigation
            // 
            this.panelNavigation.BackColor = System.Drawing.Color.White;
            this.panelNavigation.Controls.Add(this.labelPageNumber);
            this.panelNavigation.Controls.Add(this.buttonNext);
            this.panelNavigation.Controls.Add(this.buttonPrevious);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelNavigation.Location = new System.Drawing.Point(0, 232);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(240, 30);
            // 
            // labelPageNumber
            // 
            this.labelPageNumber.Location = new System.Drawing.Point(81, 7);
            this.labelPageNumber.Name = "labelPageNumber";
            this.labelPageNumber.Size = new System.Drawing.Size(80, 20);
            this.labelPageNumber.Text = "Page";
            this.labelPageNumber.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonNext.BackColor = System.Drawing.Color.White;
            this.buttonNext.Location = new System.Drawing.Point(167, 7);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(70, 20);
            this.buttonNext.TabIndex = 15;
            this.buttonNext.Text = "Next >";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonPrevious.BackColor = System.Drawing.Color.White;
            this.buttonPrevious.Location = new System.Drawing.Point(3, 7);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(70, 20);
            this.buttonPrevious.TabIndex = 14;
            this.buttonPrevious.Text = "< Prev";
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(218, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(22, 20);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "X";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormStatusGridFindResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panelNavigation);
            this.Controls.Add(this.dataGridResults);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.labelHeader);
            this.MinimizeBox = false;
            this.Name = "FormStatusGridFindResults";
            this.Text = "AllOrdersMobile, Version=3.0.1.0, Culture=neutral, PublicKeyToken=null";
            this.Load += new System.EventHandler(this.FormStatusGridFindResults_Load);
            this.Activated += new System.EventHandler(this.FormStatusGridFindResults_Activated);
            this.panel1.ResumeLayout(false);
            this.panelNavigation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IContainer components = null;

        /// <summary>
        /// Starts with an empty table and leaves the result label at its designer text.
        /// </summary>
        public FormStatusGridFindResults()
        {
            InitializeComponent();
            _dtItemsAvailable = new DataTable();
        }

        public FormStatusGridFindResults(DataTable dtItemAvailable, Location searchedLocation,
                                         SearchTypes searchType, string searchValue)
        {
            InitializeComponent();
            _searchedLocation = searchedLocation;
            _dtItemsAvailable = dtItemAvailable;
            _searchType = searchType;

            labelResult.Text = string.Format("Result for: Location {0}, {1} {2}",
                                                searchedLocation.LocLocation, searchType, searchValue);
        }        

        /// <summary>
        /// While true, NavigateResults accepts any page number and refreshes each row's quantity
        /// from ItemAvailable.Search.
        /// </summary>
        public bool NeedsReload { get; set; }

        private void FormStatusGridFindResults_Activated(object sender, EventArgs e)
        {
            if (NeedsReload)
            {
                // The flag is cleared only after navigating, because NavigateResults reads it to
                // decide whether to re-query quantities.
                NavigateResults(_currentPageNo);
                NeedsReload = false;
            }
        }

        private void FormStatusGridFindResults_Load(object sender, EventArgs e)
        {
            WarehousingUtilities.OpenFindGridResults = this;
            // No action is preselected; PerformAction refuses to run until one is chosen.
            comboBoxItemAction.DataSource = EnumHelper.ToList(typeof(ItemActions));
            comboBoxItemAction.DisplayMember = "Value";
            comboBoxItemAction.ValueMember = "Key";
            comboBoxItemAction.SelectedIndex = -1;
            // Integer division, then one extra page for any remainder. For example, 25 rows at 10
            // per page gives 2, plus 1, so 3 pages. 20 rows gives exactly 2. 7 rows gives 0, so
            // navigation is hidden and the count becomes 1.
            _noOfPages = _dtItemsAvailable.Rows.Count / AppContext.Settings.WarehouseFindNoRows;
            if (_noOfPages == 0)
            {
                panelNavigation.Visible = false;
                _noOfPages = 1;
            }
            else
            {
                _noOfPages += _dtItemsAvailable.Rows.Count % AppContext.Settings.WarehouseFindNoRows == 0 ? 0 : 1; 
            }
            CreateTableStyle();
            NavigateResults(0);
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // Out-of-range pages are ignored by NavigateResults, so the first page has no effect
            // here.
            NavigateResults(_currentPageNo - 1);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Out-of-range pages are ignored by NavigateResults, so the last page has no effect
            // here.
            NavigateResults(_currentPageNo + 1);
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            PerformAction();
        }

        /// <summary>
        /// Create the style for the data table.
        /// </summary>
        public void CreateTableStyle()
        {
            // The Bin column is always shown. The Lot / Ser# column appears only when the full
            // result set holds more than one distinct LotSer value.
            var dataView = new DataView(_dtItemsAvailable);
            bool showsBin = true;

            DataTable dtdistinctLotSer = dataView.ToTable(true, "LotSer");
            bool showsLotSer = dtdistinctLotSer != null && dtdistinctLotSer.Rows.Count > 1;

            // Splits the grid width evenly. For example, with Bin shown and Lot/Ser hidden, 4 - 0
            // - 1 = 3 columns, and a 240-pixel grid gives each column 80.
            var columnsToShow = 4 - (showsBin ? 0 : 1) - (showsLotSer ? 0 : 1);
            var columnWidth = dataGridResults.Width/columnsToShow;

            var tableStyle = new DataGridTableStyle();
            // Must match the TableName that NavigateResults gives the page table, or the DataGrid
            // ignores this style.
            tableStyle.MappingName = "Items";
            DataGridTextBoxColumn textBoxColumn;

            if (showsBin)
            {
                textBoxColumn = new DataGridTextBoxColumn();
                textBoxColumn.HeaderText = "Bin";
                textBoxColumn.MappingName = "BinName";
                textBoxColumn.Format = "";
                textBoxColumn.FormatInfo = null;
                textBoxColumn.Width = columnWidth;
                tableStyle.GridColumnStyles.Add(textBoxColumn);
            }

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.HeaderText = "Item";
            textBoxColumn.MappingName = "FullName";
            textBoxColumn.Format = "";
            textBoxColumn.FormatInfo = null;
            textBoxColumn.Width = columnWidth;
            tableStyle.GridColumnStyles.Add(textBoxColumn);

            if (showsLotSer)
            {
                textBoxColumn = new DataGridTextBoxColumn();
                textBoxColumn.HeaderText = "Lot / Ser#";
                textBoxColumn.MappingName = "LotSer";
                textBoxColumn.Format = "";
                textBoxColumn.FormatInfo = null;
                textBoxColumn.Width = columnWidth;
                tableStyle.GridColumnStyles.Add(textBoxColumn);
            }

            textBoxColumn = new DataGridTextBoxColumn();
            textBoxColumn.HeaderText = "QOH";
            textBoxColumn.MappingName = "SumQty";
            textBoxColumn.Format = "";
            textBoxColumn.FormatInfo = null;
            textBoxColumn.Width = columnWidth;
            tableStyle.GridColumnStyles.Add(textBoxColumn);

            //Add the style to the DataGrid.
            dataGridResults.TableStyles.Clear();
            // This runs on every page change, so clearing first keeps a single style for "Items".
            dataGridResults.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// Navigate to a specific page. 
        /// </summary>
        /// <param name="newPageNumber">New page number to navigate to.</param>
        public void NavigateResults(int newPageNumber)
        {
            // Out-of-range pages are ignored unless NeedsReload is true, which lets a reload
            // redraw the current page unconditionally.
            if ((newPageNumber < 0 || newPageNumber >= _noOfPages) &&
                !NeedsReload) return;
            _currentPageNo = newPageNumber;
            // Shown one-based, e.g. "3 of 3" on the last of three pages.
            labelPageNumber.Text = string.Format("{0} of {1}", _currentPageNo + 1, _noOfPages);
            buttonPrevious.Visible = _currentPageNo != 0;
            buttonNext.Visible = _currentPageNo + 1 < _noOfPages;
            // RowNumber is treated as one-based. At 10 rows per page, page 0 selects 1 to 10 and
            // page 2 selects 21 to 30.
            var filter = string.Format("RowNumber >= {0} AND RowNumber <= {1}",
                                        _currentPageNo * AppContext.Settings.WarehouseFindNoRows + 1,
                                        (_currentPageNo + 1) * AppContext.Settings.WarehouseFindNoRows);

            DataRow[] foundRows = _dtItemsAvailable.Select(filter);
            // Clone copies only the schema, so the page table starts empty with the same columns.
            DataTable dtItemsPage = _dtItemsAvailable.Clone();

            foreach (DataRow drItemAvailable in foundRows)
            {
                decimal sumQty = Convert.ToDecimal(drItemAvailable["SumQty"]);
                // On reload, the first search result's Quantity replaces the stored SumQty. If
                // nothing is found, the old value stays. The full table itself is never updated.
                if (NeedsReload)
                {
                    var itemsAvailable = ItemAvailable.Search(Convert.ToInt32(drItemAvailable["ItemId"]),
                        Convert.ToInt32(drItemAvailable["BinId"]),
                        Convert.ToString(drItemAvailable["LotSer"]));

                    if (itemsAvailable != null && itemsAvailable.Count > 0)
                    {
                        sumQty = itemsAvailable[0].Quantity;
                    }     
                }
                // Values are passed by position, so this order must follow the column order of
                // _dtItemsAvailable.
                dtItemsPage.Rows.Add(new object[] {
                                                    drItemAvailable["ItemId"], drItemAvailable["FullName"],
                                                    drItemAvailable["BinId"], drItemAvailable["BinName"], 
                                                    drItemAvailable["HasLotSer"], drItemAvailable["LotSer"],
                                                    sumQty, drItemAvailable["RowNumber"]
                                                  });
            }
            // Marks the copied rows as unchanged before binding.
            dtItemsPage.AcceptChanges();
            dtItemsPage.TableName = "Items";
            dataGridResults.DataSource = dtItemsPage;
            // Rebuilt per page, because whether the Lot/Ser column shows depends on the whole data
            // set.
            CreateTableStyle();
        }

        private void PerformAction()
        {
            // An action must be chosen before a row is examined.
            if (comboBoxItemAction.SelectedIndex == -1)
            {
                MessageBox.Show(Resources.FindResultsSelectAction);
                comboBoxItemAction.Focus();
                return;
            }

            // The row index is relative to the current page table, not the full result set. An
            // empty page may still report row 0, so the index must fall within the page's rows.
            if (dataGridResults.CurrentRowIndex < 0 || dataGridResults.CurrentRowIndex >= (dataGridResults.DataSource as DataTable)?.Rows.Count)
            {
                // The user is sent back to the action list even when the missing choice is the
                // row.
                MessageBox.Show(Resources.FindResultsSelectItem);
                comboBoxItemAction.Focus();
                return;
            }

            var dtPage = dataGridResults.DataSource as DataTable;
            if (dtPage == null)
            {
                MessageBox.Show(Resources.FindResultsGetGridItems);
                return;
            }

            // CurrentRowIndex indexes the current page table, not _dtItemsAvailable.
            DataRow drSelectedItem = dtPage.Rows[dataGridResults.CurrentRowIndex];

            if (drSelectedItem == null)
            {
                MessageBox.Show(Resources.FindResultsSelectedItemDetails);
                return;
            }

            // Full moves and transfers keep the row's whole quantity. Partial ones ask for a
            // quantity first, and add or deduct go through a pending adjustments list. Any other
            // ItemActions value does nothing.
            switch ((ItemActions)comboBoxItemAction.SelectedValue)
            {
                case ItemActions.MoveBin:
                    NavigateToFormMove(drSelectedItem, TypeOfTransfer.Bin);
                    break;

                case ItemActions.TransferToLocation:
                    NavigateToFormMove(drSelectedItem, TypeOfTransfer.Location);
                    break;

                case ItemActions.MovePartiallyToBin:
                    NavigateToFormEditLine(drSelectedItem, TypeOfTransfer.Bin);
                    break;

                case ItemActions.TransferPartiallyToLocation:
                    NavigateToFormEditLine(drSelectedItem, TypeOfTransfer.Location);
                    break;

                case ItemActions.AddToInventory:
                    NavigateToFormEditLineAdjust(drSelectedItem, AdjustmentType.ADD);
                    break;

                case ItemActions.DeductFromInventory:
                    NavigateToFormEditLineAdjust(drSelectedItem, AdjustmentType.DEDUCT);
                    break;
            }
        }

        /// <summary>
        /// The adjustment carries the row's full SumQty as Qty.
        /// </summary>
        private void NavigateToFormMove(DataRow drSelectedItem, TypeOfTransfer typeOfTransfer)
        {
            Adjustments adjustment = CreateAdjustment(drSelectedItem);
            adjustment.Type = AdjustmentType.BIN_MOVE;
            using (var formMove = new FormMove(MoveScreen.To, typeOfTransfer, adjustment, false))
            {
                DialogResult result = formMove.ShowDialog();
                PeformActionOnDialogResult(result);
            }
        }

        /// <summary>
        /// A Yes from the quantity dialog continues to FormMove with the entered quantity. Any
        /// other result goes straight to PeformActionOnDialogResult.
        /// </summary>
        private void NavigateToFormEditLine(DataRow drSelectedItem, TypeOfTransfer typeOfTransfer)
        {
            Adjustments adjustment = CreateAdjustment(drSelectedItem);
            adjustment.Type = AdjustmentType.BIN_MOVE;
            using (var formEditLine = new FormEditLine(adjustment))
            {
                DialogResult result = formEditLine.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    adjustment.Qty = formEditLine.QuantityEntered;
                    using (var formMove = new FormMove(MoveScreen.To, typeOfTransfer, adjustment, false))
                    {
                        result = formMove.ShowDialog();
                        PeformActionOnDialogResult(result);
                    }
                }
                else
                    PeformActionOnDialogResult(result);
            }
        }

        /// <summary>
        /// The adjustment stays in the source bin, so the destination bin is copied from the
        /// source. It is then typed as ADD or DEDUCT instead of a bin move.
        /// </summary>
        private void NavigateToFormEditLineAdjust(DataRow drSelectedItem, AdjustmentType adjustmentType)
        {
            Adjustments adjustment = CreateAdjustment(drSelectedItem);
            adjustment.ToBinId = adjustment.FromBinId;
            adjustment.ToBinName = adjustment.FromBinName;
            adjustment.Type = adjustmentType;

            using (var formEditLine = new FormEditLine(adjustment))
            {
                DialogResult result = formEditLine.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    adjustment.Qty = formEditLine.QuantityEntered;

                    // The pending list dialog receives this single adjustment.
                    var adjustmentList = new List<Adjustments>();
                    adjustment.Add();
                    adjustmentList.Add(adjustment);

                    using (var formAdjustments = new FormPendingAdjustmentsList(adjustmentList))
                    {
                        result = formAdjustments.ShowDialog();
                        PeformActionOnDialogResult(result);
                    }
                }
                else
                    PeformActionOnDialogResult(result);
            }
        }

        /// <summary>
        /// Every value is read through ToString and then converted, so the row must hold values
        /// that parse as int and decimal. Source and destination location are both the searched
        /// location.
        /// </summary>
        private Adjustments CreateAdjustment(DataRow drSelectedItem)
        {
            return new Adjustments
            {
                FromBinId = Convert.ToInt32(drSelectedItem["BinId"].ToString()),
                FromBinName = drSelectedItem["BinName"].ToString(),
                ItemId = Convert.ToInt32(drSelectedItem["ItemId"].ToString()),
                ItemName = drSelectedItem["FullName"].ToString(),
                LotSer = drSelectedItem["LotSer"].ToString(),
                Qty = Convert.ToDecimal(drSelectedItem["SumQty"].ToString()),
                LocFrom = _searchedLocation.LocLocation,
                LocTo = _searchedLocation.LocLocation,
                LocIdFrom = _searchedLocation.LocId,
                LocIdTo = _searchedLocation.LocId,
                Status = AdjustmentStatus.CREATED
            };
        }

        /// <summary>
        /// Cancel always closes this form and passes Cancel on as its DialogResult. OK closes it
        /// only for non-Bin searches. Any other result, such as No, leaves it open.
        /// </summary>
        private void PeformActionOnDialogResult(DialogResult result)
        {
            if (result == DialogResult.Cancel)
            {
                DialogResult = result;
                Close();
            }
            else if (result == DialogResult.OK)
            {
                if (_searchType == SearchTypes.Bin)
                    return;
                DialogResult = result;
                Close();
            }
        }

        #region Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult.
            Close();
        }

        #endregion //Events
    }
}
