using System;
using System.Windows.Forms;

namespace CalteZo.AllOrdersMobile.Forms
{
    public class AllOrdersMobileForm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AllOrdersMobileForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "AllOrdersMobileForm";
            this.ResumeLayout(false);

        }

        protected override void OnLoad(EventArgs e)
        {
            this.Text = AppContext.GetApplicationName();
            base.OnLoad(e);
        }
    }
}
