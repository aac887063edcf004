/*
 * Tests converting HTML to PDF by writing a temporary HTML page, converting it, and reading the
 * PDF's text back with pdftotext. The test files and PDFs are deleted in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using de.ixvivia.Charis.Tools.HtmlToPdf;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    // Runs Debian's wkhtmltopdf (package wkhtmltopdf); the text is read back with pdftotext (poppler-utils).
    public class PdfConvertTests
    {
        private static string page(string html)
        {
            // A GUID file name keeps pages from different tests apart.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
            File.WriteAllText(file, html);
            return file;
        }

        private static string pdfText(string pdf)
        {
            // The "-" argument makes pdftotext write the text to standard output.
            var startInfo = new ProcessStartInfo("pdftotext") { RedirectStandardOutput = true };
            startInfo.ArgumentList.Add(pdf);
            startInfo.ArgumentList.Add("-");
            using var process = System.Diagnostics.Process.Start(startInfo);
            // Output is read to the end before WaitForExit, so a full pipe cannot block the child
            // process while the test waits for it.
            var text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return text;
        }

        [Fact]
        public void UrlBecomesPdfFileWithItsText()
        {
            var html = page("<html><body><h1>Rechnung 4711</h1><p>Betrag: 120 Euro</p></body></html>");
            // This overload takes a URL string. Uri.AbsoluteUri turns the local path into a file
            // URI, and the call returns the path of the PDF written.
            var pdf = HtmlToPdfConverter.Convert(new Uri(html).AbsoluteUri);
            try
            {
                // Every PDF file begins with "%PDF-".
                Assert.StartsWith("%PDF-", Encoding.ASCII.GetString(File.ReadAllBytes(pdf), 0, 5));
                var text = pdfText(pdf);
                Assert.Contains("Rechnung 4711", text);
                Assert.Contains("Betrag: 120 Euro", text);
            }
            finally
            {
                File.Delete(html);
                File.Delete(pdf);
            }
        }

        [Fact]
        public void LandscapeDocumentGivesWideA4Pages()
        {
            var html = page("<html><body><p>Quer</p></body></html>");
            // Here the Url is the plain file path, not a file URI.
            var pdf = HtmlToPdfConverter.Convert(new PdfDocumentA4Landscape { Url = html });
            try
            {
                // A page 842 points wide is the long side of A4, so the page lies in landscape.
                // The MediaBox is searched for in the raw file text.
                Assert.Contains("/MediaBox [0 0 842", Encoding.ASCII.GetString(File.ReadAllBytes(pdf)));
                Assert.Contains("Quer", pdfText(pdf));
            }
            finally
            {
                File.Delete(html);
                File.Delete(pdf);
            }
        }
    }
}
