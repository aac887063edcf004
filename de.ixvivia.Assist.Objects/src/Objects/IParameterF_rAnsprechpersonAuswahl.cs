/*
 * Declares the parameter object used to pick a contact person. It has change callbacks for the
 * person and for the e-mail address, the lists of allowed choices for both, and one navigation
 * action.
 */
using System;
using System.Collections.Generic;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IParameterFürAnsprechpersonAuswahl 
  {
    void AnsprechpersonChanged ( Object previousValue , Object newValue );
    void EMailAdresseChanged ( Object previousValue , Object newValue );
    /// <summary>
    /// The allowed e-mail addresses and the allowed contact persons are returned as typed lists.
    /// </summary>
    IList<EMailAdresse> GetErlaubteEMailAdressen ();
    IList<Ansprechperson> GetErlaubteAnsprechpersonen ();
    String ZuAnsprechpersonenNavigieren (IObjectAdministration admin);
  }
}
