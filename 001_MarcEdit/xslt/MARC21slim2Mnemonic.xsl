<?xml version="1.0" encoding="UTF-8"?>
<!-- MARCXML (MARC21/slim, with or without its namespace) to the mnemonic text the editor shows:
     one line a field (=LDR  leader, =001  data, =245  10$aTitle), a blank line after each
     record. Blanks in the leader, control fields and indicators are written as \; $, {, } and \
     in data as {dollar}, {lcub}, {rcub} and {bsol}; line breaks and tabs in data as spaces. Leader/09 is set to 'a', the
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
      <xsl:with-param name="s" select="."/>
      <xsl:with-param name="blank" select="'\'"/>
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

  <!-- Writes s with $, {, } and \ as mnemonics, line breaks and tabs as spaces, and each space
       as blank. -->
  <xsl:template name="data">
    <xsl:param name="s"/>
    <xsl:param name="blank" select="' '"/>
    <xsl:variable name="t" select="translate($s, '&#10;&#13;&#9;', '   ')"/>
    <xsl:variable name="before" select="substring-before(translate($t, '{}\', '$$$'), '$')"/>
    <xsl:choose>
      <xsl:when test="contains(translate($t, '{}\', '$$$'), '$')">
        <xsl:variable name="c" select="substring($t, string-length($before) + 1, 1)"/>
        <xsl:value-of select="translate(substring($t, 1, string-length($before)), ' ', $blank)"/>
        <xsl:choose>
          <xsl:when test="$c = '$'">{dollar}</xsl:when>
          <xsl:when test="$c = '{'">{lcub}</xsl:when>
          <xsl:when test="$c = '}'">{rcub}</xsl:when>
          <xsl:otherwise>{bsol}</xsl:otherwise>
        </xsl:choose>
        <xsl:call-template name="data">
          <xsl:with-param name="s" select="substring($t, string-length($before) + 2)"/>
          <xsl:with-param name="blank" select="$blank"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="translate($t, ' ', $blank)"/>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
