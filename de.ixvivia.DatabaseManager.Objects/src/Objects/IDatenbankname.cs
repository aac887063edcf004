/*
 * Internal contract with the same SicherungErstellen, VonSicherungWiederherstellen and
 * BacpacOrdnerÖffnen signatures as IDatenbankinstanz. It adds open, create, delete and move
 * actions on the Datenbanksicherungen list.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IDatenbankname
{
    /// <summary>
    /// Uses ParameterFürDatenbanksicherungErstellen, as IDatenbankinstanz does, so both types
    /// accept the same parameter objects.
    /// </summary>
    bool SicherungErstellen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter);
    string SicherungErstellen(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter);
    bool VonSicherungWiederherstellen_PrepareParameter(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter);
    string VonSicherungWiederherstellen(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter);
    string BacpacOrdnerÖffnen(IObjectAdministration admin);
    string DatenbanksicherungAusDatenbanksicherungenÖffnen(IObjectAdministration admin);
    string DatenbanksicherungInDatenbanksicherungenAnlegen(IObjectAdministration admin);
    string DatenbanksicherungAusDatenbanksicherungenLöschen(IObjectAdministration admin);
    string DatenbanksicherungAusDatenbanksicherungenNachOben(IObjectAdministration admin);
    string DatenbanksicherungAusDatenbanksicherungenNachUnten(IObjectAdministration admin);
}
