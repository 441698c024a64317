/*
 * Drives order picking on a small Windows Forms screen. It shows one order, one order line and one
 * pick-path bin at a time, all read from binding sources shared through AppContext, and records
 * picks from scanned or typed item, lot and quantity values. Navigation handlers move one binding
 * source, realign the others with the Sync methods in a fixed order, and then call RefreshScreen,
 * which reloads the order, line and bin panels from the current rows. Scans flow from the KeyDown
 * and LostFocus handlers into PickItem, which validates through ValidateScannedValues and
 * SwitchToItem, calls AppContext.AddPick, refreshes, and lets SeekNextItem move on to the next
 * unfinished line. The fields bInLostLotFocus, iScanTrack and alItemPos carry state between these
 * handlers.
 */
using System;
using System.Drawing; 
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CalteZo.AllOrdersMobile.Forms;
using CalteZo.AllOrdersMobile.Classes;
using System.Media;

namespace CalteZo.AllOrdersMobile.Controls
{
	/// <summary>
	/// Summary description for UserControlPickItems.
	/// </summary>
	public class UserControlPickItems : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// VALID_ITEM and DO_NOTHING are the two values iScanTrack takes. VALID_ITEM is set once an
        /// auto-scanned item that needs a lot number has sent focus to the lot box, and
        /// textBoxLotSer_LostFocus picks only in that state.
        /// </summary>
        private const int VALID_ITEM = 1;
        private const int DO_NOTHING = 0;
        //for hiding the item description when the item name is longer than 15 letters
        private bool InNameOnlyMode = false;

		/// <summary> 
		/// Required designer variable.
		/// </summary>

        #region GUI Fields
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button buttonOrderList;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelOrder;
        private System.Windows.Forms.Label labelItem;
        private System.Windows.Forms.Label labelItemDesc;
        private System.Windows.Forms.Label labelAvailable;
        private System.Windows.Forms.Label labelRequired;
        private System.Windows.Forms.Label labelUOM;
        private System.Windows.Forms.Label labelPicked;
        private System.Windows.Forms.Button buttonAvailableList;
        private System.Windows.Forms.Label labelBinCaptions;
        private System.Windows.Forms.Label labelScanItem;
        private System.Windows.Forms.TextBox textBoxScanItem;
        private System.Windows.Forms.Label labelBin;
        private System.Windows.Forms.Button buttonPickList;
        private System.Windows.Forms.PictureBox pictureBoxPrevBin;
        private System.Windows.Forms.PictureBox pictureBoxNextBin;
        private System.Windows.Forms.PictureBox pictureBoxNextSOL;
		private System.Windows.Forms.PictureBox pictureBoxPrevSOL;
		private System.Windows.Forms.Label labelItemCaption;
		private System.Windows.Forms.PictureBox pictureBoxNextOrder;
		private System.Windows.Forms.PictureBox pictureBoxPrevOrder;
		private System.Windows.Forms.Label labelOrderCaption;
        private System.Windows.Forms.Button buttonRequiredList;
        private System.Windows.Forms.Label labelRequiredCaption;
        private System.Windows.Forms.Label labelTotalRequired;
        private System.Windows.Forms.Label labelPickedCaption;
        private System.Windows.Forms.Label labelTotalPicked;
		private System.Windows.Forms.TextBox textBoxLotSer;
        private System.Windows.Forms.Label labelLotSerNoCaption;
        private System.Windows.Forms.Panel panelSOLineCarousel;
        private System.Windows.Forms.Panel panelPickPathBinCarousel;
        private Label labelLocation;
        private TextBox textBoxQuantity;
        private Label labelQuantity;
        private Button buttonPick;
        private CheckBox checkBoxAutoFill;
        private CheckBox checkBoxAutoScan;
        private LinkLabel linkLabelTabStop;
        /// <summary>
        /// When checked, a successful pick keeps the scanned item text and puts focus in the
        /// cleared lot box, so several lots of one item can be scanned in a row.
        /// </summary>
        public CheckBox chkLockItem;
        #endregion
        /// <summary>
        /// Reset to DO_NOTHING by every RefreshScreen and after an auto-scan pick of an item
        /// without lot numbers.
        /// </summary>
        private int iScanTrack = DO_NOTHING;
        /// <summary>
        /// Guards against re-entry. It is set while a LostFocus handler runs, or while the
        /// invalid-lot message is shown. Focus moves caused by message boxes or Focus calls then
        /// return early instead of starting a second pick.
        /// </summary>
        private bool bInLostLotFocus = false; 
        /// <summary>
        /// Position cache built and discarded by SeekNextItem; its layout is described there.
        /// </summary>
        private System.Collections.ArrayList alItemPos;
		public UserControlPickItems()
		{
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The Sync calls run before RefreshScreen because the load methods read the current
			// rows of the orders, lines and pick-path bins together and expect them to describe
			// the same order, line and item. The orders source must already have a current row.
			SyncSOLineItemWithSO();
			SyncPickPathBinWithSOLineItem();
			RefreshScreen();
			alItemPos = new System.Collections.ArrayList();
        }

