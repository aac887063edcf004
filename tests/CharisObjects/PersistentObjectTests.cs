/*
 * Tests the persistence round trip of model objects. A User with a privilege composition is
 * written, found again by Id, Loid, value and SQL, updated, and deleted along with its privilege.
 * A second test shows the object cache for a database keyed by Loid: the same values give the same
 * instance until the object is removed from it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.CharisObjects
{
    [Collection("CharisConf")]
    public class PersistentObjectTests
    {
        [Fact]
        public void UserIsSavedLoadedUpdatedAndDeletedWithItsPrivileges()
        {
            using var db = new CharisDatabase();
            var user = User.NewObject();
            user.FirstName = "Ada";
            user.UserName = "ada";
            user.WriteToDatabase();
            Assert.NotNull(user.Id);
            // LastName is still unset, so Fullname is built from FirstName and UserName: "Ada" and
            // "ada" give "Ada (ada)".
            Assert.Equal("Ada (ada)", user.Fullname);

            // The privilege is created as a composition of the user; that is why it is gone once
            // the user is deleted.
            var privilege = user.NewComposition<UserPrivilege>("User");
            privilege.PrivilegeRef = Privilege.Administrator;
            privilege.WriteToDatabase();

            Assert.Equal(user.Loid, User.ObjectById(user.Id).Loid);
            Assert.Equal(user.Id, User.ObjectByLoid(user.Loid).Id);
            Assert.Equal(user.Id, Object.ObjectByValue<User>("UserName", "ada").Id);
            Assert.Equal(user.Id, User.ObjectsUsingSql("select x.* from [User] x where x.[FirstName]='Ada'").Single().Id);
            Assert.Equal("Administrator", user.Privileges.Single().PrivilegeRef.Name);

            user.LastName = "Lovelace";
            user.WriteToDatabase();
            Assert.Equal("Lovelace", Object.ObjectsByValue<User>("LastName", "Lovelace").Single().LastName);

            user.DeleteInDatabase();
            Assert.Null(Object.ObjectByValue<User>("UserName", "ada"));
            // The database is new and holds no other privilege, so Empty shows that the
            // composition was deleted with its user.
            Assert.Empty(Object.AllObjects<UserPrivilege>());

            // the deleted user's Id is not handed to the next user
            var next = User.NewObject();
            next.UserName = "bob";
            next.WriteToDatabase();
            Assert.True(next.Id > user.Id);
        }

        [Fact]
        public void RecordOfADatabaseKeyedByLoidLeavesTheCacheWhenRemoved()
        {
            using var db = new CharisDatabase();
            var settings = new DatabaseSettings(Path.Combine(db.Folder, "ByLoid.sqlite3")) { LoidAsPrimaryKey = true };
            var values = new Dictionary<string, object> { ["Loid"] = System.Guid.NewGuid(), ["UpdatedOn"] = null };
            // GetByLoid builds a User from the values and caches it under these settings and its
            // Loid; a second call with the same values returns the very same instance.
            var user = ObjectService.GetByLoid<User>(settings, values);
            Assert.Same(user, ObjectService.GetByLoid<User>(settings, values));

            ObjectService.RemoveObject(user);

            // Once removed from the cache, the same settings and values produce a new instance.
            Assert.NotSame(user, ObjectService.GetByLoid<User>(settings, values));
        }
    }
}
