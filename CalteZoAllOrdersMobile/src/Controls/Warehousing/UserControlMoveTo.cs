/*
 * A Windows Forms control for picking the destination of a warehouse transfer, made of a location
 * picker and a bin text box. The constructor builds the layout, attaches the picker's
 * LocationUpdated event and loads the picker, then shows or hides the picker by transfer type.
 * Callers read SelectedLocation and ToBinText, and can preset the location or move focus. Whenever
 * the picker reports a new location, the handler rewrites the bin box from that location.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Model;

namespace CalteZo.AllOrdersMobile.Controls.Warehousing
{
    public class UserControlMoveTo : UserControl
    {
        #region ControlsAndData
        private Label labelBin;
        private TextBox textBoxToBin;
        private Label destLabel;
        private UserControlLocation userControlLocation1;
        /// <summary>
        /// Set once in the constructor; only the Bin value changes the layout.
        /// </summary>
        private TypeOfTransfer _typeOfTransfer;

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base class is disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The bin label and box positions set here are replaced by the constructor for both
        /// transfer types.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelBin = new System.Windows.Forms.Label();
            this.textBoxToBin = new System.Windows.Forms.TextBox();
            this.destLabel = new System.Windows.Forms.Label();
            this.userControlLocation1 = new UserControlLocation();
            this.SuspendLayout();
            // 
            // labelBin
            // 
            this.labelBin.Location = new System.Drawing.Point(9, 73);
            this.labelBin.Name = "labelBin";
            this.labelBin.Size = new System.Drawing.Size(30, 20);
            this.labelBin.Text = "Bin:";
            // 
            // textBoxToBin
            // 
            this.textBoxToBin.Location = new System.Drawing.Point(71, 71);
            this.textBoxToBin.Name = "textBoxToBin";
            this.textBoxToBin.Size = new System.Drawing.Size(161, 23);
            this.textBoxToBin.TabIndex = 1;
            // 
            // destLabel
            // 
            this.destLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.destLabel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.destLabel.Location = new System.Drawing.Point(0, 0);
            this.destLabel.Name = "destLabel";
            this.destLabel.Size = new System.Drawing.Size(240, 20);
            this.destLabel.Text = "TO";
            this.destLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // userControlLocation1
            // 
            this.userControlLocation1.BackColor = System.Drawing.Color.White;
            this.userControlLocation1.Location = new System.Drawing.Point(5, 34);
            this.userControlLocation1.Name = "userControlLocation1";
            this.userControlLocation1.Size = new System.Drawing.Size(230, 30);
            this.userControlLocation1.TabIndex = 4;
            // 
            // UserControlMoveTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.userControlLocation1);
            this.Controls.Add(this.destLabel);
            this.Controls.Add(this.textBoxToBin);
            this.Controls.Add(this.labelBin);
            this.Name = "UserControlMoveTo";
            this.Size = new System.Drawing.Size(240, 124);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor
        public UserControlMoveTo(TypeOfTransfer typeOfTransfer)
        {

            _typeOfTransfer = typeOfTransfer;
            // This must run before the picker is used, because the picker is created here.
            InitializeComponent();
            // The handler is attached before LoadData, so any LocationUpdated raised while loading
            // is handled.
            userControlLocation1.LocationUpdated += new EventHandler(LocationUpdatedHandler);
            userControlLocation1.LoadData(null);

            // Bin-only moves hide the location picker and lift the bin row into its slot at y=34,
            // so no gap is left.
            if (_typeOfTransfer == TypeOfTransfer.Bin)
            {
                userControlLocation1.Visible = false;
                labelBin.Location = new Point(9, 36);
                textBoxToBin.Location = new Point(71, 34);
            }
            else
            {
                // These positions match the designer layout, with the bin row below the picker.
                userControlLocation1.Visible = true;
                labelBin.Location = new Point(9, 73);
                textBoxToBin.Location = new Point(71, 71);
            }
            // Repaints the control after the bin row has been moved.
            this.Refresh();

        }
        #endregion

        #region Properties
        /// <summary>
        /// Read straight from the picker, even when the picker is hidden for Bin transfers.
        /// </summary>
        public Location SelectedLocation
        {
            get { return userControlLocation1.SelectedLocation; }
        }
        public string ToBinText{
            // Reads are trimmed, but writes are stored as given.
            get { return textBoxToBin.Text.Trim(); }
            set { textBoxToBin.Text = value; }
        }
        #endregion

        public void SetLocation(int locId)
        {
            userControlLocation1.SetLocation(locId);
        }

        public void SetFocusOnLocation()
        {
            userControlLocation1.SetFocusOnLocation();
        }

        public void SetFocusOnToBin()
        {
            textBoxToBin.Focus();
        }

        

        #region Events
        /// <summary>
        /// Sender and e are ignored; the selected location is read from the picker itself.
        /// </summary>
        public void LocationUpdatedHandler(object sender, EventArgs e)
        {
            Location toLocation = userControlLocation1.SelectedLocation;
            // For a location without bins, this overwrites whatever bin was typed; otherwise the
            // box is emptied, since the previous text belongs to another location.
            textBoxToBin.Text = toLocation.HasBins ? string.Empty : toLocation.DefaultBinName;
        }

        #endregion
    }
}
