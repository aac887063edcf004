/*
 * Declares the parameter object for sending e-mail. It holds a list of template contents and
 * action sets over three lists: template contents, contact person selections and attachments.
 */
using System;
using System.Collections.Generic;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IParameterFürEMailVersand 
  {
    IList<Templateinhalt> GetTemplateinhalte ();
    /// <summary>
    /// Template contents offer only open, create and delete. The other two lists also have move up
    /// and move down.
    /// </summary>
    String TemplateinhaltAusTemplateinhalteÖffnen (IObjectAdministration admin);
    String TemplateinhaltInTemplateinhalteAnlegen (IObjectAdministration admin);
    String TemplateinhaltAusTemplateinhalteLöschen (IObjectAdministration admin);
    String AnsprechpersonAuswahlAusAnsprechpersonAuswahlÖffnen (IObjectAdministration admin);
    /// <summary>
    /// Creating a contact person selection is the only action here that takes an extra parameter
    /// object, a ParameterFürAnsprechpersonAuswahl.
    /// </summary>
    String AnsprechpersonAuswahlInAnsprechpersonAuswahlAnlegen (IObjectAdministration admin,ParameterFürAnsprechpersonAuswahl parameter);
    String AnsprechpersonAuswahlAusAnsprechpersonAuswahlLöschen (IObjectAdministration admin);
    String AnsprechpersonAuswahlAusAnsprechpersonAuswahlNachOben (IObjectAdministration admin);
    String AnsprechpersonAuswahlAusAnsprechpersonAuswahlNachUnten (IObjectAdministration admin);
    /// <summary>
    /// The attachment actions work on the Anhänge list with the usual five steps, each taking the
    /// object administration and returning a string.
    /// </summary>
    String EreignisanhangAusAnhängeÖffnen (IObjectAdministration admin);
    String EreignisanhangInAnhängeAnlegen (IObjectAdministration admin);
    String EreignisanhangAusAnhängeLöschen (IObjectAdministration admin);
    String EreignisanhangAusAnhängeNachOben (IObjectAdministration admin);
    String EreignisanhangAusAnhängeNachUnten (IObjectAdministration admin);
  }
}
