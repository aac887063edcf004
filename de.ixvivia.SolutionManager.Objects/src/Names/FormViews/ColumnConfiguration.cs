/*
 * Returns one form view string with an [Administrator] prefix and two captions joined by " => ".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class ColumnConfiguration
    {
        public static string AdministratorSpaltenkonfigurationCoreColumnConfiguration => "[Administrator] Spaltenkonfiguration (Core) => column configuration";
    }
}
