/*
 * Shows one adjustment line read-only and asks for a new quantity. The constructor fills the
 * labels from the Adjustments object and puts its current Qty in the quantity box. OK checks the
 * text through WarehousingUtilities, stores the parsed value in QuantityEntered and closes with
 * Yes. Cancel closes with Abort. The form never writes back to the adjustment.
 */
using System;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Model;

namespace CalteZo.AllOrdersMobile.Forms.Warehousing
{
    /// <summary>
    /// Asks for the quantity of one adjustment line. The line is only shown: the caller stores
    /// QuantityEntered and saves the adjustment itself.
    /// </summary>
    public class FormEditLine : Form
    {
        private Label labelHeader;
        private Label labelItemCaption;
        private Label labelItem;
        private Label labelLotSerCaption;
        private Label labelLotSer;
        private Label labelLocationCaption;
        private Label labelLocation;
        private Label labelBinCaption;
        private Label labelBin;
        private Label labelCurrentQtyCaption;
        private Label labelCurrentQty;
        private Label labelQtyCaption;
        private TextBox textBoxQty;
        private Button buttonOK;
        private Button buttonCancel;
        private System.ComponentModel.IContainer components = null;

        public FormEditLine(Adjustments adjustment)
        {
            InitializeComponent();
            labelItem.Text = adjustment.ItemName;
            labelLotSer.Text = adjustment.LotSer;
            // Without a lot or serial the caption is hidden and the value label shows empty text.
            labelLotSerCaption.Visible = !string.IsNullOrEmpty(adjustment.LotSer);
            // A move to another location or bin shows both ends, "from > to".
            labelLocation.Text = adjustment.LocFrom;
            // For example, LocFrom "Main" with LocTo "Main" or empty shows "Main", while LocTo
            // "Dock" shows "Main > Dock"; the bin line works the same way.
            if (!string.IsNullOrEmpty(adjustment.LocTo) && adjustment.LocTo != adjustment.LocFrom)
                labelLocation.Text += " > " + adjustment.LocTo;
            labelBin.Text = adjustment.FromBinName;
            if (!string.IsNullOrEmpty(adjustment.ToBinName) && adjustment.ToBinName != adjustment.FromBinName)
                labelBin.Text += " > " + adjustment.ToBinName;
            labelCurrentQty.Text = adjustment.Qty.ToString();
            // Putting the current quantity in the box means OK with no edit accepts the same
            // quantity.
            textBoxQty.Text = adjustment.Qty.ToString();
        }

