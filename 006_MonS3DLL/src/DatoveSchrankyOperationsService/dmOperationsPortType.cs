namespace MonS3DLL.DatoveSchrankyOperationsService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://isds.czechpoint.cz/v20", ConfigurationName="DatoveSchrankyOperationsService.dmOperationsPortType")]
    public interface dmOperationsPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateMessageResponse CreateMessage(CreateMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MessageDownloadResponse MessageDownload(MessageDownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SignedMessageDownloadResponse SignedMessageDownload(SignedMessageDownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SignedSentMessageDownloadResponse SignedSentMessageDownload(SignedSentMessageDownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DummyOperation(DummyOperation request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateMultipleMessageResponse CreateMultipleMessage(CreateMultipleMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AuthenticateMessageResponse AuthenticateMessage(AuthenticateMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ResignISDSDocumentResponse ResignISDSDocument(ResignISDSDocumentRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateMessageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tMessageCreateInput CreateMessage;
        
        public CreateMessageRequest() {
        }
        
        public CreateMessageRequest(MonS3DLL.DatoveSchrankyOperationsService.tMessageCreateInput CreateMessage) {
            this.CreateMessage = CreateMessage;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateMessageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="CreateMessageResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tMessageCreateOutput CreateMessageResponse1;
        
        public CreateMessageResponse() {
        }
        
        public CreateMessageResponse(MonS3DLL.DatoveSchrankyOperationsService.tMessageCreateOutput CreateMessageResponse1) {
            this.CreateMessageResponse1 = CreateMessageResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MessageDownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tIDMessInput MessageDownload;
        
        public MessageDownloadRequest() {
        }
        
        public MessageDownloadRequest(MonS3DLL.DatoveSchrankyOperationsService.tIDMessInput MessageDownload) {
            this.MessageDownload = MessageDownload;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MessageDownloadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="MessageDownloadResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tMessDownOutput MessageDownloadResponse1;
        
        public MessageDownloadResponse() {
        }
        
        public MessageDownloadResponse(MonS3DLL.DatoveSchrankyOperationsService.tMessDownOutput MessageDownloadResponse1) {
            this.MessageDownloadResponse1 = MessageDownloadResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SignedMessageDownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tIDMessInput SignedMessageDownload;
        
        public SignedMessageDownloadRequest() {
        }
        
        public SignedMessageDownloadRequest(MonS3DLL.DatoveSchrankyOperationsService.tIDMessInput SignedMessageDownload) {
            this.SignedMessageDownload = SignedMessageDownload;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SignedMessageDownloadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="SignedMessageDownloadResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tSignedMessDownOutput SignedMessageDownloadResponse1;
        
        public SignedMessageDownloadResponse() {
        }
        
        public SignedMessageDownloadResponse(MonS3DLL.DatoveSchrankyOperationsService.tSignedMessDownOutput SignedMessageDownloadResponse1) {
            this.SignedMessageDownloadResponse1 = SignedMessageDownloadResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SignedSentMessageDownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tIDMessInput SignedSentMessageDownload;
        
        public SignedSentMessageDownloadRequest() {
        }
        
        public SignedSentMessageDownloadRequest(MonS3DLL.DatoveSchrankyOperationsService.tIDMessInput SignedSentMessageDownload) {
            this.SignedSentMessageDownload = SignedSentMessageDownload;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SignedSentMessageDownloadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="SignedSentMessageDownloadResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tSignedMessDownOutput SignedSentMessageDownloadResponse1;
        
        public SignedSentMessageDownloadResponse() {
        }
        
        public SignedSentMessageDownloadResponse(MonS3DLL.DatoveSchrankyOperationsService.tSignedMessDownOutput SignedSentMessageDownloadResponse1) {
            this.SignedSentMessageDownloadResponse1 = SignedSentMessageDownloadResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DummyOperation {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="DummyOperation", Order=0)]
        public string DummyOperation1;
        
        public DummyOperation() {
        }
        
        public DummyOperation(string DummyOperation1) {
            this.DummyOperation1 = DummyOperation1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateMultipleMessageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tMultipleMessageCreateInput CreateMultipleMessage;
        
        public CreateMultipleMessageRequest() {
        }
        
        public CreateMultipleMessageRequest(MonS3DLL.DatoveSchrankyOperationsService.tMultipleMessageCreateInput CreateMultipleMessage) {
            this.CreateMultipleMessage = CreateMultipleMessage;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateMultipleMessageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="CreateMultipleMessageResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tMultipleMessageCreateOutput CreateMultipleMessageResponse1;
        
        public CreateMultipleMessageResponse() {
        }
        
        public CreateMultipleMessageResponse(MonS3DLL.DatoveSchrankyOperationsService.tMultipleMessageCreateOutput CreateMultipleMessageResponse1) {
            this.CreateMultipleMessageResponse1 = CreateMultipleMessageResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AuthenticateMessageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tAuthenticateMessageInput AuthenticateMessage;
        
        public AuthenticateMessageRequest() {
        }
        
        public AuthenticateMessageRequest(MonS3DLL.DatoveSchrankyOperationsService.tAuthenticateMessageInput AuthenticateMessage) {
            this.AuthenticateMessage = AuthenticateMessage;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AuthenticateMessageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="AuthenticateMessageResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tAuthenticateMessageOutput AuthenticateMessageResponse1;
        
        public AuthenticateMessageResponse() {
        }
        
        public AuthenticateMessageResponse(MonS3DLL.DatoveSchrankyOperationsService.tAuthenticateMessageOutput AuthenticateMessageResponse1) {
            this.AuthenticateMessageResponse1 = AuthenticateMessageResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ResignISDSDocumentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tResignDocInput ResignISDSDocument;
        
        public ResignISDSDocumentRequest() {
        }
        
        public ResignISDSDocumentRequest(MonS3DLL.DatoveSchrankyOperationsService.tResignDocInput ResignISDSDocument) {
            this.ResignISDSDocument = ResignISDSDocument;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ResignISDSDocumentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="ResignISDSDocumentResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyOperationsService.tResignDocOutput ResignISDSDocumentResponse1;
        
        public ResignISDSDocumentResponse() {
        }
        
        public ResignISDSDocumentResponse(MonS3DLL.DatoveSchrankyOperationsService.tResignDocOutput ResignISDSDocumentResponse1) {
            this.ResignISDSDocumentResponse1 = ResignISDSDocumentResponse1;
        }
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tAuthenticateMessageInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tAuthenticateMessageOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tHash {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tMultipleMessageCreateInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tMultipleMessageCreateOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tResignDocInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tResignDocOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tSignedMessDownOutput {
    }

    /// <summary>The role of a file in a message.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public enum tFilesArrayDmFileDmFileMetaType {
        main,
        enclosure,
        signature,
        meta,
    }
}
