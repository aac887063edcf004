/*
 * Holds the lower-case label of the parameter for file form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class ParameterForFile
{
    public static string ParameterForFile_ => "parameter for file";
}
