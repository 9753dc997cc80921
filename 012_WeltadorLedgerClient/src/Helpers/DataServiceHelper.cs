using Weltador.Ledger.Client.Enumarations;
using Weltador.Ledger.TypeLibrary;

namespace Weltador.Ledger.Client.Helpers
{
    public static class DataServiceHelper
    {
        /// <summary>
        /// Asks the ledger service for the user with these credentials (or the single sign-on
        /// token) in the chosen language. The user comes back with its Authentication set; a
        /// refused login comes back with ErrorMessage set.
        /// </summary>
        public static UserType Login(string username, string password, string token, Language language)
        {
            var authentication = new AuthenticationType
            {
                Username = username,
                Password = password,
                Token = token,
                Lang = language == Language.en ? "en-US" : "tr-TR"
            };
            App.DataService.SetAuthentication(authentication);
            UserType user = App.DataService.GetUserInfo();
            user.Authentication = authentication;
            return user;
        }
    }
}
