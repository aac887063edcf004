/*
 * Holds a nullable boolean attribute of an owning object and keeps two copies: the current value
 * and the baseline that IsAmended compares against. Writes through _Value store the value quietly
 * and then raise OnValueAmended when old and new differ, while the AssignValueQuietly overloads
 * store without notifying. While the owner is initializing, each stored value also becomes the
 * baseline, and Reinit later accepts the current value as the new baseline.
 */
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Values
{
    public class BooleanValue : Value
    {
        private bool ? initialValue;
        private bool ? value;

        /// <summary>
        /// A null value reads as false.
        /// </summary>
        public bool ValueAsBoolean => _Value.GetValueOrDefault();
            
        public bool ? _Value
        {
            get => value;
            set
            {
                var oldValue = this.value;
                // The new value is read back from the field afterwards because the quiet
                // assignment stores nothing when there is no owner.
                AssignValueQuietly(value);
                var newValue = this.value;
                if (!oldValue.IsEqual(newValue))
                    OnValueAmended(oldValue, newValue);
            }
        }

        /// <summary>
        /// Accepts null, bool or int; an int counts as true only when it equals 1, so 0 and 2 both
        /// give false, and any other type throws.
        /// </summary>
        public virtual void AssignValueQuietly(object newValue, string name = null)
        {
            if (newValue is null)
            {
                // A null literal binds to the bool? overload, which is more specific than object,
                // so this call does not recurse.
                AssignValueQuietly(null);
            }
            else
            {
                switch (newValue)
                {
                    case bool b:
                        AssignValueQuietly(b);
                        break;
                    case int i:
                        AssignValueQuietly(i == 1);
                        break;
                    default:
                        throw new Exception(CastExceptionMessage(newValue, name));
                }
            }
        }

        public virtual void AssignValueQuietly(bool ? newValue)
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

        public override string ToString()
        {
            if (!_Value.HasValue)
                return "";
            // Both false and null render as an empty string; only true shows a check mark.
            return _Value.Value ? "√" : "";
        }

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
        /// A null value never equals anything, not even another null value or itself, and
        /// GetHashCode returns -1 for it.
        /// </summary>
        public override bool Equals(object otherObject)
        {
            BooleanValue otherValue = otherObject as BooleanValue;
            if (otherValue == null)
                return false;

            if (otherValue._Value is not bool)
                return false;

            if (_Value is not bool)
                return false;

            return _Value.Equals(otherValue._Value);
        }

        public override int GetHashCode()
        {
            if (_Value is not bool b)
                return -1;
            return b.GetHashCode();
        }

        public BooleanValue(Object obj, string attributeName) : base(obj, attributeName)
        {
        }
    }
}
