/*
 * Extension helpers for building and handling e-mail. They copy a System.Net.Mail message into an
 * Outlook draft, write attachments to uniquely named files, and check and join address lists. They
 * also turn plain text into HTML styled with the CSS from KonfigurationAssist, and clean up line
 * breaks, subject prefixes and HTML tags. OpenWithOutlook depends on ToHtml and
 * WriteAttachmentFile, which in turn uses GetUniqueFilePath. ToHtml throws if the CSS is not
 * configured.
 */
using de.ixvivia.Charis.Tools;
using MailKit;
using Microsoft.Office.Interop.Outlook;
using MimeKit;
using Serilog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace de.ixvivia.Assist.Objects.Objects
{
    public static class MailUtils
    {
        /// <summary>
        /// Builds an Outlook mail item through COM interop, copies the recipients, subject, body
        /// and attachments into it, and shows it to the user without sending it. Outlook must be
        /// installed.
        /// </summary>
        public static void OpenWithOutlook(this MailMessage mail)
        {
            if (mail is null)
            {
                throw new ArgumentNullException();
            }

            Microsoft.Office.Interop.Outlook.Application outlook = new ApplicationClass();
            MailItem? mailItem = outlook.CreateItem(OlItemType.olMailItem) as MailItem;
            if(mailItem is null)
            {
                throw new System.Exception("Outlook kann nicht geöffnet werden.");
            }

            // To, CC and BCC recipients are added one at a time. Each gets its recipient type and
            // is resolved against Outlook's address book.
            foreach (MailAddress to in mail.To)
            {
                Recipient recipient = mailItem.Recipients.Add(to.Address);
                recipient.Type = (int)OlMailRecipientType.olTo;
                recipient.Resolve();
            }

            foreach (MailAddress cc in mail.CC)
            {
                Recipient recipient = mailItem.Recipients.Add(cc.Address);
                recipient.Type = (int)OlMailRecipientType.olCC;
                recipient.Resolve();
            }

            foreach (MailAddress bcc in mail.Bcc)
            {
                Recipient recipient = mailItem.Recipients.Add(bcc.Address);
                recipient.Type = (int)OlMailRecipientType.olBCC;
                recipient.Resolve();
            }

            mailItem.Subject = mail.Subject;
            // Outlook gets only an HTML body. A plain-text body goes through ToHtml, which throws
            // if no CSS is configured for unformatted e-mails.
            mailItem.HTMLBody = mail.IsBodyHtml ? mail.Body : mail.Body.ToHtml();

            foreach(System.Net.Mail.Attachment attachment in mail.Attachments)
            {
                // Outlook attaches from a file path, so each attachment is first written to a
                // unique file in the temp folder. This method does not delete those files.
                string filePath = attachment.WriteAttachmentFile();
                mailItem.Attachments.Add(filePath, OlAttachmentType.olByValue, Type.Missing, attachment.Name);
            }

            mailItem.Display(Type.Missing);
        }

        /// <summary>
        /// Writes the attachment's stream to a new unique file named after the attachment and
        /// returns the path. With no directory, GetUniqueFilePath uses the temp folder.
        /// </summary>
        public static string WriteAttachmentFile(this System.Net.Mail.Attachment attachment, string? directory = null)
        {
            string filePath = attachment.Name.GetUniqueFilePath(directory);
            using (FileStream stream = File.Create(filePath))
            {
                // The stream is rewound because it may already have been read. Seek needs a
                // seekable stream.
                attachment.ContentStream.Seek(0, SeekOrigin.Begin);
                attachment.ContentStream.CopyTo(stream);
            }
            return filePath;
        }

        /// <summary>
        /// DecodeTo undoes the MIME transfer encoding, such as base64, so the file holds the
        /// decoded bytes.
        /// </summary>
        public static string WriteAttachmentFile(this MimePart mimePart, string? directory = null)
        {
            string filePath = mimePart.FileName.GetUniqueFilePath(directory);
            using (FileStream stream = File.Create(filePath))
            {
                mimePart.Content.DecodeTo(stream);
            }
            return filePath;
        }

        /// <summary>
        /// Inserts the current tick count in hex between the base name and the extension. It loops
        /// until the path does not exist yet. Example: "report.pdf" becomes something like
        /// "report.8DB1F2A3C4D5E6F.pdf" in the temp folder.
        /// </summary>
        public static string GetUniqueFilePath(this string fileName, string? directory = null)
        {
            if (string.IsNullOrWhiteSpace(directory))
            {
                directory = Path.GetTempPath();
            }

            string filePath;
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
            string extension = Path.GetExtension(fileName);
            do
            {
                // If the file exists, a later pass reads a newer tick value, which gives a new
                // name.
                string s = DateTime.Now.Ticks.ToString("X");
                filePath = Path.Combine(directory, $"{fileNameWithoutExtension}.{s}{extension}");
            }
            while (File.Exists(filePath));

            return filePath;
        }

        /// <summary>
        /// Keeps everything before &lt;body&gt; and after &lt;/body&gt; of htmlContent and puts
        /// replaceBody between them, with line breaks turned into &lt;br/&gt; and leading and
        /// trailing breaks removed. If either tag is missing, or &lt;body&gt; is at index 0, the
        /// result is wrapped in a bare &lt;html&gt;…&lt;/html&gt; instead.
        /// </summary>
        public static string ReplaceHtmlBody(this string htmlContent, string replaceBody)
        {
            int start = htmlContent.IndexOf("<body>", StringComparison.OrdinalIgnoreCase);
            int end = htmlContent.IndexOf("</body>", StringComparison.OrdinalIgnoreCase);
            bool valid = 0 < start && 0 < end;
            string html = valid ? htmlContent.Substring(0, start) : "<html>";
            string htmlEnd = valid ? htmlContent.Substring(end + "</body>".Length) : "</html>";
            string? body = replaceBody?.ToHtmlLineBreaks().TrimLineBreaks();
            return $"{html}{"<body>"}{body}{"</body>"}{htmlEnd}";
        }

        public static void AddAddresses(this MailAddressCollection collection, string? addresses, char separatedBy = ';')
        {
            if (string.IsNullOrWhiteSpace(addresses)) return;

            string[] array = addresses.Contains(separatedBy) ? addresses.Split(separatedBy) : new[] { addresses };
            foreach (string item in array)
            {
                string address = item.Trim();
                if (!address.IsValidEmail())
                {
                    continue;
                }
                collection.Add(address);
            }
        }

        public static string? GetAddresses(this MailAddressCollection collection, string separator = "; ")
        {
            string result = string.Empty;
            separator = 1 < collection.Count ? separator : string.Empty;
            foreach (MailAddress item in collection)
            {
                result += item.Address + separator;
            }
            return !string.IsNullOrEmpty(result) ? result.Trim() : null;
        }

        /// <summary>
        /// Does the same for a MimeKit address list, but over its mailboxes. It returns null if
        /// Mailboxes is null or nothing is collected.
        /// </summary>
        public static string? GetAddresses(this InternetAddressList list, string separator = "; ")
        {
            string result = string.Empty;
            List<MailboxAddress>? mailboxes = list.Mailboxes?.ToList<MailboxAddress>();
            if (mailboxes is null) return null;

            separator = 1 < mailboxes.Count ? separator : string.Empty;
            foreach (MailboxAddress item in mailboxes)
            {
                result += item.Address + separator;
            }
            return !string.IsNullOrEmpty(result) ? result.Trim() : null;
        }

        /// <summary>
        /// Converts a Unicode domain to its ASCII (punycode) form, then checks the address against
        /// a simple pattern. A regex timeout or an invalid domain gives false instead of an
        /// exception.
        /// </summary>
        public static bool IsValidEmail(this string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            // Normalize the domain
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(200);
                // The domain is everything after the first '@'. IdnMapping.GetAscii throws
                // ArgumentException for a domain it cannot map, which is caught below.
                email = Regex.Replace(email, @"(@)(.+)$", match => domainMapper(match), RegexOptions.None, timeout);
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }

            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(250);
                return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase, timeout);
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }

            string domainMapper(Match match)
            {
                IdnMapping idn = new();

                // Use IdnMapping class to convert Unicode domain names.
                string domainName = idn.GetAscii(match.Groups[2].Value);

                return match.Groups[1].Value + domainName;
            }
        }

        /// <summary>
        /// Wraps HTML-encoded text in a full document whose style block holds the configured CSS,
        /// flattened to one line. Line breaks become &lt;br/&gt;. It throws if
        /// KonfigurationAssist.Singleton or its CSS setting is missing or empty.
        /// </summary>
        public static string ToHtml(this string content)
        {
            string? css = KonfigurationAssist.Singleton?.CSSFürUnformatierteEMails;
            if(string.IsNullOrEmpty(css))
            {
                throw new System.Exception("CSS für unformatierte E-Mails ist nicht konfiguriert.");
            }

            css = css.ToSingleLine();
            string? body = System.Net.WebUtility.HtmlEncode(content)?.ToHtmlLineBreaks();
            return "<html><head><meta charset=\"utf-8\"><style type=\"text/css\">" + css + "</style></head><body>" + body + "</body></html>";
        }

        /// <summary>
        /// Splits only on Environment.NewLine. Example: "a" + NewLine + "b" gives
        /// "&lt;p&gt;a&lt;/p&gt;&lt;p&gt;b&lt;/p&gt;".
        /// </summary>
        public static string ToHtmlParagraphs(this string value)
        {
            string text = value.Replace(Environment.NewLine, "</p><p>");
            return $"<p>{text}</p>";
        }

        /// <summary>
        /// Both "\r\n" and a lone "\n" become "&lt;br/&gt;".
        /// </summary>
        public static string ToHtmlLineBreaks(this string value)
        {
            return Regex.Replace(value, @"((\r)?\n)", MatchEvaluator);

            string MatchEvaluator(Match match)
            {
                return "<br/>";
            }
        }

        /// <summary>
        /// Removes runs of &lt;br&gt; or &lt;br/&gt; together with the surrounding whitespace at
        /// the start and end. Breaks in the middle stay. Example: "&lt;br/&gt; Hi&lt;br/&gt;there
        /// &lt;br&gt;&lt;br/&gt;" gives "Hi&lt;br/&gt;there".
        /// </summary>
        public static string TrimLineBreaks(this string value)
        {
            value = Regex.Replace(value, @"^(\s*(<br/?>)+\s*)+", string.Empty, RegexOptions.IgnoreCase);
            return Regex.Replace(value, @"(\s*(<br/?>)+\s*)+$", string.Empty, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Removes any chain of leading reply and forward prefixes, in English or German, ignoring
        /// case. Example: "Re: AW: Fwd: Offer" gives "Offer".
        /// </summary>
        public static string StripMailSubjectPrefixes(this string value)
        {
            return Regex.Replace(value, @"^(\s*(re|fw|fwd|aw|wg):\s*)+", MatchEvaluator, RegexOptions.IgnoreCase);

            static string MatchEvaluator(Match match)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts HTML to text, then replaces non-breaking spaces and flattens the result to one
        /// line. An empty or whitespace result is returned unchanged.
        /// </summary>
        public static string StripHtmlTags(this string value)
        {
            string result = HtmlToText.ConvertHtml(value);
            if (string.IsNullOrWhiteSpace(result)) return result;
            
            // replace &nbsp;
            result = Regex.Replace(result, "\u00A0", " ");
            result = result.ToSingleLine();
            return result;
        }

        /// <summary>
        /// Has the shape of a RemoteCertificateValidationCallback. It logs the certificate subject
        /// and the policy errors, and accepts the certificate only when there are no SSL policy
        /// errors.
        /// </summary>
        public static bool CertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslpolicyerrors)
        {
            Log.Debug($"{MethodBase.GetCurrentMethod().Fullname()}: {certificate?.Subject} {sslpolicyerrors}");
            return sslpolicyerrors == SslPolicyErrors.None;
        }
    }
}
