/*
 * Declares an administration surface that combines IAwaiter, IFocusable and IDisposable. Most row
 * operations name their list by an attribute name, and GetObjectList returns that list as an
 * IObjectList. The IObjectList in turn points back to an IObjectAdministration through its Admin
 * property.
 */
namespace de.ixvivia.Charis.Interfaces
{
    public delegate void VoidStringMethod(string s);

    public interface IObjectAdministration : IAwaiter, IFocusable, System.IDisposable
    {
        /// <summary>
        /// Nullable, so an implementer can report that there is no current user id.
        /// </summary>
        int? CurrentUserId { get; }

        IObjectList GetObjectList(string attributeName);

        void ShowObject(object obj, IObjectList list, string customName = null, IFocusable originatedFrom = null);
        void ShowObject(object obj, string formViewName, IObjectList list = null, string customName = null);
        
        bool ValidateObject(object obj);
        
        void ActivateSelectedRow(string attributeName);
        /// <summary>
        /// Both AddRow overloads return object and take an activate flag that defaults to true.
        /// This one takes the row object from the caller, and the other leaves it to the
        /// implementer.
        /// </summary>
        object AddRow(string attributeName, object obj, bool activate = true);
        object AddRow(string attributeName, bool activate = true);
        void DeleteSelectedRow(string attributeName);
        void MoveUpSelectedRow(string attributeName);
        void MoveDownSelectedRow(string attributeName);
        object SelectedRow(string attributeName);
        void MoveUpSelection(string attributeName);
        void MoveDownSelection(string attributeName);
        void SelectRow(string attributeName, int index);
        
        void AssureUpToDate();

        bool HasPreviousItem();
        bool HasNextItem();
        void ActivatePreviousItem();
        void ActivateNextItem();
        
        void Close();
        void Quit();

        void ShowPreview(object formView);

        bool IsDisabled();
        bool IsReadOnly();

        void SetClipboardText(string text);
    }
}
