//COMPLETE-FILE:COMPLETE means that a complete file gets generated which can be adapted
//Subsequent generations will not overwrite existing files.

using de.ixvivia.Charis.Objects.Interfaces;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
    /// <summary>
    /// Class ColumnConfiguration which represents the data object table 
    /// <i>ColumnConfiguration</i> in the database.
    /// Custom sub class of <see cref="ColumnConfigurationBase"/>
    /// </summary>
    public class ColumnConfiguration : ColumnConfigurationBase, IColumnConfiguration
    {
        /// <summary>
        /// Default constructor for ColumnConfiguration<br/>
        /// </summary>
        public ColumnConfiguration() :
            base()
        {
        }
    }
}
