/*
 * Declares five Organisation operations for this assembly only, each receiving an
 * IObjectAdministration and yielding a string; being an interface, it keeps no state and demands
 * no particular call sequence.
 */
namespace de.ixvivia.Assist.Objects.Objects;

internal interface IVerwaltungVonOrganisationen {
    string OrganisationAusOrganisationenÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string OrganisationInOrganisationenAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string OrganisationAusOrganisationenLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string OrganisationAusOrganisationenNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
	string OrganisationAusOrganisationenNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
}
