/*
 * Derives a PBKDF2 hash of a secret with Rfc2898DeriveBytes at 10000 iterations and keeps both
 * salt and hash as Base64 strings. The one-argument constructor draws a fresh random 16-byte salt.
 * The other constructor takes a given salt, so a stored hash can be recomputed from it. Acceptable
 * recomputes with SHA512 and then with SHA1, and it accepts a match with either.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;

namespace de.ixvivia.Charis.Tools;

public class SaltedHash
{
    public string? Salt { get; set; }
    public string? Hash { get; set; }

    public SaltedHash(string? secretString)
    {
        byte[] saltBytes = RandomNumberGenerator.GetBytes(16);
        Salt = Convert.ToBase64String(saltBytes);

        Rfc2898DeriveBytes saltedHash = getSaltedHash(secretString!, saltBytes);
        // Takes 256 derived bytes, so the Base64 hash is 344 characters long.
        Hash = Convert.ToBase64String(saltedHash.GetBytes(256));
    }

    public SaltedHash(string? secretString, string? saltString, HashAlgorithmName? name = null)
    {
        // A null secret gives a null salt and a null hash, and any salt passed in is ignored.
        if (secretString == null)
        {
            Salt = null;
            Hash = null;
        }
        else
        {
            Salt = saltString;

            // Without a salt the hash cannot be reproduced, so Hash stays null.
            if (Salt == null)
            {
                Hash = null;
            }
            else
            {
                // A salt that is not valid Base64 makes FromBase64String throw.
                byte[] saltBytes = Convert.FromBase64String(Salt);
                Rfc2898DeriveBytes saltedHash = getSaltedHash(secretString, saltBytes, name);
                Hash = Convert.ToBase64String(saltedHash.GetBytes(256));
            }
        }
    }

    private static Rfc2898DeriveBytes getSaltedHash(string secretString, byte[] saltBytes,
        HashAlgorithmName? name = null)
    {
        // A null name selects SHA512, the same algorithm the one-argument constructor uses.
        return name == null
            ? new Rfc2898DeriveBytes(secretString, saltBytes, 10000, HashAlgorithmName.SHA512)
            : new Rfc2898DeriveBytes(secretString, saltBytes, 10000, name.Value);
    }


    [SuppressMessage("ReSharper", "CognitiveComplexity")]
    public static bool Acceptable(string? newSecretString, string saltedHashString, string? saltString)
    {
        // A null secret or salt gives a null Hash, which never equals a non-null stored string.
        return Equals(new SaltedHash(newSecretString, saltString).Hash, saltedHashString)
               || Equals(new SaltedHash(newSecretString, saltString, HashAlgorithmName.SHA1).Hash, saltedHashString);
    }
}
