/*
 * Declares the reference list's nullable dates-present flag, an export action and a ticket number
 * mapping that takes a file selection parameter.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IReferenzliste 
  {
    bool? GetDatesPresent ();
    String Export (IObjectAdministration admin);
    String MapTicketNumber (IObjectAdministration admin,ParameterFürDateiauswahl parameter);
  }
}
