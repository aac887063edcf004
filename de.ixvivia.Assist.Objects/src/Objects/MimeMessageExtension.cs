/*
 * Gets an HTML view and a plain-text view of a MimeKit message. The HTML comes from
 * HtmlPreviewVisitor, or, if that is missing, from the plain text passed through MailUtils.ToHtml,
 * which needs the configured CSS.
 */
using de.ixvivia.Charis.Tools;
using MailKit;
using MimeKit;

namespace de.ixvivia.Assist.Objects.Objects
{
    public static class MimeMessageExtension
    {
        public static string? GetHtmlContent(this MimeMessage message)
        {
            if (message is null) return null;

            // Messages without an HTML body skip the visitor.
            if (string.IsNullOrEmpty(message.HtmlBody)) return message.ToPlainText().ToHtml();

            HtmlPreviewVisitor visitor = new HtmlPreviewVisitor();
            message.Accept(visitor);

            string html = visitor.HtmlBody;
            return string.IsNullOrEmpty(html) ? message.ToPlainText().ToHtml() : html;
        }

        public static string? ToPlainText(this MimeMessage message)
        {
            return message.TextBody ?? HtmlToText.ConvertHtml(message.HtmlBody);
        }
    }
}
