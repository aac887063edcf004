using System;

namespace de.ixvivia.Charis.Tools.HtmlToPdf
{
	public class PdfConvertException : Exception
	{
		public PdfConvertException(string msg) : base(msg)
		{ }
	}

	public class HtmlToPdfConverter
	{
		/// <summary>
		/// Converts an PdfDocument to a file, temporary placed in the temp directory.
		/// </summary>
		/// <param name="pdfDocument">the document to be converted</param>
		/// <returns>the file path of the generated file.</returns>
		public static string Convert(PdfDocument pdfDocument)
		{
			// A fresh temp path per call, so concurrent conversions never share an output file;
			// the caller owns and deletes it.
			string outfile = PathExtension.GetTempFileName(".pdf");

			PdfOutput output = new PdfOutput();
			output.OutputFilePath = outfile;

			PdfConvert.ConvertHtmlToPdf(pdfDocument, output);

			return outfile;
		}

		/// <summary>
		/// converts a url to pdf.
		/// </summary>
		/// <param name="source">the url that should be converted.</param>
		/// <returns>the file path of the generated file.</returns>
		public static string Convert(string source)
		{
			string outfile = PathExtension.GetTempFileName(".pdf");

			PdfDocument doc = new PdfDocument();
			doc.Url = source;
			doc.PaperType = PaperType.A4;
			doc.FooterFontName = "Arial";
			doc.FooterFontSize = "6";
			// Placeholders in the right footer are filled per page, giving "3/7" on page three of
			// seven.
			doc.FooterRight = "[page]/[topage]";

			PdfOutput output = new PdfOutput();
			output.OutputFilePath = outfile;

			PdfConvert.ConvertHtmlToPdf(doc, output);

			return outfile;
		}
	}

	/// <summary>
	/// Names usable as orientation values; the fields are mutable statics, not constants.
	/// </summary>
	public class Orientation
	{
		public static string Portrait = "Portrait";
		public static string Landscape = "Landscape";
	}
}
