/*
 * Looks up a German word on the DWDS web dictionary during construction and pulls the word class,
 * gender, genitive singular and nominative plural out of the returned HTML by plain text search
 * between markers. The request blocks, and errors from it propagate out of the constructor. An
 * unexpected page layout just leaves the properties null.
 */
using System;
using System.IO;
using System.Net;

namespace de.ixvivia.Charis.Tools
{
    public class Grammatik
    {
        public string Lemma { get; }
        public string Wortart { get; }
        public string Genus { get; }
        public string GenitivSingular { get; }
        public string NominativPlural { get; }

        public Grammatik(string lemma)
        {
            Lemma = lemma;
            var grammatik = getGrammatik();
            if (string.IsNullOrEmpty(grammatik))
            {
                return;
            }

            Wortart = parse(grammatik, "<span>", " ");
            Genus = parse(grammatik, "(", ")");
            GenitivSingular = parse(grammatik, "Genitiv Singular: <b>", "</b>");
            NominativPlural = parse(grammatik, "Nominativ Plural: <b>", "</b>");
        }

        private string parse(string grammatik, string start, string end)
        {
            var startPosition = grammatik.IndexOf(start, StringComparison.OrdinalIgnoreCase);
            // A match at position 0 is treated like no match. Each search runs only on the text
            // after the grammar heading.
            if (startPosition <= 0)
            {
                return null;
            }

            var rest = grammatik[(startPosition + start.Length)..];
            var endPosition = rest.IndexOf(end, StringComparison.OrdinalIgnoreCase);
            return endPosition > 0
                ? rest[..endPosition]
                : null;
        }

        private string getGrammatik()
        {
            if (string.IsNullOrEmpty(Lemma))
            {
                return null;
            }

            var webRequest = (HttpWebRequest)WebRequest.Create("https://dwds.de/wb/" + Lemma);
            webRequest.AutomaticDecompression = DecompressionMethods.GZip;

            using var webResponse = (HttpWebResponse)webRequest.GetResponse();
            using var stream = webResponse.GetResponseStream();
            if (stream == null)
            {
                return null;
            }

            using var reader = new StreamReader(stream);
            var result = reader.ReadToEnd();
            // Adding 1 turns a miss (-1) into 0, which the next line rejects. A hit keeps the text
            // from just after the '>' onward.
            var startPoint = result.IndexOf(">Grammatik", StringComparison.OrdinalIgnoreCase) + 1;
            return startPoint <= 0 ? null : result[startPoint..];
        }
    }
}
