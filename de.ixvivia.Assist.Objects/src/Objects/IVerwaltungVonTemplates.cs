/*
 * Declares five Template operations internal to the assembly, all with one IObjectAdministration
 * parameter and a string result; the interface defines no shared state and no required call order.
 */
namespace de.ixvivia.Assist.Objects.Objects;
internal interface IVerwaltungVonTemplates {
	string TemplateAusTemplatesÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string TemplateInTemplatesAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string TemplateAusTemplatesLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string TemplateAusTemplatesNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string TemplateAusTemplatesNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
}
