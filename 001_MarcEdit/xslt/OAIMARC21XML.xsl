<?xml version="1.0" encoding="UTF-8"?>
<!-- An OAI-PMH response with metadataPrefix marc21 to MARCXML: the MARC21/slim records in its
     metadata elements, gathered into one collection. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:marc="http://www.loc.gov/MARC21/slim">
  <xsl:output method="xml" encoding="UTF-8" indent="yes"/>

  <xsl:template match="/">
    <marc:collection>
      <xsl:copy-of select="//marc:record"/>
    </marc:collection>
  </xsl:template>
</xsl:stylesheet>
