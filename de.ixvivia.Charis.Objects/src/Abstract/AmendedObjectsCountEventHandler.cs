/*
 * Declares a callback that receives a count of amended objects.
 */
namespace de.ixvivia.Charis.Objects.Abstract
{
    public delegate void AmendedObjectsCountEventHandler(int count);
}
