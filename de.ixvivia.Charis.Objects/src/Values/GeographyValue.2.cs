/*
 * Holds a SqlGeography attribute of an owning object with a current value and a baseline for
 * IsAmended. Writes through _Value store quietly and notify only when the value changed; quiet
 * assignments are dropped without an owner, and during the owner's initialization they also set
 * the baseline. Text output uses the spatial type's own ToString, which gives the Well-Known Text
 * form.
 */
using System;
using Microsoft.SqlServer.Types;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Charis.Objects.Values
{
    public class GeographyValue : Value
    {
        private SqlGeography initialValue;
        private SqlGeography value;

        public SqlGeography _Value
        {
            get => value;
            set
            {
                var oldValue = this.value;
                AssignValueQuietly(value);
                var newValue = this.value;
                if (!oldValue.IsEqual(newValue))
                    OnValueAmended(oldValue, newValue);
            }
        }

        /// <summary>
        /// ValueAsString gives null when there is no value, while ToString gives an empty string.
        /// </summary>
        public override string ValueAsString => _Value?.ToString();

        public virtual void AssignValueQuietly(object newValue, string name = null)
        {
            if (newValue is null)
            {
                // The cast makes null bind to the SqlGeography overload, so this call does not
                // recurse.
                AssignValueQuietly((SqlGeography)null);
            }
            else
            {
                // Any input other than a SqlGeography throws, with the message built by
                // CastExceptionMessage.
                if (newValue is not SqlGeography geoData)
                    throw new Exception(CastExceptionMessage(newValue, name));

                AssignValueQuietly(geoData);
            }
        }

        public virtual void AssignValueQuietly(SqlGeography newValue)
        {
            if (Owner == null)
                return;
            lock (Owner)
            {
                // During initialization the baseline follows the value, so loaded data does not
                // count as amended.
                if (Owner.Initializing)
                    initialValue = newValue;
                value = newValue;
            }
        }

        public override string ToString() => _Value?.ToString() ?? "";

        public override bool IsAmended() => !EqualValues(value, initialValue);

        public override void Reinit()
        {
            if (Owner == null)
                return;
            lock (Owner)
            {
                initialValue = value;
            }
        }

        /// <summary>
        /// A null on either side gives false; otherwise SqlGeography's own Equals decides, and
        /// GetHashCode returns -1 for a null value.
        /// </summary>
        public override bool Equals(object otherObject)
        {
            GeographyValue otherValue = otherObject as GeographyValue;
            if (otherValue == null)
                return false;

            if (otherValue._Value is null)
                return false;

            if (_Value is null)
                return false;

            return _Value.Equals(otherValue._Value);
        }

        public override int GetHashCode()
        {
            if (_Value is null)
                return -1;
            return _Value.GetHashCode();
        }

        public GeographyValue(Object obj, string attributeName) : base(obj, attributeName)
        {
        }
    }
}
