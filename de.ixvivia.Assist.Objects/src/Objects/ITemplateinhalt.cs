/*
 * Declares how template content supplies its display text.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface ITemplateinhalt 
  {
    String GetAnzeige ();
  }
}
