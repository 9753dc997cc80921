<?xml version="1.0" encoding="UTF-8"?>
<!-- Second step: the intermediate XR document to the HTML page that the viewer shows. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:xr="urn:ce.eu:en16931:2017:xoev-de:kosit:standard:xrechnung-1">
  <xsl:output method="html" encoding="UTF-8"/>
  <xsl:param name="layout" select="'XRechnung'"/>
  <xsl:template match="/xr:invoice">
    <html>
      <head><title>Rechnung <xsl:value-of select="xr:Invoice_number"/></title></head>
      <body>
        <h1><xsl:value-of select="$layout"/>: Rechnung <xsl:value-of select="xr:Invoice_number"/></h1>
        <table>
          <tr><td>Rechnungsdatum</td><td><xsl:value-of select="xr:Invoice_issue_date"/></td></tr>
          <tr><td>Rechnungsart</td><td><xsl:value-of select="xr:Invoice_type_code"/></td></tr>
          <tr><td>Verkäufer</td><td><xsl:value-of select="xr:Seller_name"/></td></tr>
          <tr><td>Käufer</td><td><xsl:value-of select="xr:Buyer_name"/></td></tr>
          <tr><td>Gesamtbetrag</td><td><xsl:value-of select="concat(xr:Invoice_total_amount_with_VAT, ' ', xr:Invoice_currency_code)"/></td></tr>
          <tr><td>Fälliger Betrag</td><td><xsl:value-of select="concat(xr:Amount_due_for_payment, ' ', xr:Invoice_currency_code)"/></td></tr>
          <tr><td>Fälligkeit</td><td><xsl:value-of select="xr:Payment_due_date"/></td></tr>
          <xsl:for-each select="xr:PAYMENT_INSTRUCTIONS">
            <tr><td>IBAN</td><td><xsl:value-of select="xr:Payment_account_identifier"/> (<xsl:value-of select="xr:Payment_account_name"/>)</td></tr>
          </xsl:for-each>
          <xsl:for-each select="xr:Invoice_note"><tr><td>Bemerkung</td><td><xsl:value-of select="."/></td></tr></xsl:for-each>
        </table>
        <h2>Positionen</h2>
        <table>
          <xsl:for-each select="xr:INVOICE_LINE">
            <tr><td><xsl:value-of select="xr:Invoice_line_identifier"/></td><td><xsl:value-of select="xr:Item_name"/></td><td><xsl:value-of select="xr:Invoiced_quantity"/></td><td><xsl:value-of select="xr:Invoice_line_net_amount"/></td></tr>
          </xsl:for-each>
        </table>
        <xsl:if test="xr:ADDITIONAL_SUPPORTING_DOCUMENTS">
          <h2>Anhänge</h2>
          <xsl:for-each select="xr:ADDITIONAL_SUPPORTING_DOCUMENTS">
            <p>
              <xsl:choose>
                <xsl:when test="string(xr:External_document_location)"><a href="{xr:External_document_location}" target="_blank"><xsl:value-of select="xr:External_document_location"/></a></xsl:when>
                <xsl:when test="string(xr:Attached_document_filename)"><a href="file:///{xr:Attached_document_filename}" target="_blank"><xsl:value-of select="xr:Attached_document_filename"/></a></xsl:when>
                <xsl:otherwise><xsl:value-of select="xr:Supporting_document_reference"/></xsl:otherwise>
              </xsl:choose>
            </p>
          </xsl:for-each>
        </xsl:if>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
