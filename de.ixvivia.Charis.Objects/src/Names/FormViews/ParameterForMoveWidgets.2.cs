/*
 * Holds the lower-case label of the parameter for move widgets form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class ParameterForMoveWidgets
{
    public static string ParameterForMoveWidgets_ => "parameter for move widgets";
}
