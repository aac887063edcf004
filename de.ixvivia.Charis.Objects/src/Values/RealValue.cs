/*
 * Holds a nullable decimal attribute of an owning object and tracks the current value against the
 * value it had at initialization. Every write ends in AssignValueQuietly(decimal?), which stores
 * nothing without an Owner and also sets the baseline while the Owner is initializing. The _Value
 * setter adds an amendment notification when the value changes. ValueAsString formats with
 * FormatStrings.RealPrecise in the current UI culture, while ToString uses FormatStrings.Real.
 */
#nullable enable
namespace de.ixvivia.Charis.Objects.Values;

using System;
using System.Globalization;
using Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Conf;
using Tools;

//Value representing a real number
public class RealValue : Value
{
    private decimal? initialValue,
                     value;

    /// <summary>
    /// An unset value maps to 0, so null and zero look the same here.
    /// </summary>
    public decimal ValueAsDecimal => _Value ?? 0;

    public decimal? _Value {
        get => value;
        set {
            var oldValue = this.value;
            AssignValueQuietly(value);
            var newValue = this.value;
            if (!oldValue.IsEqual(newValue))
            {
                OnValueAmended(oldValue, newValue);
            }
        }
    }

    public override string? ValueAsString {
        // This uses the precise format and CurrentUICulture, whereas ToString uses
        // FormatStrings.Real, so the two strings can differ for the same value.
        get => _Value?.ToString(FormatStrings.RealPrecise, CultureInfo.CurrentUICulture);
        set => _Value = value?.ToReal();
    }

    public virtual void AssignValueQuietly(object? newValue, string? name = null)
    {
        if (newValue == null)
        {
            AssignValueQuietly((decimal?)null);
            return;
        }

        // type check
        decimal typedValue;
        // Only a boxed decimal passes this test; a boxed double 1.5 or an int 2 is rejected with
        // an exception.
        if (newValue is decimal)
        {
            typedValue = (decimal)newValue;
        }
        else
        {
            throw new Exception(CastExceptionMessage(newValue, name));
        }

        AssignValueQuietly((decimal?)typedValue);
    }

    public virtual void AssignValueQuietly(decimal? newValue)
    {
        if (Owner == null)
        {
            return;
        }
        lock (Owner)
        {
            // While the Owner is initializing, the baseline and the current value are set
            // together, so loading is not an amendment.
            if (Owner.Initializing)
            {
                initialValue = newValue;
            }

            value = newValue;
        }
    }


    /// <summary>
    ///     just to support the searchtree
    /// </summary>
    public override string ToString() => _Value?.ToString(FormatStrings.Real) ?? "";


    public override bool IsAmended() => !EqualValues(value, initialValue);


    public override void Reinit()
    {
        if (Owner == null)
        {
            return;
        }
        lock (Owner)
        {
            initialValue = value;
        }
    }

    /// <summary>
    ///     Simulate absent feature in Dart
    /// </summary>
    public override bool Equals(object? otherObject)
    {
        // test type unknown at compile time
        if (otherObject is not RealValue otherValue)
        {
            // If either side is null the result is false, so unset RealValues never compare equal;
            // GetHashCode returns -1 for them.
            return false;
        }

        if (otherValue._Value == null)
        {
            return false;
        }

        if (_Value == null)
        {
            return false;
        }

        return _Value.Equals(otherValue._Value);
    }

    /// <summary>
    ///     Simulate absent feature in Dart
    /// </summary>
    public override int GetHashCode() => _Value?.GetHashCode() ?? -1;

    // constructors
    public RealValue(Object obj, string attributeName, bool isTransient = false) : base(obj, attributeName, isTransient)
    { }
}
