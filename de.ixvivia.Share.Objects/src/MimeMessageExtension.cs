using System;
using System.Net;
using MimeKit;
using de.ixvivia.Share.Objects.Objects;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Share.Objects
{
	/// <summary>
	/// Erweitert um für die Aktualisierung der Kommunikationen benötigte Methoden.
	/// </summary>
	public static class MimeMessageExtension
	{
		/// <summary>
		/// Gibt den Html-Inhalt der E-Mail zurück, bzw. wenn der E-Mail kein Html-Inhalt enthält, wird der Textinhalt in Html umgewandelt.
		/// </summary>
		public static string GetHtmlInhalt(this MimeMessage message)
		{
			// A null message yields null here, before any body is read.
			if (message == null)
				return null;

			// Without an HTML part the text body is wrapped in styled HTML, which needs the
			// configured CSS.
			if (string.IsNullOrEmpty(message.HtmlBody))
				return toHtml(message.GetTextinhalt());

			var visitor = new HtmlPreviewVisitor();
			message.Accept(visitor);
			var htmlInhalt = visitor.HtmlBody;
			// The visitor can still produce an empty result, so the text fallback is repeated
			// here.
			if (string.IsNullOrEmpty(htmlInhalt))
				return toHtml(message.GetTextinhalt());
			return htmlInhalt;
		}

		/// <summary>
		/// Gibt den Textinhalt der E-Mail zurück, bzw. wenn der E-Mail kein Textinhalt enthält, wird der Html-Inhalt in Text umgewandelt.
		/// </summary>
		public static string GetTextinhalt(this MimeMessage message)
		{
			// Only null falls through to the conversion. An empty TextBody is returned as it is,
			// and the HTML is then not used.
			return message.TextBody ?? Charis.Tools.HtmlToText.ConvertHtml(message.HtmlBody);
		}

		/// <summary>
		/// Umwandeln des Textinhalts in Html.
		/// </summary>
		private static string toHtml(string textinhalt)
		{
			// Singleton may be null. Both that and an empty CSS end in the exception below, so a
			// mail without HTML part cannot be shown without this setting.
			var css = KonfigurationShare.Singleton?.CSSFürUnformatierteEMails;
			if (string.IsNullOrEmpty(css))
				throw new Exception("CSSFürUnformatierteEMails ist nicht konfiguriert.");
			return $"<html><head><style>{css}</style></head><body>{toHtmlParagraphs(textinhalt)}</body></html>";
		}

		private static string toHtmlParagraphs(string textinhalt)
		{
			// Encoding first keeps the inserted tags intact. Only Environment.NewLine splits
			// paragraphs, e.g. "a\r\nb" gives "<p>a</p><p>b</p>", while a bare "\n" stays inside
			// one paragraph. Empty text gives "<p></p>".
			var htmlText = WebUtility.HtmlEncode(textinhalt).Replace(Environment.NewLine, "</p><p>");
			return $"<p>{htmlText}</p>";
		}
	}
}
