/*
 * Wraps a list attribute of an owner object, with both the list and its focused item reached by
 * reflection through their technical attribute names. Background work, focusing and row creation
 * go to the IObjectAdministration given at construction. Navigation reads the list and the focused
 * item, moves the focus one step up or down, and asks the administration to show the new item in
 * the form view. HasPreviousItem and HasNextItem repeat the navigation checks without changing
 * anything.
 */
using System.Collections.Generic;

using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Charis.Objects;
public partial class ObjectList<T> : IObjectList, IAwaiter, IFocusable where T : Object, new()
{
	public ObjectList(IObjectAdministration admin, Object ownerObject, string listAttributeTechnicalName,
		string focusedItemAttributeTechnicalName, string formViewName)
	{
		OwnerObject = ownerObject;
		ListAttributeTechnicalName = listAttributeTechnicalName;
		FocusedItemAttributeTechnicalName = focusedItemAttributeTechnicalName;
		FormViewName = formViewName;
		Admin = admin;
	}

	public Object OwnerObject { get; }
	public string ListAttributeTechnicalName { get; }
	public string FocusedItemAttributeTechnicalName { get; }
	public string FormViewName { get; }
	public IObjectAdministration Admin { get; }
	public bool ReadOnly { get; }

	/// <summary>
	/// Background work runs through the administration that shows the list.
	/// </summary>
	public void Await(IList<VoidBackgroundWorkerMethod> methods) => Admin.Await(methods);
	public void Await(VoidBackgroundWorkerMethod method) => Admin.Await(method);
	public void Await(VoidBackgroundWorkerParamMethod method, object param) => Admin.Await(method, param);
	public void RunAsync(VoidBackgroundWorkerMethod method) => Admin.RunAsync(method);
	public void RunAsync(VoidBackgroundWorkerParamMethod method, object param) => Admin.RunAsync(method, param);

	public bool Focus()
	{
		// Without an administration, focusing counts as successful.
		return Admin?.Focus(ListAttributeTechnicalName) ?? true;
	}

	public void AddRowUsing(IObjectAdministration admin)
	{
		// If Admin is null, or the new row is not a T, row is null, and null is written as the
		// focused item.
		var row = Admin?.AddRow(ListAttributeTechnicalName, true) as T;

		// set focused item
		Reflection.SetProperty(OwnerObject, FocusedItemAttributeTechnicalName, row);
	}

	public void ActivatePreviousRowUsing(IObjectAdministration admin)
	{
		activateRowUsing(admin, -1);
	}

	public void ActivateNextRowUsing(IObjectAdministration admin)
	{
		activateRowUsing(admin, 1);
	}

	public bool HasPreviousItem()
	{
		return hasItem(-1);
	}

	public bool HasNextItem()
	{
		return hasItem(1);
	}

	/// <summary>
	/// A true result means activateRowUsing with the same increment would find a target row.
	/// </summary>
	private bool hasItem(int increment)
	{
		if (Reflection.GetProperty(OwnerObject, ListAttributeTechnicalName) is not IList<T> list)
		{
			return false;
		}

		if (Reflection.GetProperty(OwnerObject, FocusedItemAttributeTechnicalName) is not T item)
		{
			return false;
		}

		int index = list.IndexOf(item);
		if (index < 0)
		{
			return false;
		}

		// For example, with three items and focus at index 2, an increment of 1 gives 3, which is
		// past the end, so the result is false.
		int newIndex = index + increment;
		if (newIndex < 0 || newIndex > list.Count - 1)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Nothing changes unless the list and the focused item can both be read and the item is in the
	/// list.
	/// </summary>
	private void activateRowUsing(IObjectAdministration admin, int increment)
	{
		if (Reflection.GetProperty(OwnerObject, ListAttributeTechnicalName) is not IList<T> list)
		{
			return;
		}

		if (Reflection.GetProperty(OwnerObject, FocusedItemAttributeTechnicalName) is not T item)
		{
			return;
		}

		int index = list.IndexOf(item);
		if (index < 0)
		{
			return;
		}

		int newIndex = index + increment;
		if(newIndex < 0 || newIndex > list.Count - 1)
		{
			return;
		}

		// New item
		T newItem = list[newIndex];

		// set focused item
		Reflection.SetProperty(OwnerObject, FocusedItemAttributeTechnicalName, newItem);
		// The owner is notified after the focus attribute changes and before the view is updated.
		OwnerObject.OnAmended();

		// synchronize owner object and list form views
		admin.ShowObject(newItem, FormViewName, this);
	}
}
