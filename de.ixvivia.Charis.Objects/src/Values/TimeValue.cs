/*
 * Holds a nullable TimeSpan attribute of an owning object and tracks changes against a remembered
 * initial value. Quiet assignments store the value under a lock on the owner, and while the owner
 * is initializing they also set the initial value. The _Value setter wraps a quiet assignment and
 * calls OnValueAmended only if the stored value differs afterwards. IsAmended compares the current
 * and initial values, and Reinit makes the current value the new baseline.
 */
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Abstract;
using System.Xml.Serialization;

namespace de.ixvivia.Charis.Objects.Values
{
  public class TimeValue : Value
  {
    public DateTime? ValueAsDateTime
    {
      get
      {
        if (_Value.HasValue)
        {
          // Example: 01:30:00 becomes 01:30 on DateTime.MinValue's date.
          return DateTime.MinValue.Add(_Value.Value);
        }
        else
        {
          return null;
        }
      }
    }

    public TimeSpan ValueAsTimeSpan
    {
      get
      {
        // Null is reported as TimeSpan.MinValue, not as zero, so callers must read that value as
        // "unset".
        return _Value ?? TimeSpan.MinValue;
      }
    }

    private TimeSpan? initialValue = null;
    private TimeSpan? value = null;

    public virtual TimeSpan? _Value
    {
      get { return value; }
      set
      {
        var previousValue = this.value;

        // The stored field is read back after the assignment rather than using the argument,
        // because with no owner the assignment is skipped and nothing changes.
        AssignValueQuietly(value);

        var newValue = this.value;

        if (!previousValue.IsEqual(newValue))
        {
          this.OnValueAmended(previousValue, newValue);
        }
      }
    }

    public override string ValueAsString
    {
      get
      {
        return _Value?.ToString();
      }
      set
      {
        // A null string clears the value; non-null text is converted by the ToTimeSpan extension.
        _Value = value?.ToTimeSpan();
      }
    }

    public TimeValue(Abstract.Object obj, string attributeName, Boolean isTransient = false) : base(obj, attributeName, isTransient)
    {
    }
    /// <summary>
    /// Accepts a boxed TimeSpan or a long holding ticks. Null clears the value. Any other type
    /// throws, with a message naming the value, the optional column name and this type.
    /// </summary>
    public virtual void AssignValueQuietly(object? newValue, String? name = null)
    {

      if (newValue != null)
      {
        if (newValue is TimeSpan)
        {
          AssignValueQuietly((TimeSpan)newValue);
        }
        else if (newValue is long)
        {
          // A long is read as ticks; for example, 600000000 ticks is one minute.
          AssignValueQuietly((long)newValue);
        }
        else
        {
          throw new Exception(CastExceptionMessage(newValue, name));
        }
      }
      else
      {
        AssignNullQuietly();

      }
    }
    public void AssignNullQuietly()
    {
      // Without an owner there is no lock object, so the assignment is dropped.
      if (Owner == null)
        return;

      lock (Owner)
      {
        if (Owner.Initializing)
        {
          initialValue = null;
        }

        value = null;
      }
    }
    public virtual void AssignValueQuietly(TimeSpan newValue)
    {
      if (Owner == null)
        return;

      lock (Owner)
      {
        if (Owner.Initializing)
        {
          initialValue = newValue;
        }

        value = newValue;
      }
    }

    public virtual void AssignValueQuietly(Int64 newValue)
    {
      if (Owner == null)
        return;

      lock (Owner)
      {
        TimeSpan convertedValue = TimeSpan.FromTicks(newValue);

        if (Owner.Initializing)
        {
          initialValue = convertedValue;
        }

        value = convertedValue;
      }
    }

    public override string ToString()
    {
      return (_Value?.ToString()) ?? "";
    }

    public override Boolean IsAmended()
    {
      // EqualValues treats two nulls as equal, so a value that stays null is not amended.
      return !EqualValues(value, initialValue);
    }

    public override void Reinit()
    {
      if (Owner == null)
        return;

      lock (Owner)
      {
        initialValue = value;
      }
    }

    /// <summary>
    /// Both sides must hold a value, so two TimeValues that are both null compare unequal, even
    /// with themselves; GetHashCode reports -1 for null.
    /// </summary>
    public override bool Equals(object? otherObject)
    {
      TimeValue? otherValue = otherObject as TimeValue;

      if (otherValue == null)
        return false;

      if (!otherValue._Value.HasValue)
        return false;

      if (!_Value.HasValue)
        return false;

      return _Value.Equals(otherValue._Value);
    }

    public override int GetHashCode()
    {
      if (!_Value.HasValue)
        return -1;
      return _Value.Value.GetHashCode();
    }
  }
}
