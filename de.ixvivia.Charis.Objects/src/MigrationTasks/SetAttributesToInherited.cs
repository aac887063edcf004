/*
 * Marks as inherited and hidden every attribute of an entity that has a superclass, where
 * Inherited is null or 0, and stamps UpdatedOn. Run catches any exception and logs it with the
 * method's full name instead of throwing.
 */
using System;
using System.Reflection;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class SetAttributesToInherited : IMigrationTask
    {
        public void Run()
        {
            try
            {
                setAttributesToInherited();
            }
            catch (Exception e)
            {
                Log.Error(e, "failed to run " + MethodBase.GetCurrentMethod()?.Fullname());
            }
        }

        private void setAttributesToInherited()
        {
            // Attributes already at Inherited=1 are skipped, so their Hidden value is left as it
            // is. Attributes of entities without a superclass are never touched.
            Database.ExecuteNonQuery($@"update a
set
	a.[{Attributes.Attribute.Inherited}]=1,
	a.[{Attributes.Attribute.Hidden}]=1,
	a.[{Attributes.Attribute.UpdatedOn}]=getdate()
from
	[{DatabaseTables.Entity}] e
	inner join [{DatabaseTables.Attribute}] a
	    on a.[{Attributes.Attribute.Entity}]=e.Id
where
	e.[{Attributes.Entity.SuperClass}] is not null
	and (
		a.[{Attributes.Attribute.Inherited}] is null
		or a.[{Attributes.Attribute.Inherited}]=0
	)");
        }
    }
}
