<?xml version="1.0" encoding="UTF-8"?>
<!-- An OAI-PMH response with metadataPrefix oai_marc (the OAI 1.1 MARC format) to MARCXML: the
     leader from the oai_marc attributes, fixfield to controlfield (without the quotes around
     its value), varfield to datafield. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:marc="http://www.loc.gov/MARC21/slim">
  <xsl:output method="xml" encoding="UTF-8" indent="yes"/>

  <xsl:template match="/">
    <marc:collection>
      <xsl:for-each select="//*[local-name()='oai_marc']">
        <marc:record>
          <marc:leader>
            <xsl:value-of select="concat('00000', substring(concat(@status, ' '), 1, 1), substring(concat(@type, ' '), 1, 1),
                                  substring(concat(@level, ' '), 1, 1), substring(concat(@ctlType, ' '), 1, 1),
                                  substring(concat(@charEnc, ' '), 1, 1), '2200000', substring(concat(@encLvl, ' '), 1, 1),
                                  substring(concat(@catForm, ' '), 1, 1), substring(concat(@lrRqrd, ' '), 1, 1), '4500')"/>
          </marc:leader>
          <xsl:for-each select="*[local-name()='fixfield']">
            <marc:controlfield tag="{@id}">
              <xsl:choose>
                <xsl:when test="starts-with(., '&quot;')"><xsl:value-of select="substring(., 2, string-length(.) - 2)"/></xsl:when>
                <xsl:otherwise><xsl:value-of select="."/></xsl:otherwise>
              </xsl:choose>
            </marc:controlfield>
          </xsl:for-each>
          <xsl:for-each select="*[local-name()='varfield']">
            <marc:datafield tag="{@id}" ind1="{substring(concat(@i1, ' '), 1, 1)}" ind2="{substring(concat(@i2, ' '), 1, 1)}">
              <xsl:for-each select="*[local-name()='subfield']">
                <marc:subfield code="{@label}"><xsl:value-of select="."/></marc:subfield>
              </xsl:for-each>
            </marc:datafield>
          </xsl:for-each>
        </marc:record>
      </xsl:for-each>
    </marc:collection>
  </xsl:template>
</xsl:stylesheet>
