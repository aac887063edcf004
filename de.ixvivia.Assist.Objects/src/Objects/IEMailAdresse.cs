/*
 * Declares how an e-mail address supplies its display text.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IEMailAdresse 
  {
    String GetAnzeige ();
  }
}
