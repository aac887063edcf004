/*
 * Interface that derives an integer column width from an untyped model object.
 */
namespace de.ixvivia.Charis.Interfaces
{
	public interface IColumnHeaderFactory
    {
        int CalculateColumnWidth(object model);
    }
}
