/*
 * Pairs a company and voucher type with a document type code and two uBool flags. The same eight
 * lowercase codes are turned into Resources display text by DocumentTypeDisplay and
 * GetDocTypeName. GetDocType does the reverse lookup, from display text back to code. An unmatched
 * input gives an empty string in both directions.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public class TredMatching : ResultType
    {
        public string Company { get; set; }
        public string VoucherType { get; set; }
        public uString DocumentType { get; set; }
        public uBool IsMandatory { get; set; }
        public uBool SetVoucherNo { get; set; }

        public string DocumentTypeDisplay
        {
            get
            {
                // DocumentType itself must be set, because Value is read from it here. A null
                // Value matches no case and falls through to the empty string.
                switch (DocumentType.Value)
                {
                    case "check":
                        return Resources.Check;
                    case "invoice":
                        return Resources.Invoice;
                    case "order-customer":
                        return Resources.CustomerOrder;
                    case "order-vendor":
                        return Resources.VendorOrder; 
                    case "voucher":
                        return Resources.Voucher;
                    case "shipment":
                        // The shipment code is displayed through Resources.Freight, and GetDocType
                        // maps Freight back to shipment.
                        return Resources.Freight;
                    case "receipt":
                        return Resources.Receipt;
                    case "other":
                        return Resources.Other;
                }

                return "";
            }
        }

        /// <summary>
        /// Does the same mapping as DocumentTypeDisplay on a bare code. For example, order-vendor
        /// gives Resources.VendorOrder, while an unknown code or null gives an empty string.
        /// </summary>
        public static string GetDocTypeName(string docType)
        {
            switch (docType)
            {
                case "check":
                    return Resources.Check;
                case "invoice":
                    return Resources.Invoice;
                case "order-customer":
                    return Resources.CustomerOrder;
                case "order-vendor":
                    return Resources.VendorOrder;
                case "voucher":
                    return Resources.Voucher;
                case "shipment":
                    return Resources.Freight;
                case "receipt":
                    return Resources.Receipt;
                case "other":
                    return Resources.Other;
            }

            return "";
        }

        /// <summary>
        /// Compares with string ==, which is ordinal, so text that differs only in case does not
        /// match. The checks run in the order listed, so if two Resources texts were equal, the
        /// earlier code would be returned.
        /// </summary>
        public static string GetDocType(string docTypeName)
        {
            if (docTypeName == Resources.Check) return "check";
            if (docTypeName == Resources.Invoice) return "invoice";
            if (docTypeName == Resources.CustomerOrder) return "order-customer";
            if (docTypeName == Resources.VendorOrder) return "order-vendor";
            if (docTypeName == Resources.Voucher) return "voucher";
            if (docTypeName == Resources.Freight) return "shipment";
            if (docTypeName == Resources.Receipt) return "receipt";
            if (docTypeName == Resources.Other) return "other";

            return "";
        }

    }
}
