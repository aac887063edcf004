/*
 * Holds a nullable int attribute of an owning object and tracks the current value against the
 * value it had at initialization. Every write ends in AssignValueQuietly(int?), which stores
 * nothing without an Owner and also sets the baseline while the Owner is initializing. The _Value
 * setter adds an amendment notification when the value actually changes. Text goes in through
 * ToInteger and comes out with the current culture for ValueAsString, or with the
 * FormatStrings.Integer format for ToString. Reinit makes the current value the new baseline.
 */
#nullable enable
namespace de.ixvivia.Charis.Objects.Values;

using System;
using System.Globalization;
using Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Conf;
using Tools;

//Value representing an integer
public class IntegerValue : Value
{
    private int? initialValue,
                 value;

    /// <summary>
    /// An unset value maps to 0, so callers of this property cannot tell null from zero.
    /// </summary>
    public int ValueAsInteger => _Value ?? 0;

    public int? _Value {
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
        get => _Value?.ToString(CultureInfo.CurrentCulture);
        set => _Value = value?.ToInteger();
    }

    public virtual void AssignValueQuietly(object? newValue, string? name = null)
    {
        if (newValue == null)
        {
            AssignValueQuietly((int?)null);
            return;
        }

        // type check
        int typedValue;
        // The boxed type must be exactly int. A boxed long or short holding 5 fails this test and
        // is rejected.
        if (newValue is int)
        {
            typedValue = (int)newValue;
        }
        else
        {
            // This exception reaches the caller; the value and InvalidValueRejected keep their
            // previous state.
            throw new Exception(CastExceptionMessage(newValue, name));
        }

        AssignValueQuietly((int?)typedValue);
    }

    public virtual void AssignValueQuietly(int? newValue)
    {
        if (Owner == null)
        {
            return;
        }
        lock (Owner)
        {
            // While the Owner is initializing, the baseline and the current value are set
            // together, so IsAmended stays false after loading.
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
    public override string ToString() => _Value?.ToString(FormatStrings.Integer) ?? "";

    /// <summary>
    /// Uses FormatStrings.IntegerTechnical instead of the Integer format that ToString uses; both
    /// give empty text when the value is unset.
    /// </summary>
    public string ToTechnicalString() => _Value?.ToString(FormatStrings.IntegerTechnical) ?? "";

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
        if (otherObject is not IntegerValue otherValue)
        {
            // If either side is null the result is false, so two unset IntegerValues never compare
            // equal.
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
    public IntegerValue(Object obj, string attributeName, bool isTransient = false) : base(obj, attributeName, isTransient)
    { }
}
