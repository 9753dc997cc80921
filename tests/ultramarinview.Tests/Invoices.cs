/*
 * Builds the invoice files the FileManager tests open: a UBL invoice, a UBL credit note, a CII
 * invoice with a chosen customization id and optional references, and a minimal PDF carrying
 * embedded files. Folder writes any set of byte arrays into a fresh temporary folder, Bytes
 * encodes text as UTF-8, and Pdf assembles its objects, cross-reference table and trailer by hand
 * so that its byte offsets match exactly.
 */
using System;
using System.IO;
using System.Text;

namespace ultramarinview.Tests
{
    /// <summary>The invoices the tests open: UBL invoice and credit note, CII, and a PDF that embeds a CII invoice.</summary>
    static class Invoices
    {
        /// <summary>
        /// Namespace declarations shared by the invoice and the credit note for their cac and cbc
        /// prefixes.
        /// </summary>
        const string Ubl = "xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\" xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\"";

        /// <summary>
        /// Carries the values the tests look for: the id, supplier name, line item, payment
        /// account, amount, payment terms and an embedded scan.pdf attachment.
        /// </summary>
        public static string UblInvoice =>
            "<Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\" " + Ubl + ">"
            + "<cbc:CustomizationID>urn:cen.eu:en16931:2017#compliant#urn:xeinkauf.de:kosit:xrechnung_3.0</cbc:CustomizationID>"
            + "<cbc:ID>R-001</cbc:ID><cbc:IssueDate>2026-01-15</cbc:IssueDate><cbc:DueDate>2026-02-15</cbc:DueDate><cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>"
            + "<cbc:Note>Danke</cbc:Note><cbc:DocumentCurrencyCode>EUR</cbc:DocumentCurrencyCode>"
            + "<cac:AdditionalDocumentReference><cbc:ID>A1</cbc:ID><cac:Attachment><cbc:EmbeddedDocumentBinaryObject mimeCode=\"application/pdf\" filename=\"scan.pdf\">AAAA</cbc:EmbeddedDocumentBinaryObject></cac:Attachment></cac:AdditionalDocumentReference>"
            + "<cac:AccountingSupplierParty><cac:Party><cac:PartyLegalEntity><cbc:RegistrationName>Lieferant GmbH</cbc:RegistrationName></cac:PartyLegalEntity></cac:Party></cac:AccountingSupplierParty>"
            + "<cac:AccountingCustomerParty><cac:Party><cac:PartyLegalEntity><cbc:RegistrationName>Kunde AG</cbc:RegistrationName></cac:PartyLegalEntity></cac:Party></cac:AccountingCustomerParty>"
            + "<cac:PaymentMeans><cbc:PaymentMeansCode>58</cbc:PaymentMeansCode><cbc:PaymentID>R-001</cbc:PaymentID><cac:PayeeFinancialAccount><cbc:ID>DE02120300000000202051</cbc:ID><cbc:Name>Lieferant GmbH</cbc:Name></cac:PayeeFinancialAccount></cac:PaymentMeans>"
            + "<cac:PaymentTerms><cbc:Note>30 Tage netto</cbc:Note></cac:PaymentTerms>"
            + "<cac:LegalMonetaryTotal><cbc:TaxInclusiveAmount currencyID=\"EUR\">119.00</cbc:TaxInclusiveAmount><cbc:PayableAmount currencyID=\"EUR\">119.00</cbc:PayableAmount></cac:LegalMonetaryTotal>"
            + "<cac:InvoiceLine><cbc:ID>1</cbc:ID><cbc:InvoicedQuantity unitCode=\"H87\">2</cbc:InvoicedQuantity><cbc:LineExtensionAmount currencyID=\"EUR\">100.00</cbc:LineExtensionAmount><cac:Item><cbc:Name>Schrauben</cbc:Name></cac:Item></cac:InvoiceLine>"
            + "</Invoice>";

        /// <summary>
        /// A credit note with a negative payable amount and a root element of its own, shown by its
        /// id.
        /// </summary>
        public static string UblCreditNote =>
            "<CreditNote xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2\" " + Ubl + ">"
            + "<cbc:CustomizationID>urn:cen.eu:en16931:2017#compliant#urn:xeinkauf.de:kosit:xrechnung_3.0</cbc:CustomizationID>"
            + "<cbc:ID>G-007</cbc:ID><cbc:IssueDate>2026-01-20</cbc:IssueDate><cbc:CreditNoteTypeCode>381</cbc:CreditNoteTypeCode><cbc:DocumentCurrencyCode>EUR</cbc:DocumentCurrencyCode>"
            + "<cac:AccountingSupplierParty><cac:Party><cac:PartyLegalEntity><cbc:RegistrationName>Lieferant GmbH</cbc:RegistrationName></cac:PartyLegalEntity></cac:Party></cac:AccountingSupplierParty>"
            + "<cac:LegalMonetaryTotal><cbc:PayableAmount currencyID=\"EUR\">-20.00</cbc:PayableAmount></cac:LegalMonetaryTotal>"
            + "<cac:CreditNoteLine><cbc:ID>1</cbc:ID><cbc:CreditedQuantity unitCode=\"H87\">1</cbc:CreditedQuantity><cbc:LineExtensionAmount currencyID=\"EUR\">-20.00</cbc:LineExtensionAmount><cac:Item><cbc:Name>Gutschrift</cbc:Name></cac:Item></cac:CreditNoteLine>"
            + "</CreditNote>";

