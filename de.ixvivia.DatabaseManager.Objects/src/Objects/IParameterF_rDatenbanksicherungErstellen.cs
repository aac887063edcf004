/*
 * Internal contract of change callbacks for ParameterFürDatenbanksicherungErstellen. Object-typed
 * callbacks receive the Charis base type through the alias, flag callbacks take bool? old and new
 * values, and one getter lists string names.
 */
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IParameterFürDatenbanksicherungErstellen
{
    void DatenbanknameQuelleChanged(Object previousValue, Object newValue);
    void DatumAnhängenChanged(bool? previousValue, bool? newValue);
    void UhrzeitAnhängenChanged(bool? previousValue, bool? newValue);
    void NurSelektierteDatenbankChanged(bool? previousValue, bool? newValue);
    void AlleDatenbankenChanged(bool? previousValue, bool? newValue);
    void ImportierenInChanged(Object previousValue, Object newValue);
    IList<string> GetMöglicheDatenbanknamenZiel();
}
