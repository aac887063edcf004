using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using de.ixvivia.Charis.Tools;
using Newtonsoft.Json;
using Serilog;

namespace de.ixvivia.Charis.Conf.Tracing;

public static class Log
{
	private class Counter
	{
		public int Value { get; set; }
	}

	/// <summary>
	/// These numbers are sent as LogLevelId. They are separate from the 1–3 duration levels that
	/// getLevel returns.
	/// </summary>
	public enum LogLevel
	{
		Error = 1,
		Warning = 2,
		Information = 3,
		Debug = 4,
		Verbose = 5,
		Sql = 6
	}

	private static string? currentUser;

	private static string? hostname;

	private static readonly Counter counter = new Counter();

	private static FileVersionInfo? entryAssemblyVersionInfo;

	private static Assembly? entryAssembly;

	private const string uri = "https://trace.example/Trace/Prod/API/Log";

	private static HttpClient httpClient = new();


	public static Guid? ApplicationKey { get; set; }

	public static Guid ApplicationStart = new Guid("E0A4E46F-8D36-46AB-B942-2E24E2CFC88D");

	public static Guid ApplicationStop = new Guid("D9C5DC6E-7B9E-411C-BE8D-844C0131684B");


	public static void LogApplicationStart()
	{
		Information("application started", ApplicationStart);
	}

	public static void LogApplicationStop()
	{
		Information("application stopped", ApplicationStop);
	}

	public static string CurrentUser
	{
		get
		{
			if (!string.IsNullOrEmpty(currentUser))
				return currentUser;
			var identity = WindowsIdentity.GetCurrent();
			// The name is cached once found. If the account name is empty, the SID is used
			// instead. If both are missing, nothing is cached and the lookup repeats on every
			// call.
			return currentUser = string.IsNullOrEmpty(identity.Name) ? identity.User?.Value : identity.Name;
		}
	}

	public static string Hostname => hostname ??= Environment.MachineName;

	/// <summary>
	/// Only a "-Dev" or "-Test" suffix, ignoring case, changes the result. Everything else,
	/// including having no entry assembly, gives "Prod".
	/// </summary>
	public static string? UseCase => AssemblyName?.EndsWith("-Dev", StringComparison.OrdinalIgnoreCase) == true ? "Dev" :
		AssemblyName?.EndsWith("-Test", StringComparison.OrdinalIgnoreCase) == true ? "Test" : "Prod";

	public static string? FileVersion => EntryAssemblyVersionInfo?.FileVersion;

	public static string? ProductName => EntryAssemblyVersionInfo?.ProductName;

	/// <summary>
	/// A null result is not cached, so the lookup is tried again on the next call.
	/// </summary>
	public static FileVersionInfo? EntryAssemblyVersionInfo => entryAssemblyVersionInfo ??=
		EntryAssembly == null ? null : FileVersionInfo.GetVersionInfo(EntryAssembly.Location);

	public static string? AssemblyName => EntryAssembly?.GetName().Name;

	public static Assembly? EntryAssembly => entryAssembly ??= Assembly.GetEntryAssembly();

	public static void Sql(string message, object? details = null) => Verbose(message);

	public static void Verbose(string message, object? details = null) => Serilog.Log.Verbose(message);

	public static void Debug(Exception e, string message) => Serilog.Log.Debug(e, message);
	public static void Debug(string message, object? details = null) => Serilog.Log.Debug(message);

	public static void DurationDebug(string message, object? details = null) => Serilog.Log.Debug(message);

	public static void Information(string message, object? details = null) => Serilog.Log.Information(message);

	public static void DurationInformation(string message, object? details = null) => Serilog.Log.Information(message);

	public static void Warning(Exception e, string message) => Serilog.Log.Warning(e, message);
	public static void Warning(string message, object? details = null) => Serilog.Log.Warning(message);

	public static void DurationWarning(string message, object? details = null) => Serilog.Log.Warning(message);

