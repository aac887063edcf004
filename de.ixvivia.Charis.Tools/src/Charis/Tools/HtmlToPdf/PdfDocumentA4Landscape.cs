/*
 * Keeps the A4 paper type and switches the orientation to landscape.
 */
namespace de.ixvivia.Charis.Tools.HtmlToPdf
{
	public class PdfDocumentA4Landscape : PdfDocumentA4
	{
		public PdfDocumentA4Landscape()
		{
			Orientation = HtmlToPdf.Orientation.Landscape;
		}
	}
}
