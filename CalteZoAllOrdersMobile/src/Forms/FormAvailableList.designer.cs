namespace CalteZo.AllOrdersMobile.Forms
{
	partial class FormAvailableList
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAvailableList));
            this.dataGridAvailable = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelItem = new System.Windows.Forms.Label();
            this.labelItemCaption = new System.Windows.Forms.Label();
            this.labelBin = new System.Windows.Forms.Label();
            this.labelBinCaption = new System.Windows.Forms.Label();
            this.labelLeftToPick = new System.Windows.Forms.Label();
            this.labelLeftToPickCaption = new System.Windows.Forms.Label();
            this.labelPicked = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonPerformPick = new System.Windows.Forms.Button();
            this.labelLocation = new System.Windows.Forms.Label();
            this.labelLocationCaption = new System.Windows.Forms.Label();
            this.pbX = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // dataGridAvailable
            // 
            this.dataGridAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridAvailable.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGridAvailable.Location = new System.Drawing.Point(3, 124);
            this.dataGridAvailable.Name = "dataGridAvailable";
            this.dataGridAvailable.AllowSorting = false;
            this.dataGridAvailable.Size = new System.Drawing.Size(234, 144);
            this.dataGridAvailable.TabIndex = 0;
            this.dataGridAvailable.TableStyles.Add(this.dataGridTableStyle);
            // 
            // dataGridTableStyle
            // 
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.HeaderText = "Lt / Sr No";
            this.dataGridTextBoxColumn1.MappingName = "Lt / Sr No";
            this.dataGridTextBoxColumn1.Width = 120;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.HeaderText = "Avail.";
            this.dataGridTextBoxColumn2.MappingName = "Avail.";
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.HeaderText = "Pckd.";
            this.dataGridTextBoxColumn3.MappingName = "Pckd.";
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Available List";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelItem
            // 
            this.labelItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelItem.Location = new System.Drawing.Point(90, 22);
            this.labelItem.Name = "labelItem";
            this.labelItem.Size = new System.Drawing.Size(147, 20);
            this.labelItem.Text = "labelItem";
            // 
            // labelItemCaption
            // 
            this.labelItemCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelItemCaption.Location = new System.Drawing.Point(3, 22);
            this.labelItemCaption.Name = "labelItemCaption";
            this.labelItemCaption.Size = new System.Drawing.Size(81, 20);
            this.labelItemCaption.Text = "Item:";
            // 
            // labelBin
            // 
            this.labelBin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBin.Location = new System.Drawing.Point(90, 61);
            this.labelBin.Name = "labelBin";
            this.labelBin.Size = new System.Drawing.Size(147, 20);
            this.labelBin.Text = "Bin";
            // 
            // labelBinCaption
            // 
            this.labelBinCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelBinCaption.Location = new System.Drawing.Point(3, 61);
            this.labelBinCaption.Name = "labelBinCaption";
            this.labelBinCaption.Size = new System.Drawing.Size(81, 20);
            this.labelBinCaption.Text = "Bin:";
            // 
            // labelLeftToPick
            // 
            this.labelLeftToPick.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLeftToPick.Location = new System.Drawing.Point(90, 81);
            this.labelLeftToPick.Name = "labelLeftToPick";
            this.labelLeftToPick.Size = new System.Drawing.Size(147, 20);
            this.labelLeftToPick.Text = "LeftToPick";
            // 
            // labelLeftToPickCaption
            // 
            this.labelLeftToPickCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLeftToPickCaption.Location = new System.Drawing.Point(3, 81);
            this.labelLeftToPickCaption.Name = "labelLeftToPickCaption";
            this.labelLeftToPickCaption.Size = new System.Drawing.Size(87, 20);
            this.labelLeftToPickCaption.Text = "Left To Pick:";
            // 
            // labelPicked
            // 
            this.labelPicked.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPicked.Location = new System.Drawing.Point(90, 101);
            this.labelPicked.Name = "labelPicked";
            this.labelPicked.Size = new System.Drawing.Size(147, 20);
            this.labelPicked.Text = "Picked";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(3, 101);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 20);
            this.label6.Text = "Picked:";
            // 
            // buttonPerformPick
            // 
            this.buttonPerformPick.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPerformPick.BackColor = System.Drawing.Color.White;
            this.buttonPerformPick.Location = new System.Drawing.Point(3, 271);
            this.buttonPerformPick.Name = "buttonPerformPick";
            this.buttonPerformPick.Size = new System.Drawing.Size(234, 20);
            this.buttonPerformPick.TabIndex = 1;
            this.buttonPerformPick.Text = "Pick";
            this.buttonPerformPick.Click += new System.EventHandler(this.buttonPerformPick_Click);
            // 
            // labelLocation
            // 
            this.labelLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLocation.Location = new System.Drawing.Point(90, 41);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(147, 20);
            this.labelLocation.Text = "Location";
            // 
            // labelLocationCaption
            // 
            this.labelLocationCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelLocationCaption.Location = new System.Drawing.Point(3, 41);
            this.labelLocationCaption.Name = "labelLocationCaption";
            this.labelLocationCaption.Size = new System.Drawing.Size(81, 20);
            this.labelLocationCaption.Text = "Location:";
            // 
            // pbX
            // 
            this.pbX.Image = ((System.Drawing.Image)(resources.GetObject("pbX.Image")));
            this.pbX.Location = new System.Drawing.Point(223, 3);
            this.pbX.Name = "pbX";
            this.pbX.Size = new System.Drawing.Size(14, 14);
            this.pbX.Click += new System.EventHandler(this.pbX_Click);
            // 
            // FormAvailableList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.pbX);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.labelLocationCaption);
            this.Controls.Add(this.buttonPerformPick);
            this.Controls.Add(this.labelPicked);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.labelLeftToPick);
            this.Controls.Add(this.labelLeftToPickCaption);
            this.Controls.Add(this.labelBin);
            this.Controls.Add(this.labelBinCaption);
            this.Controls.Add(this.labelItem);
            this.Controls.Add(this.labelItemCaption);
            this.Controls.Add(this.dataGridAvailable);
            this.Controls.Add(this.labelHeader);
            this.Name = "FormAvailableList";
            this.Text = AppContext.GetApplicationName();
            this.Load += new System.EventHandler(this.FormAvailableList_Load);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
