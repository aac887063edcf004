/*
 * Static string properties name the attributes of Telefonnummer; every getter returns a literal
 * equal to its property name, so the values never change at run time.
 */
namespace de.ixvivia.Progress.Objects.Names.Attributes
{
	using de.ixvivia.Charis.Objects.SqlHelper;

	public static class Telefonnummer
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
		public static string Ansprechperson {
            get { return "Ansprechperson"; }
        }
		public static string Nummer {
            get { return "Nummer"; }
        }
		/// <summary>
		/// Of these classes, only Telefonnummer has NurImNotfallBenutzen, while Kategorie appears
		/// with identical text in EMailAdresse.
		/// </summary>
		public static string NurImNotfallBenutzen {
            get { return "NurImNotfallBenutzen"; }
        }
		public static string Bemerkung {
            get { return "Bemerkung"; }
        }
		public static string Kategorie {
            get { return "Kategorie"; }
        }
	}
}
