/*
 * Pairs getters for a Lösung list and a Mengenanzeige string with two string-returning operations
 * that take an IObjectAdministration.
 */
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;
namespace de.ixvivia.Assist.Objects.Objects;
internal interface IVerwaltungVonLösungen {
	#region Von Method GetLöschenMöglich
	/// <summary>
	/// bool? result: null is a third case callers must handle.
	/// </summary>
	bool? GetLöschenMöglich();
	#endregion
	#region Von Method GetMengenanzeige
	string GetMengenanzeige();
	#endregion
	#region Von Method GetLösungen
	IList<Lösung> GetLösungen();
	#endregion
	#region Von Method LösungAusLösungenÖffnen
	string LösungAusLösungenÖffnen(IObjectAdministration admin);
	#endregion
	#region Von Method LösungAusLösungenLöschen
	string LösungAusLösungenLöschen(IObjectAdministration admin);
	#endregion
}
