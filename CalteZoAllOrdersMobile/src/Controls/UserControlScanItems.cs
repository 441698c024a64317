/*
 * A Windows Forms control for receiving goods by scanning them against purchase order lines. It
 * keeps no data of its own: the current order, order line, item master row and bin list all come
 * from binding sources on AppContext, and its methods move, filter and re-read those shared
 * sources. Navigation handlers move either the order source or the line source, then call
 * SyncPOLineItemWithPO or SyncPOWithPOLI to bring the other one into line, and then RefreshScreen
 * redraws the labels and picks a bin. ScanItem checks the item, lot/serial number, bin and
 * quantity, records the scan with AppContext.AddScan, and calls SeekNextItem to move to the next
 * line to receive. The userBinId, alItemPos, isChangingBin and bInLostLotFocus fields carry state
 * from one event to the next.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Media;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Forms;

namespace CalteZo.AllOrdersMobile.Controls
{
	/// <summary>
	/// Control for scanning received items against order lines.
	/// </summary>
	public class UserControlScanItems : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox textBoxQuantity;
		private System.Windows.Forms.Label labelQuantity;
		private System.Windows.Forms.TextBox textBoxLotSer;
		private System.Windows.Forms.Label labelLotSerNoCaption;
		private System.Windows.Forms.Label labelScannedCaption;
		private System.Windows.Forms.Label labelTotalOrdered;
		private System.Windows.Forms.Label labelOrderedCaption;
		private System.Windows.Forms.PictureBox pictureBoxNextOrder;
		private System.Windows.Forms.PictureBox pictureBoxPrevOrder;
		private System.Windows.Forms.Label labelOrderCaption;
		private System.Windows.Forms.Label labelHeader;
		private System.Windows.Forms.Label labelTotalScanned;
		private System.Windows.Forms.Label labelOrder;
		private System.Windows.Forms.Button buttonOrderList;
		private System.Windows.Forms.Button buttonScan;
		private System.Windows.Forms.TextBox textBoxScanItem;
		private System.Windows.Forms.Label labelScanItem;
		private System.Windows.Forms.Label labelBinCaption;
		private System.Windows.Forms.ComboBox comboBoxBins;
		private System.Windows.Forms.Button buttonScanList;
		private System.Windows.Forms.PictureBox pictureBoxPrevLine;
		private System.Windows.Forms.Button buttonOrderedList;
		private System.Windows.Forms.PictureBox pictureBoxNextLine;
		private System.Windows.Forms.Label labelItemCaption;
		private System.Windows.Forms.Label labelItem;
		private System.Windows.Forms.Label labelItemDescCaption;
		private System.Windows.Forms.Label labelItemDesc;
		private System.Windows.Forms.Label labelOrdered;
		private System.Windows.Forms.Label labelScanned;
		private System.Windows.Forms.Label labelUOM;
		/// <summary>
		/// Public so code outside the control can read the AutoScan state; RefreshScreen resets it
		/// from AppContext.Settings.ScanAutoScan each time it runs.
		/// </summary>
		public System.Windows.Forms.CheckBox checkBoxAutoScan;
		/// <summary>
		/// A 2x2 button that is not a tab stop. Under AutoScan, txtBox_KeyDown moves focus here on
		/// Enter, and PerformAutoScan only scans while this button has focus, so leaving a text box
		/// any other way does not trigger a scan.
		/// </summary>
		private Button emptyButton;
        /// <summary>
        /// While checked, a successful scan keeps the item text and puts focus back on the
        /// lot/serial box, so more lots of the same item can be scanned one after another.
        /// </summary>
        public CheckBox chkLockItem;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the AppContext binding sources this
			// control uses are left alone.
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
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlScanItems));
            this.textBoxQuantity = new System.Windows.Forms.TextBox();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.textBoxLotSer = new System.Windows.Forms.TextBox();
            this.labelLotSerNoCaption = new System.Windows.Forms.Label();
            this.labelScannedCaption = new System.Windows.Forms.Label();
            this.labelTotalOrdered = new System.Windows.Forms.Label();
            this.labelOrderedCaption = new System.Windows.Forms.Label();
            this.pictureBoxNextOrder = new System.Windows.Forms.PictureBox();
            this.pictureBoxPrevOrder = new System.Windows.Forms.PictureBox();
            this.labelOrderCaption = new System.Windows.Forms.Label();
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelTotalScanned = new System.Windows.Forms.Label();
            this.labelOrder = new System.Windows.Forms.Label();
            this.buttonOrderList = new System.Windows.Forms.Button();
            this.buttonScan = new System.Windows.Forms.Button();
            this.textBoxScanItem = new System.Windows.Forms.TextBox();
            this.labelScanItem = new System.Windows.Forms.Label();
            this.labelBinCaption = new System.Windows.Forms.Label();
            this.comboBoxBins = new System.Windows.Forms.ComboBox();
            this.buttonScanList = new System.Windows.Forms.Button();
            this.pictureBoxPrevLine = new System.Windows.Forms.PictureBox();
            this.buttonOrderedList = new System.Windows.Forms.Button();
            this.pictureBoxNextLine = new System.Windows.Forms.PictureBox();
            this.labelItemCaption = new System.Windows.Forms.Label();
            this.labelItem = new System.Windows.Forms.Label();
            this.labelItemDescCaption = new System.Windows.Forms.Label();
            this.labelItemDesc = new System.Windows.Forms.Label();
            this.labelOrdered = new System.Windows.Forms.Label();
            this.labelScanned = new System.Windows.Forms.Label();
            this.labelUOM = new System.Windows.Forms.Label();
            this.checkBoxAutoScan = new System.Windows.Forms.CheckBox();
            this.emptyButton = new System.Windows.Forms.Button();
            this.chkLockItem = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // textBoxQuantity
            // 
            this.textBoxQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxQuantity.Location = new System.Drawing.Point(83, 243);
            this.textBoxQuantity.Name = "textBoxQuantity";
            this.textBoxQuantity.Size = new System.Drawing.Size(60, 23);
            this.textBoxQuantity.TabIndex = 7;
            this.textBoxQuantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
            // 
            // labelQuantity
            // 
            this.labelQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelQuantity.BackColor = System.Drawing.Color.White;
            this.labelQuantity.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelQuantity.Location = new System.Drawing.Point(4, 244);
            this.labelQuantity.Name = "labelQuantity";
            this.labelQuantity.Size = new System.Drawing.Size(78, 20);
            this.labelQuantity.Text = "Quantity:";
            // 
            // textBoxLotSer
            // 
            this.textBoxLotSer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLotSer.Location = new System.Drawing.Point(83, 216);
            this.textBoxLotSer.Name = "textBoxLotSer";
            this.textBoxLotSer.Size = new System.Drawing.Size(150, 23);
            this.textBoxLotSer.TabIndex = 5;
            this.textBoxLotSer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
            // 5/24/2010 Added lostfocus handler to mirror handler used 
            // for the barcode.  Barcode was performing an autoscan but Lot/Ser #
            // performed the same function but did not perform the autoscan. 
            this.textBoxLotSer.LostFocus += new System.EventHandler(this.textBoxLotSer_LostFocus);
            // 
            // labelLotSerNoCaption
            // 
            this.labelLotSerNoCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLotSerNoCaption.BackColor = System.Drawing.Color.White;
            this.labelLotSerNoCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelLotSerNoCaption.Location = new System.Drawing.Point(4, 220);
            this.labelLotSerNoCaption.Name = "labelLotSerNoCaption";
            this.labelLotSerNoCaption.Size = new System.Drawing.Size(80, 20);
            this.labelLotSerNoCaption.Text = "Lot/Ser#:";
            // 
            // labelScannedCaption
            // 
            this.labelScannedCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelScannedCaption.Location = new System.Drawing.Point(155, 99);
            this.labelScannedCaption.Name = "labelScannedCaption";
            this.labelScannedCaption.Size = new System.Drawing.Size(80, 20);
            this.labelScannedCaption.Text = "Scnd.";
            this.labelScannedCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelTotalOrdered
            // 
            this.labelTotalOrdered.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelTotalOrdered.Location = new System.Drawing.Point(75, 82);
            this.labelTotalOrdered.Name = "labelTotalOrdered";
            this.labelTotalOrdered.Size = new System.Drawing.Size(70, 18);
            this.labelTotalOrdered.Text = "ord";
            this.labelTotalOrdered.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelOrderedCaption
            // 
            this.labelOrderedCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelOrderedCaption.Location = new System.Drawing.Point(155, 58);
            this.labelOrderedCaption.Name = "labelOrderedCaption";
            this.labelOrderedCaption.Size = new System.Drawing.Size(80, 20);
            this.labelOrderedCaption.Text = "Ordered";
            this.labelOrderedCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxNextOrder
            // 
            this.pictureBoxNextOrder.BackColor = System.Drawing.Color.White;
            this.pictureBoxNextOrder.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNextOrder.Image")));
            this.pictureBoxNextOrder.Location = new System.Drawing.Point(220, 22);
            this.pictureBoxNextOrder.Name = "pictureBoxNextOrder";
            this.pictureBoxNextOrder.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxNextOrder.Click += new System.EventHandler(this.buttonNextOrder_Click);
            // 
            // pictureBoxPrevOrder
            // 
            this.pictureBoxPrevOrder.BackColor = System.Drawing.Color.White;
            this.pictureBoxPrevOrder.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrevOrder.Image")));
            this.pictureBoxPrevOrder.Location = new System.Drawing.Point(155, 22);
            this.pictureBoxPrevOrder.Name = "pictureBoxPrevOrder";
            this.pictureBoxPrevOrder.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPrevOrder.Click += new System.EventHandler(this.buttonPrevOrder_Click);
            // 
            // labelOrderCaption
            // 
            this.labelOrderCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelOrderCaption.Location = new System.Drawing.Point(173, 22);
            this.labelOrderCaption.Name = "labelOrderCaption";
            this.labelOrderCaption.Size = new System.Drawing.Size(45, 20);
            this.labelOrderCaption.Text = "Order";
            this.labelOrderCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelHeader
            // 
            this.labelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 1);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 19);
            this.labelHeader.Text = "Scan Items";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelTotalScanned
            // 
            this.labelTotalScanned.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelTotalScanned.Location = new System.Drawing.Point(75, 121);
            this.labelTotalScanned.Name = "labelTotalScanned";
            this.labelTotalScanned.Size = new System.Drawing.Size(70, 18);
            this.labelTotalScanned.Text = "scnd";
            this.labelTotalScanned.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelOrder
            // 
            this.labelOrder.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelOrder.Location = new System.Drawing.Point(155, 39);
            this.labelOrder.Name = "labelOrder";
            this.labelOrder.Size = new System.Drawing.Size(80, 20);
            this.labelOrder.Text = "Order";
            this.labelOrder.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonOrderList
            // 
            this.buttonOrderList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOrderList.BackColor = System.Drawing.Color.White;
            this.buttonOrderList.Location = new System.Drawing.Point(1, 271);
            this.buttonOrderList.Name = "buttonOrderList";
            this.buttonOrderList.Size = new System.Drawing.Size(237, 20);
            this.buttonOrderList.TabIndex = 9;
            this.buttonOrderList.Text = "Order List";
            this.buttonOrderList.Click += new System.EventHandler(this.buttonOrderList_Click);
            // 
            // buttonScan
            // 
            this.buttonScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonScan.BackColor = System.Drawing.Color.White;
            this.buttonScan.Location = new System.Drawing.Point(151, 244);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(80, 21);
            this.buttonScan.TabIndex = 8;
            this.buttonScan.Text = "Scan";
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // textBoxScanItem
            // 
            this.textBoxScanItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScanItem.Location = new System.Drawing.Point(83, 189);
            this.textBoxScanItem.Name = "textBoxScanItem";
            this.textBoxScanItem.Size = new System.Drawing.Size(150, 23);
            this.textBoxScanItem.TabIndex = 4;
            this.textBoxScanItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
            this.textBoxScanItem.LostFocus += new System.EventHandler(this.textBoxScanItem_LostFocus);
            // 
            // labelScanItem
            // 
            this.labelScanItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelScanItem.BackColor = System.Drawing.Color.White;
            this.labelScanItem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelScanItem.Location = new System.Drawing.Point(4, 190);
            this.labelScanItem.Name = "labelScanItem";
            this.labelScanItem.Size = new System.Drawing.Size(80, 20);
            this.labelScanItem.Text = "Scan Item:";
            // 
            // labelBinCaption
            // 
            this.labelBinCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelBinCaption.BackColor = System.Drawing.Color.White;
            this.labelBinCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelBinCaption.Location = new System.Drawing.Point(4, 164);
            this.labelBinCaption.Name = "labelBinCaption";
            this.labelBinCaption.Size = new System.Drawing.Size(77, 20);
            this.labelBinCaption.Text = "Bin:";
            // 
            // comboBoxBins
            // 
            this.comboBoxBins.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxBins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBins.Location = new System.Drawing.Point(83, 164);
            this.comboBoxBins.Name = "comboBoxBins";
            this.comboBoxBins.Size = new System.Drawing.Size(150, 23);
            this.comboBoxBins.TabIndex = 3;
            this.comboBoxBins.LostFocus += new System.EventHandler(this.comboBoxBins_LostFocus);
            this.comboBoxBins.SelectedIndexChanged += new System.EventHandler(this.comboBoxBins_SelectedIndexChanged);
            this.comboBoxBins.GotFocus += new System.EventHandler(this.comboBoxBins_GotFocus);
            this.comboBoxBins.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxBins_KeyDown);
            // 
            // buttonScanList
            // 
            this.buttonScanList.BackColor = System.Drawing.Color.White;
            this.buttonScanList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonScanList.Location = new System.Drawing.Point(75, 101);
            this.buttonScanList.Name = "buttonScanList";
            this.buttonScanList.Size = new System.Drawing.Size(70, 19);
            this.buttonScanList.TabIndex = 1;
            this.buttonScanList.Text = "Tot Scns";
            this.buttonScanList.Click += new System.EventHandler(this.buttonScanList_Click_1);
            // 
            // pictureBoxPrevLine
            // 
            this.pictureBoxPrevLine.BackColor = System.Drawing.Color.White;
            this.pictureBoxPrevLine.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPrevLine.Image")));
            this.pictureBoxPrevLine.Location = new System.Drawing.Point(5, 22);
            this.pictureBoxPrevLine.Name = "pictureBoxPrevLine";
            this.pictureBoxPrevLine.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPrevLine.Click += new System.EventHandler(this.buttonPrevLine_Click);
            // 
            // buttonOrderedList
            // 
            this.buttonOrderedList.BackColor = System.Drawing.Color.White;
            this.buttonOrderedList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonOrderedList.Location = new System.Drawing.Point(75, 60);
            this.buttonOrderedList.Name = "buttonOrderedList";
            this.buttonOrderedList.Size = new System.Drawing.Size(70, 20);
            this.buttonOrderedList.TabIndex = 0;
            this.buttonOrderedList.Text = "Tot Ordr";
            this.buttonOrderedList.Click += new System.EventHandler(this.buttonRequiredList_Click_1);
            // 
            // pictureBoxNextLine
            // 
            this.pictureBoxNextLine.BackColor = System.Drawing.Color.White;
            this.pictureBoxNextLine.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNextLine.Image")));
            this.pictureBoxNextLine.Location = new System.Drawing.Point(119, 22);
            this.pictureBoxNextLine.Name = "pictureBoxNextLine";
            this.pictureBoxNextLine.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxNextLine.Click += new System.EventHandler(this.buttonNextLine_Click);
            // 
            // labelItemCaption
            // 
            this.labelItemCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelItemCaption.Location = new System.Drawing.Point(24, 22);
            this.labelItemCaption.Name = "labelItemCaption";
            this.labelItemCaption.Size = new System.Drawing.Size(90, 20);
            this.labelItemCaption.Text = "Item";
            this.labelItemCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelItem
            // 
            this.labelItem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelItem.Location = new System.Drawing.Point(5, 40);
            this.labelItem.Name = "labelItem";
            this.labelItem.Size = new System.Drawing.Size(135, 16);
            this.labelItem.Text = "Item";
            this.labelItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelItemDescCaption
            // 
            this.labelItemDescCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelItemDescCaption.Location = new System.Drawing.Point(5, 58);
            this.labelItemDescCaption.Name = "labelItemDescCaption";
            this.labelItemDescCaption.Size = new System.Drawing.Size(67, 16);
            this.labelItemDescCaption.Text = " Desc ";
            this.labelItemDescCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelItemDesc
            // 
            this.labelItemDesc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelItemDesc.Location = new System.Drawing.Point(3, 75);
            this.labelItemDesc.Name = "labelItemDesc";
            this.labelItemDesc.Size = new System.Drawing.Size(69, 68);
            this.labelItemDesc.Text = "desc";
            this.labelItemDesc.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelOrdered
            // 
            this.labelOrdered.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelOrdered.Location = new System.Drawing.Point(155, 80);
            this.labelOrdered.Name = "labelOrdered";
            this.labelOrdered.Size = new System.Drawing.Size(80, 20);
            this.labelOrdered.Text = "ord";
            this.labelOrdered.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelScanned
            // 
            this.labelScanned.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelScanned.Location = new System.Drawing.Point(155, 122);
            this.labelScanned.Name = "labelScanned";
            this.labelScanned.Size = new System.Drawing.Size(80, 20);
            this.labelScanned.Text = "scnd";
            this.labelScanned.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelUOM
            // 
            this.labelUOM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUOM.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelUOM.Location = new System.Drawing.Point(139, 83);
            this.labelUOM.Name = "labelUOM";
            this.labelUOM.Size = new System.Drawing.Size(32, 12);
            this.labelUOM.Text = "UM";
            this.labelUOM.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // checkBoxAutoScan
            // 
            this.checkBoxAutoScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxAutoScan.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxAutoScan.Location = new System.Drawing.Point(83, 144);
            this.checkBoxAutoScan.Name = "checkBoxAutoScan";
            this.checkBoxAutoScan.Size = new System.Drawing.Size(75, 18);
            this.checkBoxAutoScan.TabIndex = 2;
            this.checkBoxAutoScan.Text = "AutoScan";
            this.checkBoxAutoScan.Click += new System.EventHandler(this.checkBoxAutoScan_Click);
            // 
            // emptyButton
            // 
            this.emptyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.emptyButton.Location = new System.Drawing.Point(228, 150);
            this.emptyButton.Name = "emptyButton";
            this.emptyButton.Size = new System.Drawing.Size(2, 2);
            this.emptyButton.TabIndex = 6;
            this.emptyButton.TabStop = false;
            // 
            // chkLockItem
            // 
            this.chkLockItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLockItem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkLockItem.Location = new System.Drawing.Point(158, 144);
            this.chkLockItem.Name = "chkLockItem";
            this.chkLockItem.Size = new System.Drawing.Size(75, 18);
            this.chkLockItem.TabIndex = 29;
            this.chkLockItem.Text = "Lock Item";
            this.chkLockItem.CheckStateChanged += new System.EventHandler(this.chkLockItem_CheckStateChanged);
            // 
            // UserControlScanItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkLockItem);
            this.Controls.Add(this.emptyButton);
            this.Controls.Add(this.labelUOM);
            this.Controls.Add(this.buttonScanList);
            this.Controls.Add(this.pictureBoxPrevLine);
            this.Controls.Add(this.buttonOrderedList);
            this.Controls.Add(this.pictureBoxNextLine);
            this.Controls.Add(this.labelItemCaption);
            this.Controls.Add(this.labelItem);
            this.Controls.Add(this.labelItemDescCaption);
            this.Controls.Add(this.labelItemDesc);
            this.Controls.Add(this.labelTotalOrdered);
            this.Controls.Add(this.comboBoxBins);
            this.Controls.Add(this.labelBinCaption);
            this.Controls.Add(this.textBoxQuantity);
            this.Controls.Add(this.labelQuantity);
            this.Controls.Add(this.textBoxLotSer);
            this.Controls.Add(this.labelLotSerNoCaption);
            this.Controls.Add(this.labelScannedCaption);
            this.Controls.Add(this.labelOrdered);
            this.Controls.Add(this.labelOrderedCaption);
            this.Controls.Add(this.pictureBoxNextOrder);
            this.Controls.Add(this.pictureBoxPrevOrder);
            this.Controls.Add(this.labelOrderCaption);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.labelTotalScanned);
            this.Controls.Add(this.labelOrder);
            this.Controls.Add(this.buttonOrderList);
            this.Controls.Add(this.buttonScan);
            this.Controls.Add(this.textBoxScanItem);
            this.Controls.Add(this.labelScanItem);
            this.Controls.Add(this.checkBoxAutoScan);
            this.Controls.Add(this.labelScanned);
            this.Name = "UserControlScanItems";
            this.Size = new System.Drawing.Size(240, 294);
            this.ResumeLayout(false);

        }
		#endregion

		#region Declarations
		/// <summary>
		/// Filled by SeekNextItem as [item id, order id, then each position in the unfiltered line
		/// list holding that item]. For example, item 7 on order 100 with lines at positions 1 and
		/// 4 gives [7, 100, 1, 4]. It is only rebuilt when empty, and the second branch of
		/// SeekNextItem replaces it with an empty list.
		/// </summary>
		ArrayList alItemPos;
		/// <summary>
		/// Bin id, as text, that the user picked in the combo while it had focus. When it is empty
		/// or equals the item's own bin, LoadPOLineItemData picks a default bin; otherwise this bin
		/// is selected instead. The four navigation handlers clear it.
		/// </summary>
		string userBinId = string.Empty;
		/// <summary>
		/// Set while textBoxScanItem_LostFocus runs. The scan started inside that handler shows
		/// message boxes and moves focus, which could raise LostFocus again and start a second
		/// scan.
		/// </summary>
		bool bInLostLotFocus = false;
		#endregion

		#region Constructor
		/// <summary>
		/// Builds the controls, binds the bin list to the shared bin binding source, then fills the
		/// screen from the current order and a line of it. With ScanScanBin on, the bin selection is
		/// cleared so the user has to scan or pick a bin first, and focus starts on the bin box;
		/// otherwise focus starts on the item box.
		/// </summary>
		public UserControlScanItems()
		{
			InitializeComponent();
			alItemPos = new ArrayList();
			userBinId = string.Empty;
			
			comboBoxBins.DisplayMember = "BinName";
			comboBoxBins.ValueMember = "BinID";
			// Bound to the shared bin source's list, so filters set later on
			// AppContext.BindingSourceBins (for example to the order's location) change which bins
			// the combo offers.
			comboBoxBins.DataSource = AppContext.BindingSourceBins.List;
            // Hidden until LoadPOLineItemData finds that the current item needs a lot or serial
            // number.
            this.chkLockItem.Visible = false;
			// Must run before RefreshScreen, which reads the current line; it filters the line
			// source to the current order.
			SyncPOLineItemWithPO();
			RefreshScreen(true);
            // With ScanScanBin on, any bin chosen during the refresh is cleared, so ScanItem will
            // insist on a bin being scanned or picked.
            if (AppContext.Settings.ScanScanBin) comboBoxBins.SelectedIndex = -1;
            if (AppContext.Settings.ScanScanBin) comboBoxBins.Focus();
            else this.textBoxScanItem.Focus();
		}
		#endregion

		#region Actions
		/// <summary>
		/// MovePrevious does nothing on the first line. SyncPOWithPOLI then moves the order source
		/// to the new line's order before the refresh reads both sources.
		/// </summary>
		private void buttonPrevLine_Click(object sender, System.EventArgs e)
		{
			AppContext.BindingSourceOrderLineItems.MovePrevious();
			SyncPOWithPOLI();
			// Clearing the user's bin lets LoadPOLineItemData work out the default bin for the new
			// line.
			userBinId = string.Empty;
			RefreshScreen(true);
		}

		private void buttonOrderList_Click(object sender, System.EventArgs e)
		{
			// Hands the screen back to the main form, which swaps in the order list control.
			AppContext.FormMainReference.LoadControlPOList();
		}

		private void buttonNextLine_Click(object sender, System.EventArgs e)
		{
			AppContext.BindingSourceOrderLineItems.MoveNext();
			SyncPOWithPOLI();
			userBinId = string.Empty;
			RefreshScreen(true);
		}

		private void buttonNextOrder_Click(object sender, System.EventArgs e)
		{
			// SyncPOLineItemWithPO then refilters the line source to the newly current order.
			AppContext.BindingSourceOrders.MoveNext();
			SyncPOLineItemWithPO();
			userBinId = string.Empty;
			RefreshScreen(true);
		}

		private void buttonPrevOrder_Click(object sender, System.EventArgs e)
		{
			AppContext.BindingSourceOrders.MovePrevious();
			SyncPOLineItemWithPO();
			userBinId = string.Empty;
			RefreshScreen(true);
		}

		private void buttonScan_Click(object sender, System.EventArgs e)
		{
			ScanItem();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Checks run in this order: item text, a known item id, lot/serial if the item needs one,
		/// bin, then quantity. Each failing check shows a message or returns early, and nothing is
		/// recorded.
		/// </summary>
		public void ScanItem()
		{
            if (textBoxScanItem.Text == string.Empty)
            {
                MessageBox.Show("Item must be scanned!");
                return;
            }

			DataRowView drvRow = AppContext.BindingSourceOrders.Current as DataRowView;
			DataRowView drvRow1 = AppContext.BindingSourceOrderLineItems.Current as DataRowView;

			// A result of 0 means the text did not match an item for receiving.
			int itemId = AppContext.GetItemID(textBoxScanItem.Text, Classes.Action.Receive);

			if (itemId == 0)
			{
				MessageBox.Show("Invalid item!","Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                return;
			}
			// Filtering the item source to the scanned item makes its Current row the item
			// master row. The HasLotSer check below reads that row.
			AppContext.BindingSourceItems.Filter = string.Format("NCItemInventoryID = {0}", itemId);
			// Read right after the filter is applied; the lot/serial check below uses this row,
			// not the order line.
			DataRowView drvRow2 = AppContext.BindingSourceItems.Current as DataRowView;

			// 2015-10-03 Obey current item of the binding source (should equal current item in other bindings)
            drvRow1 = AppContext.BindingSourceOrderLineItems.Current as DataRowView;
            
			// OpenQty text such as "5.00000000" has its zero decimals removed before parsing; this
			// gives 5. If the scanned item differs from the current line's item, or the current
			// line has nothing open, seekItem moves to a line for the scanned item.
			if (drvRow1["ItemID"].ToString() != itemId.ToString() || double.Parse(drvRow1["OpenQty"].ToString().Replace(".00000000", "")) == 0)
			{
				// 2016-02-18 Seek the item when the item is not the same as the current or if the quantity is 0 for the corresponding purchase order
				seekItem(itemId);
			}

			// HasLotSer is compared as text; only "1" makes the lot/serial box required.
			if (drvRow2["HasLotSer"].ToString() == "1")
			{
				if (textBoxLotSer.Text == string.Empty)
				{
					MessageBox.Show("Lot / Serial # must be scanned!");
					return;
				}
			}

			// 2015-07-09 If there are no bins entered
			if (comboBoxBins.SelectedIndex == -1)
			{
				// No bin is selected, but text was entered. It must be a known bin name, and that
				// bin must belong to the current order's location, before it is selected. If
				// either check fails, this method returns without a message of its own.
				if (comboBoxBins.Text != string.Empty)
				{
					if (AppContext.ValidateBin(comboBoxBins.Text))
					{
						int binId = AppContext.GetBinID(comboBoxBins.Text);
						// drvRow is the order row read at the start of this method, before any
						// seekItem call.
						if (AppContext.ValidateBin(binId, Convert.ToInt32(drvRow["LocationID"].ToString())))
						{
							comboBoxBins.SelectedValue = binId;
						} else return;
					}
					else
					{
						return;
					}
				}
				else
				{
					MessageBox.Show("Bin must be scanned or selected");
					return;
				}
			}

			// An empty quantity shows a message and ends the method without recording a scan.
			if (textBoxQuantity.Text == string.Empty)
			{
				MessageBox.Show("Quantity must be entered!");
			}
			else
			{
				double quantity;
				try
				{
					// Parsed with the current culture; text such as "abc" lands in the catch block
					// and stops the scan.
					quantity = double.Parse(textBoxQuantity.Text);
				}
				catch
				{
					MessageBox.Show("Quantity entered is invalid!");
					return;
				}

				// Zero passes this check, so a zero-quantity scan is still sent to AddScan.
				if (quantity < 0)
				{
					MessageBox.Show("Quantity entered is invalid Must be >= 0!");
				}
				else
				{
                    // Re-read because seekItem above may have moved the line source to another
                    // order line.
                    drvRow1 = AppContext.BindingSourceOrderLineItems.Current as DataRowView;
					// The order id, line number and item id come from the current line, and the
					// bin id comes from the combo's selected value. Only when AddScan returns true
					// are the inputs cleared and the screen advanced; on false the entered values
					// stay so the user can retry.
					if (AppContext.AddScan(int.Parse(drvRow1["OrderID"].ToString()),int.Parse(drvRow1["LineNo"].ToString()),int.Parse(drvRow1["ItemID"].ToString()),quantity,int.Parse(comboBoxBins.SelectedValue.ToString()),textBoxLotSer.Text))
					{
						textBoxLotSer.Text = string.Empty;
                        textBoxQuantity.Text = string.Empty;
						AppContext.Beep.Play();
						// Must come before SeekNextItem, which compares the ordered and scanned
						// label texts that this refresh updates. Passing false keeps the current
						// bin row instead of looking up the location default.
						RefreshScreen(false);
						SeekNextItem();

                        // Lock Item keeps the item text and selected bin so only the next
                        // lot/serial number has to be scanned.
                        if (chkLockItem.Checked == true) textBoxLotSer.Focus();
                        else
                        {
                            textBoxScanItem.Text = string.Empty;

                            if (AppContext.Settings.ScanScanBin)
                            {
                                // Clearing the selection is wrapped in try/catch, and the text is
                                // emptied as well, so the next scan starts with no bin.
                                try { comboBoxBins.SelectedIndex = -1; }
                                catch {}
                                comboBoxBins.Text = string.Empty;
                                comboBoxBins.Focus();
                            }
                            else textBoxScanItem.Focus(); 
                        }
					}
				}
			}
		}

		/// <summary>
		/// LoadPOData fills the order-level totals first, then LoadPOLineItemData fills the line
		/// details and bins. The AutoScan box is then reset from settings, and ToggleManualScanning
		/// shows or hides the manual quantity controls to match.
		/// </summary>
		public void RefreshScreen(bool refreshBins)
		{
			LoadPOData();
			LoadPOLineItemData(refreshBins);
			checkBoxAutoScan.Checked = AppContext.Settings.ScanAutoScan;
			ToggleManualScanning();
		}

		/// <summary>
		/// Fills the line's labels from the current order line, sets lot/serial visibility from the
		/// item master row, and decides which bin to select. It also hides the line arrows at
		/// either end of the line list.
		/// </summary>
		private void LoadPOLineItemData(bool refreshBins)
		{
			Cursor.Current = Cursors.WaitCursor;

			// 2015-03-20 Instead of using indexer use order id and line no to seek row. It consistently returns the correct row.
			// 2015-11-16 Utilized key fetch to seek specific row.

			DataRowView drvRowPO = AppContext.BindingSourceOrders.Current as DataRowView;
			DataRowView drvRowPOLI = (DataRowView)AppContext.BindingSourceOrderLineItems.Current;

			// OpenQty is shown as stored; SeekNextItem later compares this text with
			// labelScanned's text.
			labelOrdered.Text = drvRowPOLI["OpenQty"].ToString();
			labelUOM.Text = drvRowPOLI["UM"].ToString();
			labelItem.Text = drvRowPOLI["ItemName"].ToString();
			labelItemDesc.Text = drvRowPOLI["ItemDesc"].ToString();
			// Counts the quantity scanned for this single order line, found by its order id and
			// line number.
			labelScanned.Text=AppContext.GetScannedQuantity(string.Format("OrderID = {0} and LineNo = {1}", drvRowPOLI["OrderID"].ToString(), drvRowPOLI["LineNo"].ToString())).ToString();
			// Filters the shared item source to the line's item, so its Current row becomes that
			// item's master row.
			AppContext.BindingSourceItems.Filter=string.Format("NCItemInventoryID = {0}",drvRowPOLI["ItemID"]);
			DataRowView dr=AppContext.BindingSourceItems.Current as DataRowView;

			// Only show labels and controls when lots and serial numbers are required
			if (dr["HasLotSer"].ToString() != "1")
			{
				textBoxLotSer.Visible=false;
				labelLotSerNoCaption.Visible=false;
                chkLockItem.Visible = false;
                // If the box was checked, unchecking it raises chkLockItem_CheckStateChanged,
                // which clears the item text and moves focus.
                chkLockItem.Checked = false;
			}
			else
			{
				textBoxLotSer.Visible=true;
				labelLotSerNoCaption.Visible=true;
                chkLockItem.Visible = true;
			}

            // 2015-07-09 Make sure bin is set to default of location, it is not unique per item or line of purchase order
            string strBin = dr["BinID"].ToString();
            DataRowView drBin;
            DataRow[] viewLoc3;
            // Only runs when the user has not picked a different bin. strBin starts as the item's
            // default bin. If the item has none and refreshBins is true, the location's default
            // bin from Table3 is used; for example, an order at location 3 takes the row with
            // LocID 3 and IsDefault 1. If refreshBins is false, the bin source's current row is
            // used instead.
            if (userBinId == null || userBinId == string.Empty || userBinId == strBin)
            {
                if (strBin == string.Empty)
                {
                    if (refreshBins)
                    {
                        viewLoc3 = AppContext.DSPurchaseOrderInfo.Tables["Table3"].Select(string.Format("LocID = {0} and IsDefault = 1", drvRowPO["LocationID"].ToString()));
                        if (viewLoc3 != null && viewLoc3.Length > 0)
                        {
                            strBin = viewLoc3[0]["BinID"].ToString();
                        }
                    }
                    else
                    {
                        drBin = AppContext.BindingSourceBins.Current as DataRowView;
                        if (drBin != null)
                        {
                            strBin = drBin["BinID"].ToString();
                        }
                    }
                } 
                else
                {
                    // Looks up the item's own bin in the bin source. Setting this filter changes
                    // the bin source that the combo is bound to.
                    AppContext.BindingSourceBins.Filter = string.Format("BinID = {0}",strBin);
                    drBin = AppContext.BindingSourceBins.Current as DataRowView;
                    // The item's bin is not in the bin list. When refreshing, fall back to the
                    // location's default bin. Otherwise Current stays null under the BinID filter,
                    // and strBin keeps the item's bin.
                    if (drBin == null)
                    {
                        if (refreshBins)
                        {
                            AppContext.BindingSourceBins.Filter = string.Format("LocID = {0} and IsDefault = 1", drvRowPO["LocationID"].ToString());
                        }
                        drBin = AppContext.BindingSourceBins.Current as DataRowView;
                        if (drBin != null)
                        {
                            strBin = drBin["BinID"].ToString();
                        }
                    }
                    else
                    {
                        // The item's bin belongs to the order's location, so it is kept. A bin
                        // from another location is replaced by the location default when
                        // refreshing, or by whatever row is current when not.
                        if (drBin["LocID"].ToString() == drvRowPO["LocationID"].ToString())
                        {
                            // Bin already defined as new "bin", valid location, do nothing
                        }
                        else
                        {
                            if (refreshBins)
                            {
                                AppContext.BindingSourceBins.Filter = string.Format("LocID = {0} and IsDefault = 1", drvRowPO["LocationID"].ToString());
                            }
                            drBin = AppContext.BindingSourceBins.Current as DataRowView;
                            if (drBin != null)
                            {
                                strBin = drBin["BinID"].ToString();
                            }
                        }
                    }
                }
            }

			// 2015-07-09 Only set bins if blind scan is not on
			if (!AppContext.Settings.ScanScanBin)
			{
                // Narrows the combo to every bin at the order's location before selecting one.
                AppContext.BindingSourceBins.Filter = string.Format("LocID = {0}", drvRowPO["LocationID"].ToString());
				// The combo's values are the bins' int ids, and Mono selects only an equal value.
				if (userBinId == null || userBinId == string.Empty || userBinId == strBin)
				{
                    // The combo's values are integers, so the id is parsed; an empty strBin is
                    // passed as an empty string.
                    comboBoxBins.SelectedValue = strBin == string.Empty ? (object)strBin : int.Parse(strBin);
				}
				else
				{
					// A bin the user picked by hand overrides the default bin.
					comboBoxBins.SelectedValue = int.Parse(userBinId);
				}
			}

			// Positions count within the filtered line list. For example, with 3 lines, position 2
			// hides the next arrow and position 0 hides the previous arrow.
			if (AppContext.BindingSourceOrderLineItems.Position == AppContext.BindingSourceOrderLineItems.List.Count - 1)
			{
				pictureBoxNextLine.Visible = false;
			}
			else
			{
				pictureBoxNextLine.Visible = true;
			}

			if (AppContext.BindingSourceOrderLineItems.Position == 0)
			{
				pictureBoxPrevLine.Visible = false;
			}
			else
			{
				pictureBoxPrevLine.Visible = true;
			}
			
			Cursor.Current = Cursors.Default;
		}

		private void LoadPOData()
		{
			DataRowView drv = AppContext.BindingSourceOrders.Current as DataRowView;
			DataRowView drvRowPOLI = AppContext.BindingSourceOrderLineItems.Current as DataRowView;

			// Both totals are filtered on item id only, so they add up every order that has this
			// item. SeekNextItem compares the two label texts to tell whether the item is fully
			// received.
			labelTotalScanned.Text=AppContext.GetScannedQuantity(string.Format("ItemID = {0}",drvRowPOLI["ItemID"].ToString())).ToString();
			labelTotalOrdered.Text=AppContext.GetOrderedQuantity(string.Format("ItemID = {0}",drvRowPOLI["ItemID"].ToString())).ToString();
			labelOrder.Text=drv["OrderID"].ToString();

			// The order arrows hide at either end of the order list, the same way the line arrows
			// do.
			if (AppContext.BindingSourceOrders.Position == AppContext.BindingSourceOrders.List.Count - 1) 
			{
				pictureBoxNextOrder.Visible = false;
			} 
			else 
			{
				pictureBoxNextOrder.Visible = true;
			}
			
			if (AppContext.BindingSourceOrders.Position == 0) 
			{
				pictureBoxPrevOrder.Visible = false;
			} 
			else 
			{
				pictureBoxPrevOrder.Visible = true;
			}
		}

		private void buttonRequiredList_Click_1(object sender, System.EventArgs e)
		{
			CalteZo.AllOrdersMobile.Forms.FormOrderedList form=new CalteZo.AllOrdersMobile.Forms.FormOrderedList();
			// Modal dialog, disposed once closed; unlike the scan list, the screen is not
			// refreshed afterwards.
			form.ShowDialog();
			form.Dispose();
		}

		// 2015-10-03 Sync PO with POLI
		private void SyncPOLineItemWithPO()
		{
			// 2015-01-15 Sync current item in detail table to master table
			DataRowView drvMaster = AppContext.BindingSourceOrders.Current as DataRowView;
			// The order id of the current order; the loop below assumes line rows are ordered by
			// OrderID, stepping back when the line's id is larger.
			int iMastRow = int.Parse(drvMaster["OrderID"].ToString());
			// Limits the line source, and with it the line arrows, to the current order's lines.
			AppContext.BindingSourceOrderLineItems.Filter = string.Format("OrderID  = {0}",iMastRow);
			DataRowView drvDetail = AppContext.BindingSourceOrderLineItems.Current as DataRowView;
			int iDetailRow = int.Parse(drvDetail["OrderID"].ToString());
			// Determine which direction to scroll in detail table to reach matching element
			while (iMastRow != iDetailRow)
			{
				if (iMastRow < iDetailRow)
				{
					AppContext.BindingSourceOrderLineItems.MovePrevious();
				}
				else
				{
					AppContext.BindingSourceOrderLineItems.MoveNext();
				}
				drvDetail = AppContext.BindingSourceOrderLineItems.Current as DataRowView;
				iDetailRow = int.Parse(drvDetail["OrderID"].ToString());
			}
		}

        // 2015-10-03 Sync POLI with PO
        private void SyncPOWithPOLI()
        {
            // 2015-01-15 Sync current item in detail table to master table
            DataRowView drvDetail = AppContext.BindingSourceOrderLineItems.Current as DataRowView;
            // The order source is walked one row at a time until its OrderID equals the current
            // line's. For example, if the order is 100 and the line's order is 102, MoveNext runs
            // twice. The line source must already be on the target line.
            int iDetailRow = int.Parse(drvDetail["OrderID"].ToString());
            DataRowView drvMaster = AppContext.BindingSourceOrders.Current as DataRowView;
            int iMastRow = int.Parse(drvMaster["OrderID"].ToString());
            // Determine which direction to scroll in detail table to reach matching element
            while (iMastRow != iDetailRow)
            {
                if (iMastRow < iDetailRow)
                {
                    // Assumes orders are sorted by ascending OrderID.
                    AppContext.BindingSourceOrders.MoveNext();
                }
                else
                {
                    AppContext.BindingSourceOrders.MovePrevious();
                }
                drvMaster = AppContext.BindingSourceOrders.Current as DataRowView;
                iMastRow = int.Parse(drvMaster["OrderID"].ToString());
            }
        }

        /// <summary>
        /// Show the scan list for the PO line that has been scanned, across the entire PO
        /// </summary>
        /// <param name="sender">Forwarded event arg</param>
        /// <param name="e">Forwarded event arg</param>
        private void buttonScanList_Click_1(object sender, System.EventArgs e)
        {
            // The dialog gets the current line's item id, and the screen is redrawn after it
            // closes so counts are read again.
            DataRowView drv = AppContext.BindingSourceOrderLineItems.Current as DataRowView;
            int iItemId = int.Parse(drv["ItemID"].ToString());
            CalteZo.AllOrdersMobile.Forms.FormScanList form = new CalteZo.AllOrdersMobile.Forms.FormScanList(iItemId);
            form.ShowDialog();
            form.Dispose();
            RefreshScreen(true);
        }

		private void checkBoxAutoScan_Click(object sender, System.EventArgs e)
		{
			// Saved to settings right away, because RefreshScreen resets the check box from
			// settings.
			AppContext.Settings.ScanAutoScan=checkBoxAutoScan.Checked;
			AppContext.SaveSettings();
			ToggleManualScanning();
		}

		
		private void ToggleManualScanning()
		{
			// Under AutoScan the quantity box and Scan button are hidden; PerformAutoScan supplies
			// a quantity of 1 instead.
			labelQuantity.Visible=!checkBoxAutoScan.Checked;
			textBoxQuantity.Visible=!checkBoxAutoScan.Checked;
			buttonScan.Visible=!checkBoxAutoScan.Checked;	
		}

		private void textBoxLotSer_LostFocus(object sender, System.EventArgs e)
		{		
			PerformAutoScan();
		}

		private void PerformAutoScan()
		{
			// Scans only with AutoScan on and only while emptyButton has focus, that is, after
			// txtBox_KeyDown moved focus there on Enter.
			if (AppContext.Settings.ScanAutoScan)
			{
				if (!emptyButton.Focused)
				{
					return;
				}
				textBoxQuantity.Text = "1";
				buttonScan_Click(this, System.EventArgs.Empty);
			}
		}

		private void textBoxScanItem_LostFocus(object sender, System.EventArgs e)
		{
            // Returning here skips the finally block's reset, which is right because the outer
            // call still owns the flag.
            if (this.bInLostLotFocus) return;
            try
            {
                this.bInLostLotFocus = true;
                // An empty item box returns at once, and the finally block still clears the flag.
                if (this.textBoxScanItem.Text.Trim().Equals("")) return;
                    
                string itemId = "";
                string lot = "";
                string exp = "";
                double qty = 0.0;

                if (!AppContext.Settings.ScanGS1)
                {
                    // Without GS1 splitting, the auto scan (which needs emptyButton to have focus)
                    // is tried first. If ScanSeekItem is on, the screen then moves to a line for
                    // the typed item, when the text maps to one.
                    PerformAutoScan();
                    if (AppContext.Settings.ScanSeekItem)
                    {
                        int iItemID = AppContext.GetItemID(textBoxScanItem.Text, CalteZo.AllOrdersMobile.Classes.Action.Receive);
                        if (iItemID != 0)
                        {
                            seekItem(iItemID);
                        }
                    }
                }
                else
                {
                    // Try to split barcode... if GS1 split is on
                    if (AppContext.ScanSplit(this.textBoxScanItem.Text.Trim(), ref itemId, ref lot, ref exp, ref qty))
                    {
                        // On a successful split, the parsed item, lot and quantity are written
                        // into the boxes and a scan runs, whether or not AutoScan is on. If the
                        // split fails, the item box is cleared.
                        this.textBoxScanItem.Text = itemId;
                        this.textBoxLotSer.Text = lot;
                        this.textBoxQuantity.Text = qty.ToString();
                        this.buttonScan_Click(this, EventArgs.Empty);
                    }
                    else
                    {
                        this.textBoxScanItem.Text = "";
                    }
                }

            }
            finally
            {
                this.bInLostLotFocus = false;
            }
		}

		/// <summary>
		/// Seek to the item in the pruchase order line items, ensure that the current item was updated everywhere
		/// </summary>
		/// <param name="itemId">Item id of item to seek, which defines this PO and PO Line Item</param>
		private void seekItem(int itemId)
		{
			bool bMatched = false;
			string ItemID = itemId.ToString().Trim();
			// Save off row and filter to make sure they can be restored upon exit if no item is found in the result set
			int iposSave = AppContext.BindingSourceOrderLineItems.Position;
			string filterSave = AppContext.BindingSourceOrderLineItems.Filter;
			
			DataRowView drvSave = AppContext.BindingSourceOrderLineItems.Current as DataRowView;
			bool bAlreadyOnItem = false;
			// Marks that the current line already has this item; the second pass below uses this.
			if (drvSave["ItemID"].ToString() == itemId.ToString()) 
			{
				bAlreadyOnItem = true;
			}

			// The search runs over every order's lines, not only the current order's. After a
			// match the filter stays cleared, so the line arrows then move across all orders.
			AppContext.BindingSourceOrderLineItems.Filter = string.Empty;
			AppContext.BindingSourceOrderLineItems.MoveFirst(); 
			for (int i=0;i<AppContext.BindingSourceOrderLineItems.Count;i++)
			{ 
				// First pass: the first line with the item and a nonzero open quantity. For
				// example, with the item on position 2 (OpenQty 0) and position 5 (OpenQty 3), the
				// search stops at 5.
				if(ItemID.Equals(((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["ItemID"].ToString(),StringComparison.InvariantCultureIgnoreCase) && double.Parse(((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["OpenQty"].ToString().Replace(".00000000", "")) != 0 )
				{ 
					bMatched=true; 
					break; 
				} 
				AppContext.BindingSourceOrderLineItems.MoveNext(); 
			}

            if (bMatched == false)
            {
                AppContext.BindingSourceOrderLineItems.MoveFirst();
                for (int i = 0; i < AppContext.BindingSourceOrderLineItems.Count; i++)
                {
                    // Second pass: any line with the item. If already on that item, only a row
                    // whose position and filter equal the saved ones counts as a match.
                    if (ItemID.Equals(((DataRowView)AppContext.BindingSourceOrderLineItems.Current)["ItemID"].ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (!bAlreadyOnItem)
                        {
                            bMatched = true;
                            break;
                        }
                        else
                        {
                            // 2015-08-06 If current item scanned and already on that item, try to find the matching filter/position
                            if (iposSave == AppContext.BindingSourceOrderLineItems.Position &&
                                filterSave == AppContext.BindingSourceOrderLineItems.Filter)
                            {
                                bMatched = true;
                                break;
                            }
                        }
                    }
                    AppContext.BindingSourceOrderLineItems.MoveNext();
                }
            }

			if (bMatched)
			{
				// Sync the current PO and POLI
				SyncPOWithPOLI();

				// The order source is moved to the matched line's order, the screen is redrawn,
				// and a sound plays.
				RefreshScreen(true);
				SystemSounds.Asterisk.Play();
			}
			else
			{
				AppContext.BindingSourceOrderLineItems.Filter = filterSave;
				// Restores the filter first, then the position, because the position is relative
				// to the filtered list.
				AppContext.BindingSourceOrderLineItems.Position=iposSave; // Position was changed while searching...
			}
		}

		/// <summary>
		/// Next Item logic: If next item in the group of items for the scanned item for this particular PO is greater than the current item, to top loop
		/// </summary>
		private void SeekNextItem()
		{
			int iMatchedIndex=0;
			int iTempItemId;
			int iTempOrderId;
			bool bMatched=false;
			int itr=0;

			// Test for the first condition: efficiency for scanning an item is on
			bool bLineScanned = labelOrdered.Text.Equals(labelScanned.Text);
			
			// Test for the second condition: item are traversed in the order that the vendor desires to receive them
			// *** or ***
			// The total for this item has been fulfilled by this order only and multiple rows for this item
			// will either advance the purchase order or advance within item scanned for this PO...
			// Nothing required is designed to traverse by the item rows first and then the order rows... in the event
			// of more than one item row with more than one purchase order. So if vendor requires it you'd end up
			// with scanning A, B, and C in that order instead of A, A, A, B, B, B, C, C, C perhaps.
			bool bItemScanned = labelTotalOrdered.Text.Equals(labelTotalScanned.Text);

			// Both flags compare label texts set by the preceding RefreshScreen, for example "5"
			// and "5". Nothing happens unless the current line's scanned count equals its ordered
			// count.
			if (bLineScanned) 
			{
				// The line is done but the item's total across orders is not, so move to this
				// item's line in another order.
				if (!bItemScanned) // Efficiency started: fulfill all items in this purchase order first
				{
					iMatchedIndex=0;
					iTempItemId=(int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["ItemID"];
					iTempOrderId=(int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["OrderID"];
					AppContext.BindingSourceOrderLineItems.Filter=string.Empty;
					// Built once, from the unfiltered line list, by recording the item and order
					// and then every position holding the item.
					if(alItemPos.Count==0)
					{
						alItemPos.Add(iTempItemId);
						alItemPos.Add(iTempOrderId); 
						AppContext.BindingSourceOrderLineItems.MoveFirst(); 
						for (itr=0;itr<AppContext.BindingSourceOrderLineItems.Count;itr++)
						{ 
							if(((int)alItemPos[0])==(int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
							{
								alItemPos.Add(itr);
							}
							AppContext.BindingSourceOrderLineItems.MoveNext();
						}
					}
					// Finds the current line's position in the unfiltered list, matching both item
					// and order.
					AppContext.BindingSourceOrderLineItems.MoveFirst(); 
					for (itr=0;itr<AppContext.BindingSourceOrderLineItems.Count;itr++)
					{ 
						if(iTempItemId == (int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["ItemID"] && iTempOrderId == (int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["OrderID"])
						{ 
							iMatchedIndex=itr; 
							break; 
						} 
						AppContext.BindingSourceOrderLineItems.MoveNext(); 
					}
					// More than three entries means at least two positions were recorded. The
					// first recorded position after the current one is taken; for example, with
					// positions [1, 4] and the current line at 1, the source moves to 4.
					if(alItemPos.Count>3)
					{ 
						for(itr=2;itr<alItemPos.Count;itr++)
						{
							if(Convert.ToInt32(alItemPos[itr])>iMatchedIndex) 
							{
								AppContext.BindingSourceOrderLineItems.Position = Convert.ToInt32(alItemPos[itr]); 
								bMatched=true;
								break;
							}
						}
						if(bMatched)
						{
							iTempOrderId=(int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["OrderID"];
							// Refilters to the order of the target line and moves to that order's
							// first line for the item, then syncs the order source.
							AppContext.BindingSourceOrderLineItems.Filter=string.Format("OrderID = {0}",iTempOrderId);
							AppContext.BindingSourceOrderLineItems.MoveFirst(); 
							for (itr=0;itr<AppContext.BindingSourceOrderLineItems.Count;itr++)
							{ 
								if((int)alItemPos[0] == (int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
								{
									break; 
								}
								AppContext.BindingSourceOrderLineItems.MoveNext(); 
							}
							
							// Sync the current PO and POLI
							SyncPOWithPOLI();

							RefreshScreen(false);
							SystemSounds.Asterisk.Play();
						}
					}
				} 
				else // fulfill all items in each purchase order first
				{
					// The item is fully received, so move to the next different item. The search
					// starts from the first recorded position when alItemPos is filled, which also
					// empties it; otherwise it starts from the item's first position in the
					// unfiltered list.
					iMatchedIndex=0;
					iTempItemId=0;
					if(alItemPos.Count >= 3)
					{
						iMatchedIndex = (int) alItemPos[2];
						iTempItemId = (int) alItemPos[0];
						alItemPos=new ArrayList();
						AppContext.BindingSourceOrderLineItems.Filter=string.Empty;
					}
					else
					{
						iTempItemId=(int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["ItemID"];
						AppContext.BindingSourceOrderLineItems.Filter=string.Empty;
						AppContext.BindingSourceOrderLineItems.MoveFirst(); 
						for (itr=0;itr<AppContext.BindingSourceOrderLineItems.Count;itr++)
						{ 
							if(iTempItemId==(int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
							{ 
								iMatchedIndex=itr; 
								break; 
							} 
							AppContext.BindingSourceOrderLineItems.MoveNext(); 
						}
					}

					// Walks forward until an item id differs. For example, with items [7, 7, 9]
					// and a start at 0, it stops at position 2, item 9.
					for (itr=iMatchedIndex+1;itr<AppContext.BindingSourceOrderLineItems.Count;itr++)
					{
						AppContext.BindingSourceOrderLineItems.Position=itr;
						if(iTempItemId!=(int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
						{
							bMatched=true;
							break;
						}
					}
					if(bMatched)
					{ 
						iTempItemId=(int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["ItemID"];
						iTempOrderId=(int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["OrderID"];

						// Moves to that item's first line within its own order, then syncs the
						// order source. The bins are refreshed because the item has changed.
						AppContext.BindingSourceOrderLineItems.Filter=string.Format("OrderID = {0}",iTempOrderId);
						AppContext.BindingSourceOrderLineItems.MoveFirst(); 
						for (itr=0;itr<AppContext.BindingSourceOrderLineItems.Count;itr++)
						{ 
							if(iTempItemId == (int) ((DataRowView) AppContext.BindingSourceOrderLineItems.Current)["ItemID"])
							{ 
								break; 
							} 
							AppContext.BindingSourceOrderLineItems.MoveNext(); 
						}

						// Sync the current PO and POLI
						SyncPOWithPOLI();

						RefreshScreen(true);
					}
					else
					{
						// Did all the scanning, give a finishing alert
						if(AppContext.GetScannedQuantity(string.Empty) == AppContext.GetOrderedQuantity(string.Empty))
						{
							SystemSounds.Asterisk.Play();
							MessageBox.Show("Received all the POs!");
						}
					}
				}
			}
		}
		private void txtBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter and LineFeed are handled as the key that ends a field.
			if(e.KeyCode == Keys.Enter || e.KeyCode == Keys.LineFeed)
			{
                // 2010-05-24 'Auto' scan on lot/ser box
                if (AppContext.Settings.ScanAutoScan)
				{
                    // Under AutoScan, Enter in the lot box, or in the item box when there is no
                    // lot box, moves focus to emptyButton. The box's LostFocus handler then runs
                    // the scan through PerformAutoScan.
                    if (((Control)sender).Name == "textBoxLotSer")
                    {
                        emptyButton.Focus();
                        return;
                    }
                    if (((Control)sender).Name == "textBoxScanItem")
                    {
                        if (!textBoxLotSer.Visible)
                        {
                            emptyButton.Focus();
                            return;
                        }
                    }
				}

				// Otherwise focus moves to the next visible TextBox in AppContext.GetNextControl
				// order. The sender is itself a visible TextBox, so the walk can end back on it.
				Control c=AppContext.GetNextControl((Control)sender,false,this); 
			
				while(!(c is TextBox && c.Visible))
				{ 
					c=AppContext.GetNextControl(c,false,this); 
				}
				e.Handled = true;	
				// The sender is the only visible text box, so focus moves to whatever control
				// follows it.
				if(c==sender)
				{
					AppContext.GetNextControl((Control)sender,false,this).Focus();
				}
				else
				{
					c.Focus();
				}
			}
		}

        /// <summary>
        /// True only while the combo has focus, so bin changes made by code at other times do not
        /// overwrite userBinId.
        /// </summary>
        private bool isChangingBin;
		private void comboBoxBins_GotFocus(object sender, System.EventArgs e)
		{
			isChangingBin=true;
		}

		private void comboBoxBins_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(isChangingBin)
			{
				// Stored as text; LoadPOLineItemData compares it with the item's bin id and parses
				// it back into an integer.
				userBinId=comboBoxBins.SelectedValue.ToString();
			}
		}

        private void comboBoxBins_LostFocus(object sender, System.EventArgs e)
        {
            isChangingBin = false;
            // However focus leaves the combo, it is sent to the item box.
            textBoxScanItem.Focus();
        }

		private void comboBoxBins_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // Only with ScanScanBin on do Enter, LineFeed and Tab jump to the next visible TextBox
            // or ComboBox; otherwise the combo handles keys itself.
            if (!AppContext.Settings.ScanScanBin) return;
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.LineFeed || e.KeyCode == Keys.Tab) 
            {
                Control c = AppContext.GetNextControl((Control)sender, false, this);
                while (true)
                {
                    if ((c.Visible) && (c as TextBox != null || c as ComboBox != null))
                    {
                        break;
                    }
                    c = AppContext.GetNextControl(c, false, this); 
                }
                e.Handled = true;
                if (c == sender)
                {
                    AppContext.GetNextControl((Control)sender, false, this).Focus();
                }
                else
                {
                    c.Focus();
                }
            }
		}

        private void chkLockItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Also raised when LoadPOLineItemData unchecks the box for an item without lots.
            // Clearing the item text and refocusing starts a fresh item scan.
            if (this.chkLockItem.Checked == false)
            {
                this.textBoxScanItem.Text = string.Empty;
                if (AppContext.Settings.ScanScanBin) this.comboBoxBins.Focus();
                else this.textBoxScanItem.Focus();
            }
        }
		#endregion
	}
}
