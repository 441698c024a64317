/*
 * Logs the user in against the web service at the typed URL and then routes to the next screen.
 * The click handler checks that all three fields are filled and points the shared
 * AppContext.WSProxy at the URL. It stores the login reply in AppContext.UserRoles and the
 * credentials in AppContext.LoginInfo for later service calls. It then builds the company
 * preferences from the reply, runs the warehousing setup calls, saves the URL and credentials to
 * the settings, and picks the next screen from ShowActivities and the saved action. Any exception
 * along the way shows a message and leaves the user on this screen.
 */
namespace CalteZo.AllOrdersMobile.Controls
{
    using System;
    using AppContext = CalteZo.AllOrdersMobile.AppContext;
    using Action = CalteZo.AllOrdersMobile.Classes.Action;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using AOWebServicesReference;
    using Classes;

    /// <summary>
    /// Login screen: the web service URL, user name and password are sent to the web service. The
    /// reply holds the user's activities, preferences and company preferences.
    /// </summary>
    public class UserControlLogIn : UserControl
    {
        #region Data

        private IContainer components = null;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelWebServiceUrl;
        public System.Windows.Forms.TextBox textBoxWebServiceUrl;
        private System.Windows.Forms.Label labelUserName;
        public System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.Label labelPassword;
        public System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonLogIn;
        /// <summary>Set when the login stands in for the activity selector, which it then shows.</summary>
        public bool ShowActivities;

        #endregion

