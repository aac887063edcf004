/*
 * One constant title: the class name split into lowercase words.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class ParameterForEntityDiagram
    {
        public static string ParameterForEntityDiagram_ => "parameter for entity diagram";
    }
}
