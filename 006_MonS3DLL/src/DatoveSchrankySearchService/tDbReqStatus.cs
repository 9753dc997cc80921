#pragma warning disable 1591

namespace MonS3DLL.DatoveSchrankySearchService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tDbReqStatus : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string dbStatusCodeField;
        
        private string dbStatusMessageField;
        
        private string dbStatusRefNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string dbStatusCode {
            get {
                return this.dbStatusCodeField;
            }
            set {
                this.dbStatusCodeField = value;
                this.RaisePropertyChanged("dbStatusCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string dbStatusMessage {
            get {
                return this.dbStatusMessageField;
            }
            set {
                this.dbStatusMessageField = value;
                this.RaisePropertyChanged("dbStatusMessage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string dbStatusRefNumber {
            get {
                return this.dbStatusRefNumberField;
            }
            set {
                this.dbStatusRefNumberField = value;
                this.RaisePropertyChanged("dbStatusRefNumber");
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
