/*
 * Drives a warehouse find screen in which the user picks a location, scans a bin or item, and then
 * opens a results grid. On load, the location picker is filled and the starting scan type is taken
 * from a warehouse setting. When the user presses Go, the form checks the location and then the
 * scan text, and runs a combined search and synchronize for that scan. It passes the second table
 * of the result, the location and the scan to a modal results form. If the results form returns
 * Cancel, this form closes with Cancel; any other result clears the scan so the user can scan
 * again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Controls;
using CalteZo.AllOrdersMobile.Controls.Warehousing;
using CalteZo.AllOrdersMobile.Model;
using CalteZo.AllOrdersMobile.Properties;

namespace CalteZo.AllOrdersMobile.Forms
{
    /// <summary>
    /// Find screen: picks a location and a bin or item scan, then opens the results grid.
    /// </summary>
    public class FormFind : Form
    {
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button buttonPickSelected;
        private System.Windows.Forms.Button cancelButton;
        private UserControlLocation userControlLocation1;
        private UserControlScan userControlScan1;
        /// <summary>
        /// Holds designer components; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        public FormFind()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Any failure while loading is logged and shown in a message box, and the form stays open.
        /// </summary>
        private void FormFind_Load(object sender, EventArgs e)
        {
            try
            {
                List<Model.Location> locations = Model.Location.Search(null, string.Empty);
                this.userControlLocation1.LoadData(locations);
                this.userControlScan1.SetFocusOnScanText();

                // The bin option is made visible so that Bin, the fallback type used below, can be
                // selected.
                this.userControlScan1.BinRadioVisible = true;
                string strDefault = AppContext.Settings.WarehouseStartScanWith;
                // A null or empty setting makes Bin the starting scan type.
                if (string.IsNullOrEmpty(strDefault))
                    this.userControlScan1.SetScanType(SearchTypes.Bin);
                else
                {
                    // Case-insensitive parse; a setting that names no SearchTypes member throws,
                    // the catch below logs and shows it, and the scan-mode and quantity setup
                    // after this line is skipped.
                    SearchTypes preferredType = (SearchTypes)Enum.Parse(typeof(SearchTypes), strDefault, true);
                    this.userControlScan1.SetScanType(preferredType);
                }
                // The quantity entry is hidden because the search call takes no quantity.
                this.userControlScan1.CurrentScanMode = ScanMode.Normal;
                this.userControlScan1.ShowOrHideQtyScan(false);
                this.userControlScan1.Refresh();

            }
            catch (Exception ex)
            {
                Logging.LogException(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonPickSelected_Click(object sender, EventArgs e)
        {
            SearchItems();
        }

        /// <summary>
        /// The Cancel result lets the code that opened this form tell that the user backed out
        /// without a search.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs only after validation passes, and sets the busy cursor around the search. Search
        /// errors are shown with their own message, while any later error is logged and shown as a
        /// generic message.
        /// </summary>
        private void SearchItems()
        {
            if (!ValidateData())
                return;

            try
            {
                //enable busy cursor
                Cursor.Current = Cursors.WaitCursor;

                //search bin or item
                System.Data.DataSet ds;
                // A failed search or sync shows the exception's own message without logging it,
                // then clears the scan so the user can scan again.
                try
                {
                    // The scan type and scanned text read here are read again below for the
                    // results form, with no user input in between.
                    ds = WarehousingUtilities.SearchAndSynchronizeItems(this.userControlScan1.GetScanType(), this.userControlLocation1.SelectedLocation.LocId, this.userControlScan1.ScanText, true, true);
                }
                catch (Exception ex)
                {
                    //disable busy cursor
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ex.Message);
                    this.userControlScan1.ScanText = string.Empty;
                    this.userControlScan1.SetFocusOnScanText();
                    return;
                }

                //disable busy cursor
                Cursor.Current = Cursors.Default;

                // Only the second table of the result is shown, so the search must return at least
                // two tables; fewer throws here and reaches the generic error message below.
                using (FormStatusGridFindResults status = new FormStatusGridFindResults(ds.Tables[1], 
                    this.userControlLocation1.SelectedLocation,  this.userControlScan1.GetScanType(), this.userControlScan1.ScanText))
                {
                    // The form is shown modally, and the using block disposes it once it closes,
                    // on every path.
                    DialogResult res = status.ShowDialog();
                    // Cancel on the results screen also closes this form and passes Cancel on to
                    // the caller; any other result keeps this form open for the next scan.
                    if (res == DialogResult.Cancel)
                    {
                        this.DialogResult = res;
                        Close();
                    }
                    else
                    {
                        this.userControlScan1.ScanText = string.Empty;
                        this.userControlScan1.SetFocusOnScanText();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex);
                MessageBox.Show("An unexpected error occurred and the search could not be performed.");
            }
        }

        /// <summary>
        /// Validates form data - location, bin and item
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            // Location is checked before the scan so focus goes to the first missing field.
            if (this.userControlLocation1.SelectedLocation == null)
            {
                // Focus moves to the location picker so the user can fix the missing field at
                // once.
                MessageBox.Show(Resources.LocationNotSelected);
                this.userControlLocation1.SetFocusOnLocation();
                return false;
            }
            if (string.IsNullOrEmpty(this.userControlScan1.ScanText))
            {
                // The scan type's enum name fills the prompt, e.g. "Please scan a Bin."
                MessageBox.Show(string.Format("Please scan a {0}.", this.userControlScan1.GetScanType().ToString()));
                this.userControlScan1.SetFocusOnScanText();
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Releases the designer components first and then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 240 by 294 screen with the header docked at the top and the location picker
        /// at y 37 above the scan control at y 81. Go and Cancel sit at y 268, anchored to the
        /// bottom-left and bottom-right corners. DisplayedQty is built from the int array 1,0,0,0,
        /// which has low bits 1 and scale 0, so it equals 1 and matches QtyText "1". The title
        /// comes from the application name, and the Load event is wired to set up the scan control.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonPickSelected = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.userControlScan1 = new UserControlScan();
            this.userControlLocation1 = new UserControlLocation();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Find";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonPickSelected
            // 
            this.buttonPickSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPickSelected.BackColor = System.Drawing.Color.White;
            this.buttonPickSelected.Location = new System.Drawing.Point(15, 268);
            this.buttonPickSelected.Name = "buttonPickSelected";
            this.buttonPickSelected.Size = new System.Drawing.Size(92, 20);
            this.buttonPickSelected.TabIndex = 12;
            this.buttonPickSelected.Text = "Go";
            this.buttonPickSelected.Click += new System.EventHandler(this.buttonPickSelected_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.Location = new System.Drawing.Point(136, 268);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(91, 20);
            this.cancelButton.TabIndex = 13;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // userControlScan1
            // 
            this.userControlScan1.BackColor = System.Drawing.Color.White;
            this.userControlScan1.BinRadioVisible = true;
            this.userControlScan1.BinValue = null;
            this.userControlScan1.CanScanQty = false;
            this.userControlScan1.CurrentScanMode = ScanMode.Normal;
            this.userControlScan1.DisplayedQty = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.userControlScan1.ItemScanLabelVisible = true;
            this.userControlScan1.ItemValue = null;
            this.userControlScan1.Location = new System.Drawing.Point(3, 81);
            this.userControlScan1.LocationValue = null;
            this.userControlScan1.Name = "userControlScan1";
            this.userControlScan1.QtyText = "1";
            this.userControlScan1.ScanText = "";
            this.userControlScan1.Size = new System.Drawing.Size(230, 105);
            this.userControlScan1.TabIndex = 18;
            // 
            // userControlLocation1
            // 
            this.userControlLocation1.BackColor = System.Drawing.Color.White;
            this.userControlLocation1.Location = new System.Drawing.Point(3, 37);
            this.userControlLocation1.Name = "userControlLocation1";
            this.userControlLocation1.Size = new System.Drawing.Size(230, 30);
            this.userControlLocation1.TabIndex = 17;
            // 
            // FormFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.userControlScan1);
            this.Controls.Add(this.userControlLocation1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.buttonPickSelected);
            this.Controls.Add(this.labelHeader);
            this.Name = "FormFind";
            this.Text = AppContext.GetApplicationName();
            this.Load += new System.EventHandler(this.FormFind_Load);
            this.ResumeLayout(false);

        }
    }
}
