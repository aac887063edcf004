/*
 * Splits an input expression at its first space into a leading word and a remainder, splits the
 * leading word as a compound with CharSplit, and looks up the resulting Grundwort in German
 * Wiktionary. The inflected forms are rebuilt as modifier + Wiktionary form + remainder. The split
 * result and the Wiktionary object are both created lazily on first access, so the first property
 * that needs grammar data triggers the network lookup.
 */
namespace de.ixvivia.GermanGrammar {
    using System;
    using System.Linq;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using CharSplit;

    public class GermanGrammar {
        public GermanGrammar(string wort) {
            // The constructor only splits the text; no splitting or lookup happens here. For
            // example, "Haus am See" gives Wort "Haus" and Rest " am See", with the leading space
            // kept.
            Wort = getFührendesWort(wort);
            Rest = getRest(wort);
        }

        public string Wort { get; set; }
        public string Rest { get; set; }
        public string Bestimmungswort { get => this.SplitResult?.Left; }
        /// <summary>
        /// Falls back to the whole leading word when no split candidate has a positive score, so
        /// uncompounded words are looked up as they are.
        /// </summary>
        public string Grundwort { get => this.SplitResult?.Right ?? Wort; }
        public double Score { get => this.SplitResult?.Score ?? 0; }

        public string NominativSingular {
            get {
                // When the lookup finds nothing, Wortart is null and the property returns null
                // just as it does for non-nouns.
                if (!Equals(this.Wiktionary?.Wortart, "Substantiv"))
                    return null;

                // For a compound, the Wiktionary form belongs to the Grundwort only, so it goes
                // through Decapitalize and is joined after the modifier.
                if (!string.IsNullOrWhiteSpace(this.Bestimmungswort))
                    return this.Bestimmungswort + this.Wiktionary?.NominativSingular?.Decapitalize() + Rest;

                // A null Rest adds nothing, and if the form is also null the string concatenation
                // yields an empty string rather than null.
                return this.Wiktionary?.NominativSingular + Rest;
            }
        }

        public string NominativPlural {
            get {
                if (!Equals(this.Wiktionary?.Wortart, "Substantiv"))
                    return null;

                if (!string.IsNullOrWhiteSpace(this.Bestimmungswort))
                    return this.Bestimmungswort + this.Wiktionary?.NominativPlural?.Decapitalize() + this.Rest;

                return this.Wiktionary?.NominativPlural + Rest;
            }
        }

        public string DativPlural {
            get {
                if (!Equals(this.Wiktionary?.Wortart, "Substantiv"))
                    return null;

                if (!string.IsNullOrWhiteSpace(this.Bestimmungswort))
                    return this.Bestimmungswort + this.Wiktionary?.DativPlural?.Decapitalize() + this.Rest;

                return this.Wiktionary?.DativPlural + Rest;
            }
        }

        public string UnbestimmterArtikel {
            get {
                if (!Equals(this.Wiktionary?.Wortart, "Substantiv"))
                    return null;

                if (!string.IsNullOrWhiteSpace(this.Wiktionary?.Genus))
                    return Equals(this.Wiktionary?.Genus, "f") ? "eine" : "ein";

                return null;
            }
        }

        public string IdeomMitNominativSingular {
            get {
                if (!Equals(this.Wiktionary?.Wortart, "Substantiv"))
                    return null;

                if (!string.IsNullOrWhiteSpace(this.Wiktionary?.Genus))
                    return this.UnbestimmterArtikel + " " + NominativSingular;

                return null;
            }
        }

        public string IdeomMitNominativPlural {
            get {
                if (!Equals(this.Wiktionary?.Wortart, "Substantiv"))
                    return null;

                if (!string.IsNullOrWhiteSpace(this.Wiktionary?.Genus))
                    return "zwei " + NominativPlural;

                return null;
            }
        }

        public string IdeomMitDativPlural {
            get {
                if (!Equals(this.Wiktionary?.Wortart, "Substantiv"))
                    return null;

                if (!string.IsNullOrWhiteSpace(this.Wiktionary?.Genus))
                    return "Verwaltung von " + this.DativPlural;

                return null;
            }
        }

        public Wiktionary Wiktionary {
            // Caches the instance, and the Wiktionary object in turn caches its fetched content,
            // so repeated property reads reuse one lookup.
            get => this.wiktionary ??= new(this.Grundwort);
        }

        public SplitResult SplitResult {
            get {
                // Takes the first candidate with a positive score. When none exists the field
                // stays null, and because ??= assigns only when null, the splitter runs again on
                // each access.
                return this.splitResult ??= Splitter.SplitCompound(Wort)?.FirstOrDefault(x => x.Score > 0);
            }
        }

        private Wiktionary wiktionary;
        private SplitResult splitResult;

        /// <summary>
        /// Returns the text before the first space. Null or blank input is returned unchanged.
        /// </summary>
        private static string getFührendesWort(string gesamtausdruck) {
            if (string.IsNullOrWhiteSpace(gesamtausdruck))
                return gesamtausdruck;

            if (!gesamtausdruck.Contains(' '))
                return gesamtausdruck;

            var index = gesamtausdruck.IndexOf(' ');
            return gesamtausdruck.Substring(0, index);
        }

        private static string getRest(string gesamtausdruck) {
            if (string.IsNullOrWhiteSpace(gesamtausdruck))
                return null;

            if (!gesamtausdruck.Contains(' '))
                return null;

            var index = gesamtausdruck.IndexOf(' ');
            // Substring(index) starts at the space itself, so the remainder keeps its leading
            // space.
            return gesamtausdruck.Substring(index);
        }
    }
}
