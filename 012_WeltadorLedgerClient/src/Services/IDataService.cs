/*
 * A public counterpart of IDataRepository in which the per-call context is gone. Company, year,
 * period, AuthenticationType and the web service base address enter only through the four Set
 * methods. The remaining members take just the data specific to each call, so several queries have
 * no parameters at all.
 */
using Weltador.Ledger.TypeLibrary;
using System;
using System.Collections.Generic;

namespace Weltador.Ledger.Client.Services
{
    /// <summary>
    /// It is public, unlike the internal IDataRepository, so code outside this assembly can depend
    /// on it.
    /// </summary>
    public interface IDataService
    {
        ApplicationSettingsDto GetApplicationSettings();
        void SetAuthentication(AuthenticationType auth);
        void SetSelectedCompany(string company);
        void SetSelectedPeriod(int year, int period);
        void SetServiceBaseAddress(string webServiceBaseAddress);
        string GetCurrentVersion();
        string GetClientVersion();
        string GetCustomerNo();
        UserType GetUserInfo();
        string GetActiveProcessCompany();
        IEnumerable<AccountingPeriod> GetAccountingPeriods();
        AccountingPeriod GetActivePeriod();
        TredLedgerRequest GetLastRequest();
        string GetUnclosedBranch();
        IEnumerable<TredLedgerFile> GetLedgerFiles();
        IEnumerable<TredSchematronError> GetSchematronErrors();
        void CreateLedgerReport();
        IEnumerable<TredVoucherRow> GetVoucherRows(string voucherType, string voucherNo);
        void UploadFile(int partNo, string fileType, string folder, string filename, byte[] data);
        void UpdatePartWarants(int partNo, string fileType);
        void CancelRequest(int requestId);
        void ResumeRequest(int requestId);
        void UploadStaticFile(string folder, string filename, byte[] data);
        void UpdateVoucherInfo(TredVoucherRow voucherRow);
        IEnumerable<TredMatching> GetMatchingList();
        /// <summary>
        /// The default company argument is compiled into each call site, so changing it means
        /// recompiling the callers. GetAllPeriods has the same kind of default.
        /// </summary>
        TredCompanyInfo GetCompanyInfo(string company = "");
        IEnumerable<TredRequestLog> GetRequestLogs(int requestId);
        IEnumerable<TredFaultReport> GetFaultReports();
        void UpsertSetting(string paramName, string paramValue);
        void NewMatching(TredMatching newObj);
        void ModifyMatching(TredMatching modifyObj);
        void RemoveMatching(TredMatching removeObj);
        DateTime GetTime();
        /// <summary>
        /// Compared with IDataRepository.NewRequest, the company, year and period arguments are
        /// gone, and the remaining five arguments keep their order.
        /// </summary>
        void NewRequest(int maxPartSize, bool fixVouchers, bool skipFaultReport, bool useTimestamp, string endDate);
        Tuple<string, string> NewAccountantInfo(TredAccountantInfo obj);
        Tuple<string, string> ModifyAccountantInfo(TredAccountantInfo obj);
        void RemoveAccountantInfo(TredAccountantInfo obj);
        IEnumerable<TredAccountantInfo> GetAccountantList();
        IEnumerable<AccountingPeriod> GetAllPeriods(string company = "");
        bool IsAnyPartExists();
        Tuple<string, string> ModifyCompanyInfo(TredCompanyInfo obj);
        void NewCompanyInfo(TredCompanyInfo obj);
    }
}
