#nullable enable
namespace de.ixvivia.Charis.Objects.Values;

using System;
using Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

//Value representing a binary string
public class StringValue : Value
{
    /// <summary>
    /// The fields are protected so that subclasses can read the raw text. Normalization still goes
    /// through AssignValueQuietly.
    /// </summary>
    protected string? InitialValue,
                      CurrentValue;

    public virtual string? _Value {
        get => CurrentValue;
        set {
            var oldValue = CurrentValue;
            AssignValueQuietly(value);
            var newValue = CurrentValue;
            // The old and new text are compared after the virtual AssignValueQuietly has run.
            // Input that a subclass normalizes to the stored text raises no event.
            if (!Equals(oldValue, newValue))
            {
                OnValueAmended(oldValue, newValue);
            }
        }
    }

    public virtual void AssignValueQuietly(object? newValue, string? name = null)
    {
        if (newValue == null)
        {
            AssignValueQuietly((string?)null);
            return;
        }

        // type check
        var typedValue = newValue as string ?? throw new Exception(CastExceptionMessage(newValue, name));
        AssignValueQuietly(typedValue);
    }

    public virtual void AssignValueQuietly(string? newValue)
    {
        if (Owner == null)
        {
            return;
        }
        // Without an owner the assignment is dropped. During initialization the initial value
        // follows as well.
        lock (Owner)
        {
            if (Owner.Initializing)
            {
                InitialValue = newValue;
            }

            CurrentValue = newValue;
        }
    }

    /// <summary>
    ///     In Charis the content of a string value is determined by assignments of its value property
    ///     However in many cases the actual string value is derived by processes on the Charis
    ///     string class. We call this the valid value.
    /// </summary>
    public override string? ValueAsString {
        // Goes through _Value, so a text assignment runs the subclass normalization and raises
        // change events.
        get => _Value;
        set => _Value = value;
    }

    // Potentially the _Value differs from _ValidValue.
    // To make the property available for displays we define this property.
    public string? ValidValue => CurrentValue;

    /// <summary>
    ///     just to support the searchtree
    /// </summary>
    public override string ToString() => _Value ?? "";


    /// <summary>
    /// The initial value is what was assigned during initialization or last taken over by Reinit.
    /// </summary>
    public override bool IsAmended() => !EqualValues(CurrentValue, InitialValue);


    public override void Reinit()
    {
        if (Owner == null)
        {
            return;
        }
        lock (Owner)
        {
            InitialValue = CurrentValue;
        }
    }

    /// <summary>
    ///     Simulate absent feature in Dart
    /// </summary>
    public override bool Equals(object? otherObject)
    {
        // test type unknown at compile time
        if (otherObject is not StringValue otherValue)
        {
            return false;
        }

        // Two empty instances compare unequal. Otherwise the comparison is ordinal and
        // case-sensitive.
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
    public StringValue(Object obj, string attributeName, bool isTransient = false) : base(obj, attributeName,
        isTransient)
    { }
}
