/*
 * Internal contract mirroring IVerwaltungVonDatenbanken for Datenbankinstanz entries, with one
 * extra action.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IVerwaltungVonDatenbankinstanzen
{
    IList<Organisation> GetErlaubteOrgniasationen();
    string GetAnzeige();
    IList<Datenbankinstanz> GetDatenbankinstanzen();
    string DatenbankinstanzAusDatenbankinstanzenÖffnen(IObjectAdministration admin);
    string DatenbankinstanzInDatenbankinstanzenAnlegen(IObjectAdministration admin);
    string DatenbankinstanzAusDatenbankinstanzenLöschen(IObjectAdministration admin);
    string DatenbankinstanzAusDatenbankinstanzenNachOben(IObjectAdministration admin);
    string DatenbankinstanzAusDatenbankinstanzenNachUnten(IObjectAdministration admin);
    /// <summary>
    /// Unlike IDatenbankinstanz.AutomatischErkennen, this takes only the IObjectAdministration, has
    /// no Datenbankzugangsdaten parameter and has no prepare step.
    /// </summary>
    string AutomatischErkennen(IObjectAdministration admin);
}
