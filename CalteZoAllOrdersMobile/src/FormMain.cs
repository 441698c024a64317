/*
 * Hosts the whole app in one form by swapping a single full-screen user control at a time: every
 * LoadControl method clears Controls and adds one view. On load it initializes the SQLite database
 * and then decides between the login screen and restoring a saved session from XML files on disk.
 * The SO and PO list loaders work out a per-order status by comparing line open quantities with
 * the picked or scanned quantities that AppContext reports. Datasets, the order binding source,
 * the current action and the settings are shared through AppContext. The activation handlers move
 * scan screens back to the activity selector and close dialogs from the count view.
 */
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Database;
using System;
using Action = CalteZo.AllOrdersMobile.Classes.Action;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace CalteZo.AllOrdersMobile
{
    public partial class FormMain : Forms.AllOrdersMobileForm
    {
        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PrepareLogin runs only when database setup succeeded; on failure the application is
        /// already exiting.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            if (!InitializeDatabase())
                return;

            PrepareLogin();
        }
        
        #region Initialize	
        /// <summary>
        /// SQLiteDatabase.InitializeDatabase reports an error as a non-empty string and success as
        /// null or empty. On error the database is deleted, the message shown and the application
        /// told to exit. Application.Exit does not stop the caller, so returning false is what
        /// keeps FormMain_Load from going on to PrepareLogin.
        /// </summary>
        private bool InitializeDatabase()
        {
            string s = SQLiteDatabase.InitializeDatabase();
            if (!string.IsNullOrEmpty(s))
            {
                SQLiteDatabase.DeleteDatabase();
                MessageBox.Show(s);
                Application.Exit();
                return false;
            }
            else
                return true;
        }
        #endregion

        #region Pick Items
        /// <summary>
        /// Reuses the single pick-items control held in AppContext instead of creating a new one,
        /// so its state survives screen switches; RefreshScreen updates it after it is shown.
        /// </summary>
        public void LoadControlPickItems()
        {
            Controls.Clear();
            Controls.Add(AppContext.UserControlPickItems);
            AppContext.UserControlPickItems.RefreshScreen();
        }
        #endregion
        
        #region SOList
        /// <summary>
        /// Sets a Status on every order header in BindingSourceOrders and then shows the SO grid.
        /// Status is "Open" when nothing is picked, "Picked" when the summed picked quantity equals
        /// the summed OpenQty, otherwise "Partial". Example: lines with OpenQty 5 and 3 give 8;
        /// picked 0 gives Open, 8 gives Picked, 2 or 10 gives Partial.
        /// </summary>
        public void LoadControlSOList()
        {
            DataView salesOrderView = AppContext.DSSalesOrderInfo.Tables["Table1"].DefaultView;

            // The Status column is added to the header table only once, so repeated calls keep
            // reusing it.
            if (!AppContext.DSSalesOrderInfo.Tables["Table"].Columns.Contains("Status"))
                AppContext.DSSalesOrderInfo.Tables["Table"].Columns.Add("Status", typeof(string));

            foreach (DataRowView drSalesOrder in AppContext.BindingSourceOrders.List)
            {
                double dPicked = 0;
                double dOrder = 0;
                // The line table's shared DefaultView is re-filtered per order and stays filtered
                // to the last order after the loop.
                salesOrderView.RowFilter = string.Format("OrderID = {0}", drSalesOrder["OrderID"].ToString());
                foreach (DataRowView drSalesOrderLine in salesOrderView)
                {
                    // Picked quantity is looked up per line by OrderID and LineNo and summed
                    // across the order's lines.
                    dPicked = dPicked + AppContext.GetPickedQuantity(string.Format("OrderID = {0} and LineNo = {1}", drSalesOrder["OrderID"].ToString(), drSalesOrderLine["LineNo"].ToString()));
                    dOrder = dOrder + double.Parse(drSalesOrderLine["OpenQty"].ToString());
                }
                if (dPicked == 0)
                    drSalesOrder["Status"] = "Open";
                else
                {
                    if (dPicked == dOrder)
                        drSalesOrder["Status"] = "Picked";
                    else
                        drSalesOrder["Status"] = "Partial";
                }
            }
			
            Controls.Clear();
            Controls.UserControlSOList UCSOList = new Controls.UserControlSOList()
            {
                Dock = DockStyle.Fill
            };
            Controls.Add(UCSOList);
            // Binding the grid to the shared binding source lets the row selected here become
            // BindingSourceOrders.Current, which LoadControlSOLineList reads.
            UCSOList.dataGridSOList.DataSource = AppContext.BindingSourceOrders;
        }
        #endregion
		
        #region OrderScan
        public void LoadControlOrderScan()
        {
            Controls.Clear();
            Controls.UserControlOrderScan UCOScan = new Controls.UserControlOrderScan()
            {
                Dock = DockStyle.Fill
            };
            // The header text holds a {0} placeholder; Ship fills it with "SOs" and every other
            // action with "POs".
            if (AppContext.CurrentAction == Action.Ship)
                UCOScan.labelHeader.Text = string.Format(UCOScan.labelHeader.Text, "SOs");
            else
                UCOScan.labelHeader.Text = string.Format(UCOScan.labelHeader.Text, "POs");

            Controls.Add(UCOScan);
        }
        #endregion
		
        #region SOLineList
        /// <summary>
        /// Requires a current order in BindingSourceOrders. The shared line view is filtered to
        /// that order, each line's Picked column is filled from the pick data, and the grid is
        /// bound to the filtered view.
        /// </summary>
        public void LoadControlSOLineList()
        {
            Controls.Clear();
            Controls.UserControlSOLineList UCSOLineList = new Controls.UserControlSOLineList()
            {
                Dock = DockStyle.Fill
            };
            Controls.Add(UCSOLineList);

            DataRowView selectedOrder = AppContext.BindingSourceOrders.Current as DataRowView;
            DataView soLineView = AppContext.DSSalesOrderInfo.Tables["Table1"].DefaultView;

            soLineView.RowFilter = string.Format("OrderID = {0}", selectedOrder["OrderID"].ToString());

            foreach (DataRowView drSOLine in soLineView)
                drSOLine["Picked"] = AppContext.GetPickedQuantity(string.Format("OrderID = {0} and LineNo = {1}", drSOLine["OrderID"].ToString(), drSOLine["LineNo"].ToString()));

            UCSOLineList.dataGridSOLineList.DataSource = soLineView;
        }
        #endregion
		
        #region Activity Selector
        internal void LoadControlActivitySelector()
        {
            Controls.UserControlActivitySelector UCActivitySelector = new Controls.UserControlActivitySelector()
            {
                Dock = DockStyle.Fill
            };
            Controls.Clear();
            Controls.Add(UCActivitySelector);

            // Permissions are applied after the selector is added to the form.
            UCActivitySelector.ApplyPermissions();
        }
        #endregion
		
        #region POList
        /// <summary>
        /// Mirrors LoadControlSOList for purchase orders, comparing scanned against open
        /// quantities. Status is "Open" at zero scanned, "Received" when totals match, otherwise
        /// "Partial".
        /// </summary>
        internal void LoadControlPOList()
        {
            DataView purchaseOrderView = AppContext.DSPurchaseOrderInfo.Tables["Table1"].DefaultView;

            // Adds the Status column to the PO header table only when it is not already there.
            if (!AppContext.DSPurchaseOrderInfo.Tables["Table"].Columns.Contains("Status"))
                AppContext.DSPurchaseOrderInfo.Tables["Table"].Columns.Add("Status", typeof(string));

            foreach (DataRowView drPurchaseOrder in AppContext.BindingSourceOrders.List)
            {
                double dScanned = 0;
                double dOrder = 0;
                purchaseOrderView.RowFilter = string.Format("OrderID = {0}", drPurchaseOrder["OrderID"].ToString());
                foreach (DataRowView drPurchaseOrderLine in purchaseOrderView)
                {
                    dScanned = dScanned + AppContext.GetScannedQuantity(string.Format("OrderID = {0} and LineNo = {1}", drPurchaseOrder["OrderID"].ToString(), drPurchaseOrderLine["LineNo"].ToString()));
                    dOrder = dOrder + double.Parse(drPurchaseOrderLine["OpenQty"].ToString());
                }
                if (dScanned == 0)
                    drPurchaseOrder["Status"] = "Open";
                else
                {
                    if (dScanned == dOrder)
                        drPurchaseOrder["Status"] = "Received";
                    else
                        drPurchaseOrder["Status"] = "Partial";
                }
            }

            Controls.Clear();
            Controls.UserControlPOList UCPOList = new Controls.UserControlPOList()
            {
                Dock = DockStyle.Fill
            };
            Controls.Add(UCPOList);
            UCPOList.dataGridPOList.DataSource = AppContext.BindingSourceOrders;
        }
        #endregion
		
        #region POScanItems
        internal void LoadControlScanItems()
        {
            Controls.UserControlScanItems UCScanItems = new Controls.UserControlScanItems()
            {
                Dock = DockStyle.Fill
            };
            Controls.Clear();
            Controls.Add(UCScanItems);
        }
        #endregion
		
        #region POLineList
        /// <summary>
        /// Requires a current order in BindingSourceOrders. The PO line view is filtered to it,
        /// each line's Scanned column is filled, and the grid is bound to the filtered view.
        /// </summary>
        internal void LoadControlPOLineList()
        {
            Controls.Clear();
            Controls.UserControlPOLineList UCPOLineList = new Controls.UserControlPOLineList()
            {
                Dock = DockStyle.Fill
            };
            Controls.Add(UCPOLineList);

            DataRowView selectedOrder = AppContext.BindingSourceOrders.Current as DataRowView;
            DataView poLineView = AppContext.DSPurchaseOrderInfo.Tables["Table1"].DefaultView;

            poLineView.RowFilter = string.Format("OrderID = {0}", selectedOrder["OrderID"].ToString());

            foreach (DataRowView drPOLine in poLineView)
                drPOLine["Scanned"] = AppContext.GetScannedQuantity(string.Format("OrderID = {0} and LineNo = {1}", drPOLine["OrderID"].ToString(), drPOLine["LineNo"].ToString()));

            UCPOLineList.dataGridPOLineList.DataSource = poLineView;
        }
        #endregion

        #region CountScan
        internal void LoadControlCountScan()
        {
            Controls.Clear();
            Controls.UserControlCountScan UCScan = new Controls.UserControlCountScan()
            {
                Dock = DockStyle.Fill
            };
            Controls.Add(UCScan);
        }
        #endregion
		
        #region CountView
        /// <summary>
        /// Kept as a field, unlike the other screens, so FormMain_Activated can reach the count
        /// view and close its dialogs; it stays null until the count view is first loaded.
        /// </summary>
        Controls.UserControlCountView userControlCountView;
        internal void LoadControlCountView()
        {
            // Wait cursor covers LoadData, which runs before the control is added to the form.
            Cursor.Current = Cursors.WaitCursor;
            Controls.Clear();
            userControlCountView= new Controls.UserControlCountView()
            {
                Dock = DockStyle.Fill
            };
            userControlCountView.LoadData();
            Controls.Add(userControlCountView);
            Cursor.Current = Cursors.Default;
        }
        #endregion
		
        #region LogIn
        /// <summary>
        /// Pre-fills URL, user name and password from the saved settings.
        /// </summary>
        internal void LoadControlLogIn()
        {
            Controls.Clear();
            Controls.UserControlLogIn UCLogin = new Controls.UserControlLogIn()
            {
                Dock = DockStyle.Fill
            };
            UCLogin.textBoxWebServiceUrl.Text = AppContext.Settings.WebServiceUrl;
            UCLogin.textBoxUserName.Text = AppContext.Settings.UserName;
            UCLogin.textBoxPassword.Text = AppContext.Settings.Password;
            Controls.Add(UCLogin);
            // Called after the control is added to the form.
            UCLogin.ChangePictureBoxSizeMode();
        }

        /// <summary>
        /// A SavedAction of -1 means no saved session, so login is shown directly. Otherwise the
        /// saved data is loaded, and the user picks Yes to log in and upload, No to open the
        /// restored list offline, or Cancel to dispose the form. The action text is used only in
        /// the prompt and stays empty for unknown values.
        /// </summary>
        internal void PrepareLogin()
        {
            string action = "";
            switch (AppContext.Settings.SavedAction)
            {
                case (short)Action.Receive:
                    action = "Receiving";
                    break;
                case (short)Action.Ship:
                    action = "Shipping";
                    break;
                case (short)Action.Count:
                    action = "Count";
                    break;
            }
            if (AppContext.Settings.SavedAction == -1)
                LoadControlLogIn();
            else
            {
                // LoadFromDisk resets SavedAction to -1 whenever it returns false, so a failed
                // restore falls back to login.
                if (LoadFromDisk(AppContext.Settings.SavedAction))
                {
                    DialogResult dialogResult = MessageBox.Show("Saved data found!" + Environment.NewLine +
                                                                "Type - " + action + Environment.NewLine +
                                                                "User - " + AppContext.Settings.UserName + Environment.NewLine +
                                                                "Login to upload ?", "AllOrders Mobile", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dialogResult == DialogResult.Yes)
                        LoadControlLogIn();
                    else if (dialogResult == DialogResult.No)
                    {
                        // Opens the list view matching the restored action, which LoadFromDisk has
                        // also set as CurrentAction.
                        switch (AppContext.Settings.SavedAction)
                        {
                            case (short)Action.Ship:
                                LoadControlSOList();
                                break;
                            case (short)Action.Receive:
                                LoadControlPOList();
                                break;
                            case (short)Action.Count:
                                LoadControlCountView();
                                break;
                        }
                    }
                    else
                        Dispose();
                }
                else
                    LoadControlLogIn();
            }
        }

        #region SaveSettings
        /// <summary>
        /// Reads the saved session from a SavedData folder beside the executable. For each action
        /// it loads an order-info dataset and the matching pick, scan or count dataset, each as
        /// schema then data. Both go into AppContext only after all four reads succeed, so a failed
        /// read leaves the existing data in place. Any exception is logged, clears SavedAction and
        /// returns false.
        /// </summary>
        private bool LoadFromDisk(short CurAction)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                DataSet localDataSet = new DataSet();

                // CodeBase is a URI, so it is turned into a local file path before taking its
                // directory.
                string DirectoryName = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + "\\SavedData";

                if (CurAction == (short)Action.Ship)
                {
                    // The schema is read before the data so that column types come from the xsd.
                    localDataSet.ReadXmlSchema(DirectoryName + "\\ShippingInfoSchema.xsd");
                    localDataSet.ReadXml(DirectoryName + "\\ShippingInfo.xml");

                    DataSetPickInfo dataSetPickInfoLocal = new DataSetPickInfo();
                    dataSetPickInfoLocal.ReadXmlSchema(DirectoryName + "\\PickedSchema.xsd");
                    dataSetPickInfoLocal.ReadXml(DirectoryName + "\\Picked.xml");

                    AppContext.DSPickInfo = dataSetPickInfoLocal;
                    AppContext.DSSalesOrderInfo = localDataSet;
                    AppContext.CurrentAction = Action.Ship;
                    return true;
                }
                else if (CurAction == (short)Action.Receive)
                {
                    localDataSet.ReadXmlSchema(DirectoryName + "\\ReceiveInfoSchema.xsd");
                    localDataSet.ReadXml(DirectoryName + "\\ReceiveInfo.xml");

                    DataSetScanInfo dataSetScanInfoLocal = new DataSetScanInfo();
                    dataSetScanInfoLocal.ReadXmlSchema(DirectoryName + "\\ReceivedSchema.xsd");
                    dataSetScanInfoLocal.ReadXml(DirectoryName + "\\Received.xml");

                    AppContext.DSScanInfo = dataSetScanInfoLocal;
                    AppContext.DSPurchaseOrderInfo = localDataSet;
                    AppContext.CurrentAction = Action.Receive;
                    return true;
                }
                else if (CurAction == (short)Action.Count)
                {
                    localDataSet.ReadXmlSchema(DirectoryName + "\\CountInfoSchema.xsd");
                    localDataSet.ReadXml(DirectoryName + "\\CountInfo.xml");

                    DataSetCountInfo dataSetCountInfoLocal = new DataSetCountInfo();
                    dataSetCountInfoLocal.ReadXmlSchema(DirectoryName + "\\CountedSchema.xsd");
                    dataSetCountInfoLocal.ReadXml(DirectoryName + "\\Counted.xml");

                    // The Difference column is removed from the count line table before the
                    // dataset goes into AppContext.
                    localDataSet.Tables["Table1"].Columns.Remove("Difference");

                    AppContext.DSCounts = dataSetCountInfoLocal;
                    AppContext.DSCountInfo = localDataSet;
                    AppContext.CurrentAction = Action.Count;                    
                    return true;
                }
                else
                {
                    // An unrecognized saved action is treated like no saved session and cleared.
                    AppContext.Settings.SavedAction = -1;
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppContext.Settings.SavedAction = -1;
                Logging.LogException(ex);
                return false;
            }
            finally
            {
                // Restores the cursor on every path, including after exceptions.
                Cursor.Current = Cursors.Default;
            }

            #endregion
        }

        #endregion

        #region Events
        /// <summary>
        /// When the form loses activation while an order scan or count scan screen is showing, it
        /// reactivates itself and returns to the activity selector. The login screen and all other
        /// screens are left unchanged.
        /// </summary>
        private void FormMain_Deactivate(object sender, EventArgs e)
        {
            if (Controls.Count > 0)
            {
                if (Controls[0] is Controls.UserControlLogIn)
                {
                }
                else if (Controls[0] is Controls.UserControlOrderScan || Controls[0] is Controls.UserControlCountScan)
                {
                    this.Activate();
                    AppContext.FormMainReference.LoadControlActivitySelector();
                }
            }
        }

        /// <summary>
        /// When the form regains activation while the count view is showing, any dialog forms that
        /// view opened are closed.
        /// </summary>
        private void FormMain_Activated(object sender, EventArgs e)
        {
            if (Controls.Count > 0)
            {
                // Checks only the first control, because each loader leaves exactly one control on
                // the form.
                if (Controls[0] is Controls.UserControlCountView)
                {
                    if (userControlCountView != null)
                    {
                        userControlCountView.CloseDialogForms();
                    }
                }
            }
        }
        #endregion
    }
}
