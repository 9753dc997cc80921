namespace Weltador.Ledger.TypeLibrary
{
    //With ServiceInfo object you collect data provider web service information.
    public class ServiceInfo
    {
        /// <summary>
        /// The data provider base address and the way the client authenticates to it.
        /// </summary>
        public string BaseUrl { get; set; }

        public ServiceAuthenticationTypeEnum ServiceAuthenticationType { get; set; }

        public OpenIdInfo OpenIdInformations { get; set; }
    }
}
