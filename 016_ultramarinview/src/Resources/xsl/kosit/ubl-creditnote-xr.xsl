<?xml version="1.0" encoding="UTF-8"?>
<!-- First step for a UBL credit note: the invoice to the intermediate XR document (business terms named after EN 16931). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:ubl="urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2"
    xmlns:cac="urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"
    xmlns:cbc="urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"
    xmlns:xr="urn:ce.eu:en16931:2017:xoev-de:kosit:standard:xrechnung-1">
  <xsl:output method="xml" indent="yes"/>
  <xsl:template match="/ubl:CreditNote">
    <xr:invoice>
      <xsl:call-template name="ubl-document">
        <xsl:with-param name="type" select="cbc:CreditNoteTypeCode"/>
        <xsl:with-param name="lines" select="cac:CreditNoteLine"/>
      </xsl:call-template>
    </xr:invoice>
  </xsl:template>
  <xsl:template match="/*" priority="-1">
    <xsl:message terminate="yes">Not a UBL credit note</xsl:message>
  </xsl:template>

  <xsl:template name="ubl-document">
    <xsl:param name="type"/>
    <xsl:param name="lines"/>
    <xr:Invoice_number><xsl:value-of select="cbc:ID"/></xr:Invoice_number>
    <xr:Invoice_issue_date><xsl:value-of select="cbc:IssueDate"/></xr:Invoice_issue_date>
    <xr:Invoice_type_code><xsl:value-of select="$type"/></xr:Invoice_type_code>
    <xr:Invoice_currency_code><xsl:value-of select="cbc:DocumentCurrencyCode"/></xr:Invoice_currency_code>
    <xr:Buyer_reference><xsl:value-of select="cbc:BuyerReference"/></xr:Buyer_reference>
    <xsl:for-each select="cbc:Note"><xr:Invoice_note><xsl:value-of select="."/></xr:Invoice_note></xsl:for-each>
    <xr:Seller_name><xsl:value-of select="cac:AccountingSupplierParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName"/></xr:Seller_name>
    <xr:Buyer_name><xsl:value-of select="cac:AccountingCustomerParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName"/></xr:Buyer_name>
    <xsl:for-each select="cbc:DueDate"><xr:Payment_due_date><xsl:value-of select="."/></xr:Payment_due_date></xsl:for-each>
    <xsl:for-each select="cac:PaymentTerms/cbc:Note"><xr:Payment_terms><xsl:value-of select="."/></xr:Payment_terms></xsl:for-each>
    <xsl:for-each select="cac:PaymentMeans">
      <xr:PAYMENT_INSTRUCTIONS>
        <xr:Remittance_information><xsl:value-of select="cbc:PaymentID"/></xr:Remittance_information>
        <xr:Payment_account_identifier><xsl:value-of select="cac:PayeeFinancialAccount/cbc:ID"/></xr:Payment_account_identifier>
        <xr:Payment_account_name><xsl:value-of select="cac:PayeeFinancialAccount/cbc:Name"/></xr:Payment_account_name>
        <xr:Payment_service_provider_identifier><xsl:value-of select="cac:PayeeFinancialAccount/cac:FinancialInstitutionBranch/cbc:ID"/></xr:Payment_service_provider_identifier>
      </xr:PAYMENT_INSTRUCTIONS>
    </xsl:for-each>
    <xr:Invoice_total_amount_with_VAT><xsl:value-of select="cac:LegalMonetaryTotal/cbc:TaxInclusiveAmount"/></xr:Invoice_total_amount_with_VAT>
    <xr:Amount_due_for_payment><xsl:value-of select="cac:LegalMonetaryTotal/cbc:PayableAmount"/></xr:Amount_due_for_payment>
    <xsl:for-each select="$lines">
      <xr:INVOICE_LINE>
        <xr:Invoice_line_identifier><xsl:value-of select="cbc:ID"/></xr:Invoice_line_identifier>
        <xr:Item_name><xsl:value-of select="cac:Item/cbc:Name"/></xr:Item_name>
        <xr:Invoiced_quantity><xsl:value-of select="cbc:InvoicedQuantity|cbc:CreditedQuantity"/></xr:Invoiced_quantity>
        <xr:Invoice_line_net_amount><xsl:value-of select="cbc:LineExtensionAmount"/></xr:Invoice_line_net_amount>
      </xr:INVOICE_LINE>
    </xsl:for-each>
    <xsl:for-each select="cac:AdditionalDocumentReference">
      <xr:ADDITIONAL_SUPPORTING_DOCUMENTS>
        <xr:Supporting_document_reference><xsl:value-of select="cbc:ID"/></xr:Supporting_document_reference>
        <xr:Attached_document_filename><xsl:value-of select="cac:Attachment/cbc:EmbeddedDocumentBinaryObject/@filename"/></xr:Attached_document_filename>
        <xr:External_document_location><xsl:value-of select="cac:Attachment/cac:ExternalReference/cbc:URI"/></xr:External_document_location>
      </xr:ADDITIONAL_SUPPORTING_DOCUMENTS>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
