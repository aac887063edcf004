/*
 * Holds an optional TimeSpan attribute value for an owning object, with a current value and a
 * baseline taken while the owner initializes. The object overload of AssignValueQuietly dispatches
 * on the runtime type. A TimeSpan is stored directly, a long is read as a tick count, null goes to
 * AssignNullQuietly, and anything else throws. All three writers lock on the owner and skip the
 * write when there is none. The _Value setter adds change detection and the amendment event.
 */
using System;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Values {
public class TimeValue : Value
{  
    ////////////////////////////////////////////////////////////////////////////
    // values	
    private TimeSpan? initialValue;
    private TimeSpan? value;

    /// <summary>
    /// Adds the span to DateTime.MinValue, so a span of 2 h 30 min becomes the first day of year 1
    /// at 02:30. Add throws for a negative span, because the result would fall below the minimum
    /// date.
    /// </summary>
    public DateTime? ValueAsDateTime { get {
      if( this._Value.HasValue ) 
	return new DateTime?(DateTime.MinValue.Add(this._Value.Value));
      return new DateTime?();
    }}
    public TimeSpan ValueAsTimeSpan { get { 
      // An empty value reads as TimeSpan.MinValue rather than zero, so it differs from a stored
      // span of zero length.
      return this._Value ?? TimeSpan.MinValue; 
    } }
    
    public virtual TimeSpan? _Value {
      get { 
        return this.value; 
      }
      set {
        var before = this.value;
        this.AssignValueQuietly(value);
        var after = this.value;
        if( ! before.IsEqual(after))
          OnValueAmended(before, after);
      }
     }
     public override string ValueAsString {
      get {
        // Uses TimeSpan's default format; for example, 1 day, 2 hours and 3 minutes give
        // "1.02:03:00".
        return _Value?.ToString();
      }       
      set {
        // Parsed text goes through the setter, so it fires the amendment event; a null string
        // clears the value.
        this._Value = value?.ToTimeSpan();        
      }
    }	
  

    ////////////////////////////////////////////////////////////////////////////
    // object methods
    ////////////////////////////////////////////////////////////////////////////
    public TimeValue(de.ixvivia.Charis.Objects.Abstract.Object obj, string attributeName)
      : base(obj, attributeName)
    {
    }
	
    
    ////////////////////////////////////////////////////////////////////////////
    // value methods
    ////////////////////////////////////////////////////////////////////////////
    public virtual void AssignValueQuietly(object newValue, string name = null) 
    {
      switch (newValue)
      {
        case TimeSpan time:
	  this.AssignValueQuietly(time);
          break;
        // Only a boxed Int64 matches this case; a boxed int falls through to the default and
        // throws.
        case Int64 interval:
          // The value is read as ticks; for example, 600000000 ticks are 60 seconds and are stored
          // as 00:01:00.
          this.AssignValueQuietly(interval);
          break;
        case null:
          // Null needs its own path, because neither typed overload takes a nullable argument.
          this.AssignNullQuietly();
          break;
        default:
	  throw new Exception(CastExceptionMessage(newValue, name));
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    public void AssignNullQuietly()
    {
      if( this.Owner == null )
        return;
      lock( this.Owner )
      {
        // Clearing during initialization also clears the baseline, so the empty state is not
        // counted as an amendment.
        if( this.Owner.Initializing )
          this.initialValue = null;
        this.value = null;
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    public virtual void AssignValueQuietly(TimeSpan newValue) 
    {
      if( this.Owner == null )
        return;
      lock( this.Owner )
      {
        if( this.Owner.Initializing )
          this.initialValue = newValue;
        this.value = newValue;
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    public virtual void AssignValueQuietly(Int64 newValue) 
    {
      if( this.Owner == null )
        return;
      lock( this.Owner )
      {
        // Converting inside the lock keeps the baseline and the current value set from the same
        // TimeSpan.
        var tValue = TimeSpan.FromTicks(newValue);
        if( this.Owner.Initializing )
          this.initialValue = tValue;
        this.value = tValue;
      }
    }
	
	
    ////////////////////////////////////////////////////////////////////////////
    public override string ToString() 
    {
      return _Value?.ToString() ?? "";
    }
    ////////////////////////////////////////////////////////////////////////////
    public override bool IsAmended()
    {
      return ! EqualValues(this.value, this.initialValue);
    }
    ////////////////////////////////////////////////////////////////////////////
    public override void Reinit() 
    {
      if( this.Owner == null )
        return;

      lock( this.Owner )
      {
        this.initialValue = this.value;
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    public override bool Equals(object otherObject) 
    {
      TimeValue otherValue = otherObject as TimeValue;
      if( otherValue == null )
        return false;
      // If either side has no value the result is false, so two empty values compare unequal.
      if( ! otherValue._Value.HasValue)
        return false;
      if( ! this._Value.HasValue)
        return false;
      return this._Value.Equals(otherValue._Value);
    }
    ////////////////////////////////////////////////////////////////////////////
    public override int GetHashCode() 
    {
      // Every empty value hashes to -1, and any other value uses the hash of its TimeSpan.
      if( ! this._Value.HasValue)
        return -1;
      return this._Value.Value.GetHashCode();
    }
}
}
