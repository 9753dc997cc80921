namespace MonS3DLL.DatoveSchrankyAccessService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tGetPasswInfoOutput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<System.DateTime> pswExpDateField;
        
        private bool pswExpDateFieldSpecified;
        
        private tDbReqStatus dbStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<System.DateTime> pswExpDate {
            get {
                return this.pswExpDateField;
            }
            set {
                this.pswExpDateField = value;
                this.RaisePropertyChanged("pswExpDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pswExpDateSpecified {
            get {
                return this.pswExpDateFieldSpecified;
            }
            set {
                this.pswExpDateFieldSpecified = value;
                this.RaisePropertyChanged("pswExpDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tDbReqStatus dbStatus {
            get {
                return this.dbStatusField;
            }
            set {
                this.dbStatusField = value;
                this.RaisePropertyChanged("dbStatus");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tReqStatusOutput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private tDbReqStatus dbStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tDbReqStatus dbStatus {
            get {
                return this.dbStatusField;
            }
            set {
                this.dbStatusField = value;
                this.RaisePropertyChanged("dbStatus");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetOwnerInfoFromLoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetOwnerInfoFromLoginResponse", Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tGetOwnInfoOutput GetOwnerInfoFromLoginResponse1;
        
        public GetOwnerInfoFromLoginResponse() {
        }
        
        public GetOwnerInfoFromLoginResponse(MonS3DLL.DatoveSchrankyAccessService.tGetOwnInfoOutput GetOwnerInfoFromLoginResponse1) {
            this.GetOwnerInfoFromLoginResponse1 = GetOwnerInfoFromLoginResponse1;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetOwnerInfoFromLogin2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetOwnerInfoFromLogin2;
        
        public GetOwnerInfoFromLogin2Request() {
        }
        
        public GetOwnerInfoFromLogin2Request(MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetOwnerInfoFromLogin2) {
            this.GetOwnerInfoFromLogin2 = GetOwnerInfoFromLogin2;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserInfoFromLoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserInfoFromLoginResponse", Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tGetUserInfoOutput GetUserInfoFromLoginResponse1;
        
        public GetUserInfoFromLoginResponse() {
        }
        
        public GetUserInfoFromLoginResponse(MonS3DLL.DatoveSchrankyAccessService.tGetUserInfoOutput GetUserInfoFromLoginResponse1) {
            this.GetUserInfoFromLoginResponse1 = GetUserInfoFromLoginResponse1;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserInfoFromLogin2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetUserInfoFromLogin2;
        
        public GetUserInfoFromLogin2Request() {
        }
        
        public GetUserInfoFromLogin2Request(MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetUserInfoFromLogin2) {
            this.GetUserInfoFromLogin2 = GetUserInfoFromLogin2;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ChangeISDSPasswordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ChangeISDSPasswordResponse", Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tReqStatusOutput ChangeISDSPasswordResponse1;
        
        public ChangeISDSPasswordResponse() {
        }
        
        public ChangeISDSPasswordResponse(MonS3DLL.DatoveSchrankyAccessService.tReqStatusOutput ChangeISDSPasswordResponse1) {
            this.ChangeISDSPasswordResponse1 = ChangeISDSPasswordResponse1;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPasswordInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPasswordInfoResponse", Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tGetPasswInfoOutput GetPasswordInfoResponse1;
        
        public GetPasswordInfoResponse() {
        }
        
        public GetPasswordInfoResponse(MonS3DLL.DatoveSchrankyAccessService.tGetPasswInfoOutput GetPasswordInfoResponse1) {
            this.GetPasswordInfoResponse1 = GetPasswordInfoResponse1;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPasswordInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://isds.czechpoint.cz/v20", Order=0)]
        public MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetPasswordInfo;
        
        public GetPasswordInfoRequest() {
        }
        
        public GetPasswordInfoRequest(MonS3DLL.DatoveSchrankyAccessService.tDummyInput GetPasswordInfo) {
            this.GetPasswordInfo = GetPasswordInfo;
        }
    }
}
