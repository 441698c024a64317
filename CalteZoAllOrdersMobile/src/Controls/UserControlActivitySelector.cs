/*
 * Shows one button for each activity the logged-in user may perform, and starts the activity the
 * user picks. ApplyPermissions must run once the control is in place so the buttons match the
 * login reply; it reads AppContext.UserRoles, which the login screen fills. Each click handler
 * first stores its Action in AppContext.CurrentAction and then loads the next screen, which reads
 * that value. Ship and Receive both open the order scan screen and differ only by the stored
 * action. Count opens the count scan, and Warehouse opens a modal menu.
 */
namespace CalteZo.AllOrdersMobile.Controls
{
    using System;
    using AppContext = CalteZo.AllOrdersMobile.AppContext;
    using Action = CalteZo.AllOrdersMobile.Classes.Action;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shown after login and on Change Activity: one button for each activity the user may
    /// perform, each opening that activity's first screen.
    /// </summary>
    public class UserControlActivitySelector : UserControl
    {
        #region Data

        private IContainer components = null;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button buttonShip;
        private System.Windows.Forms.Button buttonReceive;
        private System.Windows.Forms.Button buttonCount;
        private System.Windows.Forms.Button buttonWarehouse;

        #endregion

        public UserControlActivitySelector()
        {
            this.InitializeComponent();
        }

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
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonShip = new System.Windows.Forms.Button();
            this.buttonReceive = new System.Windows.Forms.Button();
            this.buttonCount = new System.Windows.Forms.Button();
            this.buttonWarehouse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.White;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Select Activity";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonShip
            // 
            this.buttonShip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShip.BackColor = System.Drawing.Color.White;
            this.buttonShip.Location = new System.Drawing.Point(3, 25);
            this.buttonShip.Name = "buttonShip";
            this.buttonShip.Size = new System.Drawing.Size(234, 40);
            this.buttonShip.TabIndex = 0;
            this.buttonShip.Text = "Ship";
            this.buttonShip.Click += new System.EventHandler(this.buttonShip_Click);
            // 
            // buttonReceive
            // 
            this.buttonReceive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReceive.BackColor = System.Drawing.Color.White;
            this.buttonReceive.Location = new System.Drawing.Point(3, 71);
            this.buttonReceive.Name = "buttonReceive";
            this.buttonReceive.Size = new System.Drawing.Size(234, 40);
            this.buttonReceive.TabIndex = 1;
            this.buttonReceive.Text = "Receive";
            this.buttonReceive.Click += new System.EventHandler(this.buttonReceive_Click);
            // 
            // buttonCount
            // 
            this.buttonCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCount.BackColor = System.Drawing.Color.White;
            this.buttonCount.Location = new System.Drawing.Point(3, 117);
            this.buttonCount.Name = "buttonCount";
            this.buttonCount.Size = new System.Drawing.Size(234, 40);
            this.buttonCount.TabIndex = 2;
            this.buttonCount.Text = "Count";
            this.buttonCount.Click += new System.EventHandler(this.buttonCount_Click);
            // 
            // buttonWarehouse
            // 
            this.buttonWarehouse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonWarehouse.BackColor = System.Drawing.Color.White;
            this.buttonWarehouse.Location = new System.Drawing.Point(3, 163);
            this.buttonWarehouse.Name = "buttonWarehouse";
            this.buttonWarehouse.Size = new System.Drawing.Size(234, 40);
            this.buttonWarehouse.TabIndex = 3;
            this.buttonWarehouse.Text = "Warehouse";
            this.buttonWarehouse.Click += new System.EventHandler(this.buttonWarehouse_Click);
            // 
            // UserControlActivitySelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonShip);
            this.Controls.Add(this.buttonReceive);
            this.Controls.Add(this.buttonCount);
            this.Controls.Add(this.buttonWarehouse);
            this.Controls.Add(this.labelHeader);
            this.Name = "UserControlActivitySelector";
            this.Size = new System.Drawing.Size(240, 294);
            this.ResumeLayout(false);

        }

        #region Methods
        /// <summary>
        /// Shows only the activities of the logged in user: Tables[0] of the login reply holds one
        /// row per permitted activity, its Activity column naming an Action. With nobody logged in
        /// (work resumed offline) the login screen is shown instead, and comes back here.
        /// </summary>
        public void ApplyPermissions()
        {
            // A null UserRoles is taken to mean nobody is logged in; without it Tables[0] below
            // could not be read.
            if (AppContext.UserRoles == null)
            {
                // The cast on the next line assumes LoadControlLogIn leaves the new login control
                // at index 0 of the main form's Controls. ShowActivities then makes that login
                // open this selector instead of a saved order list.
                AppContext.FormMainReference.LoadControlLogIn();
                ((UserControlLogIn)AppContext.FormMainReference.Controls[0]).ShowActivities = true;
                return;
            }
            DataTable dtPermissions = AppContext.UserRoles.Tables[0];
            // Concatenating the enum gives its member name, so the filter reads Activity = 'Ship'
            // and the column must hold exactly that name. No matching row hides the button; two or
            // more matching rows still just show it.
            buttonShip.Visible = dtPermissions.Select("Activity = '" + Action.Ship + "'").Length > 0;
            buttonReceive.Visible = dtPermissions.Select("Activity = '" + Action.Receive + "'").Length > 0;
            buttonCount.Visible = dtPermissions.Select("Activity = '" + Action.Count + "'").Length > 0;
            buttonWarehouse.Visible = dtPermissions.Select("Activity = '" + Action.Warehouse + "'").Length > 0;
        }

        private void buttonShip_Click(object sender, EventArgs e)
        {
            // Set before loading so the order scan screen sees Ship; it reads CurrentAction to
            // choose between sales and purchase orders.
            AppContext.CurrentAction = Action.Ship;
            AppContext.FormMainReference.LoadControlOrderScan();
        }

        private void buttonReceive_Click(object sender, EventArgs e)
        {
            AppContext.CurrentAction = Action.Receive;
            AppContext.FormMainReference.LoadControlOrderScan();
        }

        private void buttonCount_Click(object sender, EventArgs e)
        {
            AppContext.CurrentAction = Action.Count;
            AppContext.FormMainReference.LoadControlCountScan();
        }

        private void buttonWarehouse_Click(object sender, EventArgs e)
        {
            AppContext.CurrentAction = Action.Warehouse;
            // ShowDialog does not dispose a form when it closes, so the using block releases it.
            // The menu's Change Activity closes it and returns here.
            using (var newForm = new Forms.FormWarehousingMenu())
            {
                // ShowDialog blocks this handler until the menu closes, and this selector stays
                // loaded behind it meanwhile.
                newForm.ShowDialog();
            }
        }
        #endregion
    }
}
