using System;
using log4net;
using Weltador.Ledger.TypeLibrary;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace Weltador.Ledger.Client.Services
{
    #region Prod
#if DUPLICATE_PROD_SERVICE // DigitalPlanetProdService stands twice; the copy in DigitalPlanetProdService.cs builds.
    /// <summary>
    /// Production client for the second archiving service; unlike the Super client it sends
    /// UniqueId and reads a Result enum instead of a status string.
    /// </summary>
    public class DigitalPlanetProdService : IIntegrator
    {
        public string IntegratorId
        {
            // Must match the "DIGITAL_PLANET" case in IntegratorHelper; unknown ids also end up
            // here through that default branch.
            get { return "DIGITAL_PLANET"; }
        }

        public bool IsTestAccount
        {
            get { return false; }
        }

        public string GetTicket(string identity, string username, string password)
        {
            // The ticket and the upload calls each build their own client, so no session is shared
            // beyond the ticket string.
            return GetClient().GetFormsAuthenticationTicket(identity, username, password);
        }

        public void SendDocument(string ticket, TredArchiveDocument tredArchiveDocument)
        {
            // Convert.ToDateTime uses the current culture to parse the period strings and throws
            // FormatException on text it cannot read.
            DPArchiveServiceProd.NetbookDocument Request = new DPArchiveServiceProd.NetbookDocument()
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

            DPArchiveServiceProd.WsServiceResult Response = GetClient().ArchiveNetbook(ticket, Request);

            // Only Result.Error throws; any other result value is treated as success.
            if (Response.ServiceResult == DPArchiveServiceProd.Result.Error)
                throw new Exception(Response.ServiceResultDescription);
        }

        public void SendReportDocument(string ticket, TredArchiveDocument tredArchiveDocument)
        {
            // Argument order follows the proxy signature: hash, bytes, name, period start, period
            // end.
            DPArchiveServiceProd.WsServiceResult response = GetClient().ArchiveNetbookReport(ticket, tredArchiveDocument.DocumentHash, tredArchiveDocument.Document, tredArchiveDocument.DocumentName, Convert.ToDateTime(tredArchiveDocument.PeriodCoveredStart), Convert.ToDateTime(tredArchiveDocument.PeriodCoveredEnd));
            if (response.ServiceResult == DPArchiveServiceProd.Result.Error)
                throw new Exception("Deftre Raporu Yüklenemedi: " + response.ServiceResultDescription);

        }

        private DPArchiveServiceProd.ArchiveServiceClient GetClient()
        {
            // The URL ends in ?wsdl, yet it serves as the endpoint address for calls, not only for
            // metadata.
            string url = "https://netbookarchiveservice.eveelektronik.com.tr/ArchiveService.svc?wsdl";
            
            BasicHttpBinding myBinding = new BasicHttpBinding() { Name = "cutomBinding"};
            myBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            
            myBinding.ReceiveTimeout = TimeSpan.FromDays(1);
            myBinding.SendTimeout = TimeSpan.FromDays(1);
            myBinding.OpenTimeout = TimeSpan.FromDays(1);
            myBinding.CloseTimeout = TimeSpan.FromDays(1);
            
            // Int32.MaxValue limits let large ledgers through; MaxBufferSize has to stay equal to
            // MaxReceivedMessageSize.
            myBinding.MaxBufferPoolSize = 2147483647;
            myBinding.MaxBufferSize = 2147483647;
            myBinding.MaxReceivedMessageSize = 2147483647;
            
            EndpointAddress ea = new EndpointAddress(url);

            return new DPArchiveServiceProd.ArchiveServiceClient(myBinding, ea);
        }
    }
#endif
    #endregion

    #region Test
    /// <summary>
    /// Test counterpart of DigitalPlanetProdService; it differs only in proxy namespace and
    /// endpoint.
    /// </summary>
    public class DigitalPlanetTestService : IIntegrator
    {
        public string IntegratorId
        {
            get { return "DIGITAL_PLANET"; }
        }

        public bool IsTestAccount
        {
            get { return true; }
        }

        public string GetTicket(string identity, string username, string password)
        {
            return GetClient().GetFormsAuthenticationTicket(identity, username, password);
        }

        public void SendDocument(string ticket, TredArchiveDocument tredArchiveDocument)
        {
            DPArchiveServiceTest.NetbookDocument Request = new DPArchiveServiceTest.NetbookDocument()
            {
                UniqueId = tredArchiveDocument.UniqueId,
                PeriodStartDate =  Convert.ToDateTime(tredArchiveDocument.PeriodCoveredStart),
                PeriodEndDate =  Convert.ToDateTime(tredArchiveDocument.PeriodCoveredEnd),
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

            DPArchiveServiceTest.WsServiceResult Response = this.GetClient().ArchiveNetbook(ticket, Request);

            if (Response.ServiceResult == DPArchiveServiceTest.Result.Error)
                throw new Exception(Response.ServiceResultDescription);
        }

        public void SendReportDocument(string ticket, TredArchiveDocument tredArchiveDocument)
        {
            DPArchiveServiceTest.WsServiceResult response = this.GetClient().ArchiveNetbookReport(ticket, tredArchiveDocument.DocumentHash, tredArchiveDocument.Document, tredArchiveDocument.DocumentName, Convert.ToDateTime(tredArchiveDocument.PeriodCoveredStart), Convert.ToDateTime(tredArchiveDocument.PeriodCoveredEnd));
            if (response.ServiceResult == DPArchiveServiceTest.Result.Error)
                throw new Exception("Deftre Raporu Yüklenemedi: " + response.ServiceResultDescription);

        }

        private DPArchiveServiceTest.ArchiveServiceClient GetClient()
        {
            // The test host named "withoutmtom" matches the default text encoding of
            // BasicHttpBinding.
            string url = "https://netbookarchivetestservicewithoutmtom.eveelektronik.com.tr/ArchiveService.svc?wsdl";

            BasicHttpBinding myBinding = new BasicHttpBinding() { Name="cutomBinding" };
            myBinding.Security.Mode = BasicHttpSecurityMode.Transport;

            myBinding.ReceiveTimeout = TimeSpan.FromDays(1);
            myBinding.SendTimeout = TimeSpan.FromDays(1);
            myBinding.OpenTimeout = TimeSpan.FromDays(1);
            myBinding.CloseTimeout = TimeSpan.FromDays(1);
            
            myBinding.MaxBufferPoolSize = 2147483647;
            myBinding.MaxBufferSize = 2147483647;
            myBinding.MaxReceivedMessageSize = 2147483647;
            
            EndpointAddress ea = new EndpointAddress(url);

            return new DPArchiveServiceTest.ArchiveServiceClient(myBinding, ea);
        }
    }
    #endregion
}
