namespace Weltador.Ledger.Client.DPArchiveService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result", Namespace="http://schemas.datacontract.org/2004/07/DigitalPlanet.NetBook")]
    public enum Result : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successful = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DPArchiveService.IArchiveService")]
    public interface IArchiveService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/GetFormsAuthenticationTicket", ReplyAction="http://tempuri.org/IArchiveService/GetFormsAuthenticationTicketResponse")]
        string GetFormsAuthenticationTicket(string corporateCode, string loginName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/ArchiveNetbook", ReplyAction="http://tempuri.org/IArchiveService/ArchiveNetbookResponse")]
        WsServiceResult ArchiveNetbook(string ticket, NetbookDocument document);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/ArchiveNetbookLegacy", ReplyAction="http://tempuri.org/IArchiveService/ArchiveNetbookLegacyResponse")]
        WsServiceResult ArchiveNetbookLegacy(
                    string ticket, 
                    string uniqueId, 
                    string documentName, 
                    string gibCertificateName, 
                    string certicateName, 
                    string documentData, 
                    string gibCertificateData, 
                    string certificateData, 
                    string documentHash, 
                    string gibCertificateHash, 
                    string certificateHash, 
                    string periodStartDate, 
                    string periodEndDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/ArchiveNetbookReport", ReplyAction="http://tempuri.org/IArchiveService/ArchiveNetbookReportResponse")]
        WsServiceResult ArchiveNetbookReport(
                    string ticket, 
                    byte[] DocumentHash, 
                    byte[] NetbookReport, 
                    string DocumentName, 
                    System.DateTime StartDate, 
                    System.DateTime EndDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/DeleteNetbookByDate", ReplyAction="http://tempuri.org/IArchiveService/DeleteNetbookByDateResponse")]
        WsServiceResult DeleteNetbookByDate(string ticket, System.DateTime StartDate, System.DateTime EndDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/GetAvailableNetbook", ReplyAction="http://tempuri.org/IArchiveService/GetAvailableNetbookResponse")]
        WsNetbookListResult GetAvailableNetbook(string ticket, System.DateTime StartDate, System.DateTime EndDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/GetFullNetBookDocumentsByDate", ReplyAction="http://tempuri.org/IArchiveService/GetFullNetBookDocumentsByDateResponse")]
        WsNetbookContentResult GetFullNetBookDocumentsByDate(string ticket, string corporateCode, int year, int month, bool getReport);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/GetReportDocumentByDate", ReplyAction="http://tempuri.org/IArchiveService/GetReportDocumentByDateResponse")]
        WsNetbookContentResult GetReportDocumentByDate(string ticket, string corporateCode, int year, int month);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/ArchiveNetbookWithBranches", ReplyAction="http://tempuri.org/IArchiveService/ArchiveNetbookWithBranchesResponse")]
        WsServiceResult ArchiveNetbookWithBranches(string ticket, NetbookDocumentWithBranch[] document);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/ArchiveNetbookReportWithBranches", ReplyAction="http://tempuri.org/IArchiveService/ArchiveNetbookReportWithBranchesResponse")]
        WsServiceResult ArchiveNetbookReportWithBranches(string ticket, NetBookReportData[] netBookReports);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/GetGIBStoreNetbookList", ReplyAction="http://tempuri.org/IArchiveService/GetGIBStoreNetbookListResponse")]
        WsGIBStoreNetbookResult GetGIBStoreNetbookList(string ticket, string corporateCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/ApproveGIBStoreNetbook", ReplyAction="http://tempuri.org/IArchiveService/ApproveGIBStoreNetbookResponse")]
        WsApproveGIBStoreNetbook ApproveGIBStoreNetbook(string ticket, string corporateCode, bool approved);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArchiveService/HasApproveGIBStoreNetbook", ReplyAction="http://tempuri.org/IArchiveService/HasApproveGIBStoreNetbookResponse")]
        WsHasApproveGIBStoreNetbook HasApproveGIBStoreNetbook(string ticket, string corporateCode);
    }
}
