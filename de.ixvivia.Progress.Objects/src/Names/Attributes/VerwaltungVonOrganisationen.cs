/*
 * Holds the attribute names of VerwaltungVonOrganisationen as static properties that return their
 * own names.
 */
namespace de.ixvivia.Progress.Objects.Names.Attributes
{
	using de.ixvivia.Charis.Objects.SqlHelper;

	public static class VerwaltungVonOrganisationen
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
		/// Owner and Suchbegriff occur in no other attribute-name class here; like the rest, this
		/// getter just returns its own name as a literal.
		/// </summary>
		public static string Owner {
            get { return "Owner"; }
        }
		public static string Suchbegriff {
            get { return "Suchbegriff"; }
        }
		public static string Anzeige {
            get { return "Anzeige"; }
        }
		public static string Organisationen {
            get { return "Organisationen"; }
        }
	}
}
