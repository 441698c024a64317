/*
 * Lets a warehouse user scan a bin, an item or a lot/serial number, look it up, and pass the
 * result to the hosting form through ScannedTextEvent. Enter or Tab in the scan box, or the Scan
 * button, runs HandleNewItemScanned, which validates both text boxes. In Normal mode it then skips
 * any lookup; in Continuous mode it first resolves the text against the bin, item or lot/serial
 * lookup for the checked radio button. Resolved values are kept in BinValue and ItemValue for the
 * host to read in its event handler, and the radio handlers clear them when the scan type changes.
 * The Auto Scan check box decides whether a scan raises the event at once or moves focus to the
 * quantity box, and its state is saved to AppContext.Settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Model;
using CalteZo.AllOrdersMobile.Properties;

// ReSharper disable PossibleNullReferenceException

namespace CalteZo.AllOrdersMobile.Controls.Warehousing
{
    public partial class UserControlScan : UserControl
    {
        #region Constructors
        /// <summary>
        /// Default Construtor, used by designer
        /// </summary>
        public UserControlScan()
        {
            InitializeComponent();
            
            // Any open Find grid result marks the control as opened from Find; Activity reads this
            // flag when deciding whether to hide the Lot/Ser option.
            if (WarehousingUtilities.OpenFindGridResults != null)
                _isFromFind = true;

            // Restoring the saved setting fires checkBoxAutoScan_CheckStateChanged when it differs
            // from the designer's unchecked default, which resets the quantity, sets the Scan
            // button and quantity box state and writes the same value back to the settings.
            checkBoxAutoScan.Checked = AppContext.Settings.WarehouseAutoScan;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Value passed into this control that determines whether
        /// or not the Qty portion of the control should be enabled
        /// </summary>
        public bool CanScanQty
        {
            get
            {
                return _canScanQty;
            }
            set
            {
                _canScanQty = value;
                // Applies the visibility of the quantity label, box, Auto Scan check box and Scan
                // button at once; SetScanType and the Item and Lot/Ser radio handlers reuse the
                // stored value later.
                ShowOrHideQtyScan(_canScanQty);
            }
        }

        /// <summary>
        /// Bin value that corresponds to scanned text
        /// </summary>
        public Bin BinValue
        {
            get
            {
                return _binValue;
            }
            set
            {
                _binValue = value;
            }

        }

        /// <summary>
        /// Item property that corresponds to scanned text
        /// </summary>
        public ItemInventory ItemValue
        {
            get
            {
                return _itemValue;
            }
            set
            {
                _itemValue = value;
            }
        }

        /// <summary>
        /// Quantity shown in the scan label for Item and Lot/Ser scans; it is separate from the
        /// quantity text box, starts at 1 and is set back to 1 when a lot/serial-tracked item is
        /// found.
        /// </summary>
        public decimal DisplayedQty
        {
            get
            {
                return _displayedQty;
            }
            set
            {
                _displayedQty = value;
            }
        }

        /// <summary>
        /// The location whose LocId drives every bin and item lookup, so it needs to be set before
        /// a Continuous scan.
        /// </summary>
        public Location LocationValue
        {
            get
            {
                return _currentLocation;
            }
            set
            {
                _currentLocation = value;
                if (_currentLocation != null)
                {
                    // For a location without bins the Bin option is removed: Lot/Ser moves into
                    // Item's slot before Item moves into Bin's slot, so Item's old position is
                    // read before it is overwritten, and Item scanning is selected.
                    if (!_currentLocation.HasBins)
                    {
                        //hide radio button
                        radioButtonBin.Visible = false;

                        //change left property
                        radioButtonLotSer.Left = radioButtonItem.Left;
                        radioButtonItem.Left = radioButtonBin.Left;

                        //check item radio button
                        SetScanType(SearchTypes.Item);
                    }
                }
            }
        }


        /// <summary>
        /// Scan mode passed in by one of the Scan forms
        /// </summary>
        public ScanMode CurrentScanMode
        {
            get
            {
                return _currentScanMode;
            }
            set
            {
                _currentScanMode = value;
                // Continuous mode always turns quantity entry on; switching back to Normal leaves
                // CanScanQty as it was.
                if (_currentScanMode == ScanMode.Continuous)
                {
                    CanScanQty = true;
                }
            }
        }

        /// <summary>
        /// Wrapper around Scan Text Box
        /// </summary>
        public string ScanText
        {
            get
            {
                // Trimmed, so spaces around scanner output are dropped and a blank box counts as
                // empty in TextBoxValidations.
                return textBoxScan.Text.Trim();
            }
            set
            {
                textBoxScan.Text = value;
            }
        }

        /// <summary>
        /// Wrapper around Qty Text Box
        /// </summary>
        public string QtyText
        {
            get
            {
                return textBoxQty.Text.Trim();
            }
            set
            {
                textBoxQty.Text = value;
            }
        }

        /// <summary>
        /// Returns the checked state of the Autoscan checbox
        /// </summary>
        public bool AutoScanCheckedState
        {
            get
            {
                return checkBoxAutoScan.Checked;
            }
            set
            {
                checkBoxAutoScan.Checked = value;
            }
        }

        public bool BinRadioVisible
        {
            get
            {
                return radioButtonBin.Visible;
            }
            set
            {
                radioButtonBin.Visible = value;
            }
        }

        public bool ItemScanLabelVisible
        {
            get
            {
                return labelItemScan.Visible;
            }
            set
            {
                labelItemScan.Visible = value;
            }
        }

        /// <summary>
        /// Did the user scan the item from the Find Form or from an adjustment
        /// </summary>
        public Classes.Action Activity
        {
            get
            {
                return _activity;
            }
            set
            {
                _activity = value;
                // Outside the Find path, adjustments hide the Lot/Ser option; SetScanType(LotSer)
                // makes it visible again.
                if (!_isFromFind && _activity == Classes.Action.Adjust)
                    radioButtonLotSer.Visible = false;
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Event of this user control that is raised when the
        /// Scan button on the form is pushed
        /// </summary>
        public EventHandler ScannedTextEvent;

        /// <summary>
        /// Method that actually raises the ScannedTextEvent of this user control,
        /// this then causes the scan form to handle the logic for the user control
        /// </summary>
        /// <param name="e"></param>
        private void OnScannedText(EventArgs e)
        {
            // With no subscriber the scan is still processed, but nothing outside the control is
            // notified.
            if (ScannedTextEvent != null)
            {
                ScannedTextEvent(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Reads the checked radio button; when none is checked it falls back to Bin.
        /// </summary>
        public SearchTypes GetScanType()
        {
            if (radioButtonBin.Checked)
            {
                return SearchTypes.Bin;
            }
            else if (radioButtonItem.Checked)
            {
                return SearchTypes.Item;
            }
            else if (radioButtonLotSer.Checked)
            {
                return SearchTypes.LotSer;
            }
            return SearchTypes.Bin;
        }

        public void SetScanType(SearchTypes searchType)
        {
            switch (searchType)
            {
                case SearchTypes.Bin:
                    // Each case detaches the radio's own CheckedChanged handler while checking it,
                    // so that handler cannot null the BinValue or ItemValue a lookup has just
                    // stored (HandleScanByBin and HandleScanByItem call this right after storing a
                    // result). Radios being unchecked still raise their handlers, which ignore the
                    // unchecked state.
                    radioButtonBin.CheckedChanged -= radioButtonBin_CheckedChanged;
                    radioButtonBin.Checked = true;
                    // Bin scans never take a quantity.
                    ShowOrHideQtyScan(false);
                    radioButtonBin.CheckedChanged += radioButtonBin_CheckedChanged;
                    break;
                case SearchTypes.Item:
                    radioButtonItem.CheckedChanged -= radioButtonItem_CheckedChanged;
                    radioButtonItem.Checked = true;
                    ShowOrHideQtyScan(_canScanQty);
                    radioButtonItem.CheckedChanged += radioButtonItem_CheckedChanged;
                    break;
                case SearchTypes.LotSer:
                    // Lot/Ser may have been hidden by Activity, so it is shown before being
                    // selected.
                    radioButtonLotSer.Visible = true;
                    radioButtonLotSer.CheckedChanged -= radioButtonLotSer_CheckedChanged;
                    radioButtonLotSer.Checked = true;
                    ShowOrHideQtyScan(_canScanQty);
                    radioButtonLotSer.CheckedChanged += radioButtonLotSer_CheckedChanged;
                    break;
            }
            // Whatever the type, the scan box is emptied, quantity goes back to 1 and focus
            // returns to the scan box for the next scan.
            ClearTextBoxValues();
            SetFocusOnScanText();
        }

        public void SetFocusOnScanText()
        {
            textBoxScan.Focus();
        }

        public void SetFocusOnQtyText()
        {
            textBoxQty.Focus();
        }

        public void PopulateScanLabel()
        {
            // Example: bin A1, item ABC, Lot/Ser mode with scan text 123 and DisplayedQty 1 gives
            // "Bin A1; Item ABC; LotSer 123; Qty 1"; in Bin mode with no item it gives "Bin A1;
            // Item ; Qty ".
            string scanLabelValue = "Bin {0}; Item {1}{2}; Qty {3}";
            string item = string.Empty;
            string lotser = string.Empty;
            // A resolved item name wins; the raw scan text is used only in Item mode when no name
            // is resolved.
            if (ItemValue != null && !string.IsNullOrEmpty(ItemValue.Name))
            {
                item = ItemValue.Name;
            }
            else if(GetScanType() == SearchTypes.Item)
            {
                item = ScanText;
            }
            // ReSharper disable ConstantConditionalAccessQualifier
            if (GetScanType() == SearchTypes.LotSer)
            {
                var lotserValue = ScanText;
                const string format = "; LotSer {0}";
                // The lot/serial part carries its own leading separator, so it vanishes entirely
                // when the scan box is empty, as it is after SetScanType has cleared it.
                lotser = !string.IsNullOrEmpty(lotserValue) ? string.Format(format, lotserValue) : string.Empty;
            }
            // ReSharper restore ConstantConditionalAccessQualifier
            labelItemScan.Text = string.Format(scanLabelValue, BinValue == null ? string.Empty : BinValue.BinName, item, lotser, GetScanType() == SearchTypes.Bin ? string.Empty : DisplayedQty.ToString());
        }

        public void ShowOrHideQtyScan(bool show)
        {
            labelQty.Visible = show;
            textBoxQty.Visible = show;
            checkBoxAutoScan.Visible = show;
            // The Scan button is shown only with Auto Scan off, since with Auto Scan on Enter or
            // Tab already raises the event.
            buttonScan.Visible = show && !checkBoxAutoScan.Checked;
        }
        #region Helper Methods
        private void ClearTextBoxValues()
        {
            ScanText = string.Empty;
            // Quantity goes back to 1 rather than empty, so TextBoxValidations passes on the next
            // scan without the user typing a quantity.
            QtyText = "1";
        }

        private void HandleNewItemScanned(bool calledFromScanButton)
        {
            if (!TextBoxValidations())
                return;

            // Normal mode with quantity entry skips every lookup; Continuous mode resolves the
            // text first. Any other combination ends here with no further action.
            if (CurrentScanMode == ScanMode.Normal && CanScanQty)
            {
                // The Scan button raises the event even with Auto Scan off; Enter or Tab only does
                // so when it is on.
                ChooseActionOnScan(checkBoxAutoScan.Checked || calledFromScanButton);
            }
            else if (CurrentScanMode == ScanMode.Continuous)
            {
                switch (GetScanType())
                {
                    case SearchTypes.Bin:
                        HandleScanByBin();
                        break;
                    case SearchTypes.Item:
                        HandleScanByItem(calledFromScanButton);
                        break;
                    case SearchTypes.LotSer:
                        HandleScanByLotSer(calledFromScanButton);
                        break;
                }
            }
        }

        private void HandleScanByBin()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Cleared first so a failed or unmatched lookup leaves no bin from an earlier scan.
            BinValue = null;
            try
            {
                // A missing location throws inside this try and is reported through the catch like
                // any lookup failure.
                BinValue = Bin.SearchAndSyncBin(_currentLocation.LocId, ScanText);
            }
            catch (Exception exception)
            {
                Cursor.Current = Cursors.Default;
                Logging.LogException(exception);
                MessageBox.Show(exception.Message);
                SetFocusOnScanText();
                // Selecting the text lets the next scan overwrite the rejected value.
                textBoxScan.SelectAll();
                return;
            }

            Cursor.Current = Cursors.Default;
            if (BinValue == null)
            {
                MessageBox.Show(Resources.BinNotFoundOnSync);
                SetFocusOnScanText();
                textBoxScan.SelectAll();
            }
            else
            {
                // A found bin moves the control on to Item scanning; SetScanType clears the scan
                // box, so the label shows the bin with an empty item.
                SetScanType(SearchTypes.Item);
                PopulateScanLabel();
            }
        }

        private void HandleScanByItem(bool calledFromScanButton)
        {
            var itemInventory = new ItemInventory();
            // For the length of the lookup ItemValue holds an empty object, so a failed or
            // unmatched lookup leaves that empty object instead of the earlier item.
            ItemValue = new ItemInventory();
            // Records whether a bin was chosen before this scan, so a bin derived below for this
            // item alone can be dropped afterwards.
            bool binValueNull = BinValue == null;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                itemInventory = ItemInventory.SearchAndSyncItemInventory(LocationValue.LocId, ScanText);
            }
            catch (Exception exception)
            {
                Cursor.Current = Cursors.Default;
                Logging.LogException(exception);
                MessageBox.Show(exception.Message);
                SetFocusOnScanText();
                return;
            }

            Cursor.Current = Cursors.Default;

            if (itemInventory == null)
            {
                MessageBox.Show(Resources.ItemNotFoundOnSync);
                SetFocusOnScanText();
            }
            else
            {
                ItemValue = itemInventory;
                // With no bin selected, the item's own BinId is searched; an item with BinId 0
                // uses the location's default bin name instead, and if neither finds a bin, an
                // in-memory Bin with id 0 and the default bin name is built so the action always
                // has a bin.
                if (BinValue == null)
                {
                    List<Bin> values = null;
                    if (ItemValue.BinId != 0)
                    {
                        values = Bin.Search(ItemValue.BinId, null, null);
                    }
                    else
                    {
                        values = Bin.Search(null, LocationValue.LocId, LocationValue.DefaultBinName);
                    }
                    if (values != null && values.Count > 0)
                        BinValue = values[0];
                    else
                    {
                        BinValue = new Bin(0, LocationValue.LocId, LocationValue.DefaultBinName, true, true);
                    }
                }

                // Lot/serial-tracked items need one more scan: the control switches to Lot/Ser
                // mode, keeping ItemValue and BinValue for HandleScanByLotSer, and shows quantity
                // 1.
                if (itemInventory.HasLotSer)
                {
                    SetScanType(SearchTypes.LotSer);
                    DisplayedQty = 1;
                    PopulateScanLabel();
                    SetFocusOnScanText();
                }
                else
                {
                    ChooseActionOnScan(checkBoxAutoScan.Checked || calledFromScanButton);
                    // The reset runs after ChooseActionOnScan, so a synchronously raised
                    // ScannedTextEvent still sees the derived bin, while the next item scan
                    // derives its own.
                    if(binValueNull)
                        BinValue = null;
                }
            }
        }

        private void HandleScanByLotSer(bool calledFromScanButton)
        {
            // Remembers which values were unset on entry; whatever this method fills in is cleared
            // again after the action, so the next lot/serial scan starts from the same state.
            bool itemValueNull = ItemValue == null;
            bool binValueNull = BinValue == null;
            // When no earlier Item scan resolved an item, the scanned text is passed to
            // ItemAvailable.Search and the first match supplies the item and, if none was chosen,
            // the bin.
            if (ItemValue == null)
            {
                if(BinValue == null)
                    BinValue = new Bin();
                List<ItemAvailable> items = ItemAvailable.Search(null, null, ScanText);
                if (items.Count > 0)
                {
                    List<ItemInventory> itemValues = ItemInventory.Search(items[0].ItemId, string.Empty);
                    if (itemValues.Count > 0)
                    {
                        ItemValue = itemValues[0];
                    }
                    if (binValueNull)
                    {
                        List<Bin> binValues = Bin.Search(items[0].BinId, null, null);
                        if(binValues.Count > 0)
                            BinValue = binValues[0];
                    }
                }
            }
            // Runs whether or not the lookups found anything.
            ChooseActionOnScan(checkBoxAutoScan.Checked || calledFromScanButton);

            if(itemValueNull)
                ItemValue = null;
            if(binValueNull)
                BinValue = null;
        }

        private void RaiseScannedTextEvent()
        {
            //raise event
            OnScannedText(EventArgs.Empty);

            //populate the label, even if we aren't using the autoscan function, 
            //because we want the label to show the scanned values
            PopulateScanLabel();

            //if we are using the auto scan function, raise the scanned text event, populate the label and clear the boxes
            //which gets us ready for the next scan text (on the CS)
            if (!string.IsNullOrEmpty(ScanText))
            {
                // The boxes are cleared only after the label has taken the scanned text; an empty
                // scan box leaves them as they are.
                ClearTextBoxValues();
                SetFocusOnScanText();
            }
        }

        private void ChooseActionOnScan(bool raiseScanEvent)
        {
            // With false nothing is raised; focus moves to the quantity box for the user to enter
            // an amount.
            if (raiseScanEvent)
            {
                //AUTOSCAN on CHECK
                RaiseScannedTextEvent();
            }
            else
            {
                //send focus to the qty text box
                //qty text box contains LostFocus event to raise the scanned text event automatically (see event below)
                SetFocusOnQtyText();
            }
        }

        private bool TextBoxValidations()
        {
            // Scan text is checked before quantity, so only one message appears per attempt; both
            // checks use the trimmed values.
            if (string.IsNullOrEmpty(ScanText))
            {
                MessageBox.Show(Resources.ScanTextBoxEmpty);
                SetFocusOnScanText();
                return false;
            }
            else if (string.IsNullOrEmpty(QtyText))
            {
                MessageBox.Show(Resources.QtyTextBoxEmpty);
                SetFocusOnQtyText();
                return false;
            }
            return true;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Process the 'Scan Text Box's key press event. This can cause the Scanned Text Event
        /// to be fired and other logic to occur, based on the check state of the check box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxScan_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab counts as a scan key as well as Enter; passing false means the event is raised
            // here only when Auto Scan is checked.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                HandleNewItemScanned(false);
            }
        }

        private void radioButtonBin_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonBin.Checked)
            {
                // Choosing Bin starts over: both the bin and the item are cleared and quantity
                // entry is hidden.
                BinValue = null;
                ItemValue = null;
                ShowOrHideQtyScan(false);
                ClearTextBoxValues();
                SetFocusOnScanText();
            }
        }

        private void radioButtonItem_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonItem.Checked)
            {
                // Item keeps the current bin so an item can be scanned into it; only the item is
                // cleared.
                ItemValue = null;
                ShowOrHideQtyScan(_canScanQty);
                ClearTextBoxValues();
                SetFocusOnScanText();
            }
        }

        private void radioButtonLotSer_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLotSer.Checked)
            {
                // Like Item, Lot/Ser keeps the current bin and clears only the item.
                ItemValue = null;
                ShowOrHideQtyScan(_canScanQty);
                ClearTextBoxValues();
                SetFocusOnScanText();
            }
        }

        private void checkBoxAutoScan_CheckStateChanged(object sender, EventArgs e)
        {
            // Toggling resets quantity to 1 and locks the box while Auto Scan is on, so scans
            // raised automatically carry quantity 1; the choice is saved to the settings.
            QtyText = "1";
            bool isAutoScanOff = !checkBoxAutoScan.Checked;
            textBoxQty.Enabled = isAutoScanOff;
            buttonScan.Visible = isAutoScanOff;
            AppContext.Settings.WarehouseAutoScan = checkBoxAutoScan.Checked;
        }

        private void buttonScan_Click(object sender, EventArgs e)
        {
            // Passing true makes this scan raise ScannedTextEvent even with Auto Scan off.
            HandleNewItemScanned(true);
        }

        private void textBoxQty_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Only validates the quantity text; an exception from the check is logged and
                // shown, and focus goes back to the quantity box.
                WarehousingUtilities.QtyTextBoxValidations(QtyText);
            }
            catch (Exception exception)
            {
                Logging.LogException(exception);
                MessageBox.Show(exception.Message);
                SetFocusOnQtyText();
                return;
            }
        }
        #endregion

        #region Private Member Fields
        private Location _currentLocation = null;
        /// <summary>
        /// Starts at 1 to match the quantity text box default.
        /// </summary>
        private decimal _displayedQty = 1;
        private bool _canScanQty;
        private Bin _binValue = null;
        private ItemInventory _itemValue = null;
        /// <summary>
        /// Set only in the constructor, from the Find grid state.
        /// </summary>
        private bool _isFromFind = false;
        private ScanMode _currentScanMode;
        /// <summary>
        /// Defaults to Find, which never hides the Lot/Ser option.
        /// </summary>
        private Classes.Action _activity = Classes.Action.Find;
        #endregion
    }
}
