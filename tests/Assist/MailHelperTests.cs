/*
 * Checks the string and MimeKit extension helpers used in mail handling. They cover subject prefix
 * stripping, address validation and parsing, HTML rendering of plain or HTML bodies, tag
 * stripping, and building SQL search conditions from a search text.
 */
using System.Net.Mail;
using de.ixvivia.Assist.Objects.Objects;
using MimeKit;
using Xunit;

namespace de.ixvivia.Tests.Assist
{
    [Collection("CharisConf")]
    public class MailHelperTests
    {
        [Fact]
        public void HelpersShapeSubjectsAddressesBodiesAndSearches()
        {
            AssistDatabase.Use();
            Assert.Equal("Angebot", "Re: AW: fwd: Angebot".StripMailSubjectPrefixes());
            Assert.True("anna@müller.example".IsValidEmail());
            Assert.False("anna müller@x.example".IsValidEmail());
            var an = new MailAddressCollection();
            an.AddAddresses("a@b.example; kein; c@d.example");
            // The invalid entry "kein" is dropped, and each kept address is followed by a
            // semicolon.
            Assert.Equal("a@b.example; c@d.example;", an.GetAddresses());

            var text = new MimeMessage { Body = new TextPart("plain") { Text = "Zeile 1\nZeile 2" } };
            var html = text.GetHtmlContent();
            Assert.Contains("<style type=\"text/css\">body { font-family: sans-serif; }</style>", html);
            // Newlines in a plain-text body become <br/> inside the body element.
            Assert.Contains("<body>Zeile 1<br/>Zeile 2</body>", html);
            // ToHtml escapes < and & before wrapping the text in a body element.
            Assert.Contains("<body>1 &lt; 2 &amp; 3</body>", "1 < 2 & 3".ToHtml());
            var nurHtml = new MimeMessage { Body = new TextPart("html") { Text = "<p>Hallo <b>Welt</b></p>" } };
            Assert.Contains("<b>Welt</b>", nurHtml.GetHtmlContent());
            Assert.Equal("Hallo Welt", nurHtml.ToPlainText().Trim());
            Assert.Equal("a b", "<p>a&nbsp;b</p>".StripHtmlTags());

            // Words split on runs of spaces; each becomes a parenthesised OR over the columns, and
            // the words are joined by and, with quotes doubled: o'k gives '%o''k%'.
            Assert.Equal("(\n(A like '%o''k%' or B like '%o''k%')\nand (A like '%x%' or B like '%x%')\n)\n",
                "o'k  x".ToSqlSearchStatement(new[] { "A", "B" }).Replace("\r", ""));
            // Leading and trailing spaces produce no empty terms, and Replace removes carriage
            // returns so only the \n line breaks are compared.
            Assert.Equal("(\n(A like '%x%')\n)\n", " x ".ToSqlSearchStatement(new[] { "A" }, false).Replace("\r", ""));
        }
    }
}
