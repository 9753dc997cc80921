// Stand-in for the CSSZ submission gateway that 006's sick-leave notice jobs (DZDPN) call, a public
// server not part of this code: Submit, Poll and Dispose over WCF on 127.0.0.1. It opens what is
// submitted with the gateway's test certificate (gateway.pfx, password "test"; the host passes
// gateway.cer), checks the sender's signature, and answers the second poll of a transaction with
// the notices of notices.xml for the request's employer (VS) and interval, gzipped and encrypted
// for the certificate the request names. Usage: CsszVrep [port] (8744, the port of the example's
// .config); it serves until its standard input closes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using MonS3DLL.CsszVrepService;

namespace CsszVrep
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Gateway : IBusinessTransactions
    {
        static readonly XNamespace Envelope = "http://www.cssz.cz/XMLSchema/envelope";
        static readonly XNamespace Dzdpn = "http://schemas.cssz.cz/nem/DZDPN20-V2";
        static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        readonly X509Certificate2 certificate = new X509Certificate2(Path.Combine(Folder, "gateway.pfx"), "test");
        readonly XElement notices = XElement.Load(Path.Combine(Folder, "notices.xml"));
        readonly Dictionary<string, Transaction> transactions = new Dictionary<string, Transaction>();

        class Transaction
        {
            public XElement Request;
            public int Polls;
        }

        public PollResponseData Submit(string tclass, BodyPart[] bodies, OptionalParameter[] optionals)
        {
            XElement message = bodies[0].Body;
            byte[] data;
            try
            {
                var cms = new EnvelopedCms();
                cms.Decode(Convert.FromBase64String(message.Element(Envelope + "Body").Value));
                cms.Decrypt(new X509Certificate2Collection(certificate));
                using (var zipped = new GZipStream(new MemoryStream(cms.ContentInfo.Content), CompressionMode.Decompress))
                using (var plain = new MemoryStream())
                {
                    zipped.CopyTo(plain);
                    data = plain.ToArray();
                }
                var signature = new SignedCms(new ContentInfo(data), true);
                signature.Decode(Convert.FromBase64String(message.Element(Envelope + "Header").Element(Envelope + "Signature").Value));
                signature.CheckSignature(true);
            }
            catch (CryptographicException e)
            {
                return Errors("The message cannot be opened: " + e.Message);
            }

            string id = Guid.NewGuid().ToString("N");
            lock (transactions) transactions[id] = new Transaction { Request = XElement.Parse(Encoding.UTF8.GetString(data)) };
            return Acknowledgement(id);
        }

        public PollResponseData Poll(string correlationid, OptionalParameter[] optionals)
        {
            Transaction transaction;
            lock (transactions)
            {
                if (!transactions.TryGetValue(correlationid, out transaction))
                    return Errors("Unknown transaction " + correlationid + ".");
                if (transaction.Polls++ == 0)
                    return Acknowledgement(correlationid);
            }
            byte[] answer = Encoding.UTF8.GetBytes(Answer(transaction.Request).ToString());
            using (var zipped = new MemoryStream())
            {
                using (var gzip = new GZipStream(zipped, CompressionMode.Compress)) gzip.Write(answer, 0, answer.Length);
                var cms = new EnvelopedCms(new ContentInfo(zipped.ToArray()));
                var recipient = new X509Certificate2(Convert.FromBase64String(transaction.Request.Element(Dzdpn + "SifrovaciCertifikat").Value));
                cms.Encrypt(new CmsRecipient(recipient));
                var reply = new XElement("bodies", new XElement("Body", new XElement("Message", new XElement("Body",
                    new XElement("ProcessingResponse", new XElement("Data", Convert.ToBase64String(cms.Encode())))))));
                return new PollResponseData { Qualifier = "response", CorrelationID = correlationid, GatewayTimestamp = DateTime.Now, BodyBase64XML = Convert.ToBase64String(Encoding.UTF8.GetBytes(reply.ToString())) };
            }
        }

        /// <summary>The notices of the request's VS that arose from DatumOd to DatumDo.</summary>
        XElement Answer(XElement request)
        {
            string vs = request.Element(Dzdpn + "Zamestnavatel").Element(Dzdpn + "VS").Value;
            XElement interval = request.Element(Dzdpn + "IntervalNotifikaci");
            DateTime from = (DateTime)interval.Element(Dzdpn + "DatumOd"), to = (DateTime)interval.Element(Dzdpn + "DatumDo");
            return new XElement(Dzdpn + "DZDPNOdpoved",
                new XElement(Dzdpn + "Zamestnavatel", new XElement(Dzdpn + "VS", vs)),
                interval,
                new XElement(Dzdpn + "Notifikace", notices.Elements().Where(n =>
                    n.Element(Dzdpn + "Zamestnani").Element(Dzdpn + "VariabilniSymbol").Value == vs &&
                    ((DateTime)n.Element(Dzdpn + "DatumVznikuNotifikace")).Date >= from &&
                    ((DateTime)n.Element(Dzdpn + "DatumVznikuNotifikace")).Date <= to)));
        }

        public void Dispose(string correlationid, OptionalParameter[] optionals)
        {
            lock (transactions) transactions.Remove(correlationid);
        }

        public DataResponseBody DataRequest(string tclass, OptionalParameter[] optionals)
        {
            throw new NotSupportedException();
        }

        static PollResponseData Acknowledgement(string id)
        {
            return new PollResponseData { Qualifier = "acknowledgement", CorrelationID = id, GatewayTimestamp = DateTime.Now, PollInterval = TimeSpan.FromSeconds(1) };
        }

        static PollResponseData Errors(string text)
        {
            return new PollResponseData { Qualifier = "error", GatewayTimestamp = DateTime.Now, GovTalkErrors = new GovTalkErrors { Errors = new[] { new Error { Number = 1, Text = text, Type = "fatal" } } } };
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            using (var host = new ServiceHost(new Gateway()))
            {
                host.AddServiceEndpoint(typeof(IBusinessTransactions), new BasicHttpBinding(), "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8744") + "/submission");
                host.Open();
                Console.WriteLine("Listening");
                Console.In.ReadToEnd();
            }
        }
    }
}
