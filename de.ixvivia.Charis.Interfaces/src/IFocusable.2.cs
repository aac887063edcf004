/*
 * Declares a Focus operation that reports its outcome as a bool.
 */
namespace de.ixvivia.Charis.Interfaces
{
    public interface IFocusable
    {
        bool Focus();
    }
}
