/*
 * Sets ReferencedByLOID on the entity technically named Privilege and saves it. Nothing happens
 * when that entity is missing.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class PrivilegeEnableReferenceByLoid : IMigrationTask
    {
        public void Run()
        {
            var entity = Object.ObjectByValue<Objects.Entity>(Names.Attributes.Entity.TechnicalName, "Privilege");
            if (entity == null) return;

            // A null flag counts as not enabled, so it gets set.
            if (entity.ReferencedByLOID.GetValueOrDefault()) return; // already enabled

            entity.ReferencedByLOID = true;
            entity.WriteToDatabase();
        }
    }
}
