namespace MonS3DLL.DatoveSchrankyAccessService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://isds.czechpoint.cz/v20", ConfigurationName="DatoveSchrankyAccessService.DataBoxAccessPortType")]
    public interface DataBoxAccessPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetOwnerInfoFromLoginResponse GetOwnerInfoFromLogin(GetOwnerInfoFromLoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetOwnerInfoFromLogin2Response GetOwnerInfoFromLogin2(GetOwnerInfoFromLogin2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetUserInfoFromLoginResponse GetUserInfoFromLogin(GetUserInfoFromLoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetUserInfoFromLogin2Response GetUserInfoFromLogin2(GetUserInfoFromLogin2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ChangeISDSPasswordResponse ChangeISDSPassword(ChangeISDSPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPasswordInfoResponse GetPasswordInfo(GetPasswordInfoRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetOwnerInfoFromLoginRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetOwnerInfoFromLogin;
        
        public GetOwnerInfoFromLoginRequest() {
        }
        
        public GetOwnerInfoFromLoginRequest(MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetOwnerInfoFromLogin) {
            this.GetOwnerInfoFromLogin = GetOwnerInfoFromLogin;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetOwnerInfoFromLogin2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="GetOwnerInfoFromLogin2Response", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tGetOwnInfoOutput2 GetOwnerInfoFromLogin2Response1;
        
        public GetOwnerInfoFromLogin2Response() {
        }
        
        public GetOwnerInfoFromLogin2Response(MonS3DLL.DatoveSchrankyAccessService.tGetOwnInfoOutput2 GetOwnerInfoFromLogin2Response1) {
            this.GetOwnerInfoFromLogin2Response1 = GetOwnerInfoFromLogin2Response1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserInfoFromLoginRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetUserInfoFromLogin;
        
        public GetUserInfoFromLoginRequest() {
        }
        
        public GetUserInfoFromLoginRequest(MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetUserInfoFromLogin) {
            this.GetUserInfoFromLogin = GetUserInfoFromLogin;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserInfoFromLogin2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Name="GetUserInfoFromLogin2Response", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tGetUserInfoOutput2 GetUserInfoFromLogin2Response1;
        
        public GetUserInfoFromLogin2Response() {
        }
        
        public GetUserInfoFromLogin2Response(MonS3DLL.DatoveSchrankyAccessService.tGetUserInfoOutput2 GetUserInfoFromLogin2Response1) {
            this.GetUserInfoFromLogin2Response1 = GetUserInfoFromLogin2Response1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ChangeISDSPasswordRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tChngPasswInput ChangeISDSPassword;
        
        public ChangeISDSPasswordRequest() {
        }
        
        public ChangeISDSPasswordRequest(MonS3DLL.DatoveSchrankyAccessService.tChngPasswInput ChangeISDSPassword) {
            this.ChangeISDSPassword = ChangeISDSPassword;
        }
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

    /// <summary>Not read by this library.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public enum tUserType {
    }
}
