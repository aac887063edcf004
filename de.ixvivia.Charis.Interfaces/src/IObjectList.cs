/*
 * Interface for a list tied to an IObjectAdministration, with row addition and previous/next
 * activation that take an admin explicitly, plus a read-only flag.
 */
namespace de.ixvivia.Charis.Interfaces
{
	public interface IObjectList : IAwaiter, IFocusable
    {
        IObjectAdministration Admin { get; }

        void AddRowUsing(IObjectAdministration admin);
        void ActivatePreviousRowUsing(IObjectAdministration admin);
        void ActivateNextRowUsing(IObjectAdministration admin);
        bool HasPreviousItem();
        bool HasNextItem();
        bool ReadOnly { get;  }
    }
}
