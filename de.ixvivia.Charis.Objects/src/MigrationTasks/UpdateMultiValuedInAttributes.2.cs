/*
 * Migration that marks as multi-valued every attribute whose maximum cardinality is null and whose
 * multi-valued flag is null or 0. It does this with one SQL update whose column and table names
 * come from the Names constants.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Names.Attributes;
using Attribute = de.ixvivia.Charis.Objects.Names.Attributes.Attribute;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class UpdateMultiValuedInAttributes : IMigrationTask {
        public void Run() {
            var sql = $"update a set a.{Attribute.MultiValued}=1 from {DatabaseTables.Attribute} a where a.{Attribute.MaximumCardinality} is null and (a.{Attribute.MultiValued} is null or a.{Attribute.MultiValued}=0)";
            Database.ExecuteNonQuery(sql);
        }
    }
}
