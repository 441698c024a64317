/*
 * Shows pending stock adjustments in a paged, filterable list with checkboxes, and lets the user
 * edit one quantity, delete lines or submit all adjustments. Data enters through
 * PrepareAdjustmentsList, which builds _pendingAdjustments and adds a negated partner line before
 * each move-type line. FilterData narrows that list into _filteredList using the three combo
 * boxes, and CalculateNumberPages and NavigateResults then pass one page of it to
 * PopulateListView. Edit, delete and submit each change _pendingAdjustments and then call
 * FilterData(true, true) followed by NavigateResults, so the view reflects the change. The combo
 * handlers are unhooked while code sets data sources or selections, so only user changes trigger
 * filtering. The caller learns how the form closed through DialogResult: Cancel, OK or Abort.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Forms.Warehousing;
using CalteZo.AllOrdersMobile.Model;
using CalteZo.AllOrdersMobile.Properties;
namespace CalteZo.AllOrdersMobile.Forms.Warehousing
{
    public class FormPendingAdjustmentsList : Form
    {
        #region Local enums

        /// <summary>
        /// Column order of the list view. The values are cast to int and used as indexes into
        /// Columns and SubItems. They must match the order columns are added in InitializeComponent
        /// and the order of strings built in PopulateListView.
        /// </summary>
        enum ListViewColumns
        {
            CheckBoxColumn,
            SequenceId,
            LocFrom,
            LocTo,
            ItemName,
            BinName,
            FromBin,
            ToBin,
            LotSer,
            Qty,
            ErrorMessage
        }

        #endregion
        #region Instance variables

        /// <summary>
        /// Full working set after PrepareAdjustmentsList, including the added negated partner
        /// lines. Edits, deletes and submit results are applied to this list.
        /// </summary>
        private List<Adjustments> _pendingAdjustments;
        /// <summary>
        /// Lines that paging draws from. After ClearForm this is the same list object as
        /// _pendingAdjustments; after FilterData it is a new list.
        /// </summary>
        private List<Adjustments> _filteredList;
        /// <summary>
        /// Page count of _filteredList. CalculateNumberPages never leaves it below 1.
        /// </summary>
        private int _noOfPages;
        /// <summary>
        /// Zero-based index of the page currently shown.
        /// </summary>
        private int _currentPageNo = 0;
        #endregion
        #region IDE generated code ************************************************
        #region CTOR
        /// <summary>
        /// Leaves the list empty, so the Load handler falls back to Adjustments.GetAll.
        /// </summary>
        public FormPendingAdjustmentsList()
        {
            InitializeComponent();
            this._pendingAdjustments = new List<Adjustments>();
        }

        /// <summary>
        /// Expands the given lines right away. A null or empty argument leaves the list empty, and
        /// Load then falls back to GetAll.
        /// </summary>
        public FormPendingAdjustmentsList(List<Adjustments> pendingAdjustments)
        {
            InitializeComponent();
            this.PrepareAdjustmentsList(pendingAdjustments);
        }
        #endregion
        #region Event handlers

        #region Form events
        private void FormPendingAdjustmentsList_Load(object sender, EventArgs e)
        {
            this.LoadPendingData();
        }

        /// <summary>
        /// Forces Abort only when the sender is a Button named "CloseButton". Any other close keeps
        /// whatever DialogResult was already set.
        /// </summary>
        private void FormPendingAdjustmentsList_Closing(object sender, CancelEventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(Button))
            {
                if (string.Equals(((Button)sender).Name, "CloseButton"))
                {
                    this.DialogResult = DialogResult.Abort;
                }
            }
        }
        #endregion
        #region Button events
        private void buttonWHSMenu_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // Detaches the closing handler before Close, so the handler cannot change the Cancel
            // result.
            this.Closing -= this.FormPendingAdjustmentsList_Closing;
            this.Close();
        }

        /// <summary>
        /// SubmitScans returns 1 on success and 0 on failure. It returns -1 when it has already
        /// shown its own message, so -1 leaves msg empty and nothing more is shown.
        /// </summary>
        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            var result = SubmitScans();
            var msg = string.Empty;
            if (result == 1)
                msg = Resources.ScansSubmissionSuccess;
            else if (result == 0)
                msg = Resources.ScansSubmissionError;
            if (msg.Length > 0)
                MessageBox.Show(msg);
        }

        private void buttonContinueScanning_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Closing -= this.FormPendingAdjustmentsList_Closing;
            this.Close();
            // Runs after Close. If a find-grid results form is registered, it is flagged to
            // reload.
            if (WarehousingUtilities.OpenFindGridResults != null)
            {
                WarehousingUtilities.OpenFindGridResults.NeedsReload = true;
            }
        }
        #endregion
        #region Picture page clicks
        private void pictureBoxPrevPage_Click(object sender, EventArgs e)
        {
            // NavigateResults is called with false here, so a page before the first or past the
            // last is ignored rather than clamped.
            this.NavigateResults(this._currentPageNo - 1, false);
        }

        private void pictureBoxNextPage_Click(object sender, EventArgs e)
        {
            this.NavigateResults(this._currentPageNo + 1, false);
        }
        #endregion
        #region Picture toolbar buttons
        private void pictureBoxEdit_Click(object sender, EventArgs e)
        {
            this.EditSelectedLine();
        }

        private void pictureBoxDelete_Click(object sender, EventArgs e)
        {
            this.DeleteSelectedLines();
        }

        private void pictureBoxClear_Click(object sender, EventArgs e)
        {
            this.ClearForm();
        }
        #endregion
        #region Combo box
        /// <summary>
        /// This path validates, so if all three combos have no selection the user gets a prompt and
        /// the list stays unchanged.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FilterData(false, false);
        }

        /// <summary>
        /// InitializeComponent already subscribes each combo once. Callers therefore pair false
        /// then true, which keeps exactly one subscription. Adding again without removing first
        /// would run the filter twice per change.
        /// </summary>
        private void HookComboboxValueChangedEvent(bool canRegister)
        {
            if (canRegister)
            {
                comboBoxBin.SelectedIndexChanged += this.comboBox_SelectedIndexChanged;
                comboBoxItem.SelectedIndexChanged += this.comboBox_SelectedIndexChanged;
                comboBoxLocation.SelectedIndexChanged += this.comboBox_SelectedIndexChanged;
            }
            else
            {
                comboBoxBin.SelectedIndexChanged -= this.comboBox_SelectedIndexChanged;
                comboBoxItem.SelectedIndexChanged -= this.comboBox_SelectedIndexChanged;
                comboBoxLocation.SelectedIndexChanged -= this.comboBox_SelectedIndexChanged;
            }
        }
        #endregion
        #endregion
        #region Utilities
        /// <summary>
        /// Runs on Load. If the still-empty list comes back empty from GetAll, the form shows a
        /// message and closes with Abort. Otherwise it fills the filter combos and shows page 1
        /// unfiltered.
        /// </summary>
        private void LoadPendingData()
        {
            if (this._pendingAdjustments == null || _pendingAdjustments.Count == 0)
                this.PrepareAdjustmentsList(Adjustments.GetAll());

            if (_pendingAdjustments.Count == 0)
            {
                MessageBox.Show(Resources.NoPendingItems);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            else
            {
                this.LoadFilterData();
                this.ClearForm();
            }
        }

        /// <summary>
        /// Collects distinct names for the three filters. Bins come from both FromBinName and
        /// ToBinName, and locations from both LocFrom and LocTo. Each list is sorted and bound as a
        /// combo data source.
        /// </summary>
        private void LoadFilterData()
        {
            var distinctBins = new List<string>();
            var distinctLocations = new List<string>();
            var distinctItems = new List<string>();
            foreach (var item in _pendingAdjustments)
            {
                if (distinctBins.Contains(item.FromBinName) == false)
                    distinctBins.Add(item.FromBinName);
                if (distinctBins.Contains(item.ToBinName) == false)
                    distinctBins.Add(item.ToBinName);
                if (distinctLocations.Contains(item.LocFrom) == false)
                    distinctLocations.Add(item.LocFrom);
                if (distinctLocations.Contains(item.LocTo) == false)
                    distinctLocations.Add(item.LocTo);
                if (distinctItems.Contains(item.ItemName) == false)
                    distinctItems.Add(item.ItemName);
            }

            distinctBins.Sort();
            distinctItems.Sort();
            distinctLocations.Sort();

            // Binding a DataSource can raise SelectedIndexChanged, so the handlers are off while
            // the three lists are assigned.
            this.HookComboboxValueChangedEvent(false);

            comboBoxBin.DataSource = distinctBins;
            comboBoxItem.DataSource = distinctItems;
            comboBoxLocation.DataSource = distinctLocations;

            this.HookComboboxValueChangedEvent(true);
        }

        /// <summary>
        /// Makes the action panel visible and clears all three filters while the handlers are
        /// unhooked. It then shows every pending line starting at page 1.
        /// </summary>
        private void ClearForm()
        {
            this.panelActionButtons.Visible = true;

            this.HookComboboxValueChangedEvent(false);

            this.comboBoxLocation.SelectedIndex = -1;
            this.comboBoxLocation.SelectedIndex = -1;
            this.comboBoxItem.SelectedIndex = -1;
            this.comboBoxItem.SelectedIndex = -1;
            this.comboBoxBin.SelectedIndex = -1;
            this.comboBoxBin.SelectedIndex = -1;

            this.HookComboboxValueChangedEvent(true);

            // Shares the reference rather than copying. Removals from _pendingAdjustments are
            // therefore also seen here until FilterData builds a new list.
            _filteredList = _pendingAdjustments;
            this.CalculateNumberPages();
            this.NavigateResults(0, false);
        }

        /// <summary>
        /// Rebuilds the rows for one page. A SUCCESS status uses image 1 and an ERROR status uses
        /// image 0 from imageList1; CREATED and any other status get no icon (-1).
        /// </summary>
        private void PopulateListView(List<Adjustments> itemsList)
        {
            listViewPendingAdjustments.Items.Clear();
            var noOfFromToLines = 0;
            var noOfErrorLines = 0;
            foreach (var adjustment in itemsList)
            {
                // The string order follows ListViewColumns. The first value is empty because that
                // column only holds the checkbox.
                var item = new ListViewItem(new[] {
                        string.Empty,
                        adjustment.SequenceId.ToString(),
                        adjustment.LocFrom,
                        adjustment.LocTo,
                        adjustment.ItemName,
                        adjustment.BinName,
                        adjustment.FromBinName,
                        adjustment.ToBinName,
                        adjustment.LotSer,
                        adjustment.QtyString,
                        adjustment.ErrorMessage
                });

                int imageIndex;
                switch (adjustment.Status)
                {
                    case AdjustmentStatus.SUCCESS:
                        imageIndex = 1;
                        break;
                    case AdjustmentStatus.ERROR:
                        imageIndex = 0;
                        break;
                    case AdjustmentStatus.CREATED:
                    default:
                        imageIndex = -1;
                        break;
                }
                item.ImageIndex = imageIndex;

                noOfErrorLines += adjustment.Status == AdjustmentStatus.ERROR ? 1 : 0;
                listViewPendingAdjustments.Items.Add(item);
                noOfFromToLines +=
                    (adjustment.Type == AdjustmentType.LOCATION_MOVE || adjustment.Type == AdjustmentType.MOVE_LOC_BIN_ALL) ? 1 : 0;
            }

            // Width 0 hides a column, and visibility is decided per page. If the page has at least
            // one LOCATION_MOVE or MOVE_LOC_BIN_ALL line, To, From Bin and To Bin are shown and
            // Bin is hidden; otherwise the reverse. Error Message appears only when the page has
            // an ERROR line.
            listViewPendingAdjustments.Columns[(int)ListViewColumns.LocTo].Width = (noOfFromToLines == 0) ? 0 : 120;
            listViewPendingAdjustments.Columns[(int)ListViewColumns.FromBin].Width = (noOfFromToLines == 0) ? 0 : 60;
            listViewPendingAdjustments.Columns[(int)ListViewColumns.ToBin].Width = (noOfFromToLines == 0) ? 0 : 60;

            listViewPendingAdjustments.Columns[(int)ListViewColumns.BinName].Width = (noOfFromToLines == 0) ? 60 : 0;
            listViewPendingAdjustments.Columns[(int)ListViewColumns.ErrorMessage].Width = (noOfErrorLines == 0) ? 0 : 120;
            listViewPendingAdjustments.Columns[(int)ListViewColumns.CheckBoxColumn].Width = (noOfErrorLines == 0) ? 40 : 40;
        }

        /// <summary>
        /// Rebuilds _pendingAdjustments from scratch. Each LOCATION_MOVE or BIN_MOVE_ALL line is
        /// preceded by a copy with the same SequenceId and negated Qty. For example, a move of 5
        /// lists -5 then 5, and a BIN_MOVE_ALL lists -ALL then ALL. Edit, delete and submit look
        /// lines up by SequenceId, so they reach both lines of a pair.
        /// </summary>
        private void PrepareAdjustmentsList(List<Adjustments> newAdjustments)
        {
            this._pendingAdjustments = new List<Adjustments>();
            if (newAdjustments == null || newAdjustments.Count == 0)
                return;

            foreach (var adjustment in newAdjustments)
            {
                if (adjustment.Type == AdjustmentType.LOCATION_MOVE || adjustment.Type == AdjustmentType.BIN_MOVE_ALL)
                {
                    var newLine = new Adjustments(adjustment.SequenceId, adjustment.LocIdFrom, adjustment.LocIdTo,
                        adjustment.LocFrom, adjustment.LocTo, adjustment.ItemId, adjustment.ItemName, adjustment.LotSer,
                        adjustment.FromBinId, adjustment.FromBinName, adjustment.ToBinId, adjustment.ToBinName, adjustment.Qty,
                        adjustment.Type, adjustment.Status, adjustment.ErrorMessage);
                    newLine.Qty = -newLine.Qty;
                    newLine.QtyString = (adjustment.Type == AdjustmentType.BIN_MOVE_ALL) ? "-ALL" : newLine.Qty.ToString();
                    this._pendingAdjustments.Add(newLine);
                }
                // Sets the display quantity. The all-quantity types show "ALL", and DEDUCT shows
                // the value with its sign flipped, so a Qty of 3 displays as -3.
                adjustment.QtyString = (adjustment.Type == AdjustmentType.BIN_MOVE_ALL || adjustment.Type == AdjustmentType.MOVE_LOC_BIN_ALL) ? "ALL" : adjustment.Qty.ToString();
                if (adjustment.Type == AdjustmentType.DEDUCT)
                {
                    adjustment.QtyString = (-1 * adjustment.Qty).ToString();
                }
                // Types without the from/to layout copy ToBinName into BinName. This gives the Bin
                // column and the bin filter a value to use.
                if (adjustment.Type != AdjustmentType.LOCATION_MOVE
                    && adjustment.Type != AdjustmentType.MOVE_LOC_BIN_ALL)
                {
                    adjustment.BinName = adjustment.ToBinName;
                }
                this._pendingAdjustments.Add(adjustment);
            }
        }

        /// <summary>
        /// skipValidations lets the method run with no filter selected, which keeps every line.
        /// skipPagination leaves the choice of page to the caller. Criteria are combined with AND,
        /// and a combo whose SelectedValue is null adds no condition.
        /// </summary>
        private void FilterData(bool skipPagination, bool skipValidations)
        {
            if (skipValidations == false)
            {
                if (
                    this.comboBoxBin.SelectedIndex == -1
                    && this.comboBoxItem.SelectedIndex == -1
                    && this.comboBoxLocation.SelectedIndex == -1
                    )
                {
                    MessageBox.Show(Resources.SelectFilter);
                    return;
                }
            }
            this._filteredList = new List<Adjustments>();
            foreach (var adjustment in _pendingAdjustments)
            {
                // The bin filter compares only BinName. The location filter further down accepts a
                // match on either LocFrom or LocTo.
                if (comboBoxBin.SelectedValue != null && comboBoxBin.SelectedValue.ToString() != adjustment.BinName)
                    continue;
                if (comboBoxItem.SelectedValue != null && comboBoxItem.SelectedValue.ToString() != adjustment.ItemName)
                    continue;
                if (comboBoxLocation.SelectedValue != null && comboBoxLocation.SelectedValue.ToString() != adjustment.LocFrom && comboBoxLocation.SelectedValue.ToString() != adjustment.LocTo)
                    continue;
                this._filteredList.Add(adjustment);
            }

            this.CalculateNumberPages();
            if (skipPagination == false)
            {
                this.NavigateResults(0, false);
            }
        }

        /// <summary>
        /// Page count is the ceiling of filtered lines divided by rows per page. For example, 25
        /// lines at 10 rows gives 2, plus 1 for the remainder, so 3 pages. Fewer lines than one
        /// page, including none, give 0; this hides the paging controls and sets the count to 1.
        /// </summary>
        private void CalculateNumberPages()
        {
            this._noOfPages = this._filteredList.Count / AppContext.Settings.PendingAdjustmentsNoRows;
            if (this._noOfPages == 0)
            {
                this.pictureBoxNextPage.Visible = false;
                this.pictureBoxPrevPage.Visible = false;
                this.labelPageNo.Visible = false;
                this._noOfPages = 1;
            }
            else
            {
                this.pictureBoxNextPage.Visible = true;
                this.pictureBoxPrevPage.Visible = true;
                this.labelPageNo.Visible = true;

                this._noOfPages += (this._filteredList.Count % AppContext.Settings.PendingAdjustmentsNoRows) == 0 ? 0 : 1;
            }
        }

        /// <summary>
        /// Public because it changes the page shown. A negative page is ignored. With
        /// canGoToPreviousPage false, a page past the end is also ignored; with true it is clamped
        /// to the last page. For example, after deletions leave 2 pages while page 3 was shown, the
        /// form moves to page 2.
        /// </summary>
        public void NavigateResults(int newPageNumber, bool canGoToPreviousPage)
        {
            if (newPageNumber < 0 || (canGoToPreviousPage == false && newPageNumber >= this._noOfPages))
                return;

            if (canGoToPreviousPage && newPageNumber >= this._noOfPages)
                newPageNumber = this._noOfPages - 1;

            this._currentPageNo = newPageNumber;
            this.labelPageNo.Text = string.Format("{0} of {1}", this._currentPageNo + 1, this._noOfPages);

            this.pictureBoxPrevPage.Visible = this._currentPageNo != 0;
            this.pictureBoxNextPage.Visible = this._currentPageNo + 1 < this._noOfPages;
            this.labelPageNo.Visible = this._noOfPages > 1;

            var itemsList = new List<Adjustments>();

            // Takes up to PendingAdjustmentsNoRows lines starting at page times rows. With 10
            // rows, page index 1 takes items 10 through 19 and stops early at the end of the list.
            for (int i = 0; i < AppContext.Settings.PendingAdjustmentsNoRows; i++)
            {
                if (this._currentPageNo * AppContext.Settings.PendingAdjustmentsNoRows + i < this._filteredList.Count)
                    itemsList.Add(this._filteredList[this._currentPageNo * AppContext.Settings.PendingAdjustmentsNoRows + i]);
                else
                    break;
            }

            this.PopulateListView(itemsList);
        }

        /// <summary>
        /// Works only on checked rows of the current page and requires exactly one distinct
        /// SequenceId. All lines with that id are gathered: one for ordinary lines, or the negated
        /// copy followed by the original for a pair. The dialog receives the last line found.
        /// </summary>
        private void EditSelectedLine()
        {
            if (this.listViewPendingAdjustments.Items.Count == 0)
            {
                MessageBox.Show(Resources.NoAdjustmentsToEdit);
                return;
            }

            var checkedItems = GetCheckedItemsSequence();
            if (checkedItems.Count == 0)
            {
                MessageBox.Show(Resources.NoAdjustmentsSelectedToEdit);
                return;
            }

            if (checkedItems.Count > 1)
            {
                MessageBox.Show(Resources.MoreThanOneAdjustmentEdit);
                return;
            }

            var selectedLines = new List<Adjustments>();
            foreach (var adjustment in _pendingAdjustments)
            {
                if (checkedItems.Contains(adjustment.SequenceId))
                {
                    selectedLines.Add(adjustment);
                }
            }
            using (var editForm = new FormEditLine(selectedLines[selectedLines.Count - 1]))
            {
                if (editForm.ShowDialog() != DialogResult.Yes)
                {
                    return;
                }

                // For a pair, index 1 is the original line. It receives the entered quantity and
                // is saved through Update. The negated copy at index 0 is changed in memory only,
                // so entering 7 gives 7 and -7.
                var index = selectedLines.Count > 1 ? 1 : 0;

                selectedLines[index].Qty = editForm.QuantityEntered;
                selectedLines[index].QtyString = selectedLines[index].Qty.ToString();
                selectedLines[index].Update();
                if (index == 1)
                {
                    selectedLines[0].Qty = -editForm.QuantityEntered;
                    selectedLines[0].QtyString = selectedLines[0].Qty.ToString();
                }
                // Keeps the DEDUCT sign flip consistent with PrepareAdjustmentsList.
                if (selectedLines[index].Type == AdjustmentType.DEDUCT)
                {
                    selectedLines[index].QtyString = (-1 * selectedLines[index].Qty).ToString();
                }
            }
            // Re-filters without the validation prompt, then stays on the current page, clamping
            // it if the list got shorter.
            this.FilterData(true, true);
            this.NavigateResults(this._currentPageNo, true);
        }

        /// <summary>
        /// Removes every line whose SequenceId is checked, including both lines of a pair. The loop
        /// runs backwards so that RemoveAt does not shift indexes the loop has yet to visit.
        /// </summary>
        private void DeleteSelectedLines()
        {
            if (this.listViewPendingAdjustments.Items.Count == 0)
            {
                MessageBox.Show(Resources.NoAdjustmentsToDelete);
                return;
            }

            var checkedItems = GetCheckedItemsSequence();
            if (checkedItems.Count == 0)
            {
                MessageBox.Show(Resources.NoAdjustmentsSelectedToDelete);
                return;
            }

            var answer = MessageBox.Show("Are you sure you want to delete selected lines?", "Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (answer != DialogResult.Yes)
                return;

            for (var i = _pendingAdjustments.Count - 1; i >= 0; i--)
            {
                if (checkedItems.Contains(_pendingAdjustments[i].SequenceId))
                {
                    // If Delete returns false, the method shows an error and returns. Lines
                    // already removed stay out of the list, and the view is not refreshed.
                    if (_pendingAdjustments[i].Delete() == false)
                    {
                        MessageBox.Show(Resources.AdjustmentsDeleteError);
                        return;
                    }
                    _pendingAdjustments.RemoveAt(i);
                }
            }
            MessageBox.Show(Resources.AdjustmentsDeleteSuccess);
            this.FilterData(true, true);
            this.NavigateResults(this._currentPageNo, true);
        }

        /// <summary>
        /// Reads SequenceIds from the hidden column of checked rows on the current page. Duplicates
        /// are dropped, so a checked pair yields one id.
        /// </summary>
        private List<int> GetCheckedItemsSequence()
        {
            List<int> items = new List<int>();
            foreach (ListViewItem item in this.listViewPendingAdjustments.Items)
            {
                if (item.Checked)
                {
                    var sequenceId = Convert.ToInt32(item.SubItems[(int)ListViewColumns.SequenceId].Text);
                    if (items.Contains(sequenceId) == false)
                        items.Add(sequenceId);
                }
            }
            return items;
        }
        #endregion
        #region Other procedures
        /// <summary>
        /// Submits everything Adjustments.GetAll returns, regardless of the current filter. It
        /// returns -1 after showing its own message, 0 when the call throws (the exception is
        /// logged) or returns no tables, and 1 otherwise.
        /// </summary>
        private short SubmitScans()
        {
            DataSet dataSet = null;
            var pendingItems = Adjustments.GetAll();
            if (pendingItems.Count == 0)
            {
                MessageBox.Show(Resources.NoPendingAdjustments);
                return -1;
            }

            try
            {
                dataSet = WarehousingUtilities.SubmitPendingAdjustments(pendingItems);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex);
                return 0;
            }

            if (dataSet == null || dataSet.Tables.Count == 0)
                return 0;

            // Reads the second table of the result. Each row is expected to hold Status, Message
            // and a comma-separated AdjustmentID list.
            var statusTable = dataSet.Tables[1];

            foreach (DataRow row in statusTable.Rows)
            {
                var adjustmentStatusText = row["Status"].ToString();
                var message = row["Message"].ToString();
                var sequenceIdList = Convert.ToString(row["AdjustmentID"]);
                // Status text is parsed case-insensitively into AdjustmentStatus. A MESSAGE row
                // shows its text and ends processing with -1, so rows after it are not applied.
                var adjustmentStatus = (AdjustmentStatus)Enum.Parse(typeof(AdjustmentStatus), adjustmentStatusText, true);
                var list = sequenceIdList.Split(',');

                if (adjustmentStatus == AdjustmentStatus.MESSAGE)
                {
                    MessageBox.Show(message);
                    return -1;
                }

                // For example, "12,15" yields ids 12 and 15. Every in-memory line with each id,
                // including both lines of a pair, receives the row's status and message.
                for (var i = 0; i <= list.Length - 1; i++)
                {
                    var adjustmentId = Convert.ToInt32(list[i]);
                    var matchingLines = _pendingAdjustments.FindAll(p => p.SequenceId == adjustmentId);
                    matchingLines.ForEach(adjustment => this.UpdateAdjustment(adjustment, adjustmentStatus, message));
                }
            }

            // Redraws from page 1 so the new status icons and error messages are visible.
            this.FilterData(true, true);
            this.NavigateResults(0, true);

            return 1;
        }

        /// <summary>
        /// Changes only the in-memory line and does not save it. PopulateListView uses these two
        /// values for the row icon and the Error Message column.
        /// </summary>
        private void UpdateAdjustment(Adjustments adjustment, AdjustmentStatus status, string message)
        {
            adjustment.Status = status;
            adjustment.ErrorMessage = message;
        }

        #endregion

        #region Generated by IDE

        private System.Windows.Forms.Panel panelLocation;
        private System.Windows.Forms.ComboBox comboBoxLocation;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.Panel panelItem;
        private System.Windows.Forms.ComboBox comboBoxItem;
        private System.Windows.Forms.Label labelItem;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox comboBoxBin;
        private System.Windows.Forms.Label labelBin;
        private System.Windows.Forms.Panel panelActionButtons;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button buttonWHSMenu;
        private System.Windows.Forms.Button buttonSubmit;
        private System.Windows.Forms.Button buttonContinueScanning;
        private System.Windows.Forms.PictureBox pictureBoxPrevPage;
        private System.Windows.Forms.PictureBox pictureBoxNextPage;
        private System.Windows.Forms.PictureBox pictureBoxDelete;
        private System.Windows.Forms.PictureBox pictureBoxClear;
        private System.Windows.Forms.Label labelPageNo;
        private System.Windows.Forms.ListView listViewPendingAdjustments;
        private System.Windows.Forms.ColumnHeader columnHeaderSequenceID;
        private System.Windows.Forms.ColumnHeader columnHeaderFrom;
        private System.Windows.Forms.ColumnHeader columnHeaderTo;
        private System.Windows.Forms.ColumnHeader columnHeaderItem;
        private System.Windows.Forms.ColumnHeader columnHeaderBin;
        private System.Windows.Forms.ColumnHeader columnHeaderLotSer;
        private System.Windows.Forms.ColumnHeader columnHeaderQty;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ColumnHeader columnHeaderCheck;
        private System.Windows.Forms.ColumnHeader columnHeaderFromBin;
        private System.Windows.Forms.ColumnHeader columnHeaderToBin;
        private System.Windows.Forms.PictureBox pictureBoxEdit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeaderErrorMessage;

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base form
        /// release its resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The order of Columns.Add must match ListViewColumns. imageList1 loads
        /// two images, which become the image indexes 0 and 1 chosen in PopulateListView. Each
        /// combo's SelectedIndexChanged is subscribed here once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPendingAdjustmentsList));
            this.panelLocation = new System.Windows.Forms.Panel();
            this.comboBoxLocation = new System.Windows.Forms.ComboBox();
            this.labelLocation = new System.Windows.Forms.Label();
            this.panelItem = new System.Windows.Forms.Panel();
            this.comboBoxItem = new System.Windows.Forms.ComboBox();
            this.labelItem = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboBoxBin = new System.Windows.Forms.ComboBox();
            this.labelBin = new System.Windows.Forms.Label();
            this.panelActionButtons = new System.Windows.Forms.Panel();
            this.pictureBoxEdit = new System.Windows.Forms.PictureBox();
            this.labelPageNo = new System.Windows.Forms.Label();
            this.pictureBoxDelete = new System.Windows.Forms.PictureBox();
            this.pictureBoxClear = new System.Windows.Forms.PictureBox();
            this.pictureBoxNextPage = new System.Windows.Forms.PictureBox();
            this.pictureBoxPrevPage = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonWHSMenu = new System.Windows.Forms.Button();
            this.buttonSubmit = new System.Windows.Forms.Button();
            this.buttonContinueScanning = new System.Windows.Forms.Button();
            this.listViewPendingAdjustments = new System.Windows.Forms.ListView();
            this.columnHeaderCheck = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSequenceID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFrom = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderItem = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBin = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFromBin = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderToBin = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLotSer = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderQty = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.columnHeaderErrorMessage = new System.Windows.Forms.ColumnHeader();
            this.panelLocation.SuspendLayout();
            this.panelItem.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelActionButtons.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            //
            // panelLocation
            //
            this.panelLocation.BackColor = System.Drawing.Color.White;
            this.panelLocation.Controls.Add(this.comboBoxLocation);
            this.panelLocation.Controls.Add(this.labelLocation);
            this.panelLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLocation.Location = new System.Drawing.Point(0, 0);
            this.panelLocation.Name = "panelLocation";
            this.panelLocation.Size = new System.Drawing.Size(240, 25);
            //
            // comboBoxLocation
            //
            this.comboBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLocation.Location = new System.Drawing.Point(76, 1);
            this.comboBoxLocation.Name = "comboBoxLocation";
            this.comboBoxLocation.Size = new System.Drawing.Size(161, 23);
            this.comboBoxLocation.TabIndex = 4;
            this.comboBoxLocation.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            //
            // labelLocation
            //
            this.labelLocation.Location = new System.Drawing.Point(10, 3);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(62, 20);
            this.labelLocation.Text = "Location";
            this.labelLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // panelItem
            //
            this.panelItem.BackColor = System.Drawing.Color.White;
            this.panelItem.Controls.Add(this.comboBoxItem);
            this.panelItem.Controls.Add(this.labelItem);
            this.panelItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelItem.Location = new System.Drawing.Point(0, 25);
            this.panelItem.Name = "panelItem";
            this.panelItem.Size = new System.Drawing.Size(240, 25);
            //
            // comboBoxItem
            //
            this.comboBoxItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxItem.Location = new System.Drawing.Point(76, 1);
            this.comboBoxItem.Name = "comboBoxItem";
            this.comboBoxItem.Size = new System.Drawing.Size(161, 23);
            this.comboBoxItem.TabIndex = 4;
            this.comboBoxItem.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            //
            // labelItem
            //
            this.labelItem.Location = new System.Drawing.Point(33, 3);
            this.labelItem.Name = "labelItem";
            this.labelItem.Size = new System.Drawing.Size(39, 20);
            this.labelItem.Text = "Item";
            this.labelItem.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // panel3
            //
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.comboBoxBin);
            this.panel3.Controls.Add(this.labelBin);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 25);
            //
            // comboBoxBin
            //
            this.comboBoxBin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxBin.Location = new System.Drawing.Point(76, 1);
            this.comboBoxBin.Name = "comboBoxBin";
            this.comboBoxBin.Size = new System.Drawing.Size(161, 23);
            this.comboBoxBin.TabIndex = 4;
            this.comboBoxBin.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            //
            // labelBin
            //
            this.labelBin.Location = new System.Drawing.Point(8, 3);
            this.labelBin.Name = "labelBin";
            this.labelBin.Size = new System.Drawing.Size(64, 20);
            this.labelBin.Text = "Bin";
            this.labelBin.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // panelActionButtons
            //
            this.panelActionButtons.BackColor = System.Drawing.Color.White;
            this.panelActionButtons.Controls.Add(this.pictureBoxEdit);
            this.panelActionButtons.Controls.Add(this.labelPageNo);
            this.panelActionButtons.Controls.Add(this.pictureBoxDelete);
            this.panelActionButtons.Controls.Add(this.pictureBoxClear);
            this.panelActionButtons.Controls.Add(this.pictureBoxNextPage);
            this.panelActionButtons.Controls.Add(this.pictureBoxPrevPage);
            this.panelActionButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelActionButtons.Location = new System.Drawing.Point(0, 75);
            this.panelActionButtons.Name = "panelActionButtons";
            this.panelActionButtons.Size = new System.Drawing.Size(240, 27);
            //
            // pictureBoxEdit
            //
            this.pictureBoxEdit.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxEdit.Image")));
            this.pictureBoxEdit.Location = new System.Drawing.Point(172, 5);
            this.pictureBoxEdit.Name = "pictureBoxEdit";
            this.pictureBoxEdit.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxEdit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxEdit.Tag = "";
            this.pictureBoxEdit.Click += new System.EventHandler(this.pictureBoxEdit_Click);
            //
            // labelPageNo
            //
            this.labelPageNo.Location = new System.Drawing.Point(48, 4);
            this.labelPageNo.Name = "labelPageNo";
            this.labelPageNo.Size = new System.Drawing.Size(100, 20);
            this.labelPageNo.Text = "1 of 1";
            //
            // pictureBoxDelete
            //
            this.pictureBoxDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDelete.BackColor = System.Drawing.Color.White;
            this.pictureBoxDelete.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDelete.Image")));
            this.pictureBoxDelete.Location = new System.Drawing.Point(195, 5);
            this.pictureBoxDelete.Name = "pictureBoxDelete";
            this.pictureBoxDelete.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDelete.Tag = "";
            this.pictureBoxDelete.Click += new System.EventHandler(this.pictureBoxDelete_Click);
            //
            // pictureBoxClear
            //
            this.pictureBoxClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxClear.BackColor = System.Drawing.Color.White;
            this.pictureBoxClear.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClear.Image")));
            this.pictureBoxClear.Location = new System.Drawing.Point(218, 5);
            this.pictureBoxClear.Name = "pictureBoxClear";
            this.pictureBoxClear.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxClear.Tag = "";
            this.pictureBoxClear.Click += new System.EventHandler(this.pictureBoxClear_Click);
            //
            // pictureBoxNextPage
            //
            this.pictureBoxNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxNextPage.BackColor = System.Drawing.Color.White;
            this.pictureBoxNextPage.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNextPage.Image")));
            this.pictureBoxNextPage.Location = new System.Drawing.Point(25, 5);
            this.pictureBoxNextPage.Name = "pictureBoxNextPage";
            this.pictureBoxNextPage.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxNextPage.Click += new System.EventHandler(this.pictureBoxNextPage_Click);
            //
            // pictureBoxPrevPage
            //
            this.pictureBoxPrevPage.BackColor = System.Drawing.Color.White;
            this.pictureBoxPrevPage.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrevPage.Image")));
            this.pictureBoxPrevPage.Location = new System.Drawing.Point(5, 5);
            this.pictureBoxPrevPage.Name = "pictureBoxPrevPage";
            this.pictureBoxPrevPage.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPrevPage.Click += new System.EventHandler(this.pictureBoxPrevPage_Click);
            //
            // panel5
            //
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Controls.Add(this.buttonWHSMenu);
            this.panel5.Controls.Add(this.buttonSubmit);
            this.panel5.Controls.Add(this.buttonContinueScanning);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 267);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(240, 27);
            //
            // buttonWHSMenu
            //
            this.buttonWHSMenu.BackColor = System.Drawing.Color.White;
            this.buttonWHSMenu.Location = new System.Drawing.Point(2, 4);
            this.buttonWHSMenu.Name = "buttonWHSMenu";
            this.buttonWHSMenu.Size = new System.Drawing.Size(81, 20);
            this.buttonWHSMenu.TabIndex = 21;
            this.buttonWHSMenu.Text = "WHS Menu";
            this.buttonWHSMenu.Click += new System.EventHandler(this.buttonWHSMenu_Click);
            //
            // buttonSubmit
            //
            this.buttonSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSubmit.BackColor = System.Drawing.Color.White;
            this.buttonSubmit.Location = new System.Drawing.Point(94, 4);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new System.Drawing.Size(55, 20);
            this.buttonSubmit.TabIndex = 20;
            this.buttonSubmit.Text = "Submit";
            this.buttonSubmit.Click += new System.EventHandler(this.buttonSubmit_Click);
            //
            // buttonContinueScanning
            //
            this.buttonContinueScanning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonContinueScanning.BackColor = System.Drawing.Color.White;
            this.buttonContinueScanning.Location = new System.Drawing.Point(161, 4);
            this.buttonContinueScanning.Name = "buttonContinueScanning";
            this.buttonContinueScanning.Size = new System.Drawing.Size(74, 20);
            this.buttonContinueScanning.TabIndex = 16;
            this.buttonContinueScanning.Text = "Cont. Scan.";
            this.buttonContinueScanning.Click += new System.EventHandler(this.buttonContinueScanning_Click);
            //
            // listViewPendingAdjustments
            //
            this.listViewPendingAdjustments.CheckBoxes = true;
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderCheck);
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderSequenceID);
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderFrom);
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderTo);
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderItem);
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderBin);
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderFromBin);
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderToBin);
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderLotSer);
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderQty);
            this.listViewPendingAdjustments.Columns.Add(this.columnHeaderErrorMessage);
            this.listViewPendingAdjustments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPendingAdjustments.FullRowSelect = true;
            this.listViewPendingAdjustments.LargeImageList = this.imageList1;
            this.listViewPendingAdjustments.Location = new System.Drawing.Point(0, 102);
            this.listViewPendingAdjustments.Name = "listViewPendingAdjustments";
            this.listViewPendingAdjustments.Size = new System.Drawing.Size(240, 165);
            this.listViewPendingAdjustments.SmallImageList = this.imageList1;
            this.listViewPendingAdjustments.TabIndex = 30;
            this.listViewPendingAdjustments.View = System.Windows.Forms.View.Details;
            //
            // columnHeaderCheck
            //
            this.columnHeaderCheck.Text = "";
            this.columnHeaderCheck.Width = 20;
            //
            // columnHeaderSequenceID
            //
            this.columnHeaderSequenceID.Text = "SequenceID";
            this.columnHeaderSequenceID.Width = 0;
            //
            // columnHeaderFrom
            //
            this.columnHeaderFrom.Text = "From";
            this.columnHeaderFrom.Width = 120;
            //
            // columnHeaderTo
            //
            this.columnHeaderTo.Text = "To";
            this.columnHeaderTo.Width = 120;
            //
            // columnHeaderItem
            //
            this.columnHeaderItem.Text = "Item";
            this.columnHeaderItem.Width = 60;
            //
            // columnHeaderBin
            //
            this.columnHeaderBin.Text = "Bin";
            this.columnHeaderBin.Width = 60;
            //
            // columnHeaderFromBin
            //
            this.columnHeaderFromBin.Text = "From Bin";
            this.columnHeaderFromBin.Width = 0;
            //
            // columnHeaderToBin
            //
            this.columnHeaderToBin.Text = "To Bin";
            this.columnHeaderToBin.Width = 0;
            //
            // columnHeaderLotSer
            //
            this.columnHeaderLotSer.Text = "LotSer";
            this.columnHeaderLotSer.Width = 80;
            //
            // columnHeaderQty
            //
            this.columnHeaderQty.Text = "Qty";
            this.columnHeaderQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderQty.Width = 40;
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "ColumnHeader";
            this.columnHeader1.Width = 60;
            //
            // imageList1
            //
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
            this.imageList1.Images.Add((System.Drawing.Icon)(resources.GetObject("resource1")));
            //
            // columnHeaderErrorMessage
            //
            this.columnHeaderErrorMessage.Text = "Error Message";
            this.columnHeaderErrorMessage.Width = 120;
            //
            // FormPendingAdjustmentsList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.listViewPendingAdjustments);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panelActionButtons);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelItem);
            this.Controls.Add(this.panelLocation);
            this.Name = "FormPendingAdjustmentsList";
            this.Text = AppContext.GetApplicationName();
            this.Load += new System.EventHandler(this.FormPendingAdjustmentsList_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPendingAdjustmentsList_Closing);
            this.panelLocation.ResumeLayout(false);
            this.panelItem.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelActionButtons.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
