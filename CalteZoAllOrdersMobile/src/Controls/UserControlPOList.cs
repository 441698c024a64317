/*
 * Shows the purchase orders held in local data and sends the collected scans to the web service
 * for receiving. Submitting copies the scan table into a send-only table, drops its display
 * columns and adds each order's LastModified. CallWebService then handles each result: accepted
 * POs have their order, line and scan rows deleted locally, failed ones stay for retry, and POs
 * the server reports as modified are resent with an override if the user agrees. View Lines, Start
 * Scanning and Abandon Scans switch screens through AppContext.FormMainReference, and Save to Disk
 * saves state to disk. bSubmitEvenIfModified is the one field shared across calls.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Classes;

namespace CalteZo.AllOrdersMobile.Controls
{
    /// <summary>
    /// Lists the open purchase orders and offers view, scan, save, submit and abandon actions.
    /// </summary>
    public class UserControlPOList : System.Windows.Forms.UserControl
    {
        #region Designer code
        private System.Windows.Forms.Button buttonViewLines;
        private System.Windows.Forms.Button buttonStartScanning;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.Button buttonSubmitScans;
        private System.Windows.Forms.Label labelHeader;
        /// <summary>
        /// Its table style maps to a table named Table, so the PO #, Vendor and Status columns
        /// appear only when the bound table has that name and the OrderID, VendorName and Status
        /// columns. It is public, so code outside this control can set its data source.
        /// </summary>
        public System.Windows.Forms.DataGrid dataGridPOList;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.Button buttonStopScanning;
        private System.Windows.Forms.Button buttonSaveToDisk;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The five buttons are anchored to the bottom in a stack 24 pixels apart, from Save to
        /// Disk at 174 to Abandon Scans at 270. The grid is anchored on all sides, so it takes up
        /// any change in height. Tab order runs grid, Start, View, Submit, Abandon, then Save,
        /// which differs from the on-screen order.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonViewLines = new System.Windows.Forms.Button();
            this.buttonStartScanning = new System.Windows.Forms.Button();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.buttonSubmitScans = new System.Windows.Forms.Button();
            this.labelHeader = new System.Windows.Forms.Label();
            this.dataGridPOList = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.buttonStopScanning = new System.Windows.Forms.Button();
            this.buttonSaveToDisk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonViewLines
            // 
            this.buttonViewLines.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.buttonViewLines.BackColor = System.Drawing.Color.White;
            this.buttonViewLines.Location = new System.Drawing.Point(3, 222);
            this.buttonViewLines.Name = "buttonViewLines";
            this.buttonViewLines.Size = new System.Drawing.Size(234, 20);
            this.buttonViewLines.TabIndex = 2;
            this.buttonViewLines.Text = "View Lines";
            this.buttonViewLines.Click += new System.EventHandler(this.buttonViewLines_Click);
            // 
            // buttonStartScanning
            // 
            this.buttonStartScanning.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.buttonStartScanning.BackColor = System.Drawing.Color.White;
            this.buttonStartScanning.Location = new System.Drawing.Point(3, 198);
            this.buttonStartScanning.Name = "buttonStartScanning";
            this.buttonStartScanning.Size = new System.Drawing.Size(234, 20);
            this.buttonStartScanning.TabIndex = 1;
            this.buttonStartScanning.Text = "Start Scanning";
            this.buttonStartScanning.Click += new System.EventHandler(this.buttonStartScanning_Click);
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "Status";
            this.dataGridTextBoxColumn3.MappingName = "Status";
            // 
            // buttonSubmitScans
            // 
            this.buttonSubmitScans.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.buttonSubmitScans.BackColor = System.Drawing.Color.White;
            this.buttonSubmitScans.Location = new System.Drawing.Point(3, 246);
            this.buttonSubmitScans.Name = "buttonSubmitScans";
            this.buttonSubmitScans.Size = new System.Drawing.Size(234, 20);
            this.buttonSubmitScans.TabIndex = 3;
            this.buttonSubmitScans.Text = "Submit Scans";
            this.buttonSubmitScans.Click += new System.EventHandler(this.buttonSubmitScans_Click);
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.White;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Purchase Order List";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dataGridPOList
            // 
            this.dataGridPOList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridPOList.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(128)), ((byte)(128)));
            this.dataGridPOList.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.dataGridPOList.GridLineColor = System.Drawing.Color.White;
            this.dataGridPOList.HeaderBackColor = System.Drawing.Color.White;
            this.dataGridPOList.Location = new System.Drawing.Point(3, 26);
            this.dataGridPOList.Name = "dataGridPOList";
            this.dataGridPOList.AllowSorting = false;
            this.dataGridPOList.Size = new System.Drawing.Size(234, 144);
            this.dataGridPOList.TabIndex = 0;
            this.dataGridPOList.TableStyles.Add(this.dataGridTableStyle);
            // 
            // dataGridTableStyle
            // 
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            this.dataGridTableStyle.MappingName = "Table";
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "PO #";
            this.dataGridTextBoxColumn1.MappingName = "OrderID";
            this.dataGridTextBoxColumn1.Width = 40;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Vendor";
            this.dataGridTextBoxColumn2.MappingName = "VendorName";
            this.dataGridTextBoxColumn2.Width = 110;
            // 
            // buttonStopScanning
            // 
            this.buttonStopScanning.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.buttonStopScanning.BackColor = System.Drawing.Color.White;
            this.buttonStopScanning.Location = new System.Drawing.Point(3, 270);
            this.buttonStopScanning.Name = "buttonStopScanning";
            this.buttonStopScanning.Size = new System.Drawing.Size(234, 20);
            this.buttonStopScanning.TabIndex = 4;
            this.buttonStopScanning.Text = "Abandon Scans";
            this.buttonStopScanning.Click += new System.EventHandler(this.buttonStopScanning_Click);
            // 
            // buttonSaveToDisk
            // 
            this.buttonSaveToDisk.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.buttonSaveToDisk.BackColor = System.Drawing.Color.White;
            this.buttonSaveToDisk.Location = new System.Drawing.Point(3, 174);
            this.buttonSaveToDisk.Name = "buttonSaveToDisk";
            this.buttonSaveToDisk.Size = new System.Drawing.Size(234, 20);
            this.buttonSaveToDisk.TabIndex = 5;
            this.buttonSaveToDisk.Text = "Save to Disk";
            this.buttonSaveToDisk.Click += new System.EventHandler(this.buttonSaveToDisk_Click);
            // 
            // UserControlPOList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonSaveToDisk);
            this.Controls.Add(this.buttonViewLines);
            this.Controls.Add(this.buttonStartScanning);
            this.Controls.Add(this.buttonSubmitScans);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.dataGridPOList);
            this.Controls.Add(this.buttonStopScanning);
            this.Name = "UserControlPOList";
            this.Size = new System.Drawing.Size(240, 294);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Set only when the user agrees to submit over a PO the server reports as modified. It is
        /// reset after every call, so only the immediate resend carries true.
        /// </summary>
        private bool bSubmitEvenIfModified = false;



        public UserControlPOList()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        private void buttonViewLines_Click(object sender, System.EventArgs e)
        {
            AppContext.FormMainReference.LoadControlPOLineList();
        }

        private void buttonSubmitScans_Click(object sender, System.EventArgs e)
        {
            if (AppContext.DSScanInfo.Scans.Count == 0)
            {
                MessageBox.Show("You have to perform at least one Scan!");
                return;
            }

            // Only OK continues; Cancel leaves the scans and the screen unchanged.
            if (MessageBox.Show("Are you sure?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                // The wait cursor is reset to the default in CallWebService's finally block, so it
                // does not outlast the call.
                Cursor.Current = Cursors.WaitCursor;

                // Clone copies the schema but no rows, so columns can be removed from the copy
                // without touching AppContext.DSScanInfo.Scans.
                DataTable dtSaveScanDetails = AppContext.DSScanInfo.Scans.Clone();
                dtSaveScanDetails.Clear();

                int i;

                foreach (DataRow drScans in AppContext.DSScanInfo.Scans.Rows)
                {
                    dtSaveScanDetails.ImportRow(drScans);
                    // i is the index of the row just imported: after the third import Count is 3
                    // and i is 2.
                    i = dtSaveScanDetails.Rows.Count;
                    i -= 1;
                    // Both sides are typed object, so != compares references, not the stored
                    // values.
                    if (dtSaveScanDetails.Rows[i]["QtyScanned"] != drScans["QtyScanned"])
                    {
                        dtSaveScanDetails.Rows[i]["QtyScanned"] = drScans["QtyScanned"];
                    }
                }

                // Display-only columns are dropped before sending. Each scan row gets its order's
                // LastModified from the header table. Rows whose order is not found keep null
                // there.
                dtSaveScanDetails.Columns.Remove("VendorName");
                dtSaveScanDetails.Columns.Remove("ItemName");
                dtSaveScanDetails.Columns.Remove("BinName");
                dtSaveScanDetails.Columns.Remove("UM");
                dtSaveScanDetails.Columns.Add("OrderLastModified", typeof(System.DateTime));
                foreach (DataRow row in dtSaveScanDetails.Rows)
                {
                    // OrderID is placed unquoted in the filter, so it must be numeric.
                    DataRow [] foundRows = AppContext.DSPurchaseOrderInfo.Tables["Table"].Select(string.Format("OrderID ={0}", row["OrderID"]));
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        row["OrderLastModified"] = foundRows[0]["LastModified"];
                    }
                }
                // Results are handled inside CallWebService, which shows its own messages and
                // deletes the local rows of accepted POs; nothing is returned to this method.
                CallWebService(ref dtSaveScanDetails);

                // Successful submits delete their orders. When none remain, saved disk data is
                // cleared if SavedAction is 0 or more, and the order scan screen is shown.
                if (AppContext.BindingSourceOrders.Count == 0)
                {
                    if (AppContext.Settings.SavedAction >= 0) { 
                        AppContext.ClearDiskData();
                    }
                    AppContext.FormMainReference.LoadControlOrderScan();
                }
                else
                {
                    AppContext.FormMainReference.LoadControlPOList();
                }
            }
        }

        /// <summary>
        /// Sends dt in one SubmitScans call and handles each result in turn. Rows of POs the user
        /// agrees to override are gathered into dtSubmitRecsBack and resent by a recursive call
        /// after the loop. Example: scans for POs 101 and 102 are sent. 101 succeeds and its rows
        /// are deleted, while 102 comes back as PO_IS_MODIFIED. The user answers Yes, and a second
        /// call sends only 102's rows with the flag true.
        /// </summary>
        private void CallWebService(ref DataTable dt)
        {
            POScanRet[] resp;// Results
            // Has the same columns as dt, including OrderLastModified, so rows of dt can be
            // imported unchanged for a resend.
            DataTable dtSubmitRecsBack = dt.Clone();

            try
            {
                 // On a failed call nothing local is deleted, so the same scans can be submitted
                 // again.
                 resp = AppContext.WSProxy.SubmitScans(AppContext.LoginInfo, dt, bSubmitEvenIfModified);
            }
                catch (System.Exception excep)
            {
                MessageBox.Show("Could not save Scans! " + excep.Message);
                Logging.LogException(excep);
                return ;
            }
            finally
            {
                // Runs whether or not the call threw, so the cursor is restored and the override
                // flag never outlives one call.
                Cursor.Current = Cursors.Default;
                if (bSubmitEvenIfModified)  bSubmitEvenIfModified = false;  
            }
            // Each result carries the PO number in PONo, the receive document number in RDNo and
            // the outcome in ErrorMsg.
            foreach (POScanRet res in resp)
            {
                // Success requires ErrorMsg to be exactly empty. A null ErrorMsg is treated as an
                // error.
                if (res.ErrorMsg != string.Empty && res.ErrorMsg == "USER_LOGGED_IN")
                {
                    // The scans of this PO are kept locally, as they are for other errors.
                    MessageBox.Show(AppContext.GetUserLoggedInError());
                }
                else if (res.ErrorMsg != string.Empty && res.ErrorMsg != "PO_IS_MODIFIED")
                {
                    // The PO's orders and scans stay in local data so the user can retry.
                    MessageBox.Show(string.Format("Unable to create Receive Doc for Purchase Order {0}. Error:" +
                                  res.ErrorMsg, res.PONo));                  
                }
                else
                {
                    if (res.ErrorMsg == "PO_IS_MODIFIED")//Ask user what to do
                    {
                        // On Yes, this PO's rows are queued for a resend with the override. On No,
                        // they stay local.
                        if (MessageBox.Show(string.Format("PO {0} is modified in All Orders. Continue submit?", res.PONo), "AO has a newer PO!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                           // The flag was cleared in the finally block above, so after the loop it
                           // is true only if the user answered Yes for at least one PO in this
                           // batch.
                           bSubmitEvenIfModified = true;
                            foreach (DataRow row in dt.Rows)
                            {
                                // The OrderID column must be typed int here, or the cast throws.
                                if ((int)row["OrderID"] == res.PONo)
                                {
                                     // ImportRow copies the row's values into the resend table,
                                     // and dt itself is left unchanged.
                                     dtSubmitRecsBack.ImportRow(row);
                                }
                            }
                        }
                    }
                    else //submit was success
                    {//Drop Orders and Scans 
                        // Header rows, line rows and scans of the submitted PO are all marked
                        // deleted.
                        string strwhere = string.Format("OrderID = {0}", res.PONo.ToString());
                        DataRow[] rows = AppContext.DSPurchaseOrderInfo.Tables["Table"].Select(strwhere);
                        foreach (DataRow row in rows)
                        {
                            row.Delete();
                        }

                        rows = AppContext.DSPurchaseOrderInfo.Tables["Table1"].Select(strwhere);
                        foreach (DataRow row in rows)
                        {
                            row.Delete();
                        }

                        rows = AppContext.DSScanInfo.Scans.Select(strwhere);
                        foreach (DataRow row in rows)
                        {
                            row.Delete();
                        }

                        // Shown once for each accepted PO, after its rows are deleted.
                        MessageBox.Show(string.Format("Receive Doc {0} was created for Purchase Order {1}", res.RDNo, res.PONo));

                    }
                }
            }//foreach

            if (bSubmitEvenIfModified)
            {
                // Only the confirmed POs are resent. The recursive call can prompt again if the
                // server still reports them modified.
                CallWebService(ref dtSubmitRecsBack);
            }
            return;
        }

        private void buttonStopScanning_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Are you sure?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                // Only switches screens. Scan data is not cleared here.
                AppContext.FormMainReference.LoadControlOrderScan();
            }
        }

        private void buttonStartScanning_Click(object sender, System.EventArgs e)
        {
            AppContext.FormMainReference.LoadControlScanItems();
        }

        private void buttonSaveToDisk_Click(object sender, System.EventArgs e)
        {
            AppContext.SaveToDisk(Action.Receive);
        }
    }
}
