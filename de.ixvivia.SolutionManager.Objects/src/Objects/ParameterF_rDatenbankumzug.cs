namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// In dieser Klasse werden alle Parameter (außer admin) zusammengefasst, die für Methoden des Interfaces
/// IVerwaltungVonLösungenBase notwendig sind.
/// </summary>
public class ParameterFürDatenbankumzug : ParameterFürDatenbankumzugBase, IParameterFürDatenbankumzug
{
}
