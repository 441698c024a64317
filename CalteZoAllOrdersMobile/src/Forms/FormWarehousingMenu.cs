/*
 * A Windows Forms menu screen that opens each warehousing task as a modal dialog and submits
 * pending adjustments. Find, Adjust, Move Bin, Transfer Location and See List each build their
 * form in a using block, so it is disposed once ShowDialog returns. Submit Scans loads every
 * stored adjustment, sends them through WarehousingUtilities and reports the outcome in a message
 * box. Change Activity closes this menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CalteZo.AllOrdersMobile.Classes;
using CalteZo.AllOrdersMobile.Model;
using CalteZo.AllOrdersMobile.Forms.Warehousing;

namespace CalteZo.AllOrdersMobile.Forms
{
    public class FormWarehousingMenu : Form
    {
        private Label labelHeader;
        private Button seeListButton;
        private Button submitScansButton;
        private Button changeActivityButton;
        private Panel panelBottom;
        private Panel panelTop;
        private Button transferLocationButton;
        private Button moveBinButton;
        private Button button4;
        private Button findButton;
        private PictureBox pictureBoxFind;
        private PictureBox pictureBoxAdjust;
        private PictureBox pictureBoxTransferLocation;
        private PictureBox pictureBoxMoveBin;
        private IContainer components = null;

        public FormWarehousingMenu()
        {
            InitializeComponent();
        }

        private void findButton_Click(object sender, EventArgs e)
        {
            using (FormFind newForm = new FormFind())
            {
                newForm.ShowDialog();
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Adjust
            using (var newForm = new FormAdjust())
            {
                newForm.ShowDialog();
            }
        }

        /// <summary>
        /// Move Bin and Transfer Location open the same FormMove on its From screen and differ only
        /// in the transfer type passed.
        /// </summary>
        private void moveBinButton_Click(object sender, EventArgs e)
        {
            // Move Bin
            using (FormMove newForm = new FormMove(MoveScreen.From, TypeOfTransfer.Bin, null, true))
            {
                newForm.ShowDialog();
            }
        }

        private void transferLocationButton_Click(object sender, EventArgs e)
        {
            // Transfer Location
            using (FormMove newForm = new FormMove(MoveScreen.From, TypeOfTransfer.Location, null, true))
            {
                newForm.ShowDialog();
            }
        }

        private void seeListButton_Click(object sender, EventArgs e)
        {
            // See List
            using (FormPendingAdjustmentsList newForm = new FormPendingAdjustmentsList())
            {
                newForm.ShowDialog();
            }
        }

        private void submitScansButton_Click(object sender, EventArgs e)
        {
            SubmitScansAndProcessResults();
        }

        private void changeActivityButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns true only when the submission completes with no error rows; an empty list, a
        /// thrown exception or any error row each give false.
        /// </summary>
        private Boolean SubmitScansAndProcessResults()
        {
            DataRow[] submitErrors = null;
            
            // submit scans
            List<Adjustments> adjustments = Adjustments.GetAll();
            
            // With no pending adjustments nothing is sent, and the user is told so.
            if (adjustments.Count == 0)
            {
                MessageBox.Show(Properties.Resources.NoPendingAdjustments);
                return false;
            }
            
            try
            {
                DataSet dataset = WarehousingUtilities.SubmitPendingAdjustments(adjustments);
                // Only the first returned table is checked; for example, three rows with one
                // Message of ERROR count as a failed submission.
                submitErrors = dataset.Tables[0].Select("Message = 'ERROR'");
            }
            catch (Exception ex)
            {
                // The exception is logged, and its message is appended to the localized text shown
                // to the user.
                Logging.LogException(ex);
                MessageBox.Show(Properties.Resources.ScansSubmissionException + " " + ex.Message);
                return false;
            }

            if (submitErrors != null && submitErrors.Length > 0)
            {
                MessageBox.Show(Properties.Resources.ScansSubmissionError + " " + Properties.Resources.ScansSubmissionErrorHint);
                return false;
            }
            else
            {
                MessageBox.Show(Properties.Resources.ScansSubmissionSuccess);
                return true;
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

        /// <summary>
        /// The header is docked top, the three action buttons sit in a 90-pixel bottom panel, and
        /// four 40-pixel task buttons with icons at x=17 fill a scrolling top panel. panelTop is
        /// added before the other two, so it is docked last and fills the space they leave.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormWarehousingMenu));
            this.labelHeader = new Label();
            this.seeListButton = new Button();
            this.submitScansButton = new Button();
            this.changeActivityButton = new Button();
            this.panelBottom = new Panel();
            this.panelTop = new Panel();
            this.transferLocationButton = new Button();
            this.moveBinButton = new Button();
            this.button4 = new Button();
            this.findButton = new Button();
            this.pictureBoxFind = new PictureBox();
            this.pictureBoxAdjust = new PictureBox();
            this.pictureBoxMoveBin = new PictureBox();
            this.pictureBoxTransferLocation = new PictureBox();
            this.panelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Dock = DockStyle.Top;
            this.labelHeader.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelHeader.Location = new Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(240, 20);
            this.labelHeader.Text = "Warehousing Menu";
            this.labelHeader.TextAlign = ContentAlignment.TopCenter;
            // 
            // seeListButton
            // 
            this.seeListButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.seeListButton.BackColor = Color.White;
            this.seeListButton.Location = new Point(3, 11);
            this.seeListButton.Name = "seeListButton";
            this.seeListButton.Size = new Size(234, 20);
            this.seeListButton.TabIndex = 8;
            this.seeListButton.Text = "See List";
            this.seeListButton.Click += new EventHandler(this.seeListButton_Click);
            // 
            // submitScansButton
            // 
            this.submitScansButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.submitScansButton.BackColor = Color.White;
            this.submitScansButton.Location = new Point(3, 36);
            this.submitScansButton.Name = "submitScansButton";
            this.submitScansButton.Size = new Size(234, 20);
            this.submitScansButton.TabIndex = 9;
            this.submitScansButton.Text = "Submit Scans";
            this.submitScansButton.Click += new EventHandler(this.submitScansButton_Click);
            // 
            // changeActivityButton
            // 
            this.changeActivityButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.changeActivityButton.BackColor = Color.White;
            this.changeActivityButton.Location = new Point(3, 60);
            this.changeActivityButton.Name = "changeActivityButton";
            this.changeActivityButton.Size = new Size(234, 20);
            this.changeActivityButton.TabIndex = 10;
            this.changeActivityButton.Text = "Change Activity";
            this.changeActivityButton.Click += new EventHandler(this.changeActivityButton_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = Color.White;
            this.panelBottom.Controls.Add(this.submitScansButton);
            this.panelBottom.Controls.Add(this.changeActivityButton);
            this.panelBottom.Controls.Add(this.seeListButton);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 204);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(240, 90);
            // 
            // panelTop
            // 
            this.panelTop.AutoScroll = true;
            this.panelTop.BackColor = Color.White;
            this.panelTop.Controls.Add(this.pictureBoxTransferLocation);
            this.panelTop.Controls.Add(this.pictureBoxMoveBin);
            this.panelTop.Controls.Add(this.pictureBoxAdjust);
            this.panelTop.Controls.Add(this.pictureBoxFind);
            this.panelTop.Controls.Add(this.transferLocationButton);
            this.panelTop.Controls.Add(this.moveBinButton);
            this.panelTop.Controls.Add(this.button4);
            this.panelTop.Controls.Add(this.findButton);
            this.panelTop.Dock = DockStyle.Fill;
            this.panelTop.Location = new Point(0, 20);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(240, 184);
            // 
            // transferLocationButton
            // 
            this.transferLocationButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.transferLocationButton.BackColor = Color.White;
            this.transferLocationButton.Location = new Point(3, 141);
            this.transferLocationButton.Name = "transferLocationButton";
            this.transferLocationButton.Size = new Size(234, 40);
            this.transferLocationButton.TabIndex = 19;
            this.transferLocationButton.Text = "Transfer Location";
            this.transferLocationButton.Click += new EventHandler(this.transferLocationButton_Click);
            // 
            // moveBinButton
            // 
            this.moveBinButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.moveBinButton.BackColor = Color.White;
            this.moveBinButton.Location = new Point(3, 95);
            this.moveBinButton.Name = "moveBinButton";
            this.moveBinButton.Size = new Size(234, 40);
            this.moveBinButton.TabIndex = 18;
            this.moveBinButton.Text = "Move Bin";
            this.moveBinButton.Click += new EventHandler(this.moveBinButton_Click);
            // 
            // button4
            // 
            this.button4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.button4.BackColor = Color.White;
            this.button4.Location = new Point(3, 49);
            this.button4.Name = "button4";
            this.button4.Size = new Size(234, 40);
            this.button4.TabIndex = 17;
            this.button4.Text = "Adjust";
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // findButton
            // 
            this.findButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.findButton.BackColor = Color.White;
            this.findButton.Location = new Point(3, 5);
            this.findButton.Name = "findButton";
            this.findButton.Size = new Size(234, 40);
            this.findButton.TabIndex = 16;
            this.findButton.Text = "Find";
            this.findButton.Click += new EventHandler(this.findButton_Click);
            // 
            // pictureBoxFind
            // 
            this.pictureBoxFind.Image = (Image)resources.GetObject("pictureBoxFind.Image");
            this.pictureBoxFind.Location = new Point(17, 12);
            this.pictureBoxFind.Name = "pictureBoxFind";
            this.pictureBoxFind.Size = new Size(30, 25);
            this.pictureBoxFind.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // pictureBoxAdjust
            // 
            this.pictureBoxAdjust.Image = (Image)resources.GetObject("pictureBoxAdjust.Image");
            this.pictureBoxAdjust.Location = new Point(17, 56);
            this.pictureBoxAdjust.Name = "pictureBoxAdjust";
            this.pictureBoxAdjust.Size = new Size(30, 25);
            this.pictureBoxAdjust.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // pictureBoxMoveBin
            // 
            this.pictureBoxMoveBin.Image = (Image)resources.GetObject("pictureBoxMoveBin.Image");
            this.pictureBoxMoveBin.Location = new Point(17, 102);
            this.pictureBoxMoveBin.Name = "pictureBoxMoveBin";
            this.pictureBoxMoveBin.Size = new Size(30, 25);
            this.pictureBoxMoveBin.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // pictureBoxTransferLocation
            // 
            this.pictureBoxTransferLocation.Image = (Image)resources.GetObject("pictureBoxTransferLocation.Image");
            this.pictureBoxTransferLocation.Location = new Point(17, 148);
            this.pictureBoxTransferLocation.Name = "pictureBoxTransferLocation";
            this.pictureBoxTransferLocation.Size = new Size(30, 25);
            this.pictureBoxTransferLocation.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // FormWarehousingMenu
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.labelHeader);
            this.Name = "FormWarehousingMenu";
            this.Text = AppContext.GetApplicationName();
            this.panelBottom.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
