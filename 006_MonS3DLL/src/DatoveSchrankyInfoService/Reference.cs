namespace MonS3DLL.DatoveSchrankyInfoService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class VerifyMessageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VerifyMessageResponse", Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tMessageVerifyOutput VerifyMessageResponse1;
        
        public VerifyMessageResponse() {
        }
        
        public VerifyMessageResponse(tMessageVerifyOutput VerifyMessageResponse1) {
            this.VerifyMessageResponse1 = VerifyMessageResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class VerifyMessageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tIDMessInput VerifyMessage;
        
        public VerifyMessageRequest() {
        }
        
        public VerifyMessageRequest(tIDMessInput VerifyMessage) {
            this.VerifyMessage = VerifyMessage;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class MarkMessageAsDownloadedResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MarkMessageAsDownloadedResponse", Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tMarkMessOutput MarkMessageAsDownloadedResponse1;
        
        public MarkMessageAsDownloadedResponse() {
        }
        
        public MarkMessageAsDownloadedResponse(tMarkMessOutput MarkMessageAsDownloadedResponse1) {
            this.MarkMessageAsDownloadedResponse1 = MarkMessageAsDownloadedResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDeliveryInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tIDMessInput GetDeliveryInfo;
        
        public GetDeliveryInfoRequest() {
        }
        
        public GetDeliveryInfoRequest(tIDMessInput GetDeliveryInfo) {
            this.GetDeliveryInfo = GetDeliveryInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSignedDeliveryInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSignedDeliveryInfoResponse", Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tSignDelivMessOutput GetSignedDeliveryInfoResponse1;
        
        public GetSignedDeliveryInfoResponse() {
        }
        
        public GetSignedDeliveryInfoResponse(tSignDelivMessOutput GetSignedDeliveryInfoResponse1) {
            this.GetSignedDeliveryInfoResponse1 = GetSignedDeliveryInfoResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetListOfSentMessagesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tListOfSentInput GetListOfSentMessages;
        
        public GetListOfSentMessagesRequest() {
        }
        
        public GetListOfSentMessagesRequest(tListOfSentInput GetListOfSentMessages) {
            this.GetListOfSentMessages = GetListOfSentMessages;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetListOfReceivedMessagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfReceivedMessagesResponse", Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tListOfMessOutput GetListOfReceivedMessagesResponse1;
        
        public GetListOfReceivedMessagesResponse() {
        }
        
        public GetListOfReceivedMessagesResponse(tListOfMessOutput GetListOfReceivedMessagesResponse1) {
            this.GetListOfReceivedMessagesResponse1 = GetListOfReceivedMessagesResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetListOfReceivedMessagesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tListOfFReceivedInput GetListOfReceivedMessages;
        
        public GetListOfReceivedMessagesRequest() {
        }
        
        public GetListOfReceivedMessagesRequest(tListOfFReceivedInput GetListOfReceivedMessages) {
            this.GetListOfReceivedMessages = GetListOfReceivedMessages;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ConfirmDeliveryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmDeliveryResponse", Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tConfirmDeliveryOutput ConfirmDeliveryResponse1;
        
        public ConfirmDeliveryResponse() {
        }
        
        public ConfirmDeliveryResponse(tConfirmDeliveryOutput ConfirmDeliveryResponse1) {
            this.ConfirmDeliveryResponse1 = ConfirmDeliveryResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ConfirmDeliveryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tIDMessInput ConfirmDelivery;
        
        public ConfirmDeliveryRequest() {
        }
        
        public ConfirmDeliveryRequest(tIDMessInput ConfirmDelivery) {
            this.ConfirmDelivery = ConfirmDelivery;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMessageStateChangesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMessageStateChangesResponse", Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tGetStateChangesOutput GetMessageStateChangesResponse1;
        
        public GetMessageStateChangesResponse() {
        }
        
        public GetMessageStateChangesResponse(tGetStateChangesOutput GetMessageStateChangesResponse1) {
            this.GetMessageStateChangesResponse1 = GetMessageStateChangesResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMessageStateChangesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public tGetStateChangesInput GetMessageStateChanges;
        
        public GetMessageStateChangesRequest() {
        }
        
        public GetMessageStateChangesRequest(tGetStateChangesInput GetMessageStateChanges) {
            this.GetMessageStateChanges = GetMessageStateChanges;
        }
    }
}
