/*
 * Checks how a MimeMessage is turned into HTML and text. A plain-text body becomes HTML with the
 * configured CSS, one paragraph per line and its angle brackets escaped. Images linked by content
 * id are embedded as data URIs. Without the CSS in the configuration, the plain-text conversion
 * must throw; the try/finally restores the CSS so other tests sharing the configuration still see
 * it.
 */
using System;
using de.ixvivia.Share.Objects;
using de.ixvivia.Share.Objects.Objects;
using MimeKit;
using MimeKit.Utils;
using Xunit;

namespace de.ixvivia.Tests.Share
{
    [Collection("CharisConf")]
    public class MailBodyTests
    {
        [Fact]
        public void TextOnlyMailsGetTheConfiguredCssAndInlineImagesAreEmbedded()
        {
            ShareDatabase.Use();
            var text = new MimeMessage { Body = new TextPart("plain") { Text = "Zeile 1" + Environment.NewLine + "Zeile <2>" } };
            Assert.Equal("<html><head><style>body { font-family: sans-serif; }</style></head><body><p>Zeile 1</p><p>Zeile &lt;2&gt;</p></body></html>", text.GetHtmlInhalt());

            var builder = new BodyBuilder();
            var bild = builder.LinkedResources.Add("logo.png", new byte[] { 1, 2, 3 }, new ContentType("image", "png"));
            bild.ContentId = MimeUtils.GenerateMessageId();
            builder.HtmlBody = $"<p>Hallo</p><img src=\"cid:{bild.ContentId}\">";
            var html = new MimeMessage { Body = builder.ToMessageBody() };
            // The cid: reference is replaced by a data URI carrying the image's content type and
            // its bytes in base64.
            Assert.Equal("<p>Hallo</p><img src=\"data:image/png;base64,AQID\">", html.GetHtmlInhalt());
            // The text form drops the markup and keeps only the words.
            Assert.Equal("Hallo", html.GetTextinhalt().Trim());

            // without the CSS a text-only mail can't be shown
            var konfiguration = KonfigurationShare.Singleton;
            var css = konfiguration.CSSFürUnformatierteEMails;
            konfiguration.CSSFürUnformatierteEMails = null;
            try
            {
                Assert.Throws<Exception>(() => text.GetHtmlInhalt());
            }
            finally
            {
                konfiguration.CSSFürUnformatierteEMails = css;
            }
        }
    }
}
