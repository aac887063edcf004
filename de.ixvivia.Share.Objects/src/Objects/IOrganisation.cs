/*
 * Internal contract for an organisation. It has change callbacks for name, short form, e-mail
 * address and homepage, the open, create, delete, up and down actions for its Ansprechpersonen,
 * and KommunikationenAnzeigen.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IOrganisation
   {
      void NameChanged(string previousValue, string newValue);
      void KurzformChanged(string previousValue, string newValue);
      void EMailAdresseChanged(string previousValue, string newValue);
      void HomepageChanged(string previousValue, string newValue);
      /// <summary>
      /// These actions have the same signatures as the Ansprechperson actions in
      /// IVerwaltungVonAnsprechpersonen.
      /// </summary>
      string AnsprechpersonÖffnen(IObjectAdministration admin, Ansprechperson targetObject);
      string AnsprechpersonAnlegen(IObjectAdministration admin);
      string AnsprechpersonLöschen(IObjectAdministration admin, Ansprechperson targetObject);
      string AnsprechpersonNachOben(IObjectAdministration admin, Ansprechperson targetObject);
      string AnsprechpersonNachUnten(IObjectAdministration admin, Ansprechperson targetObject);
      string KommunikationenAnzeigen(IObjectAdministration admin);
   }
}
