namespace de.ixvivia.Share.Objects.Objects
{
   /// <summary>
   /// The model gives Telefonnummer no change handlers or commands, so there is nothing to implement.
   /// </summary>
   internal interface ITelefonnummer
   {
   }
}
