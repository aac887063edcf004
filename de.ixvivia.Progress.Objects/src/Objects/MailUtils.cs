/*
 * Builds HTML mail messages and cleans mail text. CreateMailMessage wraps the content through
 * ToHtml, which uses ToSingleLine, ToHtmlLineBreaks and TrimLineBreaks. It then fills recipients
 * through AddAddresses, which keeps only addresses that pass IsValidEmail; that check converts the
 * domain with DomainMapper before applying a pattern. The other helpers strip subject prefixes,
 * HTML tags and line breaks, and all members are stateless static extension methods.
 */
namespace de.ixvivia.Progress.Objects.Objects
{
    using System;
    using System.Globalization;
    using System.Net.Mail;
    using System.Text.RegularExpressions;
    using de.ixvivia.Charis.Tools;

    public static class MailUtils
    {
        public static MailMessage CreateMailMessage(this KonfigurationProgress konf,
                                                    string subject,
                                                    string content,
                                                    string to,
                                                    string cc)
        {
            // A configured reroute target replaces both To and CC: the given to and cc are dropped
            // and CC stays empty. konf is read directly here, so unlike in ToHtml it must not be
            // null.
            var rerouteTo = konf.AlleEMailVersendungenUmleitenNach;
            var mailMessage = new MailMessage
                              {
                                  Subject = subject,
                                  Body = ToHtml(konf, content),
                                  IsBodyHtml = true
                              };

            if (string.IsNullOrWhiteSpace(rerouteTo))
            {
                mailMessage.To.AddAddresses(to);
                mailMessage.CC.AddAddresses(cc);
            }
            else
            {
                mailMessage.To.AddAddresses(rerouteTo);
            }
            return mailMessage;
        }

        public static void AddAddresses(this MailAddressCollection collection,
                                        string addresses,
                                        char separatedBy = ';')
        {
            if (string.IsNullOrWhiteSpace(addresses))
                return;
            
            var addressesList = addresses.Contains(separatedBy.ToString())
                ? addresses.Split(separatedBy)
                : new[] { addresses };

            foreach (var addressString in addressesList)
            {
                var address = addressString.Trim();

                if (!address.IsValidEmail()) continue;
                
                collection.Add(address);
            }
        }

        /// <summary>
        /// Returns false for null or blank input, and when either regex step times out or throws,
        /// instead of raising. A match needs exactly one @, no whitespace and a dot after the @, so
        /// "user@localhost" fails.
        /// </summary>
        public static bool IsValidEmail(this string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;

            // converted to use IdnMapping()
            // https://docs.microsoft.com/en-us/dotnet/api/system.globalization.idnmapping

            try
            {
                var matchTimeout = TimeSpan.FromMilliseconds(200);
                // The pattern matches the first @ and everything after it, and the domain part is
                // replaced by its IDN ASCII form; a domain that IdnMapping rejects ends in false
                // through the ArgumentException catch.
                email = Regex.Replace(
                    email,
                    @"(@)(.+)$",
                    DomainMapper,
                    RegexOptions.None,
                    matchTimeout);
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
                var matchTimeout = TimeSpan.FromMilliseconds(250);
                return Regex.IsMatch(
                    email,
                    @"^[^@\s]+@[^@\s]+\.[^@\s]+$",
                    RegexOptions.IgnoreCase,
                    matchTimeout);
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }
        }

        /// <summary>
        /// Group 1 is the "@" and group 2 is the domain, so the result is "@" followed by the
        /// converted domain.
        /// </summary>
        internal static string DomainMapper(Match match)
        {
            var idnMapping = new IdnMapping();

            var domainName = idnMapping.GetAscii(match.Groups[2].Value);

            return match.Groups[1].Value + domainName;
        }


        public static string ToHtml(this KonfigurationProgress konf,
                                    string content)
        {
            // A null konf or an empty CSS setting falls back to the 11pt paragraph rule; the style
            // is then flattened to a single line.
            var style = konf?.CSSFürUnformatierteEMails;

            if (string.IsNullOrEmpty(style))
            {
                style = "p { font-size: 11pt; }";
            }

            style = style.ToSingleLine();

            // Content newlines become <br/> and breaks at either end are removed; null content
            // leaves the body empty, because concatenating null adds nothing.
            var contentAsHtml = content?.ToHtmlLineBreaks().TrimLineBreaks();

            return "<html>\r\n" +
                   "    <head>\r\n" +
                   "        <meta charset=\"utf-8\">\r\n" +
                   "        <style type=\"text/css\">\r\n" +
                   "            " + style + "\r\n" +
                   "        </style>\r\n" +
                   "    </head>\r\n" +
                   "    <body>\r\n" +
                   "        " + contentAsHtml + "\r\n" +
                   "    </body>\r\n" +
                   "</html>";
        }

        /// <summary>
        /// Only exact Environment.NewLine sequences split paragraphs: where that is "\r\n",
        /// "a\r\nb" gives "&lt;p&gt;a&lt;/p&gt;&lt;p&gt;b&lt;/p&gt;" and a lone "\n" stays inside
        /// its paragraph.
        /// </summary>
        public static string ToHtmlParagraphs(this string value)
        {
            return "<p>" + value.Replace(Environment.NewLine, "</p><p>") + "</p>";
        }

        public static string ToHtmlLineBreaks(this string value)
        {
            return Regex.Replace(value, @"((\r)?\n)", "<br/>");
        }

        /// <summary>
        /// Removes runs of &lt;br&gt; or &lt;br/&gt;, with the whitespace around them, at both ends
        /// regardless of case, and keeps inner breaks: "&lt;br/&gt; Hi&lt;br/&gt;there &lt;BR&gt;"
        /// becomes "Hi&lt;br/&gt;there".
        /// </summary>
        public static string TrimLineBreaks(this string value)
        {
            value = Regex.Replace(value,
                                  @"^(\s*(<br/?>)+\s*)+",
                                  string.Empty,
                                  RegexOptions.IgnoreCase);
            return Regex.Replace(value,
                                 @"(\s*(<br/?>)+\s*)+$",
                                 string.Empty,
                                 RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// All reply and forward markers at the start are removed, in any letter case: "Re: AW:
        /// Fwd: Offer" becomes "Offer", and markers later in the subject stay.
        /// </summary>
        public static string StripMailSubjectPrefixes(this string value)
        {
            return Regex.Replace(value,
                                 @"^(\s*(re|fw|fwd|aw|wg):\s*)+",
                                 string.Empty,
                                 RegexOptions.IgnoreCase);
        }

        public static string StripHtmlTags(this string value)
        {
            // A null or whitespace result from the conversion is returned as it is; otherwise
            // non-breaking spaces become plain spaces before the text is flattened.
            var result = HtmlToText.ConvertHtml(value);

            if (string.IsNullOrWhiteSpace(result)) return result;

            result = Regex.Replace(result, "\u00A0", " "); // Non breaking spaces are normal blanks.
            return result.ToSingleLine();
        }

        public static string ToSingleLine(this string value)
        {
            // Line breaks turn into spaces, runs of two or more spaces shrink to one, and the ends
            // are trimmed: "a\r\n\r\nb " gives "a b". Tabs are not collapsed.
            var data = Regex.Replace(value, @"((\r)?\n)", " ");
            data = Regex.Replace(data, @"( ){2,}", " ");
            return data.Trim();
        }

    }
}
