// Stand-in for the three VAT services 006 asks, which are public servers not part of this code:
// the EU VIES check (SOAP), the Czech VAT payer registry (SOAP) and CSW (JSON over HTTP with a
// token), all on 127.0.0.1 over in-memory data. Usage: VatServices [viesPort crpdphPort cswPort]
// (8742 8743 8745, the ports of the example's .config); it serves until its standard input closes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using MonS3DLL.CZRegistrPlatcuDPHService;
using MonS3DLL.VIESVatPayerService;
using Newtonsoft.Json.Linq;

namespace VatServices
{
    /// <summary>VIES: CZ12345678 and DE123456789 are valid; a country outside the EU is INVALID_INPUT.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class Vies : checkVatPortType
    {
        static readonly string[] EU = { "AT", "BE", "BG", "CY", "CZ", "DE", "DK", "EE", "EL", "ES", "FI", "FR", "HR", "HU", "IE", "IT", "LT", "LU", "LV", "MT", "NL", "PL", "PT", "RO", "SE", "SI", "SK", "XI" };
        static readonly string[] Valid = { "CZ12345678", "DE123456789" };
        int requests;

        public checkVatApproxResponse checkVatApprox(checkVatApproxRequest request)
        {
            if (!EU.Contains(request.countryCode) || string.IsNullOrEmpty(request.vatNumber))
                throw new FaultException("INVALID_INPUT");
            if (!string.IsNullOrEmpty(request.requesterCountryCode) && (!EU.Contains(request.requesterCountryCode) || string.IsNullOrEmpty(request.requesterVatNumber)))
                throw new FaultException("INVALID_REQUESTER_INFO");
            // Validity here means only being in the fixed Valid list, and the trader name and
            // address fields are left unset. The real VIES checks the member state's register and
            // returns those fields where the state provides them.
            return new checkVatApproxResponse
            {
                countryCode = request.countryCode, vatNumber = request.vatNumber, requestDate = DateTime.Today,
                valid = Valid.Contains(request.countryCode + request.vatNumber),
                requestIdentifier = string.IsNullOrEmpty(request.requesterCountryCode) ? "" : "WAPI" + Interlocked.Increment(ref requests).ToString("D12")
            };
        }
    }

    /// <summary>The registry: CZ12345678 reliable with a standard account, CZ87654321 unreliable with another; others not found.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Registry : rozhraniCRPDPH
    {
        public getStatusNespolehlivyPlatceResponse getStatusNespolehlivyPlatce(getStatusNespolehlivyPlatceRequest request)
        {
            return new getStatusNespolehlivyPlatceResponse(new StatusType { statusCode = 0, statusText = "OK" }, request.dic.Select(Payer).ToArray());
        }

        static InformaceOPlatciType Payer(string dic)
        {
            switch (dic)
            {
                case "CZ12345678":
                    return new InformaceOPlatciType { dic = dic, nespolehlivyPlatce = NespolehlivyPlatceType.NE, zverejneneUcty = new[] { new UcetType { datumZverejneni = new DateTime(2013, 4, 1), standardniUcet = new StandardniUcetType { predcisli = "19", cislo = "123457", kodBanky = "0100" } } } };
                case "CZ87654321":
                    return new InformaceOPlatciType { dic = dic, nespolehlivyPlatce = NespolehlivyPlatceType.ANO, datumZverejneniNespolehlivosti = new DateTime(2020, 5, 1), datumZverejneniNespolehlivostiSpecified = true, zverejneneUcty = new[] { new UcetType { datumZverejneni = new DateTime(2019, 1, 2), nestandardniUcet = new NestandardniUcetType { cislo = "SK3112000000198742637541" } } } };
                default:
                    return new InformaceOPlatciType { dic = dic, nespolehlivyPlatce = NespolehlivyPlatceType.NENALEZEN };
            }
        }
    }

    /// <summary>CSW: POST /token (client "client"/"secret", user "user"/"pass"), then with the token POST /vatpayer, GET /ares/search and /ares/{country}/{ic}.</summary>
    public static class Csw
    {
        static readonly HashSet<string> Tokens = new HashSet<string>();
        static readonly JObject[] Companies =
        {
            new JObject { ["IC"] = "12345678", ["CompanyName"] = "Alfa s.r.o.", ["Country"] = "CZ", ["City"] = "Praha", ["CityPart"] = "Holešovice", ["MunicipalityPart"] = "Praha 7", ["Street"] = "Dělnická", ["HouseNumber"] = "12", ["PostalCode"] = "17000", ["DIC"] = "CZ12345678", ["DICSK"] = "", ["PlatceDPH"] = true, ["PlatceStatus"] = "Payer" },
            new JObject { ["IC"] = "87654321", ["CompanyName"] = "Beta a.s.", ["Country"] = "CZ", ["City"] = "Brno", ["CityPart"] = "", ["MunicipalityPart"] = "", ["Street"] = "Husova", ["HouseNumber"] = "5", ["PostalCode"] = "60200", ["DIC"] = "CZ87654321", ["DICSK"] = "", ["PlatceDPH"] = true, ["PlatceStatus"] = "Unreliable" }
        };

