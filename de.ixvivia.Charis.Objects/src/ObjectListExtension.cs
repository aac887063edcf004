using System.Collections.Generic;


namespace de.ixvivia.Charis.Objects;
/// <summary>
/// Order lives only in sort keys. The list itself is never reordered here; each changed item is
/// saved.
/// </summary>
public static class ObjectListExtension
{
	public static void MoveUp<T>(this IList<T> list, T item) where T : Abstract.Object
	{
		if (list is null)
		{
			return;
		}

		if (item is null)
		{
			return;
		}

		if (list.Count <= 1)
		{
			return;
		}

		int index = list.IndexOf(item);

		// Also if index is 0.
		if (RuntimeSettings.ControlKeyPressed) // Move to first
		{
			// Set the item sort key below the first item sort key
			item.SortKey = list[0].SortKey - 1;

			// Save the item
			item.WriteToDatabase(true);

			return;
		}

		// Index of item on top of the list?
		if (index == 0)
		{
			int last = list.Count - 1;

			item.SortKey = list[last].SortKey + 1;

			// Save the item
			item.WriteToDatabase(true);

			return;
		}

		ExchangeRows(list, index, index - 1);
	}

	public static void MoveDown<T>(this IList<T> list, T item) where T : Abstract.Object
	{
		if (list is null)
		{
			return;
		}

		if (item is null)
		{
			return;
		}

		if (list.Count <= 1)
		{
			return;
		}

		int index = list.IndexOf(item);
		int last = list.Count - 1;

		// Also if index is last.
		if (RuntimeSettings.ControlKeyPressed) // Move to last
		{
			// Set the item sort key above the last item sort key
			item.SortKey = list[last].SortKey + 1;

			// Save the item
			item.WriteToDatabase(true);

			return;
		}

		// Index of last item in list?
		if (index == last)
		{
			item.SortKey = list[0].SortKey - 1;

			// Save the item
			item.WriteToDatabase(true);

			return;
		}

		ExchangeRows(list, index, index + 1);
	}

	/// <summary>
	/// Swaps sort keys, not positions; keys 5 and 7 become 7 and 5. Equal or out-of-range indexes
	/// do nothing.
	/// </summary>
	public static void ExchangeRows<T>(this IList<T> list, int index1, int index2) where T : Abstract.Object
	{
		if (list is null)
		{
			return;
		}

		if (index1 == index2)
		{
			return;
		}

		if (index1 < 0 || index1 >= list.Count)
		{
			return;
		}

		if (index2 < 0 || index2 >= list.Count)
		{
			return;
		}

		var item1 = list[index1];
		var item2 = list[index2];

		// Exchange sort key
		int? sortKey1 = item1.SortKey;
		int? sortKey2 = item2.SortKey;
		item1.SortKey = sortKey2;
		item2.SortKey = sortKey1;

		item1.WriteToDatabase(true);
		item2.WriteToDatabase(true);
	}
}
