/*
 * Declares, in two namespaces, the XML types and messages for a ledger archive SOAP service, and a
 * client that makes one archive call. The caller fills an ArchiveReqType with the period, the
 * entries type and, for each part (document, certificate, Gib certificate, report), a name, zipped
 * bytes and a SHA-256 value. Archive puts that with the Authorization header and the AuthToken
 * body part into an ArchiveReq, sends it over the ClientBase channel and returns the reply's
 * ArchiveResType. Both namespaces declare the same field layout, so a change to one should be made
 * to the other.
 */
namespace Weltador.Ledger.Client.SuperProdServiceClient {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    [XmlType(Namespace="http://wsdl.superentegrator.com/eledger")]
    public partial class ServiceFaultType {
    }

    /// <summary>A ledger, or a report, to archive: each zipped part with its name and SHA-256 value.</summary>
    [XmlType(Namespace="http://wsdl.superentegrator.com/eledger")]
    public partial class ArchiveReqType {
        /// <summary>
        /// DateTime is a value type, so both period dates are always serialized; a date left unset
        /// goes out as DateTime.MinValue rather than being omitted.
        /// </summary>
        public DateTime PeriodStartDate;
        public DateTime PeriodEndDate;
        public ELedgerDocumentEntriesType EntriesType;
        public string DocumentName;
        /// <summary>
        /// XmlSerializer writes byte arrays as base64 text and leaves out the element of a null
        /// array, so a part that is not sent can stay null.
        /// </summary>
        public byte[] ZippedDocumentData;
        /// <summary>
        /// Each part's name, zipped data and hash travel as separate fields; the client does not
        /// compute or check the hash, so the caller must fill all three consistently.
        /// </summary>
        public byte[] DocumentDataSHA256HashValue;
        public string CertificateName;
        public byte[] ZippedCertificateData;
        public byte[] CertificateDataSHA256HashValue;
        public string GibCertificateName;
        public byte[] ZippedGibCertificateData;
        public byte[] GibCertificateDataSHA256HashValue;
        public string ReportName;
        public byte[] ZippedReportData;
        public byte[] ReportDataSHA256HashValue;
    }

    [XmlType(Namespace="http://wsdl.superentegrator.com/eledger")]
    public partial class ArchiveResType {
        /// <summary>
        /// Status and StatusDescription come back as plain strings; the client returns them without
        /// interpreting them.
        /// </summary>
        public string Status;
        public string StatusDescription;
    }
    [MessageContract(IsWrapped=false)]
    public partial class ArchiveReq {
        /// <summary>
        /// The Authorization value goes into a SOAP header, while AuthToken travels in the body, so
        /// the call carries two separate credential values in two places.
        /// </summary>
        [MessageHeader(Namespace="http://wsdl.superentegrator.com/eledger")]
        public string Authorization;
        /// <summary>
        /// Order fixes the body layout: ArchiveRequest first, then AuthToken at Order 1. Changing
        /// these numbers changes the XML the service receives.
        /// </summary>
        [MessageBodyMember(Namespace="http://wsdl.superentegrator.com/eledger", Order=0)]
        public ArchiveReqType ArchiveRequest;
        [MessageBodyMember(Namespace="http://wsdl.superentegrator.com/eledger", Order=1)]
        public string AuthToken;

        /// <summary>
        /// Archive builds the message through this constructor; it only stores the three values and
        /// does not check for null.
        /// </summary>
        public ArchiveReq(string Authorization, ArchiveReqType ArchiveRequest, string AuthToken) {
            this.Authorization = Authorization;
            this.ArchiveRequest = ArchiveRequest;
            this.AuthToken = AuthToken;
        }
    }

    [MessageContract(IsWrapped=false)]
    public partial class ArchiveRes {
        /// <summary>
        /// The reply body has a single element, which Archive unwraps and returns.
        /// </summary>
        [MessageBodyMember(Namespace="http://wsdl.superentegrator.com/eledger", Order=0)]
        public ArchiveResType ArchiveResponse;
    }

