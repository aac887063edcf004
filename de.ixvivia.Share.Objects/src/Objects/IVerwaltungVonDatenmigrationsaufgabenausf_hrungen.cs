/*
 * Internal contract for managing framework DataMigrationTaskExecution objects through the same
 * five actions as the task manager: open, create, delete, move up and move down.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IVerwaltungVonDatenmigrationsaufgabenausführungen
   {
      /// <summary>
      /// Each action takes the administration, and all except Anlegen also take the execution they
      /// act on. Every action returns a string.
      /// </summary>
      string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenÖffnen(IObjectAdministration admin, DataMigrationTaskExecution targetObject);
      string DatenmigrationsaufgabenausführungInDatenmigrationsaufgabenausführungenAnlegen(IObjectAdministration admin);
      string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenLöschen(IObjectAdministration admin, DataMigrationTaskExecution targetObject);
      string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachOben(IObjectAdministration admin, DataMigrationTaskExecution targetObject);
      string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachUnten(IObjectAdministration admin, DataMigrationTaskExecution targetObject);
   }
}
