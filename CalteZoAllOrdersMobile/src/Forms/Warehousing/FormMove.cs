/*
 * Runs a three-step stock-move wizard on one form: a source screen (location and bin), an optional
 * item-scan screen, and a destination screen that saves the move. buttonNext_Click dispatches on
 * _currentMoveScreen, and each handler validates its screen, removes the current screen control
 * and loads the next one. All steps share _adjustmentsList, which collects one pending adjustment
 * per distinct scanned item or lot, and _currentFromBin, which the source step resolves. After
 * saving, a pending-adjustments dialog decides whether the wizard restarts at the source screen
 * (when _fromWhsMenu is set) or the form closes with that dialog's result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Controls.Warehousing;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Model;
using CalteZo.AllOrdersMobile.Properties;

namespace CalteZo.AllOrdersMobile.Forms.Warehousing
{
    public class FormMove : Form
    {
        private Button buttonPrevious;
        private Button buttonNext;
        /// <summary>
        /// Pending moves built by scanning or seeded by the constructor; the same list instance is
        /// handed to the pending-adjustments dialog after saving.
        /// </summary>
        private List<Adjustments> _adjustmentsList = new List<Adjustments>();
        private Button buttonCancel;

        #region Global Vars
        private UserControlMoveFrom _userControlMoveFrom;
        private UserControlScan _userControlItemScan;
        private UserControlMoveTo _userControlMoveTo;
        /// <summary>
        /// Resolved in HandleNextOnFromScreen and copied into every adjustment created afterwards,
        /// so it must be set before the scan or save steps run.
        /// </summary>
        private Bin _currentFromBin = new Bin();
        private Bin _currentToBin = new Bin();
        private MoveScreen _initialMoveScreen;
        private MoveScreen _currentMoveScreen;
        private Point _controlsLocation = new Point(0, 25);
        private TypeOfTransfer _typeOfTransfer;
        /// <summary>
        /// Decides two things: for bin transfers, whether the destination location comes from the
        /// From control or from the last adjustment; and whether a finished save restarts the
        /// wizard or closes the form.
        /// </summary>
        private bool _fromWhsMenu;

        #endregion 

        #region Constructors

        /// <summary>
        /// Only builds the buttons; FormMove_Load then picks a screen from the default value of
        /// _initialMoveScreen.
        /// </summary>
        public FormMove()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// A null adjustmentObject leaves the list empty; a non-null one gives a form opened
        /// directly on the To screen something to save.
        /// </summary>
        public FormMove(MoveScreen initialMoveScreen, TypeOfTransfer typeOfTransfer, Adjustments adjustmentObject, bool fromWhsMenu)
        {
            InitializeComponent();
            _initialMoveScreen = initialMoveScreen;
            _currentMoveScreen = initialMoveScreen;
            _typeOfTransfer = typeOfTransfer;
            _fromWhsMenu = fromWhsMenu;
            if(adjustmentObject != null)
                _adjustmentsList.Add(adjustmentObject);
        }

        #endregion 

        #region Control Load Methods

        /// <summary>
        /// First screen, so Prev is hidden. The old instance is disposed and a new one built, so
        /// returning here via Prev or after a save starts with a fresh control.
        /// </summary>
        private void LoadControlMoveFrom()
        {
            buttonPrevious.Visible = false;
            buttonNext.Text = "Next";
            DisposeOfMoveFromUC();
            _userControlMoveFrom = new UserControlMoveFrom(_typeOfTransfer); 
            _userControlMoveFrom.Dock = DockStyle.Fill;
            _userControlMoveFrom.Location = _controlsLocation;
            Controls.Add(_userControlMoveFrom);
        }

        /// <summary>
        /// Reads _userControlMoveFrom.SelectedLocation and _currentFromBin, so it can only run
        /// after the From step has succeeded.
        /// </summary>
        private void LoadControlItemScan()
        {
            buttonPrevious.Visible = true;
            buttonNext.Text = "Next";
            DisposeOfItemScanUC();
            _userControlItemScan = new UserControlScan();
            _userControlItemScan.BinValue = _currentFromBin;
            _userControlItemScan.LocationValue = _userControlMoveFrom.SelectedLocation;
            _userControlItemScan.Dock = DockStyle.Fill;
            _userControlItemScan.Location = _controlsLocation;
            _userControlItemScan.AutoScanCheckedState = AppContext.Settings.WarehouseAutoScan;
            string strScanWith = AppContext.Settings.WarehouseStartScanWith;
            // An empty setting or "Bin" both start the scan as Item; any other value is parsed
            // ignoring case, e.g. "lotser" becomes SearchTypes.LotSer, and a name matching no
            // member makes Enum.Parse throw ArgumentException.
            if(string.IsNullOrEmpty(strScanWith) || strScanWith.Equals("Bin",StringComparison.OrdinalIgnoreCase))
                _userControlItemScan.SetScanType(SearchTypes.Item);
            else
            {
                var scanWith = (SearchTypes)Enum.Parse(typeof(SearchTypes),strScanWith, true);
                _userControlItemScan.SetScanType(scanWith);
            }
            // The source bin is already fixed by BinValue, so bin scanning is not offered here.
            _userControlItemScan.BinRadioVisible = false;
            _userControlItemScan.CurrentScanMode = ScanMode.Continuous;
            _userControlItemScan.PopulateScanLabel();
            Controls.Add(_userControlItemScan);
            // Each scan raised by the control is routed through TextBoxScan_ScannedText into
            // HandleNewTextScanned.
            _userControlItemScan.ScannedTextEvent += TextBoxScan_ScannedText;

        }

        /// <summary>
        /// Prev is hidden, so from this screen the user can only Save or Cancel; Next is relabelled
        /// to reflect that it saves.
        /// </summary>
        private void LoadControlMoveTo()
        {
            buttonPrevious.Visible = false;
            buttonNext.Text = "Save";
            DisposeOfMoveToUC();
            _userControlMoveTo = new UserControlMoveTo(_typeOfTransfer);
            _userControlMoveTo.Dock = DockStyle.Fill;
            _userControlMoveTo.Location = _controlsLocation;
            Controls.Add(_userControlMoveTo);
        }

        private void DisposeOfMoveFromUC()
        {
            if (_userControlMoveFrom != null)
                _userControlMoveFrom.Dispose();
        }
        private void DisposeOfItemScanUC()
        {
            if (_userControlItemScan != null)
                _userControlItemScan.Dispose();
        }
        private void DisposeOfMoveToUC()
        {
            if (_userControlMoveTo != null)
                _userControlMoveTo.Dispose();
        }


        #endregion 

        #region Next Button Methods

        /// <summary>
        /// Advances from the source screen only when a location is chosen and a bin can be
        /// resolved; any failure shows a message and leaves the user on this screen.
        /// </summary>
        private void HandleNextOnFromScreen()
        {
            if (_userControlMoveFrom.SelectedLocation == null)
            {
                MessageBox.Show(Resources.LocationNotSelected);
                return;
            }
            string fromBinName = _userControlMoveFrom.FromBinText;
            // A bin transfer must have a scanned bin; a location transfer falls back to the
            // location's default bin name.
            if (string.IsNullOrEmpty(fromBinName))
            {
                if (_typeOfTransfer == TypeOfTransfer.Bin)
                {
                    MessageBox.Show(Resources.BinNotScanned);
                    return;
                }
                fromBinName = _userControlMoveFrom.SelectedLocation.DefaultBinName;
                _currentFromBin.BinName = fromBinName;
            }

            // If the default bin name is also empty, the search is skipped and _currentFromBin
            // keeps its previous value.
            if (!string.IsNullOrEmpty(fromBinName))
            {
                // search bin to see if we have it
                Cursor.Current = Cursors.WaitCursor;
                // we are using the search bin method for from location so we can sync if new created from AO
                try
                {
                    // Searches and syncs by location id and bin name, so a bin that exists only on
                    // the server can be picked up here.
                    _currentFromBin = Bin.SearchAndSyncBin(_userControlMoveFrom.SelectedLocation.LocId, fromBinName);
                }
                catch (Exception exc)
                {
                    Cursor.Current = Cursors.Default;
                    Logging.LogException(exc);
                    MessageBox.Show(exc.Message);
                    // don't let the user continue until we get a valid bin 
                    _userControlMoveFrom.SetFocusOnFromBin();
                    return;
                }
                Cursor.Current = Cursors.Default;
                // No match produces a local Bin with id 0 for the typed name, so the move can
                // still continue.
                if (_currentFromBin == null)
                {
                    _currentFromBin = new Bin(0, _userControlMoveFrom.SelectedLocation.LocId, fromBinName, true, true);
                }
            }
            //need to remove the current main control before we add a new one
            Controls.RemoveAt(Controls.Count - 1);
            // A whole-bin move has nothing to scan, so it goes straight to the destination screen.
            if (_userControlMoveFrom.MoveEntireBinState)
            {
                _currentMoveScreen = MoveScreen.To;
                LoadControlMoveTo();
            }
            else
            {
                _currentMoveScreen = MoveScreen.ItemScan;
                LoadControlItemScan();
            }
        }

        /// <summary>
        /// The scan screen can only advance once at least one adjustment exists.
        /// </summary>
        private void HandleNextOnScanScreen()
        {
            if (_adjustmentsList.Count == 0)
            {
                MessageBox.Show(Resources.NothingScannedError);
                return;
            }
            _currentMoveScreen = MoveScreen.To;
            Controls.RemoveAt(Controls.Count - 1);
            LoadControlMoveTo();
        }

        /// <summary>
        /// perform save, return to menu
        /// </summary>
        private void HandleSaveOnToScreen()
        {
            if(!ValidInputOnSave())
                return;
            // Past validation the To bin text is non-empty; for location transfers a destination
            // location is also selected.
            string toBin = _userControlMoveTo.ToBinText;
            string toLoc;
            int toLocId;
            AdjustmentType moveType;
            AdjustmentType saveType;
            // determine move type
            if (_typeOfTransfer == TypeOfTransfer.Location)
            {
                toLoc = _userControlMoveTo.SelectedLocation.LocLocation;
                toLocId = _userControlMoveTo.SelectedLocation.LocId;
                moveType = AdjustmentType.LOCATION_MOVE;
                saveType = AdjustmentType.MOVE_LOC_BIN_ALL;
                if (_adjustmentsList.Count > 0)
                {
                    if (!ValidLocation(_adjustmentsList[_adjustmentsList.Count - 1].LocFrom))
                        return;
                }
                else if (_userControlMoveFrom != null && !ValidLocation(_userControlMoveFrom.SelectedLocation.LocLocation))
                    return;
            }
            else
            {
                // A bin move stays within the source location: the From control supplies it when
                // opened from the warehouse menu, otherwise the last adjustment does.
                if (_fromWhsMenu)
                {
                    toLoc = _userControlMoveFrom.SelectedLocation.LocLocation;
                    toLocId = _userControlMoveFrom.SelectedLocation.LocId;
                }
                else
                {
                    toLoc = _adjustmentsList[_adjustmentsList.Count - 1].LocFrom;
                    toLocId = _adjustmentsList[_adjustmentsList.Count - 1].LocIdFrom;
                }
                moveType = AdjustmentType.BIN_MOVE;
                saveType = AdjustmentType.BIN_MOVE_ALL;
            }
            // The first bin matching the destination name in the destination location supplies the
            // id; with no match toBinId stays 0.
            var toBinSearchResults = Bin.Search(null, toLocId, toBin);
            int toBinId = 0;
            if (toBinSearchResults.Count > 0)
            {
                toBinId = toBinSearchResults[0].BinId;
            }
            // need to store adjustments locally here 
            if (_userControlMoveFrom != null && _userControlMoveFrom.MoveEntireBinState)
            {
                try
                {
                    var adjustmentToAdd = new Adjustments();
                    adjustmentToAdd.FromBinName = _currentFromBin.BinName;
                    adjustmentToAdd.FromBinId = _currentFromBin.BinId;
                    adjustmentToAdd.LocFrom = _userControlMoveFrom.SelectedLocation.LocLocation;
                    adjustmentToAdd.LocIdFrom = _userControlMoveFrom.SelectedLocation.LocId;
                    // A whole-bin move is saved as a single adjustment with no item or quantity,
                    // using the *_ALL adjustment type. A failure is shown and the user stays on
                    // this screen.
                    adjustmentToAdd.Save(toBin,toBinId,toLoc, toLocId, saveType);
                }
                catch (Exception exc)
                {
                    Logging.LogException(exc);
                    MessageBox.Show(exc.Message);
                    return;
                }
            }
            else
            {
                // Every scanned adjustment is saved to the same destination bin and location with
                // the single-item move type.
                foreach (Adjustments adj in _adjustmentsList)
                {
                    adj.Save(toBin, toBinId, toLoc, toLocId, moveType);
                }
            }
            // The screen controls are disposed before the modal list dialog opens;
            // PeformActionOnDialogResult rebuilds the From control if the wizard restarts.
            DisposeOfMoveFromUC();
            DisposeOfItemScanUC();
            DisposeOfMoveToUC();
            var adjustmentListForm = new FormPendingAdjustmentsList(_adjustmentsList);
            try
            {
                PeformActionOnDialogResult(adjustmentListForm.ShowDialog());
            }
            finally
            {
                if(adjustmentListForm!=null)
                    adjustmentListForm.Dispose();
            }
        }

        /// <summary>
        /// OK and Abort either restart the wizard (warehouse menu) or close this form with the same
        /// result; Cancel closes with Cancel; any other result leaves the form open.
        /// </summary>
        private void PeformActionOnDialogResult(DialogResult adjustmentsListDialogResult)
        {
            switch (adjustmentsListDialogResult)
            {
                case DialogResult.OK:
                case DialogResult.Abort:

                    if (_fromWhsMenu)
                    {
                        // The list is cleared first, so the next run starts with no pending
                        // adjustments.
                        _adjustmentsList.Clear();
                        _currentMoveScreen = MoveScreen.From;
                        LoadControlMoveFrom();
                    }
                    else
                    {
                        DialogResult = adjustmentsListDialogResult;
                        Close();
                    }
                    break;
                case DialogResult.Cancel:
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
            }
        }

        #endregion 

        #region TextBoxScan
        
        /// <summary>
        /// Merges each scan into _adjustmentsList, keyed by item name in Item mode or lot/serial in
        /// LotSer mode.
        /// </summary>
        void HandleNewTextScanned()
        {
            // An unparsable quantity is only logged, so the scan still counts with quantity 0.
            decimal newQty = 0;
            try
            {
                newQty = decimal.Parse(_userControlItemScan.QtyText);
            }
            catch (Exception exc)
            {
                Logging.LogException(exc);
            }

            // see if our item is already in our list so we can add our qty to it
            bool shouldAddNewItem = true;
            // The loop does not stop at the first match, so every matching entry gets the
            // quantity. Example: an entry for item "A" holds 2 and "A" is scanned with QtyText
            // "3", giving 5.
            foreach (Adjustments adj in _adjustmentsList)
            {
                if ((_userControlItemScan.GetScanType() == SearchTypes.Item && adj.ItemName == _userControlItemScan.ScanText)
                    || (_userControlItemScan.GetScanType() == SearchTypes.LotSer && adj.LotSer == _userControlItemScan.ScanText))
                {
                    shouldAddNewItem = false;
                    adj.Qty += newQty;
                    // The displayed quantity follows only the most recently added entry, so it
                    // changes only when the match is the last one in the list.
                    if (_adjustmentsList.IndexOf(adj) == _adjustmentsList.Count - 1)
                    {
                        _userControlItemScan.DisplayedQty += newQty;
                    }
                }
            }
            if (shouldAddNewItem)
            {
                var newAdjustment = new Adjustments();
                // A new entry copies its source bin and location from _currentFromBin and the From
                // control, the same way as in the whole-bin save.
                newAdjustment.FromBinName = _currentFromBin.BinName;
                newAdjustment.FromBinId = _currentFromBin.BinId;
                newAdjustment.LocFrom = _userControlMoveFrom.SelectedLocation.LocLocation;
                newAdjustment.LocIdFrom = _userControlMoveFrom.SelectedLocation.LocId;
                var scanType = _userControlItemScan.GetScanType();
                ItemInventory itemInv = _userControlItemScan.ItemValue;
                string barcode = _userControlItemScan.ScanText;
                // The inventory full name and id are preferred when the control resolved an item;
                // otherwise an item scan falls back to the raw scanned text as the item name, and
                // a lot scan leaves ItemName unset.
                if (itemInv != null && !string.IsNullOrEmpty(itemInv.FullName))
                {
                    newAdjustment.ItemName = itemInv.FullName;
                    newAdjustment.ItemId = itemInv.NCItemInventoryID;
                }
                else if (scanType == SearchTypes.Item)
                {
                    newAdjustment.ItemName = barcode;
                }
                if (scanType == SearchTypes.LotSer)
                {
                    newAdjustment.LotSer = barcode;
                }
                newAdjustment.Qty = newQty;

                _userControlItemScan.DisplayedQty = newQty;
                _adjustmentsList.Add(newAdjustment);
            }

        }

        #endregion 

        #region Input Validation 

        /// <summary>
        /// A destination location is required only for location transfers; a To bin is always
        /// required, and focus is moved back to it when it is missing.
        /// </summary>
        private bool ValidInputOnSave()
        {
            if (_typeOfTransfer == TypeOfTransfer.Location && _userControlMoveTo.SelectedLocation == null)
            {
                MessageBox.Show(Resources.LocationNotSelected);
                return false;
            }
            if (string.IsNullOrEmpty(_userControlMoveTo.ToBinText))
            {
                MessageBox.Show(Resources.ToBinNotScanned);
                _userControlMoveTo.SetFocusOnToBin();
                return false;
            }
            return true;
        }

        /// <summary>
        /// For bin transfers this always passes; for location transfers it compares location names
        /// with ordinal string equality.
        /// </summary>
        private bool ValidLocation(string fromLocation)
        {
            if (_typeOfTransfer == TypeOfTransfer.Location &&  fromLocation == _userControlMoveTo.SelectedLocation.LocLocation)
            {
                MessageBox.Show(Resources.SameFromToLocation);
                return false;
            }
            return true;
        }

        #endregion 

        #region Component Designer generated code
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the screen controls are disposed by
            // the DisposeOf* helpers on the save, cancel and reload paths.
            if( disposing )
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The buttons are added before any screen control, which keeps the current screen last in
        /// Controls for the RemoveAt(Controls.Count - 1) calls.
        /// </summary>
        private void InitializeComponent()
        {
         this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrevious.BackColor = System.Drawing.Color.White;
            this.buttonPrevious.Location = new System.Drawing.Point(87, 268);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(70, 20);
            this.buttonPrevious.TabIndex = 15;
            this.buttonPrevious.Text = "Prev";
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.BackColor = System.Drawing.Color.White;
            this.buttonNext.Location = new System.Drawing.Point(162, 268);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(70, 20);
            this.buttonNext.TabIndex = 16;
            this.buttonNext.Text = "Next";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(7, 268);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(70, 20);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormMove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrevious);
            this.Name = "FormMove";
            this.Text = AppContext.GetApplicationName();
            this.Load += new System.EventHandler(this.FormMove_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMove_Closing);
            this.ResumeLayout(false);

        }
        #endregion 
        
        #region Events

        /// <summary>
        /// Raised when the barcode input control has some new text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TextBoxScan_ScannedText(object sender, EventArgs e)
        {
            // The sender and event args are not used; all scan data is read back from
            // _userControlItemScan.
            HandleNewTextScanned();
        }

        #endregion 

        #region Button Events

        /// <summary>
        /// prompt user to finish adjustment?
        /// yes - remove all screen, all in list clear, return to menu
        /// no - close prompt, stay on screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
           
            // Confirmation is asked only when something is pending. Yes clears the list and closes
            // with Abort; No returns and keeps the whole wizard state.
            if (_adjustmentsList.Count > 0)
            {
                DialogResult cancelResult = MessageBox.Show(Resources.CancelAdjustment, Resources.CancelAdjustmentTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                if (cancelResult == DialogResult.Yes)
                {
                    _adjustmentsList.Clear();
                    DialogResult = DialogResult.Abort;
                    Close();
                }
                else
                    return;
            }
            else
                Close();

            // Reached after Close in both closing branches, so the screen controls are disposed
            // after the close request.
            DisposeOfMoveFromUC();
            DisposeOfItemScanUC();
            DisposeOfMoveToUC();
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // this button should only be visible on the ScanItemScan screen
            _currentMoveScreen = MoveScreen.From;
            // The current screen is removed before the From screen is rebuilt, so the user returns
            // to source selection and starts the move again with nothing scanned.
            _adjustmentsList.Clear();
            Controls.RemoveAt(Controls.Count - 1);
            LoadControlMoveFrom();

        }

        /// <summary>
        /// Each handler advances _currentMoveScreen itself, and only after its own validation
        /// succeeds.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            switch (_currentMoveScreen)
            {
                case MoveScreen.From:
                    HandleNextOnFromScreen();
                    break;
                case MoveScreen.ItemScan:
                    HandleNextOnScanScreen();
                    break;
                case MoveScreen.To:
                    HandleSaveOnToScreen();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only From and To are loaded; an initial ItemScan loads no screen, since the scan screen
        /// needs the From control's location.
        /// </summary>
        private void FormMove_Load(object sender, EventArgs e)
        {
            if (_initialMoveScreen == MoveScreen.From)
                LoadControlMoveFrom();
            else if(_initialMoveScreen == MoveScreen.To)
                LoadControlMoveTo();
        }

        private void FormMove_Closing(object sender, CancelEventArgs e)
        {
            // An exact type check is used, so only a plain Button named "CloseButton" sets the
            // Abort result.
            if (sender!=null && sender.GetType() == typeof(Button))
            {
                if (string.Equals(((sender as Button).Name), "CloseButton"))
                {
                    DialogResult = DialogResult.Abort;
                }
            }
        }

        #endregion         
    }
}
