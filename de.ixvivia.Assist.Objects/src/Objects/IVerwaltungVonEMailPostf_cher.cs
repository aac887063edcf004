/*
 * Declares an assembly-internal contract of five EMailPostfach operations that share one shape: an
 * IObjectAdministration goes in and a string comes back, with no state or call order fixed here.
 */
namespace de.ixvivia.Assist.Objects.Objects;
internal interface IVerwaltungVonEMailPostfächer {
	string EMailPostfachAusEMailPostfächerÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string EMailPostfachInEMailPostfächerAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string EMailPostfachAusEMailPostfächerLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string EMailPostfachAusEMailPostfächerNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string EMailPostfachAusEMailPostfächerNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
}
