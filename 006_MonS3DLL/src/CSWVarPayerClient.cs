/*
 * Plain data holders with public fields and no behaviour: an access-token record, a bank-account
 * record, a payer record, search hits keyed by IC, and a company-info record. A payer keeps its
 * bank accounts in a BankList. Each list type derives from List<T> without adding members, so it
 * works only as a named collection type.
 */
using System;
using System.Collections.Generic;

namespace MonS3DLL
{
    public class CSWVatPayerToken
    {
        public string URL;
        public string ID;
        public string Secret;
        public string Scope;
        public int Timeout;
        public string Access;
        public int Expire;
        public string Type;
        public DateTime ValidTo;
    }

    public class CSWVatPayerClientBank
    {
        public DateTime DateOfPublication;
        public string Number;
        public string Code;
        public string Prefix;
        public string IBAN;
        public string SWIFT;
    }

    /// <summary>
    /// Adds nothing to List&lt;T&gt;; the payer's BankList field uses this type.
    /// </summary>
    public class CSWVatPayerClientBankList : List<CSWVatPayerClientBank>
    {

    }

    public class CSWVatPayerClientPayer
    {
        public DateTime Date;
        public CWVatPayerClientCountry Country;
        public string DIC;
        public DateTime RealDate;
        public CWVatPayerClientStatus Status;
        public DateTime StatusFrom;
        public CWVatPayerClientStatus ActualStatus;
        public DateTime ActualStatusFrom;
        public CWVatPayerClientStatus FirstVatStatus;
        public CSWVatPayerClientBankList BankList;
    }

    public class CSWVatPayerClientPayerList : List<CSWVatPayerClientPayer>
    {

    }

    public class CSWVarPayerSearchIC
    {
        public string Country;
        public string IC;
        public string Company;
    }

    public class CSWVarPayerSearchICList : List<CSWVarPayerSearchIC>
    {

    }

    /// <summary>
    /// Fields are independent of each other; nothing here keeps PlatceDPH and PlatceStatus
    /// consistent.
    /// </summary>
    public class CSWVarPayerICInfo
    {
        public string IC;

        public string CompanyName;
        public string Country;
        public string City;
        public string CityPart;
        public string MunicipalityPart;
        public string Street;
        public string HouseNumber;
        public string PostalCode;
        public string DIC;
        public string DICSK;

        public bool PlatceDPH;
        public CWVatPayerClientStatus PlatceStatus;
    }
}