    /// <summary>The messages below belong to operations this client does not call; they carry no members.</summary>
    [MessageContract(IsWrapped=false)] public partial class GetStatusReq { }
    [MessageContract(IsWrapped=false)] public partial class GetStatusRes { }
    [MessageContract(IsWrapped=false)] public partial class GetStatusListReq { }
    [MessageContract(IsWrapped=false)] public partial class GetStatusListRes { }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentListReq { }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentListRes { }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentReq { }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentRes { }
    [MessageContract(IsWrapped=false)] public partial class DeleteDocumentReq { }
    [MessageContract(IsWrapped=false)] public partial class DeleteDocumentRes { }
    [MessageContract(IsWrapped=false)] public partial class ApproveForArchiveReq { }
    [MessageContract(IsWrapped=false)] public partial class ApproveForArchiveRes { }

    /// <summary>The ledger archive service's client, with the operation the integrator calls.</summary>
    public partial class ELedgerServicePortTypeClient : ClientBase<IELedgerServicePortType> {
        /// <summary>
        /// The binding and endpoint address come only from the caller; no configuration section is
        /// read.
        /// </summary>
        public ELedgerServicePortTypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }

        /// <summary>
        /// One synchronous call per invocation. A fault or transport failure is thrown from the
        /// channel, so a returned ArchiveResType means the service answered.
        /// </summary>
        public ArchiveResType Archive(string Authorization, ArchiveReqType ArchiveRequest, string AuthToken) {
            return base.Channel.Archive(new ArchiveReq(Authorization, ArchiveRequest, AuthToken)).ArchiveResponse;
        }
    }
}

namespace Weltador.Ledger.Client.SuperTestServiceClient {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    [XmlType(Namespace="http://wsdl.superentegrator.com/eledger")]
    public partial class ServiceFaultType {
    }

    /// <summary>A ledger, or a report, to archive: each zipped part with its name and SHA-256 value.</summary>
    [XmlType(Namespace="http://wsdl.superentegrator.com/eledger")]
    public partial class ArchiveReqType {
        /// <summary>
        /// Field order here must match the other namespace's ArchiveReqType, because XmlSerializer
        /// writes elements in declaration order.
        /// </summary>
        public DateTime PeriodStartDate;
        public DateTime PeriodEndDate;
        public ELedgerDocumentEntriesType EntriesType;
        public string DocumentName;
        public byte[] ZippedDocumentData;
        public byte[] DocumentDataSHA256HashValue;
        public string CertificateName;
        public byte[] ZippedCertificateData;
        public byte[] CertificateDataSHA256HashValue;
        public string GibCertificateName;
        public byte[] ZippedGibCertificateData;
        public byte[] GibCertificateDataSHA256HashValue;
        public string ReportName;
        public byte[] ZippedReportData;
        public byte[] ReportDataSHA256HashValue;
    }

    [XmlType(Namespace="http://wsdl.superentegrator.com/eledger")]
    public partial class ArchiveResType {
        public string Status;
        public string StatusDescription;
    }

    /// <summary>The messages below belong to operations this client does not call; they carry no members.</summary>
    [MessageContract(IsWrapped=false)] public partial class GetStatusReq { }
    [MessageContract(IsWrapped=false)] public partial class GetStatusRes { }
    [MessageContract(IsWrapped=false)] public partial class GetStatusListReq { }
    [MessageContract(IsWrapped=false)] public partial class GetStatusListRes { }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentListReq { }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentListRes { }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentReq { }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentRes { }
    [MessageContract(IsWrapped=false)] public partial class DeleteDocumentReq { }
    [MessageContract(IsWrapped=false)] public partial class DeleteDocumentRes { }
    [MessageContract(IsWrapped=false)] public partial class ApproveForArchiveReq { }
    [MessageContract(IsWrapped=false)] public partial class ApproveForArchiveRes { }

    /// <summary>The ledger archive service's client, with the operation the integrator calls.</summary>
    public partial class ELedgerServicePortTypeClient : ClientBase<IELedgerServicePortType> {
        public ELedgerServicePortTypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }

        /// <summary>
        /// This namespace's client sends the same header and body layout as the other one; only the
        /// channel contract type and the caller's address differ.
        /// </summary>
        public ArchiveResType Archive(string Authorization, ArchiveReqType ArchiveRequest, string AuthToken) {
            return base.Channel.Archive(new ArchiveReq(Authorization, ArchiveRequest, AuthToken)).ArchiveResponse;
        }
    }
}
