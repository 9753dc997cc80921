/*
 * Gives the client its data access by forwarding each call to the ledger web service and turning
 * the answers into plain values or exceptions. Every public method goes through Call, which opens
 * a fresh LedgerServiceClient for that one request and then closes or aborts it, so no channel is
 * shared and an instance holds no state beyond its endpoint address. Operations that answer with a
 * ResultType pass through Checked, and those that answer with a ListType<T> pass through Items;
 * both throw a plain Exception carrying the service's ErrorMessage. The remaining methods return
 * the service's object unchecked.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Weltador.Ledger.Client.LedgerService;
using Weltador.Ledger.TypeLibrary;

namespace Weltador.Ledger.Client.Repositories
{
    /// <summary>
    /// IDataRepository over the ledger web service at baseAddress + "/LedgerService.svc". Each call
    /// opens its own client; an error message in the service's answer is thrown as an exception.
    /// </summary>
    class DataRepository : IDataRepository
    {
        /// <summary>
        /// The full endpoint address, fixed in the constructor and reused by every call.
        /// </summary>
        private readonly string serviceAddress;

        public DataRepository(string baseAddress)
        {
            serviceAddress = baseAddress + "/LedgerService.svc";
        }

        /// <summary>
        /// Builds a binding and a client for each request. On success the client is closed before
        /// the result is returned. On any exception, including one thrown by Close itself, the
        /// client is aborted, because closing a faulted channel would throw again and hide the
        /// first error. The original exception is then rethrown with its stack intact.
        /// </summary>
        private T Call<T>(Func<LedgerServiceClient, T> call)
        {
            // Raising MaxReceivedMessageSize to int.MaxValue lifts WCF's default 65536-byte cap on
            // replies, so long lists and file contents can be received. SendTimeout limits how
            // long one request-reply exchange may take before a TimeoutException, which Call then
            // aborts and rethrows.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, SendTimeout = TimeSpan.FromMinutes(5) };
            var client = new LedgerServiceClient(binding, new EndpointAddress(serviceAddress));
            try
            {
                T result = call(client);
                client.Close();
                return result;
            }
            catch
            {
                client.Abort();
                throw;
            }
        }

        /// <summary>
        /// A null or empty ErrorMessage counts as success, and the whole ResultType is returned so
        /// that callers can read Objid and Objversion. A null answer from the service throws a
        /// NullReferenceException at the check.
        /// </summary>
        private ResultType Checked(Func<LedgerServiceClient, ResultType> call)
        {
            ResultType result = Call(call);
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                throw new Exception(result.ErrorMessage);
            }
            return result;
        }

        /// <summary>
        /// The list is returned exactly as the service sent it, so a null ListResult reaches the
        /// caller as null rather than as an empty sequence.
        /// </summary>
        private List<T> Items<T>(Func<LedgerServiceClient, ListType<T>> call)
        {
            ListType<T> result = Call(call);
            if (!string.IsNullOrEmpty(result.ErrorMessage))
            {
                throw new Exception(result.ErrorMessage);
            }
            return result.ListResult;
        }

        public ApplicationSettingsDto GetApplicationSettings()
        {
            // These operations have no ResultType to inspect, so only transport or service faults
            // raised by WCF can fail them.
            return Call(client => client.GetApplicationSettings());
        }

        public string GetCurrentVersion()
        {
            return Call(client => client.GetCurrentVersion());
        }

        public string GetClientVersion()
        {
            return Call(client => client.GetClientVersion());
        }

        public string GetCustomerNo()
        {
            return Call(client => client.GetCustomerNo());
        }

        public string GetActiveProcessCompany(string company, AuthenticationType auth)
        {
            // Returns only the Objid of the checked answer; the rest of the ResultType is dropped.
            return Checked(client => client.GetActiveProcessCompany(company, auth)).Objid;
        }

        public string GetUnclosedBranch(string company, int year, int period, AuthenticationType auth)
        {
            return Checked(client => client.GetUnlosedBranch(company, year, period, auth)).Objid;
        }

        public UserType GetUserInfo(AuthenticationType auth)
        {
            // Unchecked: a refused login reaches the caller as a UserType with ErrorMessage set,
            // not as an exception, and DataServiceHelper.Login relies on that.
            return Call(client => client.GetUserInfo(auth));
        }

        public IEnumerable<AccountingPeriod> GetAccountingPeriods(string company, AuthenticationType auth)
        {
            return Items(client => client.GetAccountingPeriods(company, auth));
        }

        public AccountingPeriod GetActivePeriod(string company, AuthenticationType auth)
        {
            return Call(client => client.GetActivePeriod(company, auth));
        }

        public TredLedgerRequest GetLastRequest(string company, AuthenticationType auth)
        {
            return Call(client => client.GetLastRequest(company, auth));
        }

        public IEnumerable<TredLedgerFile> GetLedgerFiles(string company, int year, int period, AuthenticationType auth)
        {
            return Items(client => client.GetLedgerFiles(company, year, period, auth));
        }

        public IEnumerable<TredSchematronError> GetSchematronErrors(string company, int year, int period, AuthenticationType auth)
        {
            return Items(client => client.GetSchematronErrors(company, year, period, auth));
        }

        public IEnumerable<TredVoucherRow> GetVoucherRows(string company, int year, int period, string voucherType, string voucherNo, AuthenticationType auth)
        {
            return Items(client => client.GetVoucherRows(company, year, period, voucherType, voucherNo, auth));
        }

        /// <summary>
        /// The void wrappers discard the result, so returning normally means the service reported
        /// no ErrorMessage.
        /// </summary>
        public void CancelRequest(int requestId, AuthenticationType auth)
        {
            Checked(client => client.CancelRequest(requestId, auth));
        }

        public void ResumeRequest(int requestId, AuthenticationType auth)
        {
            Checked(client => client.ResumeRequest(requestId, auth));
        }

        public void UploadFile(string company, int year, int period, int partNo, string fileType, string folder, string filename, byte[] data, AuthenticationType auth)
        {
            // The data array is passed through as it is, so the whole file must fit in one
            // message.
            Checked(client => client.UploadFile(company, year, period, partNo, fileType, folder, filename, data, auth));
        }

        public void UploadStaticFile(string folder, string filename, byte[] data, AuthenticationType auth)
        {
            Checked(client => client.UploadStaticFile(folder, filename, data, auth));
        }

        public void UpdatePartWarants(string company, int year, int period, int partNo, string fileType, AuthenticationType auth)
        {
            Checked(client => client.UpdatePartWarants(company, year, period, partNo, fileType, auth));
        }

        public void CreateLedgerReport(string company, int year, int period, AuthenticationType auth)
        {
            Checked(client => client.CreateLedgerReport(company, year, period, auth));
        }

        public void UpdateVoucherInfo(TredVoucherRow voucherRow, AuthenticationType auth)
        {
            Checked(client => client.UpdateVoucherInfo(voucherRow, auth));
        }

        public IEnumerable<TredMatching> GetMatchingList(string company, AuthenticationType auth)
        {
            return Items(client => client.GetMatchingList(company, auth));
        }

        public TredCompanyInfo GetCompanyInfo(string company, AuthenticationType auth)
        {
            return Call(client => client.GetCompanyInfo(company, auth));
        }

        public IEnumerable<TredRequestLog> GetRequestLogs(int requestId, AuthenticationType auth)
        {
            return Items(client => client.GetRequestLogs(requestId, auth));
        }

        public IEnumerable<TredFaultReport> GetFaultReports(string company, int year, int period, AuthenticationType auth)
        {
            return Items(client => client.GetFaultReports(company, year, period, auth));
        }

        public void UpsertSetting(string paramName, string paramValue, AuthenticationType auth)
        {
            Checked(client => client.UpsertSetting(paramName, paramValue, auth));
        }

        public void NewMatching(TredMatching newObj, AuthenticationType auth)
        {
            Checked(client => client.NewMatching(newObj, auth));
        }

        public void ModifyMatching(TredMatching modifyObj, AuthenticationType auth)
        {
            Checked(client => client.ModifyMatching(modifyObj, auth));
        }

        public void RemoveMatching(TredMatching removeObj, AuthenticationType auth)
        {
            Checked(client => client.RemoveMatching(removeObj, auth));
        }

        public DateTime GetTime()
        {
            return Call(client => client.GetTime());
        }

        public void NewRequest(string company, int accountingYear, int accountingPeriod, int maxPartSize, bool fixVouchers, bool skipFaultReport, bool useTimestamp, string endDate, AuthenticationType auth)
        {
            // Each option is passed through positionally in the same order as the contract's
            // signature, so changing one side without the other would silently swap arguments of
            // the same type.
            Checked(client => client.NewRequest(company, accountingYear, accountingPeriod, maxPartSize, fixVouchers, skipFaultReport, useTimestamp, endDate, auth));
        }

        public Tuple<string, string> NewAccountantInfo(TredAccountantInfo obj, AuthenticationType auth)
        {
            ResultType result = Checked(client => client.NewAccountantInfo(obj, auth));
            // Item1 holds the record's Objid and Item2 its Objversion, as the service returned
            // them after the insert.
            return Tuple.Create(result.Objid, result.Objversion);
        }

        public Tuple<string, string> ModifyAccountantInfo(TredAccountantInfo obj, AuthenticationType auth)
        {
            ResultType result = Checked(client => client.ModifyAccountantInfo(obj, auth));
            return Tuple.Create(result.Objid, result.Objversion);
        }

        public void RemoveAccountantInfo(TredAccountantInfo obj, AuthenticationType auth)
        {
            Checked(client => client.RemoveAccountantInfo(obj, auth));
        }

        public IEnumerable<TredAccountantInfo> GetAccountantList(string company, AuthenticationType auth)
        {
            return Items(client => client.GetAccountantList(company, auth));
        }

        public IEnumerable<AccountingPeriod> GetAllPeriods(string company, AuthenticationType auth)
        {
            return Items(client => client.GetAllPeriods(company, auth));
        }

        public bool IsAnyPartExists(string company, AuthenticationType auth)
        {
            // The static string.Equals tolerates null and ignores letter case. For example, "True"
            // or "true" gives true, while "False", "1" or a null Objid gives false.
            return string.Equals(Checked(client => client.IsAnyPartExists(company, auth)).Objid, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        public Tuple<string, string> ModifyCompanyInfo(TredCompanyInfo obj, AuthenticationType auth)
        {
            ResultType result = Checked(client => client.ModifyCompanyInfo(obj, auth));
            // The same id/version pair as in the accountant methods, taken from the checked
            // answer.
            return Tuple.Create(result.Objid, result.Objversion);
        }

        public void NewCompanyInfo(TredCompanyInfo obj, AuthenticationType auth)
        {
            // Unlike ModifyCompanyInfo, this method discards the id and version of the new record.
            Checked(client => client.NewCompanyInfo(obj, auth));
        }
    }
}
