/*
 * Declares change callbacks for a customer's name and debtor text, each given the old and the new
 * value.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IKunde 
  {
    void NameChanged ( String previousValue , String newValue );
    void DebitorChanged ( String previousValue , String newValue );
  }
}
