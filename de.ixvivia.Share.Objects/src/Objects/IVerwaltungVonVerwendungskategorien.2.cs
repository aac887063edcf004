/*
 * Declares an internal interface of five Verwendungskategorie list actions, covering open, create,
 * delete and reordering up or down. Each takes an IObjectAdministration and returns a string, like
 * the other Aus/In list contracts.
 */
using de.ixvivia.Charis.Interfaces;
using System.Security.Cryptography;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IVerwaltungVonVerwendungskategorien
    {
        string VerwendungskategorieAusVerwendungskategorienÖffnen(IObjectAdministration admin);
        string VerwendungskategorieInVerwendungskategorienAnlegen(IObjectAdministration admin);
        string VerwendungskategorieAusVerwendungskategorienLöschen(IObjectAdministration admin);
        string VerwendungskategorieAusVerwendungskategorienNachOben(IObjectAdministration admin);
        string VerwendungskategorieAusVerwendungskategorienNachUnten(IObjectAdministration admin);
    }
}
