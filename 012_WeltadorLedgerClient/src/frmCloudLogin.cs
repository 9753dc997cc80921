/*
 * Runs an OpenID authorization-code sign-in inside an embedded browser. On load it builds an
 * authorization URL with a fresh GUID state and navigates to it. Each completed page is checked,
 * and once the browser reaches the configured return URL, the code, state and error query values
 * are read, the state is compared, the code is exchanged for tokens, and the first token is used
 * to log in to the data service. Success sets Connected and closes the form; any exception is
 * shown in a message box and also closes it.
 */
using Weltador.Ledger.Client.Enumarations;
using Weltador.Ledger.Client.Helpers;
using Weltador.Ledger.TypeLibrary;
using System;
using System.Windows.Forms;

namespace Weltador.Ledger.Client
{
    public partial class frmCloudLogin : Form
    {
        ApplicationSettingsDto settings;
        OpenIDHelper helper;
        /// <summary>
        /// The return URL must echo this value back, or the login is rejected.
        /// </summary>
        string state = "";
        string navigateUrl;
        /// <summary>
        /// Set to true only after the token exchange and login succeed; it stays false when the
        /// form closes on an error.
        /// </summary>
        public bool Connected;
        public frmCloudLogin(ApplicationSettingsDto settings)
        {
           this.settings = settings;
            InitializeComponent();
        }

        private void frmCloudLogin_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            GetOpenIDConfigurations();
            AddBrowser();
        }

        private void GetOpenIDConfigurations()
        {
            helper = new OpenIDHelper(settings.OpenIdInformations);
            state = Guid.NewGuid().ToString();
            navigateUrl = helper.GenerateUrl(state);
        }
        private void AddBrowser()
        {
            browser.Navigate(navigateUrl);
        }

        private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.Default;
                // Pages before the return URL, such as the provider's own login screens, pass
                // through with no action.
                if (e.Url.ToString().StartsWith(settings.OpenIdInformations.ReturnUrl))
                {
                    string code = GetQueryValue(e.Url.ToString(), "code");
                    // This local shadows the field, so the comparison below uses this.state for
                    // the generated value.
                    string state = GetQueryValue(e.Url.ToString(), "state");
                    string error = GetQueryValue(e.Url.ToString(), "error");
                    if (state != this.state)
                        throw new Exception("Invalid state!");

                    if (!string.IsNullOrEmpty(error))
                        throw new Exception(error);

                    ReceiverUserInfo(code);
                    Connected = true;
                    CloseForm();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                CloseForm();
            }
            
        }

        private void ReceiverUserInfo(string code)
        {
            Language Language = Language.tr;
            // Item1 is used both for the data service login and as the stored authentication
            // token.
            Tuple<string, string> tokens = helper.GetTokenByCode(code, settings.OpenIdInformations.ClientId, settings.OpenIdInformations.ClientSecret, settings.OpenIdInformations.ReturnUrl, helper._openIDConfiguration.TokenEndpoint);
            UserType user = DataServiceHelper.Login("", "", tokens.Item1, Language);
            if (!string.IsNullOrEmpty(user.ErrorMessage))
                throw new Exception(user.ErrorMessage);

            user.Authentication.Token = tokens.Item1;
            App.SetUser(user);
            UtilityHelper.SaveConfig();
            SetServiceAddressToDB();
        }

        private void SetServiceAddressToDB()
        {
            try
            {
                // A failure here is shown but not rethrown, so the login still counts as
                // connected.
                App.DataService.UpsertSetting("WEBSERVICE", App.WebServiceAddress);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private string GetQueryValue(string adress, string name)
        {
            // For "return?code=abc&state=123" the pairs are "code=abc" and "state=123", so asking
            // for "state" gives "123". Values are not URL-decoded. An address without '?' or a
            // pair without '=' throws, and the caller's catch reports that.
            var query = adress.Split('?')[1].Split('&');
            foreach (var item in query)
            {
                string itemName = item.Split('=')[0];
                string itemValue = item.Split('=')[1];
                if (itemName == name)
                    return itemValue;
            }
            // A missing error yields an empty string, meaning no error, while a missing state
            // fails the GUID comparison.
            return "";
        }
        private void CloseForm()
        {
            // Close is marshalled onto the form's own thread when called from another one.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => {
                    this.Close();
                }));
            }
            else
            {
                this.Close();
            }
           
        }

    }
}
