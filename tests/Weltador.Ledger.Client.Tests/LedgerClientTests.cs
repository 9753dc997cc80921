using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Tests.Shared;
using Weltador.Ledger.Client.Helpers;
using Weltador.Ledger.Client.Services;
using Weltador.Ledger.TypeLibrary;
using Xunit;

namespace Weltador.Ledger.Client.Tests
{
    /// <summary>Starts the local ledger service stand-in (stubs/servers/LedgerService) for the tests.</summary>
    public sealed class LedgerServer : IDisposable
    {
        readonly StandInServer server;
        public readonly string Address;

        public LedgerServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = new StandInServer("LedgerService.exe", port.ToString());
            Address = "http://127.0.0.1:" + port;
        }

        public void Dispose() => server.Dispose();
    }

    /// <summary>
    /// The service calls the dialogs make, through DataService, DataRepository and LedgerServiceClient.
    /// </summary>
    public class DataServiceTests : IClassFixture<LedgerServer>
    {
        readonly DataService service;

        public DataServiceTests(LedgerServer server)
        {
            // The company and period are selected before any call; the tests' requests are made
            // for company C1 and period 2026/1.
            service = new DataService(server.Address, new AuthenticationType { Username = "admin", Password = "secret", Lang = "en-US" });
            service.SetSelectedCompany("C1");
            service.SetSelectedPeriod(2026, 1);
        }

        [Fact]
        public void UserPeriodsAndCompany_ComeFromTheService()
        {
            Assert.Equal("admin", service.GetUserInfo().Identity);
            Assert.Equal(new[] { "1", "2" }, service.GetAccountingPeriods().Select(p => p.Period));
            Assert.Equal("A-100", service.GetCompanyInfo("C1").AssociationNo.Value);
        }

        [Fact]
        public void AWrongPassword_IsRefused()
        {
            // Lang tr-TR is why the refusal text comes back in Turkish.
            service.SetAuthentication(new AuthenticationType { Username = "admin", Password = "wrong", Lang = "tr-TR" });
            Assert.Equal("Kullanıcı adı veya şifre hatalı.", service.GetUserInfo().ErrorMessage);
            // ToList runs the query inside the lambda, so the refusal is raised where
            // Assert.Throws can catch it.
            Assert.Equal("Kullanıcı adı veya şifre hatalı.", Assert.Throws<Exception>(() => service.GetAccountingPeriods().ToList()).Message);
        }
    }

    /// <summary>The login window's language choice: its texts, and the type library's, follow it.</summary>
    public class LanguageTests
    {
        [Fact]
        public void TheLanguageChoice_ChangesTheTexts()
        {
            // App finds its files from the entry assembly, so the window is made in a domain where
            // the client's Main has run (and ended at once: nothing listens on port 1).
            var domain = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            // Port 1 makes Main end after showing that the service is down; nothing here answers
            // that message.
            ProgramTests.Run(domain, "http://127.0.0.1:1");
            // Choose runs inside the other domain, so its results come back through that domain's
            // data.
            domain.DoCallBack(Choose);
            Assert.Equal(new[] { "Login - WELTADOR Ledger Application", "User Name:", "Administrator",
                "Kullanıcı Girişi - WELTADOR Defter Uygulaması", "Kullanıcı Adı:", "Yönetici" }, (string[])domain.GetData("texts"));
            AppDomain.Unload(domain);
        }

        static void Choose()
        {
            // Choosing a language changes this thread's UI culture; it is put back so that later
            // code on the thread sees the culture it had.
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (var login = new dlgLogin(new ApplicationSettingsDto()))
                {
                    login.Show();
                    var language = ProgramTests.Field<System.Windows.Forms.ComboBox>(login, "cmbLanguage");
                    // The texts are read again after each choice. UserRoleText comes from a new
                    // object, so it shows the type library following the culture.
                    string[] Texts() => new[] { login.Text, ProgramTests.Field<System.Windows.Forms.Label>(login, "lblUserName").Text, new UserType { UserRole = UserRoleEnum.Administrator }.UserRoleText };
                    language.SelectedItem = "English";
                    var english = Texts();
                    language.SelectedItem = "Türkçe";
                    AppDomain.CurrentDomain.SetData("texts", english.Concat(Texts()).ToArray());
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}

namespace Weltador.Ledger.Client.Tests
{
    /// <summary>
    /// Runs the client's Main in its own application domain (so that it is the entry assembly) and
    /// answers its windows as a user would.
    /// </summary>
    public class ProgramTests : IClassFixture<LedgerServer>, IDisposable
    {
        const string SettingsKey = @"Software\Weltador\Ledger";
        readonly LedgerServer server;
        // The user's saved settings, put back after the run (a login saves its own).
        readonly System.Collections.Generic.Dictionary<string, object> saved;

        public ProgramTests(LedgerServer server)
        {
            this.server = server;
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SettingsKey))
            {
                // saved is null when the key does not exist; Dispose then only deletes what the
                // run wrote.
                saved = key?.GetValueNames().ToDictionary(name => name, name => key.GetValue(name));
            }
            // A first start: no settings saved by an earlier run.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
        }

        public void Dispose()
        {
            // false: no exception when the key is already gone.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
            if (saved == null) return;
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SettingsKey))
            {
                foreach (var value in saved) key.SetValue(value.Key, value.Value);
            }
        }

        /// <summary>Runs Main in the domain with the User answering its windows; the messages it closed.</summary>
        internal static string[] Run(AppDomain domain, params string[] args)
        {
            Exception error = null;
            // A background thread does not keep the test process alive if the program hangs past
            // the 30 s wait.
            var run = new System.Threading.Thread(() =>
            {
                try
                {
                    // The timer is made on this thread before Main, so its ticks come through
                    // Main's message loop. Statics are per domain, so each new domain starts User
                    // at step 0 with no messages.
                    domain.DoCallBack(User.Start);
                    domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Weltador.Ledger.Client.exe"), args);
                }
                catch (Exception e) { error = e; }
            }) { IsBackground = true };
            run.Start();
            // Before the first message box is closed, the domain holds no "messages" value.
            var messages = new Func<string[]>(() => (string[])domain.GetData("messages") ?? new string[0]);
            Assert.True(run.Join(30000), "the program did not end: " + string.Join(" / ", messages()));
            // Exceptions on the run thread would not fail the test by themselves; they are carried
            // out here.
            Assert.Null(error);
            return messages();
        }

        [Fact]
        public void Start_LogsIn_AndUpdatesTheVoucherGiven()
        {
            var domain = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            // Steps: a wrong password, then its message, then the right password, then the voucher
            // saved, then its message. The arguments name voucher GL 1001 in period 2026/1.
            Assert.Equal(new[] { "Wrong user name or password.", "Updated successfully." }, Run(domain, server.Address, "GL", "1001", "2026", "1"));

            var service = new DataService(server.Address, new AuthenticationType { Username = "admin", Password = "secret", Lang = "en-US" });
            service.SetSelectedCompany("C1");
            service.SetSelectedPeriod(2026, 1);
            // A new service reads the rows back, so the change is checked as stored by the server.
            Assert.All(service.GetVoucherRows("GL", "1001"), r => Assert.Equal("F-7", r.DocumentNumber));
        }

        [Fact]
        public void Start_WithTheServiceDown_ShowsWhyAndEnds()
        {
            var domain = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            // Exactly one message is closed, and it is not empty.
            Assert.NotEmpty(Assert.Single(Run(domain, "http://127.0.0.1:1")));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Private instance fields only; a wrong name ends in a NullReferenceException.
        /// </summary>
        internal static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// The user: a timer on the program's own thread (made before Main starts its message loop)
        /// answers the windows one step at a time and records the messages it closes.
        /// </summary>
        static class User
        {
            static int step;
            static readonly System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();

            public static void Start()
            {
                // A WinForms timer ticks on the thread that made it, through that thread's message
                // loop.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (sender, e) => Answer();
                timer.Start();
            }

            /// <summary>
            /// The handler is posted, not called, so a handler that opens a modal box does not run
            /// inside this tick.
            /// </summary>
            static void Click(System.Windows.Forms.Form form, string handler) =>
                form.BeginInvoke(new Action(() => form.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty })));

            static void Answer()
            {
                var forms = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible).ToList();
                // The box is found by type name and its text is read from a private field.
                var box = forms.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    messages.Add(Field<string>(box, "msgbox_text"));
                    AppDomain.CurrentDomain.SetData("messages", messages.ToArray());
                    box.Close();
                    // Each closed box moves on one step: 1 to 2 after the refused login, and 4 to
                    // 5 after the save.
                    step++;
                    return;
                }
                var login = forms.OfType<dlgLogin>().FirstOrDefault();
                var voucher = forms.OfType<dlgUpdateVoucherInfo>().FirstOrDefault();
                // Even steps wait for a window; odd steps wait for the message box that follows an
                // action.
                if (step == 0 && login != null)
                {
                    // The language is chosen, not left to the default (Türkçe when nothing is saved).
                    Field<System.Windows.Forms.ComboBox>(login, "cmbLanguage").SelectedItem = "English";
                    Field<System.Windows.Forms.TextBox>(login, "txtUsername").Text = "admin";
                    Field<System.Windows.Forms.TextBox>(login, "txtPassword").Text = "wrong";
                    Click(login, "btnOK_Click");
                    step++;
                }
                else if (step == 2 && login != null)
                {
                    Field<System.Windows.Forms.TextBox>(login, "txtPassword").Text = "secret";
                    Click(login, "btnOK_Click");
                    step++;
                }
                // The rows come in after the window shows.
                else if (step == 3 && voucher != null && Field<System.Collections.Generic.List<Weltador.Ledger.TypeLibrary.TredVoucherRow>>(voucher, "OriginalRows").Count > 0)
                {
                    Field<System.Windows.Forms.TextBox>(voucher, "txtDocumentNumber").Text = "F-7";
                    // Both are posted, so the update of all rows runs before the save.
                    Click(voucher, "btnUpdateAllRows_Click");
                    Click(voucher, "btnSave_Click");
                    step++;
                }
                // No button ends the window: the user closes it.
                else if (step == 5 && voucher != null)
                {
                    voucher.Close();
                    step++;
                }
            }
        }
    }
}

namespace Weltador.Ledger.Client.Tests
{
    public class IntegratorTests
    {
        [Fact]
        public void GetIntegrator_ChoosesByIdAndAccount_AnUnknownIdIsDigitalPlanet()
        {
            Assert.IsType<SuperTestService>(IntegratorHelper.GetIntegrator("SUPER", true));
            Assert.IsType<SuperProdService>(IntegratorHelper.GetIntegrator("SUPER", false));
            Assert.IsType<DigitalPlanetTestService>(IntegratorHelper.GetIntegrator("DIGITAL_PLANET", true));
            IIntegrator other = IntegratorHelper.GetIntegrator("OTHER", false);
            // An unknown id gives DIGITAL_PLANET and keeps the account flag as passed (false).
            Assert.Equal(new object[] { "DIGITAL_PLANET", false }, new object[] { other.IntegratorId, other.IsTestAccount });
        }
    }
}
