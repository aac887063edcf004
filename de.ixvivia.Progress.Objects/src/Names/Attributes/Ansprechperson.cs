/*
 * Exposes the attribute names of Ansprechperson as read-only static string properties, each
 * returning a literal identical to its own name. Callers use these properties instead of typing
 * the strings, so a name changes in one place. No state is kept, and every call returns the same
 * literal.
 */
namespace de.ixvivia.Progress.Objects.Names.Attributes
{
	using de.ixvivia.Charis.Objects.SqlHelper;

	public static class Ansprechperson
	{
		/// <summary>
		/// Id, Loid, CreatedOn, UpdatedOn and SortKey head every attribute-name class here and also
		/// UserPrivilegeBase.ColumnNames. Because they are properties rather than const fields,
		/// these names can't be used as switch case labels or attribute arguments.
		/// </summary>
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
		public static string Organisation {
            get { return "Organisation"; }
        }
		public static string Anzeige {
            get { return "Anzeige"; }
        }
		public static string Titel {
            get { return "Titel"; }
        }
		public static string Vorname {
            get { return "Vorname"; }
        }
		public static string Nachname {
            get { return "Nachname"; }
        }
		public static string Bezeichnung {
            get { return "Bezeichnung"; }
        }
		public static string Funktion {
            get { return "Funktion"; }
        }
		public static string EMailAdresse {
            get { return "EMailAdresse"; }
        }
		public static string Bemerkung {
            get { return "Bemerkung"; }
        }
		/// <summary>
		/// The returned name keeps its umlaut, so any comparison has to use exactly this string.
		/// </summary>
		public static string Domäne {
            get { return "Domäne"; }
        }
		public static string EMailsBeiEmpfangAusblenden {
            get { return "EMailsBeiEmpfangAusblenden"; }
        }
		public static string Adressen {
            get { return "Adressen"; }
        }
		public static string EMailAdressen {
            get { return "EMailAdressen"; }
        }
		public static string Telefonnummern {
            get { return "Telefonnummern"; }
        }
		public static string TelefonnummerAnzeige {
            get { return "TelefonnummerAnzeige"; }
        }
		public static string MobiltelefonnummerAnzeige {
            get { return "MobiltelefonnummerAnzeige"; }
        }
	}
}
