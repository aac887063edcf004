/*
 * Attribute names of Verwendungskategorie, each a static property returning its own name: the five
 * shared names plus Bezeichnung, which Ansprechperson also has.
 */
namespace de.ixvivia.Progress.Objects.Names.Attributes
{
	using de.ixvivia.Charis.Objects.SqlHelper;

	public static class Verwendungskategorie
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
		public static string Bezeichnung {
            get { return "Bezeichnung"; }
        }
	}
}
