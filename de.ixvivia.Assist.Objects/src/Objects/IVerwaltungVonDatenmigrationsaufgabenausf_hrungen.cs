/*
 * Declares the management of data migration task runs. It offers the same five list actions over
 * the run list (open, create, delete, move up and move down), each given the object administration
 * and returning a string.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects {
  internal interface IVerwaltungVonDatenmigrationsaufgabenausführungen {
    String DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenÖffnen (IObjectAdministration admin);
    String DatenmigrationsaufgabenausführungInDatenmigrationsaufgabenausführungenAnlegen (IObjectAdministration admin);
    String DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenLöschen (IObjectAdministration admin);
    String DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachOben (IObjectAdministration admin);
    String DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachUnten (IObjectAdministration admin);
  }
}
