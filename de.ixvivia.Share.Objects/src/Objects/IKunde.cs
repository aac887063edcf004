/*
 * Internal contract for a customer: change callbacks for Name and Debitor.
 */
namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IKunde
   {
      void NameChanged(string previousValue, string newValue);
      void DebitorChanged(string previousValue, string newValue);
   }
}
