/*
 * Nullable byte-array attribute of an owning object that tracks a baseline for amendment checks.
 * The _Value setter raises an amendment event on a change. The quiet assigners store silently and,
 * while the owner initializes, also set the baseline.
 */
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Values
{
    public class BytesValue : Value
    {
        private byte[]? initialValue;
        private byte[]? value;

        public byte[]? _Value
        {
            get => value;
            set
            {
                var oldValue = this.value;
                AssignValueQuietly(value);
                var newValue = this.value;
                if (!oldValue.IsEqual(newValue))
                {
                    OnValueAmended(oldValue, newValue);
                }
            }
        }

        public virtual void AssignValueQuietly(object? newValue, string? name = null)
        {
            switch (newValue)
            {
                case null:
                    // The null literal binds to the byte[] overload below rather than back to this
                    // one, so there is no recursion.
                    AssignValueQuietly(null);
                    break;
                case byte[] newByteArrayValue:
                    AssignValueQuietly(newByteArrayValue);
                    break;
                default:
                    // Any other type, strings included, is rejected with a cast message that names
                    // the attribute.
                    throw new Exception(CastExceptionMessage(newValue, name));
            }
        }

        public virtual void AssignValueQuietly(byte[]? newValue)
        {
            // Without an owner there is no lock target, and the value is ignored.
            if (Owner == null) return;

            lock (Owner)
            {
                if (Owner.Initializing)
                {
                    initialValue = newValue;
                }

                value = newValue;
            }
        }

        public override string? ToString()
        {
            // Display goes through ToLoggingString; a null array gives a null string.
            return value?.ToLoggingString();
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
                initialValue = value;
            }
        }

        public override bool Equals(object? otherObject)
        {
            var otherValue = otherObject as BytesValue;
            // Array Equals compares references, so this is true only when both sides hold the same
            // array instance, not merely equal bytes.
            return otherValue is { _Value: not null } && _Value != null &&
                   _Value.Equals(otherValue._Value);
        }

        public override int GetHashCode()
        {
            // The hash follows the array instance for the same reason; null hashes to -1.
            return _Value == null ? -1 : _Value.GetHashCode();
        }

        public BytesValue(Object obj, string attributeName, bool isTransient = false) : base(
            obj,
            attributeName, isTransient)
        {
        }
    }
}
