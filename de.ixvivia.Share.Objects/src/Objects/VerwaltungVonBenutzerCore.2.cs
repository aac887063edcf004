/*
 * Declares the concrete user-administration object with no members of its own, so every value,
 * query and persistence step comes from its base class.
 */
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.Share.Objects.Objects {
	public class VerwaltungVonBenutzerCore : VerwaltungVonBenutzerCoreBase, IVerwaltungVonBenutzerCore {

		#region constructor

		public VerwaltungVonBenutzerCore() {

		}

		#endregion

		#region constructors

		#endregion

		#region methods

		#endregion

		#region events

		#endregion

		#region properties

		#endregion

		#region copy methods

		#endregion

	}
}
