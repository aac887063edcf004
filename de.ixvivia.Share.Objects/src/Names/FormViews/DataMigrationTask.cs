/*
 * Holds the single Datenmigrationsaufgabe form view name as a literal.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class DataMigrationTask
  {

    public static string Datenmigrationsaufgabe => "Datenmigrationsaufgabe";

  }

}
