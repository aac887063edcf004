/*
 * Stores a phone number as a string in the form "+country code, space, national number". Non-empty
 * input outside initialization is parsed with libphonenumber, and text that fails to parse clears
 * the value and sets InvalidValueRejected. Values assigned during initialization, and null or
 * empty input, are stored unchanged.
 */
#nullable enable
namespace de.ixvivia.Charis.Objects.Values;

using System;
using System.Globalization;
using Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using PhoneNumbers;

/// <summary>
///     Value representing a phone number
/// </summary>
public class PhoneNumberValue : StringValue
{
    /// <summary>
    ///     normalizes the number
    /// </summary>
    public override void AssignValueQuietly(string? newValue)
    {
        if (Owner == null)
        {
            return;
        }
        lock (Owner)
        {
            if (Owner.Initializing)
            {
                // no change if initialization ongoing
                base.AssignValueQuietly(newValue);
                return;
            }

            if (string.IsNullOrEmpty(newValue))
            {
                base.AssignValueQuietly(newValue);
                return;
            }

            try
            {
                // The region of the current machine is the default, so a number written without an
                // international prefix is read as a number of that region.
                PhoneNumber numberProto = PhoneNumberUtil.GetInstance().Parse(newValue,
                    RegionInfo.CurrentRegion.TwoLetterISORegionName);
                // For example, country code 49 and national number 301234567 give "+49 301234567".
                var normalized = $"+{numberProto.CountryCode} {numberProto.NationalNumber}";
                base.AssignValueQuietly(normalized);
                InvalidValueRejected = false;
            }
            catch (Exception)
            {
                // An unparsable number clears the value instead of keeping the previous one, and
                // InvalidValueRejected reports the rejection.
                base.AssignValueQuietly((string?)null);
                InvalidValueRejected = true;
            }
        }
    }

    public PhoneNumberValue(Object obj, string attributeName, bool isTransient = false) : base(obj, attributeName,
        isTransient)
    { }
}
