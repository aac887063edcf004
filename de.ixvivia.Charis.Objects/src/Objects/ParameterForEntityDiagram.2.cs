/*
 * Diagram parameter object with no members beyond ParameterForEntityDiagramBase.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    public class ParameterForEntityDiagram : Objects.ParameterForEntityDiagramBase, Interfaces.IParameterForEntityDiagram
    {
    }
}
