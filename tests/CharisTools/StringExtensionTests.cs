/*
 * Tests the string helpers that build names for code and files, escape text for SQL and code, and
 * extract domains and check IPv4 addresses.
 */
using de.ixvivia.Charis.Tools;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    public class StringExtensionTests
    {
        [Fact]
        public void NamesForCodeAndFiles()
        {
            // Every word starts upper-case, and spaces and hyphens are removed.
            Assert.Equal("NeueEMailsAbrufen", "neue E-Mails abrufen".TechnicalName());
            // When the text equals the first extra argument, the second one is used instead,
            // capitalised.
            Assert.Equal("Bestellen", "Kaufen".TechnicalName("Kaufen", "bestellen"));
            Assert.Equal("MyBuy", "MyBuy".TechnicalName("Kaufen", "bestellen"));
            // Dots become underscores and all letters are lower-cased.
            Assert.Equal("de_ixvivia_training01", "de.ixvivia.Training01".ToAllLowerCaseTechnicalName());
            // Words split where a capital starts a new word, and a leading run of capitals stays
            // one word.
            Assert.Equal("ip_adresse_form_widget", "IPAdresseFormWidget".ToAllLowerCaseTechnicalName());
            // ö and ß become two ASCII letters each, and accents are dropped.
            Assert.Equal("GroesseCafe", "GrößeCafé".ToAsciiOnly());
            // The suffix is cut off at a hyphen. A dot does not count as a separator.
            Assert.Equal("Shop", "Shop-Test".RemoveSuffix());
            Assert.Equal("Shop.Service", "Shop.Service".RemoveSuffix());
        }

        [Fact]
        public void TextForSqlAndCode()
        {
            Assert.Equal("it''s", "it's".ToSqlString());
            // Inner quotes are escaped with a backslash and the whole text is put in quotes.
            Assert.Equal("\"say \\\"hi\\\"\"", "say \"hi\"".ToCodeStringEnclosedInQuotes());
            Assert.Equal("null", ((string)null).ToCodeStringEnclosedInQuotes());
            // Both the single quote and the dollar sign get a backslash.
            Assert.Equal("it\\'s \\$x", "it's $x".ToFlutterCodeString());
            // Format wraps each element in the given prefix and suffix before they are joined.
            Assert.Equal("(a) or (b)", new[] { "a", "b" }.Format("(", ")").ToSeparatedString(" or "));
            Assert.Equal("x.[Id], x.[Loid]", new[] { "x.[Id]", "x.[Loid]" }.ToCommaSeparatedString());
        }

        [Fact]
        public void DomainsAndAddresses()
        {
            // The part after the at sign, lower-cased.
            Assert.Equal("firma.de", "Max@Firma.de".ExtractDomainFromEmailAddresse());
            Assert.Equal("firma.de", "https://www.firma.de/kontakt".ExtractDomainFromHomepage());
            Assert.Equal("firma.de", "www.firma.de".ExtractDomainFromHomepage());
            Assert.True("192.168.0.255".IsValidIpV4());
            // An octet above 255, or only three octets, is invalid, and null gives false instead
            // of throwing.
            Assert.False("192.168.0.256".IsValidIpV4());
            Assert.False("192.168.1".IsValidIpV4());
            Assert.False(((string)null).IsValidIpV4());
        }
    }
}
