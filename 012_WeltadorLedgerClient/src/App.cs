using Weltador.Ledger.TypeLibrary;
using Weltador.Ledger.Client.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Globalization;

namespace Weltador.Ledger.Client
{
    public static class App
    {

        // Senaryoya baglanma bilgileri
        public static bool isLogin = false;
        public static string WeltadorCustomerNo = "";
        /// <summary>
        /// These paths are built once, from AppRoot, when the class is first used.
        /// </summary>
        public static string xsdFolder = AppRoot + "\\contents\\xsd";
        public static string contentFolder = AppRoot + "//Cert";
        public static string policy = AppRoot + "//contents//Cert//certval-policy.xml";
        public static string policyMaliMuhur = AppRoot + "//contents//Cert//certval-policy-malimuhur.xml";
        public static string xmlsignatureConfig = AppRoot + "//contents//Cert//xmlsignature-config.xml";
        public static string log4net = AppRoot + "//contents//Cert//log4net.xml";
        public static string fullLicense = AppRoot + "//contents//lisans.xml";
        public static string smartcardConfig = AppRoot + "//contents//smartcard-config.xml";

        public static string CardPin = "";
        public static string VoucherNo = "";
        public static string VoucherType = "";
        static List<AccountingPeriod> _accountingPeriodList = new List<AccountingPeriod>();
        public static string WebServiceAddress = "";
        public static string SavedUsername = "";
        public static string SavedLang = "";

        public static bool UseProxy = false;
        public static string ProxyUrl = "";
        public static string ProxyPort = "";
        public static bool UseAuthentication = false;
        public static string ProxyUser = "";
        public static string ProxyPass = "";

        public static bool retry = false;

         public static bool NoInternet = false;
        // E-Defter path;
        public static string eledgerRoot = "C:\\EDEFTER";

       
        /// <summary>
        /// Null when no user is authenticated.
        /// </summary>
        public static UserType CurrenctUser
        {
            get { return _user; }
        }
        public static TypeLibrary.TredLedgerRequest RequestInfo { get { return _requestInfo; } }
        public static List<AccountingPeriod> AccountingPeriodList { get { return _accountingPeriodList; } }
        public static AccountingPeriod ActivePeriod { get { return _activePeriod; } }
        public static AccountingPeriod SelectedPeriod { get { return _selectedPeriod; } }
        public static List<TredLedgerFile> CurrentLedgerFiles { get { return _ledgerFiles; } }
        public static TredLedgerFile CurrentLedgerFile { get { return _ledgerFile; } }
        public static bool IsOkPressed { get { return _isOkPressed; } }
        public static bool IsProcessing { get { return _isProcessing; } }
        /// <summary>
        /// Throws until InitializeDataService has run, so SetUser (with a company),
        /// SetSelectedPeriod, ClearUser and ClearSelectedPeriod all need the service initialized
        /// first.
        /// </summary>
        public static IDataService DataService {
            get {
                if (_dataService == null)
                    throw new Exception("The data service is not initialized yet!");

                return _dataService;
            }
        }
        public static string AppRoot
        {
            // The entry assembly's directory is recomputed on every read.
            get { return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location); }
        }
        public static CultureInfo tr
        {
            // A new tr-TR culture object is created on every read.
            get { return new CultureInfo("tr-TR"); }
        }
        #region Members

        // User login information. User object is null when not authenticated
        private static UserType _user;

        // Keeps refinements and settings from TRED to return to TRED with results
        private static TredLedgerRequest _requestInfo;

        // Ledger file request accounting period info
        private static AccountingPeriod _activePeriod;

        // User selected company/period
        private static TypeLibrary.AccountingPeriod _selectedPeriod;

        // Known Ledger Files
        private static List<TredLedgerFile> _ledgerFiles;

        // Current ledger file
        private static TredLedgerFile _ledgerFile;

        // Service providing web service operations
        private static IDataService _dataService;

        // Controls whether ok button is pressed or not in UI's. Used by controller to decide action.
        private static bool _isOkPressed = false;

        // Controls whether process is running or not. If so application will not be able to close.
        private static bool _isProcessing = false;

        #endregion

        #region Logged In user context

        public static void SetUser(TypeLibrary.UserType user)
        {
            _user = user;
            // A null user is accepted. The company is pushed to the service only when one is
            // selected and its code is non-empty; otherwise the service keeps its previous
            // company.
            if (_user != null && _user.SelectedCompany != null && !String.IsNullOrEmpty(_user.SelectedCompany.Company))
                DataService.SetSelectedCompany(_user.SelectedCompany.Company);
        }

