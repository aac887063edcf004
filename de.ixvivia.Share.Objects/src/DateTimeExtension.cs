using System;
using System.Globalization;

namespace de.ixvivia.Share.Objects
{
	public static class DateTimeExtension
	{
		/// <summary>
		/// Der Zeitpunkt für ein SQL-Literal, z. B. in convert(datetime, '...'): ISO 8601 ohne Zeitzone, so dass ihn der Server unabhängig von seiner Spracheinstellung liest. Null bleibt null.
		/// </summary>
		public static string ToSqlString(this DateTime? value)
		{
			return value?.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
		}
	}
}
