/*
 * Supplies one fixed name whose text has two labels on either side of " => ".
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class AdministrationOfLanguages
{
    public static string VerwaltungVonSprachenCoreAdministrationOfLanguages { get; } = "Verwaltung von Sprachen (Core) => administration of languages";
}
