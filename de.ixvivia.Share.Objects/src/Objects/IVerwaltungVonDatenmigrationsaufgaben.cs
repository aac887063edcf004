/*
 * Internal contract for managing framework DataMigrationTask objects through open, create, delete,
 * move up and move down actions, each returning a string.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IVerwaltungVonDatenmigrationsaufgaben
   {
      /// <summary>
      /// Only Anlegen has no targetObject; the other four act on the task passed in.
      /// </summary>
      string DatenmigrationsaufgabeAusDatenmigrationsaufgabenÖffnen(IObjectAdministration admin, DataMigrationTask targetObject);
      string DatenmigrationsaufgabeInDatenmigrationsaufgabenAnlegen(IObjectAdministration admin);
      string DatenmigrationsaufgabeAusDatenmigrationsaufgabenLöschen(IObjectAdministration admin, DataMigrationTask targetObject);
      string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachOben(IObjectAdministration admin, DataMigrationTask targetObject);
      string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachUnten(IObjectAdministration admin, DataMigrationTask targetObject);
   }
}
