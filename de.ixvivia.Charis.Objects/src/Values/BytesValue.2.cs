/*
 * Holds a byte array attribute of an owning object, with a current value and a baseline for
 * IsAmended, following the same store-quietly-then-notify pattern as the other value types.
 * Assignments are ignored while there is no owner, and during the owner's initialization each
 * stored array also becomes the baseline. The array reference is kept as given, so the caller and
 * this value share the same bytes.
 */
using System;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Charis.Objects.Values
{
    public class BytesValue : Value
    {
        private byte[] initialValue;
        private byte[] value;

        public byte[] _Value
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

        public virtual void AssignValueQuietly(object newValue, string name = null)
        {
            if (newValue is null)
            {
                // The cast makes the null bind to the byte[] overload, so this call does not
                // recurse.
                AssignValueQuietly((byte[])null);
            }
            else
            {
                // Any input other than a byte array throws, with the message built by
                // CastExceptionMessage.
                if (newValue is not byte[] byteData)
                    throw new Exception(CastExceptionMessage(newValue, name));

                AssignValueQuietly(byteData);
            }
        }

        public virtual void AssignValueQuietly(byte[] newValue)
        {
            if (Owner == null)
                return;
            // Locking on the owner serializes this store with Reinit and with the other values of
            // the same owner, which lock on it as well.
            lock (Owner)
            {
                if (Owner.Initializing)
                    initialValue = newValue;
                value = newValue;
            }
        }

        /// <summary>
        /// With no value this returns null rather than an empty string.
        /// </summary>
        public override string ToString() => value?.ToLoggingString();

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

        public override bool Equals(object otherObject)
        {
            BytesValue otherValue = otherObject as BytesValue;
            if (otherValue == null)
                return false;

            if (otherValue._Value is null)
                return false;

            if (_Value is null)
                return false;

            // Arrays do not override Equals, so this is reference equality: two arrays with the
            // same bytes compare unequal, and GetHashCode likewise hashes the reference.
            return _Value.Equals(otherValue._Value);
        }

        public override int GetHashCode()
        {
            if (_Value is null)
                return -1;
            return _Value.GetHashCode();
        }

        public BytesValue(Object obj, string attributeName) : base(obj, attributeName)
        {
        }
    }
}
