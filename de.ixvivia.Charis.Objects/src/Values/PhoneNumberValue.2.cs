/*
 * Stores a phone number as text. Input assigned outside initialization is normalized through the
 * PhoneNumbers library into the form of a plus sign, the country code, a space and the national
 * number. Input that cannot be parsed clears the value and sets InvalidValueRejected, and a
 * successful parse resets that flag.
 */
using System;
using de.ixvivia.Charis.Tools;
using PhoneNumbers;
using System.Globalization;

using Properties = de.ixvivia.Charis.Objects.Constants.Model.Class.Attribute.Property;

namespace de.ixvivia.Charis.Objects.Values {
	
public class PhoneNumberValue : StringValue
{	
    ////////////////////////////////////////////////////////////////////////////
    // methods
    ////////////////////////////////////////////////////////////////////////////
    public override void AssignValueQuietly(string newValue)
    {
      if( Owner == null )
        return;
      lock(this.Owner)
      {
        if( this.Owner.Initializing )
        {
          base.AssignValueQuietly(newValue);
          return;
        }

        if( string.IsNullOrEmpty(newValue) )
        {
          base.AssignValueQuietly(newValue);
          return;
        }

        try
        {
          var tPhoneNumberUtil = PhoneNumberUtil.GetInstance();
          // A number without a leading plus is read as belonging to the region of the current
          // system locale.
          var tPhoneNumber = tPhoneNumberUtil.Parse(newValue, RegionInfo.CurrentRegion.TwoLetterISORegionName);

          // Example: country code 49 and national number 301234567 give "+49 301234567".
          // NationalNumber is numeric, so a leading zero does not appear.
          var tValue = $"+{tPhoneNumber.CountryCode} {tPhoneNumber.NationalNumber}";

          base.AssignValueQuietly(tValue);
          InvalidValueRejected = false;
        }
        catch(Exception)
        {
          // Rejected input does not keep the previous value: the value is replaced by null.
          base.AssignValueQuietly((string)null);
          InvalidValueRejected = true;
        }
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    // constructor
    ////////////////////////////////////////////////////////////////////////////
    public PhoneNumberValue
    (
      de.ixvivia.Charis.Objects.Abstract.Object obj, string attributeName
    )
      : base(obj, attributeName)
    {
    }
}
}
