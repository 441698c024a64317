namespace CalteZo.AllOrdersMobile.Forms
{
    partial class FormRequiredList
    {
     
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelItem;
        private System.Windows.Forms.Label labelItemCaption;
        private System.Windows.Forms.Label labelLeftToPick;
        private System.Windows.Forms.Label labelLeftToPickCaption;
        private System.Windows.Forms.DataGrid dataGridRequiredList;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
        private System.Windows.Forms.PictureBox pbX;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRequiredList));
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelItem = new System.Windows.Forms.Label();
            this.labelItemCaption = new System.Windows.Forms.Label();
            this.labelLeftToPick = new System.Windows.Forms.Label();
            this.labelLeftToPickCaption = new System.Windows.Forms.Label();
            this.dataGridRequiredList = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();

            this.pbX = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Required List";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelItem
            // 
            this.labelItem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelItem.Location = new System.Drawing.Point(90, 24);
            this.labelItem.Name = "labelItem";
            this.labelItem.Size = new System.Drawing.Size(147, 20);
            this.labelItem.Text = "labelItem";
            // 
            // labelItemCaption
            // 
            this.labelItemCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelItemCaption.Location = new System.Drawing.Point(3, 24);
            this.labelItemCaption.Name = "labelItemCaption";
            this.labelItemCaption.Size = new System.Drawing.Size(81, 20);
            this.labelItemCaption.Text = "Item:";
            // 
            // labelLeftToPick
            // 
            this.labelLeftToPick.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelLeftToPick.Location = new System.Drawing.Point(90, 44);
            this.labelLeftToPick.Name = "labelLeftToPick";
            this.labelLeftToPick.Size = new System.Drawing.Size(147, 20);
            this.labelLeftToPick.Text = "123";
            // 
            // labelLeftToPickCaption
            // 
            this.labelLeftToPickCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLeftToPickCaption.Location = new System.Drawing.Point(3, 44);
            this.labelLeftToPickCaption.Name = "labelLeftToPickCaption";
            this.labelLeftToPickCaption.Size = new System.Drawing.Size(91, 20);
            this.labelLeftToPickCaption.Text = "Left To Pick:";
            // 
            // dataGridRequiredList
            // 
            this.dataGridRequiredList.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.dataGridRequiredList.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dataGridRequiredList.GridLineColor = System.Drawing.Color.White;
            this.dataGridRequiredList.HeaderBackColor = System.Drawing.Color.White;
            this.dataGridRequiredList.Location = new System.Drawing.Point(3, 67);
            this.dataGridRequiredList.Name = "dataGridRequiredList";
            this.dataGridRequiredList.AllowSorting = false;
            this.dataGridRequiredList.Size = new System.Drawing.Size(234, 224);
            this.dataGridRequiredList.TabIndex = 0;
            this.dataGridRequiredList.TableStyles.Add(this.dataGridTableStyle1);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn4);

            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.HeaderText = "SO #";
            this.dataGridTextBoxColumn1.MappingName = "SO #";
            this.dataGridTextBoxColumn1.Width = 45;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.HeaderText = "Customer";
            this.dataGridTextBoxColumn2.MappingName = "Customer";
            this.dataGridTextBoxColumn2.Width = 130;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.HeaderText = "Ord.";
            this.dataGridTextBoxColumn3.MappingName = "Ord.";
            this.dataGridTextBoxColumn3.Width = 35;
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.HeaderText = "Pckd.";
            this.dataGridTextBoxColumn4.MappingName = "Pckd.";
            this.dataGridTextBoxColumn4.Width = 35;
     
            // 
            // pbX
            // 
            this.pbX.Image = ((System.Drawing.Image)(resources.GetObject("pbX.Image")));
            this.pbX.Location = new System.Drawing.Point(223, 3);
            this.pbX.Name = "pbX";
            this.pbX.Size = new System.Drawing.Size(14, 14);
            this.pbX.Click += new System.EventHandler(this.pbX_Click);
            // 
            // FormRequiredList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pbX);
            this.Controls.Add(this.dataGridRequiredList);
            this.Controls.Add(this.labelLeftToPick);
            this.Controls.Add(this.labelLeftToPickCaption);
            this.Controls.Add(this.labelItem);
            this.Controls.Add(this.labelItemCaption);
            this.Controls.Add(this.labelHeader);
            this.Name = "FormRequiredList";
            this.Text = AppContext.GetApplicationName();
            this.Load += new System.EventHandler(this.FormRequiredList_Load);
            this.ResumeLayout(false);
        }
    }
}
