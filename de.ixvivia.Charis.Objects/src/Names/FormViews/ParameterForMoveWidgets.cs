/*
 * Returns the constant title "parameter for move widgets".
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class ParameterForMoveWidgets
    {
        public static string ParameterForMoveWidgets_ => "parameter for move widgets";
    }
}
