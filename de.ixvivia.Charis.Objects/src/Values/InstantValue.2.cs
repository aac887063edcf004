/*
 * Holds an optional date-and-time attribute value for an owning object. It keeps a current value
 * and a baseline that is recorded while the owner is initializing. Every write ends in
 * AssignValueQuietly(DateTime?), which locks on the owner and skips the write when there is no
 * owner. The _Value setter wraps that call and raises OnValueAmended only when the stored value
 * really changed. IsAmended compares the current value with the baseline, and Reinit makes the
 * current value the new baseline.
 */
using System;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Values {
public class InstantValue : Value
{      
    ////////////////////////////////////////////////////////////////////////////
    // values	
    private DateTime? initialValue;
    /// <summary>
    /// Current value; the baseline next to it is what IsAmended compares against and what Reinit
    /// overwrites.
    /// </summary>
    private DateTime? value;

    public virtual DateTime? _Value {
      get { 
        return this.value; 
      }
      set {
        // Taking a snapshot before and after the quiet write means that a write which changes
        // nothing, or which is skipped for lack of an owner, raises no amendment event.
        var before = this.value;
        AssignValueQuietly(value);
        var after = this.value;
        if( ! before.IsEqual(after))
          OnValueAmended(before, after);
      }
    }
    public override string ValueAsString {
      get {
        return _Value?.ToString(Conf.FormatStrings.DateTime);
      }       
      set {
        // Parsed text goes through the setter, so it fires the amendment event too; a null string
        // clears the value.
        this._Value = value?.ToInstant();        
      }
    }	
    
    ////////////////////////////////////////////////////////////////////////////
    // object-methods
    public InstantValue(de.ixvivia.Charis.Objects.Abstract.Object obj, string attributeName)
      : base(obj, attributeName)
    {
    }
    
    
    ////////////////////////////////////////////////////////////////////////////
    // value-methods
    ////////////////////////////////////////////////////////////////////////////
    public virtual void AssignValueQuietly(object newValue, string name = null) 
    {
      if( newValue == null ) 
      { 
        this.AssignValueQuietly((DateTime?)null);
      }
      else 
      {
        // The as-cast accepts only a boxed DateTime, so a date passed as a string ends in the cast
        // exception.
        DateTime? tNewValue = newValue as DateTime?;
        if( tNewValue == null )
          throw new Exception(CastExceptionMessage(newValue, name));
        
        this.AssignValueQuietly(tNewValue);
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    public virtual void AssignValueQuietly(DateTime? newValue) 
    {
      if( this.Owner == null )
        return;
      lock( this.Owner )
      {
        // Values loaded while the owner initializes also become the baseline, so they are not
        // counted as amendments.
        if( this.Owner.Initializing )
          this.initialValue = newValue;
        this.value = newValue;
      }
    }
	
	
    ////////////////////////////////////////////////////////////////////////////
    public override string ToString() 
    {
      DateTime? tValue = this._Value;
      return tValue?.ToString(Conf.FormatStrings.DateTime) ?? "";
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
      InstantValue otherValue = otherObject as InstantValue;
      if( otherValue == null )
        return false;
      // If either side has no value, the two instances are unequal, even when both are empty.
      if( ! otherValue._Value.HasValue)
        return false;
      if( ! this._Value.HasValue)
        return false;
      return this._Value.Equals(otherValue._Value);
    }
    ////////////////////////////////////////////////////////////////////////////
    public override int GetHashCode() 
    {
      // Matches Equals: every empty value shares the constant -1, and any other value uses the
      // hash of its DateTime.
      if( ! this._Value.HasValue)
        return -1;
      return this._Value.Value.GetHashCode();
    }
}
}
