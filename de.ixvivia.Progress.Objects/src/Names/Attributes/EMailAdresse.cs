/*
 * Static string properties give the attribute names of EMailAdresse, and each getter returns its
 * own name as a literal.
 */
namespace de.ixvivia.Progress.Objects.Names.Attributes
{
	using de.ixvivia.Charis.Objects.SqlHelper;

	public static class EMailAdresse
	{
		public static string Id {
            get { return "Id"; }
        }
		public static string Loid {
            get { return "Loid"; }
        }
		public static string CreatedOn {
            get { return "CreatedOn"; }
        }
		public static string UpdatedOn {
            get { return "UpdatedOn"; }
        }
		public static string SortKey {
            get { return "SortKey"; }
        }
		/// <summary>
		/// The same text is also an attribute name in Telefonnummer, and Ansprechperson in turn
		/// carries an EMailAdressen name.
		/// </summary>
		public static string Ansprechperson {
            get { return "Ansprechperson"; }
        }
		public static string Adresse {
            get { return "Adresse"; }
        }
		public static string Kategorie {
            get { return "Kategorie"; }
        }
		/// <summary>
		/// This matches the end of Ansprechperson.EMailsBeiEmpfangAusblenden but is a separate,
		/// shorter string.
		/// </summary>
		public static string BeiEmpfangAusblenden {
            get { return "BeiEmpfangAusblenden"; }
        }
		public static string Bemerkung {
            get { return "Bemerkung"; }
        }
	}
}
