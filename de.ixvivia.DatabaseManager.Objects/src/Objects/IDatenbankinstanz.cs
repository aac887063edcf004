/*
 * Internal contract combining change callbacks, getters, actions on the Datenbankname list and
 * three operations that take parameter objects. The Object alias makes the Server callback receive
 * the Charis base Object type rather than System.Object.
 */
using de.ixvivia.Charis.Interfaces;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IDatenbankinstanz
{
    void ServerChanged(Object previousValue, Object newValue);
    void ServernameChanged(string previousValue, string newValue);
    IList<Organisation> GetErlaubteOrgniasationen();
    bool? GetAuthentifizierungErforderlich();
    string GetAnzeige();
    string GetDatenbanknamenAnzeige();
    IList<Datenbankname> GetDatenbanknamen();
    string DatenbanknameAusDatenbanknamenÖffnen(IObjectAdministration admin);
    string DatenbanknameInDatenbanknamenAnlegen(IObjectAdministration admin);
    string DatenbanknameAusDatenbanknamenLöschen(IObjectAdministration admin);
    /// <summary>
    /// Each _PrepareParameter method returns bool and shares its parameter type with the
    /// string-returning operation declared after it, so one parameter object fits both calls.
    /// </summary>
    bool AutomatischErkennen_PrepareParameter(IObjectAdministration admin, Datenbankzugangsdaten parameter);
    string AutomatischErkennen(IObjectAdministration admin, Datenbankzugangsdaten parameter);
    bool SicherungErstellen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter);
    string SicherungErstellen(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter);
    bool VonSicherungWiederherstellen_PrepareParameter(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter);
    string VonSicherungWiederherstellen(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter);
    string BacpacOrdnerÖffnen(IObjectAdministration admin);
}
