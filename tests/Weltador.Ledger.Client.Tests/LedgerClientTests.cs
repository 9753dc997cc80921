using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Weltador.Ledger.Client.Helpers;
using Weltador.Ledger.Client.Services;
using Weltador.Ledger.TypeLibrary;
using Xunit;

namespace Weltador.Ledger.Client.Tests
{
    /// <summary>Starts the local ledger service stand-in (stubs/servers/LedgerService) for the tests.</summary>
    public sealed class LedgerServer : IDisposable
    {
        readonly Process process;
        public readonly string Address;

        public LedgerServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LedgerService.exe") + "\" " + port)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            process.StandardOutput.ReadLine();
            Address = "http://127.0.0.1:" + port;
        }

        public void Dispose()
        {
            process.StandardInput.Close();
            if (!process.WaitForExit(5000)) process.Kill();
        }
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
    /// answers its windows from a second thread, as a user would.
    /// </summary>
    public class ProgramTests : IClassFixture<LedgerServer>
    {
        readonly LedgerServer server;

        public ProgramTests(LedgerServer server) { this.server = server; }

        [Fact]
        public void Start_LogsIn_AndUpdatesTheVoucherGiven()
        {
            var domain = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(User.Start);
            domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Weltador.Ledger.Client.exe"),
                new[] { server.Address, "GL", "1001", "2026", "1" });
            Assert.Equal(new[] { "Kullanıcı adı veya şifre hatalı.", "Updated successfully." }, (string[])domain.GetData("messages"));

            var service = new DataService(server.Address, new AuthenticationType { Username = "admin", Password = "secret", Lang = "en-US" });
            service.SetSelectedCompany("C1");
            service.SetSelectedPeriod(2026, 1);
            Assert.All(service.GetVoucherRows("GL", "1001"), r => Assert.Equal("F-7", r.DocumentNumber));
        }

        static class User
        {
            public static void Start() { new System.Threading.Thread(Run) { IsBackground = true }.Start(); }

            static T Field<T>(object form, string name) =>
                (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

            static System.Windows.Forms.Form Wait(Func<System.Windows.Forms.Form, bool> match)
            {
                for (int i = 0; i < 600; i++)
                {
                    var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.IsHandleCreated && f.Visible && match(f));
                    if (form != null) return form;
                    System.Threading.Thread.Sleep(100);
                }
                throw new TimeoutException();
            }

            static void Do(System.Windows.Forms.Form form, Action action) => form.Invoke(action);

            static string CloseMessage()
            {
                var box = Wait(f => f.GetType().Name == "MessageBoxForm");
                string text = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                Do(box, box.Close);
                System.Threading.Thread.Sleep(300);
                return text;
            }

            static void Run()
            {
                var messages = new System.Collections.Generic.List<string>();
                var login = Wait(f => f is dlgLogin);
                Do(login, () =>
                {
                    Field<System.Windows.Forms.TextBox>(login, "txtUsername").Text = "admin";
                    Field<System.Windows.Forms.TextBox>(login, "txtPassword").Text = "wrong";
                    login.BeginInvoke(new Action(Field<System.Windows.Forms.Button>(login, "btnOK").PerformClick));
                });
                messages.Add(CloseMessage());
                Do(login, () =>
                {
                    Field<System.Windows.Forms.TextBox>(login, "txtPassword").Text = "secret";
                    login.BeginInvoke(new Action(Field<System.Windows.Forms.Button>(login, "btnOK").PerformClick));
                });
                var voucher = Wait(f => f is dlgUpdateVoucherInfo && Field<System.Windows.Forms.Button>(f, "btnSave").Enabled);
                Do(voucher, () =>
                {
                    Field<System.Windows.Forms.TextBox>(voucher, "txtDocumentNumber").Text = "F-7";
                    Field<System.Windows.Forms.Button>(voucher, "btnUpdateAllRows").PerformClick();
                    voucher.BeginInvoke(new Action(Field<System.Windows.Forms.Button>(voucher, "btnSave").PerformClick));
                });
                messages.Add(CloseMessage());
                AppDomain.CurrentDomain.SetData("messages", messages.ToArray());
                Do(voucher, voucher.Close);
            }
        }
    }
}