        #region Loading 
        /// <summary>
        /// Fills the bin panel from the current pick-path row. It resolves a bin ID, shows that
        /// bin's name and location, and shows the quantity available there less the quantity
        /// already picked for the item in that bin. The resolved ID is stored in
        /// buttonAvailableList.Tag, which the available list, the pick list and PickItem read
        /// later.
        /// </summary>
        private void LoadPickPathBinData()
        {
            if (AppContext.BindingSourcePickPathBins.Current != null)
            {
                panelPickPathBinCarousel.Visible = true;
                DataRowView binPickRow = (DataRowView)AppContext.BindingSourcePickPathBins.Current;
                int binID = 0;
                string sFilter = string.Empty;
                // A pick-path row without a bin falls back to the item's own bin in the order's
                // location, and then to that location's default bin. Example: if the item's BinID
                // is 12 but no bin 12 exists in location 3, the filter becomes "LocID = 3 and
                // IsDefaut = 1".
                if (binPickRow["BinID"].ToString() == string.Empty)
                {
                    AppContext.BindingSourceItems.Filter = string.Format("NCItemInventoryID = {0}", binPickRow["ItemID"].ToString());
                    DataRowView itemRow = (DataRowView)AppContext.BindingSourceItems.Current;
                    DataRowView orderRow = (DataRowView)AppContext.BindingSourceOrders.Current;
                    if (itemRow["BinID"].ToString() == string.Empty)
                    {
                        sFilter = string.Format("LocID = {0} and IsDefaut = 1", orderRow["LocationID"].ToString());
                    }
                    else
                    {
                        sFilter = string.Format("BinID = {0} and LocID = {1}", itemRow["BinID"].ToString(), orderRow["LocationID"]);
                        // Applied here only as a test: a null Current means the item's bin is not
                        // in the order's location.
                        AppContext.BindingSourceBins.Filter = sFilter;
                        if (AppContext.BindingSourceBins.Current == null)
                        {
                            sFilter = string.Format("LocID = {0} and IsDefaut = 1", orderRow["LocationID"].ToString());
                        }
                    }
                    AppContext.BindingSourceBins.Filter = sFilter;
                    DataRowView binRow2 = (DataRowView)AppContext.BindingSourceBins.Current;
                    // Requires that the final filter matched at least one bin row, since binRow2
                    // is read directly.
                    binID = int.Parse(binRow2["BinID"].ToString());
                }
                else
                {
                    binID = int.Parse(binPickRow["BinID"].ToString());
                }
                // Refiltering on the BinID alone leaves BindingSourceBins on the chosen bin,
                // whichever branch produced the ID.
                AppContext.BindingSourceBins.Filter = string.Format("BinID = {0}", binID);
                DataRowView binRow = (DataRowView)AppContext.BindingSourceBins.Current;
                labelBin.Text = binRow["BinName"].ToString();
                labelLocation.Text = binRow["LocLocation"].ToString();
                double qtyAvail = AppContext.GetAvailableQuantity(string.Format("ItemID = {0} and BinID = {1}", binPickRow["ItemID"].ToString(), binID));
                double qtyPicked = AppContext.GetPickedQuantity(string.Format("ItemID = {0} and BinID = {1}", binPickRow["ItemID"].ToString(), binID));
                // Example: 10 available and 4 already picked in this bin shows "6".
                labelAvailable.Text = (qtyAvail - qtyPicked).ToString();
                buttonAvailableList.Tag = binID;
                // The arrows hide at the ends of the list. With 5 bins, position 4 hides Next and
                // position 0 hides Prev; with a single bin both are hidden.
                if (AppContext.BindingSourcePickPathBins.Position == (AppContext.BindingSourcePickPathBins.List.Count - 1))
                    pictureBoxNextBin.Visible = false;
                else pictureBoxNextBin.Visible = true;
                if (AppContext.BindingSourcePickPathBins.Position == 0)
                    pictureBoxPrevBin.Visible = false;
                else pictureBoxPrevBin.Visible = true;
            }
            else
            {
                // With no current pick-path row only the panel is hidden; buttonAvailableList.Tag
                // keeps its previous bin ID.
                panelPickPathBinCarousel.Visible = false;
            }

        }
        /// <summary>
        /// Aligns the lines with the current order by filtering them to its OrderID. With the
        /// filter in place, every visible line carries that ID, so the walk below runs only when
        /// the current line does not. The order needs at least one line, because the current line
        /// is read without a null check.
        /// </summary>
        private void SyncSOLineItemWithSO()
        {
            DataRowView salesOrderRow = (DataRowView)AppContext.BindingSourceOrders.Current;
            int iCurrentSOID = int.Parse(salesOrderRow["OrderID"].ToString());
            AppContext.BindingSourceOrderLineItems.Filter = string.Format("OrderID  = {0}", iCurrentSOID);
            DataRowView SOILine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
            int iSOIID = int.Parse(SOILine["OrderID"].ToString());

            // The walk assumes lines are sorted by OrderID ascending. A line with a higher OrderID
            // than the order steps back, and a lower one steps forward.
            while (iCurrentSOID != iSOIID)
            {
                if (iCurrentSOID < iSOIID)
                {
                    AppContext.BindingSourceOrderLineItems.MovePrevious();
                }
                else
                {
                    AppContext.BindingSourceOrderLineItems.MoveNext();
                }
                SOILine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
                iSOIID = int.Parse(SOILine["OrderID"].ToString());
            }
        }
        /// <summary>
        /// Moves the orders source until its current order has the current line's OrderID. The
        /// orders are only walked, never filtered.
        /// </summary>
        private void SyncSalesOrderWithSOLI()
        {
            DataRowView SOILine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
            int iSOIID = int.Parse(SOILine["OrderID"].ToString());
            DataRowView salesOrderRow = (DataRowView)AppContext.BindingSourceOrders.Current;
            int iCurrentSOID = int.Parse(salesOrderRow["OrderID"].ToString());

            // The walk assumes orders are sorted by OrderID ascending, mirroring
            // SyncSOLineItemWithSO: back to a lower OrderID, on to a higher one. It has no other
            // exit, so the line's OrderID must exist among the orders.
            while (iSOIID != iCurrentSOID)
            {
                if (iSOIID < iCurrentSOID)
                {
                    AppContext.BindingSourceOrders.MovePrevious();
                }
                else
                {
                    AppContext.BindingSourceOrders.MoveNext();
                }
                salesOrderRow = (DataRowView)AppContext.BindingSourceOrders.Current;
                iCurrentSOID = int.Parse(salesOrderRow["OrderID"].ToString());
            }
        }
        /// <summary>
        /// Rewinds the pick path and steps forward to the first entry whose ItemID matches the
        /// current line's item, so the bin shown is the first one on the path for that item. The
        /// walk has no end check, so the item must appear on the pick path.
        /// </summary>
        private void SyncPickPathBinWithSOLineItem()
        {
            DataRowView SOILine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
            int iItemID = int.Parse(SOILine["ItemID"].ToString());
            AppContext.BindingSourcePickPathBins.MoveFirst();
            DataRowView PathBinRow = (DataRowView)AppContext.BindingSourcePickPathBins.Current;
            int iPickPathItemID = int.Parse(PathBinRow["ItemID"].ToString());

            while (iItemID != iPickPathItemID)
            {
                AppContext.BindingSourcePickPathBins.MoveNext();
                PathBinRow = (DataRowView)AppContext.BindingSourcePickPathBins.Current;
                iPickPathItemID = int.Parse(PathBinRow["ItemID"].ToString());
            }
        }
        /// <summary>
        /// Fills the line panel from the current line: open quantity, UM, item name and
        /// description, the quantity picked for this order line, lot box visibility and arrows.
        /// Under auto-fill it also prefills the scan box and the remaining quantity.
        /// </summary>
        private void LoadSOLineItemData()
        {
            if (AppContext.BindingSourceOrderLineItems.Current != null)
            {
                panelSOLineCarousel.Visible = true;
                DataRowView currentSOLine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
                labelRequired.Text = currentSOLine["OpenQty"].ToString();
                labelUOM.Text = currentSOLine["UM"].ToString();

                labelItem.Text = currentSOLine["ItemName"].ToString();
                // InNameOnlyMode keeps the resize from repeating. A name longer than 15 characters
                // triples the label once, for example from 16 to 48 pixels, and hides the
                // description. A later short name divides the height by 3, back to 16, and shows
                // the description again.
                if (labelItem.Text.Length > 15)
                {
                    //hide the labelItemDesc
                    if (!InNameOnlyMode)
                    {
                        labelItemDesc.Visible = false;
                        labelItem.Height = labelItem.Height * 3;
                        InNameOnlyMode = true;
                    }
                }
                else
                {
                    //Show the labelItemDesc again
                    if (InNameOnlyMode)
                    {
                        labelItem.Height = labelItem.Height / 3;
                        labelItemDesc.Visible = true;
                        InNameOnlyMode = false;
                    }
                }
                labelItemDesc.Text = currentSOLine["ItemDesc"].ToString();
                labelItemDesc.BringToFront();
                // Picked is summed for this order and line number only, unlike the item-wide
                // totals shown by LoadSOData.
                labelPicked.Text = AppContext.GetPickedQuantity( string.Format("OrderID = {0} and LineNo = {1}", currentSOLine["OrderID"].ToString(),currentSOLine["LineNo"].ToString() )).ToString();
                // Leaves BindingSourceItems on this line's item; itemRow feeds the auto-fill text
                // and the lot check below.
                AppContext.BindingSourceItems.Filter = string.Format("NCItemInventoryID = {0}", currentSOLine["ItemID"]);
                DataRowView itemRow = (DataRowView)AppContext.BindingSourceItems.Current;
                // Auto-fill needs both the screen's PickAutoFill flag and an AutoFill mode other
                // than Off. The mode decides which item column is copied into the scan box.
                if ((AppContext.Settings.PickAutoFill) && (AppContext.Settings.AutoFill != (int)AutoFill.Off))
                {
                    if ((AppContext.Settings.AutoFill == (int)AutoFill.FullName))
                        textBoxScanItem.Text = itemRow["FullName"].ToString();
                    else if ((AppContext.Settings.AutoFill == (int)AutoFill.MfgPartNo))
                        textBoxScanItem.Text = itemRow["MftgPartNumber"].ToString();
                    else if ((AppContext.Settings.AutoFill == (int)AutoFill.UPC))
                        textBoxScanItem.Text = itemRow["UPC"].ToString();
					else if (AppContext.Settings.AutoFill == (int)AutoFill.Name)
						textBoxScanItem.Text = itemRow["Name"].ToString();
                    // Prefills the quantity with what is left on the line. Example: required 10
                    // and picked 4 gives "6".
                    textBoxQuantity.Text = Convert.ToString(Convert.ToDouble(labelRequired.Text) - Convert.ToDouble(labelPicked.Text));
                }

                // HasLotSer is compared as text. Only "1" shows the lot box and caption; any other
                // value hides them.
                if (itemRow["HasLotSer"].ToString() != "1")
                {
                    textBoxLotSer.Visible = false;
                    labelLotSerNoCaption.Visible = false;
                }
                else
                {
                    textBoxLotSer.Visible = true;
                    labelLotSerNoCaption.Visible = true;
                }
                    
                // Same end-of-list arrow rule as for bins, applied to the current line position.
                if (AppContext.BindingSourceOrderLineItems.Position == (AppContext.BindingSourceOrderLineItems.List.Count - 1))
                    pictureBoxNextSOL.Visible = false;
                else pictureBoxNextSOL.Visible = true;
                if (AppContext.BindingSourceOrderLineItems.Position == 0)
                    pictureBoxPrevSOL.Visible = false;
                else pictureBoxPrevSOL.Visible = true;
            }
            else
            {
                panelSOLineCarousel.Visible = false;
            }
        }
        /// <summary>
        /// Shows item-wide totals for the current line's item, filtered on ItemID only and so
        /// across every order, and colours the Tot Pckd button by progress. Also shows the order ID
        /// and sets the order arrows.
        /// </summary>
        private void LoadSOData()
        {
            DataRowView orderRow = (DataRowView)AppContext.BindingSourceOrders.Current;
            DataRowView SOLineRow = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;

            labelTotalPicked.Text = AppContext.GetPickedQuantity(string.Format("ItemID = {0}",(SOLineRow["ItemID"]).ToString())).ToString();
            labelTotalRequired.Text = AppContext.GetRequiredQuantity(string.Format("ItemID = {0}",(SOLineRow["ItemID"]).ToString())).ToString();   

            labelOrder.Text = orderRow["OrderID"].ToString();
            // Example: required 8 and picked 8 gives blue; 8 and "0" gives red; 8 and 3 gives
            // orange. When picked exceeds required, no branch applies and the colour stays as
            // before. The red test compares text, so it needs the picked total to format exactly
            // as "0".
            if (Convert.ToDouble(labelTotalRequired.Text) == Convert.ToDouble(labelTotalPicked.Text) )
                buttonPickList.ForeColor = Color.Blue;
            else if (labelTotalPicked.Text == "0")
                buttonPickList.ForeColor = Color.Red;
            else if (Convert.ToDouble(labelTotalRequired.Text) > Convert.ToDouble(labelTotalPicked.Text))
                buttonPickList.ForeColor = Color.Orange;

            if (AppContext.BindingSourceOrders.Position == (AppContext.BindingSourceOrders.List.Count - 1))
                pictureBoxNextOrder.Visible = false;
            else pictureBoxNextOrder.Visible = true;
            if (AppContext.BindingSourceOrders.Position == 0)
                pictureBoxPrevOrder.Visible = false;
            else pictureBoxPrevOrder.Visible = true;
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Returns to the order list through the main form.
        /// </summary>
        private void buttonGoToList_Click(object sender, System.EventArgs e)
        {
            AppContext.FormMainReference.LoadControlSOList();
        }

        /// <summary>
        /// Order navigation moves the orders first, then brings the lines to that order, then the
        /// bins to the line's item. Each Sync reads the current row that the step before it moved,
        /// so the order of these calls matters.
        /// </summary>
        private void buttonNextOrder_Click(object sender, System.EventArgs e)
        {
            AppContext.BindingSourceOrders.MoveNext();
            SyncSOLineItemWithSO();
            SyncPickPathBinWithSOLineItem();
            RefreshScreen();
        }

        private void buttonPrevOrder_Click(object sender, System.EventArgs e)
        {
            AppContext.BindingSourceOrders.MovePrevious();
            SyncSOLineItemWithSO();
            SyncPickPathBinWithSOLineItem();
            RefreshScreen();
        }

        /// <summary>
        /// Line navigation moves the lines first, then brings the order to the line's order and the
        /// bins to the line's item.
        /// </summary>
        private void buttonNextLine_Click(object sender, System.EventArgs e)
        {
            AppContext.BindingSourceOrderLineItems.MoveNext();
            SyncSalesOrderWithSOLI();
            SyncPickPathBinWithSOLineItem();
            RefreshScreen();
        }

        private void buttonPrevLine_Click(object sender, System.EventArgs e)
        {
            AppContext.BindingSourceOrderLineItems.MovePrevious();
            SyncSalesOrderWithSOLI();
            SyncPickPathBinWithSOLineItem();
            RefreshScreen();
        }

        /// <summary>
        /// Bin navigation moves the bin, finds a line for the bin's item (skipping bins with no
        /// such line), and then brings the order to that line.
        /// </summary>
        private void buttonNextBin_Click(object sender, System.EventArgs e)
        {
            AppContext.BindingSourcePickPathBins.MoveNext();
            SyncSOLineItemWithPickPathBin("next");
            SyncSalesOrderWithSOLI();
            RefreshScreen();
        }
        /// <summary>
        /// Scans the lines from the first for one whose ItemID matches the current pick-path bin.
        /// If none matches, it moves the bin one step in sDir and tries again. "next" wraps from
        /// the last bin to the first, and any other value steps backward, wrapping from first to
        /// last. Example: bins for items 5, 7 and 9, and lines for items 5 and 9 only. Moving next
        /// from item 5 lands on 7, finds no line, and moves on to 9. The scan uses whatever filter
        /// the lines source currently has.
        /// </summary>
        private void SyncSOLineItemWithPickPathBin(string sDir)
        {
            bool found = false;
            while (!found)
            {
                AppContext.BindingSourceOrderLineItems.MoveFirst();
                DataRowView SOILine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
                int iSOItemID = int.Parse(SOILine["ItemID"].ToString());
                DataRowView PathBinRow = (DataRowView)AppContext.BindingSourcePickPathBins.Current;
                int iPickPathItemID = int.Parse(PathBinRow["ItemID"].ToString());

                while (iSOItemID != iPickPathItemID)
                {
                    AppContext.BindingSourceOrderLineItems.MoveNext();
                    SOILine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
                    iSOItemID = int.Parse(SOILine["ItemID"].ToString());
                    // The inner walk stops at the last line. The test after the loop tells a match
                    // apart from reaching the end.
                    if (AppContext.BindingSourceOrderLineItems.Count - 1 == AppContext.BindingSourceOrderLineItems.IndexOf(SOILine))
                    {
                        break;
                    }
                }
                if (iSOItemID == iPickPathItemID)
                {
                    found = true;
                }
                else
                {
                    if (sDir == "next")
                    {
                        if (AppContext.BindingSourcePickPathBins.IndexOf(PathBinRow) == AppContext.BindingSourcePickPathBins.Count - 1)
                        {
                            AppContext.BindingSourcePickPathBins.MoveFirst();
                        }
                        else
                        {
                            AppContext.BindingSourcePickPathBins.MoveNext();
                        }
                    }
                    else
                    {
                        if (AppContext.BindingSourcePickPathBins.IndexOf(PathBinRow) == 0)
                        {
                            AppContext.BindingSourcePickPathBins.MoveLast();
                        }
                        else
                        {
                            AppContext.BindingSourcePickPathBins.MovePrevious();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Backward counterpart of buttonNextBin_Click; "prev" makes the retry step and wrap go
        /// backward.
        /// </summary>
        private void buttonPrevBin_Click(object sender, System.EventArgs e)
        {
            AppContext.BindingSourcePickPathBins.MovePrevious();
            SyncSOLineItemWithPickPathBin("prev");
            SyncSalesOrderWithSOLI();
            RefreshScreen();
        }

        /// <summary>
        /// Opens the list of all order lines through the main form.
        /// </summary>
        private void buttonAllOrderLines_Click(object sender, System.EventArgs e)
        {
            AppContext.FormMainReference.LoadControlSOLineList();
        }

        /// <summary>
        /// Opens the available list for the bin ID stored in the Tag by LoadPickPathBinData, then
        /// refreshes so the labels are reread from the data.
        /// </summary>
        private void buttonGetAvailable_Click(object sender, System.EventArgs e)
        {
            using (FormAvailableList objForm = new FormAvailableList(int.Parse(buttonAvailableList.Tag.ToString())))
            {
                objForm.ShowDialog();
            }
			RefreshScreen();
        }

        /// <summary>
        /// Opens the pick list for the current bin and the current line's item, then refreshes. Tag
        /// must already hold a bin ID.
        /// </summary>
        private void buttonPickList_Click(object sender, System.EventArgs e)
        {

            int iBinID = int.Parse(buttonAvailableList.Tag.ToString());

            DataRowView rowSOLine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
            int iItemID = int.Parse(rowSOLine["ItemID"].ToString());

            using (FormPickList objForm = new FormPickList(iBinID, iItemID))
            {
                objForm.ShowDialog();
            }
            RefreshScreen();

        }

		/// <summary>
		/// Shows the required list. Unlike the other list buttons, it does not refresh afterwards.
		/// </summary>
		private void buttonRequiredList_Click(object sender, System.EventArgs e)
		{
			using (FormRequiredList objForm = new FormRequiredList())
			{
				objForm.ShowDialog();
			}
			
		}

        /// <summary>
        /// Reloads the screen in a fixed order: order totals, then the line, then the bin. It then
        /// syncs the two check boxes and the manual picking controls with the settings and clears
        /// iScanTrack.
        /// </summary>
        public void RefreshScreen()
        {
            Classes.Logging.LogMessage("Start Refresh");
            LoadSOData();
            Classes.Logging.LogMessage("Load SO Line");
            LoadSOLineItemData();
            Classes.Logging.LogMessage("Load Bin Data");
            LoadPickPathBinData();
            checkBoxAutoScan.Checked = AppContext.Settings.PickAutoScan;
            // The Auto Fill box is shown only when an AutoFill mode is configured. When it is
            // hidden, PickAutoFill is forced false in memory; this method does not save it.
            checkBoxAutoFill.Visible = (AppContext.Settings.AutoFill > (int)AutoFill.Off);
            if (!checkBoxAutoFill.Visible)
                AppContext.Settings.PickAutoFill = false;
            checkBoxAutoFill.Checked = AppContext.Settings.PickAutoFill;
            // The hide is one-way: RefreshScreen never makes the Available button or label visible
            // again.
            if (AppContext.Settings.PickHideAvailableButton)
            {
                buttonAvailableList.Visible = false;
                labelAvailable.Visible = false;
            }
            Classes.Logging.LogMessage("Toggle Picking");
            ToggleManualPicking();
            iScanTrack = DO_NOTHING;
        }
        #endregion

        #region Scanned Pick Methods
        /// <summary>
        /// Checks input in order: scan text is present; SwitchToItem succeeds, which may move the
        /// screen to another line; a lot is entered if the item needs one; and the lot is in the
        /// available list unless negative inventory is allowed. Quantity is checked last. Under
        /// auto-scan, an empty quantity becomes "1" and other text is not checked here. Manually,
        /// it must parse as a number of zero or more.
        /// </summary>
        private bool ValidateScannedValues()
        {
            if (textBoxScanItem.Text == string.Empty)
            {
                MessageBox.Show("Item must be scanned!");
                return false;
            }
            else
            {
                if (!SwitchToItem())
                    return false;

                DataRowView SOILine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
                // Reads the item row straight from the items table, using the line that is current
                // after SwitchToItem; Select must return at least one row.
                DataSet ds = (DataSet)AppContext.BindingSourceItems.DataSource;
                DataTable dt = ds.Tables[AppContext.DSSOInfo_ItemsTable];
                DataRow row = dt.Select("NCItemInventoryID=" + SOILine["ItemID"])[0];

                if (row["HasLotSer"].ToString() == "1")
                {
                    if (textBoxLotSer.Text == string.Empty)
                    {
                        MessageBox.Show("Lot / Serial # must be scanned!");
                        return false;
                    }
                    if (AppContext.CompanyPreferences.AllowNegativeInventory != 1)
                    {
                        // Single quotes are doubled so a lot such as O'1 forms the filter literal
                        // 'O''1'. The filter matches on lot text only.
                        AppContext.BindingSourceAvailable.Filter = string.Format("LotSer = '{0}'", textBoxLotSer.Text.Replace("'", "''"));
                        if (AppContext.BindingSourceAvailable.Current == null)
                        {
                            // The flag is held while the message box is up, because the dialog
                            // takes focus. The LostFocus handlers then return early instead of
                            // picking again. PickItem clears it once focus is back in the lot field.
                            bInLostLotFocus = true;
                            MessageBox.Show("Invalid Lot / Serial #!");
                            textBoxLotSer.Text = string.Empty;
                            return false;
                        }
                    }
                }

                if (AppContext.Settings.PickAutoScan)
                {
                    if (textBoxQuantity.Text == string.Empty)
                    {
                        textBoxQuantity.Text = "1";
                        return true;
                    }
                }
                else
                {
                    if (textBoxQuantity.Text == string.Empty)
                    {
                        MessageBox.Show("Quantity must be entered!");
                        return false;
                    }
                    else
                    {
                        double dResult;
                        // Example: "abc" fails to parse and shows the invalid message; "-2" shows
                        // the ">= 0" message; "0" passes.
                        try { dResult = double.Parse(textBoxQuantity.Text); }
                        catch { MessageBox.Show("Quantity entered is invalid!"); return false; }
                        if (dResult < 0)
                        {
                            MessageBox.Show("Quantity entered is invalid Must be >= 0!");
                            return false;
                        }
                    }
                    return true;
                }
                return true;
            }
        }

        /// <summary>
        /// Resolves the scanned text to an item, moves the screen to a line of that item, and
        /// prefers a line that still has open quantity. It returns false for an unknown item, or
        /// when resolving or switching fails.
        /// </summary>
        public bool SwitchToItem()
        {
            // The DataSet behind the items source also holds the lines table used below.
            DataSet tableOrders = (DataSet)AppContext.BindingSourceItems.DataSource;
            DataRowView SOILine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
            try
            {
                // GetItemID resolves the scanned text for shipping. A result of 0 means no item
                // was found and leads to "Invalid item!".
                int iItemID = AppContext.GetItemID(textBoxScanItem.Text, Classes.Action.Ship);
                if (iItemID != 0)
                {
                    //Switch if item different
                    if (int.Parse(SOILine["ItemID"].ToString()) != iItemID)
                    {
                        DataTable dtLineItems = tableOrders.Tables[AppContext.DSSOInfo_LinesTable];
                        // Narrows the lines to the scanned item and selects its lowest-numbered
                        // line: the position in the narrowed list of the LineNo that Select finds
                        // first, sorted by LineNo.
                        AppContext.BindingSourceOrderLineItems.Filter = string.Format("ItemID = {0}", iItemID);
                        AppContext.BindingSourceOrderLineItems.Position = AppContext.BindingSourceOrderLineItems.Find("LineNo", dtLineItems.Select(string.Format("ItemID = {0}", iItemID), "LineNo")[0]["LineNo"]);
                        // After the switch, the order and bins are realigned and the screen
                        // refreshed. SOILine is then reread so the checks below use the new line.
                        SyncSalesOrderWithSOLI();
                        SyncPickPathBinWithSOLineItem();
                        RefreshScreen();
                        SOILine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
                    }

                    //Checking if Item Available is already filled
                    double iReqQty = AppContext.GetRequiredQuantity(String.Format("OrderID = {0} and LineNo = {2} and ItemID = {1}", SOILine["OrderID"].ToString(), iItemID.ToString(),SOILine["LineNo"].ToString())  );
                    double iPickQty = AppContext.GetPickedQuantity(String.Format("OrderID = {0} and LineNo = {2} and ItemID = {1}", SOILine["OrderID"].ToString(), iItemID.ToString(),SOILine["LineNo"].ToString()));
                    if (iPickQty >= iReqQty)
                    {
                        DataView SOILinesWithItem = AppContext.DSSalesOrderInfo.Tables["Table1"].DefaultView;
                        // Sets RowFilter on the default view of "Table1" itself. The filter
                        // excludes the current line by requiring a different LineNo or a different
                        // OrderID.
                        SOILinesWithItem.RowFilter = String.Format("ItemID = {0} and (LineNo <> {1} or OrderID <> {2})", iItemID.ToString(), SOILine["LineNo"].ToString(), SOILine["OrderID"].ToString());
                        foreach (DataRowView SOILine1 in SOILinesWithItem)
                        {
                            // The OpenQty text has ".00000000" removed before parsing, so
                            // "5.00000000" is read as "5".
                            iReqQty = double.Parse(SOILine1["OpenQty"].ToString().Replace(".00000000", ""));
                            iPickQty = AppContext.GetPickedQuantity(String.Format("OrderID = {0} and LineNo = {2} and ItemID = {1}", SOILine1["OrderID"].ToString(), iItemID.ToString(), SOILine1["LineNo"].ToString()));
                            if (iPickQty < iReqQty)
                            {
                                DataTable dtLineItems = tableOrders.Tables[AppContext.DSSOInfo_LinesTable];
                                AppContext.BindingSourceOrderLineItems.Filter = String.Format("OrderID = {0} and LineNo = {2} and ItemID = {1}",SOILine1["OrderID"].ToString(), iItemID.ToString(), SOILine1["LineNo"].ToString());
                                AppContext.BindingSourceOrderLineItems.Position = dtLineItems.Rows.IndexOf(dtLineItems.Select(String.Format("OrderID = {0} and LineNo = {2} and ItemID = {1}", SOILine1["OrderID"].ToString(), iItemID.ToString(), SOILine1["LineNo"].ToString()))[0]);
                                SyncSalesOrderWithSOLI();
                                SyncPickPathBinWithSOLineItem();
                                RefreshScreen();
                                break;
                            }
                        }
                    }

                    // Returns true whether or not another open line was found, so an item already
                    // fully picked on every line still passes.
                    return true;
                }
                MessageBox.Show("Invalid item!");
                return false;                
            }
            catch (Exception ex)
            {
                // Any exception is shown as a message, and the method then falls through to return
                // false.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                tableOrders.Dispose();
            }

            return false;
        }
        #endregion

        #region Picking Methods

        private void buttonPick_Click(object sender, System.EventArgs e)
        {
			PickItem();
		}

		/// <summary>
		/// Validates the input, then records the pick with AddPick. The order, line and item come
		/// from the current line, which SwitchToItem may have just changed. The quantity comes from
		/// the quantity box, the bin is chosen below, and the lot comes from the lot box.
		/// </summary>
		public void PickItem()
		{
            if (ValidateScannedValues())
            {

				DataRowView rowSOLine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
				AppContext.BindingSourceItems.Filter = string.Format("NCItemInventoryID = {0}", rowSOLine["ItemID"]);
				DataRowView rowSelectedBin = (DataRowView)AppContext.BindingSourcePickPathBins.Current;

                double Qty = double.Parse(textBoxQuantity.Text);
				int iBinID;
				// A pick-path row without a bin uses the bin that LoadPickPathBinData resolved
				// into the Tag.
				if (rowSelectedBin["BinID"].ToString() == string.Empty)
					iBinID = int.Parse(buttonAvailableList.Tag.ToString());
				else
					iBinID = int.Parse(rowSelectedBin["BinID"].ToString());

				bool bRet = AppContext.AddPick(int.Parse(rowSOLine["OrderID"].ToString()), int.Parse(rowSOLine["LineNo"].ToString()), int.Parse(rowSOLine["ItemID"].ToString()),
					Qty, iBinID, textBoxLotSer.Text);
              
                // On success it beeps, clears the boxes (keeping the item text while Lock Item is
                // checked), refreshes and lets SeekNextItem move on. On failure it plays the
                // warning and clears all three boxes, whatever Lock Item says.
                if (bRet)
                {
                    AppContext.Beep.Play();
                    if (chkLockItem.Checked)
					{
						//do _not_ clear text box
					}
					else
					{
						textBoxScanItem.Text = string.Empty;
					}
					textBoxLotSer.Text = string.Empty;
					textBoxQuantity.Text = string.Empty;
					RefreshScreen();
                    //after pick, check if orders are already picked automatically goto next order
                    SeekNextItem();                    
                }
                else
                {
                    AppContext.Warn.Play();
                    textBoxScanItem.Text = string.Empty;
                    textBoxLotSer.Text = string.Empty;
                    textBoxQuantity.Text = string.Empty;
                }
                // Focus goes back to the scan box in manual mode or while the lot guard is set.
                // Lock Item then moves it to the lot box, so Lock Item wins when both apply.
                if ((bInLostLotFocus) || (!AppContext.Settings.PickAutoScan))
                    textBoxScanItem.Focus();

				if (chkLockItem.Checked)
				{
					// select and focus on the Lot/Serial # field
					textBoxLotSer.Text = string.Empty;
					textBoxLotSer.Focus();
				}
			}
			else
			{
				// The flag is only true here while a lot error is being handled, so focus returns
				// to the lot field to rescan, and then the flag is cleared.
				if (bInLostLotFocus)
				{
					textBoxLotSer.Text = string.Empty;
					textBoxLotSer.Focus();
					bInLostLotFocus = false;
				}
			}
        }

		/// <summary>
		/// Auto Fill and Auto Scan exclude each other. While Auto Scan is checked, a click that
		/// checks Auto Fill is undone and nothing is saved; otherwise the new state is saved to the
		/// settings.
		/// </summary>
		private void checkBoxAutoFill_Click(object sender, System.EventArgs e)
        {
            if (checkBoxAutoScan.Checked)
            {
                if (checkBoxAutoFill.Checked)
                    checkBoxAutoFill.Checked = false;
            }
            else
            {
                AppContext.Settings.PickAutoFill = checkBoxAutoFill.Checked;
                AppContext.SaveSettings();
            }

        }

        /// <summary>
        /// Mirror of the Auto Fill rule. While Auto Fill is visible and checked, a click on Auto
        /// Scan is undone; otherwise it is saved and the manual controls are toggled.
        /// </summary>
        private void checkBoxAutoScan_Click(object sender, System.EventArgs e)
        {
            if ((checkBoxAutoFill.Visible) && (checkBoxAutoFill.Checked))
            {
                if (checkBoxAutoScan.Checked)
                    checkBoxAutoScan.Checked = false;
            }
            else
            {
                AppContext.Settings.PickAutoScan = checkBoxAutoScan.Checked;
                AppContext.SaveSettings();
                ToggleManualPicking();
            }
        }
        /// <summary>
        /// The quantity box, its label and the Pick button show only without auto-scan. With
        /// auto-scan on, the scan and key handlers fill an empty quantity with "1".
        /// </summary>
        private void ToggleManualPicking()
        {

            buttonPick.Visible = !AppContext.Settings.PickAutoScan;
            textBoxQuantity.Visible = !AppContext.Settings.PickAutoScan;
            labelQuantity.Visible = !AppContext.Settings.PickAutoScan;

        }

        /// <summary>
        /// Picks from the lot box only under auto-scan, after an item was accepted (iScanTrack is
        /// VALID_ITEM) and with a non-blank lot. An empty quantity defaults to "1". The guard stays
        /// set during the pick so the focus changes it causes do not re-enter.
        /// </summary>
        private void textBoxLotSer_LostFocus(object sender, System.EventArgs e)
        {
            if (bInLostLotFocus)
                return;

            bInLostLotFocus = true;
            if (AppContext.Settings.PickAutoScan)
            {
                // The guard must be cleared before this early return, or later focus losses would
                // be ignored.
                if ((iScanTrack != VALID_ITEM) || (textBoxLotSer.Text.Trim() == String.Empty))
                {
                    bInLostLotFocus = false;
                    return;
                }

                if (textBoxQuantity.Text == string.Empty)
                {
                    textBoxQuantity.Text = "1";
                }
                buttonPick_Click(this, System.EventArgs.Empty);
            }
            bInLostLotFocus = false;
        }

        /// <summary>
        /// Handles a finished scan in two modes. Without GS1 and under auto-scan, the scan must
        /// match the shown item. An item without lots then picks at once with quantity 1, and an
        /// item with lots sends focus to the lot box and sets VALID_ITEM. With GS1, ScanSplit
        /// breaks the code into item, lot, UOM and quantity, which fill the boxes before picking; a
        /// failed split clears the scan box. The finally block clears the guard on every exit,
        /// including the early returns.
        /// </summary>
        private void textBoxScanItem_LostFocus(object sender, System.EventArgs e)
        {
            if (bInLostLotFocus)
                return;

            try
            {
                bInLostLotFocus = true;
                if (textBoxScanItem.Text.Trim().Equals(""))
                {
                    return;
                }
                string sItem = "", sLot = "", sUOM = "";
                double iQty = 0.0;
                if (!AppContext.Settings.ScanGS1)
                {
                    if (AppContext.Settings.PickAutoScan)
                    {                      
                        if (AppContext.Settings.AutoFill == (int)AutoFill.Off)
                        {
                            // Example: a shown item "Widget" matches a scan of " widget" after
                            // trimming and lower-casing; any other text returns quietly, without
                            // the warning sound.
                            if (textBoxScanItem.Text.Trim().ToLower() != labelItem.Text.Trim().ToLower())
                                return;
                        }
                        else
                            if (!AppContext.compareAutoFill(textBoxScanItem.Text))
                            {
                                AppContext.Warn.Play();
                                return;
                            }
                        DataRowView rowSOLine = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;
                        AppContext.BindingSourceItems.Filter = string.Format("NCItemInventoryID = {0}", rowSOLine["ItemID"]);
                        DataRowView RowItem = (DataRowView)AppContext.BindingSourceItems.Current;
                        if (RowItem["HasLotSer"].ToString() != "1")
                        {
                            textBoxQuantity.Text = "1";
                            if (ValidateScannedValues())
                            {
                                buttonPick_Click(this, System.EventArgs.Empty);
                                textBoxScanItem.Focus();
                                iScanTrack = DO_NOTHING;
                            }
                        }
                        else
                        {
                            // Both branches move focus to the lot box; Lock Item only decides, in
                            // PickItem, whether the item text survives a pick.
                            if (chkLockItem.Checked)
                            {
                                textBoxLotSer.Focus();  // do _not_ clear text box
                            }
                            else
                            {
                                textBoxLotSer.Focus();
                            }
                            if (iScanTrack != VALID_ITEM)
                                iScanTrack = VALID_ITEM;
                        }

                        // Called directly so a lot number already in the box picks now, without
                        // waiting for focus to leave that field. The flag is cleared first, or the
                        // handler would return at once.
                        bInLostLotFocus = false;
                        textBoxLotSer_LostFocus(this, System.EventArgs.Empty);
                    }
                }
                else
                {
                    if (AppContext.ScanSplit(textBoxScanItem.Text.Trim(), ref sItem, ref sLot, ref sUOM, ref iQty))
                    {
                        textBoxScanItem.Text = sItem;
                        textBoxLotSer.Text = sLot;
                        // The split quantity becomes the pick quantity. sUOM is filled by
                        // ScanSplit but not read here.
                        textBoxQuantity.Text = iQty.ToString();
                        buttonPick_Click(this, System.EventArgs.Empty);
                    }
                    else
                        textBoxScanItem.Text = "";
                }                
            }
            finally
            {
                bInLostLotFocus = false;
            }
        }

        /// <summary>
        /// After a pick, moves off a line that is now fully picked. If the item's total is still
        /// short, it goes to the next line of the same item in unfiltered order. If the item is
        /// complete, it goes to the first line of a different item that follows this item's lines.
        /// Once both the line and the item are done and all picked equals all required, it
        /// announces that every order is picked.
        /// </summary>
        private void SeekNextItem()
        {
            int iRowPos = 0, iItemID, iOrderID;
            short iLineNo;
            bool bisDone = false;
            // The line's quantities are compared as numbers, since the open quantity may read
            // "5.00000000" where the picked one reads "5". The totals are both formatted sums.
            bool isLinePicked = Convert.ToDouble(labelRequired.Text) == Convert.ToDouble(labelPicked.Text);
            bool isItemPicked = labelTotalRequired.Text.Equals(labelTotalPicked.Text);
            if (isLinePicked)
            {
                if (!isItemPicked)
                {
                    // The ID columns are cast directly, so ItemID and OrderID must hold int and
                    // LineNo must hold short.
                    iRowPos = 0; iItemID = (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"]; iOrderID = (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["OrderID"]; iLineNo = (short)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["LineNo"];

                    // Clears the filter so the positions counted below index the full list of
                    // lines.
                    AppContext.BindingSourceOrderLineItems.Filter = string.Empty;
                    if (alItemPos.Count == 0 || (int)alItemPos[0] != iItemID)
                    {
                        // alItemPos layout: [0] ItemID, [1] OrderID, [2] LineNo of the line where
                        // this item started, then from [3] the unfiltered positions of every line
                        // with that ItemID. It is built while empty or holding another item, and
                        // kept until the item's total is complete.
                        alItemPos.Clear(); alItemPos.Add(iItemID); alItemPos.Add(iOrderID); alItemPos.Add(iLineNo);
                        AppContext.BindingSourceOrderLineItems.MoveFirst();
                        for (int i = 0; i < AppContext.BindingSourceOrderLineItems.Count; i++)
                        {
                            if ((int)alItemPos[0] == (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
                            {
                                alItemPos.Add(i);
                            }
                            AppContext.BindingSourceOrderLineItems.MoveNext();
                        }
                    }

                    // Finds the unfiltered position of the line that was just picked.
                    AppContext.BindingSourceOrderLineItems.MoveFirst();
                    for (int i = 0; i < AppContext.BindingSourceOrderLineItems.Count; i++)
                    {
                        if (iItemID == (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"] &&
                            iOrderID == (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["OrderID"] &&
                            iLineNo == (short)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["LineNo"])
                        {
                            iRowPos = i;
                            break;
                        }
                        AppContext.BindingSourceOrderLineItems.MoveNext();
                    }
                    // More than four entries means at least two lines of this item are cached
                    // after the three header values. Example: the item sits at positions 2, 6 and
                    // 9, giving [item, order, line, 2, 6, 9]; from row 2 the next is 6. From row 9
                    // nothing follows, so bisDone stays false and the screen is not moved.
                    if (alItemPos.Count > 4)
                    {
                        for (int i = 3; i < alItemPos.Count; i++)
                        {
                            if (Convert.ToInt32(alItemPos[i]) > iRowPos)
                            {
                                AppContext.BindingSourceOrderLineItems.Position = Convert.ToInt32(alItemPos[i]);
                                bisDone = true;
                                break;
                            }
                        }
                        if (bisDone)
                        {
                            iOrderID = (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["OrderID"];
                            iLineNo = (short)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["LineNo"];
                            // Narrows the lines to the chosen order and line number and selects
                            // this item's row there before the Sync calls and the refresh.
                            AppContext.BindingSourceOrderLineItems.Filter = string.Format("OrderID = {0} and LineNo = {1}", iOrderID, iLineNo);
                            AppContext.BindingSourceOrderLineItems.MoveFirst();
                            for (int i = 0; i < AppContext.BindingSourceOrderLineItems.Count; i++)
                            {
                                if ((int)alItemPos[0] == (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
                                {
                                    break;
                                }
                                AppContext.BindingSourceOrderLineItems.MoveNext();
                            }
                            SyncSalesOrderWithSOLI();
                            SyncPickPathBinWithSOLineItem();
                            RefreshScreen();
                        }                        
                    }
                }
                else
                {
                    iRowPos = 0; iOrderID = 0; iLineNo = 0;
                    // The cached positions of this item are used and then discarded, so the next
                    // item builds a fresh list.
                    if (alItemPos.Count >= 4 && (int)alItemPos[0] == (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
                    {
                        // Starts from the first cached position of the item rather than from the
                        // current row.
                        iRowPos = (int)alItemPos[3]; iLineNo = (short)alItemPos[2]; iItemID = (int)alItemPos[0];
                        alItemPos = new ArrayList();
                        AppContext.BindingSourceOrderLineItems.Filter = string.Empty;
                    }
                    else
                    {
                        iItemID = (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"];
                        AppContext.BindingSourceOrderLineItems.Filter = string.Empty;
                        AppContext.BindingSourceOrderLineItems.MoveFirst();
                        // Without a matching cache, starts from the item's first line in the
                        // unfiltered list.
                        for (int i = 0; i < AppContext.BindingSourceOrderLineItems.Count; i++)
                        {
                            if (iItemID == (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
                            {
                                iRowPos = i;
                                break;
                            }
                            AppContext.BindingSourceOrderLineItems.MoveNext();
                        }
                    }
                    // Steps past the rows of the same item that follow the start. Example:
                    // positions 3, 4 and 5 hold item 7 and position 6 holds item 8, so it stops on
                    // 6. If no other item follows, bisDone stays false and the lines are left
                    // unfiltered on the last row visited.
                    for (int i = iRowPos+1; i < AppContext.BindingSourceOrderLineItems.Count; i++)
                    {
                        AppContext.BindingSourceOrderLineItems.Position = i;
                        if (iItemID != (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
                        {
                            bisDone = true;
                            break;
                        }
                    }
                    if (bisDone)
                    {
                        iItemID = (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"];
                        iOrderID = (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["OrderID"];
                        // Narrows the lines to the new line's order and selects that item's first
                        // line in it.
                        AppContext.BindingSourceOrderLineItems.Filter = string.Format("OrderID = {0}", iOrderID);
                        AppContext.BindingSourceOrderLineItems.MoveFirst();
                        for (int i = 0; i < AppContext.BindingSourceOrderLineItems.Count; i++)
                        {
                            if (iItemID == (int)((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
                            {
                                break;
                            }
                            AppContext.BindingSourceOrderLineItems.MoveNext();
                        }
                        SyncSalesOrderWithSOLI();
                        SyncPickPathBinWithSOLineItem();
                        RefreshScreen();
                    }
                }
            }
            if (isLinePicked && isItemPicked)
            {
                // Empty filters make both totals cover every pick and every requirement.
                if (AppContext.GetPickedQuantity(string.Empty) == AppContext.GetRequiredQuantity(string.Empty))
                {
                    System.Media.SystemSounds.Asterisk.Play();
                    MessageBox.Show("Picked all the orders.");
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles Return, LineFeed and Tab for all three input boxes. With GS1 on, it runs the
        /// scan handler directly, whichever box sent the key. Under auto-scan, the scan box moves
        /// to an empty visible lot box, and any other case picks. In manual mode it steps from scan
        /// to lot (when visible) to quantity, and picks from the quantity box.
        /// </summary>
        private void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.LineFeed || e.KeyCode == Keys.Tab)
            {
                // Marking the key handled stops the box from processing it further.
                e.Handled = true;

                if (AppContext.Settings.ScanGS1)
                {
                    this.textBoxScanItem_LostFocus(sender, new EventArgs());
                }
                else if (AppContext.Settings.PickAutoScan)
                {
                    if (sender == textBoxScanItem && textBoxLotSer.Visible && textBoxLotSer.Text == string.Empty)
                    {
                        //Move to next textbox
                        textBoxLotSer.Focus();
                    }
                    else
                    {
                        PickItem();
                        // After a successful pick without Lock Item the scan box is empty, so
                        // focus returns there for the next scan.
                        if (textBoxScanItem.Text == string.Empty)
                            textBoxScanItem.Focus();
                    }
                }
                else
                {
                    if (sender == textBoxScanItem) //Checks if this is from first textbox
                    {
                        if (textBoxLotSer.Visible)
                        {
                            //Move to next textbox
                            textBoxLotSer.Focus();
                        }
                        else
                        {
                            //Move to quantity
                            textBoxQuantity.Focus();
                        }
                    }
                    else if (sender == textBoxLotSer) //Checks if this is from second textbox
                    {
                        //Move to quantity textbox
                        textBoxQuantity.Focus();
                    }
                    else
                    {
                        PickItem();
                    }
                }

            }
        }

		#region Generated Code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose call, when disposing is
			// true.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlPickItems));
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonOrderList = new System.Windows.Forms.Button();
            this.labelOrder = new System.Windows.Forms.Label();
            this.labelItem = new System.Windows.Forms.Label();
            this.labelItemDesc = new System.Windows.Forms.Label();
            this.labelAvailable = new System.Windows.Forms.Label();
            this.labelRequired = new System.Windows.Forms.Label();
            this.labelUOM = new System.Windows.Forms.Label();
            this.labelPicked = new System.Windows.Forms.Label();
            this.buttonAvailableList = new System.Windows.Forms.Button();
            this.labelBinCaptions = new System.Windows.Forms.Label();
            this.labelScanItem = new System.Windows.Forms.Label();
            this.textBoxScanItem = new System.Windows.Forms.TextBox();
            this.labelBin = new System.Windows.Forms.Label();
            this.buttonPickList = new System.Windows.Forms.Button();
            this.pictureBoxPrevBin = new System.Windows.Forms.PictureBox();
            this.pictureBoxNextBin = new System.Windows.Forms.PictureBox();
            this.pictureBoxNextSOL = new System.Windows.Forms.PictureBox();
            this.pictureBoxPrevSOL = new System.Windows.Forms.PictureBox();
            this.labelItemCaption = new System.Windows.Forms.Label();
            this.pictureBoxNextOrder = new System.Windows.Forms.PictureBox();
            this.pictureBoxPrevOrder = new System.Windows.Forms.PictureBox();
            this.labelOrderCaption = new System.Windows.Forms.Label();
            this.buttonRequiredList = new System.Windows.Forms.Button();
            this.labelRequiredCaption = new System.Windows.Forms.Label();
            this.labelTotalRequired = new System.Windows.Forms.Label();
            this.labelPickedCaption = new System.Windows.Forms.Label();
            this.labelTotalPicked = new System.Windows.Forms.Label();
            this.textBoxLotSer = new System.Windows.Forms.TextBox();
            this.labelLotSerNoCaption = new System.Windows.Forms.Label();
            this.panelSOLineCarousel = new System.Windows.Forms.Panel();
            this.panelPickPathBinCarousel = new System.Windows.Forms.Panel();
            this.labelLocation = new System.Windows.Forms.Label();
            this.textBoxQuantity = new System.Windows.Forms.TextBox();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.buttonPick = new System.Windows.Forms.Button();
            this.checkBoxAutoFill = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoScan = new System.Windows.Forms.CheckBox();
            this.linkLabelTabStop = new System.Windows.Forms.LinkLabel();
            this.chkLockItem = new System.Windows.Forms.CheckBox();
            this.panelSOLineCarousel.SuspendLayout();
            this.panelPickPathBinCarousel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(243, 20);
            this.labelHeader.Text = "Pick Items";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonOrderList
            // 
            this.buttonOrderList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOrderList.BackColor = System.Drawing.Color.White;
            this.buttonOrderList.Location = new System.Drawing.Point(5, 271);
            this.buttonOrderList.Name = "buttonOrderList";
            this.buttonOrderList.Size = new System.Drawing.Size(235, 20);
            this.buttonOrderList.TabIndex = 6;
            this.buttonOrderList.Text = "Order List";
            this.buttonOrderList.Click += new System.EventHandler(this.buttonGoToList_Click);
            // 
            // labelOrder
            // 
            this.labelOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOrder.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelOrder.Location = new System.Drawing.Point(170, 39);
            this.labelOrder.Name = "labelOrder";
            this.labelOrder.Size = new System.Drawing.Size(70, 20);
            this.labelOrder.Text = "Order";
            this.labelOrder.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelItem
            // 
            this.labelItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelItem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelItem.Location = new System.Drawing.Point(2, 19);
            this.labelItem.Name = "labelItem";
            this.labelItem.Size = new System.Drawing.Size(92, 16);
            this.labelItem.Text = "Item";
            this.labelItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelItemDesc
            // 
            this.labelItemDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelItemDesc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelItemDesc.Location = new System.Drawing.Point(82, 58);
            this.labelItemDesc.Name = "labelItemDesc";
            this.labelItemDesc.Size = new System.Drawing.Size(158, 38);
            this.labelItemDesc.Text = "Desc";
            this.labelItemDesc.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelAvailable
            // 
            this.labelAvailable.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelAvailable.Location = new System.Drawing.Point(2, 83);
            this.labelAvailable.Name = "labelAvailable";
            this.labelAvailable.Size = new System.Drawing.Size(70, 20);
            this.labelAvailable.Text = "Avail";
            this.labelAvailable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelRequired
            // 
            this.labelRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRequired.Location = new System.Drawing.Point(170, 120);
            this.labelRequired.Name = "labelRequired";
            this.labelRequired.Size = new System.Drawing.Size(65, 20);
            this.labelRequired.Text = "reqd";
            this.labelRequired.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelUOM
            // 
            this.labelUOM.Location = new System.Drawing.Point(2, 105);
            this.labelUOM.Name = "labelUOM";
            this.labelUOM.Size = new System.Drawing.Size(70, 20);
            this.labelUOM.Text = "UM";
            this.labelUOM.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPicked
            // 
            this.labelPicked.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPicked.Location = new System.Drawing.Point(170, 167);
            this.labelPicked.Name = "labelPicked";
            this.labelPicked.Size = new System.Drawing.Size(71, 20);
            this.labelPicked.Text = "pickd";
            this.labelPicked.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonAvailableList
            // 
            this.buttonAvailableList.BackColor = System.Drawing.Color.White;
            this.buttonAvailableList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonAvailableList.Location = new System.Drawing.Point(2, 61);
            this.buttonAvailableList.Name = "buttonAvailableList";
            this.buttonAvailableList.Size = new System.Drawing.Size(70, 20);
            this.buttonAvailableList.TabIndex = 0;
            this.buttonAvailableList.Text = "Avail.";
            this.buttonAvailableList.Click += new System.EventHandler(this.buttonGetAvailable_Click);
            // 
            // labelBinCaptions
            // 
            this.labelBinCaptions.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelBinCaptions.Location = new System.Drawing.Point(17, 0);
            this.labelBinCaptions.Name = "labelBinCaptions";
            this.labelBinCaptions.Size = new System.Drawing.Size(37, 18);
            this.labelBinCaptions.Text = "Bin";
            this.labelBinCaptions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelScanItem
            // 
            this.labelScanItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelScanItem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelScanItem.Location = new System.Drawing.Point(3, 197);
            this.labelScanItem.Name = "labelScanItem";
            this.labelScanItem.Size = new System.Drawing.Size(72, 20);
            this.labelScanItem.Text = "Scan Item:";
            // 
            // textBoxScanItem
            // 
            this.textBoxScanItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScanItem.Location = new System.Drawing.Point(76, 193);
            this.textBoxScanItem.Name = "textBoxScanItem";
            this.textBoxScanItem.Size = new System.Drawing.Size(164, 23);
            this.textBoxScanItem.TabIndex = 1;
            this.textBoxScanItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
            this.textBoxScanItem.LostFocus += new System.EventHandler(this.textBoxScanItem_LostFocus);
            // 
            // labelBin
            // 
            this.labelBin.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelBin.Location = new System.Drawing.Point(2, 40);
            this.labelBin.Name = "labelBin";
            this.labelBin.Size = new System.Drawing.Size(70, 20);
            this.labelBin.Text = "Bin";
            this.labelBin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonPickList
            // 
            this.buttonPickList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPickList.BackColor = System.Drawing.Color.White;
            this.buttonPickList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonPickList.Location = new System.Drawing.Point(15, 124);
            this.buttonPickList.Name = "buttonPickList";
            this.buttonPickList.Size = new System.Drawing.Size(74, 20);
            this.buttonPickList.TabIndex = 1;
            this.buttonPickList.Text = "Tot Pckd";
            this.buttonPickList.Click += new System.EventHandler(this.buttonPickList_Click);
            // 
            // pictureBoxPrevBin
            // 
            this.pictureBoxPrevBin.BackColor = System.Drawing.Color.White;
            this.pictureBoxPrevBin.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrevBin.Image")));
            this.pictureBoxPrevBin.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxPrevBin.Name = "pictureBoxPrevBin";
            this.pictureBoxPrevBin.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPrevBin.Click += new System.EventHandler(this.buttonPrevBin_Click);
            // 
            // pictureBoxNextBin
            // 
            this.pictureBoxNextBin.BackColor = System.Drawing.Color.White;
            this.pictureBoxNextBin.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNextBin.Image")));
            this.pictureBoxNextBin.Location = new System.Drawing.Point(54, 0);
            this.pictureBoxNextBin.Name = "pictureBoxNextBin";
            this.pictureBoxNextBin.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxNextBin.Click += new System.EventHandler(this.buttonNextBin_Click);
            // 
            // pictureBoxNextSOL
            // 
            this.pictureBoxNextSOL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxNextSOL.BackColor = System.Drawing.Color.White;
            this.pictureBoxNextSOL.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNextSOL.Image")));
            this.pictureBoxNextSOL.Location = new System.Drawing.Point(69, 0);
            this.pictureBoxNextSOL.Name = "pictureBoxNextSOL";
            this.pictureBoxNextSOL.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxNextSOL.Click += new System.EventHandler(this.buttonNextLine_Click);
            // 
            // pictureBoxPrevSOL
            // 
            this.pictureBoxPrevSOL.BackColor = System.Drawing.Color.White;
            this.pictureBoxPrevSOL.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrevSOL.Image")));
            this.pictureBoxPrevSOL.Location = new System.Drawing.Point(4, 0);
            this.pictureBoxPrevSOL.Name = "pictureBoxPrevSOL";
            this.pictureBoxPrevSOL.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPrevSOL.Click += new System.EventHandler(this.buttonPrevLine_Click);
            // 
            // labelItemCaption
            // 
            this.labelItemCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelItemCaption.Location = new System.Drawing.Point(21, 0);
            this.labelItemCaption.Name = "labelItemCaption";
            this.labelItemCaption.Size = new System.Drawing.Size(47, 18);
            this.labelItemCaption.Text = "Item";
            this.labelItemCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxNextOrder
            // 
            this.pictureBoxNextOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxNextOrder.BackColor = System.Drawing.Color.White;
            this.pictureBoxNextOrder.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNextOrder.Image")));
            this.pictureBoxNextOrder.Location = new System.Drawing.Point(226, 20);
            this.pictureBoxNextOrder.Name = "pictureBoxNextOrder";
            this.pictureBoxNextOrder.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxNextOrder.Click += new System.EventHandler(this.buttonNextOrder_Click);
            // 
            // pictureBoxPrevOrder
            // 
            this.pictureBoxPrevOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxPrevOrder.BackColor = System.Drawing.Color.White;
            this.pictureBoxPrevOrder.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrevOrder.Image")));
            this.pictureBoxPrevOrder.Location = new System.Drawing.Point(170, 20);
            this.pictureBoxPrevOrder.Name = "pictureBoxPrevOrder";
            this.pictureBoxPrevOrder.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPrevOrder.Click += new System.EventHandler(this.buttonPrevOrder_Click);
            // 
            // labelOrderCaption
            // 
            this.labelOrderCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOrderCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelOrderCaption.Location = new System.Drawing.Point(186, 20);
            this.labelOrderCaption.Name = "labelOrderCaption";
            this.labelOrderCaption.Size = new System.Drawing.Size(41, 18);
            this.labelOrderCaption.Text = "Order";
            this.labelOrderCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonRequiredList
            // 
            this.buttonRequiredList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRequiredList.BackColor = System.Drawing.Color.White;
            this.buttonRequiredList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonRequiredList.Location = new System.Drawing.Point(15, 80);
            this.buttonRequiredList.Name = "buttonRequiredList";
            this.buttonRequiredList.Size = new System.Drawing.Size(74, 20);
            this.buttonRequiredList.TabIndex = 0;
            this.buttonRequiredList.Text = "Tot Reqd";
            this.buttonRequiredList.Click += new System.EventHandler(this.buttonRequiredList_Click);
            // 
            // labelRequiredCaption
            // 
            this.labelRequiredCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRequiredCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelRequiredCaption.Location = new System.Drawing.Point(164, 98);
            this.labelRequiredCaption.Name = "labelRequiredCaption";
            this.labelRequiredCaption.Size = new System.Drawing.Size(76, 20);
            this.labelRequiredCaption.Text = "Reqd";
            this.labelRequiredCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelTotalRequired
            // 
            this.labelTotalRequired.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalRequired.Location = new System.Drawing.Point(15, 100);
            this.labelTotalRequired.Name = "labelTotalRequired";
            this.labelTotalRequired.Size = new System.Drawing.Size(76, 20);
            this.labelTotalRequired.Text = "reqd";
            this.labelTotalRequired.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPickedCaption
            // 
            this.labelPickedCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPickedCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelPickedCaption.Location = new System.Drawing.Point(164, 144);
            this.labelPickedCaption.Name = "labelPickedCaption";
            this.labelPickedCaption.Size = new System.Drawing.Size(76, 20);
            this.labelPickedCaption.Text = "Pckd";
            this.labelPickedCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelTotalPicked
            // 
            this.labelTotalPicked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalPicked.Location = new System.Drawing.Point(15, 147);
            this.labelTotalPicked.Name = "labelTotalPicked";
            this.labelTotalPicked.Size = new System.Drawing.Size(70, 20);
            this.labelTotalPicked.Text = "pickd";
            this.labelTotalPicked.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxLotSer
            // 
            this.textBoxLotSer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLotSer.Location = new System.Drawing.Point(76, 220);
            this.textBoxLotSer.Name = "textBoxLotSer";
            this.textBoxLotSer.Size = new System.Drawing.Size(83, 23);
            this.textBoxLotSer.TabIndex = 2;
            this.textBoxLotSer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
            this.textBoxLotSer.LostFocus += new System.EventHandler(this.textBoxLotSer_LostFocus);
            // 
            // labelLotSerNoCaption
            // 
            this.labelLotSerNoCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLotSerNoCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelLotSerNoCaption.Location = new System.Drawing.Point(3, 224);
            this.labelLotSerNoCaption.Name = "labelLotSerNoCaption";
            this.labelLotSerNoCaption.Size = new System.Drawing.Size(67, 20);
            this.labelLotSerNoCaption.Text = "Lot/Ser#:";
            // 
            // panelSOLineCarousel
            // 
            this.panelSOLineCarousel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSOLineCarousel.BackColor = System.Drawing.Color.White;
            this.panelSOLineCarousel.Controls.Add(this.buttonRequiredList);
            this.panelSOLineCarousel.Controls.Add(this.buttonPickList);
            this.panelSOLineCarousel.Controls.Add(this.pictureBoxPrevSOL);
            this.panelSOLineCarousel.Controls.Add(this.pictureBoxNextSOL);
            this.panelSOLineCarousel.Controls.Add(this.labelItemCaption);
            this.panelSOLineCarousel.Controls.Add(this.labelItem);
            this.panelSOLineCarousel.Controls.Add(this.labelTotalPicked);
            this.panelSOLineCarousel.Controls.Add(this.labelTotalRequired);
            this.panelSOLineCarousel.Location = new System.Drawing.Point(75, 20);
            this.panelSOLineCarousel.Name = "panelSOLineCarousel";
            this.panelSOLineCarousel.Size = new System.Drawing.Size(96, 174);
            // 
            // panelPickPathBinCarousel
            // 
            this.panelPickPathBinCarousel.BackColor = System.Drawing.Color.White;
            this.panelPickPathBinCarousel.Controls.Add(this.labelLocation);
            this.panelPickPathBinCarousel.Controls.Add(this.buttonAvailableList);
            this.panelPickPathBinCarousel.Controls.Add(this.labelBin);
            this.panelPickPathBinCarousel.Controls.Add(this.labelAvailable);
            this.panelPickPathBinCarousel.Controls.Add(this.labelUOM);
            this.panelPickPathBinCarousel.Controls.Add(this.pictureBoxPrevBin);
            this.panelPickPathBinCarousel.Controls.Add(this.pictureBoxNextBin);
            this.panelPickPathBinCarousel.Controls.Add(this.labelBinCaptions);
            this.panelPickPathBinCarousel.Location = new System.Drawing.Point(3, 20);
            this.panelPickPathBinCarousel.Name = "panelPickPathBinCarousel";
            this.panelPickPathBinCarousel.Size = new System.Drawing.Size(74, 132);
            // 
            // labelLocation
            // 
            this.labelLocation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelLocation.Location = new System.Drawing.Point(2, 19);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(70, 20);
            this.labelLocation.Text = "Location";
            this.labelLocation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxQuantity
            // 
            this.textBoxQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxQuantity.Location = new System.Drawing.Point(76, 247);
            this.textBoxQuantity.Name = "textBoxQuantity";
            this.textBoxQuantity.Size = new System.Drawing.Size(83, 23);
            this.textBoxQuantity.TabIndex = 4;
            this.textBoxQuantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
            // 
            // labelQuantity
            // 
            this.labelQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelQuantity.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelQuantity.Location = new System.Drawing.Point(3, 251);
            this.labelQuantity.Name = "labelQuantity";
            this.labelQuantity.Size = new System.Drawing.Size(67, 20);
            this.labelQuantity.Text = "Quantity:";
            // 
            // buttonPick
            // 
            this.buttonPick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPick.BackColor = System.Drawing.Color.White;
            this.buttonPick.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonPick.Location = new System.Drawing.Point(164, 247);
            this.buttonPick.Name = "buttonPick";
            this.buttonPick.Size = new System.Drawing.Size(76, 20);
            this.buttonPick.TabIndex = 5;
            this.buttonPick.Text = "Pick!";
            this.buttonPick.Click += new System.EventHandler(this.buttonPick_Click);
            // 
            // checkBoxAutoFill
            // 
            this.checkBoxAutoFill.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxAutoFill.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxAutoFill.Location = new System.Drawing.Point(3, 153);
            this.checkBoxAutoFill.Name = "checkBoxAutoFill";
            this.checkBoxAutoFill.Size = new System.Drawing.Size(86, 16);
            this.checkBoxAutoFill.TabIndex = 0;
            this.checkBoxAutoFill.Text = "Auto Fill";
            this.checkBoxAutoFill.Click += new System.EventHandler(this.checkBoxAutoFill_Click);
            // 
            // checkBoxAutoScan
            // 
            this.checkBoxAutoScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxAutoScan.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxAutoScan.Location = new System.Drawing.Point(3, 174);
            this.checkBoxAutoScan.Name = "checkBoxAutoScan";
            this.checkBoxAutoScan.Size = new System.Drawing.Size(86, 16);
            this.checkBoxAutoScan.TabIndex = 0;
            this.checkBoxAutoScan.Text = "Auto Scan";
            this.checkBoxAutoScan.Click += new System.EventHandler(this.checkBoxAutoScan_Click);
            // 
            // linkLabelTabStop
            // 
            this.linkLabelTabStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelTabStop.Location = new System.Drawing.Point(211, 167);
            this.linkLabelTabStop.Name = "linkLabelTabStop";
            this.linkLabelTabStop.Size = new System.Drawing.Size(25, 20);
            this.linkLabelTabStop.TabIndex = 3;
            this.linkLabelTabStop.TabStop = false;
            // 
            // chkLockItem
            // 
            this.chkLockItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLockItem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkLockItem.Location = new System.Drawing.Point(160, 222);
            this.chkLockItem.Name = "chkLockItem";
            this.chkLockItem.Size = new System.Drawing.Size(75, 18);
            this.chkLockItem.TabIndex = 30;
            this.chkLockItem.Text = "Lock Item";
            // 
            // UserControlPickItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkLockItem);
            this.Controls.Add(this.labelItemDesc);
            this.Controls.Add(this.textBoxScanItem);
            this.Controls.Add(this.checkBoxAutoFill);
            this.Controls.Add(this.checkBoxAutoScan);
            this.Controls.Add(this.buttonPick);
            this.Controls.Add(this.textBoxQuantity);
            this.Controls.Add(this.labelQuantity);
            this.Controls.Add(this.panelPickPathBinCarousel);
            this.Controls.Add(this.panelSOLineCarousel);
            this.Controls.Add(this.textBoxLotSer);
            this.Controls.Add(this.labelRequired);
            this.Controls.Add(this.labelLotSerNoCaption);
            this.Controls.Add(this.labelPickedCaption);
            this.Controls.Add(this.labelRequiredCaption);
            this.Controls.Add(this.pictureBoxNextOrder);
            this.Controls.Add(this.pictureBoxPrevOrder);
            this.Controls.Add(this.labelOrderCaption);
            this.Controls.Add(this.labelScanItem);
            this.Controls.Add(this.labelOrder);
            this.Controls.Add(this.buttonOrderList);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.labelPicked);
            this.Controls.Add(this.linkLabelTabStop);
            this.Name = "UserControlPickItems";
            this.Size = new System.Drawing.Size(243, 294);
            this.panelSOLineCarousel.ResumeLayout(false);
            this.panelPickPathBinCarousel.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
