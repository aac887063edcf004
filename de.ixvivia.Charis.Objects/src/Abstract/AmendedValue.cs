/*
 * Pairs an object with one of its values, with equality keyed on the object and the attribute
 * name.
 */
namespace de.ixvivia.Charis.Objects.Abstract
{
    using de.ixvivia.Charis.Objects.Values;
    using System;

    public class AmendedValue
    {
        public Object Object { get; }
        public Value Value { get; }

        public AmendedValue(Object o, Value value)
        {
            Object = o;
            Value = value;
        }

        public override bool Equals(object? obj)
        {
            var amended = obj as AmendedValue;
            if (amended is null)
            {
                return false;
            }

            // Compares attribute names, not the values themselves, so two amendments of one
            // attribute are equal; a null Value on both sides also matches.
            if (Equals(Object, amended.Object))
            {
                return Equals(Value?.AttributeName, amended.Value?.AttributeName);
            }

            return false;
        }

        /// <summary>
        /// Null parts count as 0, so instances equal under Equals get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return (Object?.GetHashCode() ?? 0) + (Value?.AttributeName?.GetHashCode() ?? 0);
        }
    }
}
