/*
 * Turns typed order numbers into loaded order data for the current activity. The Go handler first
 * checks that every comma-separated part parses as an integer. It then asks the web service for
 * sales orders when AppContext.CurrentAction is Ship and for purchase orders otherwise, passing
 * the stored LoginInfo and the raw text. A found set replaces the shared order data, starts a
 * fresh pick or scan set, and opens the matching order list.
 */
namespace CalteZo.AllOrdersMobile.Controls
{
    using System;
    using AppContext = CalteZo.AllOrdersMobile.AppContext;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data;
    using Classes;
    using Action = CalteZo.AllOrdersMobile.Classes.Action;

    /// <summary>
    /// Entry screen: one or more typed order numbers, separated by commas, load those sales or
    /// purchase orders from the web service, then the order list is shown.
    /// </summary>
    public class UserControlOrderScan : UserControl
    {
        #region Data

        private IContainer components = null;
        private System.Windows.Forms.Button buttonChangeActivity;
        private System.Windows.Forms.TextBox textBoxOrder;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Button buttonGo;

        #endregion

        public UserControlOrderScan()
        {
            this.InitializeComponent();
            textBoxOrder.Focus();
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
            this.buttonChangeActivity = new System.Windows.Forms.Button();
            this.textBoxOrder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonGo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonChangeActivity
            // 
            this.buttonChangeActivity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChangeActivity.BackColor = System.Drawing.Color.White;
            this.buttonChangeActivity.Location = new System.Drawing.Point(3, 247);
            this.buttonChangeActivity.Name = "buttonChangeActivity";
            this.buttonChangeActivity.Size = new System.Drawing.Size(234, 20);
            this.buttonChangeActivity.TabIndex = 1;
            this.buttonChangeActivity.Text = "Change Activity";
            this.buttonChangeActivity.Click += new System.EventHandler(this.buttonChangeActivity_Click);
            // 
            // textBoxOrder
            // 
            this.textBoxOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOrder.Location = new System.Drawing.Point(68, 79);
            this.textBoxOrder.Name = "textBoxOrder";
            this.textBoxOrder.Size = new System.Drawing.Size(169, 21);
            this.textBoxOrder.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 20);
            this.label1.Text = "Order #: ";
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.White;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Type your {0}";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.BackColor = System.Drawing.Color.White;
            this.buttonReset.Location = new System.Drawing.Point(122, 273);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(115, 20);
            this.buttonReset.TabIndex = 3;
            this.buttonReset.Text = "Reset";
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonGo
            // 
            this.buttonGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonGo.BackColor = System.Drawing.Color.White;
            this.buttonGo.Location = new System.Drawing.Point(3, 273);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new System.Drawing.Size(115, 20);
            this.buttonGo.TabIndex = 2;
            this.buttonGo.Text = "Go";
            this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
            // 
            // UserControlOrderScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonChangeActivity);
            this.Controls.Add(this.textBoxOrder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonGo);
            this.Name = "UserControlOrderScan";
            this.Size = new System.Drawing.Size(240, 294);
            this.ResumeLayout(false);

        }

        #region Methods
        private void buttonChangeActivity_Click(object sender, EventArgs e) {
            // Goes back to the activity selector without reading the typed numbers.
            AppContext.FormMainReference.LoadControlActivitySelector();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            textBoxOrder.Text = string.Empty;
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            bool isNAN = false;
            // Every comma-separated part must parse, so empty text, "12a" or "12,,13" is not a
            // number; the box is cleared and the service is not called.
            try
            {
                // int.Parse accepts surrounding spaces and a sign, so "12, 13" and "-5" pass,
                // while "99999999999" overflows and counts as not a number. The parsed values
                // serve only this check; the text itself is what gets sent.
                foreach (string orderNo in textBoxOrder.Text.Split(','))
                    int.Parse(orderNo);
            }
            catch
            {
                isNAN = true;
            }
            if (isNAN)
            {
                MessageBox.Show("Order # is not a valid!");
                textBoxOrder.Text = string.Empty;
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataSet dsOrderInfo;
                // Any action other than Ship, not only Receive, takes the purchase order call.
                if (AppContext.CurrentAction == Action.Ship)
                    dsOrderInfo = AppContext.WSProxy.GetSalesOrderInfo(AppContext.LoginInfo, textBoxOrder.Text);
                else
                    dsOrderInfo = AppContext.WSProxy.GetPurchaseOrderInfo(AppContext.LoginInfo, textBoxOrder.Text);
                // A null set is the only not-found case handled here; an empty but non-null set
                // goes on to the list screens.
                if (dsOrderInfo == null)
                {
                    MessageBox.Show("Order not found or is closed!");
                    textBoxOrder.Text = string.Empty;
                    return;
                }
                // New orders start with no picks or scans, so nothing of an earlier set is
                // submitted with them.
                if (AppContext.CurrentAction == Action.Ship)
                {
                    // Ship resets only the pick set and the sales orders, leaving the purchase
                    // order data and scan set as they were; the other branch does the reverse.
                    AppContext.DSPickInfo = new DataSetPickInfo();
                    AppContext.DSSalesOrderInfo = dsOrderInfo;
                    AppContext.FormMainReference.LoadControlSOList();
                }
                else
                {
                    AppContext.DSScanInfo = new DataSetScanInfo();
                    AppContext.DSPurchaseOrderInfo = dsOrderInfo;
                    AppContext.FormMainReference.LoadControlPOList();
                }
            }
            catch (Exception ex)
            {
                // Service errors are shown and logged; the typed numbers stay in the box so the
                // user can retry.
                MessageBox.Show("Could not load Orders! " + ex.Message);
                Logging.LogException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
    }
}
