/*
 * Runs a two-step stock adjustment screen: the user picks a location, then scans items or bins,
 * and each scan is added to an in-memory list of Adjustments. _currentStep decides whether Next
 * moves to scanning or saves, and FacilitateScreenControl is the only code that changes it. Saving
 * calls Save on each adjustment, marks failures as ERROR, and then opens the pending adjustments
 * list. Cancel on that list closes this form. Any other result reloads it with a new empty list
 * and the cached locations, so one form can carry out several rounds.
 */
using System;
using Action = CalteZo.AllOrdersMobile.Classes.Action;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Controls.Warehousing;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Model;
using CalteZo.AllOrdersMobile.Properties;

namespace CalteZo.AllOrdersMobile.Forms.Warehousing
{
	/// <summary>
	/// Summary description for FormAdjust.
	/// </summary>
	public class FormAdjust : System.Windows.Forms.Form
	{

		#region Private Functions & Sub Routines
		/// <summary>
		/// Read by buttonNext_Click to pick its action. It is changed only through
		/// FacilitateScreenControl, which also switches the visible controls.
		/// </summary>
		private AdjustScreenStep _currentStep = AdjustScreenStep.LocationPick;
		private Location _currentSelectedLocation = null;
		/// <summary>
		/// Fetched only on the first load. Later reloads from the pending list reuse this list.
		/// </summary>
		private List<Location> _allLocations = null;
		/// <summary>
		/// A new list is made on every LoadForm, so the list handed to the pending form is not
		/// changed by later scans.
		/// </summary>
		private List<Adjustments> _currentAdjustments = new List<Adjustments>();
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor(s)
		public FormAdjust()
		{
			InitializeComponent();

			// In continuous mode each scan raises ScannedTextEvent, and every event becomes one
			// call to HandleItemScaned.
			this.userControlScan.CurrentScanMode = ScanMode.Continuous;
			this.userControlScan.Activity = Action.Adjust;
            this.userControlScan.ScannedTextEvent += new EventHandler(this.userControlScan_ScannedText);
		}
		#endregion

		#region Events
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			CancelAdjust();
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			if (this._currentStep == AdjustScreenStep.LocationPick)
			{
				NavigateToItemScan(false);
			}
			else if (this._currentStep == AdjustScreenStep.ItemScan)
			{
				SaveAdjustments();
			}
		}

		private void FormAdjust_Load(object sender, System.EventArgs e)
		{
			LoadForm(true);
		}

		private void userControlScan_ScannedText(Object sender, EventArgs e)
		{
            HandleItemScaned();
		}
		#endregion

		#region Subs
		/// <summary>
		/// Controls the view displayed to the user
		/// </summary>
		/// <param name="currentMode">Mode to display the UI</param>
		private void FacilitateScreenControl(AdjustScreenStep currentMode)
		{
			// The step is stored before the controls change, so the next Next click matches what
			// is on screen.
			this._currentStep = currentMode;
			switch (_currentStep)
			{
				case (AdjustScreenStep.LocationPick):
					{
						this.userControlLocation.Visible = true;
						this.userControlScan.Visible = false;
						this.panelAdjustType.Visible = false;
						this.buttonNext.Text = "Next";

						this.userControlLocation.SetFocusOnLocation();
						break;
					}
				case (AdjustScreenStep.ItemScan):
					{
						this.userControlLocation.Visible = false;
						this.userControlScan.Visible = true;
						this.userControlScan.PopulateScanLabel();
						this.panelAdjustType.Visible = true;
						this.buttonNext.Text = "Save";
						// Each time the scan step is entered, the adjustment type goes back to
						// Add.
						this.radioButtonAdd.Checked = true;
						this.radioButtonDeduct.Checked = false;
						break;
					}
			}
		}

