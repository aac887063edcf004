/*
 * Declares five Templateinhalt operations visible only within this assembly; every one takes an
 * IObjectAdministration as its sole argument and hands back a string, with no state or required
 * call order.
 */
namespace de.ixvivia.Assist.Objects.Objects;
internal interface IVerwaltungVonTemplateinhalt {
	string TemplateinhaltAusTemplateinhaltÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string TemplateinhaltInTemplateinhaltAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string TemplateinhaltAusTemplateinhaltLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string TemplateinhaltAusTemplateinhaltNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string TemplateinhaltAusTemplateinhaltNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
}
