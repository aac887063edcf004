/*
 * Declares a list that awaits work, takes focus and exposes an Admin administration. Its row
 * operations run through an administration passed in.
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
        bool ReadOnly { get; }
    }
}
