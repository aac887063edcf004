/*
 * Declares the change callback for the selected contact person, which receives the previous and
 * the new object.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IAnsprechpersonAuswahl 
  {
    void AnsprechpersonChanged ( Object previousValue , Object newValue );
  }
}
