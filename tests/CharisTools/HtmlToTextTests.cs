/*
 * Tests turning an HTML mail body into plain text, with lines and numbered list items.
 */
using de.ixvivia.Charis.Tools;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    public class HtmlToTextTests
    {
        [Fact]
        public void MailBodyBecomesTextWithLinesAndNumberedItems()
        {
            // Head, title, style, script and the HTML comment must all disappear. The double space
            // and the newline inside a paragraph collapse to single spaces, and entities are
            // decoded.
            var html = "<html><head><title>T</title><style>p { color: red }</style></head><body>"
                + "<h1>Angebot</h1><p>Sehr  geehrte&nbsp;Frau <b>M&uuml;ller</b>,<br>danke\n f&uuml;r Ihre <!-- intern -->Anfrage.</p>"
                + "<ol><li>Beratung</li><li>Umsetzung</li></ol><script>track();</script></body></html>";

            // The nbsp entity becomes U+00A0, not a plain space. The heading, the paragraph and br
            // each end a line, and the ordered list's items are numbered "1. " and "2. ".
            var expected = "Angebot\nSehr geehrte\u00A0Frau Müller,\ndanke für Ihre Anfrage.\n1. Beratung\n2. Umsetzung";
            // ReplaceLineEndings turns the expected "\n" into the platform's line ending, which
            // the converter emits.
            Assert.Equal(expected.ReplaceLineEndings(), HtmlToText.ConvertHtml(html));
        }
    }
}
