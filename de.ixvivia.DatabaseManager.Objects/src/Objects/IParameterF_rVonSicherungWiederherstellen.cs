/*
 * Internal contract with change callbacks for Datenbankname (a Charis Object) and Dateiname (a
 * string), plus two getters of string lists.
 */
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IParameterFürVonSicherungWiederherstellen
{
    void DatenbanknameChanged(Object previousValue, Object newValue);
    void DateinameChanged(string previousValue, string newValue);
    IList<string> GetMöglicheDateinamen();
    IList<string> GetMöglicheZieldatenbanknamen();
}
