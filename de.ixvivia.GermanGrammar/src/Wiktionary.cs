/*
 * Fetches the wikitext of a German Wiktionary page and pulls grammar fields out of it with regular
 * expressions. Each field getter goes through getContentValue, which reads Content. On first use,
 * Content tries a chain of lookups: the word as given, then its base-form reference, then the
 * lowercased word, then a guessed singular. It records in Status which step succeeded. The JSON
 * reply is mapped onto the small page, query and revision classes at the end.
 */
namespace de.ixvivia.GermanGrammar {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.RegularExpressions;
    using System.Web;
    using CharSplit;

    public class Wiktionary {
        public Wiktionary(string word) {
            this.Word = word;
        }

        public string Word { get; set; }

        public string Wortart {
            get {
                // The capture is greedy and '.' does not cross lines, so the value runs to the
                // last "|" on that line, not the first.
                return getContentValue(Regex.Escape("{{Wortart|"), Regex.Escape("|"));
            }
        }
        
        public string Grundformverweis {
            get {
                return getContentValue(Regex.Escape("Grundformverweis Dekl|"), Regex.Escape("}}"));
            }
        }

        public string NominativSingular {
            get {
                // With Multiline, "$" is the end of the line, so the value is the rest of that
                // template line. The numbered "1=" key is tried only when the plain key is absent.
                return getContentValue(Regex.Escape("|Nominativ Singular="), "$")
                    ?? getContentValue(Regex.Escape("|Nominativ Singular 1="), "$");
            }
        }

        public string NominativPlural {
            get {
                return getContentValue(Regex.Escape("|Nominativ Plural="), "$")
                    ?? getContentValue(Regex.Escape("|Nominativ Plural 1="), "$");
            }
        }

        public string DativPlural {
            get {
                return getContentValue(Regex.Escape("|Dativ Plural="), "$")
                    ?? getContentValue(Regex.Escape("|Dativ Plural 1="), "$");
            }
        }

        public string Genus {
            get {
                return getContentValue(Regex.Escape("|Genus="), "$");
            }
        }

        public string Status { get; private set; }

        private string content;

        /// <summary>
        /// Only a non-blank cached page returns early. A null result is not cached, so every later
        /// read repeats the whole lookup chain.
        /// </summary>
        public string Content {
            get {
                if (!string.IsNullOrWhiteSpace(this.content))
                    return this.content;

                // The field must be assigned before Genus and Grundformverweis are read below.
                // Those getters call back into Content, and they return this cached page instead
                // of recursing.
                this.content = Wiktionary.getContent(this.Word);

                if (!string.IsNullOrEmpty(this.content)) {
                    if (!string.IsNullOrEmpty(this.Genus)) {
                        this.Status = "Ergebnis mit Genus";
                        return this.content;
                    }

                    if (!string.IsNullOrWhiteSpace(this.Grundformverweis)) {
                        // The reference is read from the first page, and then the content is
                        // replaced by the page of the base form.
                        this.content = Wiktionary.getContent(this.Grundformverweis);

                        if (!string.IsNullOrEmpty(this.content)) {
                            this.Status = "Erst Ergebnis mit Grundformverweis dann Ergebnis zur Grundform";
                            return this.content;
                        }
                    }
                }

                // This is reached when the first page was empty, or when it had neither a Genus
                // nor a usable base-form reference.
                this.content = Wiktionary.getContent(this.Word?.Decapitalize());

                if (!string.IsNullOrEmpty(this.content)) {
                    this.Status = "Erst kein Ergebnis dann Ergebnis ohne Großschreibung";
                    return this.content;
                }

                this.content = Wiktionary.getContent(this.guessSingular());

                if (!string.IsNullOrEmpty(this.content)) {
                    this.Status = "Erst kein Ergebnis, auch kein Ergebnis ohne Großschreibung dann Ergebnis mit geratener Singularform";
                    return this.content;
                }

                this.Status = "Kein Ergebnis";
                return null;
            }
        }

        /// <summary>
        /// The suffix order matters: "en" is tested before 'n', so "Frauen" becomes "Frau" rather
        /// than "Fraue". Likewise "Kinder" becomes "Kind" and "Autos" becomes "Auto". When no
        /// suffix matches, the result is null and getContent returns null without a request.
        /// </summary>
        private string guessSingular() {
            if (string.IsNullOrWhiteSpace(this.Word))
                return null;

            if (this.Word.EndsWith("en"))
                return this.Word[..^2];

            if (this.Word.EndsWith("er"))
                return this.Word[..^2];

            if (this.Word.EndsWith('e'))
                return this.Word[..^1];

            if (this.Word.EndsWith('n'))
                return this.Word[..^1];

            if (this.Word.EndsWith('s'))
                return this.Word[..^1];

            return null;
        }

        /// <summary>
        /// The delimiters are regex fragments, so callers escape literal text. Only the first match
        /// in the page is used.
        /// </summary>
        private string getContentValue(string leftDelimiter, string rightDelimiter) {
            if (string.IsNullOrEmpty(this.Content))
                return null;

            var pattern = leftDelimiter + "(.*)" + rightDelimiter;
            var match = Regex.Match(this.Content, pattern, RegexOptions.Multiline);

            if (!match.Success)
                return null;

            return match.Groups[1].Value;
        }

        private static string getContent(string word) {
            if (string.IsNullOrWhiteSpace(word))
                return null;

            // A new client is created for each lookup and disposed when the method returns.
            using var httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.UserAgent.ParseAdd("de.ixvivia.GermanGrammar/1.0 (https://grammar-tools.example)");

            var encodedWord = HttpUtility.UrlEncode(word);
            var url = $"https://de.wiktionary.org/w/api.php?action=query&prop=revisions&rvprop=content&format=json&titles={encodedWord}";

            // The call blocks on the async request. A failed request or non-success status
            // surfaces as an exception wrapped by Result.
            var json = httpClient.GetStringAsync(url).Result;
            var result = JsonSerializer.Deserialize<WiktionaryPage>(json);

            return result?.Content;
        }
    }
    
    public class WiktionaryPage {
        [JsonPropertyName("query")]
        public Query Query { get; set; }

        /// <summary>
        /// Pages are keyed by page id, so the first entry is taken, along with its first revision.
        /// The wikitext sits under the JSON key "*".
        /// </summary>
        public string Content {
            get {
                return this.Query?.Pages?.Values?.FirstOrDefault()?.Revisions?.FirstOrDefault()?.Content;
            }
        }
    }

    public class Query {
        [JsonPropertyName("pages")]
        public Dictionary<string, Page> Pages { get; set; }
    }

    public class Page {
        [JsonPropertyName("revisions")]
        public List<Revision> Revisions { get; set; }
    }

    public class Revision {
        [JsonPropertyName("*")]
        public string Content { get; set; }
    }

    public class WiktionaryPageQuery {
        
    }
}
