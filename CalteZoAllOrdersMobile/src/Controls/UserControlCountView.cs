/*
 * A WinForms screen for one loaded count that shows its number and location and lets the user
 * count items, list them, save them to disk, submit them or abandon them. It keeps no count data
 * of its own; AppContext supplies the header row through BindingSourceCounts and the counted items
 * through DSCounts. After a submit or an abandon, the main form switches back to the count scan
 * screen. LoadData must run once a count row is current. CloseDialogForms can end the Perform
 * Count dialog from outside this control.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Forms;

namespace CalteZo.AllOrdersMobile.Controls
{
    /// <summary>
    /// Screen for the loaded count. It reads and clears the shared AppContext data rather than
    /// holding its own copy.
    /// </summary>
    public class UserControlCountView : System.Windows.Forms.UserControl
    {
        #region Fields

        /// <summary>
        /// Non-null only while the Perform Count dialog exists. It is set and cleared in
        /// buttonPerformCount_Click, and CloseDialogForms may clear it earlier.
        /// </summary>
        private FormCountItem formCountItem;        
        private Label labelHeader;
        private Label label1;
        private Label labelCountNo;
        private Label labelLocation;
        private Label label8;
        private Button buttonPerformCount;
        private Button buttonSubmitCounts;
        private Button buttonAbandonCount;
        private Button buttonSeeCountItems;
        private Button buttonSaveToDisk;
        private System.ComponentModel.IContainer components = null; 

        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the controls; both value labels show the designer text "123" until LoadData
        /// fills them.
        /// </summary>
        public UserControlCountView()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the DocNo and Location columns of the current count row into the two value
        /// labels.
        /// </summary>
        public void LoadData()
        {
            // A count row must be current in BindingSourceCounts; with none selected, the indexing
            // below throws.
            DataRowView dataView = (DataRowView)AppContext.BindingSourceCounts.Current;
            labelCountNo.Text = dataView["DocNo"].ToString();
            labelLocation.Text = dataView["Location"].ToString();
        }

        #endregion

        #region Events

        private void buttonAbandonCount_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("The loaded count will be abandoned. Are you sure?", "Confirmation",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                // Only the in-memory data is cleared here; data saved to disk is left as is,
                // unlike after a submit.
                AppContext.DSCounts.Clear();
                // Same exit as a successful submit: the main form swaps this screen for the count
                // scan screen.
                AppContext.FormMainReference.LoadControlCountScan();
            }
        }

        /// <summary>
        /// Runs the steps in this order: empty check, confirm, copy the items, upload, clear
        /// memory, optionally clear disk, then leave the screen. An exception at any step after the
        /// confirm is shown and logged, and the finally block restores the cursor.
        /// </summary>
        private void buttonSubmitCounts_Click(object sender, EventArgs e)
        {
            // An empty count is never sent to the server.
            if (AppContext.DSCounts.CountItems.Count == 0)
            {
                MessageBox.Show("None of the items are counted!");
                return;
            }

            if (MessageBox.Show("Are you sure?", "Upload Counts",
               MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Clone copies only the schema. ImportRow then copies each row, keeping its
                    // RowState, into a standalone table sent to the service.
                    DataTable dataTableCountItems = AppContext.DSCounts.CountItems.Clone();
                    foreach (DataRow row in AppContext.DSCounts.CountItems)
                        dataTableCountItems.ImportRow(row);

                    AppContext.WSProxy.SubmitCounts(AppContext.LoginInfo, dataTableCountItems);
                    MessageBox.Show("Count saved!");

                    // Reached only if SubmitCounts did not throw, so a failed upload keeps the
                    // items loaded for another try.
                    AppContext.DSCounts.Clear();
                    // The disk copy is removed only after a successful submit and only when
                    // SavedAction is non-negative.
                    if (AppContext.Settings.SavedAction >= 0)
                        AppContext.ClearDiskData();

                    AppContext.FormMainReference.LoadControlCountScan();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    Logging.LogException(ex);
                }
                finally { Cursor.Current = Cursors.Default; }
            }
        }

        private void buttonPerformCount_Click(object sender, EventArgs e)
        {
            // The wait cursor covers dialog creation and is reset once the dialog has closed and
            // been disposed.
            Cursor.Current = Cursors.WaitCursor;

            // Kept in a field so CloseDialogForms can close it while ShowDialog is blocking.
            formCountItem = new FormCountItem();
            formCountItem.ShowDialog();
            // CloseDialogForms may have disposed it while it was shown.
            if (formCountItem != null) formCountItem.Dispose();
            // Reset so a later CloseDialogForms call finds no dialog to close.
            formCountItem = null;

            Cursor.Current = Cursors.Default;
        }

        private void buttonSeeCountItems_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Held only in a local variable, so this dialog is opened and disposed entirely within
            // this handler.
            FormCountItemsList formCountItemsList = new FormCountItemsList();
            formCountItemsList.ShowDialog();
            formCountItemsList.Dispose();

            Cursor.Current = Cursors.Default;
        }

        private void buttonSaveToDisk_Click(object sender, EventArgs e)
        {
            // Writes the in-memory count data through AppContext, tagged with the Count action. A
            // later successful submit may delete this disk copy.
            AppContext.SaveToDisk(AllOrdersMobile.Classes.Action.Count);
        }
        
        #endregion

        #region CloseDialogForms

        /// <summary>
        /// Sets Cancel so the pending ShowDialog returns. The field is nulled, so later calls do
        /// nothing. Errors are logged, not rethrown.
        /// </summary>
        public void CloseDialogForms()
        {
            if (formCountItem != null)
            {
                try
                {
                    formCountItem.DialogResult = DialogResult.Cancel;
                    formCountItem.Close();
                    formCountItem.Dispose();
                    // With the field cleared, buttonPerformCount_Click skips its own Dispose once
                    // ShowDialog returns.
                    formCountItem = null;
                }
                catch (Exception ex)
                {
                    CalteZo.AllOrdersMobile.Classes.Logging.LogException(ex);
                }
            }
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Lays out a 240 by 294 control. The buttons are stacked 24 pixels apart from y 175 to y
        /// 271, and their tab order runs from Perform Count through Change Count, with Save to Disk
        /// last.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelCountNo = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonPerformCount = new System.Windows.Forms.Button();
            this.buttonSubmitCounts = new System.Windows.Forms.Button();
            this.buttonAbandonCount = new System.Windows.Forms.Button();
            this.buttonSeeCountItems = new System.Windows.Forms.Button();
            this.buttonSaveToDisk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Count View";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Count #:";
            // 
            // labelCountNo
            // 
            this.labelCountNo.Location = new System.Drawing.Point(106, 30);
            this.labelCountNo.Name = "labelCountNo";
            this.labelCountNo.Size = new System.Drawing.Size(131, 20);
            this.labelCountNo.Text = "123";
            // 
            // labelLocation
            // 
            this.labelLocation.Location = new System.Drawing.Point(106, 50);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(131, 20);
            this.labelLocation.Text = "123";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 20);
            this.label8.Text = "Location:";
            // 
            // buttonPerformCount
            // 
            this.buttonPerformCount.BackColor = System.Drawing.Color.White;
            this.buttonPerformCount.Location = new System.Drawing.Point(3, 199);
            this.buttonPerformCount.Name = "buttonPerformCount";
            this.buttonPerformCount.Size = new System.Drawing.Size(234, 20);
            this.buttonPerformCount.TabIndex = 0;
            this.buttonPerformCount.Text = "Perform Count";
            this.buttonPerformCount.Click += new System.EventHandler(this.buttonPerformCount_Click);
            // 
            // buttonSubmitCounts
            // 
            this.buttonSubmitCounts.BackColor = System.Drawing.Color.White;
            this.buttonSubmitCounts.Location = new System.Drawing.Point(3, 247);
            this.buttonSubmitCounts.Name = "buttonSubmitCounts";
            this.buttonSubmitCounts.Size = new System.Drawing.Size(234, 20);
            this.buttonSubmitCounts.TabIndex = 2;
            this.buttonSubmitCounts.Text = "Submit Count";
            this.buttonSubmitCounts.Click += new System.EventHandler(this.buttonSubmitCounts_Click);
            // 
            // buttonAbandonCount
            // 
            this.buttonAbandonCount.BackColor = System.Drawing.Color.White;
            this.buttonAbandonCount.Location = new System.Drawing.Point(3, 271);
            this.buttonAbandonCount.Name = "buttonAbandonCount";
            this.buttonAbandonCount.Size = new System.Drawing.Size(234, 20);
            this.buttonAbandonCount.TabIndex = 3;
            this.buttonAbandonCount.Text = "Change Count";
            this.buttonAbandonCount.Click += new System.EventHandler(this.buttonAbandonCount_Click);
            // 
            // buttonSeeCountItems
            // 
            this.buttonSeeCountItems.BackColor = System.Drawing.Color.White;
            this.buttonSeeCountItems.Location = new System.Drawing.Point(3, 223);
            this.buttonSeeCountItems.Name = "buttonSeeCountItems";
            this.buttonSeeCountItems.Size = new System.Drawing.Size(234, 20);
            this.buttonSeeCountItems.TabIndex = 1;
            this.buttonSeeCountItems.Text = "See Count Items";
            this.buttonSeeCountItems.Click += new System.EventHandler(this.buttonSeeCountItems_Click);
            // 
            // buttonSaveToDisk
            // 
            this.buttonSaveToDisk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.buttonSaveToDisk.BackColor = System.Drawing.Color.White;
            this.buttonSaveToDisk.Location = new System.Drawing.Point(3, 175);
            this.buttonSaveToDisk.Name = "buttonSaveToDisk";
            this.buttonSaveToDisk.Size = new System.Drawing.Size(234, 20);
            this.buttonSaveToDisk.TabIndex = 9;
            this.buttonSaveToDisk.Text = "Save to Disk";
            this.buttonSaveToDisk.Click += new System.EventHandler(this.buttonSaveToDisk_Click);
            // 
            // UserControlCountView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonSaveToDisk);
            this.Controls.Add(this.buttonSeeCountItems);
            this.Controls.Add(this.buttonAbandonCount);
            this.Controls.Add(this.buttonSubmitCounts);
            this.Controls.Add(this.buttonPerformCount);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.labelCountNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelHeader);
            this.Name = "UserControlCountView";
            this.Size = new System.Drawing.Size(240, 294);
            this.ResumeLayout(false);

        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer container when disposing, then lets base.Dispose release the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        } 

        #endregion
    }
}
