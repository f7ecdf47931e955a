<?xml version="1.0" encoding="UTF-8"?>
<!-- MARCXML (MARC21/slim, with or without its namespace) to the mnemonic text the editor shows:
     one line a field (=LDR  leader, =001  data, =245  10$aTitle), a blank line after each
     record. Blanks in the leader, control fields and indicators are written as \, a $ in data
     as {dollar}; line breaks and tabs in data become spaces. Leader/09 is set to 'a', the
     data being UTF-8. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="UTF-8"/>

  <xsl:template match="/">
    <xsl:for-each select="//*[local-name()='record']">
      <xsl:apply-templates select="*"/>
      <xsl:text>&#10;</xsl:text>
    </xsl:for-each>
  </xsl:template>

  <xsl:template match="*[local-name()='leader']">
    <xsl:text>=LDR  </xsl:text>
    <xsl:value-of select="translate(concat(substring(., 1, 9), 'a', substring(., 11)), ' ', '\')"/>
    <xsl:text>&#10;</xsl:text>
  </xsl:template>

  <xsl:template match="*[local-name()='controlfield']">
    <xsl:value-of select="concat('=', @tag, '  ')"/>
    <xsl:call-template name="data">
      <xsl:with-param name="s" select="translate(., ' ', '\')"/>
    </xsl:call-template>
    <xsl:text>&#10;</xsl:text>
  </xsl:template>

  <xsl:template match="*[local-name()='datafield']">
    <xsl:value-of select="concat('=', @tag, '  ')"/>
    <xsl:value-of select="translate(concat(substring(concat(@ind1, ' '), 1, 1), substring(concat(@ind2, ' '), 1, 1)), ' ', '\')"/>
    <xsl:for-each select="*[local-name()='subfield']">
      <xsl:value-of select="concat('$', @code)"/>
      <xsl:call-template name="data">
        <xsl:with-param name="s" select="."/>
      </xsl:call-template>
    </xsl:for-each>
    <xsl:text>&#10;</xsl:text>
  </xsl:template>

  <xsl:template match="*"/>

  <!-- Writes s with each $ as {dollar} and line breaks and tabs as spaces. -->
  <xsl:template name="data">
    <xsl:param name="s"/>
    <xsl:variable name="t" select="translate($s, '&#10;&#13;&#9;', '   ')"/>
    <xsl:choose>
      <xsl:when test="contains($t, '$')">
        <xsl:value-of select="substring-before($t, '$')"/>
        <xsl:text>{dollar}</xsl:text>
        <xsl:call-template name="data">
          <xsl:with-param name="s" select="substring-after($t, '$')"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="$t"/>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
