/*
 * Concrete class over ColumnConfigurationBase and IColumnConfiguration; it adds nothing beyond an
 * empty public constructor.
 */
using de.ixvivia.Assist.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class ColumnConfiguration : ColumnConfigurationBase, IColumnConfiguration
    {
        public ColumnConfiguration()
        { }
    }
}
