/*
 * Shows one pick row for editing and writes the entered quantity back into that row. The caller
 * passes a DataRowView. The Load handler fills the labels from the row and from AppContext
 * lookups. To do that it filters the shared bins and items binding sources, which gives the bin's
 * location and the item's lot/serial flag. The OK handler checks the typed quantity and then does
 * one of two things: a zero deletes the row, and any other value is checked against bin stock
 * before it is stored. It then closes with OK. Cancel closes without touching the row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CalteZo.AllOrdersMobile.Forms {
    /// <summary>
    /// Callers read DialogResult for the outcome: OK means the row was updated or deleted, and
    /// Cancel means it was left as it was.
    /// </summary>
    public class FormEditPick : AllOrdersMobileForm{

        #region Private Fields

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelBinCaption;
        private System.Windows.Forms.Label labelBin;
        private System.Windows.Forms.Label labelLotSer;
        private System.Windows.Forms.Label labelLotSerCaption;
        private System.Windows.Forms.Label labelAvailable;
        private System.Windows.Forms.Label labelAvailableCaption;
        private System.Windows.Forms.Label labelRequired;
        private System.Windows.Forms.Label labelRequiredCaption;
        private System.Windows.Forms.Label labelPickedCaption;
        private System.Windows.Forms.TextBox textBoxPickQty;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.Label labelLocationCaption;
        private System.Windows.Forms.Label labelCustomer;
        private System.Windows.Forms.Label labelCustomerCaption;
        private System.Windows.Forms.Label labelUM;
        private System.Windows.Forms.Label labelOrderNo;
        private System.Windows.Forms.Label labelOrderNoCaption;
        private System.Windows.Forms.Label labelLineNo;
        private System.Windows.Forms.Label labelLineNoCaption;
        private System.Windows.Forms.Label labelItem;
        private System.Windows.Forms.Label labelItemCaption;
        /// <summary>
        /// The pick being edited. Load and OK read its ItemID, BinID, LotSer, OrderID, LineNo and
        /// QtyPicked columns. OK either writes QtyPicked or deletes the row.
        /// </summary>
        private System.Data.DataRowView currentPick;

        #endregion Private Fields

        #region Private Constructors

        /// <summary>
        /// Reached only through the public constructor, so the form always has a row.
        /// </summary>
        private FormEditPick() {
            InitializeComponent();
        }

        #endregion Private Constructors

        #region Public Constructors

        /// <summary>
        /// The row is edited in place, so its table sees every change made here.
        /// </summary>
        public FormEditPick(DataRowView currentPick):this() {
            // A null row is stored as given and makes the Load handler throw at its first column
            // read.
            this.currentPick = currentPick;
        }

        #endregion Public Constructors

        #region Private Event Handling

        /// <summary>
        /// Checks run in order: empty, then unparsable, then negative. Each failure shows a message
        /// and returns with the row unchanged and the form still open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            // Only an empty box is caught here; spaces fall through to the parse and are reported
            // as invalid.
            if (this.textBoxPickQty.Text == string.Empty) {
                MessageBox.Show("Pick Qty. is required!");
                return;
            } else {
                double pickedQty;
                try {
                    // Locale-dependent parse; a negative entry is refused as invalid below.
                    pickedQty = Double.Parse(this.textBoxPickQty.Text);
                } catch {
                    MessageBox.Show("Pick Qty. is invalid!");
                    return;
                }
                // Example: "-2" parses to -2 and is stopped here, while "abc" was already stopped
                // by the catch above.
                if (pickedQty < 0) {
                    MessageBox.Show("Pick Qty. is invalid!");
                    return;
                }

                // Zero removes the row rather than storing a zero quantity; the stock check is
                // skipped, so this always succeeds.
                if (pickedQty == 0) {
                    // Delete on the view marks the underlying row deleted, or removes it outright
                    // if it was newly added and never accepted.
                    this.currentPick.Delete();
                } else { 
                //Check for Neg. Inv. in the pick's bin
                    string stock = string.Format("ItemID = {0} and BinID = {1} and LotSer = '{2}'", this.currentPick["ItemID"].ToString(), this.currentPick["BinID"].ToString(), this.currentPick["LotSer"].ToString().Replace("'", "''"));
                    // This is the same stock filter that Load builds. Single quotes in LotSer are
                    // doubled, so a value such as O'B stays one literal inside the expression.
                    double available = AppContext.GetAvailableQuantity(stock);
                    // Both totals come from the same filter, so they cover every pick of this item
                    // and lot in this bin, including other rows.
                    double picked = AppContext.GetPickedQuantity(stock);

                    // The row's own stored quantity is counted inside the total, so it is taken
                    // out before adding the new entry. Example: total picked 8, this row 3, entry
                    // 5 gives 5 + 5 = 10 checked against available.
                    picked -= double.Parse(this.currentPick["QtyPicked"].ToString());

                    // Only the new total is checked, so a lowered quantity can still be refused
                    // when other picks already exceed available.
                    if (available < (picked+pickedQty)) {
                        // Any value other than exactly 1 refuses the pick, leaving the row
                        // unchanged and the form open.
                        if (AppContext.CompanyPreferences.AllowNegativeInventory != 1) {
                            // The message is shown before any write, so the earlier QtyPicked is
                            // kept.
                            MessageBox.Show("Unable to pick! Neg. Inv. is not allowed!");
                            return;
                        }
                    }

                    // The edit runs inside BeginEdit and EndEdit so the new value is committed to
                    // the row in one step.
                    this.currentPick.BeginEdit();
                    // Assigning through the view changes the row that the caller's table holds.
                    // The textbox itself is not bound to the row.
                    this.currentPick["QtyPicked"] = pickedQty;
                    this.currentPick.EndEdit();
                }
                // OK is returned for both the delete and the update paths.
                this.DialogResult = DialogResult.OK;
                // Setting DialogResult before Close makes the outcome readable by whoever showed
                // the form.
                this.Close();
            }
        }

        /// <summary>
        /// Nothing is written to the row before OK, so Cancel needs no rollback.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs once before the user can type. It reads every display value from the row or from
        /// AppContext, and it sets the textbox last.
        /// </summary>
        private void FormPickDetails_Load(object sender, EventArgs e) {
            this.labelBin.Text = this.currentPick["BinName"].ToString();
            this.labelCustomer.Text = this.currentPick["CustomerName"].ToString();
            this.labelItem.Text = this.currentPick["ItemName"].ToString();
            this.labelLineNo.Text = this.currentPick["LineNo"].ToString();
            this.labelUM.Text = this.currentPick["UM"].ToString();

            // Setting the filter changes the shared bins source for every other user of it;
            // Current is assumed to be the matching bin.
            AppContext.BindingSourceBins.Filter = string.Format("BinID = {0}", this.currentPick["BinID"].ToString());
            // "as" yields null when no bin matches the filter, and the next line then throws on
            // the null view.
            System.Data.DataRowView drv = AppContext.BindingSourceBins.Current as DataRowView;
            this.labelLocation.Text = drv["LocLocation"].ToString();

            this.labelOrderNo.Text = this.currentPick["OrderID"].ToString();

            // The line filter selects this pick's order line. It is used for both the required and
            // the picked totals.
            string line = string.Format("OrderID = {0} and LineNo = {1}", this.currentPick["OrderID"].ToString(), this.currentPick["LineNo"].ToString());
            double required = AppContext.GetRequiredQuantity(line);
            string stock = string.Format("ItemID = {0} and BinID = {1} and LotSer = '{2}'", this.currentPick["ItemID"].ToString(), this.currentPick["BinID"].ToString(), this.currentPick["LotSer"].ToString().Replace("'", "''"));
            double available = AppContext.GetAvailableQuantity(stock);
            double picked = AppContext.GetPickedQuantity(stock);
            // Example: 12 available and 8 picked in the bin show 4, and 10 required with 6 picked
            // on the line show 4. Either label goes negative when picks exceed the total.
            double linePicked = AppContext.GetPickedQuantity(line);
            // Available shows what remains of this item and lot in the pick's bin after its picks,
            // and Required what remains of the pick's line after its picks, this row included.
            this.labelAvailable.Text = (available - picked).ToString();
            this.labelRequired.Text = (required - linePicked).ToString();

            // The shared items source is narrowed to this item so Current gives its row.
            AppContext.BindingSourceItems.Filter = string.Format("NCItemInventoryID = {0}", this.currentPick["ItemID"].ToString());
            // The direct cast throws when no item matches, whereas the "as" used for bins gives
            // null.
            DataRowView drvItems = (DataRowView)AppContext.BindingSourceItems.Current;

            // Items without lot or serial tracking hide the caption and blank the value.
            if (drvItems["HasLotSer"].ToString() == "1") {
                this.labelLotSer.Text = this.currentPick["LotSer"].ToString();
            } else {
                this.labelLotSer.Text = string.Empty;
                this.labelLotSerCaption.Visible = false;
            }
            // The box starts at the row's current quantity, which the OK handler subtracts back
            // out.
            this.textBoxPickQty.Text = this.currentPick["QtyPicked"].ToString();
        }

        #endregion Private Event Handling

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The designer container is disposed only on the disposing path, and the base form is then
        /// always disposed.
        /// </summary>
        protected override void Dispose( bool disposing ){
            if( disposing ){
                if (components != null){
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelBinCaption = new System.Windows.Forms.Label();
            this.labelBin = new System.Windows.Forms.Label();
            this.labelLotSer = new System.Windows.Forms.Label();
            this.labelLotSerCaption = new System.Windows.Forms.Label();
            this.labelAvailable = new System.Windows.Forms.Label();
            this.labelAvailableCaption = new System.Windows.Forms.Label();
            this.labelRequired = new System.Windows.Forms.Label();
            this.labelRequiredCaption = new System.Windows.Forms.Label();
            this.labelPickedCaption = new System.Windows.Forms.Label();
            this.textBoxPickQty = new System.Windows.Forms.TextBox();
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.Label();
            this.labelLocationCaption = new System.Windows.Forms.Label();
            this.labelCustomer = new System.Windows.Forms.Label();
            this.labelCustomerCaption = new System.Windows.Forms.Label();
            this.labelUM = new System.Windows.Forms.Label();
            this.labelOrderNo = new System.Windows.Forms.Label();
            this.labelOrderNoCaption = new System.Windows.Forms.Label();
            this.labelLineNo = new System.Windows.Forms.Label();
            this.labelLineNoCaption = new System.Windows.Forms.Label();
            this.labelItem = new System.Windows.Forms.Label();
            this.labelItemCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackColor = System.Drawing.Color.White;
            this.buttonOK.Location = new System.Drawing.Point(3, 271);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(115, 20);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(122, 271);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(115, 20);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelBinCaption
            // 
            this.labelBinCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBinCaption.Location = new System.Drawing.Point(3, 124);
            this.labelBinCaption.Name = "labelBinCaption";
            this.labelBinCaption.Size = new System.Drawing.Size(81, 20);
            this.labelBinCaption.Text = "Bin:";
            // 
            // labelBin
            // 
            this.labelBin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBin.Location = new System.Drawing.Point(90, 124);
            this.labelBin.Name = "labelBin";
            this.labelBin.Size = new System.Drawing.Size(147, 20);
            this.labelBin.Text = "Bin";
            // 
            // labelLotSer
            // 
            this.labelLotSer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLotSer.Location = new System.Drawing.Point(90, 144);
            this.labelLotSer.Name = "labelLotSer";
            this.labelLotSer.Size = new System.Drawing.Size(147, 20);
            this.labelLotSer.Text = "LotSer";
            // 
            // labelLotSerCaption
            // 
            this.labelLotSerCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLotSerCaption.Location = new System.Drawing.Point(3, 144);
            this.labelLotSerCaption.Name = "labelLotSerCaption";
            this.labelLotSerCaption.Size = new System.Drawing.Size(81, 20);
            this.labelLotSerCaption.Text = "Lot/Ser #:";
            // 
            // labelAvailable
            // 
            this.labelAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAvailable.Location = new System.Drawing.Point(90, 164);
            this.labelAvailable.Name = "labelAvailable";
            this.labelAvailable.Size = new System.Drawing.Size(147, 20);
            this.labelAvailable.Text = "Available";
            // 
            // labelAvailableCaption
            // 
            this.labelAvailableCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelAvailableCaption.Location = new System.Drawing.Point(3, 164);
            this.labelAvailableCaption.Name = "labelAvailableCaption";
            this.labelAvailableCaption.Size = new System.Drawing.Size(81, 20);
            this.labelAvailableCaption.Text = "Available:";
            // 
            // labelRequired
            // 
            this.labelRequired.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRequired.Location = new System.Drawing.Point(90, 184);
            this.labelRequired.Name = "labelRequired";
            this.labelRequired.Size = new System.Drawing.Size(147, 20);
            this.labelRequired.Text = "Required";
            // 
            // labelRequiredCaption
            // 
            this.labelRequiredCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelRequiredCaption.Location = new System.Drawing.Point(3, 184);
            this.labelRequiredCaption.Name = "labelRequiredCaption";
            this.labelRequiredCaption.Size = new System.Drawing.Size(81, 20);
            this.labelRequiredCaption.Text = "Required:";
            // 
            // labelPickedCaption
            // 
            this.labelPickedCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPickedCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPickedCaption.Location = new System.Drawing.Point(3, 248);
            this.labelPickedCaption.Name = "labelPickedCaption";
            this.labelPickedCaption.Size = new System.Drawing.Size(81, 20);
            this.labelPickedCaption.Text = "Picked:";
            // 
            // textBoxPickQty
            // 
            this.textBoxPickQty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPickQty.Location = new System.Drawing.Point(90, 247);
            this.textBoxPickQty.Name = "textBoxPickQty";
            this.textBoxPickQty.Size = new System.Drawing.Size(59, 21);
            this.textBoxPickQty.TabIndex = 0;
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Edit Pick";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelLocation
            // 
            this.labelLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLocation.Location = new System.Drawing.Point(90, 104);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(147, 20);
            this.labelLocation.Text = "Location";
            // 
            // labelLocationCaption
            // 
            this.labelLocationCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLocationCaption.Location = new System.Drawing.Point(3, 104);
            this.labelLocationCaption.Name = "labelLocationCaption";
            this.labelLocationCaption.Size = new System.Drawing.Size(81, 20);
            this.labelLocationCaption.Text = "Location:";
            // 
            // labelCustomer
            // 
            this.labelCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCustomer.Location = new System.Drawing.Point(90, 24);
            this.labelCustomer.Name = "labelCustomer";
            this.labelCustomer.Size = new System.Drawing.Size(147, 20);
            this.labelCustomer.Text = "labelCustomer";
            // 
            // labelCustomerCaption
            // 
            this.labelCustomerCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCustomerCaption.Location = new System.Drawing.Point(3, 24);
            this.labelCustomerCaption.Name = "labelCustomerCaption";
            this.labelCustomerCaption.Size = new System.Drawing.Size(81, 20);
            this.labelCustomerCaption.Text = "Customer:";
            // 
            // labelUM
            // 
            this.labelUM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUM.Location = new System.Drawing.Point(155, 248);
            this.labelUM.Name = "labelUM";
            this.labelUM.Size = new System.Drawing.Size(82, 20);
            this.labelUM.Text = "UM";
            // 
            // labelOrderNo
            // 
            this.labelOrderNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOrderNo.Location = new System.Drawing.Point(90, 44);
            this.labelOrderNo.Name = "labelOrderNo";
            this.labelOrderNo.Size = new System.Drawing.Size(147, 20);
            this.labelOrderNo.Text = "123";
            // 
            // labelOrderNoCaption
            // 
            this.labelOrderNoCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelOrderNoCaption.Location = new System.Drawing.Point(3, 44);
            this.labelOrderNoCaption.Name = "labelOrderNoCaption";
            this.labelOrderNoCaption.Size = new System.Drawing.Size(81, 20);
            this.labelOrderNoCaption.Text = "Order #:";
            // 
            // labelLineNo
            // 
            this.labelLineNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLineNo.Location = new System.Drawing.Point(90, 64);
            this.labelLineNo.Name = "labelLineNo";
            this.labelLineNo.Size = new System.Drawing.Size(147, 20);
            this.labelLineNo.Text = "label2";
            // 
            // labelLineNoCaption
            // 
            this.labelLineNoCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLineNoCaption.Location = new System.Drawing.Point(3, 64);
            this.labelLineNoCaption.Name = "labelLineNoCaption";
            this.labelLineNoCaption.Size = new System.Drawing.Size(81, 20);
            this.labelLineNoCaption.Text = "Line #:";
            // 
            // labelItem
            // 
            this.labelItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelItem.Location = new System.Drawing.Point(90, 84);
            this.labelItem.Name = "labelItem";
            this.labelItem.Size = new System.Drawing.Size(147, 20);
            this.labelItem.Text = "Item";
            // 
            // labelItemCaption
            // 
            this.labelItemCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelItemCaption.Location = new System.Drawing.Point(3, 84);
            this.labelItemCaption.Name = "labelItemCaption";
            this.labelItemCaption.Size = new System.Drawing.Size(81, 20);
            this.labelItemCaption.Text = "Item:";
            // 
            // FormEditPick
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.labelItem);
            this.Controls.Add(this.labelItemCaption);
            this.Controls.Add(this.labelLineNo);
            this.Controls.Add(this.labelLineNoCaption);
            this.Controls.Add(this.labelOrderNo);
            this.Controls.Add(this.labelOrderNoCaption);
            this.Controls.Add(this.labelUM);
            this.Controls.Add(this.labelCustomer);
            this.Controls.Add(this.labelCustomerCaption);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.labelLocationCaption);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.textBoxPickQty);
            this.Controls.Add(this.labelPickedCaption);
            this.Controls.Add(this.labelRequired);
            this.Controls.Add(this.labelRequiredCaption);
            this.Controls.Add(this.labelAvailable);
            this.Controls.Add(this.labelAvailableCaption);
            this.Controls.Add(this.labelLotSer);
            this.Controls.Add(this.labelLotSerCaption);
            this.Controls.Add(this.labelBin);
            this.Controls.Add(this.labelBinCaption);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = "FormEditPick";
            this.Text = AppContext.GetApplicationName();
            this.Load += new System.EventHandler(this.FormPickDetails_Load);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
