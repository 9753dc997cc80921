/*
 * Wraps a repository for the ledger web service and supplies each call with session state kept in
 * static fields: the selected company, accounting year and period, and authentication. Because
 * those fields are static, every DataService instance shares one selection and one repository, and
 * the most recent constructor or SetServiceBaseAddress call decides the base address all instances
 * use. Callers select a company before company-scoped calls, and also a period before
 * period-scoped calls, because CheckCompany and CheckPeriod throw ArgumentException otherwise.
 * Most methods then forward to the repository with the stored values added.
 */
namespace Weltador.Ledger.Client.Services
{
    using Weltador.Ledger.Client.Repositories;
    using Weltador.Ledger.TypeLibrary;
    using System;
    using System.Collections.Generic;
    using Microsoft.Win32;

    public class DataService : IDataService
    {
        /// <summary>
        /// int.MinValue marks that no year or period has been selected. CheckPeriod compares
        /// against it, so a real selection must never use that value.
        /// </summary>
        private static int Year = int.MinValue;
        private static int Period = int.MinValue;

        /// <summary>
        /// Passed unchanged to every authenticated repository call. It stays null until
        /// SetAuthentication runs, and a null value is forwarded as is.
        /// </summary>
        private static AuthenticationType Authentication;
        /// <summary>
        /// Null or empty means no company has been selected, and CheckCompany rejects both.
        /// </summary>
        private static string Company;

        private static string WebServiceBaseAddress;
        /// <summary>
        /// Must be created by a constructor or by SetServiceBaseAddress before any forwarding
        /// method runs, since each forwarding method calls it directly.
        /// </summary>
        private static IDataRepository repository;

        /// <summary>
        /// Rebuilds the shared repository from the address. A null auth leaves any earlier static
        /// Authentication in place and does not clear it.
        /// </summary>
        public DataService(string webServiceBaseAddress, AuthenticationType auth = null)
        {
            SetServiceBaseAddress(webServiceBaseAddress);

            if (auth != null)
            {
                SetAuthentication(auth);
            }
        }

        /// <summary>
        /// Sent without authentication, as are the version, customer number and time calls.
        /// </summary>
        public ApplicationSettingsDto GetApplicationSettings()
        {
            return repository.GetApplicationSettings();
        }

        public void SetAuthentication(AuthenticationType auth)
        {
            DataService.Authentication = auth;
        }

        public void SetSelectedCompany(string company)
        {
            DataService.Company = company;
        }

        /// <summary>
        /// No range check is made, and any pair other than int.MinValue passes CheckPeriod. The
        /// company is not checked here; CheckPeriod does that when a period-scoped call runs.
        /// </summary>
        public void SetSelectedPeriod(int year, int period)
        {
            DataService.Year = year;
            DataService.Period = period;
        }

        /// <summary>
        /// Creates a fresh DataRepository on every call, even when the address is unchanged, so all
        /// instances switch to the new address.
        /// </summary>
        public void SetServiceBaseAddress(string webServiceBaseAddress)
        {
            DataService.WebServiceBaseAddress = webServiceBaseAddress;
            repository = new DataRepository(DataService.WebServiceBaseAddress);
        }

        public string GetCurrentVersion()
        {
            return repository.GetCurrentVersion();
        }

        public string GetClientVersion()
        {
            return repository.GetClientVersion();
        }

        public string GetCustomerNo()
        {
            return repository.GetCustomerNo();
        }

        /// <summary>
        /// Get Ledger ERP User Info
        /// </summary>
        /// <returns></returns>
        public UserType GetUserInfo()
        {
            // Uses only the stored authentication, so this call works before any company is
            // selected.
            return repository.GetUserInfo(DataService.Authentication);
        }
        /// <summary>
        ///  Get the company that has been started earlier
        /// </summary>
        /// <returns></returns>
        public string GetActiveProcessCompany()
        {
            // Company-scoped: only the company must be selected, and the year and period are not
            // read.
            DataService.CheckCompany();
            return repository.GetActiveProcessCompany(DataService.Company, DataService.Authentication);
        }

