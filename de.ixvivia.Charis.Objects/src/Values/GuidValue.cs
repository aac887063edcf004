/*
 * Holds a nullable Guid attribute of an owning object and records both the current value and the
 * value it had at initialization, which IsAmended compares. Every write ends in the typed
 * AssignValueQuietly(Guid?), which stores nothing without an Owner and also sets the baseline
 * while the Owner is initializing. The _Value setter wraps that quiet assignment and calls
 * OnValueAmended only when the value read before differs from the value read after. ValueAsString
 * converts through ToGuid on the way in and ToString on the way out, and Reinit makes the current
 * value the new baseline.
 */
#nullable enable
namespace de.ixvivia.Charis.Objects.Values;

using System;
using Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tools;

public class GuidValue : Value
{
    /// <summary>
    /// initialValue is the baseline that IsAmended compares against, and value is the current
    /// content; the typed assignment and Reinit write them only while holding the lock on Owner.
    /// </summary>
    private Guid? initialValue,
                  value;

    // Convenient access to value
    public Guid? _Value {
        get => value;
        set {
            var oldValue = this.value;
            AssignValueQuietly(value);
            var newValue = this.value;
            // The value is read before and after the quiet assignment, so a write ignored for lack
            // of an Owner, or one IsEqual treats as unchanged, raises no notification.
            if (!oldValue.IsEqual(newValue))
            {
                OnValueAmended(oldValue, newValue);
            }
        }
    }


    public override string? ValueAsString {
        get => _Value?.ToString();
        set => _Value = value?.ToGuid();
    }

    // for initializing
    public virtual void AssignValueQuietly(object? newValue, string? name = null)
    {
        if (newValue == null)
        {
            AssignValueQuietly((Guid?)null);

            return;
        }

        // Any exception in this block is caught, including the one from the type check. A non-Guid
        // input, such as the string form of a Guid, clears the value to null and sets
        // InvalidValueRejected instead of reaching the caller.
        try
        {
            // type check
            Guid typedValue;
            if (newValue is Guid)
            {
                typedValue = (Guid)newValue;
            }
            else
            {
                throw new Exception(CastExceptionMessage(newValue, name));
            }

            AssignValueQuietly((Guid?)typedValue);
            InvalidValueRejected = false;
        }
        catch (Exception)
        {
            AssignValueQuietly((Guid?)null);
            InvalidValueRejected = true;
        }
    }

    public virtual void AssignValueQuietly(Guid? newValue)
    {
        if (Owner == null)
        {
            return;
        }
        lock (Owner)
        {
            // During initialization the baseline and the current value receive the same Guid, so a
            // loaded value does not count as an amendment.
            if (Owner.Initializing)
            {
                initialValue = newValue;
            }

            value = newValue;
        }
    }


    // just to support the searchtree
    public override string ToString() => _Value?.ToString() ?? "";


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
        if (otherObject is not GuidValue otherValue)
        {
            // If either side is null the result is false, so an unset GuidValue does not equal
            // even itself; GetHashCode returns -1 in that case.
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
    public GuidValue(Object obj, string attributeName, bool isTransient = false) : base(obj, attributeName,
        isTransient)
    { }
}
