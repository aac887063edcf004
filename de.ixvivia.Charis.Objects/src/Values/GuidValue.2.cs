/*
 * Holds a nullable Guid attribute of an owning object with a current value and a baseline for
 * IsAmended, notifying through OnValueAmended when _Value changes. Besides quiet assignment from a
 * Guid, it accepts text through ValueAsString. Object input of the wrong type clears the value and
 * sets InvalidValueRejected instead of throwing.
 */
using System;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Charis.Objects.Values
{
    public class GuidValue : Value
    {
        private Guid ? initialValue;
        private Guid ? value;

        public Guid ? _Value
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

        public override string ValueAsString
        {
            get
            {
                var value = _Value;
                // Guid.ToString gives the hyphenated 36-character form; null stays null here,
                // while ToString turns it into an empty string.
                return value.HasValue ? value.Value.ToString() : null;
            }
            // Setting null clears the value; any other text is converted by ToGuid and stored with
            // notification.
            set => _Value = value is null ? (Guid?) null : value.ToGuid();
        }
            
        public virtual void AssignValueQuietly(object newValue, string name = null)
        {
            if (newValue is null)
            {
                // Null input clears the value but leaves InvalidValueRejected as it was.
                AssignValueQuietly((Guid?)null);
            }
            else
            {
                try
                {
                    // The cast exception is thrown only to reach the catch below, so a wrong type
                    // does not propagate to the caller.
                    if (newValue is not Guid g)
                        throw new Exception(CastExceptionMessage(newValue, name));
                    AssignValueQuietly(g);
                    // A valid Guid resets the flag after an earlier rejection.
                    InvalidValueRejected = false;
                }
                catch (Exception)
                {
                    // default(Guid?) is null, so the value is cleared; the flag is set even when
                    // there is no owner and nothing was stored.
                    AssignValueQuietly(default(Guid?));
                    InvalidValueRejected = true;
                }
            }
        }

        public virtual void AssignValueQuietly(Guid? newValue)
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
            var value = _Value;
            return (value.HasValue ? value.Value.ToString() : null) ?? "";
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
        /// A null on either side gives false, and GetHashCode returns -1 for a null value.
        /// </summary>
        public override bool Equals(object otherObject)
        {
            GuidValue otherValue = otherObject as GuidValue;
            if (otherValue == null)
                return false;

            if (otherValue._Value is not Guid)
                return false;

            if (_Value is not Guid)
                return false;

            return _Value.Equals(otherValue._Value);
        }

        public override int GetHashCode()
        {
            if (_Value is not Guid guid)
                return -1;
            return guid.GetHashCode();
        }

        public GuidValue(Object obj, string attributeName) : base(obj, attributeName)
        {
        }
    }
}