		/// <summary>
		/// Load the screen when loaded first time or when coming back from pending adjustments
		/// </summary>
		/// <param name="getLocations">Should a refresh of location list is required</param>
		private void LoadForm(bool getLocations) 
		{
			// Search(null, null) runs only when getLocations is true, which is only the Load
			// event.
			if (getLocations) 
                this._allLocations = Model.Location.Search(null, null);

			this._currentAdjustments = new List<Adjustments>();

			// With exactly one location the picker is skipped and that location is used without
			// validation. With zero or several locations the picker is shown.
			if (_allLocations.Count != 1)
			{
				userControlLocation.LoadData(_allLocations);
				FacilitateScreenControl(AdjustScreenStep.LocationPick);
			}
			else 
			{
				this._currentSelectedLocation = this._allLocations[0];
				this.NavigateToItemScan(true);
			}
		}

		/// <summary>
		/// Cancels the adjust operation
		/// </summary>
		private void CancelAdjust()
		{
			// The user is asked to confirm only when unsaved adjustments exist. No keeps the form
			// and list as they are. Yes clears the list and closes with Abort. With nothing
			// pending the form closes without setting DialogResult.
			if (this._currentAdjustments.Count > 0)
			{
				DialogResult choice = MessageBox.Show(Resources.CancelAdjustment,
					Resources.CancelAdjustmentTitle,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.None,
					MessageBoxDefaultButton.Button1);

                if (choice == DialogResult.Yes)
				{
					this._currentAdjustments.Clear();
					this.DialogResult = DialogResult.Abort;
					this.Close();
				}
				else
				{
					return;
				}
			}
			else
			{
                this.Close();
			}
		}

		/// <summary>
		/// Saves the adjustments
		/// </summary>
		private void SaveAdjustments()
		{
			if (this._currentAdjustments == null || this._currentAdjustments.Count == 0)
			{
                MessageBox.Show(Resources.NoAdjustmentToSave);
				return;
            }

            foreach (Adjustments newAdjust in this._currentAdjustments)
            {
                // A failed save does not stop the loop. The entry is marked ERROR and still goes
                // to the pending list with the rest.
                if (!newAdjust.Save(newAdjust.FromBinName, newAdjust.FromBinId, newAdjust.LocFrom, 
					newAdjust.LocIdFrom, newAdjust.Type))
					newAdjust.Status = AdjustmentStatus.ERROR;
            }

			this.OpenPendingAdjustmentList();
		}

		/// <summary>
		/// Navigates to item scan screen
		/// </summary>
		private void NavigateToItemScan(bool skipValidation)
		{
			// LoadForm passes true when it has set _currentSelectedLocation itself because only
			// one location exists.
			if (!skipValidation)
			{
				if (this.userControlLocation.SelectedLocation == null)
				{
					MessageBox.Show(Resources.LocationNotSelected);
					return;
				}

				this._currentSelectedLocation = this.userControlLocation.SelectedLocation;
			}

			this.userControlScan.LocationValue = this._currentSelectedLocation;
			this.userControlScan.BinRadioVisible = this._currentSelectedLocation.HasBins;
			// The bin is cleared so that a bin from the previous location does not carry over.
			this.userControlScan.BinValue = null;

			// A location without bins uses its default bin, and scanning starts with items. A
			// location with bins starts by scanning a bin.
			if (!this._currentSelectedLocation.HasBins)
			{
                Cursor.Current = Cursors.WaitCursor;

                Bin binSelected = null;
                try
                {
                    binSelected = Bin.SearchAndSyncBin(this._currentSelectedLocation.LocId,
                    this._currentSelectedLocation.DefaultBinName);
                }
                catch (Exception ex)
                {
                    // If the bin lookup throws, the cursor is restored, the error is logged and
                    // shown, and the screen goes back to picking a location.
                    Cursor.Current = Cursors.Default;
                    Logging.LogException(ex);
                    MessageBox.Show(ex.Message);
                    this.FacilitateScreenControl(AdjustScreenStep.LocationPick);
                    return;
                }
                Cursor.Current = Cursors.Default;

                if (binSelected == null)
                {
                    // When no bin is found, a Bin with id 0 is built locally from the location's
                    // default bin name.
                    binSelected = new Bin(0, this._currentSelectedLocation.LocId, this._currentSelectedLocation.DefaultBinName, true, true);
                }

				this.userControlScan.BinValue = binSelected;
				this.userControlScan.SetScanType(SearchTypes.Item);
			}
			else
				this.userControlScan.SetScanType(SearchTypes.Bin);

			FacilitateScreenControl(AdjustScreenStep.ItemScan);
		}

