using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using MonS3DLL.Example;
using Xunit;

namespace MonS3DLL.Tests
{
    /// <summary>Starts a stand-in server of stubs/servers on the ports of the example's .config.</summary>
    public abstract class StandIn : IDisposable
    {
        readonly Process process;

        protected StandIn(string exe)
        {
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\"")
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            process.StandardOutput.ReadLine();
            Host.Call("FuncInitialize", false, "", false);
        }

        public void Dispose()
        {
            process.StandardInput.Close();
            if (!process.WaitForExit(5000)) process.Kill();
        }
    }

    public sealed class VatServers : StandIn { public VatServers() : base("VatServices.exe") { } }

    public class VatServicesTests : IClassFixture<VatServers>
    {
        public VatServicesTests(VatServers servers) { }

        [Fact]
        public void VIESVatPayer_ValidInvalidNotInEUAndBadRequester()
        {
            Assert.Equal(new object[] { (byte)1, "WAPI000000000001" }, Host.Call("FuncVIESVatPayer", "CZ", "12345678", "DE", "123456789", 5000u));
            Assert.Equal(new object[] { (byte)2, "" }, Host.Call("FuncVIESVatPayer", "CZ", "11111111", "", "", 5000u));
            Assert.Equal((byte)3, Host.Call("FuncVIESVatPayer", "US", "11111111", "", "", 5000u)[0]);
            Assert.Equal((byte)4, Host.Call("FuncVIESVatPayer", "CZ", "12345678", "US", "1", 5000u)[0]);
        }

        [Fact]
        public void CZRegPlatcuDPH_StatusesDatesAndAccounts()
        {
            var reply = Host.Call("FuncCZRegPlatcuDPH", new Count(3), "CZ12345678", "CZ87654321", "CZ1", 5000u).Select(v => v is Count ? v.ToString() : v);
            Assert.Equal(new object[]
            {
                0, "array 3",
                (byte)0, new DateTime(), "array 1", new DateTime(2013, 4, 1), true, "19", "123457", "0100",
                (byte)1, new DateTime(2020, 5, 1), "array 1", new DateTime(2019, 1, 2), false, "SK3112000000198742637541",
                (byte)2, new DateTime(), "array 0"
            }, reply);
        }

        [Fact]
        public void CSW_TokenThenPayersSearchAndCompanyInfo()
        {
            Assert.Throws<Exception>(() => Host.Call("FuncCSWAresToken", "client", "secret", "user", "wrong", 5000u));
            Assert.Equal(401, Host.Call("FuncCSWAresGetICInfo", "bad-token", "CZ", "12345678", 5000u)[0]);
            Assert.Empty(Host.Call("FuncCSWAresToken", "client", "secret", "user", "pass", 5000u));

            var payers = Host.Call("FuncCSWVatPayer", "", 5000u, new Count(2), new DateTime(2026, 1, 1), (byte)0, "CZ12345678", new DateTime(2026, 1, 1), (byte)0, "CZ99999999");
            Assert.Equal(0, payers[0]);
            Assert.Equal((byte)CWVatPayerClientStatus.Payer, payers[3]);
            Assert.Equal("CZ6501000000190000123457", payers[13]);
            Assert.Equal((byte)CWVatPayerClientStatus.NotPayer, payers[16]);

            Assert.Equal(new object[] { true, "array 1", "CZ", "87654321", "Beta a.s." },
                Host.Call("FuncCSWAresSearchIC", "", "", "beta", 10, 5000u).Select(v => v is Count ? v.ToString() : v));
            var info = Host.Call("FuncCSWAresGetICInfo", "", "CZ", "12345678", 5000u);
            Assert.Equal(new object[] { 1, "12345678", "Alfa s.r.o." }, info.Take(3));
            Assert.Equal(new object[] { true, (byte)CWVatPayerClientStatus.Payer }, info.Skip(12));
            Assert.Equal(404, Host.Call("FuncCSWAresGetICInfo", "", "CZ", "00000000", 5000u)[0]);
        }
    }
}
