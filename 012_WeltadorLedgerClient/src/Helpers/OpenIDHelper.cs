/*
 * Discovers an OpenID provider's endpoints by downloading its configuration JSON during
 * construction, then builds authorization-request URLs and exchanges credentials for tokens. The
 * constructor calls GetOpenIdConfiguration, which fills _openIDConfiguration; GenerateUrl reads
 * that object and _openIdInfo. The three token methods take the token endpoint and client
 * credentials as arguments rather than reading stored state. Each posts a form-encoded body and
 * returns the access and refresh tokens as a pair.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Weltador.Ledger.TypeLibrary;
using Weltador.Ledger.Client.Models;
using Newtonsoft.Json.Linq;

namespace Weltador.Ledger.Client.Helpers
{
    public class OpenIDHelper
    {
        readonly OpenIdInfo _openIdInfo;
        /// <summary>
        /// Public and mutable; set only by GetOpenIdConfiguration, so it holds the endpoints
        /// discovered when the instance was built.
        /// </summary>
        public OpenIDConfiguration _openIDConfiguration;

        public OpenIDHelper(OpenIdInfo openIdInfo)
        {
            _openIdInfo = openIdInfo;
            // The download blocks the constructor. If the URL can't be reached or the body isn't
            // JSON, the exception escapes and no instance is created.
            GetOpenIdConfiguration();
        }

        private void SetSecurityProtocolBeforeConnection()
        {
            try
            {
                // This is a process-wide ServicePointManager setting, so it affects every later
                // connection in the process, not only this class. Any exception is swallowed and
                // the download proceeds with the protocols already configured.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            }
            catch (Exception)
            {
                // If PC is not support Tls 1.1 or 1.2, continue
            }
        }

        private void GetOpenIdConfiguration()
        {
            SetSecurityProtocolBeforeConnection();

            using (var webclient = new WebClient())
            {
                // The body is read as dynamic so its snake_case fields can be copied by name into
                // the configuration object.
                dynamic jsonResult = JObject.Parse(webclient.DownloadString(_openIdInfo.ConfigurationUrl));
                _openIDConfiguration = new OpenIDConfiguration
                {
                    AuthorizationEndpoint = jsonResult.authorization_endpoint,
                    TokenEndpoint = jsonResult.token_endpoint,
                    EndSessionEndpoint = jsonResult.end_session_endpoint,
                    UserinfoEndpoint = jsonResult.userinfo_endpoint,
                    CheckSessionIframe = jsonResult.check_session_iframe
                };
            }
        }

        public String GenerateUrl(String state)
        {
            var scope = "openid microprofile-jwt";
            var responseType = "code";

            // The query is joined by plain concatenation, so each value is inserted exactly as
            // given; with state "x1" the result contains
            // "&state=x1&response_type=code&redirect_uri=" followed by the return URL.
            return _openIDConfiguration.AuthorizationEndpoint + "?" +
                "scope=" + scope +
                "&client_id=" + _openIdInfo.ClientId +
                "&state=" + state +
                "&response_type=" + responseType +
                "&redirect_uri=" + _openIdInfo.ReturnUrl;
        }

        public Tuple<string, string> GetTokenByCode(string code, string clientId, string clientSecret,string returnUrl, string tokenEndpoint)
        {
            var access_token = "";
            var refresh_token = "";

            var content = new Dictionary<string, string>
            {
                { "grant_type", "authorization_code" },
                { "code", code },
                { "redirect_uri", returnUrl },
                { "client_id", clientId },
                { "client_secret", clientSecret }
            };

            using (var client = new HttpClient())
            {
                // Result blocks the calling thread until the response arrives. A non-success
                // status throws with only the status name, for example "BadRequest".
                var response = client.PostAsync(new Uri(tokenEndpoint), new FormUrlEncodedContent(content)).Result;
                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception(response.StatusCode.ToString());
                }
                dynamic jsonResult = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                // A missing token becomes an empty string, so callers see "" rather than null.
                access_token = jsonResult.access_token ?? "";
                refresh_token = jsonResult.refresh_token ?? "";
            }
            return new Tuple<string, string>(access_token, refresh_token);
        }

        /// <summary>
        /// Same exchange as GetTokenByCode, but the form sends grant_type client_credentials with
        /// only the client id and secret.
        /// </summary>
        public Tuple<string, string> GetTokenByClientId(string clientId, string clientSecret, string tokenEndpoint)
        {
            var access_token = "";
            var refresh_token = "";

            var content = new Dictionary<string, string>
            {
                { "grant_type", "client_credentials" },
                { "client_id", clientId },
                { "client_secret", clientSecret }
            };

            using (var client = new HttpClient())
            {
                var response = client.PostAsync(new Uri(tokenEndpoint), new FormUrlEncodedContent(content)).Result;
                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception(response.StatusCode.ToString());
                }
                dynamic jsonResult = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                access_token = jsonResult.access_token ?? "";
                refresh_token = jsonResult.refresh_token ?? "";
            }
            return new Tuple<string, string>(access_token, refresh_token);
        }

        public Tuple<string, string> GetTokenByPassword(string username,string password, string clientId, string clientSecret, string tokenEndpoint,out string errorDescription)
        {
            errorDescription = "";
            var access_token = "";
            var refresh_token = "";

            var content = new Dictionary<string, string>
            {
                { "grant_type", "password" },
                { "client_id", clientId },
                { "client_secret", clientSecret },
                { "username", username },
                { "password", password },
                { "scope", "openid microprofile-jwt" }
            };

            using (var client = new HttpClient())
            {
                var response = client.PostAsync(new Uri(tokenEndpoint), new FormUrlEncodedContent(content)).Result;
                // Unlike the other token methods, failure does not throw. The error body is parsed
                // for error_description, falling back to the status name, and an empty pair is
                // returned. If that error body isn't JSON, Parse throws.
                if (!response.IsSuccessStatusCode)
                {
                    dynamic jsonResult = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    errorDescription = jsonResult.error_description ?? response.StatusCode.ToString();
                    return new Tuple<string, string>("", "");
                }
                // The success path reads the tokens the same way as the other two methods.
                dynamic Result = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                access_token = Result.access_token ?? "";
                refresh_token = Result.refresh_token ?? "";
            }
            return new Tuple<string, string>(access_token, refresh_token);
        }
    }
}
