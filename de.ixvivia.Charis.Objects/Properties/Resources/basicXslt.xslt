<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="2.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:decimal-format name="de" decimal-separator="," grouping-separator="."/>
  <xsl:template match="/{0}">
    <html>
      <head>
        <meta charset="utf-8"/>
        <style>
          table {{ border-collapse: collapse; }}
          th, td {{ border: 1px solid #c0c0c0; padding: 2px 6px; text-align: left; vertical-align: top; }}
          .fullWidth {{ width: 100%; }}
        </style>
      </head>
      <body>
        <table class="fullWidth">
{1}
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
