/*
 * Reads nullable typed values from a JsonElement by property name, and each lookup goes through
 * getPropertyByName. A missing property gives null. For the date, instant, real, integer and
 * boolean readers, a JSON null or undefined value also gives null. The URL, phone, shortcut, email
 * and memo readers, and GetGuidValue, return or parse the result of GetStringValue, and
 * GetTimeValue returns GetIntegerValue. GetObjectByLoidValue turns the parsed Guid into an object
 * through Abstract.Object.ObjectByLoid.
 */
using System.Text.Json;

using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Charis.Objects;
public static class JsonExtension
{
	// If an attribute with the given name is missing, the attribute name
	// starting with a lower case letter is used instead.

	public static T GetObjectByLoidValue<T>(this JsonElement root, string name)
		where T : Abstract.Object, new()
	{
		System.Guid? loid = root.GetGuidValue(name);
		return loid.HasValue ? Abstract.Object.ObjectByLoid<T>(loid) : null;
	}

	/// <summary>
	/// Text that is not a valid Guid makes the Guid constructor throw a FormatException, while a
	/// missing or empty string gives null.
	/// </summary>
	public static System.Guid? GetGuidValue(this JsonElement root, string name)
	{
		string loidInText = root.GetStringValue(name);
		return !string.IsNullOrEmpty(loidInText) ? new System.Guid(loidInText) : default(System.Guid?);
	}

	/// <summary>
	/// The time is read as a plain integer, with no conversion.
	/// </summary>
	public static int? GetTimeValue(this JsonElement root, string name)
	{
		return root.GetIntegerValue(name);
	}

	/// <summary>
	/// Any time of day is dropped. For example, a value at 14:30 comes back as midnight of the same
	/// day.
	/// </summary>
	public static System.DateTime? GetDateValue(this JsonElement root, string name)
	{
		if (!root.getPropertyByName(name, out var valueProp))
		{
			return null;
		}

		// GetDateTime throws if the value is not a string in a date format it can parse.
		return !(valueProp.ValueKind == JsonValueKind.Null || valueProp.ValueKind == JsonValueKind.Undefined)
			? valueProp.GetDateTime().Date
			: default(System.DateTime?);
	}

	public static System.DateTime? GetInstantValue(this JsonElement root, string name)
	{
		if (!root.getPropertyByName(name, out var valueProp))
		{
			return null;
		}

		return !(valueProp.ValueKind == JsonValueKind.Null || valueProp.ValueKind == JsonValueKind.Undefined)
			? valueProp.GetDateTime()
			: default(System.DateTime?);
	}

	public static decimal? GetRealValue(this JsonElement root, string name)
	{
		if (!root.getPropertyByName(name, out var valueProp))
		{
			return null;
		}

		// GetDecimal throws if the value is not a JSON number.
		return !(valueProp.ValueKind == JsonValueKind.Null || valueProp.ValueKind == JsonValueKind.Undefined)
			? valueProp.GetDecimal()
			: default(decimal?);
	}

	public static int? GetIntegerValue(this JsonElement root, string name)
	{
		if (!root.getPropertyByName(name, out var valueProp))
		{
			return null;
		}

		// GetInt32 throws if the number has a fraction or does not fit in an int.
		return !(valueProp.ValueKind == JsonValueKind.Null || valueProp.ValueKind == JsonValueKind.Undefined)
			? valueProp.GetInt32()
			: default(int?);
	}

	public static bool? GetBooleanValue(this JsonElement root, string name)
	{
		if (!root.getPropertyByName( name, out var valueProp))
		{
			return null;
		}

		// GetBoolean throws unless the value is JSON true or false.
		return !(valueProp.ValueKind == JsonValueKind.Null || valueProp.ValueKind == JsonValueKind.Undefined)
			? valueProp.GetBoolean()
			: default(bool?);
	}

	/// <summary>
	/// No format check is done, so the stored text is returned as it is.
	/// </summary>
	public static string GetUrlValue(this JsonElement root, string name)
	{
		return root.GetStringValue(name);
	}

	public static string GetPhoneNumberValue(this JsonElement root, string name)
	{
		return root.GetStringValue(name);
	}

	public static string GetKeyboardShortcutValue(this JsonElement root, string name)
	{
		return root.GetStringValue(name);
	}

	public static string GetEmailAddressValue(this JsonElement root, string name)
	{
		return root.GetStringValue(name);
	}

	public static string GetMemoValue(this JsonElement root, string name)
	{
		return root.GetStringValue(name);
	}

	/// <summary>
	/// GetString throws if the property holds a number, boolean, object or array.
	/// </summary>
	public static string GetStringValue(this JsonElement root, string name)
	{
		if (!root.getPropertyByName(name, out var nameProp))
		{
			return null;
		}

		return !(nameProp.ValueKind == JsonValueKind.Undefined || nameProp.ValueKind == JsonValueKind.Undefined)
			? nameProp.GetString()
			: null;
	}

	// Get a JSON attribute by the attribute name: name = e.g. "Name". But
	// the name can also be written with a leading lower case letter: e.g. "name".
	private static bool getPropertyByName(this JsonElement root, string name, out JsonElement nameProp)
	{
		// The exact name is tried first, so when both spellings are present the exact one wins.
		return root.TryGetProperty(name, out nameProp) || root.TryGetProperty(name.StartLower(), out nameProp);
	}
}
