/*
 * Declares the WCF contract that the client uses to talk to the ledger service. Under WCF's
 * defaults each OperationContract becomes one request-reply action under the contract's namespace
 * and the operation's name. Most operations take an AuthenticationType as their last argument.
 * Writes and checks answer with a ResultType, whose ErrorMessage, Objid and Objversion
 * DataRepository reads, and lists come back in a ListType<T> carrying ErrorMessage and ListResult.
 * The version, owner, customer-number, time and settings operations take no credentials at all.
 */
namespace Weltador.Ledger.Client.LedgerService {
    using System.ServiceModel;
    using Weltador.Ledger.TypeLibrary;

    /// <summary>
    /// The ledger web service (LedgerService.svc) that LedgerServiceClient calls.
    /// </summary>
    [ServiceContract(Namespace = "http://weltador.ledger/service", ConfigurationName = "LedgerService.ILedgerService")]
    public interface ILedgerService {
        /// <summary>
        /// Takes no credentials, so it can be asked before anyone has logged in; Program calls it
        /// first and chooses the login window from its OpenId settings.
        /// </summary>
        [OperationContract]
        ApplicationSettingsDto GetApplicationSettings();

        [OperationContract]
        string GetCurrentVersion();

        [OperationContract]
        string GetClientVersion();

        [OperationContract]
        string GetApplicationOwner();

        [OperationContract]
        string GetBackgroundUser();

        [OperationContract]
        ResultType UpsertSetting(string paramName, string paramValue, AuthenticationType authentication);

        [OperationContract]
        string GetCustomerNo();

        [OperationContract]
        ResultType GetAppValue(string paramName, AuthenticationType authentication);

        [OperationContract]
        System.DateTime GetTime();

        /// <summary>
        /// The AuthenticationType carries the Username, Password, Token and Lang that
        /// DataServiceHelper.Login fills in, with Lang set to "en-US" or "tr-TR".
        /// </summary>
        [OperationContract]
        UserType GetUserInfo(AuthenticationType authentication);

        [OperationContract]
        TredCompanyInfo GetCompanyInfo(string company, AuthenticationType authentication);

        [OperationContract]
        ResultType NewCompanyInfo(TredCompanyInfo newObj, AuthenticationType authentication);

        [OperationContract]
        ResultType ModifyCompanyInfo(TredCompanyInfo modifyObj, AuthenticationType authentication);

        [OperationContract]
        ResultType GetActiveProcessCompany(string company, AuthenticationType authentication);

        /// <summary>
        /// The operation keeps this name on the wire; DataRepository exposes it as
        /// GetUnclosedBranch and returns the Objid of its result.
        /// </summary>
        [OperationContract]
        ResultType GetUnlosedBranch(string company, int accountingYear, int accountingPeriod, AuthenticationType authentication);

        [OperationContract]
        ListType<TredAccountantInfo> GetAccountantList(string company, AuthenticationType authentication);

        [OperationContract]
        TredAccountantInfo GetAccountantInfo(string company, string accountantType, AuthenticationType authentication);

        [OperationContract]
        ResultType NewAccountantInfo(TredAccountantInfo newObj, AuthenticationType authentication);

        [OperationContract]
        ResultType ModifyAccountantInfo(TredAccountantInfo modifyObj, AuthenticationType authentication);

        [OperationContract]
        ResultType RemoveAccountantInfo(TredAccountantInfo removeObj, AuthenticationType authentication);

        [OperationContract]
        ListType<AccountingPeriod> GetAllPeriods(string company, AuthenticationType authentication);

        [OperationContract]
        ListType<AccountingPeriod> GetAccountingPeriods(string company, AuthenticationType authentication);

        [OperationContract]
        AccountingPeriod GetActivePeriod(string company, AuthenticationType authentication);

        [OperationContract]
        ListType<TredFaultReport> GetFaultReports(string company, int year, int period, AuthenticationType authentication);

        [OperationContract]
        ListType<TredSchematronError> GetSchematronErrors(string company, int year, int period, AuthenticationType authentication);

        [OperationContract]
        ListType<TredVoucherRow> GetVoucherRows(string company, int year, int period, string voucherType, string voucherNo, AuthenticationType authentication);

        [OperationContract]
        ResultType UpdateVoucherInfo(TredVoucherRow voucherInfo, AuthenticationType authentication);

        [OperationContract]
        ListType<TredMatching> GetMatchingList(string company, AuthenticationType authentication);

        [OperationContract]
        ResultType NewMatching(TredMatching newObj, AuthenticationType authentication);

        [OperationContract]
        ResultType ModifyMatching(TredMatching modifyObj, AuthenticationType authentication);

        [OperationContract]
        ResultType RemoveMatching(TredMatching removeObj, AuthenticationType authentication);

        [OperationContract]
        ListType<TredRequestLog> GetRequestLogs(int requestId, AuthenticationType authentication);

        [OperationContract]
        TredLedgerRequest GetLastRequest(string company, AuthenticationType authentication);

        /// <summary>
        /// A single call carries all the request options, with endDate sent as a string;
        /// DataRepository passes every argument through unchanged and only checks ErrorMessage.
        /// </summary>
        [OperationContract]
        ResultType NewRequest(string company, int accountingYear, int accountingPeriod, int maxPartSize, bool fixVouchers, bool skipFaultReport, bool useTimestamp, string endDate, AuthenticationType authentication);

        [OperationContract]
        ResultType CancelRequest(int requestId, AuthenticationType authentication);

        [OperationContract]
        ResultType ResumeRequest(int requestId, AuthenticationType authentication);

        [OperationContract]
        ListType<TredLedgerFile> GetLedgerFiles(string company, int accountingYear, int accountingPeriod, AuthenticationType authentication);

        /// <summary>
        /// The whole file travels as one byte array in a single message, identified by company,
        /// year, period, part number, file type, folder and file name.
        /// </summary>
        [OperationContract]
        ResultType UploadFile(string company, int year, int period, int partNo, string fileType, string folder, string filename, byte[] data, AuthenticationType authentication);

        [OperationContract]
        ResultType UploadStaticFile(string folder, string filename, byte[] data, AuthenticationType authentication);

        /// <summary>
        /// The answer is carried as text in the ResultType; DataRepository reads Objid and treats
        /// only "True", in any letter case, as true.
        /// </summary>
        [OperationContract]
        ResultType IsAnyPartExists(string company, AuthenticationType authentication);

        [OperationContract]
        FileResult GetReportFile(string company, int accountingYear, int accountingPeriod, AuthenticationType authentication);

        /// <summary>
        /// Unlike the other per-company operations, this one takes a key string instead of an
        /// AuthenticationType, and takes year, period and part number as strings;
        /// CreateAssetsPartFiles has the same shape.
        /// </summary>
        [OperationContract]
        string CreatePartFiles(string key, string company, string accountingYear, string accountingPeriod, string partNo);

        [OperationContract]
        ResultType UpdatePartWarants(string company, int accountingYear, int accountingPeriod, int partNo, string fileType, AuthenticationType authentication);

        [OperationContract]
        ResultType CreateLedgerReport(string company, int year, int period, AuthenticationType authentication);

        [OperationContract]
        string CreateAssetsPartFiles(string key, string company, string accountingYear, string accountingPeriod, string partNo);
    }
}
