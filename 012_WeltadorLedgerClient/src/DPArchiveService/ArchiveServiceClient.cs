/*
 * Gives callers typed access to a WCF archive service for ledger parts. The data contracts fix how
 * documents and results are serialised, and their Name and Namespace must match the service's for
 * the fields to be read. A caller builds ArchiveServiceClient with a binding and an endpoint and
 * gets a ticket from GetFormsAuthenticationTicket. It then passes that ticket to ArchiveNetbook or
 * ArchiveNetbookReport. Each method only forwards its arguments to the channel that ClientBase
 * opens, so service faults and communication errors reach the caller as exceptions.
 */
namespace Weltador.Ledger.Client.DPArchiveService {
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>A ledger part to archive: the signed ledger, its certificate and the revenue office's certificate, each with its hash.</summary>
    [DataContract(Name="NetbookDocument", Namespace="http://schemas.datacontract.org/2004/07/DigitalPlanet.NetBook")]
    public partial class NetbookDocument {
        /// <summary>
        /// A DataMember without a Name is sent under its property name, so renaming a property
        /// changes what the service receives.
        /// </summary>
        [DataMember] public string UniqueId { get; set; }
        [DataMember] public DateTime PeriodStartDate { get; set; }
        [DataMember] public DateTime PeriodEndDate { get; set; }
        /// <summary>
        /// Each byte array travels with its own hash and name members; nothing here computes them.
        /// </summary>
        [DataMember] public byte[] Document { get; set; }
        [DataMember] public byte[] DocumentHash { get; set; }
        [DataMember] public string DocumentName { get; set; }
        [DataMember] public byte[] Certificate { get; set; }
        [DataMember] public byte[] CertificateHash { get; set; }
        [DataMember] public string CertificateName { get; set; }
        [DataMember] public byte[] GIBCertificate { get; set; }
        [DataMember] public byte[] GIBCertificateHash { get; set; }
        [DataMember] public string GIBCertificateName { get; set; }
    }

    [DataContract(Name="WsServiceResult", Namespace="http://schemas.datacontract.org/2004/07/DigitalPlanet.NetBook")]
    public partial class WsServiceResult {
        /// <summary>
        /// ServiceResult tells success from failure; the description carries the service's text.
        /// </summary>
        [DataMember] public Result ServiceResult { get; set; }
        [DataMember] public string ServiceResultDescription { get; set; }
    }

    /// <summary>The types below belong to operations this client does not call; they carry no members.</summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/DigitalPlanet.NetBook")] public partial class WsNetbookListResult { }
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/DigitalPlanet.NetBook")] public partial class WsNetbookContentResult { }
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/DigitalPlanet.NetBook")] public partial class NetbookDocumentWithBranch { }
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/DigitalPlanet.NetBook")] public partial class NetBookReportData { }
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/DigitalPlanet.NetBook")] public partial class WsGIBStoreNetbookResult { }
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/DigitalPlanet.NetBook")] public partial class WsApproveGIBStoreNetbook { }
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/DigitalPlanet.NetBook")] public partial class WsHasApproveGIBStoreNetbook { }

    /// <summary>The archive service's client, with the operations the integrator calls.</summary>
    public partial class ArchiveServiceClient : ClientBase<IArchiveService> {
        /// <summary>
        /// No configuration file is read; the binding and the address come only from the caller.
        /// </summary>
        public ArchiveServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }

        /// <summary>
        /// The returned ticket is the first argument of both archive calls.
        /// </summary>
        public string GetFormsAuthenticationTicket(string corporateCode, string loginName, string password) {
            return base.Channel.GetFormsAuthenticationTicket(corporateCode, loginName, password);
        }

        public WsServiceResult ArchiveNetbook(string ticket, NetbookDocument document) {
            return base.Channel.ArchiveNetbook(ticket, document);
        }

        /// <summary>
        /// The report goes as raw bytes with its hash, name and period, not wrapped in a
        /// NetbookDocument.
        /// </summary>
        public WsServiceResult ArchiveNetbookReport(string ticket, byte[] DocumentHash, byte[] NetbookReport, string DocumentName, DateTime StartDate, DateTime EndDate) {
            return base.Channel.ArchiveNetbookReport(ticket, DocumentHash, NetbookReport, DocumentName, StartDate, EndDate);
        }
    }
}
