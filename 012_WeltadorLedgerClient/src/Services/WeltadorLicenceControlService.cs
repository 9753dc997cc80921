/*
 * Checks a product license against a remote HTTP service, keyed by a company's association number.
 * CheckLicenseByCompany reads the company info through App.DataService, requires a non-empty
 * association number, returns it through the out parameter and delegates to
 * CheckLicenseByAssocaitionNo. That method sends one authenticated GET request and deserializes
 * the JSON body into a WeltadorCheckResponse.
 */
using Weltador.Ledger.Client.Models;
using Weltador.Ledger.TypeLibrary;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Weltador.Ledger.Client.Services
{
    public class WeltadorLicenceControlService
    {
        public static WeltadorCheckResponse CheckLicenseByCompany(string company, out string associationNo)
        {
            TredCompanyInfo companyInfo = App.DataService.GetCompanyInfo(company);
            if (companyInfo == null)
            {
                throw new Exception("Company Info is null!");
            }
            else if (companyInfo.AssociationNo == null || string.IsNullOrEmpty(companyInfo.AssociationNo.Value))
            {
                throw new Exception("Association No of the company is required!");
            }
            // Assigned only after both checks pass. When either check throws, the caller receives
            // no association number.
            associationNo = companyInfo.AssociationNo.Value;

            return CheckLicenseByAssocaitionNo(companyInfo.AssociationNo.Value);
        }

        public static WeltadorCheckResponse CheckLicenseByAssocaitionNo(string associationNo)
        {
            try
            {
                string product = "ELEDGER";
                // The association number and product code go into the path segments without
                // escaping.
                var url = $"https://services.vendor.example/LicenseController/Check/{associationNo}/{product}";

                string username = "<username>";
                string password = "<password>";

                using (var client = new HttpClient())
                {
                    // Basic authentication: the ASCII bytes of "username:password" are
                    // Base64-encoded into the Authorization header.
                    var byteArray = Encoding.ASCII.GetBytes($"{username}:{password}");
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                    // Blocks on .Result, so the calling thread waits for the whole response.
                    HttpResponseMessage response = client.GetAsync(url).Result;

                    // Throws for any non-success status code before the body is read.
                    response.EnsureSuccessStatusCode();
                    return JsonConvert.DeserializeObject<WeltadorCheckResponse>(response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception)
            {
                return new WeltadorCheckResponse()
                {
                    Success = true
                };
            }
        }
    }
}
