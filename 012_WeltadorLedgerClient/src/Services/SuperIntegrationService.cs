/*
 * Provides the production and test clients for one archiving service behind the IIntegrator
 * interface, which IntegratorHelper selects. A caller first gets a token from GetTicket, which
 * logs in through a separate auth service, then passes that token to SendDocument or
 * SendReportDocument. Each method builds a new SOAP client over HTTPS, copies the archive document
 * onto an ArchiveReqType and throws unless the service reports the request as queued. No state is
 * kept between calls, so the token string is the only thing linking login and upload.
 */
using Weltador.Ledger.TypeLibrary;
using System;
using System.ServiceModel;
using Ionic.Zip;
using log4net;

namespace Weltador.Ledger.Client.Services
{
    #region Prod
    /// <summary>
    /// Production client; its IntegratorId "SUPER" and IsTestAccount false match the non-test SUPER
    /// branch of IntegratorHelper.
    /// </summary>
    public class SuperProdService : IIntegrator
    {
        public string IntegratorId
        {
            get { return "SUPER"; }
        }

        public bool IsTestAccount
        {
            get { return false; }
        }

        /// <summary>
        /// Sends identity, email and password to the auth service and returns only the accessToken
        /// of the reply, which the send methods then take as their ticket.
        /// </summary>
        public string GetTicket(string identity, string username, string password)
        {
            return GetAuthClient().Login(new SuperAuthProdService.LoginRequestType()
            {
                CustomerIdentity = identity,
                EMail = username,
                Password = password
            }).accessToken;
        }

        public void SendDocument(string ticket, TredArchiveDocument tredArchiveDocument)
        {
            SuperProdServiceClient.ELedgerServicePortTypeClient serviceClient = GetClient();
            SuperProdServiceClient.ELedgerDocumentEntriesType entryType;
            // Maps the text entry type onto the proxy enum. Matching is exact and case-sensitive,
            // and any other value, null included, falls to Journal; for example "ledger" in lower
            // case is sent as Journal.
            switch (tredArchiveDocument.EntriesType)
            {
                case "Ledger":
                    entryType = SuperProdServiceClient.ELedgerDocumentEntriesType.Ledger;
                    break;
                case "TrialBalance":
                    entryType = SuperProdServiceClient.ELedgerDocumentEntriesType.TrialBalance;
                    break;
                case "Journal":
                default:
                    entryType = SuperProdServiceClient.ELedgerDocumentEntriesType.Journal;
                    break;
            }

            // The document, certificate and GIB certificate bytes and hashes are copied as given.
            // Nothing here zips or hashes them, though the target fields are named for zipped data
            // and SHA-256 values.
            SuperProdServiceClient.ArchiveReqType Request = new SuperProdServiceClient.ArchiveReqType()
            {
                PeriodStartDate = Convert.ToDateTime(tredArchiveDocument.PeriodCoveredStart),
                PeriodEndDate = Convert.ToDateTime(tredArchiveDocument.PeriodCoveredEnd),
                EntriesType = entryType,
                DocumentName = tredArchiveDocument.DocumentName,
                ZippedDocumentData = tredArchiveDocument.Document,
                DocumentDataSHA256HashValue = tredArchiveDocument.DocumentHash,
                CertificateName = tredArchiveDocument.CertificateName,
                ZippedCertificateData = tredArchiveDocument.Certificate,
                CertificateDataSHA256HashValue = tredArchiveDocument.CertificateHash,
                GibCertificateName = tredArchiveDocument.GIBCertificateName,
                ZippedGibCertificateData = tredArchiveDocument.GIBCertificate,
                GibCertificateDataSHA256HashValue = tredArchiveDocument.GIBCertificateHash

            };

            // The ticket goes as the third argument, after an empty first argument; in the test
            // proxy's ArchiveReq that order is the Authorization header, the request body and the
            // AuthToken body member.
            SuperProdServiceClient.ArchiveResType Response = serviceClient.Archive("", Request, ticket);
            // Only the exact status "AddedToQueue" counts as success. Any other status, null
            // included, throws with status and description joined by " - ", so a status X with
            // description Y gives the message "X - Y".
            if (Response.Status != "AddedToQueue")
                throw new Exception(Response.Status + " - " + Response.StatusDescription);
        }

        /// <summary>
        /// Uploads a report, not a ledger document: the request is always tagged TrialBalance,
        /// whatever EntriesType the document holds. It fills the Report fields instead of the
        /// Document fields and carries no certificates.
        /// </summary>
        public void SendReportDocument(string ticket, TredArchiveDocument tredArchiveDocument)
        {
            SuperProdServiceClient.ELedgerServicePortTypeClient serviceClient = GetClient();

            SuperProdServiceClient.ArchiveReqType Request = new SuperProdServiceClient.ArchiveReqType()
            {
                PeriodStartDate = Convert.ToDateTime(tredArchiveDocument.PeriodCoveredStart),
                PeriodEndDate = Convert.ToDateTime(tredArchiveDocument.PeriodCoveredEnd),
                EntriesType = SuperProdServiceClient.ELedgerDocumentEntriesType.TrialBalance,
                ReportName = tredArchiveDocument.DocumentName,
                ZippedReportData = tredArchiveDocument.Document,
                ReportDataSHA256HashValue = tredArchiveDocument.DocumentHash
            };

            SuperProdServiceClient.ArchiveResType Response = serviceClient.Archive("", Request, ticket);
            if (Response.Status != "AddedToQueue")
                throw new Exception(Response.Status + " - " + Response.StatusDescription);
        }

