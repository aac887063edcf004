/*
 * Declares the five list actions (open, create, delete, move up, move down) for billing types.
 * Each takes the object administration and returns a string.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IVerwaltungVonAbrechenbarkeiten 
  {
    String AbrechenbarkeitAusAbrechenbarkeitenÖffnen (IObjectAdministration admin);
    String AbrechenbarkeitInAbrechenbarkeitenAnlegen (IObjectAdministration admin);
    String AbrechenbarkeitAusAbrechenbarkeitenLöschen (IObjectAdministration admin);
    String AbrechenbarkeitAusAbrechenbarkeitenNachOben (IObjectAdministration admin);
    String AbrechenbarkeitAusAbrechenbarkeitenNachUnten (IObjectAdministration admin);
  }
}
