/*
 * Declares the actions of the Assist configuration. One action fetches new e-mails. Four lists
 * have the same five actions each: e-mail filter criteria, mailboxes, templates and template
 * contents.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IKonfigurationAssist 
  {
    /// <summary>
    /// NeueEMailsAbrufen is the only action here that works on no list. Like the others it takes
    /// the object administration and returns a string.
    /// </summary>
    String NeueEMailsAbrufen (IObjectAdministration admin);
    /// <summary>
    /// The filter criteria list has open, create, delete, move up and move down. The mailbox,
    /// template and template content groups below repeat this same order.
    /// </summary>
    String FilterkriteriumFürEMailsAusFilterkriteriumFürEMailsÖffnen (IObjectAdministration admin);
    String FilterkriteriumFürEMailsInFilterkriteriumFürEMailsAnlegen (IObjectAdministration admin);
    String FilterkriteriumFürEMailsAusFilterkriteriumFürEMailsLöschen (IObjectAdministration admin);
    String FilterkriteriumFürEMailsAusFilterkriteriumFürEMailsNachOben (IObjectAdministration admin);
    String FilterkriteriumFürEMailsAusFilterkriteriumFürEMailsNachUnten (IObjectAdministration admin);
    String EMailPostfachAusEMailPostfachÖffnen (IObjectAdministration admin);
    String EMailPostfachInEMailPostfachAnlegen (IObjectAdministration admin);
    String EMailPostfachAusEMailPostfachLöschen (IObjectAdministration admin);
    String EMailPostfachAusEMailPostfachNachOben (IObjectAdministration admin);
    String EMailPostfachAusEMailPostfachNachUnten (IObjectAdministration admin);
    /// <summary>
    /// Templates and template contents are separate lists, each with its own full set of five
    /// actions.
    /// </summary>
    String TemplateAusTemplatesÖffnen (IObjectAdministration admin);
    String TemplateInTemplatesAnlegen (IObjectAdministration admin);
    String TemplateAusTemplatesLöschen (IObjectAdministration admin);
    String TemplateAusTemplatesNachOben (IObjectAdministration admin);
    String TemplateAusTemplatesNachUnten (IObjectAdministration admin);
    String TemplateinhaltAusTemplateinhaltÖffnen (IObjectAdministration admin);
    String TemplateinhaltInTemplateinhaltAnlegen (IObjectAdministration admin);
    String TemplateinhaltAusTemplateinhaltLöschen (IObjectAdministration admin);
    String TemplateinhaltAusTemplateinhaltNachOben (IObjectAdministration admin);
    String TemplateinhaltAusTemplateinhaltNachUnten (IObjectAdministration admin);
  }
}
