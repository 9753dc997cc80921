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
        public void UpdateVoucherInfo_ChangesTheRowsOfTheVoucher()
        {
            var row = service.GetVoucherRows("GL", "1001").First();
            row.DocumentNumber = "F-9";
            service.UpdateVoucherInfo(row);
            Assert.All(service.GetVoucherRows("GL", "1001"), r => Assert.Equal("F-9", r.DocumentNumber));
        }

        [Fact]
        public void AWrongPassword_IsRefused()
        {
            service.SetAuthentication(new AuthenticationType { Username = "admin", Password = "wrong", Lang = "tr-TR" });
            Assert.Equal("Kullanıcı adı veya şifre hatalı.", service.GetUserInfo().ErrorMessage);
            Assert.Equal("Kullanıcı adı veya şifre hatalı.", Assert.Throws<Exception>(() => service.GetAccountingPeriods().ToList()).Message);
        }
    }

    public class RegistryUtilTests
    {
        [Fact]
        public void ValueNames_IgnoreCase()
        {
            RegistryUtil.Write("NO_INTERNET", true);
            Assert.Equal("True", RegistryUtil.Read("no_internet"));
        }
    }
}

namespace Weltador.Ledger.Client.Tests
{
    /// <summary>
    /// Runs the client's Main in its own application domain (so that it is the entry assembly) and
    /// answers its windows as a user would.
    /// </summary>
    public class ProgramTests : IClassFixture<LedgerServer>
    {
        readonly LedgerServer server;

        public ProgramTests(LedgerServer server)
        {
            this.server = server;
            // A first start: no settings saved by an earlier run (its language would be the dialogs').
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Weltador\Ledger", false);
        }

        [Fact]
        public void Start_LogsIn_AndUpdatesTheVoucherGiven()
        {
            var domain = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            var run = new System.Threading.Thread(() =>
            {
                domain.DoCallBack(User.Start);
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Weltador.Ledger.Client.exe"), new[] { server.Address, "GL", "1001", "2026", "1" });
            }) { IsBackground = true };
            run.Start();
            Assert.True(run.Join(30000), "the program did not end: " + string.Join(" / ", (string[])domain.GetData("messages") ?? new string[0]));
            Assert.Equal(new[] { "Kullanıcı adı veya şifre hatalı.", "Updated successfully." }, (string[])domain.GetData("messages"));

            var service = new DataService(server.Address, new AuthenticationType { Username = "admin", Password = "secret", Lang = "en-US" });
            service.SetSelectedCompany("C1");
            service.SetSelectedPeriod(2026, 1);
            Assert.All(service.GetVoucherRows("GL", "1001"), r => Assert.Equal("F-7", r.DocumentNumber));
        }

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
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (sender, e) => Answer();
                timer.Start();
            }

            static T Field<T>(object form, string name) =>
                (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

            static void Click(System.Windows.Forms.Form form, string handler) =>
                form.BeginInvoke(new Action(() => form.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty })));

            static void Answer()
            {
                var forms = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible).ToList();
                var box = forms.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    messages.Add(Field<string>(box, "msgbox_text"));
                    AppDomain.CurrentDomain.SetData("messages", messages.ToArray());
                    box.Close();
                    step++;
                    return;
                }
                var login = forms.OfType<dlgLogin>().FirstOrDefault();
                var voucher = forms.OfType<dlgUpdateVoucherInfo>().FirstOrDefault();
                if (step == 0 && login != null)
                {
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
                    Click(voucher, "btnUpdateAllRows_Click");
                    Click(voucher, "btnSave_Click");
                    step++;
                }
                else if (step == 5 && voucher != null)
                {
                    Click(voucher, "btnExit_Click");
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
            Assert.Equal(new object[] { "DIGITAL_PLANET", false }, new object[] { other.IntegratorId, other.IsTestAccount });
        }
    }
}
