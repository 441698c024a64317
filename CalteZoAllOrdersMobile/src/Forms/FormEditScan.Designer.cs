namespace CalteZo.AllOrdersMobile.Forms
{
    partial class FormEditScan
    {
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
            this.labelItem = new System.Windows.Forms.Label();
            this.labelItemCaption = new System.Windows.Forms.Label();
            this.labelLineNo = new System.Windows.Forms.Label();
            this.labelLineNoCaption = new System.Windows.Forms.Label();
            this.labelOrderNo = new System.Windows.Forms.Label();
            this.labelOrderNoCaption = new System.Windows.Forms.Label();
            this.labelUM = new System.Windows.Forms.Label();
            this.labelVendor = new System.Windows.Forms.Label();
            this.labelCustomerCaption = new System.Windows.Forms.Label();
            this.labelHeader = new System.Windows.Forms.Label();
            this.textBoxScanQty = new System.Windows.Forms.TextBox();
            this.labelPickedCaption = new System.Windows.Forms.Label();
            this.labelLotSer = new System.Windows.Forms.Label();
            this.labelLotSerCaption = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboBoxBin = new System.Windows.Forms.ComboBox();
            this.labelBinCaption = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.Label();
            this.labelLocationCaption = new System.Windows.Forms.Label();
            this.labelOrdered = new System.Windows.Forms.Label();
            this.labelOrderedCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelItem
            // 
            this.labelItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelItem.Location = new System.Drawing.Point(90, 86);
            this.labelItem.Name = "labelItem";
            this.labelItem.Size = new System.Drawing.Size(147, 20);
            this.labelItem.Text = "Item";
            // 
            // labelItemCaption
            // 
            this.labelItemCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelItemCaption.Location = new System.Drawing.Point(3, 86);
            this.labelItemCaption.Name = "labelItemCaption";
            this.labelItemCaption.Size = new System.Drawing.Size(81, 20);
            this.labelItemCaption.Text = "Item:";
            // 
            // labelLineNo
            // 
            this.labelLineNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLineNo.Location = new System.Drawing.Point(90, 66);
            this.labelLineNo.Name = "labelLineNo";
            this.labelLineNo.Size = new System.Drawing.Size(147, 20);
            this.labelLineNo.Text = "label2";
            // 
            // labelLineNoCaption
            // 
            this.labelLineNoCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLineNoCaption.Location = new System.Drawing.Point(3, 66);
            this.labelLineNoCaption.Name = "labelLineNoCaption";
            this.labelLineNoCaption.Size = new System.Drawing.Size(81, 20);
            this.labelLineNoCaption.Text = "Line #:";
            // 
            // labelOrderNo
            // 
            this.labelOrderNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOrderNo.Location = new System.Drawing.Point(90, 46);
            this.labelOrderNo.Name = "labelOrderNo";
            this.labelOrderNo.Size = new System.Drawing.Size(147, 20);
            this.labelOrderNo.Text = "123";
            // 
            // labelOrderNoCaption
            // 
            this.labelOrderNoCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelOrderNoCaption.Location = new System.Drawing.Point(3, 46);
            this.labelOrderNoCaption.Name = "labelOrderNoCaption";
            this.labelOrderNoCaption.Size = new System.Drawing.Size(81, 20);
            this.labelOrderNoCaption.Text = "Order #:";
            // 
            // labelUM
            // 
            this.labelUM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUM.Location = new System.Drawing.Point(155, 250);
            this.labelUM.Name = "labelUM";
            this.labelUM.Size = new System.Drawing.Size(82, 20);
            this.labelUM.Text = "UM";
            // 
            // labelVendor
            // 
            this.labelVendor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVendor.Location = new System.Drawing.Point(90, 26);
            this.labelVendor.Name = "labelVendor";
            this.labelVendor.Size = new System.Drawing.Size(147, 20);
            this.labelVendor.Text = "Vendor";
            // 
            // labelCustomerCaption
            // 
            this.labelCustomerCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCustomerCaption.Location = new System.Drawing.Point(3, 26);
            this.labelCustomerCaption.Name = "labelCustomerCaption";
            this.labelCustomerCaption.Size = new System.Drawing.Size(81, 20);
            this.labelCustomerCaption.Text = "Vendor:";
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Edit Scan";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxScanQty
            // 
            this.textBoxScanQty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScanQty.Location = new System.Drawing.Point(90, 249);
            this.textBoxScanQty.Name = "textBoxScanQty";
            this.textBoxScanQty.Size = new System.Drawing.Size(59, 21);
            this.textBoxScanQty.TabIndex = 1;
            // 
            // labelPickedCaption
            // 
            this.labelPickedCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPickedCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPickedCaption.Location = new System.Drawing.Point(3, 250);
            this.labelPickedCaption.Name = "labelPickedCaption";
            this.labelPickedCaption.Size = new System.Drawing.Size(81, 20);
            this.labelPickedCaption.Text = "Scanned:";
            // 
            // labelLotSer
            // 
            this.labelLotSer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLotSer.Location = new System.Drawing.Point(90, 106);
            this.labelLotSer.Name = "labelLotSer";
            this.labelLotSer.Size = new System.Drawing.Size(147, 20);
            this.labelLotSer.Text = "LotSer";
            // 
            // labelLotSerCaption
            // 
            this.labelLotSerCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLotSerCaption.Location = new System.Drawing.Point(3, 106);
            this.labelLotSerCaption.Name = "labelLotSerCaption";
            this.labelLotSerCaption.Size = new System.Drawing.Size(81, 20);
            this.labelLotSerCaption.Text = "Lot/Ser #:";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(122, 273);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(115, 20);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackColor = System.Drawing.Color.White;
            this.buttonOK.Location = new System.Drawing.Point(3, 273);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(115, 20);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // comboBoxBin
            // 
            this.comboBoxBin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxBin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBin.Location = new System.Drawing.Point(90, 221);
            this.comboBoxBin.Name = "comboBoxBin";
            this.comboBoxBin.Size = new System.Drawing.Size(147, 22);
            this.comboBoxBin.TabIndex = 0;
            // 
            // labelBinCaption
            // 
            this.labelBinCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelBinCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBinCaption.Location = new System.Drawing.Point(3, 223);
            this.labelBinCaption.Name = "labelBinCaption";
            this.labelBinCaption.Size = new System.Drawing.Size(81, 20);
            this.labelBinCaption.Text = "Bin:";
            // 
            // labelLocation
            // 
            this.labelLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLocation.Location = new System.Drawing.Point(90, 126);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(147, 20);
            this.labelLocation.Text = "Location";
            // 
            // labelLocationCaption
            // 
            this.labelLocationCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLocationCaption.Location = new System.Drawing.Point(3, 126);
            this.labelLocationCaption.Name = "labelLocationCaption";
            this.labelLocationCaption.Size = new System.Drawing.Size(81, 20);
            this.labelLocationCaption.Text = "Location:";
            // 
            // labelOrdered
            // 
            this.labelOrdered.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOrdered.Location = new System.Drawing.Point(90, 146);
            this.labelOrdered.Name = "labelOrdered";
            this.labelOrdered.Size = new System.Drawing.Size(147, 20);
            this.labelOrdered.Text = "Ordered";
            // 
            // labelOrderedCaption
            // 
            this.labelOrderedCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelOrderedCaption.Location = new System.Drawing.Point(3, 146);
            this.labelOrderedCaption.Name = "labelOrderedCaption";
            this.labelOrderedCaption.Size = new System.Drawing.Size(81, 20);
            this.labelOrderedCaption.Text = "Ordered:";
            // 
            // FormEditScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.labelOrdered);
            this.Controls.Add(this.labelOrderedCaption);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.labelLocationCaption);
            this.Controls.Add(this.labelBinCaption);
            this.Controls.Add(this.comboBoxBin);
            this.Controls.Add(this.labelItem);
            this.Controls.Add(this.labelItemCaption);
            this.Controls.Add(this.labelLineNo);
            this.Controls.Add(this.labelLineNoCaption);
            this.Controls.Add(this.labelOrderNo);
            this.Controls.Add(this.labelOrderNoCaption);
            this.Controls.Add(this.labelUM);
            this.Controls.Add(this.labelVendor);
            this.Controls.Add(this.labelCustomerCaption);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.textBoxScanQty);
            this.Controls.Add(this.labelPickedCaption);
            this.Controls.Add(this.labelLotSer);
            this.Controls.Add(this.labelLotSerCaption);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = "FormEditScan";
            this.Text = AppContext.GetApplicationName();
            this.Load += new System.EventHandler(this.FormEditScan_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelItem;
        private System.Windows.Forms.Label labelItemCaption;
        private System.Windows.Forms.Label labelLineNo;
        private System.Windows.Forms.Label labelLineNoCaption;
        private System.Windows.Forms.Label labelOrderNo;
        private System.Windows.Forms.Label labelOrderNoCaption;
        private System.Windows.Forms.Label labelUM;
        private System.Windows.Forms.Label labelVendor;
        private System.Windows.Forms.Label labelCustomerCaption;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.TextBox textBoxScanQty;
        private System.Windows.Forms.Label labelPickedCaption;
        private System.Windows.Forms.Label labelLotSer;
        private System.Windows.Forms.Label labelLotSerCaption;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ComboBox comboBoxBin;
        private System.Windows.Forms.Label labelBinCaption;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.Label labelLocationCaption;
        private System.Windows.Forms.Label labelOrdered;
        private System.Windows.Forms.Label labelOrderedCaption;
    }
}
