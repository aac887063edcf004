/*
 * Holds an optional int attribute value for an owning object, with a current value and a baseline
 * recorded during the owner's initialization. Both AssignValueQuietly overloads end in the int?
 * overload. That overload locks on the owner and skips the write entirely when no owner is set.
 * The _Value setter adds change detection and calls OnValueAmended. Text goes in and out through
 * ValueAsString, while ToString and ToTechnicalString format the number with configured patterns.
 */
using System;
using System.Globalization;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Values {
public class IntegerValue : Value
{  	
    ////////////////////////////////////////////////////////////////////////////
    // values	
    private int? initialValue;
    private int? value;
    /// <summary>
    /// An empty value reads as 0 here, the same as a stored zero.
    /// </summary>
    public int ValueAsInteger { get { return this._Value ?? 0; } }
    public int? _Value {
      get { 
        return this.value; 
      }
      set {
        // Comparing before and after means that a skipped or unchanged write raises no event; for
        // example, setting 5 over a stored 5 stays silent.
        var before = this.value;
        AssignValueQuietly(value);
        var after = this.value;
        if( ! before.IsEqual(after))
          OnValueAmended(before, after);
      }
    }	
    public override string ValueAsString {
      get {
        // Formats with the current culture's number settings instead of a configured pattern,
        // unlike ToString.
        return _Value?.ToString(CultureInfo.CurrentCulture);
      }       
      set {
        this._Value = value?.ToInteger();        
      }
    }
    	
    
    ////////////////////////////////////////////////////////////////////////////
    // object methods
    public IntegerValue(de.ixvivia.Charis.Objects.Abstract.Object obj, string attributeName)
      : base(obj, attributeName)
    {
    }
	
    
    ////////////////////////////////////////////////////////////////////////////
    // value methods
    ////////////////////////////////////////////////////////////////////////////
    public virtual void AssignValueQuietly(object newValue, string name = null) 
    {
      if( newValue == null ) 
      { 
        this.AssignValueQuietly((int?)null);
      }
      else 
      {
        // Only a boxed int passes; a long or a numeric string gives null here and then the cast
        // exception, even if the number would fit.
        int? newInteger = newValue as int?;
        if( newInteger == null ) 
          throw new Exception(CastExceptionMessage(newValue, name));

        this.AssignValueQuietly(newInteger);
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    public virtual void AssignValueQuietly(int? newValue) 
    {
      if( this.Owner == null )
        return;
      lock( this.Owner )
      {
        // During initialization the loaded value becomes the baseline as well, so IsAmended stays
        // false until a later write.
        if( this.Owner.Initializing )
          this.initialValue = newValue;
        this.value = newValue;
      }
    }
	
	
    ////////////////////////////////////////////////////////////////////////////
    public override string ToString() 
    {
      var tValue = this._Value;
      return tValue?.ToString(Conf.FormatStrings.Integer) ?? "";
    }
    ////////////////////////////////////////////////////////////////////////////
    public string ToTechnicalString() 
    {
      var tValue = this._Value;
      return tValue?.ToString(Conf.FormatStrings.IntegerTechnical) ?? "";
    }
    ////////////////////////////////////////////////////////////////////////////
    public override bool IsAmended()
    {
      return ! EqualValues(this.value, this.initialValue);
    }
    ////////////////////////////////////////////////////////////////////////////
    public override void Reinit() 
    {
      // Without an owner there is nothing to lock on, and the baseline is left as it was.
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
      IntegerValue otherValue = otherObject as IntegerValue;
      if( otherValue == null )
        return false;
      // A missing value on either side makes the instances unequal, so two empty values never
      // compare equal.
      if( ! otherValue._Value.HasValue)
        return false;
      if( ! this._Value.HasValue)
        return false;
      return this._Value.Equals(otherValue._Value);
    }
    ////////////////////////////////////////////////////////////////////////////
    public override int GetHashCode() 
    {
      // Every empty value hashes to -1, which fits Equals, since empty values are never equal to
      // anything.
      if( ! this._Value.HasValue)
        return -1;
      return this._Value.Value.GetHashCode();
    }
}
}
