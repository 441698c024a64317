namespace CalteZo.AllOrdersMobile.Controls.Warehousing
{
    partial class UserControlScan
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonBin = new System.Windows.Forms.RadioButton();
            this.radioButtonItem = new System.Windows.Forms.RadioButton();
            this.radioButtonLotSer = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxScan = new System.Windows.Forms.TextBox();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.labelQty = new System.Windows.Forms.Label();
            this.checkBoxAutoScan = new System.Windows.Forms.CheckBox();
            this.buttonScan = new System.Windows.Forms.Button();
            this.labelItemScan = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // radioButtonBin
            // 
            this.radioButtonBin.Location = new System.Drawing.Point(5, 11);
            this.radioButtonBin.Name = "radioButtonBin";
            this.radioButtonBin.Size = new System.Drawing.Size(47, 20);
            this.radioButtonBin.TabIndex = 0;
            this.radioButtonBin.TabStop = false;
            this.radioButtonBin.Text = "Bin";
            this.radioButtonBin.CheckedChanged += new System.EventHandler(this.radioButtonBin_CheckedChanged);
            // 
            // radioButtonItem
            // 
            this.radioButtonItem.Checked = true;
            this.radioButtonItem.Location = new System.Drawing.Point(71, 11);
            this.radioButtonItem.Name = "radioButtonItem";
            this.radioButtonItem.Size = new System.Drawing.Size(58, 20);
            this.radioButtonItem.TabIndex = 1;
            this.radioButtonItem.Text = "Item";
            this.radioButtonItem.CheckedChanged += new System.EventHandler(this.radioButtonItem_CheckedChanged);
            // 
            // radioButtonLotSer
            // 
            this.radioButtonLotSer.Location = new System.Drawing.Point(146, 11);
            this.radioButtonLotSer.Name = "radioButtonLotSer";
            this.radioButtonLotSer.Size = new System.Drawing.Size(82, 20);
            this.radioButtonLotSer.TabIndex = 2;
            this.radioButtonLotSer.TabStop = false;
            this.radioButtonLotSer.Text = "Lot/Ser #";
            this.radioButtonLotSer.CheckedChanged += new System.EventHandler(this.radioButtonLotSer_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 20);
            this.label1.Text = "Scan";
            // 
            // textBoxScan
            // 
            this.textBoxScan.Location = new System.Drawing.Point(40, 34);
            this.textBoxScan.Name = "textBoxScan";
            this.textBoxScan.Size = new System.Drawing.Size(187, 23);
            this.textBoxScan.TabIndex = 4;
            this.textBoxScan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxScan_KeyDown);
            // 
            // textBoxQty
            // 
            this.textBoxQty.Location = new System.Drawing.Point(40, 62);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(47, 23);
            this.textBoxQty.TabIndex = 7;
            this.textBoxQty.Text = "1";
            this.textBoxQty.LostFocus += new System.EventHandler(this.textBoxQty_LostFocus);
            // 
            // labelQty
            // 
            this.labelQty.Location = new System.Drawing.Point(4, 64);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(36, 20);
            this.labelQty.Text = "Qty:";
            // 
            // checkBoxAutoScan
            // 
            this.checkBoxAutoScan.Location = new System.Drawing.Point(93, 64);
            this.checkBoxAutoScan.Name = "checkBoxAutoScan";
            this.checkBoxAutoScan.Size = new System.Drawing.Size(134, 20);
            this.checkBoxAutoScan.TabIndex = 9;
            this.checkBoxAutoScan.Text = "Auto Scan";
            this.checkBoxAutoScan.CheckStateChanged += new System.EventHandler(this.checkBoxAutoScan_CheckStateChanged);
            // 
            // buttonScan
            // 
            this.buttonScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonScan.BackColor = System.Drawing.Color.White;
            this.buttonScan.Location = new System.Drawing.Point(157, 90);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(70, 20);
            this.buttonScan.TabIndex = 18;
            this.buttonScan.Text = "Scan";
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // labelItemScan
            // 
            this.labelItemScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelItemScan.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelItemScan.Location = new System.Drawing.Point(5, 119);
            this.labelItemScan.Name = "labelItemScan";
            this.labelItemScan.Size = new System.Drawing.Size(220, 36);
            this.labelItemScan.Text = "Bin: BinA, Item: ABC, Lot/Ser: 123, Qty: 3";
            // 
            // UserControlScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelItemScan);
            this.Controls.Add(this.buttonScan);
            this.Controls.Add(this.checkBoxAutoScan);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.labelQty);
            this.Controls.Add(this.textBoxScan);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButtonLotSer);
            this.Controls.Add(this.radioButtonItem);
            this.Controls.Add(this.radioButtonBin);
            this.Name = "UserControlScan";
            this.Size = new System.Drawing.Size(230, 160);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonBin;
        private System.Windows.Forms.RadioButton radioButtonItem;
        private System.Windows.Forms.RadioButton radioButtonLotSer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxScan;
        private System.Windows.Forms.TextBox textBoxQty;
        private System.Windows.Forms.Label labelQty;
        private System.Windows.Forms.CheckBox checkBoxAutoScan;
        private System.Windows.Forms.Button buttonScan;
        private System.Windows.Forms.Label labelItemScan;
    }
}
