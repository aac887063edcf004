/*
 * Declares the permission management's five list actions: open, create, delete, move up and move
 * down. Each takes the object administration and returns a string.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IVerwaltungVonBerechtigungenCore 
  {
    String BerechtigungAusBerechtigungenÖffnen (IObjectAdministration admin);
    String BerechtigungInBerechtigungenAnlegen (IObjectAdministration admin);
    String BerechtigungAusBerechtigungenLöschen (IObjectAdministration admin);
    String BerechtigungAusBerechtigungenNachOben (IObjectAdministration admin);
    String BerechtigungAusBerechtigungenNachUnten (IObjectAdministration admin);
  }
}
