/*
 * Holds OpenID client settings. ServiceInfo and ApplicationSettingsDto each carry one, and the DTO
 * reports OpenID as enabled only for web-service integration.
 */
namespace Weltador.Ledger.TypeLibrary
{
    //With OpenIdInfo object you collect OpenID configuration.
    public class OpenIdInfo
    {
        public string ConfigurationUrl { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string ReturnUrl { get; set; }

        public bool DirectAccess { get; set; }
    }
}
