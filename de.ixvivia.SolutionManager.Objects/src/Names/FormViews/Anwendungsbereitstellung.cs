/*
 * The trailing underscore is needed because C# forbids a member named like its class.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Anwendungsbereitstellung
    {
        public static string Anwendungsbereitstellung_ => "Anwendungsbereitstellung";
    }
}
