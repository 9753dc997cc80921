/*
 * Holds connection settings for a database: host, port, service name, pooling flag,
 * connection-string template, owner, authentication mode and web-user flag. ApplicationSettings
 * keeps one instance in its Database property.
 */
namespace Weltador.Ledger.TypeLibrary
{
    //With DatabaseInfo object you collect database connection information.
    public class DatabaseInfo
    {
        public string DataSource { get; set; }

        public int Port { get; set; }

        public string ServiceName { get; set; }

        public bool Pooling { get; set; }

        public string ConnectionStringTemplate { get; set; }

        public string ApplicationOwner { get; set; }

        public AuthenticationModeEnum AuthenticationMode { get; set; }

        public bool WebUser { get; set; }
    }
}
