/*
 * Tracks one attribute of an owning object and turns its changes into notifications. Subclasses
 * report a change through OnValueAmended, OnReferenceIdAmended or OnReferenceLoidAmended, which do
 * nothing until the owner has finished loading and otherwise store old and new in a pair before
 * running a sync step. That step stops in quiet mode; otherwise it marks the owner dirty, stamps
 * v_UpdatedOn, calls the attribute's changed handler through Reflection, and then either records
 * the owner for batch processing or raises its amended notification. Equality and hashing use the
 * underlying value read through Reflection.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Values;

public abstract class Value
{

   public bool InvalidValueRejected { get; set; }
   /// <summary>
   /// Raised from the OnInvokeChanged methods only when neither the owner nor RuntimeSettings is in
   /// batch mode, and raised directly by OnAmended.
   /// </summary>
   public event VoidMethod ValueAmended;

   public string AsString => ToString();
   public string AttributeName { get => attributeName; }
   public virtual string ValueAsString { get; set; }
   /// <summary>
   /// Reflects only the plain value pair; reference id and loid changes are kept apart and do not
   /// show here.
   /// </summary>
   public string ValueChange { get => valuePair.ToString(); }

   /// <summary>
   /// Both return null here, so without an override the changed handler for a reference change
   /// receives null for both old and new object.
   /// </summary>
   public virtual Object GetObjectById( int? id ) { return null; }
   public virtual Object GetObjectByLoid( Guid? loid ) { return null; }

   /// <summary>
   /// Resolves old and new id to objects and passes them to the changed handler; with no owner or
   /// no handler it returns before any notification.
   /// </summary>
   public void OnInvokeChangedByReferenceId()
   {
      if (obj == null || !Reflection.HasChangedMethod(obj, attributeName))
         return;

      var previousValue = GetObjectById(referenceIdPair.PreviousValue);
      var _newValue = GetObjectById(referenceIdPair.NewValue);
      Reflection.InvokeChanged(obj, attributeName, previousValue, _newValue);

      if (obj?.BatchMode ?? false)
      {
         obj.RememberAmended();
      }
      else if (RuntimeSettings.BatchMode)
      {
         RuntimeSettings.RegisterAmendedObject(obj);
      }
      else
         ValueAmended?.Invoke();

   }
   public void OnInvokeChangedByReferenceLoid()
   {
      if (obj == null || !Reflection.HasChangedMethod(obj, attributeName))
         return;

      var previousValue = GetObjectByLoid(referenceLoidPair.PreviousValue);
      var _newValue = GetObjectByLoid(referenceLoidPair.NewValue);
      Reflection.InvokeChanged(obj, attributeName, previousValue, _newValue);

      if (obj?.BatchMode ?? false)
      {
         obj.RememberAmended();
      }
      else if (RuntimeSettings.BatchMode)
      {
         RuntimeSettings.RegisterAmendedObject(obj);
      }
      else
         ValueAmended?.Invoke();

   }
   /// <summary>
   /// Unlike the reference variants, a missing owner only skips the handler; the batch or event
   /// branch below still runs.
   /// </summary>
   public void OnInvokeChanged()
   {
      if (obj != null)
         Reflection.InvokeChanged(obj, attributeName, valuePair.PreviousValue, valuePair.NewValue);

      if (obj?.BatchMode ?? false)
      {
         obj.RememberAmended();
      }
      else if (RuntimeSettings.BatchMode)
      {
         RuntimeSettings.RegisterAmendedObject(obj);
      }
      else
         ValueAmended?.Invoke();
   }

   public void OnAmended()
   {
      ValueAmended?.Invoke();
   }

   public string ToJson( string name, string indentation = null ) { return null; }

   /// <summary>
   /// Example: a current value of 5 equals 5, null equals only null, and 5 does not equal null.
   /// </summary>
   public bool EqualValueTo( object otherValue )
   {
      var value = Reflection.GetValue(this);

      if (value == null && otherValue == null)
         return true;

      if (value == null || otherValue == null)
         return false;

      return value.Equals(otherValue);
   }
   /// <summary>
   /// Requires the same runtime type, so two different subclasses holding the same value are not
   /// equal.
   /// </summary>
   public override bool Equals( object otherObject )
   {
      var otherValue = otherObject as Value;
      if (otherValue == null)
         return false;

      if (GetType() != otherValue.GetType())
         return false;

      return
         EqualValueTo(Reflection.GetValue(otherValue));
   }

   public override int GetHashCode()
   {
      return Reflection.GetValue(this)?.GetHashCode() ?? 0;
   }

   public string ToVerboseString()
   {
      return $"{AttributeName}: {ValueChange}";
   }

   public abstract bool IsAmended();
   public abstract void Reinit();



   protected Value( Object obj, string attributeName )
   {
      this.obj           = obj;
      this.attributeName = attributeName;
   }



   protected bool EqualValues( object value1, object value2 )
   {
      if (value1 == null && value2 == null)
         return true;

      if (value1 == null)
         return false;

      if (value2 == null)
         return false;

      return value1.Equals(value2);
   }

   /// <summary>
   /// The check also stops when there is no owner, so assignments made before loading finishes
   /// neither update the pair nor mark the owner dirty.
   /// </summary>
   protected void OnReferenceIdAmended( int? previousValue, int? newValue )
   {
      if (obj?.FinishedLoading != true)
         return;

      referenceIdPair.PreviousValue = previousValue;
      referenceIdPair.NewValue      = newValue;

      processChangeByReferenceIdSync();
   }   
   protected void OnReferenceLoidAmended( Guid? previousValue, Guid? newValue )
   {
      if (obj?.FinishedLoading != true)
         return;

      referenceLoidPair.PreviousValue = previousValue;
      referenceLoidPair.NewValue      = newValue;

      processChangeByReferenceLoidSync();
   }
   protected void OnValueAmended( object previousValue, object newValue )
   {
      if (obj?.FinishedLoading != true)
         return;

      valuePair.PreviousValue = previousValue;
      valuePair.NewValue      = newValue;

      processChangeSync();
   }

   protected Object Owner { get => obj; }

   /// <summary>
   /// Example: "abc" for column "Age" gives: value "abc" of column "Age" of type System.String
   /// cannot be converted into, followed by the subclass name; a null value prints empty text and
   /// no type.
   /// </summary>
   protected string CastExceptionMessage( object newValue, string name )
   {
      var s = string.IsNullOrWhiteSpace(name)
                 ? $"value \"{newValue}\""
                 : $"value \"{newValue}\" of column \"{name}\"";

      return s + $" of type {newValue?.GetType().FullName} " +
                 $"cannot be converted into {GetType().Name}";
   }

   /// <summary>
   /// The dirty flag and timestamp are set before the handler runs, so the handler sees the owner
   /// as changed. When a handler exists, the handler call routes its own notification, after which
   /// this method routes the owner's.
   /// </summary>
   private void processChangeByReferenceIdSync()
   {
      if (obj == null)
         return;

      if (obj.QuietMode)
         return;

      if (RuntimeSettings.QuietMode)
         return;

      obj.Dirty = true;
      obj.v_UpdatedOn.AssignValueQuietly(DateTime.Now);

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
         obj.OnAmended();
   }
   private void processChangeByReferenceLoidSync()
   {
      if (obj == null)
         return;

      if (obj.QuietMode)
         return;

      if (RuntimeSettings.QuietMode)
         return;

      obj.Dirty = true;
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
         obj.OnAmended();
   }
   private void processChangeSync()
   {

      if (obj == null)
         return;

      if (obj.QuietMode)
         return;

      if (RuntimeSettings.QuietMode)
         return;

      obj.Dirty = true;
      obj.v_UpdatedOn.AssignValueQuietly(DateTime.Now);

      // Batch mode is switched on around the handler call, and finally switches it off again even
      // when the handler throws.
      obj.StartBatchMode();
      try
      {
         OnInvokeChanged();
      }
      finally
      {
         obj.StopBatchMode();
      }

      if (obj.BatchMode)
      {
         obj.RememberAmended();
      }
      else if (RuntimeSettings.BatchMode)
      {
         RuntimeSettings.RegisterAmendedObject(obj);
      }
      else
         obj.OnAmended();
   }

   /// <summary>
   /// Each pair keeps only the most recent change and is overwritten by the next one.
   /// </summary>
   private readonly ValuePair valuePair = new ValuePair();
   private readonly ReferenceIdPair referenceIdPair = new ReferenceIdPair();
   private readonly ReferenceLoidPair referenceLoidPair = new ReferenceLoidPair();

   private readonly Object obj;
   private readonly string attributeName;

}
