using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using MimeKit;
using MimeKit.Text;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// Renders the body of a mail as HTML for a preview: its HTML part, else its text part converted to
    /// HTML. Images of the surrounding multipart/related that the HTML references by "cid:" are embedded
    /// as data URIs, so the HTML stands on its own once stored.
    /// </summary>
    public class HtmlPreviewVisitor : MimeVisitor
    {
        private readonly List<MultipartRelated> related = new List<MultipartRelated>();

        public string HtmlBody { get; private set; }

        protected override void VisitMultipartAlternative(MultipartAlternative alternative)
        {
            // The last alternative is the richest one.
            for (int i = alternative.Count - 1; i >= 0 && HtmlBody == null; i--)
                alternative[i].Accept(this);
        }

        protected override void VisitMultipartRelated(MultipartRelated multipartRelated)
        {
            related.Add(multipartRelated);
            multipartRelated.Root?.Accept(this);
            related.RemoveAt(related.Count - 1);
        }

        protected override void VisitTextPart(TextPart entity)
        {
            if (HtmlBody != null || entity.IsAttachment) return;
            if (entity.IsHtml)
                HtmlBody = Regex.Replace(entity.Text, @"(?<=src\s*=\s*[""']?)cid:[^""'\s>]+", m => toDataUri(m.Value) ?? m.Value, RegexOptions.IgnoreCase);
            else if (entity.IsPlain)
                HtmlBody = new TextToHtml().Convert(entity.Text);
        }

        private string toDataUri(string cid)
        {
            for (int i = related.Count - 1; i >= 0; i--)
            {
                int index = related[i].IndexOf(new Uri(cid));
                if (index < 0 || !(related[i][index] is MimePart image)) continue;
                using var stream = new MemoryStream();
                image.Content.DecodeTo(stream);
                return $"data:{image.ContentType.MimeType};base64,{Convert.ToBase64String(stream.ToArray())}";
            }
            return null;
        }
    }
}
