/*
 * Sets the paper type to A4 when a document is constructed.
 */
namespace de.ixvivia.Charis.Tools.HtmlToPdf
{
	public class PdfDocumentA4 : PdfDocument
	{
		public PdfDocumentA4()
		{
			PaperType = PaperType.A4;
		}
	}
}
