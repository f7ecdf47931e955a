<?xml version="1.0" encoding="UTF-8"?>
<!-- BIBFRAME 2.0 (RDF/XML, as marc2bibframe2.xsl writes it) to MARCXML, one record for each
     bf:Work and the bf:Instance it names: type (leader/06), admin metadata (001, 005),
     language (008/35-37), identifiers (010/020/022), classification (050/082), contributions
     (100/110/111 primary, 700/710/711), title and responsibility (245), edition (250),
     publication (264), extent (300), notes (500), summary (520), subjects (600-651) and
     genre/form (655). A heading's "-\-" parts become $x. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:marc="http://www.loc.gov/MARC21/slim"
                xmlns:rdf="http://www.w3.org/1999/02/22-rdf-syntax-ns#"
                xmlns:rdfs="http://www.w3.org/2000/01/rdf-schema#"
                xmlns:bf="http://id.loc.gov/ontologies/bibframe/"
                exclude-result-prefixes="rdf rdfs bf">
  <xsl:output method="xml" encoding="UTF-8" indent="yes"/>
  <xsl:variable name="bf" select="'http://id.loc.gov/ontologies/bibframe/'"/>

  <xsl:template match="/">
    <marc:collection>
      <xsl:apply-templates select="//bf:Work"/>
    </marc:collection>
  </xsl:template>

  <xsl:template match="bf:Work">
    <xsl:variable name="instance" select="//bf:Instance[@rdf:about = current()/bf:hasInstance/@rdf:resource]"/>
    <xsl:variable name="type" select="substring-after(rdf:type/@rdf:resource, $bf)"/>
    <xsl:variable name="lang" select="substring-after(bf:language/@rdf:resource, 'languages/')"/>
    <xsl:variable name="main" select="bf:contribution/bf:Contribution[rdf:type/@rdf:resource = 'http://id.loc.gov/ontologies/bflc/PrimaryContribution']"/>
    <marc:record>
      <marc:leader>
        <xsl:text>00000n</xsl:text>
        <xsl:choose>
          <xsl:when test="$type = 'NotatedMusic'">c</xsl:when>
          <xsl:when test="$type = 'Cartography'">e</xsl:when>
          <xsl:when test="$type = 'MovingImage'">g</xsl:when>
          <xsl:when test="$type = 'Audio'">j</xsl:when>
          <xsl:when test="$type = 'StillImage'">k</xsl:when>
          <xsl:when test="$type = 'Multimedia'">m</xsl:when>
          <xsl:when test="$type = 'MixedMaterial'">p</xsl:when>
          <xsl:when test="$type = 'Object'">r</xsl:when>
          <xsl:otherwise>a</xsl:otherwise>
        </xsl:choose>
        <xsl:text>m a2200000   4500</xsl:text>
      </marc:leader>
      <xsl:for-each select="bf:adminMetadata/bf:AdminMetadata/bf:identifiedBy/bf:Local/rdf:value">
        <marc:controlfield tag="001"><xsl:value-of select="."/></marc:controlfield>
      </xsl:for-each>
      <xsl:for-each select="bf:adminMetadata/bf:AdminMetadata/bf:changeDate">
        <marc:controlfield tag="005"><xsl:value-of select="."/></marc:controlfield>
      </xsl:for-each>
      <xsl:if test="$lang">
        <marc:controlfield tag="008"><xsl:value-of select="concat(substring('                                   ', 1, 35), $lang, '  ')"/></marc:controlfield>
      </xsl:if>
      <xsl:for-each select="$instance/bf:identifiedBy/bf:Lccn"><xsl:call-template name="field"><xsl:with-param name="tag" select="'010'"/><xsl:with-param name="a" select="rdf:value"/></xsl:call-template></xsl:for-each>
      <xsl:for-each select="$instance/bf:identifiedBy/bf:Isbn"><xsl:call-template name="field"><xsl:with-param name="tag" select="'020'"/><xsl:with-param name="a" select="rdf:value"/></xsl:call-template></xsl:for-each>
      <xsl:for-each select="$instance/bf:identifiedBy/bf:Issn"><xsl:call-template name="field"><xsl:with-param name="tag" select="'022'"/><xsl:with-param name="a" select="rdf:value"/></xsl:call-template></xsl:for-each>
      <xsl:for-each select="bf:classification/bf:ClassificationLcc">
        <marc:datafield tag="050" ind1=" " ind2=" ">
          <marc:subfield code="a"><xsl:value-of select="bf:classificationPortion"/></marc:subfield>
          <xsl:for-each select="bf:itemPortion"><marc:subfield code="b"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
        </marc:datafield>
      </xsl:for-each>
      <xsl:for-each select="bf:classification/bf:ClassificationDdc"><xsl:call-template name="field"><xsl:with-param name="tag" select="'082'"/><xsl:with-param name="a" select="bf:classificationPortion"/></xsl:call-template></xsl:for-each>
      <xsl:apply-templates select="$main"><xsl:with-param name="tag" select="'1'"/></xsl:apply-templates>
      <xsl:for-each select="bf:title/bf:Title">
        <marc:datafield tag="245" ind1="{count($main[1])}" ind2="0">
          <marc:subfield code="a"><xsl:value-of select="bf:mainTitle"/></marc:subfield>
          <xsl:for-each select="bf:subtitle"><marc:subfield code="b"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
          <xsl:for-each select="$instance/bf:responsibilityStatement"><marc:subfield code="c"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
        </marc:datafield>
      </xsl:for-each>
      <xsl:for-each select="$instance/bf:editionStatement"><xsl:call-template name="field"><xsl:with-param name="tag" select="'250'"/></xsl:call-template></xsl:for-each>
      <xsl:for-each select="$instance/bf:provisionActivity/bf:Publication">
        <marc:datafield tag="264" ind1=" " ind2="1">
          <xsl:for-each select="bf:place/bf:Place/rdfs:label"><marc:subfield code="a"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
          <xsl:for-each select="bf:agent/bf:Agent/rdfs:label"><marc:subfield code="b"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
          <xsl:for-each select="bf:date"><marc:subfield code="c"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
        </marc:datafield>
      </xsl:for-each>
      <xsl:for-each select="$instance/bf:extent/bf:Extent/rdfs:label"><xsl:call-template name="field"><xsl:with-param name="tag" select="'300'"/></xsl:call-template></xsl:for-each>
      <xsl:for-each select="$instance/bf:note/bf:Note/rdfs:label"><xsl:call-template name="field"><xsl:with-param name="tag" select="'500'"/></xsl:call-template></xsl:for-each>
      <xsl:for-each select="bf:summary/bf:Summary/rdfs:label"><xsl:call-template name="field"><xsl:with-param name="tag" select="'520'"/></xsl:call-template></xsl:for-each>
      <xsl:for-each select="bf:subject/*">
        <xsl:variable name="class" select="local-name()"/>
        <marc:datafield ind1=" " ind2=" ">
          <xsl:attribute name="tag">
            <xsl:choose>
              <xsl:when test="$class = 'Person'">600</xsl:when>
              <xsl:when test="$class = 'Organization'">610</xsl:when>
              <xsl:when test="$class = 'Meeting'">611</xsl:when>
              <xsl:when test="$class = 'Work'">630</xsl:when>
              <xsl:when test="$class = 'Place'">651</xsl:when>
              <xsl:otherwise>650</xsl:otherwise>
            </xsl:choose>
          </xsl:attribute>
          <xsl:call-template name="heading"><xsl:with-param name="s" select="rdfs:label"/></xsl:call-template>
          <xsl:for-each select="@rdf:about"><marc:subfield code="0"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
        </marc:datafield>
      </xsl:for-each>
      <xsl:for-each select="bf:genreForm/bf:GenreForm">
        <marc:datafield tag="655" ind1=" " ind2=" ">
          <xsl:call-template name="heading"><xsl:with-param name="s" select="rdfs:label"/></xsl:call-template>
        </marc:datafield>
      </xsl:for-each>
      <xsl:apply-templates select="bf:contribution/bf:Contribution[count(. | $main) != count($main)]"><xsl:with-param name="tag" select="'7'"/></xsl:apply-templates>
    </marc:record>
  </xsl:template>

  <!-- A contribution to 1XX or 7XX: X00 for a person (first indicator 1) or family (3), X10 for
       an organization, X11 for a meeting (first indicator 2). -->
  <xsl:template match="bf:Contribution">
    <xsl:param name="tag"/>
    <xsl:variable name="kind" select="substring-after(bf:agent/bf:Agent/rdf:type/@rdf:resource, 'bibframe/')"/>
    <marc:datafield ind2=" ">
      <xsl:attribute name="tag">
        <xsl:value-of select="$tag"/>
        <xsl:choose>
          <xsl:when test="$kind = 'Organization'">10</xsl:when>
          <xsl:when test="$kind = 'Meeting'">11</xsl:when>
          <xsl:otherwise>00</xsl:otherwise>
        </xsl:choose>
      </xsl:attribute>
      <xsl:attribute name="ind1">
        <xsl:choose>
          <xsl:when test="$kind = 'Family'">3</xsl:when>
          <xsl:when test="$kind = 'Person'">1</xsl:when>
          <xsl:otherwise>2</xsl:otherwise>
        </xsl:choose>
      </xsl:attribute>
      <marc:subfield code="a"><xsl:value-of select="bf:agent/bf:Agent/rdfs:label"/></marc:subfield>
      <xsl:for-each select="bf:role/bf:Role/rdfs:label"><marc:subfield code="e"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
      <xsl:for-each select="bf:agent/bf:Agent/bf:identifiedBy/bf:Identifier/rdf:value/@rdf:resource"><marc:subfield code="0"><xsl:value-of select="."/></marc:subfield></xsl:for-each>
    </marc:datafield>
  </xsl:template>

  <!-- A field with one $a: the value given, else the current node's. -->
  <xsl:template name="field">
    <xsl:param name="tag"/>
    <xsl:param name="a" select="."/>
    <marc:datafield tag="{$tag}" ind1=" " ind2=" ">
      <marc:subfield code="a"><xsl:value-of select="$a"/></marc:subfield>
    </marc:datafield>
  </xsl:template>

  <!-- "a-\-b-\-c" to $a a $x b $x c. -->
  <xsl:template name="heading">
    <xsl:param name="s"/>
    <xsl:param name="code" select="'a'"/>
    <xsl:choose>
      <xsl:when test="contains($s, '--')">
        <marc:subfield code="{$code}"><xsl:value-of select="substring-before($s, '--')"/></marc:subfield>
        <xsl:call-template name="heading"><xsl:with-param name="s" select="substring-after($s, '--')"/><xsl:with-param name="code" select="'x'"/></xsl:call-template>
      </xsl:when>
      <xsl:otherwise><marc:subfield code="{$code}"><xsl:value-of select="$s"/></marc:subfield></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
