/*
 * Public static fields holding factory implementations; each stays null until some code assigns
 * it.
 */
namespace de.ixvivia.Charis.Interfaces
{
	public static class Factories
    {
        public static IObjectAdministrationFactory ObjectAdministration;
        public static IWidgetFactory Widget;
        public static IColumnHeaderFactory ColumnHeader;
    }
}
