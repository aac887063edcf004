namespace de.ixvivia.Charis.Tools.HtmlToPdf
{
	/// <summary>
	/// The page to convert and how it is laid out.
	/// </summary>
	public class PdfDocument
	{
		/// <summary>
		/// Address of the page: a URL or a local file path.
		/// </summary>
		public string Url { get; set; }

		public PaperType PaperType { get; set; }

		/// <summary>
		/// One of the <see cref="HtmlToPdf.Orientation"/> values; null keeps the converter's default.
		/// </summary>
		public string Orientation { get; set; }

		public string FooterFontName { get; set; }

		public string FooterFontSize { get; set; }

		/// <summary>
		/// Right footer text; [page] and [topage] are filled per page.
		/// </summary>
		public string FooterRight { get; set; }
	}

	public enum PaperType
	{
		A4,
	}
}
