/*
 * Holds the single Datenmigrationsaufgabenausführung form view name, including its ü.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class DataMigrationTaskExecution
  {

    public static string Datenmigrationsaufgabenausführung => "Datenmigrationsaufgabenausführung";

  }

}
