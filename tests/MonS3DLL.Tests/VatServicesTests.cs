/*
 * Holds the shared helpers of the MonS3DLL tests and the VAT checks run through Host.Call against
 * VatServices.exe. Each fixture derived from StandIn starts its server, then initialises the host,
 * and stops the server when xUnit disposes the fixture after the class's tests. The CSW test
 * depends on its order: the token must be fetched before the calls that pass an empty token.
 */
using System;
using System.Linq;
using MonS3DLL.Example;
using Tests.Shared;
using Xunit;

namespace MonS3DLL.Tests
{
    /// <summary>
    /// Replies send a list as a Count followed by its items, and Count values are compared by their
    /// text.
    /// </summary>
    static class Reply
    {
        /// <summary>The reply's values with each array count as its text ("array n"), to compare whole replies.</summary>
        public static object[] Plain(System.Collections.Generic.IEnumerable<object> reply) => reply.Select(v => v is Count ? v.ToString() : v).ToArray();
    }

    /// <summary>Starts a stand-in server of stubs/servers on the ports of the example's .config.</summary>
    public abstract class StandIn : IDisposable
    {
        /// <summary>
        /// Owned by the fixture and disposed with it.
        /// </summary>
        readonly StandInServer server;

        /// <summary>
        /// FuncInitialize runs after the server is started, once for each fixture.
        /// </summary>
        protected StandIn(string exe)
        {
            server = new StandInServer(exe);
            Host.Call("FuncInitialize", false, "", false);
        }

        public void Dispose() => server.Dispose();
    }

    public sealed class VatServers : StandIn { public VatServers() : base("VatServices.exe") { } }

    public class VatServicesTests : IClassFixture<VatServers>
    {
        public VatServicesTests(VatServers servers) { }

        [Fact]
        public void VIESVatPayer_ValidInvalidNotInEUAndBadRequester()
        {
            // 1 is a valid number and returns the consultation number, 2 an invalid one with empty
            // text, 3 a country outside the EU, and 4 a requester that is not accepted.
            Assert.Equal(new object[] { (byte)1, "WAPI000000000001" }, Host.Call("FuncVIESVatPayer", "CZ", "12345678", "DE", "123456789", 5000u));
            Assert.Equal(new object[] { (byte)2, "" }, Host.Call("FuncVIESVatPayer", "CZ", "11111111", "", "", 5000u));
            Assert.Equal((byte)3, Host.Call("FuncVIESVatPayer", "US", "11111111", "", "", 5000u)[0]);
            Assert.Equal((byte)4, Host.Call("FuncVIESVatPayer", "CZ", "12345678", "US", "1", 5000u)[0]);
        }

        [Fact]
        public void CZRegPlatcuDPH_StatusesDatesAndAccounts()
        {
            // Count(3) says three IDs follow; the reply is 0, the count, then per ID a status
            // byte, a date and its accounts.
            var reply = Reply.Plain(Host.Call("FuncCZRegPlatcuDPH", new Count(3), "CZ12345678", "CZ87654321", "CZ1", 5000u));
            // An account flagged true is given in three parts and one flagged false as a single
            // string; the unknown CZ1 gets status 2, an empty date and no accounts.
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
            // A wrong password fails with an Exception rather than a status.
            Assert.Throws<Exception>(() => Host.Call("FuncCSWAresToken", "client", "secret", "user", "wrong", 5000u));
            // A bad token makes the info call answer 401.
            Assert.Equal(401, Host.Call("FuncCSWAresGetICInfo", "bad-token", "CZ", "12345678", 5000u)[0]);
            // A good login returns nothing; the calls below pass an empty token and still succeed.
            Assert.Empty(Host.Call("FuncCSWAresToken", "client", "secret", "user", "pass", 5000u));

            // Count(2) says two entries follow, each a date, a byte and a VAT ID.
            var payers = Host.Call("FuncCSWVatPayer", "", 5000u, new Count(2), new DateTime(2026, 1, 1), (byte)0, "CZ12345678", new DateTime(2026, 1, 1), (byte)0, "CZ99999999");
            Assert.Equal(0, payers[0]);
            // Each payer takes 13 values after the first three, so the first payer's status is at
            // 3 and the second's at 16.
            Assert.Equal((byte)CWVatPayerClientStatus.Payer, payers[3]);
            Assert.Equal("CZ6501000000190000123457", payers[13]);
            Assert.Equal((byte)CWVatPayerClientStatus.NotPayer, payers[16]);

            Assert.Equal(new object[] { true, "array 1", "CZ", "87654321", "Beta a.s." },
                Reply.Plain(Host.Call("FuncCSWAresSearchIC", "", "", "beta", 10, 5000u)));
            var info = Host.Call("FuncCSWAresGetICInfo", "", "CZ", "12345678", 5000u);
            Assert.Equal(new object[] { 1, "12345678", "Alfa s.r.o." }, info.Take(3));
            // From index 12 come true and the payer status.
            Assert.Equal(new object[] { true, (byte)CWVatPayerClientStatus.Payer }, info.Skip(12));
            // An ID the service does not know gives 404.
            Assert.Equal(404, Host.Call("FuncCSWAresGetICInfo", "", "CZ", "00000000", 5000u)[0]);
        }
    }
}
