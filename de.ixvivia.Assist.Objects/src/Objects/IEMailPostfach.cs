/*
 * Declares change callbacks for a mailbox's label, server name and user name, each given the old
 * and the new text.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IEMailPostfach 
  {
    void BezeichnungChanged ( String previousValue , String newValue );
    void ServernameChanged ( String previousValue , String newValue );
    void BenutzernameChanged ( String previousValue , String newValue );
  }
}