        public static void SetRequestInfo(TredLedgerRequest requestInfo)
        {
            _requestInfo = requestInfo;
        }

        public static void SetAccountingPeriodList(List<AccountingPeriod> list)
        {
            _accountingPeriodList = list;
        }

        public static void SetActivePeriod(AccountingPeriod period)
        {
            _activePeriod = period;
        }


        public static void SetSelectedPeriod(AccountingPeriod period)
        {
            _selectedPeriod = period;
            // The period must not be null. Year and Period are converted to integers, for example
            // "2015" and "3" give 2015 and 3. The local field is assigned before the call, so it
            // is already changed if the conversion or the service call throws.
            DataService.SetSelectedPeriod(Convert.ToInt32(period.Year), Convert.ToInt32(period.Period));
        }


        /// <summary>
        /// Sets known ledger files
        /// </summary>
        public static void SetLedgerFiles(List<TypeLibrary.TredLedgerFile> ledgerFiles)
        {
            _ledgerFiles = ledgerFiles;
        }

        /// <summary>
        /// Sets current ledger file only
        /// </summary>
        public static void SetLedgerFile(TypeLibrary.TredLedgerFile ledgerFile)
        {
            _ledgerFile = ledgerFile;
        }

        /// <summary>
        /// Sets whether OK button of tred pressed or not
        /// </summary>
        public static void SetOkPressed(bool value)
        {
            _isOkPressed = value;
        }

        /// <summary>
        /// Stop processing - safe to close
        /// </summary>
        public static void StopProccessing()
        {
            // Clearing this allows the application to close again.
            _isProcessing = false;
        }

        /// <summary>
        /// Is currently proccessing? unsafe to close
        /// </summary>
        public static void StartProccessing()
        {
            // While this is set, the application must not be closed.
            _isProcessing = true;
        }

        /// <summary>
        /// Initializes the web service data service object with url and enables consumer to use web service operations
        /// </summary>
        public static void InitializeDataService(string webServiceBaseAddress, TypeLibrary.AuthenticationType auth = null)
        {
            // An explicitly passed auth wins. Otherwise the logged-in user's credentials are used,
            // so calling this after SetUser carries them into the new service.
            if (auth == null && _user != null && _user.Authentication != null)
                auth = _user.Authentication;

            // This replaces any earlier service instance. Company, period and authentication
            // pushed to the old instance are not copied over, so set them again after
            // reinitializing.
            _dataService = new Services.DataService(webServiceBaseAddress, auth);
        }

        #endregion





        #region Context cleaning

        /// <summary>
        /// Clears logged in user context
        /// </summary>
        public static void ClearUser()
        {
            // The user is nulled before the service calls. If the service is not initialized, the
            // exception comes after the user is already cleared.
            _user = null;
            App.DataService.SetSelectedCompany("");
            App.DataService.SetAuthentication(null);
            // The int.MinValue pair is the "no period selected" value sent to the service.
            // ClearSelectedPeriod uses the same pair.
            App.DataService.SetSelectedPeriod(int.MinValue, int.MinValue);
        }

        /// <summary>
        /// Clears last request information
        /// </summary>
        public static void ClearRequestInfo()
        {
            _requestInfo = null;
        }

        /// <summary>
        /// Clears accountingperiodlist
        /// </summary>
        public static void ClearAccountingPeriodList()
        {
            // Resets to an empty list rather than null, so callers can enumerate it without a null
            // check.
            _accountingPeriodList = new List<AccountingPeriod>();
        }
        /// <summary>
        /// Clears current/active period
        /// </summary>
        public static void ClearPeriod()
        {
            _activePeriod = null;
        }


        /// <summary>
        /// Clears selected period
        /// </summary>
        public static void ClearSelectedPeriod()
        {
            _selectedPeriod = null;
            // The local selection and the service's period are cleared together so they stay in
            // step.
            DataService.SetSelectedPeriod(int.MinValue, int.MinValue);
        }

        /// <summary>
        /// Clears known ledger files
        /// </summary>
        public static void ClearLedgerFiles()
        {
            // Resets to an empty list, while the field itself starts as null until SetLedgerFiles
            // or this method runs.
            _ledgerFiles = new List<TypeLibrary.TredLedgerFile>();
        }

        /// <summary>
        /// Clears current ledger file
        /// </summary>
        public static void ClearLedgerFile()
        {
            _ledgerFile = null;
        }

        #endregion
    }
}
