/*
 * Shows sales orders from a table named "Table" in a grid and offers buttons that switch screens
 * through AppContext.FormMainReference, save to disk, or submit picks. Submitting copies
 * AppContext.DSPickInfo.Picks into a separate table, strips display columns, adds each order's
 * LastModified, and hands it to CallWebService. CallWebService reads one result per SO. On success
 * it deletes that SO's header, line and pick rows locally. SO_IS_MODIFIED asks the user and
 * resends the confirmed SOs with an override flag, and any other error leaves the data in place.
 * Afterwards the screen goes to order scan if no orders remain, else the list reloads.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using CalteZo.AllOrdersMobile.AOWebServicesReference;
using CalteZo.AllOrdersMobile.Classes;

namespace CalteZo.AllOrdersMobile.Controls
{
    /// <summary>
    /// Lists the open sales orders and offers view, pick, save, submit and abandon actions.
    /// </summary>
    public class UserControlSOList : System.Windows.Forms.UserControl
    {
        #region Designer code
        private System.Windows.Forms.Button buttonViewLines;
        private System.Windows.Forms.Button buttonStartPicking;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.Button buttonSubmitPicks;
        private System.Windows.Forms.Label labelHeader;
        public System.Windows.Forms.DataGrid dataGridSOList;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.Button buttonStopPicking;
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
        /// The table style and its three columns only take effect when the bound list is named
        /// "Table", and they show OrderID, CustomerName and Status.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonViewLines = new System.Windows.Forms.Button();
            this.buttonStartPicking = new System.Windows.Forms.Button();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.buttonSubmitPicks = new System.Windows.Forms.Button();
            this.labelHeader = new System.Windows.Forms.Label();
            this.dataGridSOList = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.buttonStopPicking = new System.Windows.Forms.Button();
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
            // buttonStartPicking
            // 
            this.buttonStartPicking.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.buttonStartPicking.BackColor = System.Drawing.Color.White;
            this.buttonStartPicking.Location = new System.Drawing.Point(3, 198);
            this.buttonStartPicking.Name = "buttonStartPicking";
            this.buttonStartPicking.Size = new System.Drawing.Size(234, 20);
            this.buttonStartPicking.TabIndex = 1;
            this.buttonStartPicking.Text = "Start Picking";
            this.buttonStartPicking.Click += new System.EventHandler(this.buttonStartPicking_Click);
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "Status";
            this.dataGridTextBoxColumn3.MappingName = "Status";
            // 
            // buttonSubmitPicks
            // 
            this.buttonSubmitPicks.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.buttonSubmitPicks.BackColor = System.Drawing.Color.White;
            this.buttonSubmitPicks.Location = new System.Drawing.Point(3, 246);
            this.buttonSubmitPicks.Name = "buttonSubmitPicks";
            this.buttonSubmitPicks.Size = new System.Drawing.Size(234, 20);
            this.buttonSubmitPicks.TabIndex = 3;
            this.buttonSubmitPicks.Text = "Submit Picks";
            this.buttonSubmitPicks.Click += new System.EventHandler(this.buttonSubmitPicks_Click);
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.White;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Sales Order List";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dataGridSOList
            // 
            this.dataGridSOList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridSOList.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(128)), ((byte)(128)));
            this.dataGridSOList.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.dataGridSOList.GridLineColor = System.Drawing.Color.White;
            this.dataGridSOList.HeaderBackColor = System.Drawing.Color.White;
            this.dataGridSOList.Location = new System.Drawing.Point(3, 26);
            this.dataGridSOList.Name = "dataGridSOList";
            this.dataGridSOList.AllowSorting = false;
            this.dataGridSOList.Size = new System.Drawing.Size(234, 144);
            this.dataGridSOList.TabIndex = 0;
            this.dataGridSOList.TableStyles.Add(this.dataGridTableStyle);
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
            this.dataGridTextBoxColumn1.HeaderText = "SO #";
            this.dataGridTextBoxColumn1.MappingName = "OrderID";
            this.dataGridTextBoxColumn1.Width = 40;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Customer";
            this.dataGridTextBoxColumn2.MappingName = "CustomerName";
            this.dataGridTextBoxColumn2.Width = 110;
            // 
            // buttonStopPicking
            // 
            this.buttonStopPicking.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.buttonStopPicking.BackColor = System.Drawing.Color.White;
            this.buttonStopPicking.Location = new System.Drawing.Point(3, 270);
            this.buttonStopPicking.Name = "buttonStopPicking";
            this.buttonStopPicking.Size = new System.Drawing.Size(234, 20);
            this.buttonStopPicking.TabIndex = 4;
            this.buttonStopPicking.Text = "Abandon Picks";
            this.buttonStopPicking.Click += new System.EventHandler(this.buttonStopPicking_Click);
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
            // UserControlSOList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonSaveToDisk);
            this.Controls.Add(this.buttonViewLines);
            this.Controls.Add(this.buttonStartPicking);
            this.Controls.Add(this.buttonSubmitPicks);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.dataGridSOList);
            this.Controls.Add(this.buttonStopPicking);
            this.Name = "UserControlSOList";
            this.Size = new System.Drawing.Size(240, 294);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Set only when the user agrees to submit over an SO the server reports as modified. It is
        /// reset after every call, so only the immediate resend carries true.
        /// </summary>
        private bool bSubmitEvenIfModified = false;



        public UserControlSOList()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Switches to the line list screen and passes no selection from this grid.
        /// </summary>
        private void buttonViewLines_Click(object sender, System.EventArgs e)
        {
            AppContext.FormMainReference.LoadControlSOLineList();
        }

        private void buttonSubmitPicks_Click(object sender, System.EventArgs e)
        {
            // With no picks the method stops before any confirmation or service call.
            if (AppContext.DSPickInfo.Picks.Count == 0)
            {
                MessageBox.Show("You have to perform at least one Pick!");
                return;
            }

            if (MessageBox.Show("Are you sure?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                // Clone copies only the schema, so the copy starts with no rows and has the same
                // columns as Picks.
                DataTable dtSavePickDetails = AppContext.DSPickInfo.Picks.Clone();
                dtSavePickDetails.Clear();

                int i;

                // Rows are imported into the copy so that the column removals and the added column
                // below change only the copy and leave DSPickInfo.Picks intact for display and
                // retries.
                foreach (DataRow drPicks in AppContext.DSPickInfo.Picks.Rows)
                {
                    dtSavePickDetails.ImportRow(drPicks);
                    i = dtSavePickDetails.Rows.Count;
                    i -= 1;
                    if (dtSavePickDetails.Rows[i]["QtyPicked"] != drPicks["QtyPicked"])
                    {
                        dtSavePickDetails.Rows[i]["QtyPicked"] = drPicks["QtyPicked"];
                    }
                }

                // Display-only columns are dropped before sending. Each pick row gets its order's
                // LastModified from the header table. Rows whose order is not found keep null
                // there.
                dtSavePickDetails.Columns.Remove("CustomerName");
                dtSavePickDetails.Columns.Remove("ItemName");
                dtSavePickDetails.Columns.Remove("BinName");
                dtSavePickDetails.Columns.Remove("UM");
                dtSavePickDetails.Columns.Add("OrderLastModified", typeof(System.DateTime));
                foreach (DataRow row in dtSavePickDetails.Rows)
                {
                    // The filter is built by text, e.g. OrderID 1042 gives "OrderID =1042". When
                    // several header rows match, only the first one's LastModified is used.
                    DataRow [] foundRows = AppContext.DSSalesOrderInfo.Tables["Table"].Select(string.Format("OrderID ={0}", row["OrderID"]));
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        row["OrderLastModified"] = foundRows[0]["LastModified"];
                    }
                }
                CallWebService(ref dtSavePickDetails);

                // Successful SOs were deleted by CallWebService. If none remain, saved disk data
                // is cleared when SavedAction is 0 or above, and the order scan screen opens.
                // Otherwise the list is rebuilt to drop the submitted orders.
                if (AppContext.BindingSourceOrders.Count == 0)
                {
                    if (AppContext.Settings.SavedAction >= 0) { 
                        AppContext.ClearDiskData();
                    }
                    AppContext.FormMainReference.LoadControlOrderScan();
                }
                else
                {
                    AppContext.FormMainReference.LoadControlSOList();
                }
            }
        }

        /// <summary>
        /// Sends dt in one call, then walks the per-SO results. SOs the user confirms to override
        /// are collected into a second table and sent by a recursive call, so each round carries
        /// only those SOs.
        /// </summary>
        private void CallWebService(ref DataTable dt)
        {
            SOPickRet[] resp;// Results
            // Same schema as dt. It collects rows of the SOs the user agrees to force, to be sent
            // in the next round.
            DataTable dtSubmitRecsBack = dt.Clone();

            try
            {
                 // On a failed call nothing local is deleted, so the same picks can be submitted
                 // again.
                 resp = AppContext.WSProxy.SubmitPicks(AppContext.LoginInfo, dt, bSubmitEvenIfModified);
            }
                catch (System.Exception excep)
            {
                MessageBox.Show("Could not save Picks! " + excep.Message);
                Logging.LogException(excep);
                return ;
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor never stays after the call.
                Cursor.Current = Cursors.Default;
                if (bSubmitEvenIfModified)  bSubmitEvenIfModified = false;  
            }
            foreach (SOPickRet res in resp)
            {
                // USER_LOGGED_IN is tested first because it is neither a success nor a modified
                // SO. Only the login message is shown and no rows change.
                if (res.ErrorMsg != string.Empty && res.ErrorMsg == "USER_LOGGED_IN")
                {
                    MessageBox.Show(AppContext.GetUserLoggedInError());
                }
                else if (res.ErrorMsg != string.Empty && res.ErrorMsg != "SO_IS_MODIFIED")
                {
                    // The SO's orders and picks stay in local data so the user can retry.
                    MessageBox.Show(string.Format("Unable to create Ship Doc for Sales Order {0}. Error:" +
                                  res.ErrorMsg, res.SONo));                  
                }
                else
                {
                    if (res.ErrorMsg == "SO_IS_MODIFIED")//Ask user what to do
                    {
                        // On Yes, this SO's rows are queued for a resend with the override. On No,
                        // they stay local.
                        if (MessageBox.Show(string.Format("SO {0} is modified in All Orders. Continue submit?", res.SONo), "AO has a newer SO!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                           bSubmitEvenIfModified = true;
                            foreach (DataRow row in dt.Rows)
                            {
                                // The cast needs OrderID to hold an int, and a different type
                                // throws InvalidCastException here. Every row of the confirmed SO
                                // is copied, not just one.
                                if ((int)row["OrderID"] == res.SONo)
                                {
                                     dtSubmitRecsBack.ImportRow(row);
                                }
                            }
                        }
                    }
                    else //submit was success
                    {//Drop Orders and Picks 
                        // Header rows, line rows and picks of the submitted SO are all marked
                        // deleted.
                        string strwhere = string.Format("OrderID = {0}", res.SONo.ToString());
                        // "Table" holds order headers and "Table1" holds order lines, and both are
                        // filtered by the same OrderID expression.
                        DataRow[] rows = AppContext.DSSalesOrderInfo.Tables["Table"].Select(strwhere);
                        foreach (DataRow row in rows)
                        {
                            row.Delete();
                        }

                        rows = AppContext.DSSalesOrderInfo.Tables["Table1"].Select(strwhere);
                        foreach (DataRow row in rows)
                        {
                            row.Delete();
                        }

                        rows = AppContext.DSPickInfo.Picks.Select(strwhere);
                        foreach (DataRow row in rows)
                        {
                            row.Delete();
                        }

                        MessageBox.Show(string.Format("Ship Doc {0} was created for Sales Order {1}", res.SDNo, res.SONo));

                    }
                }
            }//foreach

            // The flag is true here only if the user answered Yes for at least one SO in this
            // round. The recursive call's finally resets it, which ends the recursion unless the
            // user confirms again.
            if (bSubmitEvenIfModified)
            {
                // Only the confirmed SOs are resent. The recursive call can prompt again if the
                // server still reports them modified.
                CallWebService(ref dtSubmitRecsBack);
            }
            return;
        }

        private void buttonStopPicking_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Are you sure?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                // Only switches screens. Pick data is not cleared here.
                AppContext.FormMainReference.LoadControlOrderScan();
            }
        }

        private void buttonStartPicking_Click(object sender, System.EventArgs e)
        {
            AppContext.FormMainReference.LoadControlPickItems();
        }

        /// <summary>
        /// Writes the current data to disk tagged with Action.Ship, without submitting anything or
        /// changing screens.
        /// </summary>
        private void buttonSaveToDisk_Click(object sender, System.EventArgs e)
        {
            AppContext.SaveToDisk(Action.Ship);
        }
    }
}
