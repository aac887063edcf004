/*
 * Loads privileges through SQL, either all of them ordered by name or only those linked to one
 * user through the UserPrivilege table. ExecuteSubsequentTasks always touches entity
 * administration.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Generating.Code;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Names.Attributes;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class Privilege : Objects.PrivilegeBase, Interfaces.IPrivilege
    {
        #region Statics

        /// <summary>
        /// Returns null for a blank loid or for a loid whose user is not found. A loid that is not
        /// a valid Guid makes the Guid constructor throw a FormatException. Otherwise the user's
        /// numeric Id selects the privileges through the UserPrivilege join.
        /// </summary>
        public static IList<Privilege> Get(string userLoid)
        {
            if (string.IsNullOrWhiteSpace(userLoid))
                return null;
            var user = User.ObjectByLoid(new System.Guid(userLoid));
            if (user == null)
                return null;
            var sql = 
$@"select
    {GetColumnNamesAsString("x")}
from
    {TableName} x
    inner join [{DatabaseTables.UserPrivilege}] up on up.{Names.Attributes.UserPrivilege.Privilege}=x.Id
where
    up.[{Names.Attributes.UserPrivilege.User}]={user.Id}";
            return ObjectsUsingSql(sql);
        }

        public static IList<Privilege> GetObjects()
        {
            var sql =
$@"select
    {GetColumnNamesAsString("x")}
from
    {TableName} x
order by
    x.{Names.Attributes.Privilege.Name}";
            return Object.ObjectsUsingSql<Privilege>(sql);
        }

        #endregion

        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            AdministrationOfEntities.TouchOwn(DbSettings);
        }

    }
}
