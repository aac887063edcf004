/*
 * Contract combining getters for a Ticketabbrechnung list, an Ereignis list and a nullable bool
 * with eight operations, each taking an IObjectAdministration and returning a string. Five follow
 * the same Öffnen, Anlegen, Löschen, NachOben, NachUnten pattern as the other contracts in this
 * namespace; PreviewErstellen, AbrechnungErstellen and KombinierteVorschau add three more. No call
 * order is stated.
 */
namespace de.ixvivia.Assist.Objects.Objects;
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;
internal interface IVerwaltungVonTicketabbrechnungen {
	#region Von Method GetTicketabbrechnungen
	IList<Ticketabbrechnung> GetTicketabbrechnungen();
	#endregion
	#region Von Method GetEreignisse
	IList<Ereignis> GetEreignisse();
	#endregion
	#region Von Method GetDatumIstGesetzt
	/// <summary>
	/// bool? result: callers must handle null separately from false.
	/// </summary>
	bool? GetDatumIstGesetzt();
	#endregion
	#region Von Method TicketabbrechnungAusTicketabbrechnungenÖffnen
	string TicketabbrechnungAusTicketabbrechnungenÖffnen(IObjectAdministration admin);
	#endregion
	#region Von Method TicketabbrechnungInTicketabbrechnungenAnlegen
	string TicketabbrechnungInTicketabbrechnungenAnlegen(IObjectAdministration admin);
	#endregion
	#region Von Method TicketabbrechnungAusTicketabbrechnungenLöschen
	string TicketabbrechnungAusTicketabbrechnungenLöschen(IObjectAdministration admin);
	#endregion
	#region Von Method TicketabbrechnungAusTicketabbrechnungenNachOben
	string TicketabbrechnungAusTicketabbrechnungenNachOben(IObjectAdministration admin);
	#endregion
	#region Von Method TicketabbrechnungAusTicketabbrechnungenNachUnten
	string TicketabbrechnungAusTicketabbrechnungenNachUnten(IObjectAdministration admin);
	#endregion
	#region Von Method PreviewErstellen
	/// <summary>
	/// Shares the single-admin, string-return signature of the other operations.
	/// </summary>
	string PreviewErstellen(IObjectAdministration admin);
	#endregion
	#region Von Method AbrechnungErstellen
	string AbrechnungErstellen(IObjectAdministration admin);
	#endregion
	#region Von Method KombinierteVorschau
	string KombinierteVorschau(IObjectAdministration admin);
	#endregion
}
