/*
 * Declares an assembly-internal contract of five Dringlichkeit operations, each taking an
 * IObjectAdministration and returning a string; the interface itself holds no state and imposes no
 * call order.
 */
namespace de.ixvivia.Assist.Objects.Objects;
internal interface IVerwaltungVonDringlichkeiten {
	string DringlichkeitAusDringlichkeitenÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string DringlichkeitInDringlichkeitenAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string DringlichkeitAusDringlichkeitenLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string DringlichkeitAusDringlichkeitenNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string DringlichkeitAusDringlichkeitenNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
}
