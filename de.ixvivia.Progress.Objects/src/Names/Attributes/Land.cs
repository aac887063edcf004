/*
 * Attribute names of Land as static properties; each getter returns its own name as a literal and
 * keeps no state.
 */
namespace de.ixvivia.Progress.Objects.Names.Attributes
{
	using de.ixvivia.Charis.Objects.SqlHelper;

	public static class Land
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
		public static string Name {
            get { return "Name"; }
        }
		/// <summary>
		/// The returned name contains an umlaut and must be matched exactly.
		/// </summary>
		public static string AbkürzungIso2 {
            get { return "AbkürzungIso2"; }
        }
	}
}
