/*
 * Contract exposing a Ticket list, a GetAnzeige string and a nullable int from GetAnzahl, together
 * with six operations that take an IObjectAdministration and return a string.
 */
namespace de.ixvivia.Assist.Objects.Objects;
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;
internal interface IVerwaltungVonTickets {
	#region Von Method GetTickets
	IList<Ticket> GetTickets();
	#endregion
	#region Von Method GetAnzeige
	string GetAnzeige();
	#endregion
	#region Von Method GetAnzahl
	/// <summary>
	/// int? result: null must be handled apart from zero.
	/// </summary>
	int? GetAnzahl();
	#endregion
	#region Von Method TicketAusTicketsÖffnen
	string TicketAusTicketsÖffnen(IObjectAdministration admin);
	#endregion
	#region Von Method TicketInTicketsAnlegen
	/// <summary>
	/// The only operation here needing input beyond the admin; a ParameterFürNeuesTicket is passed
	/// alongside it.
	/// </summary>
	string TicketInTicketsAnlegen(IObjectAdministration admin, ParameterFürNeuesTicket parameter);
	#endregion
	#region Von Method TicketAusTicketsLöschen
	string TicketAusTicketsLöschen(IObjectAdministration admin);
	#endregion
	#region Von Method TicketnummerKopieren
	string TicketnummerKopieren(IObjectAdministration admin);
	#endregion
	#region Von Method TicketTitelKopieren
	string TicketTitelKopieren(IObjectAdministration admin);
	#endregion
	#region Von Method FilterZurücksetzen
	string FilterZurücksetzen(IObjectAdministration admin);
	#endregion
}
