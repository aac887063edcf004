/*
 * Sets MultiValued to 1 on every attribute with no maximum cardinality whose MultiValued is null
 * or 0. Attributes that have a maximum cardinality keep their value.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class UpdateMultiValuedInAttributes : IMigrationTask
    {
        public void Run()
        {
            Database.ExecuteNonQuery($@"update a set a.{Attributes.Attribute.MultiValued}=1 from {DatabaseTables.Attribute} a where a.{Attributes.Attribute.MaximumCardinality} is null and (a.{Attributes.Attribute.MultiValued} is null or a.{Attributes.Attribute.MultiValued}=0)");
        }
    }
}