        public IEnumerable<AccountingPeriod> GetAccountingPeriods()
        {
            DataService.CheckCompany();
            return repository.GetAccountingPeriods(DataService.Company, DataService.Authentication);
        }

        public AccountingPeriod GetActivePeriod()
        {
            DataService.CheckCompany();
            return repository.GetActivePeriod(DataService.Company, DataService.Authentication);
        }

        public TredLedgerRequest GetLastRequest()
        {
            DataService.CheckCompany();
            return repository.GetLastRequest(DataService.Company, DataService.Authentication);
        }

        public string GetUnclosedBranch()
        {
            // Period-scoped: CheckPeriod first checks the company and then both year and period,
            // so one missing value is enough to throw before the repository is called.
            DataService.CheckPeriod();
            return repository.GetUnclosedBranch(DataService.Company, DataService.Year, DataService.Period, DataService.Authentication);
        }

        public IEnumerable<TredLedgerFile> GetLedgerFiles()
        {
            DataService.CheckPeriod();
            return repository.GetLedgerFiles(DataService.Company, DataService.Year, DataService.Period, DataService.Authentication);
        }

        public IEnumerable<TredSchematronError> GetSchematronErrors()
        {
            DataService.CheckPeriod();
            return repository.GetSchematronErrors(DataService.Company, DataService.Year, DataService.Period, DataService.Authentication);
        }

        public void CreateLedgerReport()
        {
            DataService.CheckPeriod();
            repository.CreateLedgerReport(DataService.Company, DataService.Year, DataService.Period, DataService.Authentication);
        }

        public IEnumerable<TredVoucherRow> GetVoucherRows(string voucherType, string voucherNo)
        {
            DataService.CheckPeriod();
            // voucherType and voucherNo are forwarded without any check, after the selected
            // company, year and period.
            return repository.GetVoucherRows(DataService.Company, DataService.Year, DataService.Period, voucherType, voucherNo, DataService.Authentication);
        }

        public void UploadFile(int partNo, string fileType, string folder, string filename, byte[] data)
        {
            DataService.CheckPeriod();
            // partNo, fileType, folder, filename and the byte array are passed through unchanged,
            // with the current selection added in front.
            repository.UploadFile(DataService.Company, DataService.Year, DataService.Period, partNo, fileType, folder, filename, data, DataService.Authentication);

        }

        public void UpdatePartWarants(int partNo, string fileType)
        {
            DataService.CheckPeriod();
            repository.UpdatePartWarants(DataService.Company, DataService.Year, DataService.Period, partNo, fileType, DataService.Authentication);
        }

        public void CancelRequest(int requestId)
        {
            // Takes the request id directly, so no company or period selection is needed, only the
            // stored authentication.
            repository.CancelRequest(requestId, DataService.Authentication);
        }

        public void ResumeRequest(int requestId)
        {
            repository.ResumeRequest(requestId, DataService.Authentication);
        }

        public void UploadStaticFile(string folder, string filename, byte[] data)
        {
            repository.UploadStaticFile(folder, filename, data, DataService.Authentication);
        }

        public void UpdateVoucherInfo(TredVoucherRow voucherRow)
        {
            // Overwrites any company, year and period the row carried with the current selection.
            // No selection check runs here: with no period chosen, Year.ToString() gives
            // "-2147483648". A null row throws NullReferenceException at this line.
            voucherRow.Company = DataService.Company;
            voucherRow.AccountingYear = DataService.Year.ToString();
            voucherRow.AccountingPeriod = DataService.Period.ToString();
            repository.UpdateVoucherInfo(voucherRow, DataService.Authentication);
        }

        /// <summary>
        /// Shared precondition for company-scoped calls. It throws before any repository call, so
        /// nothing is sent without a company.
        /// </summary>
        private static void CheckCompany()
        {
            if (string.IsNullOrEmpty(DataService.Company))
            {
                throw new ArgumentException("Company is not selected yet! Please select a company.");
            }
        }

