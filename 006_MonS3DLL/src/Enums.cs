namespace MonS3DLL
{
    /// <summary>Results of the data-box calls; MainClass sends them to the host as a byte.</summary>
    public enum DatoveSchrankyResult
    {
        OK = 0,
        AccessDenied = 1,
        WebServiceError = 2,
        BadLogin = 3,
        NotFound = 4,
        FileError = 5
    }

    /// <summary>Result of a certificate check; sent to the host as a byte.</summary>
    public enum CertClassValidateResult
    {
        OK = 0,
        NotFound = 1,
        TooSoon = 2,
        Expired = 3,
        OtherError = 4
    }

    /// <summary>State of a DZDPN poll; sent to the host as a byte.</summary>
    public enum CsszVrepPoolResult
    {
        Error = 0,
        Wait = 1,
        Result = 2
    }

    /// <summary>Country of a VAT number checked through CSW; the host sends it as a byte.</summary>
    public enum CWVatPayerClientCountry
    {
        CZ = 0,
        SK = 1
    }

    /// <summary>VAT status of a payer, as CSW reports it; sent to the host as a byte.</summary>
    public enum CWVatPayerClientStatus
    {
        Unknown = 0,
        Payer = 1,
        NotPayer = 2,
        Unreliable = 3
    }
}