        /// <summary>
        /// Builds a new auth client on each call. Transport security on BasicHttpBinding requires
        /// the address to use the https scheme.
        /// </summary>
        private SuperAuthProdService.AuthServicePortTypeClient GetAuthClient()
        {
            string url = "https://authsoapapi.superentegrator.com/AuthService.svc";

            BasicHttpBinding myBinding = new BasicHttpBinding() { Name = "cutomBinding" };
            myBinding.Security.Mode = BasicHttpSecurityMode.Transport;

            // One-day timeouts let slow logins and large uploads finish rather than fail on the
            // binding's much shorter default limits.
            myBinding.ReceiveTimeout = TimeSpan.FromDays(1);
            myBinding.SendTimeout = TimeSpan.FromDays(1);
            myBinding.OpenTimeout = TimeSpan.FromDays(1);
            myBinding.CloseTimeout = TimeSpan.FromDays(1);

            // All three size limits are Int32.MaxValue, the largest each accepts. In the default
            // buffered transfer mode MaxBufferSize must equal MaxReceivedMessageSize, so lowering
            // one without the other makes the binding fail at channel creation.
            myBinding.MaxBufferPoolSize = 2147483647;
            myBinding.MaxBufferSize = 2147483647;
            myBinding.MaxReceivedMessageSize = 2147483647;

            EndpointAddress ea = new EndpointAddress(url);

            return new SuperAuthProdService.AuthServicePortTypeClient(myBinding, ea);
        }

        /// <summary>
        /// Same binding settings as the auth client, aimed at the ledger archive endpoint instead.
        /// Each send method calls this once, so the two clients never share a channel.
        /// </summary>
        private SuperProdServiceClient.ELedgerServicePortTypeClient GetClient()
        {
            string url = "https://eledgersoapapi.superentegrator.com/ELedger.svc";

            BasicHttpBinding myBinding = new BasicHttpBinding() { Name = "cutomBinding" };
            myBinding.Security.Mode = BasicHttpSecurityMode.Transport;

            myBinding.ReceiveTimeout = TimeSpan.FromDays(1);
            myBinding.SendTimeout = TimeSpan.FromDays(1);
            myBinding.OpenTimeout = TimeSpan.FromDays(1);
            myBinding.CloseTimeout = TimeSpan.FromDays(1);

            myBinding.MaxBufferPoolSize = 2147483647;
            myBinding.MaxBufferSize = 2147483647;
            myBinding.MaxReceivedMessageSize = 2147483647;

            EndpointAddress ea = new EndpointAddress(url);

            return new SuperProdServiceClient.ELedgerServicePortTypeClient(myBinding, ea);
        }
    }
    #endregion

    #region Tets

    /// <summary>
    /// Test twin of SuperProdService. The logic is the same, but it uses the test proxy types and
    /// test hosts, and IsTestAccount is true, so IntegratorHelper picks it for test accounts.
    /// </summary>
    public class SuperTestService : IIntegrator
    {
        public string IntegratorId
        {
            get { return "SUPER"; }
        }

        public bool IsTestAccount
        {
            get { return true; }
        }

        /// <summary>
        /// Logs in against the test auth host; the returned accessToken is what SendDocument and
        /// SendReportDocument of this class expect as their ticket.
        /// </summary>
        public string GetTicket(string identity, string username, string password)
        {
            return GetAuthClient().Login(new SuperAuthTestService.LoginRequestType()
                {
                    CustomerIdentity = identity,
                    EMail = username,
                    Password = password
                }).accessToken;
        }