	public static void Error(Exception e, string message) => Serilog.Log.Error(e, message);
	public static void Error(string message, object? details = null) => Serilog.Log.Error(message);

	public static void DurationError(string message, object? details = null) => Serilog.Log.Error(message);

	/// <summary>
	/// Call this method at the end of methods that measure the methods execution duration and logs this duration
	/// </summary>
	/// <remarks>
	///	This method always logs the duration with Information level, regardless of the configured minimum durations.
	/// </remarks>
	/// <param name="methodBase">The method that was run.</param>
	/// <param name="start">The method start time, on the base of which the duration is calculated.</param>
	/// <param name="context">The context of the methods run, which is in most cases a detailing of the parameters, eg "to file xyz".</param>
	public static void LogDurationForce(this MethodBase methodBase, DateTime start, string? context = null)
		=> methodBase.LogDuration(start, context, true);

	/// <summary>
	/// Call this method at the end of methods that measure the methods execution duration and logs this duration
	/// </summary>
	/// <remarks>
	///	This method logs 
	///	   with Error level if the method at the end runs at least "DurationForErrorLogging" milliseconds
	///    with Warning level if the method at the end runs at least "DurationForWarningLogging" milliseconds
	///    with Debug level if the method at the end runs at least "DurationForDebugLogging" milliseconds
	///   otherwise not at all.
	///   On background threads the corresponding "DurationForBackground..." values are used.
	/// </remarks>
	/// <param name="methodBase">The method that was run.</param>
	/// <param name="start">The method start time, on the base of which the duration is calculated.</param>
	/// <param name="context">The context of the methods run, which is in most cases a detailing of the parameters, eg "to file xyz".</param>
	/// <param name="force">Log duration even when it is below the minimum duration that is normally required to log the duration.</param>
	public static void LogDuration(this MethodBase methodBase, DateTime start, string? context = null,
		bool? force = default)
	{
		// Uses local time, so start must also come from DateTime.Now. A UtcNow start would shift
		// the result by the UTC offset.
		var totalMilliseconds = (DateTime.Now - start).TotalMilliseconds;
		// Only true forces the log; null and false both go through the thresholds. 99 tells
		// getLevelString that the log was forced.
		if (force == true)
			DurationInformation(getMessage(methodBase, context, totalMilliseconds, 99));
		else
		{
			var level = getLevel(totalMilliseconds);
			// Level 0 has no case, so short runs are not logged at all.
			switch (level)
			{
				case 3: DurationError(getMessage(methodBase, context, totalMilliseconds, level)); break;
				case 2: DurationWarning(getMessage(methodBase, context, totalMilliseconds, level)); break;
				case 1: DurationDebug(getMessage(methodBase, context, totalMilliseconds, level)); break;
			}
		}
	}

	private static string getMessage(MethodBase? methodBase, string? context, double totalMilliseconds, int level)
	{
		// A null methodBase gives ".()" rather than throwing.
		var method = $"{methodBase?.DeclaringType?.FullName}.{methodBase?.Name}()";
		var contextText = string.IsNullOrEmpty(context) ? null : $" ({getOneLineString(context)})";
		var levelText = getLevelString(level);
		// The duration is rounded to whole milliseconds, and the group separator follows the
		// current culture. For example, 1234.6 ms becomes "gui performance warning: 1,235 ms for
		// Ns.Type.Run()" under en-US.
		return $"{levelText}: {totalMilliseconds:#,##0} ms for {method}{contextText}";
	}

	private static string? getOneLineString(string? s)
	{
		// Only Environment.NewLine is replaced, so on Windows a lone "\n" stays in the text.
		return s?.Replace(Environment.NewLine, " ");
	}