        private static void CheckPeriod()
        {
            DataService.CheckCompany();
            // Either sentinel on its own fails. For example, a year that has been set with the
            // period still at int.MinValue throws.
            if (DataService.Year == int.MinValue || DataService.Period == int.MinValue)
            {
                throw new ArgumentException("Accounting period is not selected yet! Please select an accounting period.");
            }
        }

        public IEnumerable<TredMatching> GetMatchingList()
        {
            DataService.CheckCompany();
            return repository.GetMatchingList(DataService.Company, DataService.Authentication);
        }

        public TredCompanyInfo GetCompanyInfo(string company = "")
        {
            // An explicit company skips both the selection check and the stored company. Only a
            // null or empty argument falls back to DataService.Company, which must then be set.
            if (string.IsNullOrEmpty(company))
            {
                DataService.CheckCompany();
            }

            return repository.GetCompanyInfo(!string.IsNullOrEmpty(company) ? company : DataService.Company, DataService.Authentication);
        }

        public IEnumerable<TredRequestLog> GetRequestLogs(int requestId)
        {
            return repository.GetRequestLogs(requestId, DataService.Authentication);
        }

        public IEnumerable<TredFaultReport> GetFaultReports()
        {
            DataService.CheckPeriod();
            return repository.GetFaultReports(DataService.Company, DataService.Year, DataService.Period, DataService.Authentication);
        }

        public void UpsertSetting(string paramName, string paramValue)
        {
            // No selection check runs, and no company or period is added. The same holds for the
            // matching and accountant add, modify and remove calls below.
            repository.UpsertSetting(paramName, paramValue, DataService.Authentication);
        }

        public void NewMatching(TredMatching newObj)
        {
            repository.NewMatching(newObj, DataService.Authentication);
        }

        public void ModifyMatching(TredMatching modifyObj)
        {
            repository.ModifyMatching(modifyObj, DataService.Authentication);
        }

        public void RemoveMatching(TredMatching removeObj)
        {
            repository.RemoveMatching(removeObj, DataService.Authentication);
        }

        public DateTime GetTime()
        {
            // Like the version calls, it is sent without authentication.
            return repository.GetTime();
        }

        public void NewRequest(int maxPartSize, bool fixVouchers, bool skipFaultReport, bool useTimestamp, string endDate)
        {
            DataService.CheckPeriod();
            // Period-scoped. endDate is forwarded as a string and is not parsed here.
            repository.NewRequest(DataService.Company, DataService.Year, DataService.Period, maxPartSize, fixVouchers, skipFaultReport, useTimestamp, endDate, DataService.Authentication);
        }

        public Tuple<string, string> NewAccountantInfo(TredAccountantInfo obj)
        {
            return repository.NewAccountantInfo(obj, DataService.Authentication);
        }

        public Tuple<string, string> ModifyAccountantInfo(TredAccountantInfo obj)
        {
            return repository.ModifyAccountantInfo(obj, DataService.Authentication);
        }

        public void RemoveAccountantInfo(TredAccountantInfo obj)
        {
            repository.RemoveAccountantInfo(obj, DataService.Authentication);
        }

        public IEnumerable<TredAccountantInfo> GetAccountantList()
        {
            DataService.CheckCompany();
            return repository.GetAccountantList(DataService.Company, DataService.Authentication);
        }

        public IEnumerable<AccountingPeriod> GetAllPeriods(string company = "")
        {
            // Uses the same fallback rule as GetCompanyInfo: a non-empty argument overrides the
            // selected company and skips the check.
            if (string.IsNullOrEmpty(company))
            {
                DataService.CheckCompany();
            }

            return repository.GetAllPeriods(!string.IsNullOrEmpty(company) ? company : DataService.Company, DataService.Authentication);
        }

        public bool IsAnyPartExists()
        {
            DataService.CheckCompany();
            return repository.IsAnyPartExists(DataService.Company, DataService.Authentication);
        }

        public Tuple<string, string> ModifyCompanyInfo(TredCompanyInfo obj)
        {
            return repository.ModifyCompanyInfo(obj, DataService.Authentication);
        }

        public void NewCompanyInfo(TredCompanyInfo obj)
        {
            repository.NewCompanyInfo(obj, DataService.Authentication);
        }
    }
}
