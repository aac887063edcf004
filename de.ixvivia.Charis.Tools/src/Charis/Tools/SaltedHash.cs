using System;
using System.Security.Cryptography;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// A class to save a persistent salt and hash instead of a a secret string.
    /// This is a data container, not a persistent object.
    /// </summary>
    public class SaltedHash
    {
        /// <summary>
        /// Not empty salt for this class.
        /// </summary>
        public string Salt { get; set; }
        /// <summary>
        /// Saved hash based on <seealso cref="Salt"/> and secret given.
        /// </summary>
        public string Hash { get; set; }

        /// <summary>
        /// A new <seealso cref="SaltedHash"/> makes a <seealso cref="Salt"/> when creating.
        /// </summary>
        /// <param name="secretString">The secret for building the <seealso cref="Hash"/> to save.</param>
        public SaltedHash(string secretString)
        {
            // 16 random bytes encode to a 24-character Base64 salt.
            byte[] saltBytes = RandomNumberGenerator.GetBytes(16);
            Salt = Convert.ToBase64String(saltBytes);
            var saltedHasher = getSaltedHash(secretString, saltBytes);
            // 256 derived bytes encode to 344 Base64 characters. This constructor always takes the
            // SHA512 path because no name is passed.
            Hash = Convert.ToBase64String(saltedHasher.GetBytes(256));
        }

        /// <summary>
        /// A new <seealso cref="SaltedHash"/> with existing <seealso cref="Salt"/>.
        /// </summary>
        /// <param name="secretString">The secret for building the <seealso cref="Hash"/> to save.</param>
        /// <param name="saltString">No <seealso cref="Salt"/> is constructed inside this class, but transfered from outside.</param>
        /// <param name="name">Different algorithm name for hashing inside <seealso cref="Hash"/>.</param>
        public SaltedHash(string secretString, string saltString, HashAlgorithmName? name = null)
        {
            // A null secret leaves both Salt and Hash null. A null salt leaves only Hash null.
            if (secretString == null)
            {
                Salt = null;
                Hash = null;
                return;
            }

            Salt = saltString;

            if (Salt == null)
            {
                Hash = null;
                return;
            }

            // FromBase64String throws a FormatException for text that is not Base64.
            byte[] saltBytes = Convert.FromBase64String(Salt);
            var saltedHasher = getSaltedHash(secretString, saltBytes, name);
            Hash = Convert.ToBase64String(saltedHasher.GetBytes(256));
        }

        private static Rfc2898DeriveBytes getSaltedHash(string secretString, byte[] saltBytes, HashAlgorithmName? name = null)
        {
            // Both paths use 10000 iterations and 256 output bytes. Changing either stops stored
            // hashes from matching.
            if(name != null)
                return new Rfc2898DeriveBytes(secretString, saltBytes, 10000, (HashAlgorithmName)name);

            // Update to keep up with modern standards on Linux and Windows.
            return new Rfc2898DeriveBytes(secretString, saltBytes, 10000, HashAlgorithmName.SHA512);
        }

        /// <summary>
        /// Check if new secretString provides the hash in hashed string form given by <paramref name="saltedHashString"/> and the salt in string form (base64-UTF8) by <paramref name="saltString"/>.
        /// </summary>
        /// <param name="newSecretString">A new secret string which usually has been typed by a user now.</param>
        /// <param name="saltedHashString">Saved hash string (base64-UTF8) based on an old secretString.</param>
        /// <param name="saltString">Salt string (base64-UTF8) to be used while hashing.</param>
        /// <returns>True if new hash based on new secret string equals the saved hash.</returns>
        public static bool Acceptable(string newSecretString, string saltedHashString, string saltString)
        {
            // New algorithm is being used first.
            var hash = new SaltedHash(newSecretString, saltString);
            // This is a plain comparison of the Base64 strings.
            if (Object.Equals(hash.Hash, saltedHashString))
                return true;

            // Compatibility: The older standard is still being supported.
            hash = new SaltedHash(newSecretString, saltString, HashAlgorithmName.SHA1);
            // SHA1 is passed explicitly. A match here only returns true and leaves the stored hash
            // as it is.
            return Object.Equals(hash.Hash, saltedHashString);
        }
    }
}