        public UserControlLogIn()
        {
            this.InitializeComponent();
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserControlLogIn));
            this.labelHeader = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelWebServiceUrl = new System.Windows.Forms.Label();
            this.textBoxWebServiceUrl = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonLogIn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.White;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 20);
            this.labelHeader.Text = "Log In";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
            this.pictureBoxLogo.Location = new System.Drawing.Point(3, 23);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(234, 80);
            // 
            // labelWebServiceUrl
            // 
            this.labelWebServiceUrl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelWebServiceUrl.BackColor = System.Drawing.Color.White;
            this.labelWebServiceUrl.Location = new System.Drawing.Point(3, 120);
            this.labelWebServiceUrl.Name = "labelWebServiceUrl";
            this.labelWebServiceUrl.Size = new System.Drawing.Size(65, 20);
            this.labelWebServiceUrl.Text = "URL: ";
            // 
            // textBoxWebServiceUrl
            // 
            this.textBoxWebServiceUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxWebServiceUrl.Location = new System.Drawing.Point(68, 119);
            this.textBoxWebServiceUrl.Name = "textBoxWebServiceUrl";
            this.textBoxWebServiceUrl.Size = new System.Drawing.Size(169, 21);
            this.textBoxWebServiceUrl.TabIndex = 0;
            // 
            // labelUserName
            // 
            this.labelUserName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelUserName.BackColor = System.Drawing.Color.White;
            this.labelUserName.Location = new System.Drawing.Point(3, 147);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(65, 20);
            this.labelUserName.Text = "User: ";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUserName.Location = new System.Drawing.Point(68, 146);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(169, 21);
            this.textBoxUserName.TabIndex = 1;
            // 
            // labelPassword
            // 
            this.labelPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPassword.BackColor = System.Drawing.Color.White;
            this.labelPassword.Location = new System.Drawing.Point(3, 174);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(65, 20);
            this.labelPassword.Text = "Password: ";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.Location = new System.Drawing.Point(68, 173);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(169, 21);
            this.textBoxPassword.TabIndex = 2;
            // 
            // buttonLogIn
            // 
            this.buttonLogIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLogIn.BackColor = System.Drawing.Color.White;
            this.buttonLogIn.Location = new System.Drawing.Point(3, 273);
            this.buttonLogIn.Name = "buttonLogIn";
            this.buttonLogIn.Size = new System.Drawing.Size(234, 20);
            this.buttonLogIn.TabIndex = 3;
            this.buttonLogIn.Text = "Log In";
            this.buttonLogIn.Click += new System.EventHandler(this.buttonLogIn_Click);
            // 
            // UserControlLogIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.labelWebServiceUrl);
            this.Controls.Add(this.textBoxWebServiceUrl);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.buttonLogIn);
            this.Name = "UserControlLogIn";
            this.Size = new System.Drawing.Size(240, 294);
            this.ResumeLayout(false);

        }

        #region Methods
        /// <summary>
        /// Called once the control is docked in the main form: the logo is centred when the box is
        /// at least as large as the image, and stretched to the box when it is smaller.
        /// </summary>
        public void ChangePictureBoxSizeMode()
        {
            // Example: a 234x80 box with a 200x60 image centres the image. A 300x60 image fails
            // the width test and is stretched to 234x80, changing its proportions.
            if (pictureBoxLogo.Width >= pictureBoxLogo.Image.Width && pictureBoxLogo.Height >= pictureBoxLogo.Image.Height)
                pictureBoxLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            else
                pictureBoxLogo.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        private void buttonLogIn_Click(object sender, EventArgs e)
        {
            // Only empty text is refused; a single space passes this check and is sent as typed.
            if (textBoxWebServiceUrl.Text.Length == 0 || textBoxUserName.Text.Length == 0 || textBoxPassword.Text.Length == 0)
            {
                MessageBox.Show("Web Service URL, User and Password are required!");
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The proxy is created on the first attempt and then reused. Its Url is reassigned
                // on every attempt, so an edited URL takes effect on retry.
                if (AppContext.WSProxy == null)
                    AppContext.WSProxy = new AOWebServices();
                AppContext.WSProxy.Url = textBoxWebServiceUrl.Text;

                // A refused login comes back as a SOAP fault, so nothing below runs and the user
                // stays on this screen.
                LoginInfo loginInfo = new LoginInfo { UserName = textBoxUserName.Text, Password = textBoxPassword.Text };
                AppContext.UserRoles = AppContext.WSProxy.Login(loginInfo);
                // LoginInfo is kept only after Login returns, and later service calls such as the
                // order lookups pass it back.
                AppContext.LoginInfo = loginInfo;

                // Tables[2] holds one row whose columns are named like the company preferences.
                DataRow drCompany = AppContext.UserRoles.Tables[2].Rows[0];
                // Convert.ToInt32 throws on a DBNull or non-numeric column value, so such a reply
                // ends in the catch below with the login message. By then UserRoles and LoginInfo
                // have already been assigned.
                AppContext.CompanyPreferences = new CompanyPreferenceContainer
                {
                    AllowNegativeInventory = Convert.ToInt32(drCompany["AllowNegativeInventory"]),
                    DenyMoreThanOrdered = Convert.ToInt32(drCompany["DenyMoreThanOrdered"]),
                    RMAInAvailable = Convert.ToInt32(drCompany["RMAInAvailable"]),
                    InTranInAvailable = Convert.ToInt32(drCompany["InTranInAvailable"]),
                    DenyReceivingMoreThanOrdered = Convert.ToInt32(drCompany["DenyReceivingMoreThanOrdered"])
                };
                WarehousingUtilities.PopulateSettingsWithPreferences();
                WarehousingUtilities.SynchronizeGeneralData();

                // Settings are written only after both setup calls return, so a failure in either
                // keeps the previously saved URL and credentials.
                AppContext.Settings.WebServiceUrl = textBoxWebServiceUrl.Text;
                AppContext.Settings.UserName = textBoxUserName.Text;
                AppContext.Settings.Password = textBoxPassword.Text;
                AppContext.SaveSettings();

                // Saved work that the user chose to upload at start goes back to its list;
                // otherwise the user chooses an activity.
                switch (ShowActivities ? -1 : AppContext.Settings.SavedAction)
                {
                    // When the login stands in for the selector, ShowActivities maps to -1 to
                    // reach the default branch. Otherwise SavedAction is compared with each Action
                    // cast to short, and any other saved value, Warehouse included, also falls to
                    // the activity selector.
                    case (short)Action.Ship:
                        AppContext.FormMainReference.LoadControlSOList();
                        break;
                    case (short)Action.Receive:
                        AppContext.FormMainReference.LoadControlPOList();
                        break;
                    case (short)Action.Count:
                        AppContext.FormMainReference.LoadControlCountView();
                        break;
                    default:
                        AppContext.FormMainReference.LoadControlActivitySelector();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is shown to the user; the full exception goes to the log.
                MessageBox.Show("Could not log in! " + ex.Message);
                Logging.LogException(ex);
            }
            finally
            {
                // This runs on success and on every exception alike, so the wait cursor is cleared
                // on each path out of the try.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
    }
}
