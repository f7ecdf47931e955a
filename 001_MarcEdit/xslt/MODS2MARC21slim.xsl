<?xml version="1.0" encoding="UTF-8"?>
<!-- MODS (with or without its namespace) to MARCXML, one record for each mods element: the
     main title, names, edition, publication, extent, series, notes, abstract, subjects,
     identifiers and links, each to the MARC field that MODS takes it from. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:marc="http://www.loc.gov/MARC21/slim">
  <xsl:output method="xml" encoding="UTF-8" indent="yes"/>

  <xsl:template match="/">
    <marc:collection>
      <xsl:for-each select="//*[local-name()='mods']">
        <xsl:call-template name="record"/>
      </xsl:for-each>
    </marc:collection>
  </xsl:template>

  <xsl:template name="record">
    <xsl:variable name="names" select="*[local-name()='name']"/>
    <marc:record>
      <marc:leader>00000nam a2200000   4500</marc:leader>
      <xsl:for-each select="*[local-name()='recordInfo']/*[local-name()='recordIdentifier'][1]">
        <marc:controlfield tag="001"><xsl:value-of select="."/></marc:controlfield>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='identifier'][@type='isbn']">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'020'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='identifier'][@type='issn']">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'022'"/><xsl:with-param name="ind1" select="'0'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="$names[1]">
        <xsl:call-template name="name"><xsl:with-param name="main" select="true()"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='titleInfo'][not(@type)][1]">
        <xsl:call-template name="title">
          <xsl:with-param name="tag" select="'245'"/>
          <xsl:with-param name="ind1" select="substring('01', 1 + number(count($names) &gt; 0), 1)"/>
        </xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='titleInfo'][@type='alternative' or @type='translated']">
        <xsl:call-template name="title">
          <xsl:with-param name="tag" select="'246'"/>
          <xsl:with-param name="ind1" select="'3'"/>
        </xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='originInfo']">
        <xsl:for-each select="*[local-name()='edition']">
          <xsl:call-template name="field"><xsl:with-param name="tag" select="'250'"/></xsl:call-template>
        </xsl:for-each>
        <xsl:variable name="place" select="*[local-name()='place']/*[local-name()='placeTerm'][not(@type='code')]"/>
        <xsl:variable name="publisher" select="*[local-name()='publisher']"/>
        <xsl:variable name="date" select="*[local-name()='dateIssued'][not(@encoding)]"/>
        <xsl:if test="$place or $publisher or $date">
          <marc:datafield tag="260" ind1=" " ind2=" ">
            <xsl:for-each select="$place"><marc:subfield code="a"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
            <xsl:for-each select="$publisher"><marc:subfield code="b"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
            <xsl:for-each select="$date"><marc:subfield code="c"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
          </marc:datafield>
        </xsl:if>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='physicalDescription']/*[local-name()='extent']">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'300'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='relatedItem'][@type='series']/*[local-name()='titleInfo']/*[local-name()='title']">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'490'"/><xsl:with-param name="ind1" select="'0'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='note']">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'500'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='abstract']">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'520'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='subject']">
        <xsl:for-each select="*[local-name()='topic' or local-name()='geographic']">
          <xsl:call-template name="field">
            <xsl:with-param name="tag" select="substring('650651', 1 + 3 * number(local-name()='geographic'), 3)"/>
            <xsl:with-param name="ind2" select="substring('40', 1 + number(../@authority='lcsh'), 1)"/>
          </xsl:call-template>
        </xsl:for-each>
      </xsl:for-each>
      <xsl:for-each select="$names[position() &gt; 1]">
        <xsl:call-template name="name"><xsl:with-param name="main" select="false()"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="*[local-name()='location']/*[local-name()='url']">
        <xsl:call-template name="field">
          <xsl:with-param name="tag" select="'856'"/><xsl:with-param name="ind1" select="'4'"/>
          <xsl:with-param name="ind2" select="'0'"/><xsl:with-param name="code" select="'u'"/>
        </xsl:call-template>
      </xsl:for-each>
    </marc:record>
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

  <!-- A title: $a with its non-filing part (counted in ind2), $b subtitle, $n and $p parts. -->
  <xsl:template name="title">
    <xsl:param name="tag"/>
    <xsl:param name="ind1"/>
    <xsl:variable name="nonSort" select="*[local-name()='nonSort']"/>
    <marc:datafield tag="{$tag}" ind1="{$ind1}" ind2="{substring(concat(string-length($nonSort), ' '), 1, 1)}">
      <xsl:if test="$tag = '246'"><xsl:attribute name="ind2"> </xsl:attribute></xsl:if>
      <marc:subfield code="a"><xsl:value-of select="concat($nonSort, *[local-name()='title'])"/></marc:subfield>
      <xsl:for-each select="*[local-name()='subTitle']"><marc:subfield code="b"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
      <xsl:for-each select="*[local-name()='partNumber']"><marc:subfield code="n"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
      <xsl:for-each select="*[local-name()='partName']"><marc:subfield code="p"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
    </marc:datafield>
  </xsl:template>

  <!-- A name: 100/700 for a person, 110/710 for a corporate body, 111/711 for a conference;
       the name parts joined in $a, the dates in $d, the role terms in $e. -->
  <xsl:template name="name">
    <xsl:param name="main"/>
    <xsl:variable name="kind" select="1 * number(@type='corporate') + 2 * number(@type='conference')"/>
    <marc:datafield tag="{concat(substring('17', 1 + number(not($main)), 1), substring('011', 1 + $kind, 1), substring('001', 1 + $kind, 1))}" ind1="{substring('122', 1 + $kind, 1)}" ind2=" ">
      <marc:subfield code="a">
        <xsl:for-each select="*[local-name()='namePart'][not(@type='date')]">
          <xsl:if test="position() &gt; 1"><xsl:text>, </xsl:text></xsl:if>
          <xsl:value-of select="."/>
        </xsl:for-each>
      </marc:subfield>
      <xsl:for-each select="*[local-name()='namePart'][@type='date']"><marc:subfield code="d"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
      <xsl:for-each select="*[local-name()='role']/*[local-name()='roleTerm'][not(@type='code')]"><marc:subfield code="e"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
    </marc:datafield>
  </xsl:template>
</xsl:stylesheet>
