using System;
using System.Linq;
using MonS3DLL.VIESVatPayerService;
using System.ServiceModel;
#pragma warning disable IDE1006 // Naming Styles

namespace MonS3DLL
{
    class VIESVatPayerClass
    {
        /// <summary>
        /// The numeric values are sent to the host as a byte and must stay stable.
        /// </summary>
        public enum VatPayerResult
        {
            Valid = 1,
            InValid = 2,
            NoEU = 3,
            INVALID_REQUESTER_INFO = 4
        }

        public static VatPayerResult CheckVatPayer(string CountryCode, string vatNumber,
            string requesterCountryCode, string requesterVatNumber, int Timeout,
            out string requestIdentifier)
        {
            requestIdentifier = "";
            bool valid;
            string traderName = "";
            string traderCompanyType = "";
            string traderStreet = "";
            string traderPostcode = "";
            string traderCity = "";
            string traderAddress;
            checkVatPortTypeClient checkVat = new checkVatPortTypeClient();
            // The timeout is in milliseconds; when it runs out the call throws, and that exception
            // is not a FaultException, so it goes up to CallFunction.
            checkVat.InnerChannel.OperationTimeout = TimeSpan.FromMilliseconds(Timeout);

            // Error text values from EU web page
            //INVALID_INPUT = The provided CountryCode is invalid or the VAT number is empty
            //SERVICE_UNAVAILABLE = The SOAP service is unavailable, try again later
            //MS_UNAVAILABLE = The Member State service is unavailable, try again later or with a more specific search
            //TIMEOUT = The Member State service could not be reached in time, try again later or with a more specific search
            //SERVER_BUSY = The service can’t process your request. Try again latter.
            //INVALID_REQUESTER_INFO = The format of the requester info is not valid

            // za timeout generuje exception
            matchCode traderNameMatch;
            matchCode traderCompanyTypeMatch;
            matchCode traderStreetMatch;
            matchCode traderPostcodeMatch;
            matchCode traderCityMatch;
            try
            {
                checkVat.checkVatApprox(
                    ref CountryCode,
                    ref vatNumber,
                    ref traderName,
                    ref traderCompanyType,
                    ref traderStreet,
                    ref traderPostcode,
                    ref traderCity,
                    requesterCountryCode,
                    requesterVatNumber,
                    out valid,
                    out traderAddress,
                    out traderNameMatch,
                    out traderCompanyTypeMatch,
                    out traderStreetMatch,
                    out traderPostcodeMatch,
                    out traderCityMatch,
                    out requestIdentifier);
                if (valid)
                {
                    return VatPayerResult.Valid;
                }
                else
                {
                    return VatPayerResult.InValid;
                }
            }

            catch (FaultException ex)
            {
                // Service faults carry a code as their message; it is compared upper-cased so
                // letter case does not matter.
                string text = ex.Message.ToUpper();
                if (text == "INVALID_INPUT")
                {
                    // An invalid country code or empty number is reported as a non-EU result
                    // rather than an error.
                    return VatPayerResult.NoEU;
                }
                if (text == "INVALID_REQUESTER_INFO")
                {
                    return VatPayerResult.INVALID_REQUESTER_INFO;
                }
                // Other fault codes, such as the service or a member state being unavailable, are
                // rethrown for CallFunction to report.
                throw;
            }
        }
    }
}
