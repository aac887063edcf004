/*
 * Declares five Ereignistyp operations for use inside this assembly; every one takes an
 * IObjectAdministration and returns a string, and nothing here holds state or fixes the order of
 * calls.
 */
namespace de.ixvivia.Assist.Objects.Objects;
internal interface IVerwaltungVonEreignistyp {
	string EreignistypAusEreignistypÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string EreignistypInEreignistypAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string EreignistypAusEreignistypLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string EreignistypAusEreignistypNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string EreignistypAusEreignistypNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
}
