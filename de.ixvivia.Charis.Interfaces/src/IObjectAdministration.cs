/*
 * Declares what a host for a shown object and its named lists offers: showing, validating and
 * deleting objects, row operations addressed by attribute name, moving between items, closing and
 * clipboard text. It also inherits IAwaiter, IFocusable and IDisposable, so every implementation
 * must run background work, take focus and release resources.
 */
using System;

namespace de.ixvivia.Charis.Interfaces
{
    public interface IObjectAdministration : IAwaiter, IFocusable, IDisposable
    {
        /// <summary>
        /// Nullable, so a user id may be absent.
        /// </summary>
        Nullable<int> CurrentUserId { get; }

        IObjectList GetObjectList(string attributeName);

        /// <summary>
        /// The two ShowObject overloads differ: this one requires the list and takes an optional
        /// IFocusable origin, while the other requires a form view name and makes the list
        /// optional.
        /// </summary>
        void ShowObject(Object obj, IObjectList list, string customName = null, IFocusable originatedFrom = null);
        void ShowObject(Object obj, string formViewName, IObjectList list = null, string customName = null);

        bool ValidateObject(object obj);

        void ActivateSelectedRow(string attributeName);
        Object AddRow(string attributeName, Object obj, bool activate = true);
        Object AddRow(string attributeName, bool activate = true);

        void DeleteObject(object obj);
        void DeleteSelectedRow(string attributeName);

        void MoveUpSelectedRow(string attributeName);
        void MoveDownSelectedRow(string attributeName);

        object SelectedRow(string attributeName);

        bool IsRunning(string behaviorTechnicalName);

        void MoveUpSelection(string attributeName);
        void MoveDownSelection(string attributeName);
        void SelectRow(string attributeName, int index);

        /// <summary>
        /// Overload of the inherited Focus that targets one attribute by name.
        /// </summary>
        bool Focus(string attributeName);

        void AssureUpToDate();

        bool HasPreviousItem();
        bool HasNextItem();
        void ActivatePreviousItem();
        void ActivateNextItem();

        void Close();
        void Quit();

        bool DisposeOnClose { get; set; }

        void ShowPreview(object formView);

        bool IsDisabled();
        bool IsReadOnly();

        void SetClipboardText(string text);
    }
}
