namespace CalteZo.AllOrdersMobile
{
    partial class FormMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "FormMain";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Deactivate += new System.EventHandler(this.FormMain_Deactivate);
            this.Activated += new System.EventHandler(this.FormMain_Activated);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
