namespace de.ixvivia.Share.Objects.Objects
{
   /// <summary>
   /// The model gives KonfigurationShare no change handlers or commands, so there is nothing to implement.
   /// </summary>
   internal interface IKonfigurationShare
   {
   }
}
