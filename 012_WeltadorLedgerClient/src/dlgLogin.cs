/*
 * Shows a login dialog that collects a user name, password and language, optionally gets an OpenID
 * token with a password grant, then logs in through the data service and stores the returned user
 * in App. On load it fills fields from saved values and shows the service address; changing the
 * language switches the culture and relabels the controls. A successful login saves the config,
 * writes the service address as a setting and closes the form. Any failure shows a message box and
 * leaves the dialog open; pressing Enter in either text box runs the same path as OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Ledger.Client.Helpers;
using Weltador.Ledger.TypeLibrary;

namespace Weltador.Ledger.Client
{
    public class dlgLogin : MyForm
    {
        /// <summary>
        /// Must be set before OK is pressed, because btnOK_Click reads IsOpenIdEnabled and
        /// OpenIdInformations from it.
        /// </summary>
        private ApplicationSettingsDto settings = null;

        private IContainer components = null;
        private PictureBox pictureBox1;
        private Label lblPleaseEnter;
        private Label lblUserName;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private Label lblPassword;
        private Label lblLanguage;
        private ComboBox cmbLanguage;
        private Button btnOK;
        private Button btnQuit;
        private StatusStrip statusBar;
        private ToolStripStatusLabel webServiceUrlLabel;

        public dlgLogin(ApplicationSettingsDto settings)
        {
            this.settings = settings;
            InitializeComponent();
            // When a user name was saved, the password box gets tab index 0 so the cursor starts
            // there.
            if (!string.IsNullOrEmpty(App.SavedUsername))
            {
                txtPassword.TabIndex = 0;
                txtUsername.TabIndex = 1;
            }
        }

        private void dlgLogin_Load(object sender, EventArgs e)
        {
            try
            {
                // Items are { "Türkçe", "English" }, so any saved language other than "en-US"
                // selects Turkish. The index starts at -1, so this assignment also raises
                // cmbLanguage_SelectedIndexChanged.
                cmbLanguage.SelectedIndex = App.SavedLang == "en-US" ? 1 : 0;
                txtUsername.Text = App.SavedUsername;
                webServiceUrlLabel.Text = App.WebServiceAddress + "/LedgerService.svc";
                Translations();
                SetCulture(cmbLanguage.Text == "English" ? "en-US" : "tr-TR");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }


        private void btnQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The language passed to Login is decided by the visible item text, not by the
                // index.
                Enumarations.Language language = cmbLanguage.Text == @"English" ? Enumarations.Language.en : Enumarations.Language.tr;
                string username = txtUsername.Text;
                string password = txtPassword.Text;
                // Stays empty when OpenID is off, and this empty value is still passed to Login
                // and stored on the user.
                string token = "";
                string openIdError = "";
                UserType userType;

                if (settings.IsOpenIdEnabled == true)
                {
                    OpenIDHelper helper = new OpenIDHelper(settings.OpenIdInformations);
                    var response = helper.GetTokenByPassword(username, password, settings.OpenIdInformations.ClientId, settings.OpenIdInformations.ClientSecret, helper._openIDConfiguration.TokenEndpoint, out openIdError);
                    // A non-empty error from the token request stops the login before the data
                    // service is called.
                    if (string.IsNullOrEmpty(openIdError) == false)
                    {
                        throw new Exception(openIdError);
                    }
                    else
                    {
                        token = response.Item1;
                    }
                }

                userType = DataServiceHelper.Login(username, password, token, language);
                // A non-empty ErrorMessage is thrown, so App.SetUser, the config save and Close
                // are all skipped.
                if(string.IsNullOrEmpty(userType.ErrorMessage) == false) 
                {
                    throw new Exception(userType.ErrorMessage);
                }
                userType.Authentication.Token = token;
                App.SetUser(userType);

                // SetServiceAddressToDB catches its own errors, so a failure there shows a message
                // but the dialog still closes.
                UtilityHelper.SaveConfig();
                SetServiceAddressToDB();
                Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void Translations()
        {
            Text = Resources.Login + @" - " + Resources.WELTADORLedgerApplication;
            lblPleaseEnter.Text = Resources.PleaseEnterYourCredentials;
            lblUserName.Text = Resources.UserName + @":";
            lblPassword.Text = Resources.Password + @":";
            lblLanguage.Text = Resources.Language + @":";
            btnQuit.Text = Resources.Quit;
        }

        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SetCulture(cmbLanguage.Text == "English" ? "en-US" : "tr-TR");
                Translations();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void txtUsername_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the user name box submits at once, with whatever password is currently
            // typed.
            if (e.KeyCode == Keys.Return)
                btnOK_Click(sender, e);
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnOK_Click(sender, e);
        }

        private void SetServiceAddressToDB()
        {
            try
            {
                // Stores the current address under the "WEBSERVICE" key.
                App.DataService.UpsertSetting("WEBSERVICE", App.WebServiceAddress);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Checks a fixed XML file against a fixed schematron file, joins the errors into one
        /// string and collects words from it that occur more than once.
        /// </summary>
        private void CheckSchematronErrorOnStaticFile()
        {
            String schematronContent = @"D:\Temp\Defter\sch\edefter_kebir.sch";
            List<ValidationError> validationErrors = UtilityHelper.CheckValidation(@"D:\Temp\Defter\1234567890-202005-K-000001_NOTSIGNED.xml", "KEBIR_DEFTERI", false, schematronContent);

            if (validationErrors != null && validationErrors.Count > 0)
            {
                string errorString = "";
                foreach (ValidationError error in validationErrors)
                {
                    errorString += error.ErrorType + ":" + error.Error + Environment.NewLine;
                }

                // Takes the text from just after the first "@" up to and including the first "#",
                // then splits it on spaces. For "x@a b a c#", '@' is at 1 and '#' is at 9, so
                // Substring(2, 8) gives "a b a c#" and the words are ["a","b","a","c#"].
                var errorStringMessage = errorString.Substring(errorString.IndexOf("@")+1, (errorString.IndexOf("#") - errorString.IndexOf("@"))).Split(' ');
                List<string> returnedErrorList = new List<string>();
                // Each word is compared with every later word. In the example, the first "a"
                // matches a later "a" and is added; "b" and the second "a" find no later match, so
                // the list is ["a"].
                for (int i = 0; i < errorStringMessage.Length - 1; i++)
                {
                    var first = errorStringMessage[i];
                    bool Duplicate = false;
                    for (int u = i + 1; u < errorStringMessage.Length; u++)
                    {
                        var other = errorStringMessage[u];
                        if (first == other)
                        {
                            Duplicate = true;
                            break;
                        }
                    }

                    if (Duplicate)
                    {
                        returnedErrorList.Add(first);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout and event wiring. ControlBox is false, so the dialog can only be
        /// closed by Quit or a successful OK.
        /// </summary>
        private void InitializeComponent()
        {
            btnQuit = new Button();
            btnOK = new Button();
            cmbLanguage = new ComboBox();
            lblLanguage = new Label();
            txtPassword = new TextBox();
            lblPassword = new Label();
            txtUsername = new TextBox();
            lblUserName = new Label();
            lblPleaseEnter = new Label();
            pictureBox1 = new PictureBox();
            statusBar = new StatusStrip();
            webServiceUrlLabel = new ToolStripStatusLabel();
            ((ISupportInitialize)pictureBox1).BeginInit();
            statusBar.SuspendLayout();
            SuspendLayout();
            // 
            // btnQuit
            // 
            btnQuit.Location = new Point(172, 321);
            btnQuit.Name = "btnQuit";
            btnQuit.Size = new Size(165, 23);
            btnQuit.TabIndex = 4;
            btnQuit.Text = "&Quit";
            btnQuit.UseVisualStyleBackColor = true;
            btnQuit.Click += new EventHandler(btnQuit_Click);
            // 
            // btnOK
            // 
            btnOK.Location = new Point(9, 321);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(157, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // cmbLanguage
            // 
            cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLanguage.FormattingEnabled = true;
            cmbLanguage.Items.AddRange(new object[] { "Türkçe", "English" });
            cmbLanguage.Location = new Point(105, 280);
            cmbLanguage.Name = "cmbLanguage";
            cmbLanguage.Size = new Size(232, 21);
            cmbLanguage.TabIndex = 2;
            cmbLanguage.SelectedIndexChanged += new EventHandler(cmbLanguage_SelectedIndexChanged);
            // 
            // lblLanguage
            // 
            lblLanguage.AutoSize = true;
            lblLanguage.Location = new Point(6, 280);
            lblLanguage.Name = "lblLanguage";
            lblLanguage.Size = new Size(58, 13);
            lblLanguage.TabIndex = 6;
            lblLanguage.Text = "Language:";
            // 
            // txtPassword
            // 
            txtPassword.Location = new Point(105, 242);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(232, 20);
            txtPassword.TabIndex = 1;
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.KeyDown += new KeyEventHandler(txtPassword_KeyDown);
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Location = new Point(6, 246);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(56, 13);
            lblPassword.TabIndex = 4;
            lblPassword.Text = "Password:";
            // 
            // txtUsername
            // 
            txtUsername.Location = new Point(105, 211);
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new Size(232, 20);
            txtUsername.TabIndex = 0;
            txtUsername.KeyDown += new KeyEventHandler(txtUsername_KeyDown);
            // 
            // lblUserName
            // 
            lblUserName.AutoSize = true;
            lblUserName.Location = new Point(6, 215);
            lblUserName.Name = "lblUserName";
            lblUserName.Size = new Size(63, 13);
            lblUserName.TabIndex = 2;
            lblUserName.Text = "User Name:";
            // 
            // lblPleaseEnter
            // 
            lblPleaseEnter.AutoSize = true;
            lblPleaseEnter.Location = new Point(6, 185);
            lblPleaseEnter.Name = "lblPleaseEnter";
            lblPleaseEnter.Size = new Size(308, 13);
            lblPleaseEnter.TabIndex = 1;
            lblPleaseEnter.Text = "Please enter your credentials for connect to WELTADOR  e-Ledger Client";
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Top;
            pictureBox1.Image = Resources.ifsedefter;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(349, 180);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // statusBar
            // 
            statusBar.Items.AddRange(new ToolStripItem[] { webServiceUrlLabel });
            statusBar.Location = new Point(0, 358);
            statusBar.Name = "statusBar";
            statusBar.Size = new Size(349, 22);
            statusBar.TabIndex = 7;
            // 
            // webServiceUrlLabel
            // 
            webServiceUrlLabel.BackColor = Color.Transparent;
            webServiceUrlLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            webServiceUrlLabel.Name = "webServiceUrlLabel";
            webServiceUrlLabel.Size = new Size(11, 17);
            webServiceUrlLabel.Text = "-";
            // 
            // dlgLogin
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(349, 380);
            ControlBox = false;
            Controls.Add(statusBar);
            Controls.Add(btnQuit);
            Controls.Add(btnOK);
            Controls.Add(cmbLanguage);
            Controls.Add(lblLanguage);
            Controls.Add(txtPassword);
            Controls.Add(lblPassword);
            Controls.Add(txtUsername);
            Controls.Add(lblUserName);
            Controls.Add(lblPleaseEnter);
            Controls.Add(pictureBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = Resources.ifsgib;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgLogin";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Kullanıcı Girişi";
            TopMost = true;
            Load += new EventHandler(dlgLogin_Load);
            ((ISupportInitialize)pictureBox1).EndInit();
            statusBar.ResumeLayout(false);
            statusBar.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
