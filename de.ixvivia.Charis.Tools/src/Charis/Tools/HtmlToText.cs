/*
 * Converts HTML to plain text by parsing it with HtmlAgilityPack and walking the node tree
 * recursively into one StringWriter. A single state object is passed through every call and is
 * changed in place. It records whether a separating space is pending, whether any text has been
 * written yet, whether the output just ended in a line break, and the number of the last item in
 * the current list. Text nodes are decoded and collapsed, then written word by word with at most
 * one space between them. Block elements add line breaks around their content, but never before
 * the first text and never twice in a row.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// Turns HTML, e.g. the body of a mail, into plain text: tags, comments, scripts and styles are
    /// dropped, entities decoded, white space collapsed as a browser does, block elements and line
    /// breaks start a new line, list items get a bullet or their number.
    /// </summary>
    public static class HtmlToText
    {
        /// <summary>
        /// Elements listed here get a line break before and after their content; td and th are not
        /// listed, so table cells are only separated by a space.
        /// </summary>
        private static readonly string[] blockElements =
        {
            "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "table", "tr", "ul", "ol", "li", "blockquote",
            "pre", "hr", "address", "section", "article", "header", "footer", "form", "dl", "dt", "dd",
        };

        public static string ConvertHtml(string html)
        {
            // Null or empty input is returned as it is, so null stays null.
            if (string.IsNullOrEmpty(html)) return html;

            var document = new HtmlDocument();
            document.LoadHtml(html);

            using var writer = new StringWriter();
            convertContentTo(document.DocumentNode, writer, new PreceedingDomTextInfo(false));
            // Only trailing breaks need trimming, because writeLineBreak writes nothing until the
            // first text has been written.
            return writer.ToString().TrimEnd('\r', '\n');
        }

        private static void convertContentTo(HtmlNode node, TextWriter writer, PreceedingDomTextInfo info)
        {
            foreach (var child in node.ChildNodes)
            {
                convertTo(child, writer, info);
            }
        }

        private static void convertTo(HtmlNode node, TextWriter writer, PreceedingDomTextInfo info)
        {
            // Comment nodes and any other node type match no case and are skipped together with
            // their content.
            switch (node.NodeType)
            {
                case HtmlNodeType.Document:
                    convertContentTo(node, writer, info);
                    break;
                case HtmlNodeType.Text:
                    // Entities are decoded before collapsing, so a decoded no-break space is not
                    // one of the characters the regex collapses; decoded "&lt;" stays text and
                    // never becomes a tag.
                    writeText(HtmlEntity.DeEntitize(((HtmlTextNode)node).Text), writer, info);
                    break;
                case HtmlNodeType.Element:
                    convertElement(node, writer, info);
                    break;
            }
        }

        private static void convertElement(HtmlNode node, TextWriter writer, PreceedingDomTextInfo info)
        {
            switch (node.Name)
            {
                case "script":
                case "style":
                case "head":
                    // These elements are dropped together with everything inside them.
                    return;
                case "br":
                    writeLineBreak(writer, info);
                    return;
                case "td":
                case "th":
                    // The pending space separates this cell's text from the previous cell's text;
                    // processing continues like any other element.
                    info.WritePrecedingWhiteSpace = true;
                    break;
            }

            var isBlock = blockElements.Contains(node.Name);
            if (isBlock) startNewLine(writer, info);

            if (node.Name == "li")
            {
                // Only a direct child of ol is numbered, and the counter is incremented before
                // use, so the first item gets "1."; for example "<ol><li>a<li>b</ol>" becomes "1.
                // a", a line break, then "2. b".
                writeWord(node.ParentNode?.Name == "ol" ? $"{++info.ListIndex}." : "*", writer, info);
                info.WritePrecedingWhiteSpace = true;
            }

            // Each list counts its own items; the numbering of an outer list goes on after it.
            var listIndex = info.ListIndex;
            if (node.Name == "ol" || node.Name == "ul") info.ListIndex = 0;

            convertContentTo(node, writer, info);

            info.ListIndex = listIndex;
            // Because startNewLine checks LastCharWasSpace, nested blocks such as
            // "<div><p>x</p></div>" produce only one break before and one after "x".
            if (isBlock) startNewLine(writer, info);
        }

        private static void writeText(string text, TextWriter writer, PreceedingDomTextInfo info)
        {
            // Only HTML white space collapses; a non-breaking space stays in the text.
            var collapsed = Regex.Replace(text, "[ \t\r\n\f]+", " ");
            // Leading white space sets the pending space but never clears a space already pending
            // from an earlier node.
            if (collapsed.StartsWith(' ')) info.WritePrecedingWhiteSpace = true;

            var word = collapsed.Trim(' ');
            // A text node made only of white space leaves nothing but the pending space, so "a
            // <b>b</b>" still gets its space.
            if (word.Length == 0) return;

            writeWord(word, writer, info);
            // Trailing white space is carried over to the next word, which may come from a
            // different node.
            info.WritePrecedingWhiteSpace = collapsed.EndsWith(' ');
        }

        private static void writeWord(string word, TextWriter writer, PreceedingDomTextInfo info)
        {
            // A space is written only when one is pending, some text already exists and the output
            // does not end in a line break, so a line never starts with a space.
            if (info.WritePrecedingWhiteSpace && info.IsFirstTextOfDocWritten && !info.LastCharWasSpace)
            {
                writer.Write(' ');
            }

            writer.Write(word);
            info.IsFirstTextOfDocWritten.Value = true;
            info.LastCharWasSpace = false;
            info.WritePrecedingWhiteSpace = false;
        }

        private static void startNewLine(TextWriter writer, PreceedingDomTextInfo info)
        {
            // Block boundaries never create blank lines; a br calls writeLineBreak directly, so
            // "<br><br>" after text does give an empty line.
            if (info.IsFirstTextOfDocWritten && !info.LastCharWasSpace) writeLineBreak(writer, info);
        }

        private static void writeLineBreak(TextWriter writer, PreceedingDomTextInfo info)
        {
            // Breaks before the first text are dropped, so the output never starts with blank
            // lines.
            if (!info.IsFirstTextOfDocWritten) return;

            writer.WriteLine();
            info.LastCharWasSpace = true;
            info.WritePrecedingWhiteSpace = false;
        }
    }
}
