<?xml version="1.0" encoding="UTF-8"?>
<!-- An OAI-PMH response with metadataPrefix oai_dc to MARCXML, one record for each oai_dc:dc
     element: the OAI identifier to 001, title to 245, creator and contributor to 720 (names
     not under authority control), publisher and date to 260, description to 520, subject to
     653, language to 546, rights to 540, type, format, source, relation and coverage to 500,
     and identifier to 856 (a URL) or 024. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:marc="http://www.loc.gov/MARC21/slim"
                xmlns:dc="http://purl.org/dc/elements/1.1/">
  <xsl:output method="xml" encoding="UTF-8" indent="yes"/>

  <xsl:template match="/">
    <marc:collection>
      <xsl:for-each select="//*[local-name()='dc']">
        <marc:record>
          <marc:leader>00000nam a2200000   4500</marc:leader>
          <xsl:for-each select="ancestor::*[local-name()='record'][1]/*[local-name()='header']/*[local-name()='identifier']">
            <marc:controlfield tag="001"><xsl:value-of select="."/></marc:controlfield>
          </xsl:for-each>
          <xsl:for-each select="dc:identifier[not(starts-with(., 'http'))]">
            <xsl:call-template name="field"><xsl:with-param name="tag" select="'024'"/><xsl:with-param name="ind1" select="'8'"/></xsl:call-template>
          </xsl:for-each>
          <xsl:for-each select="dc:title[1]">
            <xsl:call-template name="field"><xsl:with-param name="tag" select="'245'"/><xsl:with-param name="ind1" select="'0'"/><xsl:with-param name="ind2" select="'0'"/></xsl:call-template>
          </xsl:for-each>
          <xsl:if test="dc:publisher or dc:date">
            <marc:datafield tag="260" ind1=" " ind2=" ">
              <xsl:for-each select="dc:publisher"><marc:subfield code="b"><xsl:value-of select="normalize-space(.)"/></marc:subfield></xsl:for-each>
              <xsl:for-each select="dc:date"><marc:subfield code="c"><xsl:value-of select="normalize-space(.)"/></marc:subfield></xsl:for-each>
            </marc:datafield>
          </xsl:if>
          <xsl:for-each select="dc:type | dc:format | dc:source | dc:relation | dc:coverage">
            <xsl:call-template name="field"><xsl:with-param name="tag" select="'500'"/></xsl:call-template>
          </xsl:for-each>
          <xsl:for-each select="dc:description">
            <xsl:call-template name="field"><xsl:with-param name="tag" select="'520'"/></xsl:call-template>
          </xsl:for-each>
          <xsl:for-each select="dc:rights">
            <xsl:call-template name="field"><xsl:with-param name="tag" select="'540'"/></xsl:call-template>
          </xsl:for-each>
          <xsl:for-each select="dc:language">
            <xsl:call-template name="field"><xsl:with-param name="tag" select="'546'"/></xsl:call-template>
          </xsl:for-each>
          <xsl:for-each select="dc:subject">
            <xsl:call-template name="field"><xsl:with-param name="tag" select="'653'"/></xsl:call-template>
          </xsl:for-each>
          <xsl:for-each select="dc:creator | dc:contributor">
            <marc:datafield tag="720" ind1=" " ind2=" ">
              <marc:subfield code="a"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
              <marc:subfield code="e"><xsl:value-of select="local-name()"/></marc:subfield>
            </marc:datafield>
          </xsl:for-each>
          <xsl:for-each select="dc:identifier[starts-with(., 'http')]">
            <xsl:call-template name="field">
              <xsl:with-param name="tag" select="'856'"/><xsl:with-param name="ind1" select="'4'"/>
              <xsl:with-param name="ind2" select="'0'"/><xsl:with-param name="code" select="'u'"/>
            </xsl:call-template>
          </xsl:for-each>
        </marc:record>
      </xsl:for-each>
    </marc:collection>
  </xsl:template>

  <!-- One field with one subfield holding the context node's text. -->
  <xsl:template name="field">
    <xsl:param name="tag"/>
    <xsl:param name="ind1" select="' '"/>
    <xsl:param name="ind2" select="' '"/>
    <xsl:param name="code" select="'a'"/>
    <marc:datafield tag="{$tag}" ind1="{$ind1}" ind2="{$ind2}">
      <marc:subfield code="{$code}"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
    </marc:datafield>
  </xsl:template>
</xsl:stylesheet>
