/*
 * Shows, for the order line item currently selected, how much of that item each order still has
 * open and how much has been scanned, plus the total left to scan. On load it walks every order in
 * AppContext.BindingSourceOrders and points the RowFilter of the DefaultView of
 * DSPurchaseOrderInfo's "Table1" at that order's lines. It sums OpenQty and scanned quantity for
 * lines whose ItemID matches the selected item, and binds the result to a grid through the
 * designer's table style. The pbX image closes the form with Cancel and is shown only on one OS
 * version check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CalteZo.AllOrdersMobile.Forms
{
	/// <summary>
	/// Summary description for FormOrderedList.
	/// </summary>
	public class FormOrderedList : AllOrdersMobileForm
	{
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGrid dataGridOrderedList;
		private System.Windows.Forms.Label labelLeftToPick;
		private System.Windows.Forms.Label labelLeftToPickCaption;
		private System.Windows.Forms.Label labelItem;
		private System.Windows.Forms.Label labelItemCaption;
		private System.Windows.Forms.Label labelHeader;
		private System.Windows.Forms.PictureBox pbX;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormOrderedList()
		{
			InitializeComponent();
			ShowPbX();
		}

		private void FormOrderedList_Load(object sender, System.EventArgs e)
		{
			// The selected row supplies both the name shown in labelItem and the ItemID that every
			// purchase-order line is matched against below.
			DataRowView drvSelectedItem = AppContext.BindingSourceOrderLineItems.Current as DataRowView;
			labelItem.Text = drvSelectedItem["ItemName"].ToString();

			// These column names must equal the MappingName values of the designer's
			// DataGridTextBoxColumns, or dataGridTableStyle1 will not apply to this table.
			DataTable dt = new DataTable();
			dt.Columns.Add("PO #");
			dt.Columns.Add("Vendor");
			dt.Columns.Add("Ord.");
			dt.Columns.Add("Scnd.");
			double ordered = 0, scanned = 0;

			// This is the table's shared DefaultView, so its RowFilter is overwritten for each
			// order and stays set to the last order's filter after loading.
			DataView dv = AppContext.DSPurchaseOrderInfo.Tables["Table1"].DefaultView;

			foreach (DataRowView drvPO in AppContext.BindingSourceOrders.List)
			{
				double dOrdered = 0, dScanned = 0;
				dv.RowFilter = string.Format("OrderID = {0}", drvPO["OrderID"].ToString());

				foreach (DataRowView drvLI in dv)
				{
					// ItemID values are compared as strings, so both sides must format the same
					// way to match.
					if (drvLI["ItemID"].ToString() == drvSelectedItem["ItemID"].ToString())
					{
						dScanned += AppContext.GetScannedQuantity(string.Format("OrderID = {0} and LineNo = {1}", drvPO["OrderID"].ToString(), drvLI["LineNo"].ToString()));
						dOrdered += double.Parse(drvLI["OpenQty"].ToString());
					}
				}

				// An order appears in the grid only when it has open quantity for this item, but
				// its scanned quantity still counts toward the total.
				if (dOrdered > 0)
				{
					object[] o = {drvPO["OrderID"], drvPO["VendorName"], dOrdered, dScanned};
					dt.Rows.Add(o);
				}

				ordered += dOrdered;
				scanned += dScanned;
			}

			// Example: order A has 5 open and 2 scanned, order B has 3 open and 0 scanned, so this
			// shows 8 - 2 = 6.
			labelLeftToPick.Text = (ordered - scanned).ToString();
			dataGridOrderedList.DataSource = dt;
		}

		private void pbX_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// The close image is visible only when the OS version is 5.2 with a build of at least
		/// 23000, and hidden otherwise.
		/// </summary>
		private void ShowPbX()
		{
			if (Environment.OSVersion.Version.Major == 5 &&
				Environment.OSVersion.Version.Minor == 2 &&
				Environment.OSVersion.Version.Build >= 23000)
			{
				pbX.Visible = true;
			}
			else
			{
				pbX.Visible = false;
			}
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrderedList));
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridOrderedList = new System.Windows.Forms.DataGrid();
			this.labelLeftToPick = new System.Windows.Forms.Label();
			this.labelLeftToPickCaption = new System.Windows.Forms.Label();
			this.labelItem = new System.Windows.Forms.Label();
			this.labelItemCaption = new System.Windows.Forms.Label();
			this.labelHeader = new System.Windows.Forms.Label();
			this.pbX = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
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
			this.dataGridTextBoxColumn1.Width = 45;
			this.dataGridTextBoxColumn1.HeaderText = "PO #";
			this.dataGridTextBoxColumn1.MappingName = "PO #";
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.Width = 130;
			this.dataGridTextBoxColumn2.HeaderText = "Vendor";
			this.dataGridTextBoxColumn2.MappingName = "Vendor";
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
			this.dataGridTextBoxColumn4.HeaderText = "Scnd.";
			this.dataGridTextBoxColumn4.MappingName = "Scnd.";
			this.dataGridTextBoxColumn4.Width = 35;
			// 
			// dataGridOrderedList
			// 
			this.dataGridOrderedList.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridOrderedList.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.dataGridOrderedList.Location = new System.Drawing.Point(3, 67);
			this.dataGridOrderedList.Name = "dataGridOrderedList";
			this.dataGridOrderedList.AllowSorting = false;
			this.dataGridOrderedList.Size = new System.Drawing.Size(234, 224);
			this.dataGridOrderedList.TabIndex = 0;
			this.dataGridOrderedList.TableStyles.Add(this.dataGridTableStyle1);
			// 
			// labelLeftToPick
			// 
			this.labelLeftToPick.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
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
			this.labelLeftToPickCaption.Text = "Left To Scan:";
			// 
			// labelItem
			// 
			this.labelItem.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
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
			// labelHeader
			// 
			this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelHeader.Location = new System.Drawing.Point(0, 0);
			this.labelHeader.Name = "labelHeader";
			this.labelHeader.Size = new System.Drawing.Size(240, 20);
			this.labelHeader.Text = "Ordered List";
			this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pbX
			// 
			this.pbX.Image = ((System.Drawing.Image) (resources.GetObject("pbX.Image")));
			this.pbX.Location = new System.Drawing.Point(223, 3);
			this.pbX.Name = "pbX";
			this.pbX.Size = new System.Drawing.Size(14, 14);
			this.pbX.Click += new System.EventHandler(this.pbX_Click);
			// 
			// FormOrderedList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.pbX);
			this.Controls.Add(this.dataGridOrderedList);
			this.Controls.Add(this.labelLeftToPick);
			this.Controls.Add(this.labelLeftToPickCaption);
			this.Controls.Add(this.labelItem);
			this.Controls.Add(this.labelItemCaption);
			this.Controls.Add(this.labelHeader);
			this.Name = "FormOrderedList";
			this.Text = AppContext.GetApplicationName();
			this.Load += new System.EventHandler(this.FormOrderedList_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
