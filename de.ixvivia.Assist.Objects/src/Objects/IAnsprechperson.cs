/*
 * Declares the internal operations of a contact person. It has change callbacks for first name,
 * last name and title, which receive the old and the new text, and five actions on its e-mail
 * address list.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IAnsprechperson 
  {
    void VornameChanged ( String previousValue , String newValue );
    void NachnameChanged ( String previousValue , String newValue );
    void TitelChanged ( String previousValue , String newValue );
    /// <summary>
    /// Open, create, delete, move up and move down form one action set over the EMailAdressen list.
    /// Each takes the object administration and returns a string.
    /// </summary>
    String EMailAdresseAusEMailAdressenÖffnen (IObjectAdministration admin);
    String EMailAdresseInEMailAdressenAnlegen (IObjectAdministration admin);
    String EMailAdresseAusEMailAdressenLöschen (IObjectAdministration admin);
    String EMailAdresseAusEMailAdressenNachOben (IObjectAdministration admin);
    String EMailAdresseAusEMailAdressenNachUnten (IObjectAdministration admin);
  }
}
