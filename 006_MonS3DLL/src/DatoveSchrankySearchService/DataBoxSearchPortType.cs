namespace MonS3DLL.DatoveSchrankySearchService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://isds.czechpoint.cz/v20", ConfigurationName="DatoveSchrankySearchService.DataBoxSearchPortType")]
    public interface DataBoxSearchPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FindDataBoxResponse FindDataBox(FindDataBoxRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FindDataBox2Response FindDataBox2(FindDataBox2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckDataBoxResponse CheckDataBox(CheckDataBoxRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDataBoxListResponse GetDataBoxList(GetDataBoxListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PDZInfoResponse PDZInfo(PDZInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DataBoxCreditInfoResponse DataBoxCreditInfo(DataBoxCreditInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ISDSSearch2Response ISDSSearch2(ISDSSearch2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ISDSSearch3Response ISDSSearch3(ISDSSearch3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDataBoxActivityStatusResponse GetDataBoxActivityStatus(GetDataBoxActivityStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FindPersonalDataBoxResponse FindPersonalDataBox(FindPersonalDataBoxRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DTInfoResponse DTInfo(DTInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PDZSendInfoResponse PDZSendInfo(PDZSendInfoRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DataBoxCreditInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tDBCreditInfoInput DataBoxCreditInfo;
        
        public DataBoxCreditInfoRequest() {
        }
        
        public DataBoxCreditInfoRequest(MonS3DLL.DatoveSchrankySearchService.tDBCreditInfoInput DataBoxCreditInfo) {
            this.DataBoxCreditInfo = DataBoxCreditInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ISDSSearch2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tISDSSearchInput ISDSSearch2;
        
        public ISDSSearch2Request() {
        }
        
        public ISDSSearch2Request(MonS3DLL.DatoveSchrankySearchService.tISDSSearchInput ISDSSearch2) {
            this.ISDSSearch2 = ISDSSearch2;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ISDSSearch3Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tISDSSearchInput3 ISDSSearch3;
        
        public ISDSSearch3Request() {
        }
        
        public ISDSSearch3Request(MonS3DLL.DatoveSchrankySearchService.tISDSSearchInput3 ISDSSearch3) {
            this.ISDSSearch3 = ISDSSearch3;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ISDSSearch3Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="ISDSSearch3Response", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tISDSSearchOutput2 ISDSSearch3Response1;
        
        public ISDSSearch3Response() {
        }
        
        public ISDSSearch3Response(MonS3DLL.DatoveSchrankySearchService.tISDSSearchOutput2 ISDSSearch3Response1) {
            this.ISDSSearch3Response1 = ISDSSearch3Response1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataBoxActivityStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tGetDBStatusInput GetDataBoxActivityStatus;
        
        public GetDataBoxActivityStatusRequest() {
        }
        
        public GetDataBoxActivityStatusRequest(MonS3DLL.DatoveSchrankySearchService.tGetDBStatusInput GetDataBoxActivityStatus) {
            this.GetDataBoxActivityStatus = GetDataBoxActivityStatus;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDataBoxActivityStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="GetDataBoxActivityStatusResponse", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tGetDBStatusOutput GetDataBoxActivityStatusResponse1;
        
        public GetDataBoxActivityStatusResponse() {
        }
        
        public GetDataBoxActivityStatusResponse(MonS3DLL.DatoveSchrankySearchService.tGetDBStatusOutput GetDataBoxActivityStatusResponse1) {
            this.GetDataBoxActivityStatusResponse1 = GetDataBoxActivityStatusResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FindPersonalDataBoxRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tFindPersonalDBInput FindPersonalDataBox;
        
        public FindPersonalDataBoxRequest() {
        }
        
        public FindPersonalDataBoxRequest(MonS3DLL.DatoveSchrankySearchService.tFindPersonalDBInput FindPersonalDataBox) {
            this.FindPersonalDataBox = FindPersonalDataBox;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FindPersonalDataBoxResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="FindPersonalDataBoxResponse", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tFindPersonalDBOutput FindPersonalDataBoxResponse1;
        
        public FindPersonalDataBoxResponse() {
        }
        
        public FindPersonalDataBoxResponse(MonS3DLL.DatoveSchrankySearchService.tFindPersonalDBOutput FindPersonalDataBoxResponse1) {
            this.FindPersonalDataBoxResponse1 = FindPersonalDataBoxResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DTInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tDTInfoInput DTInfo;
        
        public DTInfoRequest() {
        }
        
        public DTInfoRequest(MonS3DLL.DatoveSchrankySearchService.tDTInfoInput DTInfo) {
            this.DTInfo = DTInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DTInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="DTInfoResponse", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tDTInfoOutput DTInfoResponse1;
        
        public DTInfoResponse() {
        }
        
        public DTInfoResponse(MonS3DLL.DatoveSchrankySearchService.tDTInfoOutput DTInfoResponse1) {
            this.DTInfoResponse1 = DTInfoResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PDZSendInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tPDZSendInput PDZSendInfo;
        
        public PDZSendInfoRequest() {
        }
        
        public PDZSendInfoRequest(MonS3DLL.DatoveSchrankySearchService.tPDZSendInput PDZSendInfo) {
            this.PDZSendInfo = PDZSendInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class PDZSendInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="PDZSendInfoResponse", Order=0)]
        public MonS3DLL.DatoveSchrankySearchService.tPDZSendOutput PDZSendInfoResponse1;
        
        public PDZSendInfoResponse() {
        }
        
        public PDZSendInfoResponse(MonS3DLL.DatoveSchrankySearchService.tPDZSendOutput PDZSendInfoResponse1) {
            this.PDZSendInfoResponse1 = PDZSendInfoResponse1;
        }
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tCheckDBOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tDBCreditInfoInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tDBCreditInfoOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tDTInfoInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tDTInfoOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tFindDBInput2 {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tFindDBOuput2 {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tFindPersonalDBInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tFindPersonalDBOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tGetDBListInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tGetDBListOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tGetDBStatusInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tGetDBStatusOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tISDSSearchInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tISDSSearchInput3 {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tISDSSearchOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tISDSSearchOutput2 {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tIdDBInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tPDZInfoInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tPDZInfoOutput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tPDZSendInput {
    }

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tPDZSendOutput {
    }

    /// <summary>Data box types: a natural person (FO), business natural persons (PFO...), a legal person (PO), an authority (OVM).</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public enum tDbType {
        FO,
        PFO,
        PFO_ADVOK,
        PFO_DANPOR,
        PFO_INSSPR,
        PFO_AUDITOR,
        PO,
        OVM,
    }
}
