/*
 * Runs the DZDPN jobs through Host.Call against CsszVrep.exe, which CsszServer starts once for the
 * class. A submission signs with the sender's test.pfx and encrypts for gateway.cer; the server
 * returns a transaction ID, and polling that ID answers Wait the first time and the notices of the
 * interval the next time, so the order of calls within a test matters. Ending the transaction
 * makes the server reject further polls, and the XML reader takes either a file path or XML text.
 */
using System;
using System.IO;
using System.Linq;
using MonS3DLL.Example;
using Xunit;

namespace MonS3DLL.Tests
{
    public sealed class CsszServer : StandIn { public CsszServer() : base("CsszVrep.exe") { } }

    /// <summary>The sick-leave notice jobs (DZDPN) against stubs/servers/CsszVrep; test.pfx is the sender's certificate.</summary>
    public class DzdpnTests : IClassFixture<CsszServer>
    {
        /// <summary>
        /// Both certificates and dzdpn.xml are read from the test output folder.
        /// </summary>
        static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// User is the sender's certificate, opened with the password test that Submit and Pool
        /// pass; Gateway is the certificate the message is encrypted for.
        /// </summary>
        static readonly string User = Path.Combine(Folder, "data", "test.pfx"), Gateway = Path.Combine(Folder, "gateway.cer");

        public DzdpnTests(CsszServer server) { }

        /// <summary>
        /// Everything but the two certificates and the gateway password is fixed, including the
        /// reporting interval of March 2026 and the ID 1234567890 that the poll reply repeats.
        /// </summary>
        static System.Collections.Generic.List<object> Submit(string user, string gateway, string gatewayPassword = "") =>
            Host.Call("FuncDzdpnSubmit", true, user, "test", true, gateway, gatewayPassword, true, "", "", "Product", "1.0", "1234567890", new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));

        /// <summary>
        /// Always uses the valid sender and gateway certificates, so only the transaction varies;
        /// Plain turns list counts into text for comparing whole replies.
        /// </summary>
        static object[] Pool(string transaction) =>
            Reply.Plain(Host.Call("FuncDzdpnPool", true, User, "test", true, Gateway, "", true, "", "", transaction, "1234567890"));

        [Fact]
        public void Submit_GivesTheTransactionAndTheWait()
        {
            var reply = Submit(User, Gateway);
            Assert.Equal(true, reply[0]);
            // On success the reply is true, a 32-character transaction ID and the value 1000.
            Assert.Equal(32, ((string)reply[1]).Length);
            Assert.Equal(1000u, reply[2]);
        }

        [Fact]
        public void Submit_CertificateErrors()
        {
            // A gateway certificate file that cannot be read gives false and a message, with
            // nothing after them.
            Assert.Equal(new object[] { false, "Certifikát nelze načíst." }, Submit(User, Path.Combine(Folder, "missing.cer")).ToArray());
            // A .cer file passed as the sender's certificate is refused with a message containing
            // the asserted text.
            Assert.Contains("privátní klíč", (string)Submit(Gateway, Gateway)[1]);
            // Encrypted for another certificate than the gateway's, the gateway cannot open it.
            Assert.StartsWith("The message cannot be opened", (string)Submit(User, User, "test")[1]);
        }

        [Fact]
        public void Pool_WaitsThenGivesTheEmployersNoticesOfTheInterval()
        {
            string transaction = (string)Submit(User, Gateway)[1];
            // The first poll after a submission answers Wait with the value 1.
            Assert.Equal(new object[] { (byte)CsszVrepPoolResult.Wait, 1u }, Pool(transaction));

            var reply = Pool(transaction);
            // The second poll gives the result: the ID, the interval, a count of two notices, then
            // the first notice's byte and number.
            Assert.Equal(new object[] { (byte)CsszVrepPoolResult.Result, "1234567890", new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), "array 2", (byte)1, 101 }, reply.Take(7));
            // Values 52 and 53 are the second notice's byte and number, 3 and 102; the times are
            // dated 1 January of year 1, so only their time of day counts.
            Assert.Equal(new object[] { "array 1", new DateTime(2026, 3, 5), new DateTime(2026, 3, 20), "array 1", new DateTime(1, 1, 1, 9, 0, 0), new DateTime(1, 1, 1, 11, 0, 0), (byte)3, 102 }, reply.Skip(46).Take(8));
            Assert.Equal(new DateTime(2026, 3, 20), reply[68]);
            Assert.Equal(80, reply.Length);
        }

        [Fact]
        public void EndTransaction_ThenPollingIsAnError()
        {
            string transaction = (string)Submit(User, Gateway)[1];
            Host.Call("FuncDzdpnEndTransaction", transaction, "1234567890");
            // After EndTransaction the server no longer knows the ID, so polling it gives Error
            // with the ID in the message.
            Assert.Equal(new object[] { (byte)CsszVrepPoolResult.Error, "Unknown transaction " + transaction + "." }, Pool(transaction));
        }

        [Fact]
        public void DataFromXML_ReadsAFileWithAChangeNotice()
        {
            // True means the argument is a file path; the call at 330 passes false with XML text.
            var reply = Reply.Plain(Host.Call("FuncDzdpnDataFromXML", true, Path.Combine(Folder, "data", "dzdpn.xml")));
            Assert.Equal(new object[] { "1234567890", new DateTime(2026, 4, 1), new DateTime(2026, 4, 30), "array 1", (byte)4, 301, new DateTime(2026, 4, 3, 12, 30, 0) }, reply.Take(7));
            Assert.Equal(new object[] { "2", true, false, false, "array 0", "array 1", new DateTime(2026, 4, 3), new DateTime(2026, 4, 15), "array 2" }, reply.Skip(32).Take(9));
            Assert.Equal(new object[] { "array 2", "Vychazky", "DatumNeschopenDo" }, reply.Skip(45));
        }

        [Fact]
        public void DataFromXML_ABareNoticeGivesItsVSAndInterval()
        {
            var reply = Reply.Plain(Host.Call("FuncDzdpnDataFromXML", false,
                "<UkonceniDpnInfo><IdNotifikace>7</IdNotifikace><Zamestnani><VariabilniSymbol>555</VariabilniSymbol></Zamestnani>" +
                "<DatumNeschopenOd>2026-02-01</DatumNeschopenOd><DatumNeschopenDo>2026-02-10</DatumNeschopenDo></UkonceniDpnInfo>"));
            // A lone UkonceniDpnInfo element gives its VariabilniSymbol, its two dates, a count of
            // one, a byte of 3 and its IdNotifikace of 7.
            Assert.Equal(new object[] { "555", new DateTime(2026, 2, 1), new DateTime(2026, 2, 10), "array 1", (byte)3, 7 }, reply.Take(6));
        }
    }
}
