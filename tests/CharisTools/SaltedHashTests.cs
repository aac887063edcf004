/*
 * Tests that a salted hash accepts only the same secret and still accepts a hash made with SHA-1.
 */
using System.Security.Cryptography;
using de.ixvivia.Charis.Tools;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    public class SaltedHashTests
    {
        [Fact]
        public void StoredHashAcceptsOnlyTheSameSecret()
        {
            // The constructor creates both the salt and the hash.
            var stored = new SaltedHash("Geheim!42");

            Assert.True(SaltedHash.Acceptable("Geheim!42", stored.Hash, stored.Salt));
            // A change in case alone is enough for rejection.
            Assert.False(SaltedHash.Acceptable("geheim!42", stored.Hash, stored.Salt));
        }

        [Fact]
        public void HashOfTheOlderSha1StandardIsStillAccepted()
        {
            var salt = new SaltedHash("x").Salt;
            // Builds the hash with SHA-1 over a known salt.
            var legacy = new SaltedHash("Geheim!42", salt, HashAlgorithmName.SHA1);

            // Acceptable gets no algorithm, yet accepts the SHA-1 hash, so it tries more than the
            // current algorithm.
            Assert.True(SaltedHash.Acceptable("Geheim!42", legacy.Hash, salt));
        }
    }
}
