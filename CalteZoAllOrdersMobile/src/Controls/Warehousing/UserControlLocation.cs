/*
 * Wraps a combo box that is bound to a list of Location objects, shows LocLocation and uses LocId
 * as its value. Callers fill it with LoadData, may preselect with SetLocation, and read
 * SelectedLocation. Changes in the combo's selection pass through a null filter and come out as
 * the LocationUpdated event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Model;

namespace CalteZo.AllOrdersMobile.Controls.Warehousing
{
    /// <summary>
    /// A location picker over the locations of the local database.
    /// </summary>
    public class UserControlLocation : UserControl
    {
        private Label labelLocation;
        private ComboBox comboBoxLocation;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelLocation = new System.Windows.Forms.Label();
            this.comboBoxLocation = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelLocation
            // 
            this.labelLocation.Location = new System.Drawing.Point(4, 5);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(60, 20);
            this.labelLocation.Text = "Location:";
            // 
            // comboBoxLocation
            // 
            this.comboBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLocation.DisplayMember = "LocLocation";
            this.comboBoxLocation.ValueMember = "LocId";
            this.comboBoxLocation.Location = new System.Drawing.Point(66, 3);
            this.comboBoxLocation.Name = "comboBoxLocation";
            this.comboBoxLocation.Size = new System.Drawing.Size(161, 23);
            this.comboBoxLocation.TabIndex = 0;
            this.comboBoxLocation.SelectedIndexChanged += new System.EventHandler(this.comboBoxLocation_SelectedIndexChanged);
            // 
            // UserControlLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.comboBoxLocation);
            this.Controls.Add(this.labelLocation);
            this.Name = "UserControlLocation";
            this.Size = new System.Drawing.Size(230, 30);
            this.ResumeLayout(false);
        }

        public UserControlLocation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The selected location, or null when none is selected.
        /// </summary>
        public Location SelectedLocation
        {
            get { return comboBoxLocation.SelectedItem as Location; }
        }

        /// <summary>
        /// Fills the picker; null loads every local location. The first one gets selected, which
        /// raises LocationUpdated.
        /// </summary>
        public void LoadData(List<Location> locations)
        {
            if (locations == null)
                locations = Model.Location.Search(null, string.Empty);
            comboBoxLocation.DataSource = locations;
        }

        /// <summary>
        /// Works only after LoadData, because SelectedValue is matched against the LocId values of
        /// the bound list.
        /// </summary>
        public void SetLocation(int locId)
        {
            comboBoxLocation.SelectedValue = locId;
        }

        public void SetFocusOnLocation()
        {
            comboBoxLocation.Focus();
        }

        #region Events
        /// <summary>
        /// Raised when a location gets selected, never while none is.
        /// </summary>
        public event EventHandler LocationUpdated;

        protected void OnLocationUpdated(EventArgs e)
        {
            // An event with no subscribers is null, so this check avoids a NullReferenceException.
            if (LocationUpdated != null)
            {
                LocationUpdated(this, e);
            }
        }

        private void comboBoxLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the index drops to -1, for example when the
            // data source changes, and those cases are filtered out here.
            if (SelectedLocation != null)
                OnLocationUpdated(e);
        }
        #endregion
    }
}
