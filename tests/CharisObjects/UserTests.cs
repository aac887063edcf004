/*
 * Checks that a user's password is kept only as a salted hash, that a weak password is refused,
 * and that an empty password clears the stored hash.
 */
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisObjects
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel, and these tests share the static
    /// Charis configuration.
    /// </summary>
    [Collection("CharisConf")]
    public class UserTests
    {
        [Fact]
        public void PasswordIsStoredOnlyAsSaltedHashAndMustBeStrong()
        {
            using var db = new CharisDatabase();
            var user = User.NewObject();
            user.UserName = "ada";
            user.Password = "Lovelace1815";
            user.WriteToDatabase();

            var loaded = User.ObjectById(user.Id);
            // After reloading, no plain password is left; only the hash and salt were persisted.
            Assert.Null(loaded.Password);
            Assert.True(SaltedHash.Acceptable("Lovelace1815", loaded.PasswordHash, loaded.PasswordSalt));
            Assert.False(SaltedHash.Acceptable("lovelace1815", loaded.PasswordHash, loaded.PasswordSalt));

            var hash = loaded.PasswordHash;
            // A password of lower-case letters only is refused with an exception, and the stored
            // hash stays unchanged.
            Assert.ThrowsAny<System.Exception>(() => loaded.Password = "lovelace");
            Assert.Equal(hash, loaded.PasswordHash);

            // Assigning an empty password removes the hash rather than hashing the empty text.
            loaded.Password = "";
            Assert.Null(loaded.PasswordHash);
        }
    }
}
