/*
 * Contract with a single Focus method that returns a bool.
 */
namespace de.ixvivia.Charis.Interfaces
{
    public interface IFocusable
    {
        bool Focus();
    }
}
