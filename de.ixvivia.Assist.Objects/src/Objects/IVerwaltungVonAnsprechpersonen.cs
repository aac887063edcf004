/*
 * Declares the contact person management: the contact person list and the five list actions over
 * it, each given the object administration and returning a string.
 */
using System;
using System.Collections.Generic;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IVerwaltungVonAnsprechpersonen 
  {
    IList<Ansprechperson> GetAnsprechpersonen ();
    String AnsprechpersonAusAnsprechpersonenÖffnen (IObjectAdministration admin);
    String AnsprechpersonInAnsprechpersonenAnlegen (IObjectAdministration admin);
    String AnsprechpersonAusAnsprechpersonenLöschen (IObjectAdministration admin);
    String AnsprechpersonAusAnsprechpersonenNachOben (IObjectAdministration admin);
    String AnsprechpersonAusAnsprechpersonenNachUnten (IObjectAdministration admin);
  }
}
