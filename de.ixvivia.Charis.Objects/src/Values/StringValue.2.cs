/*
 * Holds an optional string attribute value for an owning object and serves as the base for the
 * specialized text values. All writes end in AssignValueQuietly(string), which locks on the owner,
 * skips the write without an owner, and also sets the baseline while the owner initializes.
 * Subclasses override that overload to normalize or reject input and then call the base. The
 * _Value setter adds change detection and raises OnValueAmended.
 */
using System;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Charis.Objects.Values {
	
public class StringValue : Value
{  
    ////////////////////////////////////////////////////////////////////////////
    // values	
    protected string InitialValue;
    /// <summary>
    /// Protected so that subclasses can read them, but the subclasses write only through the base
    /// AssignValueQuietly, which keeps the locking and baseline rules.
    /// </summary>
    protected string CurrentValue;
    

    public virtual string _Value {
      get { 
        return CurrentValue; 
      }
      set {
        var before = CurrentValue;
        this.AssignValueQuietly(value);
        var after = CurrentValue;
        // object.Equals treats two nulls as unchanged and compares strings by content.
        if( ! object.Equals(before, after))
          OnValueAmended(before, after);
      }
    }	
    public override string ValueAsString {
      get { return _Value;}
      set { _Value = value; }
    }	
    /// <summary>
    /// Reads the field directly and bypasses any override of _Value; in the normalizing subclasses
    /// this is the normalized text, or null after a rejection.
    /// </summary>
    public string ValidValue {
      get { return CurrentValue; }
    }

    ////////////////////////////////////////////////////////////////////////////
    // value methods
    ////////////////////////////////////////////////////////////////////////////
    public virtual void AssignValueQuietly(object newValue, string name = null) 
    {
      if( newValue == null ) 
      { 
        this.AssignValueQuietly((string)null);
      }
      else 
      {
        // Only real strings pass; any other type causes the cast exception.
        string newString = newValue as string;
        if( newString == null ) 
          throw new Exception(CastExceptionMessage(newValue, name));

        this.AssignValueQuietly(newString);
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    public virtual void AssignValueQuietly(string newValue) 
    {
      // Without an owner the write is skipped, so the value stays as it was.
      if( Owner == null )
        return;
      lock (Owner)
      {
        // During initialization the loaded text also becomes the baseline that IsAmended compares
        // against.
        if( this.Owner.Initializing )
          this.InitialValue = newValue;

        this.CurrentValue = newValue;
      }
    }
	
    ////////////////////////////////////////////////////////////////////////////
    public override string ToString() 
    {
      return _Value ?? "";
    }
    ////////////////////////////////////////////////////////////////////////////
    public override bool IsAmended()
    {
      return ! EqualValues(this.CurrentValue, this.InitialValue);
    }
    ////////////////////////////////////////////////////////////////////////////
    public override void Reinit() 
    {
      if( this.Owner == null )
        return;

      lock( this.Owner )
      {	
        this.InitialValue = this.CurrentValue;
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    public override bool Equals(object otherObject) 
    {
      var otherValue = otherObject as StringValue;
      if( otherValue == null )
        return false;
      // If either side is null the result is false; two non-null strings are compared ordinally,
      // so case matters.
      if( otherValue._Value == null)
        return false;
      if( this._Value == null)
        return false;
      return this._Value.Equals(otherValue._Value);
    }
    ////////////////////////////////////////////////////////////////////////////
    public override int GetHashCode() 
    {
      // Every null value hashes to -1, and any other value uses the string's own hash.
      if( this._Value == null)
        return -1;
      return this._Value.GetHashCode();
    }
	
    ////////////////////////////////////////////////////////////////////////////
    // constructor
    ////////////////////////////////////////////////////////////////////////////
    public StringValue(Abstract.Object obj, string attributeName)
      : base(obj, attributeName)
    {
    }
    
}

}
