/*
 * Combines getters around a Kunde list with two string-returning operations that take an
 * IObjectAdministration.
 */
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;
namespace de.ixvivia.Assist.Objects.Objects;
internal interface IVerwaltungVonKunden {
	#region Von Method GetMengenanzeige
	string GetMengenanzeige();
	#endregion
	#region Von Method GetKunden
	IList<Kunde> GetKunden();
	#endregion
	#region Von Method GetLöschenMöglich
	/// <summary>
	/// Nullable result: callers must treat null as a third case besides true and false.
	/// </summary>
	bool? GetLöschenMöglich();
	#endregion
	#region Von Method KundeAusKundenÖffnen
	string KundeAusKundenÖffnen(IObjectAdministration admin);
	#endregion
	#region Von Method KundeAusKundenLöschen
	string KundeAusKundenLöschen(IObjectAdministration admin);
	#endregion
}