        public static void Serve(HttpListenerContext context)
        {
            var request = context.Request;
            string body = new StreamReader(request.InputStream).ReadToEnd();
            int status = 200;
            JToken answer;
            string path = request.Url.AbsolutePath;
            if (path == "/token")
            {
                var form = body.Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
                if (form["client_id"] == "client" && form["client_secret"] == "secret" && form["username"] == "user" && form["password"] == "pass")
                {
                    string token = Guid.NewGuid().ToString("N");
                    lock (Tokens) Tokens.Add(token);
                    answer = new JObject { ["access_token"] = token, ["expires_in"] = 3600, ["token_type"] = "Bearer", ["scope"] = "vatpayer ares" };
                }
                else { status = 400; answer = new JObject { ["error"] = "invalid_grant" }; }
            }
            else if (!Authorized(request.Headers["Authorization"])) { status = 401; answer = new JObject { ["error"] = "invalid_token" }; }
            else if (path == "/vatpayer")
                answer = new JArray(JArray.Parse(body).Select(q => VatPayer((string)q["DIC"], (DateTime)q["Date"])));
            else if (path == "/ares/search")
            {
                string ic = request.QueryString["ic"] ?? "", name = request.QueryString["name"] ?? "";
                answer = new JArray(Companies.Where(c => (ic != "" && (string)c["IC"] == ic) || (name != "" && ((string)c["CompanyName"]).IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0))
                    .Take(int.Parse(request.QueryString["max"] ?? "10")).Select(c => new JObject { ["Country"] = c["Country"], ["IC"] = c["IC"], ["Company"] = c["CompanyName"] }));
            }
            else if (path.StartsWith("/ares/") && Companies.FirstOrDefault(c => path == "/ares/" + c["Country"] + "/" + c["IC"]) is JObject company)
                answer = company;
            else { status = 404; answer = new JObject { ["error"] = "not found" }; }

            byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static bool Authorized(string header)
        {
            lock (Tokens) return header != null && header.StartsWith("Bearer ") && Tokens.Contains(header.Substring(7));
        }

        static JObject VatPayer(string dic, DateTime date)
        {
            string status = dic == "CZ12345678" ? "Payer" : dic == "CZ87654321" ? "Unreliable" : "NotPayer";
            var banks = dic == "CZ12345678"
                ? new JArray(new JObject { ["DateOfPublication"] = new DateTime(2013, 4, 1), ["Number"] = "123457", ["Code"] = "0100", ["Prefix"] = "19", ["IBAN"] = "CZ6501000000190000123457", ["SWIFT"] = "KOMBCZPP" })
                : new JArray();
            return new JObject { ["RealDate"] = date, ["Status"] = status, ["StatusFrom"] = new DateTime(2010, 1, 1), ["ActualStatus"] = status, ["ActualStatusFrom"] = new DateTime(2010, 1, 1), ["FirstVatStatus"] = status == "NotPayer" ? "NotPayer" : "Payer", ["BankList"] = banks };
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            string Port(int i, string fallback) => args.Length > i ? args[i] : fallback;
            using (var vies = new ServiceHost(new Vies()))
            using (var registry = new ServiceHost(new Registry()))
            {
                vies.AddServiceEndpoint(typeof(checkVatPortType), new BasicHttpBinding(), "http://127.0.0.1:" + Port(0, "8742") + "/checkVatService");
                registry.AddServiceEndpoint(typeof(rozhraniCRPDPH), new BasicHttpBinding(), "http://127.0.0.1:" + Port(1, "8743") + "/rozhraniCRPDPH");
                vies.Open();
                registry.Open();
                var csw = new HttpListener();
                csw.Prefixes.Add("http://127.0.0.1:" + Port(2, "8745") + "/");
                csw.Start();
                new Thread(() => { while (csw.IsListening) { try { Csw.Serve(csw.GetContext()); } catch (HttpListenerException) { } } }) { IsBackground = true }.Start();
                Console.WriteLine("Listening");
                Console.In.ReadToEnd();
                csw.Stop();
            }
        }
    }
}
