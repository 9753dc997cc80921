// Stand-in for the ledger web service (LedgerService.svc) that 012 talks to, which is the customer's own server and
// not part of this code: a WCF service (BasicHttpBinding) on 127.0.0.1 over in-memory data. Usage: LedgerService
// [port]; it serves http://127.0.0.1:port/LedgerService.svc until its standard input closes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Weltador.Ledger.Client.LedgerService;
using Weltador.Ledger.TypeLibrary;

namespace LedgerServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class LedgerServer : ILedgerService
    {
        readonly Dictionary<string, string> settings = new Dictionary<string, string>();
        readonly Dictionary<string, string> passwords = new Dictionary<string, string> { { "admin", "secret" } };
        readonly TredCompanyInfo company = new TredCompanyInfo { Company = "C1", Name = "Test Company", AssociationNo = new uString { Value = "A-100" } };
        readonly List<AccountingPeriod> periods = new List<AccountingPeriod>
        {
            new AccountingPeriod { Company = "C1", Year = "2026", Period = "1", Description = "January 2026" },
            new AccountingPeriod { Company = "C1", Year = "2026", Period = "2", Description = "February 2026" }
        };
        readonly List<TredVoucherRow> rows = new List<TredVoucherRow>
        {
            new TredVoucherRow { Company = "C1", AccountingYear = "2026", AccountingPeriod = "1", VoucherType = "GL", VoucherNo = "1001", VoucherDate = "2026-01-05", RowNo = "1", Account = "100", AccountMainDesc = "Cash", Amount = 250m, DocumentType = "invoice", DocumentNumber = "F-1", DocumentDate = "2026-01-04", PaymentMethod = "Nakit" },
            new TredVoucherRow { Company = "C1", AccountingYear = "2026", AccountingPeriod = "1", VoucherType = "GL", VoucherNo = "1001", VoucherDate = "2026-01-05", RowNo = "2", Account = "600", AccountMainDesc = "Sales", Amount = -250m, DocumentType = "invoice", DocumentNumber = "F-1", DocumentDate = "2026-01-04", PaymentMethod = "Nakit" }
        };
        readonly List<TredMatching> matchings = new List<TredMatching>();
        readonly List<TredAccountantInfo> accountants = new List<TredAccountantInfo>();
        readonly List<TredLedgerRequest> requests = new List<TredLedgerRequest>();
        readonly List<TredLedgerFile> ledgerFiles = new List<TredLedgerFile>();
        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        /// <summary>An answer with ErrorMessage set unless the credentials are a known user's.</summary>
        string Refused(AuthenticationType auth) =>
            auth != null && auth.Username != null && passwords.TryGetValue(auth.Username, out string password) && password == auth.Password
                ? null : (auth != null && auth.Lang == "tr-TR" ? "Kullanıcı adı veya şifre hatalı." : "Wrong user name or password.");

        ResultType Result(AuthenticationType auth, Action work = null, string objid = null)
        {
            string error = Refused(auth);
            if (error == null) work?.Invoke();
            return new ResultType { ErrorMessage = error, Objid = error == null ? objid : null };
        }

        ListType<T> List<T>(AuthenticationType auth, IEnumerable<T> items) =>
            Refused(auth) is string error ? new ListType<T> { ErrorMessage = error } : new ListType<T> { ListResult = items.ToList() };

        public ApplicationSettingsDto GetApplicationSettings() => new ApplicationSettingsDto();
        public string GetCurrentVersion() => "1.0.0";
        public string GetClientVersion() => "1.0.0";
        public string GetApplicationOwner() => "admin";
        public string GetBackgroundUser() => "admin";
        public string GetCustomerNo() => "CUST-1";
        public DateTime GetTime() => DateTime.Now;
        public ResultType UpsertSetting(string paramName, string paramValue, AuthenticationType authentication) => Result(authentication, () => settings[paramName] = paramValue);
        public ResultType GetAppValue(string paramName, AuthenticationType authentication) => Result(authentication, null, settings.TryGetValue(paramName, out string value) ? value : null);

        public UserType GetUserInfo(AuthenticationType authentication)
        {
            string error = Refused(authentication);
            return error != null ? new UserType { ErrorMessage = error }
                : new UserType { Identity = authentication.Username, Description = "Administrator", UserRole = UserRoleEnum.Administrator, SelectedCompany = company, ValidCompanies = new List<TredCompanyInfo> { company } };
        }

        public TredCompanyInfo GetCompanyInfo(string company, AuthenticationType authentication) =>
            Refused(authentication) == null && company == this.company.Company ? this.company : null;
        public ResultType NewCompanyInfo(TredCompanyInfo newObj, AuthenticationType authentication) => Result(authentication, null, newObj.Company);
        public ResultType ModifyCompanyInfo(TredCompanyInfo modifyObj, AuthenticationType authentication) => Result(authentication, () => company.Name = modifyObj.Name, modifyObj.Company);
        public ResultType GetActiveProcessCompany(string company, AuthenticationType authentication) => Result(authentication, null, requests.Any(r => r.Company == company && r.ObjState != "Done") ? company : "");
        public ResultType GetUnlosedBranch(string company, int accountingYear, int accountingPeriod, AuthenticationType authentication) => Result(authentication, null, "");

        public ListType<TredAccountantInfo> GetAccountantList(string company, AuthenticationType authentication) => List(authentication, accountants);
        public TredAccountantInfo GetAccountantInfo(string company, string accountantType, AuthenticationType authentication) => accountants.FirstOrDefault();
        public ResultType NewAccountantInfo(TredAccountantInfo newObj, AuthenticationType authentication) => Result(authentication, () => accountants.Add(newObj), accountants.Count.ToString());
        public ResultType ModifyAccountantInfo(TredAccountantInfo modifyObj, AuthenticationType authentication) => Result(authentication);
        public ResultType RemoveAccountantInfo(TredAccountantInfo removeObj, AuthenticationType authentication) => Result(authentication, () => accountants.RemoveAll(a => a.Objid == removeObj.Objid));

        public ListType<AccountingPeriod> GetAllPeriods(string company, AuthenticationType authentication) => List(authentication, periods.Where(p => p.Company == company));
        public ListType<AccountingPeriod> GetAccountingPeriods(string company, AuthenticationType authentication) => List(authentication, periods.Where(p => p.Company == company));
        public AccountingPeriod GetActivePeriod(string company, AuthenticationType authentication) => periods.LastOrDefault(p => p.Company == company);
        public ListType<TredFaultReport> GetFaultReports(string company, int year, int period, AuthenticationType authentication) => List(authentication, new TredFaultReport[0]);
        public ListType<TredSchematronError> GetSchematronErrors(string company, int year, int period, AuthenticationType authentication) => List(authentication, new TredSchematronError[0]);

        public ListType<TredVoucherRow> GetVoucherRows(string company, int year, int period, string voucherType, string voucherNo, AuthenticationType authentication) =>
            List(authentication, rows.Where(r => r.Company == company && r.AccountingYear == year.ToString() && r.AccountingPeriod == period.ToString() && r.VoucherType == voucherType && r.VoucherNo == voucherNo));

        /// <summary>The document data of the row is written to every row of its voucher (company, year, period, type and number).</summary>
        public ResultType UpdateVoucherInfo(TredVoucherRow voucherInfo, AuthenticationType authentication) => Result(authentication, () =>
        {
            foreach (var row in rows.Where(r => r.Company == voucherInfo.Company && r.AccountingYear == voucherInfo.AccountingYear && r.AccountingPeriod == voucherInfo.AccountingPeriod && r.VoucherType == voucherInfo.VoucherType && r.VoucherNo == voucherInfo.VoucherNo))
            {
                row.DocumentType = voucherInfo.DocumentType;
                row.DocumentTypeDesc = voucherInfo.DocumentTypeDesc;
                row.DocumentNumber = voucherInfo.DocumentNumber;
                row.DocumentDate = voucherInfo.DocumentDate;
                row.PaymentMethod = voucherInfo.PaymentMethod;
            }
        });

        public ListType<TredMatching> GetMatchingList(string company, AuthenticationType authentication) => List(authentication, matchings);
        public ResultType NewMatching(TredMatching newObj, AuthenticationType authentication) => Result(authentication, () => matchings.Add(newObj));
        public ResultType ModifyMatching(TredMatching modifyObj, AuthenticationType authentication) => Result(authentication);
        public ResultType RemoveMatching(TredMatching removeObj, AuthenticationType authentication) => Result(authentication, () => matchings.RemoveAll(m => m.Objid == removeObj.Objid));

        public ListType<TredRequestLog> GetRequestLogs(int requestId, AuthenticationType authentication) => List(authentication, new TredRequestLog[0]);
        public TredLedgerRequest GetLastRequest(string company, AuthenticationType authentication) => requests.LastOrDefault(r => r.Company == company);

        public ResultType NewRequest(string company, int accountingYear, int accountingPeriod, int maxPartSize, bool fixVouchers, bool skipFaultReport, bool useTimestamp, string endDate, AuthenticationType authentication) =>
            Result(authentication, () => requests.Add(new TredLedgerRequest { RequestId = requests.Count + 1, Company = company, AccountingYear = accountingYear, AccountingPeriod = accountingPeriod, FixVouchers = fixVouchers, UseTimestamp = useTimestamp, EndDate = endDate, ObjState = "Waiting" }), (requests.Count + 1).ToString());
        public ResultType CancelRequest(int requestId, AuthenticationType authentication) => Result(authentication, () => requests.RemoveAll(r => r.RequestId == requestId));
        public ResultType ResumeRequest(int requestId, AuthenticationType authentication) => Result(authentication, () => requests.Where(r => r.RequestId == requestId).ToList().ForEach(r => r.ObjState = "InProcess"));
        public ListType<TredLedgerFile> GetLedgerFiles(string company, int accountingYear, int accountingPeriod, AuthenticationType authentication) => List(authentication, ledgerFiles);
        public ResultType UploadFile(string company, int year, int period, int partNo, string fileType, string folder, string filename, byte[] data, AuthenticationType authentication) => Result(authentication, () => files[folder + "/" + filename] = data);
        public ResultType UploadStaticFile(string folder, string filename, byte[] data, AuthenticationType authentication) => Result(authentication, () => files[folder + "/" + filename] = data);
        public ResultType IsAnyPartExists(string company, AuthenticationType authentication) => Result(authentication, null, (ledgerFiles.Count > 0).ToString());
        public FileResult GetReportFile(string company, int accountingYear, int accountingPeriod, AuthenticationType authentication) => new FileResult();
        public string CreatePartFiles(string key, string company, string accountingYear, string accountingPeriod, string partNo) => "";
        public ResultType UpdatePartWarants(string company, int accountingYear, int accountingPeriod, int partNo, string fileType, AuthenticationType authentication) => Result(authentication);
        public ResultType CreateLedgerReport(string company, int year, int period, AuthenticationType authentication) => Result(authentication);
        public string CreateAssetsPartFiles(string key, string company, string accountingYear, string accountingPeriod, string partNo) => "";

        static void Main(string[] args)
        {
            string address = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8731") + "/LedgerService.svc";
            using (var host = new ServiceHost(new LedgerServer()))
            {
                host.AddServiceEndpoint(typeof(ILedgerService), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, address);
                host.Open();
                Console.WriteLine("Listening on " + address);
                Console.In.ReadToEnd();
            }
        }
    }
}
