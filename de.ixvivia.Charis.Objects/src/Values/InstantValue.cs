#nullable enable
namespace de.ixvivia.Charis.Objects.Values;

using System;
using Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Conf;
using Tools;

//Value representing an instant
public class InstantValue : Value
{
    /// <summary>
    /// Holds an optional DateTime and its initial value, in the same way GuidValue holds a Guid.
    /// </summary>
    private DateTime? initialValue,
                      value;

    // Convenient access to value
    public virtual DateTime? _Value {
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

    /// <summary>
    ///     Issue specifying explicit format date and time
    ///     This feature is useful to format the value of the attribute for technical reasons
    /// </summary>
    public override string? ValueAsString {
        // Both text forms use FormatStrings.DateTime. The setter parses through ToInstant, so the
        // text should round-trip in that format.
        get => _Value?.ToString(FormatStrings.DateTime);
        set => _Value = value?.ToInstant();
    }

    // for initializing
    public virtual void AssignValueQuietly(object? newValue, string? name = null)
    {
        // Null clears the value.
        if (newValue == null)
        {
            AssignValueQuietly((DateTime?)null);
            return;
        }

        // type check
        DateTime typedValue;
        // Unlike GuidValue, a value that is not a DateTime throws to the caller, leaving the value
        // and InvalidValueRejected untouched.
        if (newValue is DateTime)
        {
            typedValue = (DateTime)newValue;
        }
        else
        {
            throw new Exception(CastExceptionMessage(newValue, name));
        }

        AssignValueQuietly((DateTime?)typedValue);
    }

    public virtual void AssignValueQuietly(DateTime? newValue)
    {
        if (Owner == null)
        {
            return;
        }
        // Assignments without an owner are dropped. During initialization the initial value is
        // overwritten too.
        lock (Owner)
        {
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
    public override string ToString() => _Value?.ToString(FormatStrings.DateTime) ?? "";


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
        if (otherObject is not InstantValue otherValue)
        {
            return false;
        }

        // Two empty instances compare unequal. Otherwise DateTime equality applies, which compares
        // ticks and ignores Kind.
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
    public InstantValue(Object obj, string attributeName, bool isTransient = false) : base(obj, attributeName, isTransient)
    { }
}
