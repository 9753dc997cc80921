/*
 * Declares the SOAP-facing types for two remote services, each in two copies: an authentication
 * contract with its AuthClientType enum, and a ledger document contract with four enums for
 * archive status, entry types, format and document type. The Prod and Test namespaces hold
 * matching copies, and a caller selects an environment by choosing the namespace. Same-named types
 * from the two namespaces are distinct CLR types and cannot be assigned to each other. Each
 * operation sends one request wrapper and receives one response wrapper, both serialized with
 * XmlSerializer, and reports service errors as typed SOAP faults.
 */
namespace Weltador.Ledger.Client.SuperAuthProdService {
    
    
    /// <summary>
    /// XmlSerializer writes each member as its own name, so renaming a member changes the value
    /// sent over the wire. XmlType places the enum in the service's XML namespace. The implicit
    /// values run from WebService = 0 to CustomerPortalWithOperator = 3.
    /// </summary>
    [System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.superentegrator.com/auth")]
    public enum AuthClientType {
        
        WebService,
        
        CustomerPortal,
        
        AdminPortal,
        
        CustomerPortalWithOperator,
    }
    
    /// <summary>
    /// ConfigurationName is the key WCF uses to find this contract's endpoint in the application
    /// configuration, so it must equal the endpoint element's contract attribute. The Prod and Test
    /// copies use different keys and can therefore point at different addresses.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://wsdl.superentegrator.com/auth", ConfigurationName="SuperAuthProdService.IAuthServicePortType")]
    public interface IAuthServicePortType {
        
        /// <summary>
        /// Action and ReplyAction are the SOAP action values WCF puts on the request and expects on
        /// the reply. A fault carrying ServiceFaultType detail reaches the caller as
        /// FaultException&lt;ServiceFaultType&gt;, while transport failures surface as
        /// communication or timeout exceptions. SupportFaults=true makes the fault detail go
        /// through XmlSerializer as well.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="Login", ReplyAction="LoginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperAuthProdService.ServiceFaultType), Action="Login", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperAuthProdService.LoginResponse Login(Weltador.Ledger.Client.SuperAuthProdService.LoginRequest request);
    }
}

namespace Weltador.Ledger.Client.SuperAuthTestService {
    
    
    /// <summary>
    /// This enum has the same members in the same order as the Prod AuthClientType, so the numbers
    /// agree. Casting between the two through int keeps the meaning; for example, CustomerPortal is
    /// 1 in both.
    /// </summary>
    [System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.superentegrator.com/auth")]
    public enum AuthClientType {
        
        WebService,
        
        CustomerPortal,
        
        AdminPortal,
        
        CustomerPortalWithOperator,
    }
    
    /// <summary>
    /// This matches the Prod contract except for its configuration key and its namespace-bound
    /// types. Nothing links the two copies, so an edit to one does not reach the other.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://wsdl.superentegrator.com/auth", ConfigurationName="SuperAuthTestService.IAuthServicePortType")]
    public interface IAuthServicePortType {
        
        /// <summary>
        /// Login takes and returns Test-namespace wrappers, so a LoginRequest built for the Prod
        /// contract cannot be passed here.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="Login", ReplyAction="LoginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperAuthTestService.ServiceFaultType), Action="Login", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperAuthTestService.LoginResponse Login(Weltador.Ledger.Client.SuperAuthTestService.LoginRequest request);
    }
}

namespace Weltador.Ledger.Client.SuperProdServiceClient {
    
    
    /// <summary>
    /// Nine archive states with implicit values from InProcessQueue = 0 to GibArchiveFailed = 8. If
    /// an incoming XML value matches no member name, XmlSerializer fails to deserialize the whole
    /// response, so each state the service can send needs a member here.
    /// </summary>
    [System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.superentegrator.com/eledger")]
    public enum ELedgerDocumentArchiveStatus {
        
        InProcessQueue,
        
        ProcessFailed,
        
        InvalidDocument,
        
        WaitForConfirm,
        
        InArchiveQueue,
        
        Archiving,
        
        Archived,
        
        Deleted,
        
        GibArchiveFailed,
    }
    
    /// <summary>
    /// These are flags with power-of-two values, so they combine bitwise: Journal | Ledger is 3,
    /// and all three together are 7. XmlSerializer writes a combination as space-separated member
    /// names, for example "Journal Ledger", and reads that form back.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.superentegrator.com/eledger")]
    public enum ELedgerDocumentEntriesType {
        
        /// <summary>
        /// Each member occupies its own bit, so a new member needs the next free bit, 8, to stay
        /// combinable with the others.
        /// </summary>
        Journal = 1,
        
        Ledger = 2,
        
        TrialBalance = 4,
    }
    
    /// <summary>
    /// Xml = 0 and Pdf = 1. The enum is not marked Flags, so its values are not meant to be
    /// combined.
    /// </summary>
    [System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.superentegrator.com/eledger")]
    public enum ELedgerDocumentFormat {
        
        Xml,
        
        Pdf,
    }
    
    /// <summary>
    /// Seven types, from Journal = 0 to TrialBalance = 6, not marked Flags. Journal, Ledger and
    /// TrialBalance are 0, 3 and 6 here but 1, 2 and 4 in ELedgerDocumentEntriesType, so the two
    /// enums cannot be converted by number.
    /// </summary>
    [System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.superentegrator.com/eledger")]
    public enum ELedgerDocumentType {
        
        Journal,
        
        JournalCertificate,
        
        JournalGibCertificate,
        
        Ledger,
        
        LedgerCertificate,
        
        LedgerGibCertificate,
        
        TrialBalance,
    }
    
    /// <summary>
    /// The contract has seven operations. All of them are request-reply, declare the same
    /// ServiceFaultType fault and serialize with XmlSerializer.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://wsdl.superentegrator.com/eledger", ConfigurationName="SuperProdServiceClient.IELedgerServicePortType")]
    public interface IELedgerServicePortType {
        
        /// <summary>
        /// Archive blocks until ArchiveRes arrives because the signature is synchronous. A slow
        /// service therefore holds the calling thread until the binding's send timeout expires.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="Archive", ReplyAction="ArchiveRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperProdServiceClient.ServiceFaultType), Action="Archive", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperProdServiceClient.ArchiveRes Archive(Weltador.Ledger.Client.SuperProdServiceClient.ArchiveReq request);
        
        /// <summary>
        /// Each operation has its own SOAP action, which the service side uses to dispatch the
        /// message to the right operation. GetStatus and GetStatusList must therefore keep distinct
        /// action strings.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="GetStatus", ReplyAction="GetStatusRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperProdServiceClient.ServiceFaultType), Action="GetStatus", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperProdServiceClient.GetStatusRes GetStatus(Weltador.Ledger.Client.SuperProdServiceClient.GetStatusReq request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStatusList", ReplyAction="GetStatusListRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperProdServiceClient.ServiceFaultType), Action="GetStatusList", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperProdServiceClient.GetStatusListRes GetStatusList(Weltador.Ledger.Client.SuperProdServiceClient.GetStatusListReq request);
        
        /// <summary>
        /// GetDocumentList and GetDocument follow the same pattern: one wrapper goes in, one comes
        /// out, and failures arrive as ServiceFaultType.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="GetDocumentList", ReplyAction="GetDocumentListRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperProdServiceClient.ServiceFaultType), Action="GetDocumentList", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperProdServiceClient.GetDocumentListRes GetDocumentList(Weltador.Ledger.Client.SuperProdServiceClient.GetDocumentListReq request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDocument", ReplyAction="GetDocumentRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperProdServiceClient.ServiceFaultType), Action="GetDocument", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperProdServiceClient.GetDocumentRes GetDocument(Weltador.Ledger.Client.SuperProdServiceClient.GetDocumentReq request);
        
        /// <summary>
        /// DeleteDocument is not marked one-way, so the caller waits for the reply and learns of
        /// any fault the service raises.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="DeleteDocument", ReplyAction="DeleteDocumentRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperProdServiceClient.ServiceFaultType), Action="DeleteDocument", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperProdServiceClient.DeleteDocumentRes DeleteDocument(Weltador.Ledger.Client.SuperProdServiceClient.DeleteDocumentReq request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ApproveForArchive", ReplyAction="ApproveForArchiveRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperProdServiceClient.ServiceFaultType), Action="ApproveForArchive", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperProdServiceClient.ApproveForArchiveRes ApproveForArchive(Weltador.Ledger.Client.SuperProdServiceClient.ApproveForArchiveReq request);
    }
}

namespace Weltador.Ledger.Client.SuperTestServiceClient {
    
    
    /// <summary>
    /// Test copy of the archive status enum. The member order matches the Prod enum, so casting
    /// through int between the two keeps each status.
    /// </summary>
    [System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.superentegrator.com/eledger")]
    public enum ELedgerDocumentArchiveStatus {
        
        InProcessQueue,
        
        ProcessFailed,
        
        InvalidDocument,
        
        WaitForConfirm,
        
        InArchiveQueue,
        
        Archiving,
        
        Archived,
        
        Deleted,
        
        GibArchiveFailed,
    }
    
    /// <summary>
    /// Test copy of the entries flags, using the same bits 1, 2 and 4 and the same space-separated
    /// XML form for combinations.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.superentegrator.com/eledger")]
    public enum ELedgerDocumentEntriesType {
        
        Journal = 1,
        
        Ledger = 2,
        
        TrialBalance = 4,
    }
    
    [System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.superentegrator.com/eledger")]
    public enum ELedgerDocumentFormat {
        
        Xml,
        
        Pdf,
    }
    
    /// <summary>
    /// Test copy of the document type enum, with the same order and the same values 0 to 6 as the
    /// Prod copy.
    /// </summary>
    [System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wsdl.superentegrator.com/eledger")]
    public enum ELedgerDocumentType {
        
        Journal,
        
        JournalCertificate,
        
        JournalGibCertificate,
        
        Ledger,
        
        LedgerCertificate,
        
        LedgerGibCertificate,
        
        TrialBalance,
    }
    
    /// <summary>
    /// Test ledger contract. Its ConfigurationName prefix, SuperTestServiceClient, selects an
    /// endpoint entry separate from the Prod contract's.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://wsdl.superentegrator.com/eledger", ConfigurationName="SuperTestServiceClient.IELedgerServicePortType")]
    public interface IELedgerServicePortType {
        
        /// <summary>
        /// This takes the Test ArchiveReq. A Prod ArchiveReq is a different type and is rejected at
        /// compile time.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="Archive", ReplyAction="ArchiveRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperTestServiceClient.ServiceFaultType), Action="Archive", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperTestServiceClient.ArchiveRes Archive(Weltador.Ledger.Client.SuperTestServiceClient.ArchiveReq request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStatus", ReplyAction="GetStatusRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperTestServiceClient.ServiceFaultType), Action="GetStatus", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperTestServiceClient.GetStatusRes GetStatus(Weltador.Ledger.Client.SuperTestServiceClient.GetStatusReq request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStatusList", ReplyAction="GetStatusListRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperTestServiceClient.ServiceFaultType), Action="GetStatusList", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperTestServiceClient.GetStatusListRes GetStatusList(Weltador.Ledger.Client.SuperTestServiceClient.GetStatusListReq request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDocumentList", ReplyAction="GetDocumentListRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperTestServiceClient.ServiceFaultType), Action="GetDocumentList", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperTestServiceClient.GetDocumentListRes GetDocumentList(Weltador.Ledger.Client.SuperTestServiceClient.GetDocumentListReq request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDocument", ReplyAction="GetDocumentRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperTestServiceClient.ServiceFaultType), Action="GetDocument", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperTestServiceClient.GetDocumentRes GetDocument(Weltador.Ledger.Client.SuperTestServiceClient.GetDocumentReq request);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteDocument", ReplyAction="DeleteDocumentRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperTestServiceClient.ServiceFaultType), Action="DeleteDocument", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperTestServiceClient.DeleteDocumentRes DeleteDocument(Weltador.Ledger.Client.SuperTestServiceClient.DeleteDocumentReq request);
        
        /// <summary>
        /// The SOAP actions equal those of the Prod copy, so both copies put identical action
        /// headers on the wire. They differ only in their CLR types and their configuration key.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="ApproveForArchive", ReplyAction="ApproveForArchiveRes")]
        [System.ServiceModel.FaultContractAttribute(typeof(Weltador.Ledger.Client.SuperTestServiceClient.ServiceFaultType), Action="ApproveForArchive", Name="ServiceFaultType")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Weltador.Ledger.Client.SuperTestServiceClient.ApproveForArchiveRes ApproveForArchive(Weltador.Ledger.Client.SuperTestServiceClient.ApproveForArchiveReq request);
    }
}
