namespace MonS3DLL.DatoveSchrankyInfoService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://isds.czechpoint.cz/v20", ConfigurationName="DatoveSchrankyInfoService.dmInfoPortType")]
    public interface dmInfoPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VerifyMessageResponse VerifyMessage(VerifyMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MessageEnvelopeDownloadResponse MessageEnvelopeDownload(MessageEnvelopeDownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MarkMessageAsDownloadedResponse MarkMessageAsDownloaded(MarkMessageAsDownloadedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDeliveryInfoResponse GetDeliveryInfo(GetDeliveryInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSignedDeliveryInfoResponse GetSignedDeliveryInfo(GetSignedDeliveryInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetListOfSentMessagesResponse GetListOfSentMessages(GetListOfSentMessagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetListOfReceivedMessagesResponse GetListOfReceivedMessages(GetListOfReceivedMessagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConfirmDeliveryResponse ConfirmDelivery(ConfirmDeliveryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMessageStateChangesResponse GetMessageStateChanges(GetMessageStateChangesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMessageAuthorResponse GetMessageAuthor(GetMessageAuthorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EraseMessageResponse EraseMessage(EraseMessageRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MessageEnvelopeDownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyInfoService.tIDMessInput MessageEnvelopeDownload;
        
        public MessageEnvelopeDownloadRequest() {
        }
        
        public MessageEnvelopeDownloadRequest(MonS3DLL.DatoveSchrankyInfoService.tIDMessInput MessageEnvelopeDownload) {
            this.MessageEnvelopeDownload = MessageEnvelopeDownload;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MessageEnvelopeDownloadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="MessageEnvelopeDownloadResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyInfoService.tMessEnvelDownOutput MessageEnvelopeDownloadResponse1;
        
        public MessageEnvelopeDownloadResponse() {
        }
        
        public MessageEnvelopeDownloadResponse(MonS3DLL.DatoveSchrankyInfoService.tMessEnvelDownOutput MessageEnvelopeDownloadResponse1) {
            this.MessageEnvelopeDownloadResponse1 = MessageEnvelopeDownloadResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class MarkMessageAsDownloadedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyInfoService.tIDMessInput MarkMessageAsDownloaded;
        
        public MarkMessageAsDownloadedRequest() {
        }
        
        public MarkMessageAsDownloadedRequest(MonS3DLL.DatoveSchrankyInfoService.tIDMessInput MarkMessageAsDownloaded) {
            this.MarkMessageAsDownloaded = MarkMessageAsDownloaded;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDeliveryInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="GetDeliveryInfoResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyInfoService.tDeliveryMessageOutput GetDeliveryInfoResponse1;
        
        public GetDeliveryInfoResponse() {
        }
        
        public GetDeliveryInfoResponse(MonS3DLL.DatoveSchrankyInfoService.tDeliveryMessageOutput GetDeliveryInfoResponse1) {
            this.GetDeliveryInfoResponse1 = GetDeliveryInfoResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSignedDeliveryInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyInfoService.tIDMessInput GetSignedDeliveryInfo;
        
        public GetSignedDeliveryInfoRequest() {
        }
        
        public GetSignedDeliveryInfoRequest(MonS3DLL.DatoveSchrankyInfoService.tIDMessInput GetSignedDeliveryInfo) {
            this.GetSignedDeliveryInfo = GetSignedDeliveryInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetListOfSentMessagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="GetListOfSentMessagesResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyInfoService.tListOfMessOutput GetListOfSentMessagesResponse1;
        
        public GetListOfSentMessagesResponse() {
        }
        
        public GetListOfSentMessagesResponse(MonS3DLL.DatoveSchrankyInfoService.tListOfMessOutput GetListOfSentMessagesResponse1) {
            this.GetListOfSentMessagesResponse1 = GetListOfSentMessagesResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMessageAuthorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyInfoService.tGetAuthorInput GetMessageAuthor;
        
        public GetMessageAuthorRequest() {
        }
        
        public GetMessageAuthorRequest(MonS3DLL.DatoveSchrankyInfoService.tGetAuthorInput GetMessageAuthor) {
            this.GetMessageAuthor = GetMessageAuthor;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMessageAuthorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="GetMessageAuthorResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyInfoService.tGetAuthorOutput GetMessageAuthorResponse1;
        
        public GetMessageAuthorResponse() {
        }
        
        public GetMessageAuthorResponse(MonS3DLL.DatoveSchrankyInfoService.tGetAuthorOutput GetMessageAuthorResponse1) {
            this.GetMessageAuthorResponse1 = GetMessageAuthorResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EraseMessageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyInfoService.tEraseMessageIntput EraseMessage;
        
        public EraseMessageRequest() {
        }
        
        public EraseMessageRequest(MonS3DLL.DatoveSchrankyInfoService.tEraseMessageIntput EraseMessage) {
            this.EraseMessage = EraseMessage;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EraseMessageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="EraseMessageResponse", Order=0)]
        public MonS3DLL.DatoveSchrankyInfoService.tEraseMessageOutput EraseMessageResponse1;
        
        public EraseMessageResponse() {
        }
        
        public EraseMessageResponse(MonS3DLL.DatoveSchrankyInfoService.tEraseMessageOutput EraseMessageResponse1) {
            this.EraseMessageResponse1 = EraseMessageResponse1;
        }
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tConfirmDeliveryOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tDeliveryDmDm {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tEraseMessageIntput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tEraseMessageOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tEventsArray {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tGetAuthorInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tGetAuthorOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tGetStateChangesInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tGetStateChangesOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tHash {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tListOfSentInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tSignDelivMessOutput {
    }
}
