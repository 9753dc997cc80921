/*
 * Calls a JSON web service synchronously, blocking on each request's Result. CreateToken logs in
 * with a password-grant form post and stores the parsed token in the static Token field. The other
 * calls go through Send, which builds a new HttpClient for each request and falls back to the
 * stored token. Send reports the HTTP status through out parameters, and each caller turns a 200
 * into its own success value.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MonS3DLL
{
    /// <summary>
    /// Client of the CSW service (VAT payers and the ARES company register) at the address of the
    /// host's appSettings "CSWVatPayerURL". CreateToken logs in and keeps the token here, since
    /// FuncCSWAresToken sends nothing back; the other calls use the token the host passes, or the
    /// kept one when the host passes none.
    /// </summary>
    class CSWVatPayerUnit
    {
        /// <summary>
        /// Stays null until CreateToken succeeds. NewClient reads its Type as the authorization
        /// scheme, and Send reads its Access.
        /// </summary>
        public static CSWVatPayerToken Token;

        public static void CreateToken(string Client_Id, string Client_Secret, string Username, string Password, int Timeout)
        {
            // The token is built locally and assigned only at the end, so a failed login throws
            // and leaves any earlier token in place.
            CSWVatPayerToken NewToken = new CSWVatPayerToken { URL = ConfigurationManager.AppSettings["CSWVatPayerURL"], ID = Client_Id, Secret = Client_Secret, Timeout = Timeout };
            using (HttpClient Client = NewClient(Timeout, null))
            {
                HttpResponseMessage Response = Client.PostAsync(NewToken.URL + "/token", new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["grant_type"] = "password", ["client_id"] = Client_Id, ["client_secret"] = Client_Secret, ["username"] = Username, ["password"] = Password
                })).Result;
                string Text = Response.Content.ReadAsStringAsync().Result;
                // Login failure throws with the status and body, whereas the other calls report
                // failure through out parameters.
                if (!Response.IsSuccessStatusCode)
                    throw new Exception("CSW token: " + (int)Response.StatusCode + " " + Text);
                JObject Json = JObject.Parse(Text);
                NewToken.Access = (string)Json["access_token"];
                NewToken.Expire = (int)Json["expires_in"];
                NewToken.Type = (string)Json["token_type"];
                NewToken.Scope = (string)Json["scope"];
                // Computed from the local clock: an expires_in of 3600 gives one hour from now.
                NewToken.ValidTo = DateTime.Now.AddSeconds(NewToken.Expire);
            }
            Token = NewToken;
        }

        /// <summary>Fills each payer of the list in place; Status 0 is success, else the HTTP status with ErrorText.</summary>
        public static void CheckDICList(string AccessToken, CSWVatPayerClientPayerList List, int Timeout, out int Status, out string ErrorText)
        {
            // Builds one query object per payer, in list order.
            JArray Query = new JArray();
            foreach (CSWVatPayerClientPayer Payer in List)
                Query.Add(new JObject { ["Date"] = Payer.Date, ["Country"] = Payer.Country.ToString(), ["DIC"] = Payer.DIC });
            string Text = Send(AccessToken, Timeout, HttpMethod.Post, "/vatpayer", Query, out Status, out ErrorText);
            if (Status != 200) return;
            JArray Answer = JArray.Parse(Text);
            // Answers are matched to payers by position, so the i-th answer fills the i-th payer.
            for (int i = 0; i < List.Count; i++)
            {
                // Newtonsoft's PopulateObject appends into an existing list, so a fresh BankList
                // keeps accounts from an earlier check from piling up.
                List[i].BankList = new CSWVatPayerClientBankList();
                JsonConvert.PopulateObject(Answer[i].ToString(), List[i]);
            }
            // An HTTP 200 is reported as 0; any other status keeps its HTTP value.
            Status = 0;
        }

        /// <summary>Companies of ARES by IC or by name, at most MaxResults; false when the service refuses.</summary>
        public static bool SearchIC(string AccessToken, string IC, string CompanyName, int MaxResults, CSWVarPayerSearchICList Result, int Timeout)
        {
            int Status;
            string ErrorText;
            // A null IC or name is sent as an empty parameter, and both are URL-escaped.
            string Text = Send(AccessToken, Timeout, HttpMethod.Get, "/ares/search?ic=" + Uri.EscapeDataString(IC ?? "") + "&name=" + Uri.EscapeDataString(CompanyName ?? "") + "&max=" + MaxResults, null, out Status, out ErrorText);
            if (Status != 200) return false;
            // Results are appended to the caller's list, not replacing what it holds.
            Result.AddRange(JsonConvert.DeserializeObject<CSWVarPayerSearchICList>(Text));
            return true;
        }

        /// <summary>Fills ICInfo from ARES; Status 1 is success, else the HTTP status with ErrorText.</summary>
        public static void GetICInfo(string AccessToken, string Country, string IC, CSWVarPayerICInfo ICInfo, int Timeout, out int Status, out string ErrorText)
        {
            string Text = Send(AccessToken, Timeout, HttpMethod.Get, "/ares/" + Uri.EscapeDataString(Country) + "/" + Uri.EscapeDataString(IC), null, out Status, out ErrorText);
            if (Status != 200) return;
            JsonConvert.PopulateObject(Text, ICInfo);
            // An HTTP 200 is reported as 1 here, unlike CheckDICList.
            Status = 1;
        }

        private static HttpClient NewClient(int Timeout, string AccessToken)
        {
            // Timeout is in milliseconds: 30000 gives 30 seconds.
            HttpClient Client = new HttpClient { Timeout = TimeSpan.FromMilliseconds(Timeout) };
            if (AccessToken != null)
                Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Token?.Type ?? "Bearer", AccessToken);
            return Client;
        }

        private static string Send(string AccessToken, int Timeout, HttpMethod Method, string Path, JToken Body, out int Status, out string ErrorText)
        {
            // A null or empty token falls back to the stored one, or to "" when none exists.
            // Because "" is not null, NewClient still sets an Authorization header.
            if (string.IsNullOrEmpty(AccessToken))
                AccessToken = Token?.Access ?? "";
            using (HttpClient Client = NewClient(Timeout, AccessToken))
            {
                HttpRequestMessage Request = new HttpRequestMessage(Method, ConfigurationManager.AppSettings["CSWVatPayerURL"] + Path);
                if (Body != null)
                    Request.Content = new StringContent(Body.ToString(), System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage Response = Client.SendAsync(Request).Result;
                string Text = Response.Content.ReadAsStringAsync().Result;
                Status = (int)Response.StatusCode;
                // The body is returned whatever the status; ErrorText holds it only on failure.
                ErrorText = Response.IsSuccessStatusCode ? "" : Text;
                return Text;
            }
        }
    }
}
