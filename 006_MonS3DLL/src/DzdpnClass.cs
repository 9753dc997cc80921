/*
 * Sends a DZDPN request through CsszVrepClass and reads back its answer. Submit loads the
 * certificates, builds the request XML for the VS and date interval, and outputs a TransactionID.
 * Pool takes that TransactionID, asks for the answer and, once one is ready, fills a DzdpnResult
 * supplied by the caller. EndTransaction closes the transaction. All three send the same optional
 * parameter built from VS, and Submit and Pool reload the certificates through CreateCerts on
 * every call.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using MonS3DLL.CsszVrepService;

namespace MonS3DLL
{
    class DzdpnClass
    {
        /// <summary>
        /// Loads the three certificates through CertClass.CreateCert, each with its own IsFile
        /// flag, FileOrSN value and password. The commercial certificate may come back null without
        /// failing the call. Only a null user or Cssz certificate makes it return false, with a
        /// message in Error.
        /// </summary>
        private static bool CreateCerts(
            out X509Certificate2 UserCert, bool UserCertIsFile, string UserCertFileOrSN, string UserCertFilePass,
            out X509Certificate2 CsszCert, bool CsszCertIsFile, string CsszCertFileOrSN, string CsszCertFilePass,
            out X509Certificate2 ComercialCert, bool ComercialCertIsFile, string ComercialCertFileOrSN, string ComercialCertFilePass,
            out string Error)
        {
            UserCert = CertClass.CreateCert(UserCertIsFile, UserCertFileOrSN, UserCertFilePass);
            CsszCert = CertClass.CreateCert(CsszCertIsFile, CsszCertFileOrSN, CsszCertFilePass);
            ComercialCert = CertClass.CreateCert(ComercialCertIsFile, ComercialCertFileOrSN, ComercialCertFilePass);
            if (
                (UserCert == null) ||
                (CsszCert == null))
            {
                Error = "Certifikát nelze načíst.";
                return false;
            }

            // On success Error is set to an empty string, so callers get a non-null out value on
            // both paths.
            Error = "";
            return true;
        }

        /// <summary>
        /// Wraps VS as a single optional parameter named key with type vars. Submit, Pool and
        /// EndTransaction each send it alongside their request.
        /// </summary>
        private static OptionalParameter[] CreateOptionalParameter(string VS)
        {
            return new OptionalParameter[]
                {
                    new OptionalParameter()
                    {
                        ParameterName = "key", //string
                        ParameterType = "vars",
                        ParameterValue = VS
                    }
                };
        }

        public static bool Submit(
            bool UserCertIsFile, string UserCertFileOrSN, string UserCertFilePass,
            bool CsszCertIsFile, string CsszCertFileOrSN, string CsszCertFilePass,
            bool ComercialCertIsFile, string ComercialCertFileOrSN, string ComercialCertFilePass,
            string ProductName, string ProductVersion,
            string VS, DateTime DateFrom, DateTime DateTo,
            out string Error, out string TransactionID, out int SleepMS)
        {
            X509Certificate2 UserCert;
            X509Certificate2 CsszCert;
            X509Certificate2 ComercialCert;
            if (!CreateCerts(
                out UserCert, UserCertIsFile, UserCertFileOrSN, UserCertFilePass,
                out CsszCert, CsszCertIsFile, CsszCertFileOrSN, CsszCertFilePass,
                out ComercialCert, ComercialCertIsFile, ComercialCertFileOrSN, ComercialCertFilePass,
                out Error))
            {
                // Out parameters must be assigned before returning. On a certificate failure no
                // request is sent.
                TransactionID = "";
                SleepMS = 0;
                return false;
            }
            
            //odpověď bude šifrována certifikátem pro _běžnou_ komunikaci
            string strCert = ((ComercialCert == null) ?
                                Convert.ToBase64String(UserCert.GetRawCertData()) :
                                Convert.ToBase64String(ComercialCert.GetRawCertData())); 
            // strCert holds the raw certificate encoded as base64: the commercial one when it
            // loaded, otherwise the user one. Dates are written as yyyy-MM-dd, so 5 March 2020
            // becomes 2020-03-05. The SENDER notification address is the email name from the user
            // certificate's subject.
            return CsszVrepClass.Submit(

                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                    "<DZDPN xmlns=\"http://schemas.cssz.cz/nem/DZDPN20-V2\" verze=\"2020.1\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://schemas.cssz.cz/nem/DZDPN20-V2 ./xsd/DZDPN20-V2.xsd\">" +

                        "<VENDOR productName=\"" + ProductName + "\" productVersion=\"" + ProductVersion + "\"/>" +
                        "<SENDER EmailNotifikace=\"" + UserCert.GetNameInfo(X509NameType.EmailName, false) + "\"/>" +
                        "<Zamestnavatel>" +
                            "<VS>" + VS + "</VS>" +
                        "</Zamestnavatel>" +
                        "<IntervalNotifikaci>" +
                            "<DatumOd>" + DateFrom.ToString("yyyy-MM-dd") + "</DatumOd>" +
                            "<DatumDo>" + DateTo.ToString("yyyy-MM-dd") + "</DatumDo>" +
                        "</IntervalNotifikaci>" +
                        "<SifrovaciCertifikat>" + strCert + "</SifrovaciCertifikat>" +

                    "</DZDPN>",

                    UserCert, CsszCert, ComercialCert, 
                    ProductName, ProductVersion, 
                    "DZDPN20-V2", "CSSZ_DZDPN", CreateOptionalParameter(VS),
                    out Error, out TransactionID, out SleepMS);
        }

        /// <summary>
        /// Asks for the answer to TransactionID. Any outcome other than CsszVrepPoolResult.Result
        /// is returned as is and leaves Result untouched. A certificate failure returns
        /// CsszVrepPoolResult.Error with SleepMS set to 0.
        /// </summary>
        public static CsszVrepPoolResult Pool(
            bool UserCertIsFile, string UserCertFileOrSN, string UserCertFilePass,
            bool CsszCertIsFile, string CsszCertFileOrSN, string CsszCertFilePass,
            bool ComercialCertIsFile, string ComercialCertFileOrSN, string ComercialCertFilePass,
            string TransactionID, string VS, DzdpnResult Result,
            out string Error, out int SleepMS)
        {
            X509Certificate2 UserCert;
            X509Certificate2 CsszCert;
            X509Certificate2 ComercialCert;
            if (!CreateCerts(
                out UserCert, UserCertIsFile, UserCertFileOrSN, UserCertFilePass,
                out CsszCert, CsszCertIsFile, CsszCertFileOrSN, CsszCertFilePass,
                out ComercialCert, ComercialCertIsFile, ComercialCertFileOrSN, ComercialCertFilePass,
                out Error))
            {
                SleepMS = 0;
                return CsszVrepPoolResult.Error;
            }

            XmlDocument doc;
            CsszVrepPoolResult Res = CsszVrepClass.Pool(
                TransactionID, UserCert, CsszCert, ComercialCert, CreateOptionalParameter(VS),
                out Error, out SleepMS, out doc);
            if (Res != CsszVrepPoolResult.Result)
            {
                return Res;
            }

            // The document is parsed into Result only on the Result outcome.
            // DzdpnResult.LoadFromXML returns without changes if doc is null.
            Result.LoadFromXML(doc);
            return CsszVrepPoolResult.Result;
        }

        /// <summary>
        /// Needs no certificates and sends only TransactionID and the VS parameter.
        /// </summary>
        public static void EndTransaction(string TransactionID, string VS)
        {
            CsszVrepClass.EndTransaction(TransactionID, CreateOptionalParameter(VS));
        }
    }
}
