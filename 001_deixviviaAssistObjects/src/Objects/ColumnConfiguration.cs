using de.ixvivia.Assist.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Names.Compositions;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Registry;
using de.ixvivia.Assist.Objects.Names.Compositions;
using de.ixvivia.Charis.Objects.Attributes;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Assist.Objects.Names.Models.DTO;

namespace de.ixvivia.Assist.Objects.Objects
{
    /// <summary>
    /// Concrete type for ColumnConfigurationBase; its behaviour lives in the base class.
    /// </summary>
    public class ColumnConfiguration : ColumnConfigurationBase, IColumnConfiguration
    {
        public ColumnConfiguration()
        { }
    }
}
