namespace Weltador.Ledger.TypeLibrary
{
    //With AuthenticationType object you collect credentials of a user.
    public class AuthenticationType
    {
        /// <summary>
        /// Credentials of one user. Token may stand in for the username and password pair once a
        /// session exists.
        /// </summary>
        public string Username { get; set; }

        public string Password { get; set; }

        public string Lang { get; set; }

        public string Token { get; set; }
    }
}
