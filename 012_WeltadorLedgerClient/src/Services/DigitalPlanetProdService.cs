/*
 * Sends ledger documents to a remote archive SOAP service as a production integrator;
 * IsTestAccount always returns false. A caller first gets a forms authentication ticket from
 * GetTicket and then passes that ticket to SendDocument or SendReportDocument. Each call builds a
 * new client through GetClient, so no channel or state is kept between calls. Both upload methods
 * throw an Exception carrying the service's description when the result status is Error.
 */
using Weltador.Ledger.Client.DPArchiveService;
using Weltador.Ledger.Client.Helpers;
using Weltador.Ledger.TypeLibrary;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

namespace Weltador.Ledger.Client.Services
{
    /// <summary>
    /// DigitalPlanet Web Servis Sınıfı (NOT: Gönderilecek dosyalar SMM'ye imzalatılmalıdır)
    /// </summary>
    public class DigitalPlanetProdService : IIntegrator
    {
        /// <summary>
        /// Web Servisler için IntegratorId Kodu
        /// </summary>
        public string IntegratorId { get { return "DIGITAL_PLANET"; } }

        public bool IsTestAccount
        {
            get { return false; }
        }

        /// <summary>
        /// DigitalPlanet Formlar Kimlik Doğrulama Bilet(TICKET) Bilgisini Verir
        /// </summary>
        /// <param name="identity"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public string GetTicket(string identity, string username, string password)
        {
            // The returned ticket is the first argument expected by SendDocument and
            // SendReportDocument.
            return GetClient().GetFormsAuthenticationTicket(identity, username, password);
        }
        /// <summary>
        /// Belgeyi Arşivleme Servisine Gönderir
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="tredArchiveDocument"></param>
        public void SendDocument(string ticket, TredArchiveDocument tredArchiveDocument)
        {
            // Copies the archive document field by field into the service contract type, including
            // the document and the certificates with their hashes and names. The period strings
            // are parsed by Convert.ToDateTime using the current culture: a null string becomes
            // DateTime.MinValue, and unparsable text throws FormatException before anything is
            // sent.
            NetbookDocument netbookDocument = new NetbookDocument
            {
                UniqueId = tredArchiveDocument.UniqueId,
                PeriodStartDate = Convert.ToDateTime(tredArchiveDocument.PeriodCoveredStart),
                PeriodEndDate = Convert.ToDateTime(tredArchiveDocument.PeriodCoveredEnd),
                Document = tredArchiveDocument.Document,
                DocumentHash = tredArchiveDocument.DocumentHash,
                DocumentName = tredArchiveDocument.DocumentName,
                Certificate = tredArchiveDocument.Certificate,
                CertificateHash = tredArchiveDocument.CertificateHash,
                CertificateName = tredArchiveDocument.CertificateName,
                GIBCertificate = tredArchiveDocument.GIBCertificate,
                GIBCertificateHash = tredArchiveDocument.GIBCertificateHash,
                GIBCertificateName = tredArchiveDocument.GIBCertificateName,
            };

            WsServiceResult result = GetClient().ArchiveNetbook(ticket, netbookDocument);
            // Only Result.Error counts as failure, and any other status returns normally.
            if (result.ServiceResult == Result.Error)
                throw new Exception(result.ServiceResultDescription);
        }

        public void SendReportDocument(string ticket, TredArchiveDocument tredArchiveDocument)
        {
            // The report upload sends only the hash, content, name and period dates, without
            // certificates. The dates are parsed the same way as in SendDocument.
            WsServiceResult result = GetClient().ArchiveNetbookReport(ticket, tredArchiveDocument.DocumentHash, tredArchiveDocument.Document, tredArchiveDocument.DocumentName, Convert.ToDateTime(tredArchiveDocument.PeriodCoveredStart), Convert.ToDateTime(tredArchiveDocument.PeriodCoveredEnd));
            if (result.ServiceResult == Result.Error)
                throw new Exception("Deftre Raporu Yüklenemedi: " + result.ServiceResultDescription);
        }

        /// <summary>
        /// Archive Service Client Object
        /// </summary>
        /// <returns></returns>
        private ArchiveServiceClient GetClient()
        {
            string endpointURL = "https://netbookarchiveservice.digitalplanet.com.tr/ArchiveService.svc";
            BasicHttpBinding b = new BasicHttpBinding { Name = "cutomBinding" };
            // Transport mode secures the channel with TLS, so the endpoint address must use https.
            b.Security.Mode = BasicHttpSecurityMode.Transport;
            // One-day timeouts for receive, send, open and close keep long uploads from being cut
            // off by the much shorter binding defaults.
            b.ReceiveTimeout = TimeSpan.FromDays(1);
            b.SendTimeout = TimeSpan.FromDays(1);
            b.OpenTimeout = TimeSpan.FromDays(1);
            b.CloseTimeout = TimeSpan.FromDays(1);
            // 2147483647 is int.MaxValue, which lifts the size limits so large documents fit in
            // one message. In buffered mode MaxBufferSize must equal MaxReceivedMessageSize, which
            // these identical values satisfy.
            b.MaxBufferPoolSize = 2147483647;
            b.MaxBufferSize = 2147483647;
            b.MaxReceivedMessageSize = 2147483647;
            EndpointAddress e = new EndpointAddress(endpointURL);
            return new ArchiveServiceClient(b, e);
        }
    }
}
