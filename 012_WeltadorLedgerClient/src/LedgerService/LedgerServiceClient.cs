namespace Weltador.Ledger.Client.LedgerService {
    using System.ServiceModel;
    using Weltador.Ledger.TypeLibrary;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LedgerServiceClient : System.ServiceModel.ClientBase<ILedgerService>, ILedgerService {

        public LedgerServiceClient() {
        }

        public LedgerServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public LedgerServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public LedgerServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public LedgerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public ApplicationSettingsDto GetApplicationSettings() {
            return base.Channel.GetApplicationSettings();
        }
        
        public string GetCurrentVersion() {
            return base.Channel.GetCurrentVersion();
        }
        
        public string GetClientVersion() {
            return base.Channel.GetClientVersion();
        }
        
        public string GetApplicationOwner() {
            return base.Channel.GetApplicationOwner();
        }
        
        public string GetBackgroundUser() {
            return base.Channel.GetBackgroundUser();
        }
        
        public ResultType UpsertSetting(string paramName, string paramValue, AuthenticationType authentication) {
            return base.Channel.UpsertSetting(paramName, paramValue, authentication);
        }
        
        public string GetCustomerNo() {
            return base.Channel.GetCustomerNo();
        }
        
        public ResultType GetAppValue(string paramName, AuthenticationType authentication) {
            return base.Channel.GetAppValue(paramName, authentication);
        }
        
        public System.DateTime GetTime() {
            return base.Channel.GetTime();
        }
        
        public UserType GetUserInfo(AuthenticationType authentication) {
            return base.Channel.GetUserInfo(authentication);
        }
        
        public TredCompanyInfo GetCompanyInfo(string company, AuthenticationType authentication) {
            return base.Channel.GetCompanyInfo(company, authentication);
        }
        
        public ResultType NewCompanyInfo(TredCompanyInfo newObj, AuthenticationType authentication) {
            return base.Channel.NewCompanyInfo(newObj, authentication);
        }
        
        public ResultType ModifyCompanyInfo(TredCompanyInfo modifyObj, AuthenticationType authentication) {
            return base.Channel.ModifyCompanyInfo(modifyObj, authentication);
        }
        
        public ResultType GetActiveProcessCompany(string company, AuthenticationType authentication) {
            return base.Channel.GetActiveProcessCompany(company, authentication);
        }
        
        public ResultType GetUnlosedBranch(string company, int accountingYear, int accountingPeriod, AuthenticationType authentication) {
            return base.Channel.GetUnlosedBranch(company, accountingYear, accountingPeriod, authentication);
        }
        
        public ListType<TredAccountantInfo> GetAccountantList(string company, AuthenticationType authentication) {
            return base.Channel.GetAccountantList(company, authentication);
        }
        
        public TredAccountantInfo GetAccountantInfo(string company, string accountantType, AuthenticationType authentication) {
            return base.Channel.GetAccountantInfo(company, accountantType, authentication);
        }
        
        public ResultType NewAccountantInfo(TredAccountantInfo newObj, AuthenticationType authentication) {
            return base.Channel.NewAccountantInfo(newObj, authentication);
        }
        
        public ResultType ModifyAccountantInfo(TredAccountantInfo modifyObj, AuthenticationType authentication) {
            return base.Channel.ModifyAccountantInfo(modifyObj, authentication);
        }
        
        public ResultType RemoveAccountantInfo(TredAccountantInfo removeObj, AuthenticationType authentication) {
            return base.Channel.RemoveAccountantInfo(removeObj, authentication);
        }
        
        public ListType<AccountingPeriod> GetAllPeriods(string company, AuthenticationType authentication) {
            return base.Channel.GetAllPeriods(company, authentication);
        }
        
        public ListType<AccountingPeriod> GetAccountingPeriods(string company, AuthenticationType authentication) {
            return base.Channel.GetAccountingPeriods(company, authentication);
        }
        
        public AccountingPeriod GetActivePeriod(string company, AuthenticationType authentication) {
            return base.Channel.GetActivePeriod(company, authentication);
        }
        
        public ListType<TredFaultReport> GetFaultReports(string company, int year, int period, AuthenticationType authentication) {
            return base.Channel.GetFaultReports(company, year, period, authentication);
        }
        
        public ListType<TredSchematronError> GetSchematronErrors(string company, int year, int period, AuthenticationType authentication) {
            return base.Channel.GetSchematronErrors(company, year, period, authentication);
        }
        
        public ListType<TredVoucherRow> GetVoucherRows(string company, int year, int period, string voucherType, string voucherNo, AuthenticationType authentication) {
            return base.Channel.GetVoucherRows(company, year, period, voucherType, voucherNo, authentication);
        }

        public ResultType UpdateVoucherInfo(TredVoucherRow voucherInfo, AuthenticationType authentication) {
            return base.Channel.UpdateVoucherInfo(voucherInfo, authentication);
        }

        public ListType<TredMatching> GetMatchingList(string company, AuthenticationType authentication) {
            return base.Channel.GetMatchingList(company, authentication);
        }

        public ResultType NewMatching(TredMatching newObj, AuthenticationType authentication) {
            return base.Channel.NewMatching(newObj, authentication);
        }

        public ResultType ModifyMatching(TredMatching modifyObj, AuthenticationType authentication) {
            return base.Channel.ModifyMatching(modifyObj, authentication);
        }

        public ResultType RemoveMatching(TredMatching removeObj, AuthenticationType authentication) {
            return base.Channel.RemoveMatching(removeObj, authentication);
        }
        
        public ListType<TredRequestLog> GetRequestLogs(int requestId, AuthenticationType authentication) {
            return base.Channel.GetRequestLogs(requestId, authentication);
        }
        
        public TredLedgerRequest GetLastRequest(string company, AuthenticationType authentication) {
            return base.Channel.GetLastRequest(company, authentication);
        }
        
        public ResultType NewRequest(string company, int accountingYear, int accountingPeriod, int maxPartSize, bool fixVouchers, bool skipFaultReport, bool useTimestamp, string endDate, AuthenticationType authentication) {
            return base.Channel.NewRequest(company, accountingYear, accountingPeriod, maxPartSize, fixVouchers, skipFaultReport, useTimestamp, endDate, authentication);
        }
        
        public ResultType CancelRequest(int requestId, AuthenticationType authentication) {
            return base.Channel.CancelRequest(requestId, authentication);
        }
        
        public ResultType ResumeRequest(int requestId, AuthenticationType authentication) {
            return base.Channel.ResumeRequest(requestId, authentication);
        }
        
        public ListType<TredLedgerFile> GetLedgerFiles(string company, int accountingYear, int accountingPeriod, AuthenticationType authentication) {
            return base.Channel.GetLedgerFiles(company, accountingYear, accountingPeriod, authentication);
        }
        
        public ResultType UploadFile(string company, int year, int period, int partNo, string fileType, string folder, string filename, byte[] data, AuthenticationType authentication) {
            return base.Channel.UploadFile(company, year, period, partNo, fileType, folder, filename, data, authentication);
        }
        
        public ResultType UploadStaticFile(string folder, string filename, byte[] data, AuthenticationType authentication) {
            return base.Channel.UploadStaticFile(folder, filename, data, authentication);
        }
        
        public ResultType IsAnyPartExists(string company, AuthenticationType authentication) {
            return base.Channel.IsAnyPartExists(company, authentication);
        }
        
        public FileResult GetReportFile(string company, int accountingYear, int accountingPeriod, AuthenticationType authentication) {
            return base.Channel.GetReportFile(company, accountingYear, accountingPeriod, authentication);
        }
        
        public string CreatePartFiles(string key, string company, string accountingYear, string accountingPeriod, string partNo) {
            return base.Channel.CreatePartFiles(key, company, accountingYear, accountingPeriod, partNo);
        }
        
        public ResultType UpdatePartWarants(string company, int accountingYear, int accountingPeriod, int partNo, string fileType, AuthenticationType authentication) {
            return base.Channel.UpdatePartWarants(company, accountingYear, accountingPeriod, partNo, fileType, authentication);
        }
        
        public ResultType CreateLedgerReport(string company, int year, int period, AuthenticationType authentication) {
            return base.Channel.CreateLedgerReport(company, year, period, authentication);
        }
        
        public string CreateAssetsPartFiles(string key, string company, string accountingYear, string accountingPeriod, string partNo) {
            return base.Channel.CreateAssetsPartFiles(key, company, accountingYear, accountingPeriod, partNo);
        }
    }
}
