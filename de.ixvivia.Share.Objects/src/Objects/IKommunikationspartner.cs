/*
 * Internal contract for a communication partner: callbacks when its Organisation or Ansprechperson
 * reference changes, and a getter for the possible Ansprechpersonen.
 */
using de.ixvivia.Charis.Objects.Abstract;
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IKommunikationspartner
   {
      void OrganisationChanged(Object previousValue, Object newValue);
      void AnsprechpersonChanged(Object previousValue, Object newValue);
      IList<Ansprechperson> GetMöglicheAnsprechpersonen();
   }
}
