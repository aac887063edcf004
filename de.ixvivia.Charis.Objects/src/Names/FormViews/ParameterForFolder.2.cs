/*
 * Holds the lower-case label of the parameter for folder form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class ParameterForFolder
{
    public static string ParameterForFolder_ => "parameter for folder";
}
