using System.Text.Json;
using de.ixvivia.GermanGrammar;
using Xunit;

namespace de.ixvivia.Tests.GermanGrammar
{
    // The noun forms come from de.wiktionary.org, which this machine can't reach; these are the
    // parts that run without it: the compound split over the word list and reading the API answer.
    public class GermanGrammarTests
    {
        [Fact]
        public void FirstWordIsSplitIntoBestimmungswortAndGrundwortAndRestKeepsItsSpace()
        {
            var grammar = new de.ixvivia.GermanGrammar.GermanGrammar("Haustür am See");

            Assert.Equal("Haustür", grammar.Wort);
            Assert.Equal(" am See", grammar.Rest);
            Assert.Equal("Haus", grammar.Bestimmungswort);
            Assert.Equal("Tür", grammar.Grundwort);
        }

        [Fact]
        public void WordWithoutSplitIsItsOwnGrundwortAndHasNoRest()
        {
            var grammar = new de.ixvivia.GermanGrammar.GermanGrammar("Kunde");

            Assert.Null(grammar.Rest);
            Assert.Null(grammar.Bestimmungswort);
            Assert.Equal("Kunde", grammar.Grundwort);
            Assert.Equal(0, grammar.Score);
        }

        [Fact]
        public void PageTextIsTheFirstRevisionOfTheFirstPage()
        {
            var json = "{\"query\":{\"pages\":{\"4711\":{\"revisions\":[{\"*\":\"{{Wortart|Substantiv|Deutsch}}\"},{\"*\":\"old\"}]}}}}";

            var page = JsonSerializer.Deserialize<WiktionaryPage>(json);

            Assert.Equal("{{Wortart|Substantiv|Deutsch}}", page.Content);
        }
    }
}
