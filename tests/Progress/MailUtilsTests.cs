/*
 * Checks the string and mail helpers used for sending e-mails. These cover parsing address lists,
 * checking an address, wrapping text in an HTML page with the configured style, stripping reply
 * and forward prefixes, and converting between text, paragraphs and plain text.
 */
using System.Linq;
using System.Net.Mail;
using de.ixvivia.Progress.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.Progress
{
    public class MailUtilsTests
    {
        [Fact]
        public void AddressesPageSubjectsAndTags()
        {
            var to = new MailMessage().To;
            // Entries are split on semicolons and trimmed. Empty entries and "kein-name", which
            // isn't an address, are skipped without an error.
            to.AddAddresses(" anna@muster.de; kein-name ;; bert@müller.de");
            Assert.Equal(new[] { "anna@muster.de", "bert@müller.de" }, to.Select(x => x.Address));
            // An address whose domain has no dot counts as invalid.
            Assert.False("a@b".IsValidEmail());

            // With no configuration the page still gets a default style. Line breaks at the start
            // and end are dropped, and inner ones of either kind become <br/>.
            var html = ((KonfigurationProgress)null).ToHtml("\r\nHallo\nWelt\r\n\r\n");
            Assert.Contains("<style type=\"text/css\">\r\n            p { font-size: 11pt; }\r\n", html);
            Assert.Contains("<body>\r\n        Hallo<br/>Welt\r\n    </body>", html);

            // Several prefixes are removed in turn, whatever their case and spacing.
            Assert.Equal("Test", "AW: re:Fwd: Test".StripMailSubjectPrefixes());
            Assert.Equal("<p>a</p><p>b</p>", ("a" + System.Environment.NewLine + "b").ToHtmlParagraphs());
            Assert.Equal("Hallo Welt", "<p>Hallo&nbsp;<b>Welt</b></p>".StripHtmlTags());
        }
    }
}
