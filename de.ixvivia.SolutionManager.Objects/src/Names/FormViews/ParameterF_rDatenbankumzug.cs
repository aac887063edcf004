/*
 * The literal keeps its spaces and ü; the underscore avoids clashing with the class name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class ParameterFürDatenbankumzug
    {
        public static string ParameterFürDatenbankumzug_ => "Parameter für Datenbankumzug";
    }
}
