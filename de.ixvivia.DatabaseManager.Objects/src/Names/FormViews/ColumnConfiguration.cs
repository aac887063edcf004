/*
 * Supplies one fixed name: a bracketed prefix, then two labels joined by " => ".
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class ColumnConfiguration
{
    public static string AdministratorSpaltenkonfigurationCoreColumnConfiguration { get; } = "[Administrator] Spaltenkonfiguration (Core) => column configuration";
}