        /// <summary>
        /// The quantity accepted by OK, never negative.
        /// </summary>
        public decimal QuantityEntered { get; private set; }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // If the text fails the check, an exception is thrown: the message is shown, focus
                // returns to the box, the form stays open and QuantityEntered keeps its old value.
                WarehousingUtilities.QtyTextBoxValidations(textBoxQty.Text);
            }
            catch (Exception exception)
            {
                Logging.LogException(exception);
                MessageBox.Show(exception.Message);
                textBoxQty.Focus();
                return;
            }
            QuantityEntered = WarehousingUtilities.StringToDecimal(textBoxQty.Text);
            // An accepted quantity closes the form with Yes, not OK.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Abort closes only this form; Cancel would take the calling chain back to the WHS menu.
            DialogResult = DialogResult.Abort;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form on a 240-pixel-wide client area; the quantity box and both buttons are
        /// anchored to the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelItemCaption = new System.Windows.Forms.Label();
            this.labelItem = new System.Windows.Forms.Label();
            this.labelLotSerCaption = new System.Windows.Forms.Label();
            this.labelLotSer = new System.Windows.Forms.Label();
            this.labelLocationCaption = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.Label();
            this.labelBinCaption = new System.Windows.Forms.Label();
            this.labelBin = new System.Windows.Forms.Label();
            this.labelCurrentQtyCaption = new System.Windows.Forms.Label();
            this.labelCurrentQty = new System.Windows.Forms.Label();
            this.labelQtyCaption = new System.Windows.Forms.Label();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Edit Line";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelItemCaption
            // 
            this.labelItemCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelItemCaption.Location = new System.Drawing.Point(3, 24);
            this.labelItemCaption.Name = "labelItemCaption";
            this.labelItemCaption.Size = new System.Drawing.Size(81, 20);
            this.labelItemCaption.Text = "Item:";
            // 
            // labelItem
            // 
            this.labelItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelItem.Location = new System.Drawing.Point(90, 24);
            this.labelItem.Name = "labelItem";
            this.labelItem.Size = new System.Drawing.Size(147, 20);
            this.labelItem.Text = "Item";
            // 
            // labelLotSerCaption
            // 
            this.labelLotSerCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLotSerCaption.Location = new System.Drawing.Point(3, 44);
            this.labelLotSerCaption.Name = "labelLotSerCaption";
            this.labelLotSerCaption.Size = new System.Drawing.Size(81, 20);
            this.labelLotSerCaption.Text = "Lot/Ser #:";
            // 
            // labelLotSer
            // 
            this.labelLotSer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLotSer.Location = new System.Drawing.Point(90, 44);
            this.labelLotSer.Name = "labelLotSer";
            this.labelLotSer.Size = new System.Drawing.Size(147, 20);
            this.labelLotSer.Text = "LotSer";
            // 
            // labelLocationCaption
            // 
            this.labelLocationCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLocationCaption.Location = new System.Drawing.Point(3, 64);
            this.labelLocationCaption.Name = "labelLocationCaption";
            this.labelLocationCaption.Size = new System.Drawing.Size(81, 20);
            this.labelLocationCaption.Text = "Location:";
            // 
            // labelLocation
            // 
            this.labelLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLocation.Location = new System.Drawing.Point(90, 64);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(147, 20);
            this.labelLocation.Text = "Location";
            // 
            // labelBinCaption
            // 
            this.labelBinCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBinCaption.Location = new System.Drawing.Point(3, 84);
            this.labelBinCaption.Name = "labelBinCaption";
            this.labelBinCaption.Size = new System.Drawing.Size(81, 20);
            this.labelBinCaption.Text = "Bin:";
            // 
            // labelBin
            // 
            this.labelBin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBin.Location = new System.Drawing.Point(90, 84);
            this.labelBin.Name = "labelBin";
            this.labelBin.Size = new System.Drawing.Size(147, 20);
            this.labelBin.Text = "Bin";
            // 
            // labelCurrentQtyCaption
            // 
            this.labelCurrentQtyCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCurrentQtyCaption.Location = new System.Drawing.Point(3, 104);
            this.labelCurrentQtyCaption.Name = "labelCurrentQtyCaption";
            this.labelCurrentQtyCaption.Size = new System.Drawing.Size(81, 20);
            this.labelCurrentQtyCaption.Text = "Current Qty:";
            // 
            // labelCurrentQty
            // 
            this.labelCurrentQty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCurrentQty.Location = new System.Drawing.Point(90, 104);
            this.labelCurrentQty.Name = "labelCurrentQty";
            this.labelCurrentQty.Size = new System.Drawing.Size(147, 20);
            this.labelCurrentQty.Text = "0";
            // 
            // labelQtyCaption
            // 
            this.labelQtyCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelQtyCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelQtyCaption.Location = new System.Drawing.Point(3, 248);
            this.labelQtyCaption.Name = "labelQtyCaption";
            this.labelQtyCaption.Size = new System.Drawing.Size(81, 20);
            this.labelQtyCaption.Text = "Qty:";
            // 
            // textBoxQty
            // 
            this.textBoxQty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxQty.Location = new System.Drawing.Point(90, 247);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(147, 21);
            this.textBoxQty.TabIndex = 0;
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
            // FormEditLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.labelItemCaption);
            this.Controls.Add(this.labelItem);
            this.Controls.Add(this.labelLotSerCaption);
            this.Controls.Add(this.labelLotSer);
            this.Controls.Add(this.labelLocationCaption);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.labelBinCaption);
            this.Controls.Add(this.labelBin);
            this.Controls.Add(this.labelCurrentQtyCaption);
            this.Controls.Add(this.labelCurrentQty);
            this.Controls.Add(this.labelQtyCaption);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "FormEditLine";
            this.Text = AppContext.GetApplicationName();
            this.ResumeLayout(false);
        }
    }
}
