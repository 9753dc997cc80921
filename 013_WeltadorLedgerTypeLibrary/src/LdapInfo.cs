namespace Weltador.Ledger.TypeLibrary
{
    //With LdapInfo object you collect LDAP server information.
    public class LdapInfo
    {
        /// <summary>
        /// The certificate file is used together with the server when UseSSL is true.
        /// </summary>
        public bool UseSSL { get; set; }

        public string LdapServer { get; set; }

        public string LdapCertFile { get; set; }
    }
}
