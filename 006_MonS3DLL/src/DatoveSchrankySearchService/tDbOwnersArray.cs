#pragma warning disable 1591

namespace MonS3DLL.DatoveSchrankySearchService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://isds.czechpoint.cz/v20")]
    public partial class tDbOwnersArray : object, System.ComponentModel.INotifyPropertyChanged {
        
        private tDbOwnerInfoExt[] dbOwnerInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dbOwnerInfo", Order=0)]
        public tDbOwnerInfoExt[] dbOwnerInfo {
            get {
                return this.dbOwnerInfoField;
            }
            set {
                this.dbOwnerInfoField = value;
                this.RaisePropertyChanged("dbOwnerInfo");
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
