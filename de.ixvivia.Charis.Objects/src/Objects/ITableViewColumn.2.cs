/*
 * Declares the internal contract for a table view column: one callback per property, each
 * receiving the previous and new value, plus queries for the allowed widget types and three
 * nullable flags.
 */
using System.Collections.Generic; // Required for IList

namespace de.ixvivia.Charis.Objects.Objects
{
	internal interface ITableViewColumn
	{
		void TableViewChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);
		void AttributeChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);
		void Name_enChanged(string previousValue, string newValue);
		void NameChanged(string previousValue, string newValue);
		void WidgetTypeChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);
		void ExampleValueChanged(string previousValue, string newValue);
		void InvisibleChanged(bool? previousValue, bool? newValue);

		IList<WidgetType> GetAllowedWidgetTypes();
		/// <summary>
		/// These getters return bool?, so callers must handle null as well as true and false.
		/// </summary>
		bool? GetHasOwnWidth();
		bool? GetIsNameEnabled();
		bool? GetIsEmbeddedTableViewEnabled();
	}
}
