/*
 * Holds settable output targets: a file path, a stream, and a callback taking a document and
 * bytes.
 */
using System;
using System.IO;

namespace de.ixvivia.Charis.Tools.HtmlToPdf
{
	public class PdfOutput
	{
		public string OutputFilePath { get; set; }

		public Stream OutputStream { get; set; }

		public Action<PdfDocument, byte[]> OutputCallback { get; set; }
	}
}
