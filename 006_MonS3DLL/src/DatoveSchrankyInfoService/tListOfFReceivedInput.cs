#pragma warning disable 1591

namespace MonS3DLL.DatoveSchrankyInfoService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tListOfFReceivedInput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<System.DateTime> dmFromTimeField;
        
        private System.Nullable<System.DateTime> dmToTimeField;
        
        private string dmRecipientOrgUnitNumField;
        
        private string dmStatusFilterField;
        
        private string dmOffsetField;
        
        private string dmLimitField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<System.DateTime> dmFromTime {
            get {
                return this.dmFromTimeField;
            }
            set {
                this.dmFromTimeField = value;
                this.RaisePropertyChanged("dmFromTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<System.DateTime> dmToTime {
            get {
                return this.dmToTimeField;
            }
            set {
                this.dmToTimeField = value;
                this.RaisePropertyChanged("dmToTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true, Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string dmStatusFilter {
            get {
                return this.dmStatusFilterField;
            }
            set {
                this.dmStatusFilterField = value;
                this.RaisePropertyChanged("dmStatusFilter");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true, Order=4)]
        public string dmOffset {
            get {
                return this.dmOffsetField;
            }
            set {
                this.dmOffsetField = value;
                this.RaisePropertyChanged("dmOffset");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true, Order=5)]
        public string dmLimit {
            get {
                return this.dmLimitField;
            }
            set {
                this.dmLimitField = value;
                this.RaisePropertyChanged("dmLimit");
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
