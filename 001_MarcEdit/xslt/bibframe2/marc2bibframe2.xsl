<?xml version="1.0" encoding="UTF-8"?>
<!-- MARCXML to BIBFRAME 2.0 (RDF/XML), one Work and one Instance for each MARC record: titles
     (245), contributors (100/110/111 primary, 700/710/711), subjects (600-651), genre/form (655),
     language (008/35-37), ISBN/ISSN/LCCN (020/022/010), edition (250), publication (260/264),
     extent (300), notes (500), summary (520), classification (050/082), and admin metadata (001).
     Parameters: baseuri (the URIs made start with it), idfield (the tag whose value names the
     record, 001 by default; otherwise the record's position), serialization (only rdfxml). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:marc="http://www.loc.gov/MARC21/slim"
                xmlns:rdf="http://www.w3.org/1999/02/22-rdf-syntax-ns#"
                xmlns:rdfs="http://www.w3.org/2000/01/rdf-schema#"
                xmlns:bf="http://id.loc.gov/ontologies/bibframe/"
                xmlns:bflc="http://id.loc.gov/ontologies/bflc/"
                exclude-result-prefixes="marc">
  <xsl:output method="xml" encoding="UTF-8" indent="yes"/>
  <xsl:param name="baseuri" select="'http://example.org/'"/>
  <xsl:param name="idfield" select="'001'"/>
  <xsl:param name="serialization" select="'rdfxml'"/>

  <xsl:template match="/">
    <rdf:RDF>
      <xsl:apply-templates select="//marc:record"/>
    </rdf:RDF>
  </xsl:template>

  <xsl:template match="marc:record">
    <xsl:variable name="id">
      <xsl:choose>
        <xsl:when test="normalize-space(marc:controlfield[@tag=$idfield])">
          <xsl:value-of select="normalize-space(marc:controlfield[@tag=$idfield])"/>
        </xsl:when>
        <xsl:when test="normalize-space(marc:datafield[@tag=$idfield]/marc:subfield[@code='a'])">
          <xsl:value-of select="normalize-space(marc:datafield[@tag=$idfield]/marc:subfield[@code='a'])"/>
        </xsl:when>
        <xsl:otherwise><xsl:value-of select="count(preceding::marc:record) + 1"/></xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:variable name="base">
      <xsl:value-of select="$baseuri"/>
      <xsl:if test="substring($baseuri, string-length($baseuri)) != '/'">/</xsl:if>
      <xsl:value-of select="$id"/>
    </xsl:variable>
    <xsl:variable name="lang" select="substring(marc:controlfield[@tag='008'], 36, 3)"/>

    <bf:Work rdf:about="{$base}#Work">
      <rdf:type>
        <xsl:attribute name="rdf:resource">
          <xsl:text>http://id.loc.gov/ontologies/bibframe/</xsl:text>
          <xsl:call-template name="work-type"><xsl:with-param name="type" select="substring(marc:leader, 7, 1)"/></xsl:call-template>
        </xsl:attribute>
      </rdf:type>
      <xsl:apply-templates select="marc:datafield[@tag='245']" mode="title"/>
      <xsl:apply-templates select="marc:datafield[@tag='100' or @tag='110' or @tag='111' or @tag='700' or @tag='710' or @tag='711']" mode="contribution"/>
      <xsl:apply-templates select="marc:datafield[@tag='600' or @tag='610' or @tag='611' or @tag='630' or @tag='650' or @tag='651']" mode="subject"/>
      <xsl:for-each select="marc:datafield[@tag='655']">
        <bf:genreForm>
          <bf:GenreForm><rdfs:label><xsl:call-template name="heading"/></rdfs:label></bf:GenreForm>
        </bf:genreForm>
      </xsl:for-each>
      <xsl:if test="string-length(normalize-space($lang)) = 3 and $lang != '|||'">
        <bf:language rdf:resource="http://id.loc.gov/vocabulary/languages/{$lang}"/>
      </xsl:if>
      <xsl:for-each select="marc:datafield[@tag='520']/marc:subfield[@code='a']">
        <bf:summary><bf:Summary><rdfs:label><xsl:value-of select="."/></rdfs:label></bf:Summary></bf:summary>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='050']">
        <bf:classification>
          <bf:ClassificationLcc>
            <bf:classificationPortion><xsl:value-of select="marc:subfield[@code='a']"/></bf:classificationPortion>
            <xsl:if test="marc:subfield[@code='b']"><bf:itemPortion><xsl:value-of select="marc:subfield[@code='b']"/></bf:itemPortion></xsl:if>
          </bf:ClassificationLcc>
        </bf:classification>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='082']/marc:subfield[@code='a']">
        <bf:classification><bf:ClassificationDdc><bf:classificationPortion><xsl:value-of select="."/></bf:classificationPortion></bf:ClassificationDdc></bf:classification>
      </xsl:for-each>
      <bf:hasInstance rdf:resource="{$base}#Instance"/>
      <bf:adminMetadata>
        <bf:AdminMetadata>
          <bf:identifiedBy><bf:Local><rdf:value><xsl:value-of select="$id"/></rdf:value></bf:Local></bf:identifiedBy>
          <xsl:if test="marc:controlfield[@tag='005']">
            <bf:changeDate><xsl:value-of select="marc:controlfield[@tag='005']"/></bf:changeDate>
          </xsl:if>
        </bf:AdminMetadata>
      </bf:adminMetadata>
    </bf:Work>

    <bf:Instance rdf:about="{$base}#Instance">
      <bf:instanceOf rdf:resource="{$base}#Work"/>
      <xsl:apply-templates select="marc:datafield[@tag='245']" mode="title"/>
      <xsl:for-each select="marc:datafield[@tag='245']/marc:subfield[@code='c']">
        <bf:responsibilityStatement><xsl:call-template name="chop"><xsl:with-param name="s" select="."/></xsl:call-template></bf:responsibilityStatement>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='250']/marc:subfield[@code='a']">
        <bf:editionStatement><xsl:value-of select="."/></bf:editionStatement>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='260' or (@tag='264' and @ind2='1')]">
        <bf:provisionActivity>
          <bf:Publication>
            <xsl:for-each select="marc:subfield[@code='a']"><bf:place><bf:Place><rdfs:label><xsl:call-template name="chop"><xsl:with-param name="s" select="."/></xsl:call-template></rdfs:label></bf:Place></bf:place></xsl:for-each>
            <xsl:for-each select="marc:subfield[@code='b']"><bf:agent><bf:Agent><rdfs:label><xsl:call-template name="chop"><xsl:with-param name="s" select="."/></xsl:call-template></rdfs:label></bf:Agent></bf:agent></xsl:for-each>
            <xsl:for-each select="marc:subfield[@code='c']"><bf:date><xsl:call-template name="chop"><xsl:with-param name="s" select="."/></xsl:call-template></bf:date></xsl:for-each>
          </bf:Publication>
        </bf:provisionActivity>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='300']/marc:subfield[@code='a']">
        <bf:extent><bf:Extent><rdfs:label><xsl:call-template name="chop"><xsl:with-param name="s" select="."/></xsl:call-template></rdfs:label></bf:Extent></bf:extent>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='020']/marc:subfield[@code='a']">
        <bf:identifiedBy><bf:Isbn><rdf:value><xsl:value-of select="normalize-space(substring-before(concat(., ' '), ' '))"/></rdf:value></bf:Isbn></bf:identifiedBy>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='022']/marc:subfield[@code='a']">
        <bf:identifiedBy><bf:Issn><rdf:value><xsl:value-of select="normalize-space(.)"/></rdf:value></bf:Issn></bf:identifiedBy>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='010']/marc:subfield[@code='a']">
        <bf:identifiedBy><bf:Lccn><rdf:value><xsl:value-of select="normalize-space(.)"/></rdf:value></bf:Lccn></bf:identifiedBy>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='500']/marc:subfield[@code='a']">
        <bf:note><bf:Note><rdfs:label><xsl:value-of select="."/></rdfs:label></bf:Note></bf:note>
      </xsl:for-each>
    </bf:Instance>
  </xsl:template>

  <xsl:template match="marc:datafield" mode="title">
    <bf:title>
      <bf:Title>
        <bf:mainTitle><xsl:call-template name="chop"><xsl:with-param name="s" select="marc:subfield[@code='a']"/></xsl:call-template></bf:mainTitle>
        <xsl:if test="marc:subfield[@code='b']">
          <bf:subtitle><xsl:call-template name="chop"><xsl:with-param name="s" select="marc:subfield[@code='b']"/></xsl:call-template></bf:subtitle>
        </xsl:if>
      </bf:Title>
    </bf:title>
  </xsl:template>

  <xsl:template match="marc:datafield" mode="contribution">
    <xsl:variable name="kind" select="substring(@tag, 2)"/>
    <bf:contribution>
      <bf:Contribution>
        <xsl:if test="starts-with(@tag, '1')">
          <rdf:type rdf:resource="http://id.loc.gov/ontologies/bflc/PrimaryContribution"/>
        </xsl:if>
        <bf:agent>
          <bf:Agent>
            <rdf:type>
              <xsl:attribute name="rdf:resource">
                <xsl:choose>
                  <xsl:when test="$kind = '00' and @ind1 = '3'">http://id.loc.gov/ontologies/bibframe/Family</xsl:when>
                  <xsl:when test="$kind = '00'">http://id.loc.gov/ontologies/bibframe/Person</xsl:when>
                  <xsl:when test="$kind = '10'">http://id.loc.gov/ontologies/bibframe/Organization</xsl:when>
                  <xsl:otherwise>http://id.loc.gov/ontologies/bibframe/Meeting</xsl:otherwise>
                </xsl:choose>
              </xsl:attribute>
            </rdf:type>
            <rdfs:label><xsl:call-template name="heading"/></rdfs:label>
            <xsl:for-each select="marc:subfield[@code='0' or @code='1'][starts-with(., 'http')]">
              <bf:identifiedBy><bf:Identifier><rdf:value rdf:resource="{.}"/></bf:Identifier></bf:identifiedBy>
            </xsl:for-each>
          </bf:Agent>
        </bf:agent>
        <xsl:for-each select="marc:subfield[@code='e']">
          <bf:role><bf:Role><rdfs:label><xsl:call-template name="chop"><xsl:with-param name="s" select="."/></xsl:call-template></rdfs:label></bf:Role></bf:role>
        </xsl:for-each>
      </bf:Contribution>
    </bf:contribution>
  </xsl:template>

  <xsl:template match="marc:datafield" mode="subject">
    <bf:subject>
      <xsl:variable name="class">
        <xsl:choose>
          <xsl:when test="@tag='600'">Person</xsl:when>
          <xsl:when test="@tag='610'">Organization</xsl:when>
          <xsl:when test="@tag='611'">Meeting</xsl:when>
          <xsl:when test="@tag='630'">Work</xsl:when>
          <xsl:when test="@tag='651'">Place</xsl:when>
          <xsl:otherwise>Topic</xsl:otherwise>
        </xsl:choose>
      </xsl:variable>
      <xsl:element name="bf:{$class}">
        <xsl:for-each select="marc:subfield[@code='0'][starts-with(., 'http')]">
          <xsl:attribute name="rdf:about"><xsl:value-of select="."/></xsl:attribute>
        </xsl:for-each>
        <rdfs:label><xsl:call-template name="heading"/></rdfs:label>
      </xsl:element>
    </bf:subject>
  </xsl:template>

  <!-- A heading: its lettered subfields but $e and $4, subdivisions ($v $x $y $z) joined by "-\-". -->
  <xsl:template name="heading">
    <xsl:variable name="label">
      <xsl:for-each select="marc:subfield[contains('abcdfghjklmnopqrstu', @code)]">
        <xsl:if test="position() > 1"><xsl:text> </xsl:text></xsl:if>
        <xsl:value-of select="normalize-space(.)"/>
      </xsl:for-each>
      <xsl:for-each select="marc:subfield[contains('vxyz', @code)]">
        <xsl:text>--</xsl:text><xsl:value-of select="normalize-space(.)"/>
      </xsl:for-each>
    </xsl:variable>
    <xsl:call-template name="chop"><xsl:with-param name="s" select="$label"/></xsl:call-template>
  </xsl:template>

  <!-- Trailing ISBD punctuation ( / : ; , . =) and blanks removed. -->
  <xsl:template name="chop">
    <xsl:param name="s"/>
    <xsl:variable name="t" select="normalize-space($s)"/>
    <xsl:variable name="last" select="substring($t, string-length($t))"/>
    <xsl:choose>
      <xsl:when test="string-length($t) > 1 and contains('/:;,.=', $last)">
        <xsl:call-template name="chop"><xsl:with-param name="s" select="substring($t, 1, string-length($t) - 1)"/></xsl:call-template>
      </xsl:when>
      <xsl:otherwise><xsl:value-of select="$t"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template name="work-type">
    <xsl:param name="type"/>
    <xsl:choose>
      <xsl:when test="$type = 'a' or $type = 't'">Text</xsl:when>
      <xsl:when test="$type = 'c' or $type = 'd'">NotatedMusic</xsl:when>
      <xsl:when test="$type = 'e' or $type = 'f'">Cartography</xsl:when>
      <xsl:when test="$type = 'g'">MovingImage</xsl:when>
      <xsl:when test="$type = 'i'">Audio</xsl:when>
      <xsl:when test="$type = 'j'">Audio</xsl:when>
      <xsl:when test="$type = 'k'">StillImage</xsl:when>
      <xsl:when test="$type = 'm'">Multimedia</xsl:when>
      <xsl:when test="$type = 'o'">MixedMaterial</xsl:when>
      <xsl:when test="$type = 'p'">MixedMaterial</xsl:when>
      <xsl:when test="$type = 'r'">Object</xsl:when>
      <xsl:otherwise>Work</xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