		/// <summary>
		/// Pull up the Pending Adjustments Screen
		/// </summary>
		private void OpenPendingAdjustmentList()
		{
			using (FormPendingAdjustmentsList formPendingList = new FormPendingAdjustmentsList(
			    this._currentAdjustments))
			{
			    // Cancel from the pending list closes this form with Cancel. Any other result
			    // starts a new round through LoadForm(false).
			    DialogResult formResult = formPendingList.ShowDialog();

			    if (formResult == DialogResult.Cancel)
			    {
			        this.DialogResult = DialogResult.Cancel;
			        this.Close();
			    }
			    else
			        LoadForm(false);
			}
		}

		/// <summary>
		/// Handles ScanText event of userControlScan
		/// </summary>
		private void HandleItemScaned()
		{
            var currentAdjustmentType = radioButtonAdd.Checked ? AdjustmentType.ADD : AdjustmentType.DEDUCT;
            // Scans are merged by item name, ignoring case, by bin and by type, so the same item
            // added and deducted, or scanned in another bin, stays as two entries.
            Adjustments existingAdjustment = this._currentAdjustments.Find(p => 
                string.Equals(p.ItemName, userControlScan.ScanText, StringComparison.InvariantCultureIgnoreCase) &&
                p.FromBinName == userControlScan.BinValue.BinName &&
                p.Type == currentAdjustmentType);

			if (existingAdjustment != null)
			{
				// The scanned quantity is parsed from QtyText and added to the entry. For example,
				// an entry holding 3 that gets a scan with QtyText "2" becomes 5.
				existingAdjustment.Qty += decimal.Parse(userControlScan.QtyText);

				// The displayed quantity changes only when the matched entry is the most recently
				// added one. Matches on older entries update their Qty without changing the
				// display.
				if (this._currentAdjustments.IndexOf(existingAdjustment) == this._currentAdjustments.Count - 1)
				{
					this.userControlScan.DisplayedQty += decimal.Parse(userControlScan.QtyText);
				}
			}
			else
			{
				Adjustments newAdjustment = new Adjustments();

				newAdjustment.BinName = this.userControlScan.BinValue.BinName;
				newAdjustment.FromBinId = this.userControlScan.BinValue.BinId;
				newAdjustment.FromBinName = this.userControlScan.BinValue.BinName;
				if (this.userControlScan.ItemValue != null)
					newAdjustment.ItemId = this.userControlScan.ItemValue.NCItemInventoryID;
				else
					newAdjustment.ItemId = 0;

				// In item mode the scanned text is the item name. Otherwise the scan is kept as
				// LotSer, and the name comes from ItemValue, or is empty when there is no item.
				if (this.userControlScan.GetScanType() == SearchTypes.Item)
				{
					newAdjustment.ItemName = this.userControlScan.ScanText;
				}
				else
				{
					newAdjustment.ItemName = userControlScan.ItemValue != null ? userControlScan.ItemValue.Name : string.Empty;
					newAdjustment.LotSer = this.userControlScan.ScanText;
				}

				newAdjustment.LocFrom = _currentSelectedLocation.LocLocation;
				newAdjustment.LocIdFrom = _currentSelectedLocation.LocId;
				newAdjustment.Qty = decimal.Parse(userControlScan.QtyText);
				newAdjustment.Type = currentAdjustmentType;

				// A new entry resets the displayed quantity to this scan's amount instead of
				// adding to it.
				this.userControlScan.DisplayedQty = decimal.Parse(userControlScan.QtyText);

				this._currentAdjustments.Add(newAdjustment);
			}
		}

		#region Disposal Methods
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion Disposal Methods
		#endregion

		private System.Windows.Forms.Panel panelAdjustType;
		private System.Windows.Forms.RadioButton radioButtonDeduct;
		private System.Windows.Forms.RadioButton radioButtonAdd;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonNext;
		private UserControlLocation userControlLocation;
		private UserControlScan userControlScan = null;

