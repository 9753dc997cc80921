namespace MonS3DLL.CZRegistrPlatcuDPHService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/", ConfigurationName="CZRegistrPlatcuDPHService.rozhraniCRPDPH")]
    public interface rozhraniCRPDPH {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://adis.mfcr.cz/rozhraniCRPDPH/getStatusNespolehlivyPlatce", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getStatusNespolehlivyPlatceResponse getStatusNespolehlivyPlatce(getStatusNespolehlivyPlatceRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class rozhraniCRPDPHClient : System.ServiceModel.ClientBase<rozhraniCRPDPH>, rozhraniCRPDPH {
        
        public rozhraniCRPDPHClient() {
        }
        
        public getStatusNespolehlivyPlatceResponse getStatusNespolehlivyPlatce(getStatusNespolehlivyPlatceRequest request) {
            return base.Channel.getStatusNespolehlivyPlatce(request);
        }
    }
    
    /// <summary>Status of the whole answer: statusCode 0 is success.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/")]
    public partial class StatusType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int statusCode;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string statusText;
    }
    
    /// <summary>Is the payer unreliable: no, yes, or not found.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/")]
    public enum NespolehlivyPlatceType {
        NE,
        ANO,
        NENALEZEN,
    }
    
    /// <summary>One VAT payer: its unreliability and its published bank accounts.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/")]
    public partial class InformaceOPlatciType {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ucet", IsNullable=false)]
        public UcetType[] zverejneneUcty;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dic;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NespolehlivyPlatceType nespolehlivyPlatce;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime datumZverejneniNespolehlivosti;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datumZverejneniNespolehlivostiSpecified;
    }
    
    /// <summary>A published account: a standard Czech account, or any other kept as one number.</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/")]
    public partial class UcetType {
        
        public StandardniUcetType standardniUcet;
        
        public NestandardniUcetType nestandardniUcet;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime datumZverejneni;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/")]
    public partial class StandardniUcetType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string predcisli;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cislo;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string kodBanky;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://adis.mfcr.cz/rozhraniCRPDPH/")]
    public partial class NestandardniUcetType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cislo;
    }
}
