/*
 * Declares callbacks receiving the previous and new attribute type and name of a widget type.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
	internal interface IWidgetType
	{
		void AttributeTypeChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);
		void NameChanged(string previousValue, string newValue);
	}
}
