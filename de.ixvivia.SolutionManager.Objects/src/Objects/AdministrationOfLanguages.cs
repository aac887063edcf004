namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Represents a language administration object.
/// </summary>
public class AdministrationOfLanguages : AdministrationOfLanguagesBase, IAdministrationOfLanguages
{

}
