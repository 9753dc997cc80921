namespace MonS3DLL.DatoveSchrankyInfoService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tMarkMessOutput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private tStatus dmStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tStatus dmStatus {
            get {
                return this.dmStatusField;
            }
            set {
                this.dmStatusField = value;
                this.RaisePropertyChanged("dmStatus");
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
    public partial class tReturnedMessageEnvelope : object, System.ComponentModel.INotifyPropertyChanged {
        
        private tReturnedMessageEnvelopeDmDm dmDmField;
        
        private tHash dmHashField;
        
        private byte[] dmQTimestampField;
        
        private System.Nullable<System.DateTime> dmDeliveryTimeField;
        
        private System.Nullable<System.DateTime> dmAcceptanceTimeField;
        
        private string dmMessageStatusField;
        
        private string dmAttachmentSizeField;
        
        private string dmTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tReturnedMessageEnvelopeDmDm dmDm {
            get {
                return this.dmDmField;
            }
            set {
                this.dmDmField = value;
                this.RaisePropertyChanged("dmDm");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tHash dmHash {
            get {
                return this.dmHashField;
            }
            set {
                this.dmHashField = value;
                this.RaisePropertyChanged("dmHash");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=2)]
        public byte[] dmQTimestamp {
            get {
                return this.dmQTimestampField;
            }
            set {
                this.dmQTimestampField = value;
                this.RaisePropertyChanged("dmQTimestamp");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime> dmDeliveryTime {
            get {
                return this.dmDeliveryTimeField;
            }
            set {
                this.dmDeliveryTimeField = value;
                this.RaisePropertyChanged("dmDeliveryTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> dmAcceptanceTime {
            get {
                return this.dmAcceptanceTimeField;
            }
            set {
                this.dmAcceptanceTimeField = value;
                this.RaisePropertyChanged("dmAcceptanceTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=5)]
        public string dmMessageStatus {
            get {
                return this.dmMessageStatusField;
            }
            set {
                this.dmMessageStatusField = value;
                this.RaisePropertyChanged("dmMessageStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true, Order=6)]
        public string dmAttachmentSize {
            get {
                return this.dmAttachmentSizeField;
            }
            set {
                this.dmAttachmentSizeField = value;
                this.RaisePropertyChanged("dmAttachmentSize");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dmType {
            get {
                return this.dmTypeField;
            }
            set {
                this.dmTypeField = value;
                this.RaisePropertyChanged("dmType");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tReturnedMessageEnvelopeDmDm : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string dmIDField;
        
        private string dbIDSenderField;
        
        private string dmSenderField;
        
        private string dmSenderAddressField;
        
        private int dmSenderTypeField;
        
        private string dmRecipientField;
        
        private string dmRecipientAddressField;
        
        private System.Nullable<bool> dmAmbiguousRecipientField;
        
        private bool dmAmbiguousRecipientFieldSpecified;
        
        private string dmSenderOrgUnitField;
        
        private string dmSenderOrgUnitNumField;
        
        private string dbIDRecipientField;
        
        private string dmRecipientOrgUnitField;
        
        private string dmRecipientOrgUnitNumField;
        
        private string dmToHandsField;
        
        private string dmAnnotationField;
        
        private string dmRecipientRefNumberField;
        
        private string dmSenderRefNumberField;
        
        private string dmRecipientIdentField;
        
        private string dmSenderIdentField;
        
        private string dmLegalTitleLawField;
        
        private string dmLegalTitleYearField;
        
        private string dmLegalTitleSectField;
        
        private string dmLegalTitleParField;
        
        private string dmLegalTitlePointField;
        
        private System.Nullable<bool> dmPersonalDeliveryField;
        
        private System.Nullable<bool> dmAllowSubstDeliveryField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string dmID {
            get {
                return this.dmIDField;
            }
            set {
                this.dmIDField = value;
                this.RaisePropertyChanged("dmID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string dbIDSender {
            get {
                return this.dbIDSenderField;
            }
            set {
                this.dbIDSenderField = value;
                this.RaisePropertyChanged("dbIDSender");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string dmSender {
            get {
                return this.dmSenderField;
            }
            set {
                this.dmSenderField = value;
                this.RaisePropertyChanged("dmSender");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string dmSenderAddress {
            get {
                return this.dmSenderAddressField;
            }
            set {
                this.dmSenderAddressField = value;
                this.RaisePropertyChanged("dmSenderAddress");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int dmSenderType {
            get {
                return this.dmSenderTypeField;
            }
            set {
                this.dmSenderTypeField = value;
                this.RaisePropertyChanged("dmSenderType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string dmRecipient {
            get {
                return this.dmRecipientField;
            }
            set {
                this.dmRecipientField = value;
                this.RaisePropertyChanged("dmRecipient");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string dmRecipientAddress {
            get {
                return this.dmRecipientAddressField;
            }
            set {
                this.dmRecipientAddressField = value;
                this.RaisePropertyChanged("dmRecipientAddress");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<bool> dmAmbiguousRecipient {
            get {
                return this.dmAmbiguousRecipientField;
            }
            set {
                this.dmAmbiguousRecipientField = value;
                this.RaisePropertyChanged("dmAmbiguousRecipient");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dmAmbiguousRecipientSpecified {
            get {
                return this.dmAmbiguousRecipientFieldSpecified;
            }
            set {
                this.dmAmbiguousRecipientFieldSpecified = value;
                this.RaisePropertyChanged("dmAmbiguousRecipientSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string dmSenderOrgUnit {
            get {
                return this.dmSenderOrgUnitField;
            }
            set {
                this.dmSenderOrgUnitField = value;
                this.RaisePropertyChanged("dmSenderOrgUnit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true, Order=9)]
        public string dmSenderOrgUnitNum {
            get {
                return this.dmSenderOrgUnitNumField;
            }
            set {
                this.dmSenderOrgUnitNumField = value;
                this.RaisePropertyChanged("dmSenderOrgUnitNum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string dbIDRecipient {
            get {
                return this.dbIDRecipientField;
            }
            set {
                this.dbIDRecipientField = value;
                this.RaisePropertyChanged("dbIDRecipient");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string dmRecipientOrgUnit {
            get {
                return this.dmRecipientOrgUnitField;
            }
            set {
                this.dmRecipientOrgUnitField = value;
                this.RaisePropertyChanged("dmRecipientOrgUnit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true, Order=12)]
        public string dmRecipientOrgUnitNum {
            get {
                return this.dmRecipientOrgUnitNumField;
            }
            set {
                this.dmRecipientOrgUnitNumField = value;
                this.RaisePropertyChanged("dmRecipientOrgUnitNum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string dmToHands {
            get {
                return this.dmToHandsField;
            }
            set {
                this.dmToHandsField = value;
                this.RaisePropertyChanged("dmToHands");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string dmAnnotation {
            get {
                return this.dmAnnotationField;
            }
            set {
                this.dmAnnotationField = value;
                this.RaisePropertyChanged("dmAnnotation");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string dmRecipientRefNumber {
            get {
                return this.dmRecipientRefNumberField;
            }
            set {
                this.dmRecipientRefNumberField = value;
                this.RaisePropertyChanged("dmRecipientRefNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string dmSenderRefNumber {
            get {
                return this.dmSenderRefNumberField;
            }
            set {
                this.dmSenderRefNumberField = value;
                this.RaisePropertyChanged("dmSenderRefNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string dmRecipientIdent {
            get {
                return this.dmRecipientIdentField;
            }
            set {
                this.dmRecipientIdentField = value;
                this.RaisePropertyChanged("dmRecipientIdent");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string dmSenderIdent {
            get {
                return this.dmSenderIdentField;
            }
            set {
                this.dmSenderIdentField = value;
                this.RaisePropertyChanged("dmSenderIdent");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true, Order=19)]
        public string dmLegalTitleLaw {
            get {
                return this.dmLegalTitleLawField;
            }
            set {
                this.dmLegalTitleLawField = value;
                this.RaisePropertyChanged("dmLegalTitleLaw");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true, Order=20)]
        public string dmLegalTitleYear {
            get {
                return this.dmLegalTitleYearField;
            }
            set {
                this.dmLegalTitleYearField = value;
                this.RaisePropertyChanged("dmLegalTitleYear");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public string dmLegalTitleSect {
            get {
                return this.dmLegalTitleSectField;
            }
            set {
                this.dmLegalTitleSectField = value;
                this.RaisePropertyChanged("dmLegalTitleSect");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public string dmLegalTitlePar {
            get {
                return this.dmLegalTitleParField;
            }
            set {
                this.dmLegalTitleParField = value;
                this.RaisePropertyChanged("dmLegalTitlePar");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string dmLegalTitlePoint {
            get {
                return this.dmLegalTitlePointField;
            }
            set {
                this.dmLegalTitlePointField = value;
                this.RaisePropertyChanged("dmLegalTitlePoint");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=24)]
        public System.Nullable<bool> dmPersonalDelivery {
            get {
                return this.dmPersonalDeliveryField;
            }
            set {
                this.dmPersonalDeliveryField = value;
                this.RaisePropertyChanged("dmPersonalDelivery");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public System.Nullable<bool> dmAllowSubstDelivery {
            get {
                return this.dmAllowSubstDeliveryField;
            }
            set {
                this.dmAllowSubstDeliveryField = value;
                this.RaisePropertyChanged("dmAllowSubstDelivery");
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
    public partial class tMessEnvelDownOutput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private tReturnedMessageEnvelope dmReturnedMessageEnvelopeField;
        
        private tStatus dmStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public tReturnedMessageEnvelope dmReturnedMessageEnvelope {
            get {
                return this.dmReturnedMessageEnvelopeField;
            }
            set {
                this.dmReturnedMessageEnvelopeField = value;
                this.RaisePropertyChanged("dmReturnedMessageEnvelope");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tStatus dmStatus {
            get {
                return this.dmStatusField;
            }
            set {
                this.dmStatusField = value;
                this.RaisePropertyChanged("dmStatus");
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
    public partial class tMessageVerifyOutput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private tHash dmHashField;
        
        private tStatus dmStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public tHash dmHash {
            get {
                return this.dmHashField;
            }
            set {
                this.dmHashField = value;
                this.RaisePropertyChanged("dmHash");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public tStatus dmStatus {
            get {
                return this.dmStatusField;
            }
            set {
                this.dmStatusField = value;
                this.RaisePropertyChanged("dmStatus");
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
