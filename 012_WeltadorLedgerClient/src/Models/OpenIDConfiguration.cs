namespace Weltador.Ledger.Client.Models
{
    /// <summary>
    /// The endpoints an OpenID provider publishes in its discovery document.
    /// </summary>
    public class OpenIDConfiguration
    {
        public string AuthorizationEndpoint { get; set; }
        public string TokenEndpoint { get; set; }
        public string EndSessionEndpoint { get; set; }
        public string UserinfoEndpoint { get; set; }
        public string CheckSessionIframe { get; set; }
    }
}
