/*
 * Declares the user management: a display text, the user list and only open, create and delete
 * actions. There are no move actions.
 */
using System;
using System.Collections.Generic;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IVerwaltungVonBenutzerCore 
  {
    String GetAnzeige ();
    IList<User> GetBenutzer ();
    String BenutzerAusBenutzerÖffnen (IObjectAdministration admin);
    String BenutzerInBenutzerAnlegen (IObjectAdministration admin);
    String BenutzerAusBenutzerLöschen (IObjectAdministration admin);
  }
}
