/*
 * Holds the lower-case label of the parameter for entity diagram form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class ParameterForEntityDiagram
{
    public static string ParameterForEntityDiagram_ => "parameter for entity diagram";
}
