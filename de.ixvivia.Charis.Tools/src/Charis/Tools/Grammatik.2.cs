/*
 * Looks up a German lemma on dwds.de when constructed and scrapes grammar fields out of the
 * returned HTML. The constructor calls getGrammatik, which makes a synchronous web request and
 * returns the page text from the Grammatik heading on. parse then cuts each field out between a
 * start marker and an end marker. Web errors surface from the constructor, and any field that is
 * not found stays null.
 */
namespace de.ixvivia.Charis.Tools;

using System;
using System.IO;
using System.Net;

public class Grammatik
{
   public string Lemma { get; }

   public string? Wortart { get; }

   public string? Genus { get; }

   public string? GenitivSingular { get; }

   public string? NominativPlural { get; }

   public Grammatik(string lemma)
   {
      this.Lemma = lemma;

      string? g = this.getGrammatik();
      if (string.IsNullOrEmpty(g)) { return; }

      // Wortart is the text between the first "<span>" and the next space.
      this.Wortart = parse(g, "<span>", " ");
      this.Genus = parse(g, "(", ")");
      this.GenitivSingular = parse(g, "Genitiv Singular: <b>", "</b>");
      this.NominativPlural = parse(g, "Nominativ Plural: <b>", "</b>");
   }

   private string? parse(string grammatik, string start, string end)
   {
      int s = grammatik.IndexOf(start, StringComparison.OrdinalIgnoreCase);
      // Gives null when the start marker is absent, and also when it sits at position 0.
      if (s <= 0) { return null; }

      string copy = grammatik.Substring(s + start.Length);
      int e = copy.IndexOf(end, StringComparison.OrdinalIgnoreCase);
      // Also gives null when the end marker follows the start marker directly, rather than an
      // empty string.
      if (e <= 0) { return null; }

      return copy.Substring(0, e);
   }

   private string? getGrammatik()
   {
      if (string.IsNullOrEmpty(this.Lemma)) { return null; }

      string source = @"https://dwds.de/wb/" + this.Lemma;
      HttpWebRequest request = (HttpWebRequest)WebRequest.Create(source);
      request.AutomaticDecompression = DecompressionMethods.GZip;

      using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
      using Stream? stream = response.GetResponseStream();
      if (stream == null) { return null; }

      using StreamReader reader = new StreamReader(stream);
      string html = reader.ReadToEnd();

      // IndexOf returns -1 when the heading is absent, and the +1 turns that into 0 for the check
      // below. When the heading is found, the +1 skips the '>' so the text starts at "Grammatik".
      int start = html.IndexOf(">Grammatik", StringComparison.OrdinalIgnoreCase) + 1;
      if (start <= 0) { return null; }

      return html.Substring(start);
   }
}
