// Stand-in for the data-box service (ISDS), a public server not part of this code: SOAP 1.1 over
// HTTP with Basic authentication on 127.0.0.1, holding the boxes and messages in memory. It answers
// the five operations 006 calls (GetOwnerInfoFromLogin, FindDataBox, GetListOfReceivedMessages,
// GetDeliveryInfo, CreateMessage) in the form Mono's WCF client sends and reads: the operation's
// element unqualified, its parts in the ISDS namespace. A request without valid credentials gets
// 401. Usage: ISDS [port] (8741, the example .config's); it serves until its standard input closes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ISDS
{
    class Box
    {
        public string ID, Login, Password, Type, FirmName, FirstName, LastName, IC, City, Street, NumberInStreet, NumberInMunicipality, ZipCode, State = "CZ";
    }

    class Message
    {
        public string ID, Sender, Recipient, Annotation;
        public DateTime Delivered, Accepted;
    }

    static class Program
    {
        static readonly XNamespace Isds = "http://isds.czechpoint.cz/v20";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly List<Box> Boxes = new List<Box>
        {
            new Box { ID = "abc1234", Login = "user", Password = "pass", Type = "PO", FirmName = "Alfa s.r.o.", IC = "12345678", City = "Praha", Street = "Dělnická", NumberInStreet = "12", NumberInMunicipality = "1024", ZipCode = "17000" },
            new Box { ID = "def5678", Login = "novak", Password = "heslo", Type = "FO", FirmName = "", FirstName = "Jan", LastName = "Novák", City = "Brno", Street = "Husova", NumberInStreet = "5", NumberInMunicipality = "300", ZipCode = "60200" },
            new Box { ID = "ghi9012", Type = "PO", FirmName = "Alfa Trade a.s.", IC = "87654321", City = "Praha", Street = "Na Příkopě", NumberInStreet = "1", NumberInMunicipality = "800", ZipCode = "11000" }
        };
        static readonly List<Message> Messages = new List<Message>
        {
            new Message { ID = "1001", Sender = "Beta a.s.", Recipient = "abc1234", Annotation = "Faktura 2026/15", Delivered = new DateTime(2026, 3, 2, 9, 30, 0), Accepted = new DateTime(2026, 3, 2, 10, 0, 0) }
        };
        static int nextID = 2000;

        static XElement Status(string prefix, string code, string text) =>
            new XElement(Isds + (prefix + "Status"), new XElement(Isds + (prefix + "StatusCode"), code), new XElement(Isds + (prefix + "StatusMessage"), text));

        static string Value(XElement element, string name) => (string)element.Descendants(Isds + name).FirstOrDefault() ?? "";

        static IEnumerable<XElement> Owner(Box box) => new[]
        {
            new XElement(Isds + "dbID", box.ID), new XElement(Isds + "dbType", box.Type), new XElement(Isds + "ic", box.IC ?? ""),
            new XElement(Isds + "pnFirstName", box.FirstName ?? ""), new XElement(Isds + "pnMiddleName", ""), new XElement(Isds + "pnLastName", box.LastName ?? ""),
            new XElement(Isds + "firmName", box.FirmName), new XElement(Isds + "biCity", box.City), new XElement(Isds + "adStreet", box.Street),
            new XElement(Isds + "adNumberInStreet", box.NumberInStreet), new XElement(Isds + "adNumberInMunicipality", box.NumberInMunicipality),
            new XElement(Isds + "adZipCode", box.ZipCode), new XElement(Isds + "adState", box.State), new XElement(Isds + "dbState", "1")
        };

        /// <summary>The answer to one operation of the signed-in box.</summary>
        static XElement Answer(Box user, XElement operation)
        {
            switch (operation.Name.LocalName)
            {
                case "GetOwnerInfoFromLogin":
                    return new XElement("GetOwnerInfoFromLoginResponse", new XElement(Isds + "dbOwnerInfo", Owner(user)), Status("db", "0000", "Provedeno úspěšně."));
                case "FindDataBox":
                {
                    string id = Value(operation, "dbID"), ic = Value(operation, "ic"), firm = Value(operation, "firmName"), type = Value(operation, "dbType"), state = Value(operation, "dbState");
                    var found = Boxes.Where(b => state == "1" && (id != "" ? b.ID == id : b.Type == type && (ic == "" || b.IC == ic) && (firm == "" || b.FirmName.IndexOf(firm, StringComparison.OrdinalIgnoreCase) >= 0))).ToList();
                    if (found.Count == 0)
                        return new XElement("FindDataBoxResponse", Status("db", "0002", "Nenalezeno."));
                    return new XElement("FindDataBoxResponse", new XElement(Isds + "dbResults", found.Select(b => new XElement(Isds + "dbOwnerInfo", Owner(b)))), Status("db", "0000", "Provedeno úspěšně."));
                }
                case "GetListOfReceivedMessages":
                    // Every message addressed to the signed-in box comes back, each with only its
                    // ID, sender, annotation and delivery time. The request's time range, status
                    // filter, offset and limit are not read in this stub, whereas the real
                    // GetListOfReceivedMessages filters and pages the list by them.
                    return new XElement("GetListOfReceivedMessagesResponse",
                        new XElement(Isds + "dmRecords", Messages.Where(m => m.Recipient == user.ID).Select(m => new XElement(Isds + "dmRecord",
                            new XElement(Isds + "dmID", m.ID), new XElement(Isds + "dmSender", m.Sender), new XElement(Isds + "dmAnnotation", m.Annotation),
                            new XElement(Isds + "dmDeliveryTime", m.Delivered.ToString("s"))))),
                        Status("dm", "0000", "Provedeno úspěšně."));
                case "GetDeliveryInfo":
                {
                    var message = Messages.FirstOrDefault(m => m.ID == Value(operation, "dmID") && (m.Recipient == user.ID || m.Sender == user.ID));
                    if (message == null)
                        return new XElement("GetDeliveryInfoResponse", Status("dm", "1219", "Zpráva neexistuje."));
                    return new XElement("GetDeliveryInfoResponse",
                        new XElement(Isds + "dmDelivery", new XElement(Isds + "dmDeliveryTime", message.Delivered.ToString("s")), new XElement(Isds + "dmAcceptanceTime", message.Accepted.ToString("s")),
                            new XElement(Isds + "dmMessageStatus", message.Accepted > message.Delivered ? "6" : "4")),
                        Status("dm", "0000", "Provedeno úspěšně."));
                }
                case "CreateMessage":
                {
                    string recipient = Value(operation, "dbIDRecipient");
                    if (!Boxes.Any(b => b.ID == recipient))
                        return new XElement("CreateMessageResponse", Status("dm", "1214", "Adresát neexistuje."));
                    // Only the recipient and annotation are read from the request, so any attached
                    // documents are neither read nor stored in this stub, unlike the real ISDS,
                    // which delivers a message's files with it.
                    var message = new Message { ID = Interlocked.Increment(ref nextID).ToString(), Sender = user.ID, Recipient = recipient, Annotation = Value(operation, "dmAnnotation"), Delivered = DateTime.Now, Accepted = DateTime.MinValue };
                    lock (Messages) Messages.Add(message);
                    return new XElement("CreateMessageResponse", new XElement(Isds + "dmID", message.ID), Status("dm", "0000", "Zpráva byla úspěšně odeslána."));
                }
                default:
                    return null;
            }
        }

        static void Serve(HttpListenerContext context)
        {
            string header = context.Request.Headers["Authorization"];
            string[] credentials = header != null && header.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(new[] { ':' }, 2) : null;
            Box user = credentials == null ? null : Boxes.FirstOrDefault(b => b.Login == credentials[0] && b.Password == credentials[1]);
            XElement answer = null;
            if (user != null)
            {
                var body = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body");
                answer = Answer(user, body.Elements().First());
            }
            if (answer == null)
            {
                context.Response.StatusCode = user == null ? 401 : 500;
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"ISDS\"");
                context.Response.Close();
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", answer))).ToString());
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8741") + "/DS/");
            listener.Start();
            new Thread(() => { while (listener.IsListening) { try { var context = listener.GetContext(); ThreadPool.QueueUserWorkItem(_ => Serve(context)); } catch (HttpListenerException) { } } }) { IsBackground = true }.Start();
            Console.WriteLine("Listening");
            Console.In.ReadToEnd();
            listener.Stop();
        }
    }
}
