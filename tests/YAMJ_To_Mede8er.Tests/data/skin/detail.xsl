<?xml version="1.0" encoding="UTF-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <xsl:param name="skin.caption" select="'none'"/>
  <xsl:template match="/">
    <html><body><h1><xsl:value-of select="details/movie/title"/></h1><p><xsl:value-of select="details/movie/plot"/></p><p><xsl:value-of select="$skin.caption"/></p></body></html>
  </xsl:template>
</xsl:stylesheet>
