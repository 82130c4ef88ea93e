<?xml version="1.0" encoding="utf-8"?>
<!-- Incidents of the trading server to grid rows: Time (shown), Message and TimeRaw (a dateTime). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:xs="http://www.w3.org/2001/XMLSchema" xmlns:msdata="urn:schemas-microsoft-com:xml-msdata">
  <xsl:output method="xml" indent="no"/>
  <xsl:template match="/">
    <NewDataSet>
      <xs:schema id="NewDataSet">
        <xs:element name="NewDataSet" msdata:IsDataSet="true">
          <xs:complexType>
            <xs:choice minOccurs="0" maxOccurs="unbounded">
              <xs:element name="Incident">
                <xs:complexType>
                  <xs:sequence>
                    <xs:element name="Time" type="xs:string" minOccurs="0"/>
                    <xs:element name="Message" type="xs:string" minOccurs="0"/>
                    <xs:element name="TimeRaw" type="xs:dateTime" minOccurs="0"/>
                  </xs:sequence>
                </xs:complexType>
              </xs:element>
            </xs:choice>
          </xs:complexType>
        </xs:element>
      </xs:schema>
      <xsl:for-each select="//Incident">
        <xsl:sort select="@time" order="descending"/>
        <Incident>
          <Time><xsl:value-of select="translate(@time, 'T', ' ')"/></Time>
          <Message><xsl:value-of select="."/></Message>
          <TimeRaw><xsl:value-of select="@time"/></TimeRaw>
        </Incident>
      </xsl:for-each>
    </NewDataSet>
  </xsl:template>
</xsl:stylesheet>
