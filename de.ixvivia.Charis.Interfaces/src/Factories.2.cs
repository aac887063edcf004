/*
 * Holds process-wide factory instances in public static fields, which stay null until some code
 * assigns them.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Interfaces
{
    public static class Factories
    {
        public static IObjectAdministrationFactory ObjectAdministration;
        public static IWidgetFactory Widget;
        public static IColumnHeaderFactory ColumnHeader;
    }
}
