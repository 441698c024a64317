/*
 * Shows one sales order's header and its lines. The header comes from the current row of
 * AppContext.BindingSourceOrders when the control is built. The lines appear in a grid. Its two
 * buttons leave all navigation to the main form, which loads either the pick screen or the order
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Forms;

namespace CalteZo.AllOrdersMobile.Controls
{
    /// <summary>
    /// Shows the lines of the current sales order. The grid style binds only to a table named
    /// "Table1".
    /// </summary>
    public class UserControlSOLineList : UserControl
    {
        private IContainer components = null;

        private Button buttonOpenSelected;
        /// <summary>
        /// Public so the hosting code can bind the line data; this control never sets DataSource
        /// itself.
        /// </summary>
        public DataGrid dataGridSOLineList;
        private DataGridTableStyle dataGridTableStyle;
        private Label labelHeader;
        private DataGridTextBoxColumn dataGridTextBoxColumn1;
        private DataGridTextBoxColumn dataGridTextBoxColumn2;
        private DataGridTextBoxColumn dataGridTextBoxColumn3;
        private Label labelCustomer;
        private Label labelCustomerCaption;
        private Label labelSONumber;
        private Label labelOrderCaption;
        private Label labelLocation;
        private Label labelLocationCaption;
        private DataGridTextBoxColumn dataGridTextBoxColumn4;
        private DataGridTextBoxColumn dataGridTextBoxColumn5;
        private Button buttonOrderList;

        public UserControlSOLineList()
        {
            // The labels written below exist only after InitializeComponent creates them, so this
            // call must come first.
            InitializeComponent();

            // The header labels are filled once, here, from whichever order row is current when
            // the control is built, so the order must be selected before construction. A null
            // Current, or a current item that is not a DataRowView, throws on the next line.
            DataRowView drv = AppContext.BindingSourceOrders.Current as DataRowView;

            // A missing column name throws here; a DBNull value shows as an empty label.
            this.labelCustomer.Text = drv["CustomerName"].ToString();
            this.labelSONumber.Text = drv["OrderID"].ToString();
            this.labelLocation.Text = drv["LocationName"].ToString();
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
        /// The grid is anchored on all four sides, so it stretches between the fixed header labels
        /// above y=85 and the two bottom-anchored buttons. Dpi scaling against a 96 DPI base
        /// enlarges the layout on denser screens.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOpenSelected = new Button();
            this.dataGridSOLineList = new DataGrid();
            this.dataGridTableStyle = new DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new DataGridTextBoxColumn();
            this.dataGridTextBoxColumn5 = new DataGridTextBoxColumn();
            this.labelHeader = new Label();
            this.labelCustomer = new Label();
            this.labelCustomerCaption = new Label();
            this.labelSONumber = new Label();
            this.labelOrderCaption = new Label();
            this.labelLocation = new Label();
            this.labelLocationCaption = new Label();
            this.buttonOrderList = new Button();
            this.SuspendLayout();
            // 
            // buttonOpenSelected
            // 
            this.buttonOpenSelected.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonOpenSelected.BackColor = Color.White;
            this.buttonOpenSelected.Location = new Point(3, 245);
            this.buttonOpenSelected.Name = "buttonOpenSelected";
            this.buttonOpenSelected.Size = new Size(234, 20);
            this.buttonOpenSelected.TabIndex = 1;
            this.buttonOpenSelected.Text = "Go To Pick";
            this.buttonOpenSelected.Click += new EventHandler(this.buttonOpenSelected_Click_1);
            // 
            // dataGridSOLineList
            // 
            this.dataGridSOLineList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridSOLineList.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dataGridSOLineList.GridLineColor = Color.White;
            this.dataGridSOLineList.HeaderBackColor = Color.White;
            this.dataGridSOLineList.Location = new Point(3, 85);
            this.dataGridSOLineList.Name = "dataGridSOLineList";
            this.dataGridSOLineList.AllowSorting = false;
            this.dataGridSOLineList.Size = new Size(234, 154);
            this.dataGridSOLineList.TabIndex = 0;
            this.dataGridSOLineList.TableStyles.Add(this.dataGridTableStyle);
            // 
            // dataGridTableStyle
            // 
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
            this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumn5);
            this.dataGridTableStyle.MappingName = "Table1";
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "Ln";
            this.dataGridTextBoxColumn1.MappingName = "LineNo";
            this.dataGridTextBoxColumn1.Width = 30;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Item";
            this.dataGridTextBoxColumn2.MappingName = "ItemName";
            this.dataGridTextBoxColumn2.Width = 120;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "Ord.";
            this.dataGridTextBoxColumn3.MappingName = "OpenQty";
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.FormatInfo = null;
            this.dataGridTextBoxColumn4.HeaderText = "Pckd.";
            this.dataGridTextBoxColumn4.MappingName = "Picked";
            // 
            // dataGridTextBoxColumn5
            // 
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.FormatInfo = null;
            this.dataGridTextBoxColumn5.HeaderText = "UM";
            this.dataGridTextBoxColumn5.MappingName = "UM";
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = DockStyle.Top;
            this.labelHeader.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelHeader.Location = new Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(240, 20);
            this.labelHeader.Text = "Select A SO Line To Pick";
            this.labelHeader.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelCustomer
            // 
            this.labelCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelCustomer.Location = new Point(68, 23);
            this.labelCustomer.Name = "labelCustomer";
            this.labelCustomer.Size = new Size(169, 20);
            this.labelCustomer.Text = "Customer";
            // 
            // labelCustomerCaption
            // 
            this.labelCustomerCaption.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelCustomerCaption.Location = new Point(3, 23);
            this.labelCustomerCaption.Name = "labelCustomerCaption";
            this.labelCustomerCaption.Size = new Size(51, 20);
            this.labelCustomerCaption.Text = "Cust:";
            // 
            // labelSONumber
            // 
            this.labelSONumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelSONumber.Location = new Point(68, 43);
            this.labelSONumber.Name = "labelSONumber";
            this.labelSONumber.Size = new Size(169, 20);
            this.labelSONumber.Text = "SO";
            // 
            // labelOrderCaption
            // 
            this.labelOrderCaption.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelOrderCaption.Location = new Point(3, 43);
            this.labelOrderCaption.Name = "labelOrderCaption";
            this.labelOrderCaption.Size = new Size(51, 20);
            this.labelOrderCaption.Text = "SO #:";
            // 
            // labelLocation
            // 
            this.labelLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelLocation.Location = new Point(68, 62);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new Size(169, 20);
            this.labelLocation.Text = "Location";
            // 
            // labelLocationCaption
            // 
            this.labelLocationCaption.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelLocationCaption.Location = new Point(3, 62);
            this.labelLocationCaption.Name = "labelLocationCaption";
            this.labelLocationCaption.Size = new Size(51, 20);
            this.labelLocationCaption.Text = "Loc.:";
            // 
            // buttonOrderList
            // 
            this.buttonOrderList.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonOrderList.BackColor = Color.White;
            this.buttonOrderList.Location = new Point(3, 271);
            this.buttonOrderList.Name = "buttonOrderList";
            this.buttonOrderList.Size = new Size(234, 20);
            this.buttonOrderList.TabIndex = 2;
            this.buttonOrderList.Text = "Order List";
            this.buttonOrderList.Click += new EventHandler(this.buttonOrderList_Click);
            // 
            // UserControlSOLineList
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.buttonOrderList);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.labelLocationCaption);
            this.Controls.Add(this.labelSONumber);
            this.Controls.Add(this.labelOrderCaption);
            this.Controls.Add(this.labelCustomer);
            this.Controls.Add(this.labelCustomerCaption);
            this.Controls.Add(this.buttonOpenSelected);
            this.Controls.Add(this.dataGridSOLineList);
            this.Controls.Add(this.labelHeader);
            this.Name = "UserControlSOLineList";
            this.Size = new Size(240, 294);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only opens the pick screen; the grid's selected row is not passed on.
        /// </summary>
        private void buttonOpenSelected_Click_1(object sender, EventArgs e)
        {
            AppContext.FormMainReference.LoadControlPickItems();
        }

        private void buttonOrderList_Click(object sender, EventArgs e)
        {
            // Header labels read the current order only at construction, so showing another order
            // needs a new instance of this control.
            AppContext.FormMainReference.LoadControlSOList();
        }
    }
}
