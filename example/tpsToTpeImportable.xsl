<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the tax engine's data model export (TpsDataModel: Context and Field elements) into the
     importables of one TPE tax return; 005 TransfersController passes the return's name as taxReturnFQTN. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8" />
  <xsl:param name="taxReturnFQTN" />
  <xsl:template match="/TpsDataModel">
    <TpeImportables taxReturn="{$taxReturnFQTN}">
      <xsl:for-each select="Context">
        <Container id="{@id}" template="{@address}" parent="{@parent}" />
      </xsl:for-each>
      <xsl:for-each select="Field">
        <Field container="{@context}" template="{@address}">
          <xsl:value-of select="." />
        </Field>
      </xsl:for-each>
    </TpeImportables>
  </xsl:template>
</xsl:stylesheet>
