/*
 * Declares the management of data migration tasks with the usual five list actions: open, create,
 * delete, move up and move down. Each takes the object administration and returns a string.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects {
  internal interface IVerwaltungVonDatenmigrationsaufgaben {
    String DatenmigrationsaufgabeAusDatenmigrationsaufgabenÖffnen (IObjectAdministration admin);
    String DatenmigrationsaufgabeInDatenmigrationsaufgabenAnlegen (IObjectAdministration admin);
    String DatenmigrationsaufgabeAusDatenmigrationsaufgabenLöschen (IObjectAdministration admin);
    String DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachOben (IObjectAdministration admin);
    String DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachUnten (IObjectAdministration admin);
  }
}
