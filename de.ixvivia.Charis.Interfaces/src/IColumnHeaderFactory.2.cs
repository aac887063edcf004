/*
 * Declares one operation that computes an integer column width from an untyped model.
 */
namespace de.ixvivia.Charis.Interfaces
{
    public interface IColumnHeaderFactory
    {
        int CalculateColumnWidth(object model);
    }
}
