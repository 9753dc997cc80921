<?xml version="1.0" encoding="UTF-8"?>
<!-- First step for a CII invoice: the invoice to the intermediate XR document (business terms named after EN 16931). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:rsm="urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100"
    xmlns:ram="urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100"
    xmlns:udt="urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100"
    xmlns:xr="urn:ce.eu:en16931:2017:xoev-de:kosit:standard:xrechnung-1">
  <xsl:output method="xml" indent="yes"/>
  <xsl:template match="/rsm:CrossIndustryInvoice">
    <xsl:variable name="agreement" select="rsm:SupplyChainTradeTransaction/ram:ApplicableHeaderTradeAgreement"/>
    <xsl:variable name="settlement" select="rsm:SupplyChainTradeTransaction/ram:ApplicableHeaderTradeSettlement"/>
    <xr:invoice>
      <xr:Invoice_number><xsl:value-of select="rsm:ExchangedDocument/ram:ID"/></xr:Invoice_number>
      <xr:Invoice_issue_date><xsl:value-of select="rsm:ExchangedDocument/ram:IssueDateTime/udt:DateTimeString"/></xr:Invoice_issue_date>
      <xr:Invoice_type_code><xsl:value-of select="rsm:ExchangedDocument/ram:TypeCode"/></xr:Invoice_type_code>
      <xr:Invoice_currency_code><xsl:value-of select="$settlement/ram:InvoiceCurrencyCode"/></xr:Invoice_currency_code>
      <xr:Buyer_reference><xsl:value-of select="$agreement/ram:BuyerReference"/></xr:Buyer_reference>
      <xsl:for-each select="rsm:ExchangedDocument/ram:IncludedNote/ram:Content"><xr:Invoice_note><xsl:value-of select="."/></xr:Invoice_note></xsl:for-each>
      <xr:Seller_name><xsl:value-of select="$agreement/ram:SellerTradeParty/ram:Name"/></xr:Seller_name>
      <xr:Buyer_name><xsl:value-of select="$agreement/ram:BuyerTradeParty/ram:Name"/></xr:Buyer_name>
      <xsl:for-each select="$settlement/ram:SpecifiedTradePaymentTerms/ram:DueDateDateTime/udt:DateTimeString"><xr:Payment_due_date><xsl:value-of select="."/></xr:Payment_due_date></xsl:for-each>
      <xsl:for-each select="$settlement/ram:SpecifiedTradePaymentTerms/ram:Description"><xr:Payment_terms><xsl:value-of select="."/></xr:Payment_terms></xsl:for-each>
      <xsl:for-each select="$settlement/ram:SpecifiedTradeSettlementPaymentMeans">
        <xr:PAYMENT_INSTRUCTIONS>
          <xr:Remittance_information><xsl:value-of select="$settlement/ram:PaymentReference"/></xr:Remittance_information>
          <xr:Payment_account_identifier><xsl:value-of select="ram:PayeePartyCreditorFinancialAccount/ram:IBANID"/></xr:Payment_account_identifier>
          <xr:Payment_account_name><xsl:value-of select="ram:PayeePartyCreditorFinancialAccount/ram:AccountName"/></xr:Payment_account_name>
          <xr:Payment_service_provider_identifier><xsl:value-of select="ram:PayeeSpecifiedCreditorFinancialInstitution/ram:BICID"/></xr:Payment_service_provider_identifier>
        </xr:PAYMENT_INSTRUCTIONS>
      </xsl:for-each>
      <xr:Invoice_total_amount_with_VAT><xsl:value-of select="$settlement/ram:SpecifiedTradeSettlementHeaderMonetarySummation/ram:GrandTotalAmount"/></xr:Invoice_total_amount_with_VAT>
      <xr:Amount_due_for_payment><xsl:value-of select="$settlement/ram:SpecifiedTradeSettlementHeaderMonetarySummation/ram:DuePayableAmount"/></xr:Amount_due_for_payment>
      <xsl:for-each select="rsm:SupplyChainTradeTransaction/ram:IncludedSupplyChainTradeLineItem">
        <xr:INVOICE_LINE>
          <xr:Invoice_line_identifier><xsl:value-of select="ram:AssociatedDocumentLineDocument/ram:LineID"/></xr:Invoice_line_identifier>
          <xr:Item_name><xsl:value-of select="ram:SpecifiedTradeProduct/ram:Name"/></xr:Item_name>
          <xr:Invoiced_quantity><xsl:value-of select="ram:SpecifiedLineTradeDelivery/ram:BilledQuantity"/></xr:Invoiced_quantity>
          <xr:Invoice_line_net_amount><xsl:value-of select="ram:SpecifiedLineTradeSettlement/ram:SpecifiedTradeSettlementLineMonetarySummation/ram:LineTotalAmount"/></xr:Invoice_line_net_amount>
        </xr:INVOICE_LINE>
      </xsl:for-each>
      <xsl:for-each select="$agreement/ram:AdditionalReferencedDocument">
        <xr:ADDITIONAL_SUPPORTING_DOCUMENTS>
          <xr:Supporting_document_reference><xsl:value-of select="ram:IssuerAssignedID"/></xr:Supporting_document_reference>
          <xr:Attached_document_filename><xsl:value-of select="ram:AttachmentBinaryObject/@filename"/></xr:Attached_document_filename>
          <xr:External_document_location><xsl:value-of select="ram:URIID"/></xr:External_document_location>
        </xr:ADDITIONAL_SUPPORTING_DOCUMENTS>
      </xsl:for-each>
    </xr:invoice>
  </xsl:template>
  <xsl:template match="/*" priority="-1">
    <xsl:message terminate="yes">Not a CII invoice</xsl:message>
  </xsl:template>
</xsl:stylesheet>
