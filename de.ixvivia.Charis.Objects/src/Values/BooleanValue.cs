/*
 * Nullable boolean attribute of an owning object that remembers its value from load time, so it
 * can tell whether the value was amended. Setting _Value raises an amendment event only on a real
 * change. The quiet assigners store without events and, while the owner is initializing, also move
 * the baseline. Reinit accepts the current value as the new baseline.
 */
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Values
{
    public class BooleanValue : Value
    {
        private bool? initialValue;
        private bool? value;


        /// <summary>
        /// A null value reads as false here.
        /// </summary>
        public bool ValueAsBoolean => _Value ?? false;

        public bool? _Value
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
                    AssignValueQuietly((bool?)null);
                    break;
                case bool newBoolValue:
                    AssignValueQuietly(newBoolValue);
                    break;
                case int newIntValue:
                    // Integers map 1 to true and any other number, such as 0 or 2, to false.
                    AssignValueQuietly(newIntValue == 1);
                    break;
                default:
                    throw new Exception(CastExceptionMessage(newValue, name));
            }
        }

        public virtual void AssignValueQuietly(bool? newValue)
        {
            // Without an owner there is nothing to lock on, and the assignment is dropped
            // silently.
            if (Owner == null) return;

            lock (Owner)
            {
                if (Owner.Initializing)
                {
                    // A value loaded during initialization becomes the baseline, so IsAmended
                    // stays false afterwards.
                    initialValue = newValue;
                }

                value = newValue;
            }
        }

        public override string ToString()
        {
            // False and null both display as an empty string; only true shows the check mark.
            return _Value.HasValue ? (_Value.Value ? "√" : "") : "";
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
            var otherValue = otherObject as BooleanValue;
            // Two instances are equal only when both hold a value and the values match; two null
            // values are not equal.
            return otherValue is { _Value: not null } && _Value != null &&
                   _Value.Equals(otherValue._Value);
        }

        public override int GetHashCode()
        {
            return _Value == null ? -1 : _Value.Value.GetHashCode();
        }

        public BooleanValue(Object obj, string attributeName, bool isTransient = false) : base(obj,
            attributeName, isTransient)
        {
        }
    }
}