		/// <summary>
		/// The scan control starts with QtyText "1" and DisplayedQty 1. The location picker and the
		/// type panel dock to the top, the buttons dock to the bottom, and the scan control fills
		/// the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelAdjustType = new Panel();
			this.radioButtonDeduct = new RadioButton();
			this.radioButtonAdd = new RadioButton();
			this.panelButtons = new Panel();
			this.buttonCancel = new Button();
			this.buttonNext = new Button();
			this.userControlScan = new UserControlScan();
			this.userControlLocation = new UserControlLocation();
			this.panelAdjustType.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelAdjustType
			// 
			this.panelAdjustType.BackColor = System.Drawing.Color.White;
			this.panelAdjustType.Controls.Add(this.radioButtonDeduct);
			this.panelAdjustType.Controls.Add(this.radioButtonAdd);
			this.panelAdjustType.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAdjustType.Location = new System.Drawing.Point(0, 30);
			this.panelAdjustType.Name = "panelAdjustType";
			this.panelAdjustType.Size = new System.Drawing.Size(240, 29);
			// 
			// radioButtonDeduct
			// 
			this.radioButtonDeduct.Location = new System.Drawing.Point(147, 4);
			this.radioButtonDeduct.Name = "radioButtonDeduct";
			this.radioButtonDeduct.Size = new System.Drawing.Size(73, 20);
			this.radioButtonDeduct.TabIndex = 1;
			this.radioButtonDeduct.Text = "Deduct";
			// 
			// radioButtonAdd
			// 
			this.radioButtonAdd.Location = new System.Drawing.Point(72, 4);
			this.radioButtonAdd.Name = "radioButtonAdd";
			this.radioButtonAdd.Size = new System.Drawing.Size(54, 20);
			this.radioButtonAdd.TabIndex = 0;
			this.radioButtonAdd.Text = "Add";
			// 
			// panelButtons
			// 
			this.panelButtons.BackColor = System.Drawing.Color.White;
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Controls.Add(this.buttonNext);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 262);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(240, 32);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCancel.BackColor = System.Drawing.Color.White;
			this.buttonCancel.Location = new System.Drawing.Point(8, 6);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(70, 20);
			this.buttonCancel.TabIndex = 19;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNext.BackColor = System.Drawing.Color.White;
			this.buttonNext.Location = new System.Drawing.Point(163, 6);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(70, 20);
			this.buttonNext.TabIndex = 18;
			this.buttonNext.Text = "Next";
			this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
			// 
			// userControlScan
			// 
			this.userControlScan.BackColor = System.Drawing.Color.White;
			this.userControlScan.BinRadioVisible = true;
			this.userControlScan.BinValue = null;
			this.userControlScan.CanScanQty = true;
			this.userControlScan.CurrentScanMode = ScanMode.Continuous;
			this.userControlScan.DisplayedQty = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.userControlScan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControlScan.ItemScanLabelVisible = true;
			this.userControlScan.ItemValue = null;
			this.userControlScan.Location = new System.Drawing.Point(0, 59);
			this.userControlScan.LocationValue = null;
			this.userControlScan.Name = "userControlScan";
			this.userControlScan.QtyText = "1";
			this.userControlScan.ScanText = "";
			this.userControlScan.Size = new System.Drawing.Size(240, 203);
			this.userControlScan.TabIndex = 2;
			// 
			// userControlLocation
			// 
			this.userControlLocation.BackColor = System.Drawing.Color.White;
			this.userControlLocation.Dock = System.Windows.Forms.DockStyle.Top;
			this.userControlLocation.Location = new System.Drawing.Point(0, 0);
			this.userControlLocation.Name = "userControlLocation";
			this.userControlLocation.Size = new System.Drawing.Size(240, 30);
			this.userControlLocation.TabIndex = 0;
			// 
			// FormAdjust
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.userControlScan);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.panelAdjustType);
			this.Controls.Add(this.userControlLocation);
			this.Name = "FormAdjust";
			this.Text = AppContext.GetApplicationName();
			this.Load += new EventHandler(this.FormAdjust_Load);
			this.panelAdjustType.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
