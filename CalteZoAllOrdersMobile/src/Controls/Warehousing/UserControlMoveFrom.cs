/*
 * Combines a location picker, a bin text box and a move-entire-bin check box into one panel, which
 * the caller reads as the selected location, the trimmed bin text and the flag. The constructor
 * builds the controls, subscribes to the picker's LocationUpdated and only then loads the picker.
 * From then on, each location change rewrites the bin box through LocationUpdatedHandler. The
 * setters and focus methods pass straight through to the picker, the box or the check box, and
 * this control validates nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Model;
using CalteZo.AllOrdersMobile.Classes;

namespace CalteZo.AllOrdersMobile.Controls.Warehousing
{
    /// <summary>
    /// The FROM half of a transfer: a location picker, a bin text box and a move entire bin flag.
    /// </summary>
    public class UserControlMoveFrom : UserControl
    {
        private CheckBox checkBoxMoveBin;
        private TextBox textBoxFromBin;
        private Label label1;
        private UserControlLocation userControlLocation1;
        private Label sourceLabel;
        private System.ComponentModel.IContainer components = null;
        private TypeOfTransfer _typeOfTransfer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions are fixed pixels for a 240-wide panel, scaled by DPI against 96. At 192 DPI,
        /// for example, the 240 width becomes 480.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxMoveBin = new System.Windows.Forms.CheckBox();
            this.textBoxFromBin = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.sourceLabel = new System.Windows.Forms.Label();
            this.userControlLocation1 = new CalteZo.AllOrdersMobile.Controls.Warehousing.UserControlLocation();
            this.SuspendLayout();
            // 
            // checkBoxMoveBin
            // 
            this.checkBoxMoveBin.Location = new System.Drawing.Point(71, 100);
            this.checkBoxMoveBin.Name = "checkBoxMoveBin";
            this.checkBoxMoveBin.Size = new System.Drawing.Size(161, 20);
            this.checkBoxMoveBin.TabIndex = 7;
            this.checkBoxMoveBin.Text = "Move entire bin";
            // 
            // textBoxFromBin
            // 
            this.textBoxFromBin.Location = new System.Drawing.Point(71, 71);
            this.textBoxFromBin.Name = "textBoxFromBin";
            this.textBoxFromBin.Size = new System.Drawing.Size(161, 23);
            this.textBoxFromBin.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.Text = "Bin:";
            // 
            // sourceLabel
            // 
            this.sourceLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sourceLabel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.sourceLabel.Location = new System.Drawing.Point(0, 0);
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.Size = new System.Drawing.Size(240, 20);
            this.sourceLabel.Text = "FROM";
            this.sourceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // userControlLocation1
            // 
            this.userControlLocation1.BackColor = System.Drawing.Color.White;
            this.userControlLocation1.Location = new System.Drawing.Point(5, 34);
            this.userControlLocation1.Name = "userControlLocation1";
            this.userControlLocation1.Size = new System.Drawing.Size(230, 30);
            this.userControlLocation1.TabIndex = 5;
            // 
            // UserControlMoveFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sourceLabel);
            this.Controls.Add(this.checkBoxMoveBin);
            this.Controls.Add(this.textBoxFromBin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.userControlLocation1);
            this.Name = "UserControlMoveFrom";
            this.Size = new System.Drawing.Size(240, 130);
            this.ResumeLayout(false);
        }
                
        public UserControlMoveFrom(TypeOfTransfer typeOfTransfer)
        {
            // Stored before InitializeComponent and not read anywhere in this control.
            this._typeOfTransfer = typeOfTransfer;
            InitializeComponent();
            
            // The handler is attached before LoadData, so any LocationUpdated raised while loading
            // already fills the bin box.
            userControlLocation1.LocationUpdated += new EventHandler(this.LocationUpdatedHandler);
            userControlLocation1.LoadData(null);
        }

        /// <summary>
        /// Read from the picker on each call; this control keeps no copy of the selection.
        /// </summary>
        public Location SelectedLocation
        {
            get
            {
                return userControlLocation1.SelectedLocation;
            }
        }

        public string FromBinText
        {
            get
            {
                // Leading and trailing spaces are trimmed on read, but the set value is stored as
                // given.
                return this.textBoxFromBin.Text.Trim();
            }
            set
            {
                this.textBoxFromBin.Text = value;
            }
        }

        /// <summary>
        /// Only stored in the check box; nothing here ties the flag to the bin text.
        /// </summary>
        public bool MoveEntireBinState
        {
            get
            {
                return this.checkBoxMoveBin.Checked;
            }
            set
            {
                this.checkBoxMoveBin.Checked = value;
            }
        }

        public void SetLocation(int locId)
        {
            userControlLocation1.SetLocation(locId);
        }

        public void SetFocusOnLocation()
        {
            userControlLocation1.SetFocusOnLocation();
        }

        public void SetFocusOnFromBin()
        {
            this.textBoxFromBin.Focus();
        }

        /// <summary>
        /// Public, so callers may run it directly; it reads the picker's current selection and
        /// ignores sender.
        /// </summary>
        public void LocationUpdatedHandler(Object sender, EventArgs e)
        {
            Location loc = this.userControlLocation1.SelectedLocation;

            // A location without bins gets its default bin name in the box. A location with bins
            // starts with an empty box, since the previous text belongs to another location.
            this.textBoxFromBin.Text = loc.HasBins ? string.Empty : loc.DefaultBinName;
        }
    }
}