	/// <summary>
	/// 99 becomes "forced". Any value outside 1–3 other than 99 falls back to "duration".
	/// </summary>
	private static string getLevelString(int level)
	{
		if (Thread.CurrentThread.IsBackground)
			switch (level)
			{
				case 3: return "background performance error";
				case 2: return "background performance warning";
				case 1: return "background performance logging";
				default:
					if (level == 99)
						return "background performance forced";
					else
						return "background duration";
			}
		else
			switch (level)
			{
				case 3: return "gui performance error";
				case 2: return "gui performance warning";
				case 1: return "gui performance logging";
				default:
					if (level == 99)
						return "gui performance forced";
					else
						return "gui duration";
			}
	}

	/// <summary>
	/// Checks the thresholds from the highest down, so the first one reached wins: 3 is error, 2 is
	/// warning, 1 is debug and 0 means nothing is logged. Background threads use their own
	/// thresholds. For example, with thresholds of 5000, 1000 and 200 ms, a 1,200 ms run returns 2.
	/// </summary>
	private static int getLevel(double totalMilliseconds)
	{
		if (Thread.CurrentThread.IsBackground)
		{
			if (totalMilliseconds >= Logging.DurationForBackgroundErrorLogging)
				return 3;
			if (totalMilliseconds >= Logging.DurationForBackgroundWarningLogging)
				return 2;
			if (totalMilliseconds >= Logging.DurationForBackgroundDebugLogging)
				return 1;
			return 0;
		}
		else
		{
			if (totalMilliseconds >= Logging.DurationForErrorLogging)
				return 3;
			if (totalMilliseconds >= Logging.DurationForWarningLogging)
				return 2;
			if (totalMilliseconds >= Logging.DurationForDebugLogging)
				return 1;
			return 0;
		}
	}

	private static void log(string user, int logLevel, bool? durationLog, string message, object? details)
	{
		// The counter is decremented only after a 200 response, so its value counts posts still
		// pending and posts that failed.
		lock (counter)
		{
			++counter.Value;
			Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: increased to {counter.Value}");
		}

		try
		{
			StringContent content;
			string serialized;
			lock (uri)
			{
				serialized = JsonConvert.SerializeObject(createTransportObjectFrom(user, logLevel, durationLog,
					message, details));
				content = new StringContent(serialized, Encoding.UTF8, "application/json");
			}
			// .Result blocks the caller until the response arrives. Errors come as
			// AggregateException and are handled by the catch.
			HttpResponseMessage? response = httpClient.PostAsync(uri, content).Result;
			// Only exactly 200 counts as success, so 201 or 204 go to the catch below.
			if (response.StatusCode != HttpStatusCode.OK)
				throw new Exception($"status {response.StatusCode}: {serialized}");

			lock (counter)
			{
				--counter.Value;
				Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: decreased to {counter.Value}");
			}
		}
		catch (Exception e)
		{
			// After any failure the client is replaced, so the next post starts on a fresh
			// instance.
			httpClient = new HttpClient();
			Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", uri: " + uri);
			Serilog.Log.Error(e, "error while posting log to de.ixvivia.Trace");
		}
	}

	private static LogEntryTransport createTransportObjectFrom(string user, int logLevel, bool? durationLog,
		string message, object? details)
	{
		// An empty user falls back to CurrentUser, and null details become an empty string.
		return new LogEntryTransport
		{
			ApplicationLoid = ApplicationKey,
			Anwendungsname = AssemblyName,
			Version = FileVersion,
			Verwendungszweck = UseCase,
			Hostname = Hostname,
			Benutzername = string.IsNullOrEmpty(user) ? CurrentUser : user,
			LogLevelId = logLevel,
			DauerLog = durationLog ?? false,
			ErstelltAmHost = DateTime.Now,
			Titel = message,
			Details = details?.ToString() ?? ""
		};
	}

	private static string toString(Exception? e)
	{
		var b = new StringBuilder();
		// Walks from the outer exception inward and puts "----" between entries.
		for (var ex = e; ex != null; ex = ex.InnerException)
		{
			if (b.Length > 0)
				b.AppendLine("----");
			b.AppendLine($"{ex.GetType().FullName}: {ex.Message}");
			b.AppendLine(ex.StackTrace);
		}

		return b.ToString();
	}
}
