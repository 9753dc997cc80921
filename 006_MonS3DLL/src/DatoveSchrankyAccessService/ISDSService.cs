namespace MonS3DLL.DatoveSchrankyAccessService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public class tGetUserInfoOutput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private tDbUserInfo dbUserInfoField;
        
        private tDbReqStatus dbStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tDbUserInfo dbUserInfo {
            get {
                return this.dbUserInfoField;
            }
            set {
                this.dbUserInfoField = value;
                this.RaisePropertyChanged("dbUserInfo");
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
    public class tDbUserInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string pnFirstNameField;
        
        private string pnMiddleNameField;
        
        private string pnLastNameField;
        
        private string pnLastNameAtBirthField;
        
        private string adCityField;
        
        private string adStreetField;
        
        private string adNumberInStreetField;
        
        private string adNumberInMunicipalityField;
        
        private string adZipCodeField;
        
        private string adStateField;
        
        private System.Nullable<System.DateTime> biDateField;
        
        private string userIDField;
        
        private System.Nullable<tUserType> userTypeField;
        
        private System.Nullable<long> userPrivilsField;
        
        private string icField;
        
        private string firmNameField;
        
        private string caStreetField;
        
        private string caCityField;
        
        private string caZipCodeField;
        
        private string caStateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string pnFirstName {
            get {
                return this.pnFirstNameField;
            }
            set {
                this.pnFirstNameField = value;
                this.RaisePropertyChanged("pnFirstName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string pnMiddleName {
            get {
                return this.pnMiddleNameField;
            }
            set {
                this.pnMiddleNameField = value;
                this.RaisePropertyChanged("pnMiddleName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string pnLastName {
            get {
                return this.pnLastNameField;
            }
            set {
                this.pnLastNameField = value;
                this.RaisePropertyChanged("pnLastName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string pnLastNameAtBirth {
            get {
                return this.pnLastNameAtBirthField;
            }
            set {
                this.pnLastNameAtBirthField = value;
                this.RaisePropertyChanged("pnLastNameAtBirth");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string adCity {
            get {
                return this.adCityField;
            }
            set {
                this.adCityField = value;
                this.RaisePropertyChanged("adCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string adStreet {
            get {
                return this.adStreetField;
            }
            set {
                this.adStreetField = value;
                this.RaisePropertyChanged("adStreet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string adNumberInStreet {
            get {
                return this.adNumberInStreetField;
            }
            set {
                this.adNumberInStreetField = value;
                this.RaisePropertyChanged("adNumberInStreet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string adNumberInMunicipality {
            get {
                return this.adNumberInMunicipalityField;
            }
            set {
                this.adNumberInMunicipalityField = value;
                this.RaisePropertyChanged("adNumberInMunicipality");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string adZipCode {
            get {
                return this.adZipCodeField;
            }
            set {
                this.adZipCodeField = value;
                this.RaisePropertyChanged("adZipCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string adState {
            get {
                return this.adStateField;
            }
            set {
                this.adStateField = value;
                this.RaisePropertyChanged("adState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=10)]
        public System.Nullable<System.DateTime> biDate {
            get {
                return this.biDateField;
            }
            set {
                this.biDateField = value;
                this.RaisePropertyChanged("biDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string userID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
                this.RaisePropertyChanged("userID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public System.Nullable<tUserType> userType {
            get {
                return this.userTypeField;
            }
            set {
                this.userTypeField = value;
                this.RaisePropertyChanged("userType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<long> userPrivils {
            get {
                return this.userPrivilsField;
            }
            set {
                this.userPrivilsField = value;
                this.RaisePropertyChanged("userPrivils");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string ic {
            get {
                return this.icField;
            }
            set {
                this.icField = value;
                this.RaisePropertyChanged("ic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string firmName {
            get {
                return this.firmNameField;
            }
            set {
                this.firmNameField = value;
                this.RaisePropertyChanged("firmName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string caStreet {
            get {
                return this.caStreetField;
            }
            set {
                this.caStreetField = value;
                this.RaisePropertyChanged("caStreet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string caCity {
            get {
                return this.caCityField;
            }
            set {
                this.caCityField = value;
                this.RaisePropertyChanged("caCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string caZipCode {
            get {
                return this.caZipCodeField;
            }
            set {
                this.caZipCodeField = value;
                this.RaisePropertyChanged("caZipCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string caState {
            get {
                return this.caStateField;
            }
            set {
                this.caStateField = value;
                this.RaisePropertyChanged("caState");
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
    public class tGetUserInfoOutput2 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private tDbUserInfoExt2 dbUserInfoField;
        
        private tDbReqStatus dbStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tDbUserInfoExt2 dbUserInfo {
            get {
                return this.dbUserInfoField;
            }
            set {
                this.dbUserInfoField = value;
                this.RaisePropertyChanged("dbUserInfo");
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
    public class tDbUserInfoExt2 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool aifoIsdsField;
        
        private string pnGivenNamesField;
        
        private string pnLastNameField;
        
        private string adCodeField;
        
        private string adCityField;
        
        private string adDistrictField;
        
        private string adStreetField;
        
        private string adNumberInStreetField;
        
        private string adNumberInMunicipalityField;
        
        private string adZipCodeField;
        
        private string adStateField;
        
        private System.Nullable<System.DateTime> biDateField;
        
        private string isdsIDField;
        
        private System.Nullable<tUserType> userTypeField;
        
        private System.Nullable<long> userPrivilsField;
        
        private string icField;
        
        private string firmNameField;
        
        private string caStreetField;
        
        private string caCityField;
        
        private string caZipCodeField;
        
        private string caStateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool aifoIsds {
            get {
                return this.aifoIsdsField;
            }
            set {
                this.aifoIsdsField = value;
                this.RaisePropertyChanged("aifoIsds");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string pnGivenNames {
            get {
                return this.pnGivenNamesField;
            }
            set {
                this.pnGivenNamesField = value;
                this.RaisePropertyChanged("pnGivenNames");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string pnLastName {
            get {
                return this.pnLastNameField;
            }
            set {
                this.pnLastNameField = value;
                this.RaisePropertyChanged("pnLastName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string adCode {
            get {
                return this.adCodeField;
            }
            set {
                this.adCodeField = value;
                this.RaisePropertyChanged("adCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string adCity {
            get {
                return this.adCityField;
            }
            set {
                this.adCityField = value;
                this.RaisePropertyChanged("adCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string adDistrict {
            get {
                return this.adDistrictField;
            }
            set {
                this.adDistrictField = value;
                this.RaisePropertyChanged("adDistrict");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string adStreet {
            get {
                return this.adStreetField;
            }
            set {
                this.adStreetField = value;
                this.RaisePropertyChanged("adStreet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string adNumberInStreet {
            get {
                return this.adNumberInStreetField;
            }
            set {
                this.adNumberInStreetField = value;
                this.RaisePropertyChanged("adNumberInStreet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string adNumberInMunicipality {
            get {
                return this.adNumberInMunicipalityField;
            }
            set {
                this.adNumberInMunicipalityField = value;
                this.RaisePropertyChanged("adNumberInMunicipality");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string adZipCode {
            get {
                return this.adZipCodeField;
            }
            set {
                this.adZipCodeField = value;
                this.RaisePropertyChanged("adZipCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string adState {
            get {
                return this.adStateField;
            }
            set {
                this.adStateField = value;
                this.RaisePropertyChanged("adState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=11)]
        public System.Nullable<System.DateTime> biDate {
            get {
                return this.biDateField;
            }
            set {
                this.biDateField = value;
                this.RaisePropertyChanged("biDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string isdsID {
            get {
                return this.isdsIDField;
            }
            set {
                this.isdsIDField = value;
                this.RaisePropertyChanged("isdsID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<tUserType> userType {
            get {
                return this.userTypeField;
            }
            set {
                this.userTypeField = value;
                this.RaisePropertyChanged("userType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<long> userPrivils {
            get {
                return this.userPrivilsField;
            }
            set {
                this.userPrivilsField = value;
                this.RaisePropertyChanged("userPrivils");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string ic {
            get {
                return this.icField;
            }
            set {
                this.icField = value;
                this.RaisePropertyChanged("ic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string firmName {
            get {
                return this.firmNameField;
            }
            set {
                this.firmNameField = value;
                this.RaisePropertyChanged("firmName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string caStreet {
            get {
                return this.caStreetField;
            }
            set {
                this.caStreetField = value;
                this.RaisePropertyChanged("caStreet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string caCity {
            get {
                return this.caCityField;
            }
            set {
                this.caCityField = value;
                this.RaisePropertyChanged("caCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string caZipCode {
            get {
                return this.caZipCodeField;
            }
            set {
                this.caZipCodeField = value;
                this.RaisePropertyChanged("caZipCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string caState {
            get {
                return this.caStateField;
            }
            set {
                this.caStateField = value;
                this.RaisePropertyChanged("caState");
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
    public class tChngPasswInput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string dbOldPasswordField;
        
        private string dbNewPasswordField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string dbOldPassword {
            get {
                return this.dbOldPasswordField;
            }
            set {
                this.dbOldPasswordField = value;
                this.RaisePropertyChanged("dbOldPassword");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string dbNewPassword {
            get {
                return this.dbNewPasswordField;
            }
            set {
                this.dbNewPasswordField = value;
                this.RaisePropertyChanged("dbNewPassword");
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
    public class tGetOwnInfoOutput2 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private tDbOwnerInfoExt2 dbOwnerInfoField;
        
        private tDbReqStatus dbStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tDbOwnerInfoExt2 dbOwnerInfo {
            get {
                return this.dbOwnerInfoField;
            }
            set {
                this.dbOwnerInfoField = value;
                this.RaisePropertyChanged("dbOwnerInfo");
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
    public class tDbOwnerInfoExt2 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string dbIDField;
        
        private System.Nullable<bool> aifoIsdsField;
        
        private bool aifoIsdsFieldSpecified;
        
        private System.Nullable<tDbType> dbTypeField;
        
        private string icField;
        
        private string pnGivenNamesField;
        
        private string pnLastNameField;
        
        private string firmNameField;
        
        private System.Nullable<System.DateTime> biDateField;
        
        private string biCityField;
        
        private string biCountyField;
        
        private string biStateField;
        
        private string adCodeField;
        
        private string adCityField;
        
        private string adDistrictField;
        
        private string adStreetField;
        
        private string adNumberInStreetField;
        
        private string adNumberInMunicipalityField;
        
        private string adZipCodeField;
        
        private string adStateField;
        
        private string nationalityField;
        
        private string dbIdOVMField;
        
        private string dbStateField;
        
        private System.Nullable<bool> dbOpenAddressingField;
        
        private string dbUpperIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string dbID {
            get {
                return this.dbIDField;
            }
            set {
                this.dbIDField = value;
                this.RaisePropertyChanged("dbID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<bool> aifoIsds {
            get {
                return this.aifoIsdsField;
            }
            set {
                this.aifoIsdsField = value;
                this.RaisePropertyChanged("aifoIsds");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aifoIsdsSpecified {
            get {
                return this.aifoIsdsFieldSpecified;
            }
            set {
                this.aifoIsdsFieldSpecified = value;
                this.RaisePropertyChanged("aifoIsdsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<tDbType> dbType {
            get {
                return this.dbTypeField;
            }
            set {
                this.dbTypeField = value;
                this.RaisePropertyChanged("dbType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string ic {
            get {
                return this.icField;
            }
            set {
                this.icField = value;
                this.RaisePropertyChanged("ic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string pnGivenNames {
            get {
                return this.pnGivenNamesField;
            }
            set {
                this.pnGivenNamesField = value;
                this.RaisePropertyChanged("pnGivenNames");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string pnLastName {
            get {
                return this.pnLastNameField;
            }
            set {
                this.pnLastNameField = value;
                this.RaisePropertyChanged("pnLastName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string firmName {
            get {
                return this.firmNameField;
            }
            set {
                this.firmNameField = value;
                this.RaisePropertyChanged("firmName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=7)]
        public System.Nullable<System.DateTime> biDate {
            get {
                return this.biDateField;
            }
            set {
                this.biDateField = value;
                this.RaisePropertyChanged("biDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string biCity {
            get {
                return this.biCityField;
            }
            set {
                this.biCityField = value;
                this.RaisePropertyChanged("biCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string biCounty {
            get {
                return this.biCountyField;
            }
            set {
                this.biCountyField = value;
                this.RaisePropertyChanged("biCounty");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string biState {
            get {
                return this.biStateField;
            }
            set {
                this.biStateField = value;
                this.RaisePropertyChanged("biState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string adCode {
            get {
                return this.adCodeField;
            }
            set {
                this.adCodeField = value;
                this.RaisePropertyChanged("adCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string adCity {
            get {
                return this.adCityField;
            }
            set {
                this.adCityField = value;
                this.RaisePropertyChanged("adCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string adDistrict {
            get {
                return this.adDistrictField;
            }
            set {
                this.adDistrictField = value;
                this.RaisePropertyChanged("adDistrict");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string adStreet {
            get {
                return this.adStreetField;
            }
            set {
                this.adStreetField = value;
                this.RaisePropertyChanged("adStreet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string adNumberInStreet {
            get {
                return this.adNumberInStreetField;
            }
            set {
                this.adNumberInStreetField = value;
                this.RaisePropertyChanged("adNumberInStreet");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string adNumberInMunicipality {
            get {
                return this.adNumberInMunicipalityField;
            }
            set {
                this.adNumberInMunicipalityField = value;
                this.RaisePropertyChanged("adNumberInMunicipality");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string adZipCode {
            get {
                return this.adZipCodeField;
            }
            set {
                this.adZipCodeField = value;
                this.RaisePropertyChanged("adZipCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string adState {
            get {
                return this.adStateField;
            }
            set {
                this.adStateField = value;
                this.RaisePropertyChanged("adState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string nationality {
            get {
                return this.nationalityField;
            }
            set {
                this.nationalityField = value;
                this.RaisePropertyChanged("nationality");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string dbIdOVM {
            get {
                return this.dbIdOVMField;
            }
            set {
                this.dbIdOVMField = value;
                this.RaisePropertyChanged("dbIdOVM");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true, Order=21)]
        public string dbState {
            get {
                return this.dbStateField;
            }
            set {
                this.dbStateField = value;
                this.RaisePropertyChanged("dbState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public System.Nullable<bool> dbOpenAddressing {
            get {
                return this.dbOpenAddressingField;
            }
            set {
                this.dbOpenAddressingField = value;
                this.RaisePropertyChanged("dbOpenAddressing");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string dbUpperID {
            get {
                return this.dbUpperIDField;
            }
            set {
                this.dbUpperIDField = value;
                this.RaisePropertyChanged("dbUpperID");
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
}

namespace MonS3DLL.CZRegistrPlatcuDPHService {
    using System.Diagnostics;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StatusNespolehlivyPlatceRequest", WrapperNamespace="http://adis.mfcr.cz/rozhraniCRPDPH/", IsWrapped=true)]
    public class getStatusNespolehlivyPlatceRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dic")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/", Order=0)]
        public string[] dic;
        
        public getStatusNespolehlivyPlatceRequest() {
        }
        
        public getStatusNespolehlivyPlatceRequest(string[] dic) {
            this.dic = dic;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StatusNespolehlivyPlatceResponse", WrapperNamespace="http://adis.mfcr.cz/rozhraniCRPDPH/", IsWrapped=true)]
    public class getStatusNespolehlivyPlatceResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/", Order=0)]
        public StatusType status;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("statusPlatceDPH")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/", Order=1)]
        public InformaceOPlatciType[] statusPlatceDPH;
        
        public getStatusNespolehlivyPlatceResponse() {
        }
        
        public getStatusNespolehlivyPlatceResponse(StatusType status, InformaceOPlatciType[] statusPlatceDPH) {
            this.status = status;
            this.statusPlatceDPH = statusPlatceDPH;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SeznamNespolehlivyPlatceRequest", WrapperNamespace="http://adis.mfcr.cz/rozhraniCRPDPH/", IsWrapped=true)]
    public class getSeznamNespolehlivyPlatceRequest {
        
        public getSeznamNespolehlivyPlatceRequest() {
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SeznamNespolehlivyPlatceResponse", WrapperNamespace="http://adis.mfcr.cz/rozhraniCRPDPH/", IsWrapped=true)]
    public class getSeznamNespolehlivyPlatceResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/", Order=0)]
        public StatusType status;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("statusPlatceDPH")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/", Order=1)]
        public InformaceOPlatciType[] statusPlatceDPH;
        
        public getSeznamNespolehlivyPlatceResponse() {
        }
        
        public getSeznamNespolehlivyPlatceResponse(StatusType status, InformaceOPlatciType[] statusPlatceDPH) {
            this.status = status;
            this.statusPlatceDPH = statusPlatceDPH;
        }
    }
}
