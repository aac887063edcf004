/*
 * Pairs an identifier with an optional display name, where equality and hashing use only the
 * identifier, compared without regard to case.
 */
using System;
using System.Linq;


namespace de.ixvivia.Charis.Objects.Abstract
{ 
    public sealed class NamedLoid : IEquatable<NamedLoid>
    {
        public NamedLoid(String loid, String name = null)
        {
            this.Loid = loid;
            this.Name = name;
        }
        
        public String Loid { get;  }
        
        public String Name { get;  }

        /// <summary>
        /// Without a name, at most the first five characters show, so Loid "abcdefgh" prints
        /// "abcde".
        /// </summary>
        public override String ToString() => Name ?? Loid.Substring(0, Math.Min(Loid.Length, 5));

        public bool Equals(NamedLoid other)
        {
            if (other == null)
                return false;
            return ReferenceEquals(this, other) || string.Equals(Loid, other.Loid, StringComparison.OrdinalIgnoreCase);
        }
        public override bool Equals(object obj) => this.Equals(obj as NamedLoid);
       
        /// <summary>
        /// Lowercasing lets "AB" and "ab", which Equals treats as equal, hash alike.
        /// </summary>
        public override int GetHashCode() => Loid.ToLowerInvariant().GetHashCode();
    }
}
