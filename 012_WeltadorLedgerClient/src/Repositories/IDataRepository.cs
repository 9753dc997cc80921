/*
 * Declares the internal data-access contract for the ledger client: application settings,
 * versions, companies, accounting periods, ledger requests and their files, vouchers, matchings,
 * accountants and company details. Nearly every method takes the company, the year, the period and
 * an AuthenticationType as explicit arguments, so no method depends on state left by an earlier
 * call. Only five methods take no AuthenticationType: the settings, the two version methods, the
 * customer number and the time.
 */
using Weltador.Ledger.TypeLibrary;
using System;
using System.Collections.Generic;

namespace Weltador.Ledger.Client.Repositories
{
    /// <summary>
    /// It has no access modifier, so the interface is internal and visible only inside this
    /// assembly.
    /// </summary>
    interface IDataRepository
    {
        ApplicationSettingsDto GetApplicationSettings();
        string GetCurrentVersion();
        string GetClientVersion();
        string GetCustomerNo();
        string GetActiveProcessCompany(string company, AuthenticationType auth);
        string GetUnclosedBranch(string company, int year, int period, AuthenticationType auth);
        UserType GetUserInfo(AuthenticationType auth);
        IEnumerable<AccountingPeriod> GetAccountingPeriods(string company, AuthenticationType auth);
        AccountingPeriod GetActivePeriod(string company, AuthenticationType auth);
        TredLedgerRequest GetLastRequest(string company, AuthenticationType auth);
        IEnumerable<TredLedgerFile> GetLedgerFiles(string company, int year, int period, AuthenticationType auth);
        IEnumerable<TredSchematronError> GetSchematronErrors(string company, int year, int period, AuthenticationType auth);
        /// <summary>
        /// This narrows the query past company, year and period down to one voucher type and one
        /// voucher number.
        /// </summary>
        IEnumerable<TredVoucherRow> GetVoucherRows(string company, int year, int period, string voucherType, string voucherNo, AuthenticationType auth);
        /// <summary>
        /// Cancel, resume and the request logs are keyed by requestId alone, with no company or
        /// period.
        /// </summary>
        void CancelRequest(int requestId, AuthenticationType auth);
        void ResumeRequest(int requestId, AuthenticationType auth);
        /// <summary>
        /// A ledger part is addressed by company, year, period, partNo and fileType.
        /// UpdatePartWarants takes the same key but no folder, filename or bytes.
        /// </summary>
        void UploadFile(string company, int year, int period, int partNo, string fileType, string folder, string filename, byte[] data, AuthenticationType auth);
        void UploadStaticFile(string folder, string filename, byte[] data, AuthenticationType auth);
        void UpdatePartWarants(string company, int year, int period, int partNo, string fileType, AuthenticationType auth);
        void CreateLedgerReport(string company, int year, int period, AuthenticationType auth);
        void UpdateVoucherInfo(TredVoucherRow voucherRow, AuthenticationType auth);
        IEnumerable<TredMatching> GetMatchingList(string company, AuthenticationType auth);
        TredCompanyInfo GetCompanyInfo(string company, AuthenticationType auth);
        IEnumerable<TredRequestLog> GetRequestLogs(int requestId, AuthenticationType auth);
        IEnumerable<TredFaultReport> GetFaultReports(string company, int year, int period, AuthenticationType auth);
        void UpsertSetting(string paramName, string paramValue, AuthenticationType auth);
        void NewMatching(TredMatching newObj, AuthenticationType auth);
        void ModifyMatching(TredMatching modifyObj, AuthenticationType auth);
        void RemoveMatching(TredMatching removeObj, AuthenticationType auth);
        DateTime GetTime();
        /// <summary>
        /// endDate travels as a string rather than a DateTime, so the type does not check its
        /// format. Caller and implementation have to agree on it.
        /// </summary>
        void NewRequest(string company, int accountingYear, int accountingPeriod, int maxPartSize, bool fixVouchers, bool skipFaultReport, bool useTimestamp, string endDate, AuthenticationType auth);
        /// <summary>
        /// It returns a pair of strings as Item1 and Item2. ModifyAccountantInfo and
        /// ModifyCompanyInfo return the same pair, while NewCompanyInfo returns nothing.
        /// </summary>
        Tuple<string, string> NewAccountantInfo(TredAccountantInfo obj, AuthenticationType auth);
        Tuple<string, string> ModifyAccountantInfo(TredAccountantInfo obj, AuthenticationType auth);
        void RemoveAccountantInfo(TredAccountantInfo obj, AuthenticationType auth);
        IEnumerable<TredAccountantInfo> GetAccountantList(string company, AuthenticationType auth);
        IEnumerable<AccountingPeriod> GetAllPeriods(string company, AuthenticationType auth);
        bool IsAnyPartExists(string company, AuthenticationType auth);
        Tuple<string, string> ModifyCompanyInfo(TredCompanyInfo obj, AuthenticationType auth);
        void NewCompanyInfo(TredCompanyInfo obj, AuthenticationType auth);
    }
}
