/*
 * Holds an optional decimal attribute value for an owning object, with a current value and a
 * baseline captured while the owner initializes. Both AssignValueQuietly overloads end in the
 * decimal? overload, which locks on the owner and skips the write when there is no owner. The
 * _Value setter adds change detection and calls OnValueAmended. ValueAsString uses a precise
 * configured pattern with the UI culture, while ToString uses a separate real-number pattern.
 */
using System;
using System.Globalization;
using de.ixvivia.Charis.Tools;
using Constants = de.ixvivia.Charis.Objects.Constants;

namespace de.ixvivia.Charis.Objects.Values {
public class RealValue : Value
{  		
    ////////////////////////////////////////////////////////////////////////////
    // values	
    private decimal? initialValue;
    private decimal? value;
    /// <summary>
    /// An empty value reads as 0, the same as a stored zero.
    /// </summary>
    public decimal ValueAsDecimal { get { return this._Value ?? 0; } }
    public decimal? _Value {
      get { 
        return this.value; 
      }
      set {
        // Comparing snapshots means that a write which changes nothing, or which is skipped
        // without an owner, raises no event.
        var before = this.value;
        this.AssignValueQuietly(value);
        var after = this.value;
        if( ! before.IsEqual(after))
          OnValueAmended(before, after);
      }
    }	
    public override string ValueAsString {
      get {
        // Formats with the precise pattern and the current UI culture, so the decimal separator
        // follows the user interface language.
        return this._Value?.ToString(Conf.FormatStrings.RealPrezise, CultureInfo.CurrentUICulture);
      }       
      set {
        this._Value = value?.ToReal();        
      }
    }

    ////////////////////////////////////////////////////////////////////////////
    // object methods
    ////////////////////////////////////////////////////////////////////////////
    public RealValue(de.ixvivia.Charis.Objects.Abstract.Object obj, string attributeName)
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
        this.AssignValueQuietly((decimal?)null);
      }
      else 
      {
        // Only a boxed decimal passes; a double or an int gives null here and throws the cast
        // exception, even though it would convert.
        decimal? newReal = newValue as decimal?;
        if( newReal == null ) 
          throw new Exception(CastExceptionMessage(newValue, name));

        this.AssignValueQuietly(newReal);
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    public virtual void AssignValueQuietly(decimal? newValue) 
    {
      if( this.Owner == null )
        return;
      lock( this.Owner )
      {
        // Values written during initialization become the baseline too, so loaded data does not
        // count as amended.
        if( this.Owner.Initializing )
          this.initialValue = newValue;
        this.value = newValue;
      }
    }

    ////////////////////////////////////////////////////////////////////////////
    public override string ToString() 
    {
      var tValue = this._Value;
      // Uses the configured real-number pattern without an explicit culture, which differs from
      // ValueAsString.
      return tValue?.ToString(Conf.FormatStrings.Real) ?? "";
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
        // After this, IsAmended reports false until the value is written again.
        this.initialValue = this.value;
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    public override bool Equals(object otherObject) 
    {
      RealValue otherValue = otherObject as RealValue;
      if( otherValue == null )
        return false;
      // If either side has no value the result is false, so two empty values are unequal.
      if( ! otherValue._Value.HasValue)
        return false;
      if( ! this._Value.HasValue)
        return false;
      return this._Value.Equals(otherValue._Value);
    }
    ////////////////////////////////////////////////////////////////////////////
    public override int GetHashCode() 
    {
      // Every empty value hashes to -1; any other value uses the hash of its decimal.
      if( ! this._Value.HasValue)
        return -1;
      return this._Value.Value.GetHashCode();
    }
}
}
