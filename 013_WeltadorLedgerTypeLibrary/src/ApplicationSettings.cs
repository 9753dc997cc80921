namespace Weltador.Ledger.TypeLibrary
{ 
    //Required information for Ledger application on server from file named ApplicationSettings.xml. These configurations are special for each customer.
    //You access customer no from attribute of root element.
    public class ApplicationSettings
    {
        //This is customer no of the installation.
        public string CustomerNo { get; set; }

        /// <summary>
        /// Server integration type which can be "database" or "webService" 
        /// </summary>
        public IntegrationTypeEnum IntegrationType { get; set; }

        /// <summary>
        /// Default account that used in case of not logging into an account in Ledger system.
        /// </summary>
        public AuthenticationType DefaultCredentials { get; set; }

        /// <summary>
        /// Information of Security database that Ledger uses. Only required if IntegrationType is "database"
        /// </summary>
        public DatabaseInfo Database { get; set; }

        /// <summary>
        /// Information of LDAP Server that Ledger uses. Only required if IntegrationType is "database"
        /// </summary>
        public LdapInfo Ldap { get; set; }

        /// <summary>
        /// Information of DataProvider Web Services that Ledger uses. Only required if IntegrationType is "webService"
        /// </summary>
        public ServiceInfo Service { get; set; }

        /// <summary>
        /// 5 character language code
        /// </summary>
        public string DefaultLanguage { get; set; }
    }

    /// <summary>
    /// This is the settings subset sent back as a result. It carries the integration and
    /// authentication types so that callers can decide how to log in.
    /// </summary>
    public class ApplicationSettingsDto : ResultType
    {
        public IntegrationTypeEnum IntegrationType { get; set; }
        public ServiceAuthenticationTypeEnum ServiceAuthenticationType { get; set; }
        public OpenIdInfo OpenIdInformations { get; set; }
        /// <summary>
        /// OpenID applies only when both conditions hold. A web service integration with any other
        /// authentication type reports false here.
        /// </summary>
        public bool IsOpenIdEnabled
        {
            get
            {
                return IntegrationType == IntegrationTypeEnum.WebService && ServiceAuthenticationType == ServiceAuthenticationTypeEnum.OpenID;
            }
        }
    }
}
