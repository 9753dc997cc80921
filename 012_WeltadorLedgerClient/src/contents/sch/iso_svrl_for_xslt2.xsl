<?xml version="1.0" encoding="utf-8"?>
<!-- Compiles a Schematron schema into an XSLT 1.0 stylesheet that reports on a document in SVRL:
     each pattern's rules fire on the nodes their context matches (the first matching rule of a
     pattern wins), and each assert whose test fails gives a failed-assert with its text, where
     value-of elements give values of the node. The schema's namespace declarations (its sch:ns
     prefixes) are those of the generated stylesheet. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:axsl="http://www.w3.org/1999/XSL/TransformAlias"
                xmlns:sch="http://purl.oclc.org/dsdl/schematron"
                xmlns:svrl="http://purl.oclc.org/dsdl/svrl"
                exclude-result-prefixes="sch">
  <xsl:namespace-alias stylesheet-prefix="axsl" result-prefix="xsl" />
  <xsl:output method="xml" indent="yes" />

  <xsl:template match="/sch:schema">
    <axsl:stylesheet>
      <xsl:copy-of select="namespace::*" />
      <xsl:attribute name="version">1.0</xsl:attribute>
      <axsl:template match="/">
        <svrl:schematron-output title="{sch:title}">
          <xsl:for-each select="sch:pattern">
            <svrl:active-pattern id="{@id}" />
            <axsl:apply-templates select="/" mode="P{position()}" />
          </xsl:for-each>
        </svrl:schematron-output>
      </axsl:template>
      <xsl:apply-templates select="sch:pattern" />
    </axsl:stylesheet>
  </xsl:template>

  <xsl:template match="sch:pattern">
    <xsl:variable name="mode" select="concat('P', position())" />
    <xsl:for-each select="sch:rule">
      <axsl:template match="{@context}" mode="{$mode}" priority="{last() - position() + 1}">
        <svrl:fired-rule context="{@context}" />
        <xsl:apply-templates select="sch:assert" />
        <axsl:apply-templates select="*" mode="{$mode}" />
      </axsl:template>
    </xsl:for-each>
    <axsl:template match="*" mode="{$mode}">
      <axsl:apply-templates select="*" mode="{$mode}" />
    </axsl:template>
  </xsl:template>

  <xsl:template match="sch:assert">
    <axsl:if test="not({@test})">
      <svrl:failed-assert test="{@test}">
        <svrl:text><xsl:apply-templates mode="text" /></svrl:text>
      </svrl:failed-assert>
    </axsl:if>
  </xsl:template>

  <xsl:template match="sch:value-of" mode="text">
    <axsl:value-of select="{@select}" />
  </xsl:template>

  <xsl:template match="text()" mode="text">
    <axsl:text><xsl:value-of select="." /></axsl:text>
  </xsl:template>
</xsl:stylesheet>
