/*
 * Migration task that gives the UserPrivilege entity a PrivilegeRef attribute, which references
 * the Privilege entity by LOID, and marks the older Privilege attribute obsolete. Run finds the
 * entity by technical name and adds the new attribute only if it is missing. It then flags the old
 * one. Each step saves through WriteToDatabase. On a rerun PrivilegeRef already exists, so only
 * the obsolete flag is written again.
 */
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Objects;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AddPropertyPrivilegeRefToUserPrivilege : IMigrationTask
    {
        public void Run()
        {
            // Any exception from the lookups or writes is caught and discarded, so Run always
            // returns normally. If the first write succeeds and the second fails, PrivilegeRef
            // exists while Privilege is not yet flagged.
            try
            {
                addPropertyPrivilegeRefToUserPrivilege();
            }
            catch (System.Exception)
            {
            }
        }

        private void addPropertyPrivilegeRefToUserPrivilege()
        {
            var userPrivilegeEntity = Object.ObjectByValue<Entity>(Names.Attributes.Entity.TechnicalName, Names.Entities.UserPrivilege);
            // Without the UserPrivilege entity there is nothing to migrate, so neither step runs.
            if (userPrivilegeEntity == null)
            {
                return;
            }

            assurePrivilegeRefAttribute(userPrivilegeEntity);
            makePrivilegeAttributeObsolete(userPrivilegeEntity);
        }

        private static void assurePrivilegeRefAttribute(Entity userPrivilegeEntity)
        {
            // The null-conditional treats a null Attributes list like no match. Equals on strings
            // compares exact, case-sensitive text, and this check keeps repeated runs from adding
            // a second PrivilegeRef.
            var existingAttribute = userPrivilegeEntity.Attributes?.FirstOrDefault(x => Equals(x.TechnicalName, Names.Attributes.UserPrivilege.PrivilegeRef));
            if (existingAttribute != null)
            {
                return;
            }

            var privilegeEntity = Object.ObjectByValue<Entity>(Names.Attributes.Entity.TechnicalName, Names.Entities.Privilege);

            var attribute = userPrivilegeEntity.NewComposition<Attribute>(Names.Attributes.Attribute.Entity);
            attribute.Name = "Berechtigung Ref";
            attribute.TechnicalName = "PrivilegeRef";
            attribute.AttributeType = AttributeTypeBase.ReferenceByLOID;
            attribute.ReferencedEntity = privilegeEntity;
            attribute.WriteToDatabase(true);
        }

        private static void makePrivilegeAttributeObsolete(Entity userPrivilegeEntity)
        {
            var attribute = userPrivilegeEntity.Attributes?.FirstOrDefault(x => Equals(x.TechnicalName, Names.Attributes.UserPrivilege.Privilege));
            if (attribute == null)
            {
                return;
            }

            // Both the flag and the message are set before the single WriteToDatabase call, so
            // they are saved together.
            attribute.ObsoleteWarning = true;
            attribute.ObsoleteMessage = "please use attribute PrivilegeRef instead";
            attribute.WriteToDatabase(true);
        }
    }
}
