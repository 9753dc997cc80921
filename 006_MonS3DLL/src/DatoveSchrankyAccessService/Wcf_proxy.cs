namespace MonS3DLL.DatoveSchrankyAccessService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DataBoxAccessPortTypeClient : System.ServiceModel.ClientBase<MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType>, MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType {
        public DataBoxAccessPortTypeClient() {
        }
        
        public DataBoxAccessPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DataBoxAccessPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataBoxAccessPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataBoxAccessPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyAccessService.GetOwnerInfoFromLoginResponse MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType.GetOwnerInfoFromLogin(MonS3DLL.DatoveSchrankyAccessService.GetOwnerInfoFromLoginRequest request) {
            return base.Channel.GetOwnerInfoFromLogin(request);
        }
        
        public MonS3DLL.DatoveSchrankyAccessService.tGetOwnInfoOutput GetOwnerInfoFromLogin(MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetOwnerInfoFromLogin1) {
            MonS3DLL.DatoveSchrankyAccessService.GetOwnerInfoFromLoginRequest inValue = new MonS3DLL.DatoveSchrankyAccessService.GetOwnerInfoFromLoginRequest();
            inValue.GetOwnerInfoFromLogin = GetOwnerInfoFromLogin1;
            MonS3DLL.DatoveSchrankyAccessService.GetOwnerInfoFromLoginResponse retVal = ((MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType)(this)).GetOwnerInfoFromLogin(inValue);
            return retVal.GetOwnerInfoFromLoginResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyAccessService.GetOwnerInfoFromLogin2Response MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType.GetOwnerInfoFromLogin2(MonS3DLL.DatoveSchrankyAccessService.GetOwnerInfoFromLogin2Request request) {
            return base.Channel.GetOwnerInfoFromLogin2(request);
        }
        
        public MonS3DLL.DatoveSchrankyAccessService.tGetOwnInfoOutput2 GetOwnerInfoFromLogin2(MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetOwnerInfoFromLogin21) {
            MonS3DLL.DatoveSchrankyAccessService.GetOwnerInfoFromLogin2Request inValue = new MonS3DLL.DatoveSchrankyAccessService.GetOwnerInfoFromLogin2Request();
            inValue.GetOwnerInfoFromLogin2 = GetOwnerInfoFromLogin21;
            MonS3DLL.DatoveSchrankyAccessService.GetOwnerInfoFromLogin2Response retVal = ((MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType)(this)).GetOwnerInfoFromLogin2(inValue);
            return retVal.GetOwnerInfoFromLogin2Response1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyAccessService.GetUserInfoFromLoginResponse MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType.GetUserInfoFromLogin(MonS3DLL.DatoveSchrankyAccessService.GetUserInfoFromLoginRequest request) {
            return base.Channel.GetUserInfoFromLogin(request);
        }
        
        public MonS3DLL.DatoveSchrankyAccessService.tGetUserInfoOutput GetUserInfoFromLogin(MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetUserInfoFromLogin1) {
            MonS3DLL.DatoveSchrankyAccessService.GetUserInfoFromLoginRequest inValue = new MonS3DLL.DatoveSchrankyAccessService.GetUserInfoFromLoginRequest();
            inValue.GetUserInfoFromLogin = GetUserInfoFromLogin1;
            MonS3DLL.DatoveSchrankyAccessService.GetUserInfoFromLoginResponse retVal = ((MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType)(this)).GetUserInfoFromLogin(inValue);
            return retVal.GetUserInfoFromLoginResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyAccessService.GetUserInfoFromLogin2Response MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType.GetUserInfoFromLogin2(MonS3DLL.DatoveSchrankyAccessService.GetUserInfoFromLogin2Request request) {
            return base.Channel.GetUserInfoFromLogin2(request);
        }
        
        public MonS3DLL.DatoveSchrankyAccessService.tGetUserInfoOutput2 GetUserInfoFromLogin2(MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetUserInfoFromLogin21) {
            MonS3DLL.DatoveSchrankyAccessService.GetUserInfoFromLogin2Request inValue = new MonS3DLL.DatoveSchrankyAccessService.GetUserInfoFromLogin2Request();
            inValue.GetUserInfoFromLogin2 = GetUserInfoFromLogin21;
            MonS3DLL.DatoveSchrankyAccessService.GetUserInfoFromLogin2Response retVal = ((MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType)(this)).GetUserInfoFromLogin2(inValue);
            return retVal.GetUserInfoFromLogin2Response1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyAccessService.ChangeISDSPasswordResponse MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType.ChangeISDSPassword(MonS3DLL.DatoveSchrankyAccessService.ChangeISDSPasswordRequest request) {
            return base.Channel.ChangeISDSPassword(request);
        }
        
        public MonS3DLL.DatoveSchrankyAccessService.tReqStatusOutput ChangeISDSPassword(MonS3DLL.DatoveSchrankyAccessService.tChngPasswInput ChangeISDSPassword1) {
            MonS3DLL.DatoveSchrankyAccessService.ChangeISDSPasswordRequest inValue = new MonS3DLL.DatoveSchrankyAccessService.ChangeISDSPasswordRequest();
            inValue.ChangeISDSPassword = ChangeISDSPassword1;
            MonS3DLL.DatoveSchrankyAccessService.ChangeISDSPasswordResponse retVal = ((MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType)(this)).ChangeISDSPassword(inValue);
            return retVal.ChangeISDSPasswordResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyAccessService.GetPasswordInfoResponse MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType.GetPasswordInfo(MonS3DLL.DatoveSchrankyAccessService.GetPasswordInfoRequest request) {
            return base.Channel.GetPasswordInfo(request);
        }
        
        public MonS3DLL.DatoveSchrankyAccessService.tGetPasswInfoOutput GetPasswordInfo(MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetPasswordInfo1) {
            MonS3DLL.DatoveSchrankyAccessService.GetPasswordInfoRequest inValue = new MonS3DLL.DatoveSchrankyAccessService.GetPasswordInfoRequest();
            inValue.GetPasswordInfo = GetPasswordInfo1;
            MonS3DLL.DatoveSchrankyAccessService.GetPasswordInfoResponse retVal = ((MonS3DLL.DatoveSchrankyAccessService.DataBoxAccessPortType)(this)).GetPasswordInfo(inValue);
            return retVal.GetPasswordInfoResponse1;
        }
    }
}

namespace MonS3DLL {
    internal class DataBoxAccessPortTypeClient2 : DatoveSchrankyAccessService.DataBoxAccessPortTypeClient {
        public DataBoxAccessPortTypeClient2(string Login, string Pass) : base() {
            this.ClientCredentials.UserName.UserName = Login;
            this.ClientCredentials.UserName.Password = Pass;
        }
    }
}

namespace MonS3DLL {
    internal class DataBoxSearchPortTypeClient2 : DatoveSchrankySearchService.DataBoxSearchPortTypeClient {
        public DataBoxSearchPortTypeClient2(string Login, string Pass) : base() {
            this.ClientCredentials.UserName.UserName = Login;
            this.ClientCredentials.UserName.Password = Pass;
        }
    }
}

namespace MonS3DLL.DatoveSchrankySearchService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DataBoxSearchPortTypeClient : System.ServiceModel.ClientBase<MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType>, MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType {
        public DataBoxSearchPortTypeClient() {
        }
        
        public DataBoxSearchPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DataBoxSearchPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataBoxSearchPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataBoxSearchPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.FindDataBoxResponse MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.FindDataBox(MonS3DLL.DatoveSchrankySearchService.FindDataBoxRequest request) {
            return base.Channel.FindDataBox(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tFindDBOuput FindDataBox(MonS3DLL.DatoveSchrankySearchService.tFindDBInput FindDataBox1) {
            MonS3DLL.DatoveSchrankySearchService.FindDataBoxRequest inValue = new MonS3DLL.DatoveSchrankySearchService.FindDataBoxRequest();
            inValue.FindDataBox = FindDataBox1;
            MonS3DLL.DatoveSchrankySearchService.FindDataBoxResponse retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).FindDataBox(inValue);
            return retVal.FindDataBoxResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.FindDataBox2Response MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.FindDataBox2(MonS3DLL.DatoveSchrankySearchService.FindDataBox2Request request) {
            return base.Channel.FindDataBox2(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tFindDBOuput2 FindDataBox2(MonS3DLL.DatoveSchrankySearchService.tFindDBInput2 FindDataBox21) {
            MonS3DLL.DatoveSchrankySearchService.FindDataBox2Request inValue = new MonS3DLL.DatoveSchrankySearchService.FindDataBox2Request();
            inValue.FindDataBox2 = FindDataBox21;
            MonS3DLL.DatoveSchrankySearchService.FindDataBox2Response retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).FindDataBox2(inValue);
            return retVal.FindDataBox2Response1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.CheckDataBoxResponse MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.CheckDataBox(MonS3DLL.DatoveSchrankySearchService.CheckDataBoxRequest request) {
            return base.Channel.CheckDataBox(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tCheckDBOutput CheckDataBox(MonS3DLL.DatoveSchrankySearchService.tIdDBInput CheckDataBox1) {
            MonS3DLL.DatoveSchrankySearchService.CheckDataBoxRequest inValue = new MonS3DLL.DatoveSchrankySearchService.CheckDataBoxRequest();
            inValue.CheckDataBox = CheckDataBox1;
            MonS3DLL.DatoveSchrankySearchService.CheckDataBoxResponse retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).CheckDataBox(inValue);
            return retVal.CheckDataBoxResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.GetDataBoxListResponse MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.GetDataBoxList(MonS3DLL.DatoveSchrankySearchService.GetDataBoxListRequest request) {
            return base.Channel.GetDataBoxList(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tGetDBListOutput GetDataBoxList(MonS3DLL.DatoveSchrankySearchService.tGetDBListInput GetDataBoxList1) {
            MonS3DLL.DatoveSchrankySearchService.GetDataBoxListRequest inValue = new MonS3DLL.DatoveSchrankySearchService.GetDataBoxListRequest();
            inValue.GetDataBoxList = GetDataBoxList1;
            MonS3DLL.DatoveSchrankySearchService.GetDataBoxListResponse retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).GetDataBoxList(inValue);
            return retVal.GetDataBoxListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.PDZInfoResponse MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.PDZInfo(MonS3DLL.DatoveSchrankySearchService.PDZInfoRequest request) {
            return base.Channel.PDZInfo(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tPDZInfoOutput PDZInfo(MonS3DLL.DatoveSchrankySearchService.tPDZInfoInput PDZInfo1) {
            MonS3DLL.DatoveSchrankySearchService.PDZInfoRequest inValue = new MonS3DLL.DatoveSchrankySearchService.PDZInfoRequest();
            inValue.PDZInfo = PDZInfo1;
            MonS3DLL.DatoveSchrankySearchService.PDZInfoResponse retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).PDZInfo(inValue);
            return retVal.PDZInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.DataBoxCreditInfoResponse MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.DataBoxCreditInfo(MonS3DLL.DatoveSchrankySearchService.DataBoxCreditInfoRequest request) {
            return base.Channel.DataBoxCreditInfo(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tDBCreditInfoOutput DataBoxCreditInfo(MonS3DLL.DatoveSchrankySearchService.tDBCreditInfoInput DataBoxCreditInfo1) {
            MonS3DLL.DatoveSchrankySearchService.DataBoxCreditInfoRequest inValue = new MonS3DLL.DatoveSchrankySearchService.DataBoxCreditInfoRequest();
            inValue.DataBoxCreditInfo = DataBoxCreditInfo1;
            MonS3DLL.DatoveSchrankySearchService.DataBoxCreditInfoResponse retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).DataBoxCreditInfo(inValue);
            return retVal.DataBoxCreditInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.ISDSSearch2Response MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.ISDSSearch2(MonS3DLL.DatoveSchrankySearchService.ISDSSearch2Request request) {
            return base.Channel.ISDSSearch2(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tISDSSearchOutput ISDSSearch2(MonS3DLL.DatoveSchrankySearchService.tISDSSearchInput ISDSSearch21) {
            MonS3DLL.DatoveSchrankySearchService.ISDSSearch2Request inValue = new MonS3DLL.DatoveSchrankySearchService.ISDSSearch2Request();
            inValue.ISDSSearch2 = ISDSSearch21;
            MonS3DLL.DatoveSchrankySearchService.ISDSSearch2Response retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).ISDSSearch2(inValue);
            return retVal.ISDSSearch2Response1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.ISDSSearch3Response MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.ISDSSearch3(MonS3DLL.DatoveSchrankySearchService.ISDSSearch3Request request) {
            return base.Channel.ISDSSearch3(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tISDSSearchOutput2 ISDSSearch3(MonS3DLL.DatoveSchrankySearchService.tISDSSearchInput3 ISDSSearch31) {
            MonS3DLL.DatoveSchrankySearchService.ISDSSearch3Request inValue = new MonS3DLL.DatoveSchrankySearchService.ISDSSearch3Request();
            inValue.ISDSSearch3 = ISDSSearch31;
            MonS3DLL.DatoveSchrankySearchService.ISDSSearch3Response retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).ISDSSearch3(inValue);
            return retVal.ISDSSearch3Response1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.GetDataBoxActivityStatusResponse MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.GetDataBoxActivityStatus(MonS3DLL.DatoveSchrankySearchService.GetDataBoxActivityStatusRequest request) {
            return base.Channel.GetDataBoxActivityStatus(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tGetDBStatusOutput GetDataBoxActivityStatus(MonS3DLL.DatoveSchrankySearchService.tGetDBStatusInput GetDataBoxActivityStatus1) {
            MonS3DLL.DatoveSchrankySearchService.GetDataBoxActivityStatusRequest inValue = new MonS3DLL.DatoveSchrankySearchService.GetDataBoxActivityStatusRequest();
            inValue.GetDataBoxActivityStatus = GetDataBoxActivityStatus1;
            MonS3DLL.DatoveSchrankySearchService.GetDataBoxActivityStatusResponse retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).GetDataBoxActivityStatus(inValue);
            return retVal.GetDataBoxActivityStatusResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.FindPersonalDataBoxResponse MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.FindPersonalDataBox(MonS3DLL.DatoveSchrankySearchService.FindPersonalDataBoxRequest request) {
            return base.Channel.FindPersonalDataBox(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tFindPersonalDBOutput FindPersonalDataBox(MonS3DLL.DatoveSchrankySearchService.tFindPersonalDBInput FindPersonalDataBox1) {
            MonS3DLL.DatoveSchrankySearchService.FindPersonalDataBoxRequest inValue = new MonS3DLL.DatoveSchrankySearchService.FindPersonalDataBoxRequest();
            inValue.FindPersonalDataBox = FindPersonalDataBox1;
            MonS3DLL.DatoveSchrankySearchService.FindPersonalDataBoxResponse retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).FindPersonalDataBox(inValue);
            return retVal.FindPersonalDataBoxResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.DTInfoResponse MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.DTInfo(MonS3DLL.DatoveSchrankySearchService.DTInfoRequest request) {
            return base.Channel.DTInfo(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tDTInfoOutput DTInfo(MonS3DLL.DatoveSchrankySearchService.tDTInfoInput DTInfo1) {
            MonS3DLL.DatoveSchrankySearchService.DTInfoRequest inValue = new MonS3DLL.DatoveSchrankySearchService.DTInfoRequest();
            inValue.DTInfo = DTInfo1;
            MonS3DLL.DatoveSchrankySearchService.DTInfoResponse retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).DTInfo(inValue);
            return retVal.DTInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankySearchService.PDZSendInfoResponse MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType.PDZSendInfo(MonS3DLL.DatoveSchrankySearchService.PDZSendInfoRequest request) {
            return base.Channel.PDZSendInfo(request);
        }
        
        public MonS3DLL.DatoveSchrankySearchService.tPDZSendOutput PDZSendInfo(MonS3DLL.DatoveSchrankySearchService.tPDZSendInput PDZSendInfo1) {
            MonS3DLL.DatoveSchrankySearchService.PDZSendInfoRequest inValue = new MonS3DLL.DatoveSchrankySearchService.PDZSendInfoRequest();
            inValue.PDZSendInfo = PDZSendInfo1;
            MonS3DLL.DatoveSchrankySearchService.PDZSendInfoResponse retVal = ((MonS3DLL.DatoveSchrankySearchService.DataBoxSearchPortType)(this)).PDZSendInfo(inValue);
            return retVal.PDZSendInfoResponse1;
        }
    }
}

namespace MonS3DLL {
    internal class dmInfoPortTypeClient2 : DatoveSchrankyInfoService.dmInfoPortTypeClient {
        public dmInfoPortTypeClient2(string Login, string Pass) : base() {
            this.ClientCredentials.UserName.UserName = Login;
            this.ClientCredentials.UserName.Password = Pass;
        }
    }
}

namespace MonS3DLL.DatoveSchrankyInfoService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class dmInfoPortTypeClient : System.ServiceModel.ClientBase<MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType>, MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType {
        
        public dmInfoPortTypeClient() {
        }
        
        public dmInfoPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public dmInfoPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public dmInfoPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public dmInfoPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.VerifyMessageResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.VerifyMessage(MonS3DLL.DatoveSchrankyInfoService.VerifyMessageRequest request) {
            return base.Channel.VerifyMessage(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tMessageVerifyOutput VerifyMessage(MonS3DLL.DatoveSchrankyInfoService.tIDMessInput VerifyMessage1) {
            MonS3DLL.DatoveSchrankyInfoService.VerifyMessageRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.VerifyMessageRequest();
            inValue.VerifyMessage = VerifyMessage1;
            MonS3DLL.DatoveSchrankyInfoService.VerifyMessageResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).VerifyMessage(inValue);
            return retVal.VerifyMessageResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.MessageEnvelopeDownloadResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.MessageEnvelopeDownload(MonS3DLL.DatoveSchrankyInfoService.MessageEnvelopeDownloadRequest request) {
            return base.Channel.MessageEnvelopeDownload(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tMessEnvelDownOutput MessageEnvelopeDownload(MonS3DLL.DatoveSchrankyInfoService.tIDMessInput MessageEnvelopeDownload1) {
            MonS3DLL.DatoveSchrankyInfoService.MessageEnvelopeDownloadRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.MessageEnvelopeDownloadRequest();
            inValue.MessageEnvelopeDownload = MessageEnvelopeDownload1;
            MonS3DLL.DatoveSchrankyInfoService.MessageEnvelopeDownloadResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).MessageEnvelopeDownload(inValue);
            return retVal.MessageEnvelopeDownloadResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.MarkMessageAsDownloadedResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.MarkMessageAsDownloaded(MonS3DLL.DatoveSchrankyInfoService.MarkMessageAsDownloadedRequest request) {
            return base.Channel.MarkMessageAsDownloaded(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tMarkMessOutput MarkMessageAsDownloaded(MonS3DLL.DatoveSchrankyInfoService.tIDMessInput MarkMessageAsDownloaded1) {
            MonS3DLL.DatoveSchrankyInfoService.MarkMessageAsDownloadedRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.MarkMessageAsDownloadedRequest();
            inValue.MarkMessageAsDownloaded = MarkMessageAsDownloaded1;
            MonS3DLL.DatoveSchrankyInfoService.MarkMessageAsDownloadedResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).MarkMessageAsDownloaded(inValue);
            return retVal.MarkMessageAsDownloadedResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.GetDeliveryInfoResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.GetDeliveryInfo(MonS3DLL.DatoveSchrankyInfoService.GetDeliveryInfoRequest request) {
            return base.Channel.GetDeliveryInfo(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tDeliveryMessageOutput GetDeliveryInfo(MonS3DLL.DatoveSchrankyInfoService.tIDMessInput GetDeliveryInfo1) {
            MonS3DLL.DatoveSchrankyInfoService.GetDeliveryInfoRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.GetDeliveryInfoRequest();
            inValue.GetDeliveryInfo = GetDeliveryInfo1;
            MonS3DLL.DatoveSchrankyInfoService.GetDeliveryInfoResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).GetDeliveryInfo(inValue);
            return retVal.GetDeliveryInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.GetSignedDeliveryInfoResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.GetSignedDeliveryInfo(MonS3DLL.DatoveSchrankyInfoService.GetSignedDeliveryInfoRequest request) {
            return base.Channel.GetSignedDeliveryInfo(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tSignDelivMessOutput GetSignedDeliveryInfo(MonS3DLL.DatoveSchrankyInfoService.tIDMessInput GetSignedDeliveryInfo1) {
            MonS3DLL.DatoveSchrankyInfoService.GetSignedDeliveryInfoRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.GetSignedDeliveryInfoRequest();
            inValue.GetSignedDeliveryInfo = GetSignedDeliveryInfo1;
            MonS3DLL.DatoveSchrankyInfoService.GetSignedDeliveryInfoResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).GetSignedDeliveryInfo(inValue);
            return retVal.GetSignedDeliveryInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.GetListOfSentMessagesResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.GetListOfSentMessages(MonS3DLL.DatoveSchrankyInfoService.GetListOfSentMessagesRequest request) {
            return base.Channel.GetListOfSentMessages(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tListOfMessOutput GetListOfSentMessages(MonS3DLL.DatoveSchrankyInfoService.tListOfSentInput GetListOfSentMessages1) {
            MonS3DLL.DatoveSchrankyInfoService.GetListOfSentMessagesRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.GetListOfSentMessagesRequest();
            inValue.GetListOfSentMessages = GetListOfSentMessages1;
            MonS3DLL.DatoveSchrankyInfoService.GetListOfSentMessagesResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).GetListOfSentMessages(inValue);
            return retVal.GetListOfSentMessagesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.GetListOfReceivedMessagesResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.GetListOfReceivedMessages(MonS3DLL.DatoveSchrankyInfoService.GetListOfReceivedMessagesRequest request) {
            return base.Channel.GetListOfReceivedMessages(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tListOfMessOutput GetListOfReceivedMessages(MonS3DLL.DatoveSchrankyInfoService.tListOfFReceivedInput GetListOfReceivedMessages1) {
            MonS3DLL.DatoveSchrankyInfoService.GetListOfReceivedMessagesRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.GetListOfReceivedMessagesRequest();
            inValue.GetListOfReceivedMessages = GetListOfReceivedMessages1;
            MonS3DLL.DatoveSchrankyInfoService.GetListOfReceivedMessagesResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).GetListOfReceivedMessages(inValue);
            return retVal.GetListOfReceivedMessagesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.ConfirmDeliveryResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.ConfirmDelivery(MonS3DLL.DatoveSchrankyInfoService.ConfirmDeliveryRequest request) {
            return base.Channel.ConfirmDelivery(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tConfirmDeliveryOutput ConfirmDelivery(MonS3DLL.DatoveSchrankyInfoService.tIDMessInput ConfirmDelivery1) {
            MonS3DLL.DatoveSchrankyInfoService.ConfirmDeliveryRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.ConfirmDeliveryRequest();
            inValue.ConfirmDelivery = ConfirmDelivery1;
            MonS3DLL.DatoveSchrankyInfoService.ConfirmDeliveryResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).ConfirmDelivery(inValue);
            return retVal.ConfirmDeliveryResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.GetMessageStateChangesResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.GetMessageStateChanges(MonS3DLL.DatoveSchrankyInfoService.GetMessageStateChangesRequest request) {
            return base.Channel.GetMessageStateChanges(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tGetStateChangesOutput GetMessageStateChanges(MonS3DLL.DatoveSchrankyInfoService.tGetStateChangesInput GetMessageStateChanges1) {
            MonS3DLL.DatoveSchrankyInfoService.GetMessageStateChangesRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.GetMessageStateChangesRequest();
            inValue.GetMessageStateChanges = GetMessageStateChanges1;
            MonS3DLL.DatoveSchrankyInfoService.GetMessageStateChangesResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).GetMessageStateChanges(inValue);
            return retVal.GetMessageStateChangesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.GetMessageAuthorResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.GetMessageAuthor(MonS3DLL.DatoveSchrankyInfoService.GetMessageAuthorRequest request) {
            return base.Channel.GetMessageAuthor(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tGetAuthorOutput GetMessageAuthor(MonS3DLL.DatoveSchrankyInfoService.tGetAuthorInput GetMessageAuthor1) {
            MonS3DLL.DatoveSchrankyInfoService.GetMessageAuthorRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.GetMessageAuthorRequest();
            inValue.GetMessageAuthor = GetMessageAuthor1;
            MonS3DLL.DatoveSchrankyInfoService.GetMessageAuthorResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).GetMessageAuthor(inValue);
            return retVal.GetMessageAuthorResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyInfoService.EraseMessageResponse MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType.EraseMessage(MonS3DLL.DatoveSchrankyInfoService.EraseMessageRequest request) {
            return base.Channel.EraseMessage(request);
        }
        
        public MonS3DLL.DatoveSchrankyInfoService.tEraseMessageOutput EraseMessage(MonS3DLL.DatoveSchrankyInfoService.tEraseMessageIntput EraseMessage1) {
            MonS3DLL.DatoveSchrankyInfoService.EraseMessageRequest inValue = new MonS3DLL.DatoveSchrankyInfoService.EraseMessageRequest();
            inValue.EraseMessage = EraseMessage1;
            MonS3DLL.DatoveSchrankyInfoService.EraseMessageResponse retVal = ((MonS3DLL.DatoveSchrankyInfoService.dmInfoPortType)(this)).EraseMessage(inValue);
            return retVal.EraseMessageResponse1;
        }
    }
}

namespace MonS3DLL {
    internal class dmOperationsPortTypeClient2 : DatoveSchrankyOperationsService.dmOperationsPortTypeClient {
        public dmOperationsPortTypeClient2(string Login, string Pass) : base() {
            this.ClientCredentials.UserName.UserName = Login;
            this.ClientCredentials.UserName.Password = Pass;
        }
    }
}

namespace MonS3DLL.DatoveSchrankyOperationsService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class dmOperationsPortTypeClient : System.ServiceModel.ClientBase<MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType>, MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType {
        
        public dmOperationsPortTypeClient() {
        }
        
        public dmOperationsPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public dmOperationsPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public dmOperationsPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public dmOperationsPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyOperationsService.CreateMessageResponse MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType.CreateMessage(MonS3DLL.DatoveSchrankyOperationsService.CreateMessageRequest request) {
            return base.Channel.CreateMessage(request);
        }
        
        public MonS3DLL.DatoveSchrankyOperationsService.tMessageCreateOutput CreateMessage(MonS3DLL.DatoveSchrankyOperationsService.tMessageCreateInput CreateMessage1) {
            MonS3DLL.DatoveSchrankyOperationsService.CreateMessageRequest inValue = new MonS3DLL.DatoveSchrankyOperationsService.CreateMessageRequest();
            inValue.CreateMessage = CreateMessage1;
            MonS3DLL.DatoveSchrankyOperationsService.CreateMessageResponse retVal = ((MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType)(this)).CreateMessage(inValue);
            return retVal.CreateMessageResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyOperationsService.MessageDownloadResponse MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType.MessageDownload(MonS3DLL.DatoveSchrankyOperationsService.MessageDownloadRequest request) {
            return base.Channel.MessageDownload(request);
        }
        
        public MonS3DLL.DatoveSchrankyOperationsService.tMessDownOutput MessageDownload(MonS3DLL.DatoveSchrankyOperationsService.tIDMessInput MessageDownload1) {
            MonS3DLL.DatoveSchrankyOperationsService.MessageDownloadRequest inValue = new MonS3DLL.DatoveSchrankyOperationsService.MessageDownloadRequest();
            inValue.MessageDownload = MessageDownload1;
            MonS3DLL.DatoveSchrankyOperationsService.MessageDownloadResponse retVal = ((MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType)(this)).MessageDownload(inValue);
            return retVal.MessageDownloadResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyOperationsService.SignedMessageDownloadResponse MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType.SignedMessageDownload(MonS3DLL.DatoveSchrankyOperationsService.SignedMessageDownloadRequest request) {
            return base.Channel.SignedMessageDownload(request);
        }
        
        public MonS3DLL.DatoveSchrankyOperationsService.tSignedMessDownOutput SignedMessageDownload(MonS3DLL.DatoveSchrankyOperationsService.tIDMessInput SignedMessageDownload1) {
            MonS3DLL.DatoveSchrankyOperationsService.SignedMessageDownloadRequest inValue = new MonS3DLL.DatoveSchrankyOperationsService.SignedMessageDownloadRequest();
            inValue.SignedMessageDownload = SignedMessageDownload1;
            MonS3DLL.DatoveSchrankyOperationsService.SignedMessageDownloadResponse retVal = ((MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType)(this)).SignedMessageDownload(inValue);
            return retVal.SignedMessageDownloadResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyOperationsService.SignedSentMessageDownloadResponse MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType.SignedSentMessageDownload(MonS3DLL.DatoveSchrankyOperationsService.SignedSentMessageDownloadRequest request) {
            return base.Channel.SignedSentMessageDownload(request);
        }
        
        public MonS3DLL.DatoveSchrankyOperationsService.tSignedMessDownOutput SignedSentMessageDownload(MonS3DLL.DatoveSchrankyOperationsService.tIDMessInput SignedSentMessageDownload1) {
            MonS3DLL.DatoveSchrankyOperationsService.SignedSentMessageDownloadRequest inValue = new MonS3DLL.DatoveSchrankyOperationsService.SignedSentMessageDownloadRequest();
            inValue.SignedSentMessageDownload = SignedSentMessageDownload1;
            MonS3DLL.DatoveSchrankyOperationsService.SignedSentMessageDownloadResponse retVal = ((MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType)(this)).SignedSentMessageDownload(inValue);
            return retVal.SignedSentMessageDownloadResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType.DummyOperation(MonS3DLL.DatoveSchrankyOperationsService.DummyOperation request) {
            base.Channel.DummyOperation(request);
        }
        
        public void DummyOperation(string DummyOperation1) {
            MonS3DLL.DatoveSchrankyOperationsService.DummyOperation inValue = new MonS3DLL.DatoveSchrankyOperationsService.DummyOperation();
            inValue.DummyOperation1 = DummyOperation1;
            ((MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType)(this)).DummyOperation(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyOperationsService.CreateMultipleMessageResponse MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType.CreateMultipleMessage(MonS3DLL.DatoveSchrankyOperationsService.CreateMultipleMessageRequest request) {
            return base.Channel.CreateMultipleMessage(request);
        }
        
        public MonS3DLL.DatoveSchrankyOperationsService.tMultipleMessageCreateOutput CreateMultipleMessage(MonS3DLL.DatoveSchrankyOperationsService.tMultipleMessageCreateInput CreateMultipleMessage1) {
            MonS3DLL.DatoveSchrankyOperationsService.CreateMultipleMessageRequest inValue = new MonS3DLL.DatoveSchrankyOperationsService.CreateMultipleMessageRequest();
            inValue.CreateMultipleMessage = CreateMultipleMessage1;
            MonS3DLL.DatoveSchrankyOperationsService.CreateMultipleMessageResponse retVal = ((MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType)(this)).CreateMultipleMessage(inValue);
            return retVal.CreateMultipleMessageResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyOperationsService.AuthenticateMessageResponse MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType.AuthenticateMessage(MonS3DLL.DatoveSchrankyOperationsService.AuthenticateMessageRequest request) {
            return base.Channel.AuthenticateMessage(request);
        }
        
        public MonS3DLL.DatoveSchrankyOperationsService.tAuthenticateMessageOutput AuthenticateMessage(MonS3DLL.DatoveSchrankyOperationsService.tAuthenticateMessageInput AuthenticateMessage1) {
            MonS3DLL.DatoveSchrankyOperationsService.AuthenticateMessageRequest inValue = new MonS3DLL.DatoveSchrankyOperationsService.AuthenticateMessageRequest();
            inValue.AuthenticateMessage = AuthenticateMessage1;
            MonS3DLL.DatoveSchrankyOperationsService.AuthenticateMessageResponse retVal = ((MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType)(this)).AuthenticateMessage(inValue);
            return retVal.AuthenticateMessageResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MonS3DLL.DatoveSchrankyOperationsService.ResignISDSDocumentResponse MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType.ResignISDSDocument(MonS3DLL.DatoveSchrankyOperationsService.ResignISDSDocumentRequest request) {
            return base.Channel.ResignISDSDocument(request);
        }
        
        public MonS3DLL.DatoveSchrankyOperationsService.tResignDocOutput ResignISDSDocument(MonS3DLL.DatoveSchrankyOperationsService.tResignDocInput ResignISDSDocument1) {
            MonS3DLL.DatoveSchrankyOperationsService.ResignISDSDocumentRequest inValue = new MonS3DLL.DatoveSchrankyOperationsService.ResignISDSDocumentRequest();
            inValue.ResignISDSDocument = ResignISDSDocument1;
            MonS3DLL.DatoveSchrankyOperationsService.ResignISDSDocumentResponse retVal = ((MonS3DLL.DatoveSchrankyOperationsService.dmOperationsPortType)(this)).ResignISDSDocument(inValue);
            return retVal.ResignISDSDocumentResponse1;
        }
    }
}
