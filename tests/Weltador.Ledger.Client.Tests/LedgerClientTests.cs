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
    /// (App itself cannot be loaded here: its paths come from the entry assembly, which a test host lacks.)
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
