/*
 * Declares five Sprache operations internal to this assembly, each accepting an
 * IObjectAdministration and returning a string; no state or call order is defined here.
 */
namespace de.ixvivia.Assist.Objects.Objects;
internal interface IVerwaltungVonSprachenCore {
	string SpracheAusSprachenÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string SpracheInSprachenAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string SpracheAusSprachenLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string SpracheAusSprachenNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string SpracheAusSprachenNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
}
