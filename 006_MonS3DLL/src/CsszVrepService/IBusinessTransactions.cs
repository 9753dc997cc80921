namespace MonS3DLL.CsszVrepService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.government-gateway.cz/wcf/submission", ConfigurationName="CsszVrepService.IBusinessTransactions")]
    public interface IBusinessTransactions {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/Submit", ReplyAction="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/SubmitResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MonS3DLL.CsszVrepService.GGErrorException), Action="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/SubmitGGErrorExceptionFault", Name="GGErrorException")]
        MonS3DLL.CsszVrepService.PollResponseData Submit(string tclass, MonS3DLL.CsszVrepService.BodyPart[] bodies, MonS3DLL.CsszVrepService.OptionalParameter[] optionals);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/Poll", ReplyAction="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/PollResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MonS3DLL.CsszVrepService.GGErrorException), Action="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/PollGGErrorExceptionFault", Name="GGErrorException")]
        MonS3DLL.CsszVrepService.PollResponseData Poll(string correlationid, MonS3DLL.CsszVrepService.OptionalParameter[] optionals);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/Dispose", ReplyAction="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/DisposeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MonS3DLL.CsszVrepService.GGErrorException), Action="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/DisposeGGErrorExceptionFault", Name="GGErrorException")]
        void Dispose(string correlationid, MonS3DLL.CsszVrepService.OptionalParameter[] optionals);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/DataRequest", ReplyAction="http://www.government-gateway.cz/wcf/submission/IBusinessTransactions/DataRequestResponse")]
        MonS3DLL.CsszVrepService.DataResponseBody DataRequest(string tclass, MonS3DLL.CsszVrepService.OptionalParameter[] optionals);
    }
    
    /// <summary>Not read by this library: DataRequest is not called.</summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DataResponseBody", Namespace="http://www.government-gateway.cz/wcf/submission")]
    public partial class DataResponseBody {
    }
}