        /// <summary>
        /// The customization id sets the page's label, and the references text goes inside the
        /// header trade agreement, between seller and buyer; the empty default adds none.
        /// </summary>
        public static string Cii(string customization, string references = "") =>
            "<rsm:CrossIndustryInvoice xmlns:rsm=\"urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100\" xmlns:ram=\"urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100\" xmlns:udt=\"urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100\">"
            + "<rsm:ExchangedDocumentContext><ram:GuidelineSpecifiedDocumentContextParameter><ram:ID>" + customization + "</ram:ID></ram:GuidelineSpecifiedDocumentContextParameter></rsm:ExchangedDocumentContext>"
            + "<rsm:ExchangedDocument><ram:ID>C-100</ram:ID><ram:TypeCode>380</ram:TypeCode><ram:IssueDateTime><udt:DateTimeString format=\"102\">20260110</udt:DateTimeString></ram:IssueDateTime></rsm:ExchangedDocument>"
            + "<rsm:SupplyChainTradeTransaction>"
            + "<ram:IncludedSupplyChainTradeLineItem><ram:AssociatedDocumentLineDocument><ram:LineID>1</ram:LineID></ram:AssociatedDocumentLineDocument><ram:SpecifiedTradeProduct><ram:Name>Beratung</ram:Name></ram:SpecifiedTradeProduct><ram:SpecifiedLineTradeSettlement><ram:SpecifiedTradeSettlementLineMonetarySummation><ram:LineTotalAmount>500.00</ram:LineTotalAmount></ram:SpecifiedTradeSettlementLineMonetarySummation></ram:SpecifiedLineTradeSettlement></ram:IncludedSupplyChainTradeLineItem>"
            + "<ram:ApplicableHeaderTradeAgreement><ram:SellerTradeParty><ram:Name>Berater KG</ram:Name></ram:SellerTradeParty>" + references + "<ram:BuyerTradeParty><ram:Name>Amt</ram:Name></ram:BuyerTradeParty></ram:ApplicableHeaderTradeAgreement>"
            + "<ram:ApplicableHeaderTradeSettlement><ram:PaymentReference>C-100</ram:PaymentReference><ram:InvoiceCurrencyCode>EUR</ram:InvoiceCurrencyCode>"
            + "<ram:SpecifiedTradeSettlementPaymentMeans><ram:TypeCode>58</ram:TypeCode><ram:PayeePartyCreditorFinancialAccount><ram:IBANID>DE75512108001245126199</ram:IBANID><ram:AccountName>Berater KG</ram:AccountName></ram:PayeePartyCreditorFinancialAccount></ram:SpecifiedTradeSettlementPaymentMeans>"
            + "<ram:SpecifiedTradeSettlementHeaderMonetarySummation><ram:GrandTotalAmount>595.00</ram:GrandTotalAmount><ram:DuePayableAmount>595.00</ram:DuePayableAmount></ram:SpecifiedTradeSettlementHeaderMonetarySummation>"
            + "</ram:ApplicableHeaderTradeSettlement></rsm:SupplyChainTradeTransaction></rsm:CrossIndustryInvoice>";

        /// <summary>A one-page PDF 1.7 whose EmbeddedFiles name tree holds the given files.</summary>
        public static byte[] Pdf(params (string name, string content)[] files)
        {
            // List index i becomes object number i + 1: catalog 1, page tree 2, page 3, and slot 3
            // holds the name tree that is filled in once all names are known.
            var objects = new System.Collections.Generic.List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R /Names << /EmbeddedFiles 4 0 R >> >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >>",
                null
            };
            var names = new StringBuilder("<< /Names [");
            foreach (var (name, content) in files)
            {
                // Each file adds a Filespec at object number Count + 1, whose EF entry points to
                // Count + 2, the stream added right after it. For the first file Count is 4, so
                // the Filespec is object 5 and its stream object 6.
                objects.Add("<< /Type /Filespec /F (" + name + ") /UF (" + name + ") /EF << /F " + (objects.Count + 2) + " 0 R >> >>");
                // After the Filespec was added Count equals its object number, so the name tree
                // entry points to it.
                names.Append(" (" + name + ") " + objects.Count + " 0 R");
                // Length counts UTF-8 bytes, not characters, so content with a byte order mark or
                // other non-ASCII text keeps a correct stream length.
                objects.Add("<< /Type /EmbeddedFile /Length " + Encoding.UTF8.GetByteCount(content) + " >>\nstream\n" + content + "\nendstream");
            }
            // The name tree replaces the null placeholder as object 4, which the catalog's
            // EmbeddedFiles entry refers to.
            objects[3] = names + " ] >>";
            var pdf = new StringBuilder("%PDF-1.7\n");
            var offsets = new System.Collections.Generic.List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                // Every offset is the byte count of all text before the object's header, which is
                // what the cross-reference table records.
                offsets.Add(Encoding.UTF8.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            // startxref needs the byte offset at which the table begins.
            int xref = Encoding.UTF8.GetByteCount(pdf.ToString());
            // The table covers object 0 to the last object, with entry 0 as the free head with
            // generation 65535.
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            // Each in-use entry is a ten-digit offset, generation 00000 and "n", padded with " \n"
            // to the 20 bytes an entry takes.
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            // Size counts entry 0 as well, and Root names the catalog, object 1.
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.UTF8.GetBytes(pdf.ToString());
        }

        /// <summary>A new folder holding the named files.</summary>
        public static string Folder(params (string name, byte[] content)[] files)
        {
            // The "N" format gives 32 hex digits without hyphens, so every call gets a new folder.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var (name, content) in files) File.WriteAllBytes(Path.Combine(folder, name), content);
            return folder;
        }

        public static byte[] Bytes(string text) => Encoding.UTF8.GetBytes(text);
    }
}
