/*
 * Holds a nullable SqlGeography attribute value for an owning object and tracks whether it has
 * changed since loading or the last Reinit. Setting _Value stores the new value through
 * AssignValueQuietly under a lock on Owner, and raises the amended event only when old and new
 * differ. The object overload sends null and SqlGeography inputs to the typed overload and throws
 * for any other type. IsAmended compares the current value with the baseline that initialization
 * and Reinit set.
 */
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Tools;
using Microsoft.SqlServer.Types;

namespace de.ixvivia.Charis.Objects.Values
{
    /// <summary>
    /// Same tracking as BooleanValue, for SqlGeography values.
    /// </summary>
    public class GeographyValue : Value
    {
        private SqlGeography? initialValue;
        private SqlGeography? value;

        public SqlGeography? _Value
        {
            get => value;
            set
            {
                // The old value is read first; when Owner is null the assignment is ignored, so
                // old and new match and nothing is reported.
                var oldValue = this.value;
                AssignValueQuietly(value);
                var newValue = this.value;
                if (!oldValue.IsEqual(newValue))
                {
                    OnValueAmended(oldValue, newValue);
                }
            }
        }

        public override string? ValueAsString => _Value?.ToString();

        public virtual void AssignValueQuietly(object newValue, string name = null)
        {
            if (newValue == null)
            {
                // The cast picks the typed overload, so this call does not come back into the
                // object overload.
                AssignValueQuietly((SqlGeography)null);
                return;
            }

            var newSqlGeographyValue = newValue as SqlGeography;
            if (newSqlGeographyValue == null)
            {
                throw new Exception(CastExceptionMessage(newValue, name));
            }

            AssignValueQuietly(newSqlGeographyValue);
        }

        public virtual void AssignValueQuietly(SqlGeography? newValue)
        {
            // Nothing is stored without an owner, because the owner is both the lock and the
            // source of the Initializing state.
            if (Owner == null) return;

            lock (Owner)
            {
                if (Owner.Initializing)
                {
                    // During initialization the baseline follows the value, so a loaded geography
                    // is not reported as amended.
                    initialValue = newValue;
                }

                value = newValue;
            }
        }

        /// <summary>
        /// Null shows as empty text here, while ValueAsString returns null.
        /// </summary>
        public override string? ToString()
        {
            return _Value?.ToString() ?? "";
        }

        public override bool IsAmended()
        {
            return !EqualValues(value, initialValue);
        }

        public override void Reinit()
        {
            if (Owner == null) return;

            lock (Owner)
            {
                // The current value becomes the new baseline, so IsAmended returns false until the
                // value changes again.
                initialValue = value;
            }
        }

        public override bool Equals(object? otherObject)
        {
            var otherValue = otherObject as GeographyValue;
            // Two null values are not equal.
            return otherValue is { _Value: not null } && _Value != null &&
                   _Value.Equals(otherValue._Value);
        }

        public override int GetHashCode()
        {
            return _Value == null ? -1 : _Value.GetHashCode();
        }

        public GeographyValue(Object obj, string attributeName, bool isTransient = false) : base(
            obj,
            attributeName, isTransient)
        {
        }
    }
}
