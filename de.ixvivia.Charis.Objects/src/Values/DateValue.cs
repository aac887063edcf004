/*
 * Date-only variant of InstantValue: the time of day is dropped on every read and write. A value
 * at 14:30 on any day is stored and compared as midnight of that day.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Values
{
    public class DateValue : InstantValue
    {
        public override DateTime? _Value
        {
            get => base._Value?.Date;

            set => base._Value = value?.Date;
        }


        public override string ToString()
        {
            // Null shows as an empty string; other values use the shared date format.
            return _Value?.ToString(FormatStrings.Date) ?? "";
        }


        public override bool Equals(object? otherObject)
        {
            var otherValue = otherObject as DateValue;
            // Both sides must hold a date to be equal; two null values are not equal.
            return otherValue is { _Value: not null } && _Value != null &&
                   _Value.Equals(otherValue._Value);
        }


        public override int GetHashCode()
        {
            return _Value == null ? -1 : _Value.Value.GetHashCode();
        }

        public DateValue(Object obj, string attributeName, bool isTransient = false) : base(obj,
            attributeName, isTransient)
        {
        }
    }
}
