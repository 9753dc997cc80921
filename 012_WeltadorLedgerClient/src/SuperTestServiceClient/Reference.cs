namespace Weltador.Ledger.Client.SuperTestServiceClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ArchiveReq {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://wsdl.superentegrator.com/eledger")]
        public string Authorization;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.superentegrator.com/eledger", Order=0)]
        public Weltador.Ledger.Client.SuperTestServiceClient.ArchiveReqType ArchiveRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.superentegrator.com/eledger", Order=1)]
        public string AuthToken;
        
        public ArchiveReq() {
        }
        
        public ArchiveReq(string Authorization, Weltador.Ledger.Client.SuperTestServiceClient.ArchiveReqType ArchiveRequest, string AuthToken) {
            this.Authorization = Authorization;
            this.ArchiveRequest = ArchiveRequest;
            this.AuthToken = AuthToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ArchiveRes {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wsdl.superentegrator.com/eledger", Order=0)]
        public Weltador.Ledger.Client.SuperTestServiceClient.ArchiveResType ArchiveResponse;
        
        public ArchiveRes() {
        }
        
        public ArchiveRes(Weltador.Ledger.Client.SuperTestServiceClient.ArchiveResType ArchiveResponse) {
            this.ArchiveResponse = ArchiveResponse;
        }
    }
}
