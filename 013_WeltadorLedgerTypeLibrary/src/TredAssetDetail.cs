using System;

namespace Weltador.Ledger.TypeLibrary
{
    //With TredAssetDetail object you collect information.from sub entity TredAssetDetail.
    public class TredAssetDetail : ResultType
    {
        /// <summary>
        /// This is asset file part no in file lines.
        /// </summary>
        public int AssetPartNo { get; set; }

        /// <summary>
        /// This is line number for total lines count.
        /// </summary>
        public int LineNumberCounter { get; set; }

        /// <summary>
        /// This is line number for also fault list part.
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// This object is for identify account detail.
        /// </summary>
        public AccountDetails Account { get; set; }

        /// <summary>
        /// This is amount for this line.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// This is a comment for this line.
        /// </summary>
        public string DetailComment { get; set; }

        /// <summary>
        /// This is an exchange rate object for this line.
        /// </summary>
        public AmountDetails AmountDetails { get; set; }

        /// <summary>
        /// This is a meaurable detail object for this line if is it used.
        /// </summary>
        public MeasureDetails Measure { get; set; }

        /// <summary>
        /// This is a boolean for show exchange rate info or not.
        /// </summary>
        public bool ShowCurrencyInfo { get; set; }
    }

    /// <summary>
    /// This is an object for account information.
    /// </summary>
    public class AccountDetails
    {
        /// <summary>
        /// This is an id of main account.
        /// </summary>
        public string AccountMain { get; set; }

        /// <summary>
        /// This is a description of main account.
        /// </summary>
        public string AccountMainDesc { get; set; }

        /// <summary>
        /// This is a sub account id of main account.
        /// </summary>
        public string AccountSubId { get; set; }

        /// <summary>
        /// This is a sub account description of sub account.
        /// </summary>
        public string AccountSubDesc { get; set; }
    }

    /// <summary>
    /// This is an exchange rate object for this line.
    /// </summary>
    public class AmountDetails
    {
        /// <summary>
        /// This is a currenct code for this line.
        /// </summary>
        public string AmountCurrency { get; set; }

        /// <summary>
        /// This is an exchange rate date for this line.
        /// </summary>
        public DateTime? AmountOrgExcRateDate { get; set; }

        /// <summary>
        /// This is amount that shows as exchange rate with currency for this line.
        /// </summary>
        public decimal? AmountOrgAmount { get; set; }

        /// <summary>
        /// This is currency code for this exchange rate that shows as exchange rate with currency for this line.
        /// </summary>
        public string AmountOrgCurrency { get; set; }

        /// <summary>
        /// This is an exchange rate for this line.
        /// </summary>
        public decimal? AmountOrgExcRate { get; set; }

        /// <summary>
        /// This is an exchange rate source for this line.
        /// </summary>
        public string AmountOrgExcRateSource { get; set; }

        /// <summary>
        /// This is an exchange rate comment for this line.
        /// </summary>
        public string AmountOrgExcRateComm { get; set; }
    }

    /// <summary>
    /// This is a meaurable detail object for this line if is it used.
    /// </summary>
    public class MeasureDetails
    {
        /// <summary>
        /// This is a measurable id for this line.
        /// </summary>
        public string MeasurableId { get; set; }

        /// <summary>
        /// This is a measurable description for this line.
        /// </summary>
        public string MeasurableDescription { get; set; }

        /// <summary>
        /// This is a quantity description for this measurable amount.
        /// </summary>
        public decimal? MeasurableQuantity { get; set; }

        /// <summary>
        /// This is a unit of measure description for this measurable amount.
        /// </summary>
        public string MeasurableUnitOfMeasure { get; set; }
    }
}