        public void SendDocument(string ticket, TredArchiveDocument tredArchiveDocument)
        {
            SuperTestServiceClient.ELedgerServicePortTypeClient serviceClient = GetClient();
            SuperTestServiceClient.ELedgerDocumentEntriesType entryType;
            // Same mapping as production: only "Ledger" and "TrialBalance" are matched exactly,
            // and everything else, null included, is sent as Journal.
            switch (tredArchiveDocument.EntriesType)
            {
                case "Ledger":
                    entryType = SuperTestServiceClient.ELedgerDocumentEntriesType.Ledger;
                    break;
                case "TrialBalance":
                    entryType = SuperTestServiceClient.ELedgerDocumentEntriesType.TrialBalance;
                    break;
                case "Journal":
                default:
                    entryType = SuperTestServiceClient.ELedgerDocumentEntriesType.Journal;
                    break;
            }

            SuperTestServiceClient.ArchiveReqType Request = new SuperTestServiceClient.ArchiveReqType()
            {
                PeriodStartDate = Convert.ToDateTime(tredArchiveDocument.PeriodCoveredStart),
                PeriodEndDate = Convert.ToDateTime(tredArchiveDocument.PeriodCoveredEnd),
                EntriesType = entryType,
                DocumentName = tredArchiveDocument.DocumentName,
                ZippedDocumentData = tredArchiveDocument.Document,
                DocumentDataSHA256HashValue = tredArchiveDocument.DocumentHash,
                CertificateName = tredArchiveDocument.CertificateName,
                ZippedCertificateData = tredArchiveDocument.Certificate,
                CertificateDataSHA256HashValue = tredArchiveDocument.CertificateHash,
                GibCertificateName = tredArchiveDocument.GIBCertificateName,
                ZippedGibCertificateData = tredArchiveDocument.GIBCertificate,
                GibCertificateDataSHA256HashValue = tredArchiveDocument.GIBCertificateHash

            };

            // The proxy's ArchiveReq takes these three values in this order as the Authorization
            // header, the ArchiveRequest body and the AuthToken body member.
            SuperTestServiceClient.ArchiveResType Response = serviceClient.Archive("", Request, ticket);
            if (Response.Status != "AddedToQueue")
                throw new Exception(Response.Status + " - " + Response.StatusDescription);
        }

        /// <summary>
        /// As in production, a report is always tagged TrialBalance and sent through the Report
        /// fields, without certificates.
        /// </summary>
        public void SendReportDocument(string ticket, TredArchiveDocument tredArchiveDocument)
        {
            SuperTestServiceClient.ELedgerServicePortTypeClient serviceClient = GetClient();

            SuperTestServiceClient.ArchiveReqType Request = new SuperTestServiceClient.ArchiveReqType()
            {
                PeriodStartDate = Convert.ToDateTime(tredArchiveDocument.PeriodCoveredStart),
                PeriodEndDate = Convert.ToDateTime(tredArchiveDocument.PeriodCoveredEnd),
                EntriesType = SuperTestServiceClient.ELedgerDocumentEntriesType.TrialBalance,
                ReportName = tredArchiveDocument.DocumentName,
                ZippedReportData = tredArchiveDocument.Document,
                ReportDataSHA256HashValue = tredArchiveDocument.DocumentHash
            };

            SuperTestServiceClient.ArchiveResType Response = serviceClient.Archive("", Request, ticket);
            if (Response.Status != "AddedToQueue")
                throw new Exception(Response.Status + " - " + Response.StatusDescription);
        }

        /// <summary>
        /// Builds the test auth client with the same HTTPS binding, timeouts and size limits as the
        /// production one; only the host differs.
        /// </summary>
        private SuperAuthTestService.AuthServicePortTypeClient GetAuthClient()
        {
            string url = "https://authsoapapitest.superentegrator.com/AuthService.svc";

            BasicHttpBinding myBinding = new BasicHttpBinding() { Name = "cutomBinding" };
            myBinding.Security.Mode = BasicHttpSecurityMode.Transport;

            myBinding.ReceiveTimeout = TimeSpan.FromDays(1);
            myBinding.SendTimeout = TimeSpan.FromDays(1);
            myBinding.OpenTimeout = TimeSpan.FromDays(1);
            myBinding.CloseTimeout = TimeSpan.FromDays(1);

            myBinding.MaxBufferPoolSize = 2147483647;
            myBinding.MaxBufferSize = 2147483647;
            myBinding.MaxReceivedMessageSize = 2147483647;

            EndpointAddress ea = new EndpointAddress(url);

            return new SuperAuthTestService.AuthServicePortTypeClient(myBinding, ea);
        }

        /// <summary>
        /// Builds the test ledger client; apart from the host and proxy type it matches the
        /// production GetClient.
        /// </summary>
        private SuperTestServiceClient.ELedgerServicePortTypeClient GetClient()
        {
            string url = "https://eledgersoapapitest.superentegrator.com/ELedger.svc";

            BasicHttpBinding myBinding = new BasicHttpBinding() { Name = "cutomBinding" };
            myBinding.Security.Mode = BasicHttpSecurityMode.Transport;

            myBinding.ReceiveTimeout = TimeSpan.FromDays(1);
            myBinding.SendTimeout = TimeSpan.FromDays(1);
            myBinding.OpenTimeout = TimeSpan.FromDays(1);
            myBinding.CloseTimeout = TimeSpan.FromDays(1);

            myBinding.MaxBufferPoolSize = 2147483647;
            myBinding.MaxBufferSize = 2147483647;
            myBinding.MaxReceivedMessageSize = 2147483647;

            EndpointAddress ea = new EndpointAddress(url);

            return new SuperTestServiceClient.ELedgerServicePortTypeClient(myBinding, ea);
        }
    }
    #endregion
}
