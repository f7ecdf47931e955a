<?xml version="1.0" encoding="UTF-8"?>
<!-- An OAI-PMH response with metadataPrefix mods to MARCXML: each mods element in it goes
     through MODS2MARC21slim.xsl. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="MODS2MARC21slim.xsl"/>
</xsl:stylesheet>
