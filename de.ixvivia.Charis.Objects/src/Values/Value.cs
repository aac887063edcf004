/*
 * Abstract base for an attribute value belonging to an owner object; it carries the attribute
 * name, the transient flag and the last recorded change. Subclasses report changes through
 * OnValueAmended, OnReferenceIdAmended or OnReferenceLoidAmended. These record the previous and
 * new values in a pair and, once the owner has finished loading and neither owner nor runtime is
 * quiet, stamp the owner's updated-on value and call the owner's changed handler. They then either
 * hand the change to a batch or raise the amended signals. Equality is by runtime type plus the
 * value from GetValue.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Object = System.Object;
using System;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Values
{
  public abstract class Value
  {
    private readonly Abstract.Object? obj;
    private readonly String attributeName;
    private readonly Boolean isTransient;
    private readonly ValuePair valuePair = new();
    private readonly ReferenceIdPair referenceIdPair = new();
    private readonly ReferenceLoidPair referenceLoidPair = new();
    public abstract Boolean IsAmended();
    public abstract void Reinit();

    /// <summary>
    /// Raised from the dispatch only when neither the owner nor RuntimeSettings is in batch mode;
    /// in batch mode the change is collected instead.
    /// </summary>
    public event VoidMethod? ValueAmended = null;
    /// <summary>
    /// Set by subclasses such as UrlValue when input could not be converted and null was stored in
    /// its place.
    /// </summary>
    public Boolean InvalidValueRejected { get; set; } = false;

    public String AsString
    {
      get
      {
        return ToString();
      }
    }

    public String AttributeName
    {
      get
      {
        return attributeName;
      }
    }
    public Boolean IsTransient
    {
      get
      {
        return isTransient;
      }
    }

    public virtual String? ValueAsString { get; set; }
    /// <summary>
    /// Shows the last change recorded by OnValueAmended as "previous -&gt; new"; reference id and
    /// LOID changes are kept in their own pairs and do not appear here.
    /// </summary>
    public String ValueChange
    {
      get
      {
        return valuePair.ToString();
      }
    }

    /// <summary>
    /// The base returns null, so reference id changes reach the owner's handler as null objects
    /// unless a subclass resolves them.
    /// </summary>
    public virtual Abstract.Object? GetObjectById(Int32? id)
    {
      // Muss bei allen Referenz-Spalten überschrieben werden, die eine ID hinterlegt haben
      return null;
    }
    public virtual Abstract.Object? GetObjectByLoid(Guid? loid)
    {
      // Muss bei allen Referenz-Spalten überschrieben werden, die eine LOID hinterlegt haben
      return null;
    }

    public void OnInvokeChangedByReferenceId()
    {
      // Both the changed call and the amended signal are skipped when Reflection.HasChangedMethod
      // reports no changed method on the owner for this attribute.
      if (obj == null || !Reflection.HasChangedMethod(obj, attributeName))
        return;

      Abstract.Object? previousRef = GetObjectById(referenceIdPair.PreviousValue);
      Abstract.Object? newRef = GetObjectById(referenceIdPair.NewValue);

      // The owner's handler receives the resolved objects, not the raw ids.
      obj?.InvokeChanged(attributeName, previousRef, newRef);

      if (obj?.BatchMode == true)
      {
        obj.RememberAmended();
      }
      else if (RuntimeSettings.BatchMode)
      {
        RuntimeSettings.RegisterAmendedObject(obj);
      }
      else
      {
        ValueAmended?.Invoke();
      }
    }
    public void OnInvokeChangedByReferenceLoid()
    {
      if (obj == null || !Reflection.HasChangedMethod(obj, attributeName))
        return;

      Abstract.Object? previousRef = GetObjectByLoid(referenceLoidPair.PreviousValue);
      Abstract.Object? newRef = GetObjectByLoid(referenceLoidPair.NewValue);

      obj?.InvokeChanged(attributeName, previousRef, newRef);

      if (obj?.BatchMode == true)
      {
        obj.RememberAmended();
      }
      else if (RuntimeSettings.BatchMode)
      {
        RuntimeSettings.RegisterAmendedObject(obj);
      }
      else
      {
        ValueAmended?.Invoke();
      }
    }

    public void OnInvokeChanged()
    {
      // Unlike the reference variants, this does not check HasChangedMethod before calling
      // InvokeChanged.
      obj?.InvokeChanged(attributeName, valuePair.PreviousValue, valuePair.NewValue);

      if (obj?.BatchMode == true)
      {
        obj.RememberAmended();
      }
      else if (RuntimeSettings.BatchMode)
      {
        RuntimeSettings.RegisterAmendedObject(obj);
      }
      else
      {
        ValueAmended?.Invoke();
      }
    }
    public void OnAmended()
    {
      // Raises ValueAmended directly, without the batch-mode checks used elsewhere.
      ValueAmended?.Invoke();
    }
    public String? ToJson(String name, String? indentation = null)
    {
      // Always returns null.
      return null;
    }
    /// <summary>
    /// Two nulls are equal and a single null is not; otherwise Equals on the value from GetValue
    /// decides.
    /// </summary>
    public Boolean EqualValueTo(Object? otherValue)
    {
      var thisValue = this.GetValue();

      if (thisValue == null && otherValue == null)
        return true;

      if (thisValue == null)
        return false;

      if (otherValue == null)
        return false;

      return thisValue.Equals(otherValue);
    }
    public override bool Equals(object? otherObject)
    {
      if (otherObject is not Value otherObj)
        return false;

      // An exact type match is required, so a UrlValue never equals a StringValue holding the same
      // text.
      if (this.GetType() != otherObj.GetType())
        return false;

      return this.EqualValueTo(otherObj.GetValue());
    }
    public override int GetHashCode()
    {
      return (this.GetValue())?.GetHashCode() ?? 0;
    }
    public String ToVerboseString()
    {
      return AttributeName + ": " + ValueChange;
    }

    protected Abstract.Object? Owner
    {
      get
      {
        return obj;
      }
    }

    protected String CastExceptionMessage(Object? newValue, String? name)
    {
      // Example: value 5 for column "Start" on a TimeValue gives: value "5" of column "Start" of
      // type System.Int32 cannot be converted into TimeValue.
      String valueDescription = String.IsNullOrWhiteSpace(name) ? $"value \"{newValue}\"" : $"value \"{newValue}\" of column \"{name}\"";

      return $"{valueDescription} of type {newValue?.GetType().FullName} " + $"cannot be converted into {GetType().Name}";
    }

    protected Value(Abstract.Object obj, String attributeName, Boolean isTransient = false)
    {
      this.obj = obj;
      this.attributeName = attributeName;
      this.isTransient = isTransient;
    }

    protected Boolean EqualValues(Object? value1, Object? value2)
    {
      if (value1 == null && value2 == null)
        return true;

      if (value1 == null)
        return false;

      if (value2 == null)
        return false;

      return value1.Equals(value2);
    }

    protected void OnReferenceIdAmended(Int32? previousValue, Int32? newValue)
    {
      // Changes made before the owner reports FinishedLoading are neither recorded nor signalled.
      if (obj?.FinishedLoading != true)
        return;


      // The pair is overwritten on each change, so only the latest change is kept.
      referenceIdPair.PreviousValue = previousValue;
      referenceIdPair.NewValue = newValue;

      processChangeByReferenceIdSync();
    }
    protected void OnReferenceLoidAmended(Guid? previousValue, Guid? newValue)
    {
      if (obj?.FinishedLoading != true)
        return;

      referenceLoidPair.PreviousValue = previousValue;
      referenceLoidPair.NewValue = newValue;

      processChangeByReferenceLoidSync();
    }
    protected void OnValueAmended(Object? previousValue, Object? newValue)
    {
      if (obj?.FinishedLoading != true)
        return;

      valuePair.PreviousValue = previousValue;
      valuePair.NewValue = newValue;

      processChangeSync();
    }

    private void processChangeByReferenceIdSync()
    {
      if (obj == null)
        return;

      if (obj.QuietMode)
        return;

      if (RuntimeSettings.QuietMode)
        return;

      // The updated-on stamp is applied even for transient values, unlike in processChangeSync.
      obj.v_UpdatedOn.AssignValueQuietly(DateTime.Now);


      // OnInvokeChangedByReferenceId runs its own batch or amended dispatch, and the same dispatch
      // follows here. Outside batch mode, both this value's ValueAmended and the owner's OnAmended
      // are raised.
      OnInvokeChangedByReferenceId();

      if (obj.BatchMode)
      {
        obj.RememberAmended();
      }
      else if (RuntimeSettings.BatchMode)
      {
        RuntimeSettings.RegisterAmendedObject(obj);
      }
      else
      {
        obj.OnAmended();
      }
    }
    private void processChangeByReferenceLoidSync()
    {
      if (obj == null)
        return;

      if (obj.QuietMode)
        return;

      if (RuntimeSettings.QuietMode)
        return;

      obj.v_UpdatedOn.AssignValueQuietly(DateTime.Now);


      OnInvokeChangedByReferenceLoid();

      if (obj.BatchMode)
      {
        obj.RememberAmended();
      }
      else if (RuntimeSettings.BatchMode)
      {
        RuntimeSettings.RegisterAmendedObject(obj);
      }
      else
      {
        obj.OnAmended();
      }
    }
    private void processChangeSync()
    {
      if (obj == null)
        return;

      if (obj.QuietMode)
        return;

      if (RuntimeSettings.QuietMode)
        return;

      // Transient values change without touching the owner's updated-on stamp.
      if (!isTransient)
      {
        obj.v_UpdatedOn.AssignValueQuietly(DateTime.Now);
      }

      // StartBatchMode is paired with StopBatchMode in the finally block, so it is undone even if
      // the changed handler throws.
      obj.StartBatchMode();

      try
      {
        OnInvokeChanged();
      }
      finally
      {
        obj.StopBatchMode();
      }

      // After the handler's batch is stopped, the owner is signalled once, unless an owner or
      // runtime batch is still active, in which case the change is collected.
      if (obj.BatchMode)
      {
        obj.RememberAmended();
      }
      else
      {
        if (RuntimeSettings.BatchMode)
        {
          RuntimeSettings.RegisterAmendedObject(obj);
        }
        else
        {
          obj.OnAmended();
        }
      }
    }
  }
  /// <summary>
  /// Holds the last reference id change; ToString gives for example "3 -&gt; 7", with an empty side
  /// for null.
  /// </summary>
  public class ReferenceIdPair
  {
    public Int32? PreviousValue { get; set; }
    public Int32? NewValue { get; set; }

    public override String ToString()
    {
      return $"{PreviousValue} -> {NewValue}";
    }
  }
  /// <summary>
  /// Holds the last reference LOID change in the same "previous -&gt; new" form, with an empty side
  /// for null.
  /// </summary>
  public class ReferenceLoidPair
  {
    public Guid? PreviousValue { get; set; }
    public Guid? NewValue { get; set; }

    public override String ToString()
    {
      return $"{PreviousValue} -> {NewValue}";
    }
  }
  /// <summary>
  /// Holds the last plain value change; each side is rendered with ToLoggingString, and a null side
  /// contributes nothing to the text.
  /// </summary>
  public class ValuePair
  {
    public Object? PreviousValue { get; set; }
    public Object? NewValue { get; set; }

    public override String ToString()
    {
      return PreviousValue?.ToLoggingString() + " -> " + NewValue?.ToLoggingString();
    }
  }
}
