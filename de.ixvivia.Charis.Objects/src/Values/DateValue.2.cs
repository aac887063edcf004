/*
 * Narrows an instant value to its calendar date by dropping the time part both when storing and
 * when reading, so 14:30 on a day is stored and returned as midnight of that day. Change tracking
 * and storage come from InstantValue.
 */
using System;
using de.ixvivia.Charis.Conf;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Values
{
    public class DateValue : InstantValue
    {
        public override DateTime ? _Value
        {
            get
            {
                var value = base._Value;
                // Truncating on read as well means the result has midnight time whatever the base
                // class holds.
                return value?.Date;
            }
            set => base._Value = value?.Date;
        }

        public override string ToString() => _Value?.ToString(FormatStrings.Date) ?? "";

        /// <summary>
        /// Compares the truncated dates, so two values from different times of the same day are
        /// equal; a null on either side gives false.
        /// </summary>
        public override bool Equals(object otherObject)
        {
            DateValue otherValue = otherObject as DateValue;
            if (otherValue == null)
                return false;

            if (otherValue._Value is not DateTime)
                return false;

            if (_Value is not DateTime)
                return false;

            return _Value.Equals(otherValue._Value);
        }

        public override int GetHashCode()
        {
            if (_Value is not DateTime date)
                return -1;
            return date.GetHashCode();
        }

        public DateValue(Object obj, string attributeName)
            : base(obj, attributeName)
        {
        }
    }
}
