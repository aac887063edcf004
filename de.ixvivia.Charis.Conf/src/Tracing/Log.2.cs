/*
 * Sends application log messages to Serilog and, for start and stop events, also posts a JSON
 * entry to a remote tracing endpoint. The level wrappers pass the message, and the exception where
 * one is given, to Serilog's static logger at the matching level. LogDuration measures the time
 * elapsed since a start timestamp and picks a severity from thresholds in Logging; background and
 * foreground threads use separate thresholds. The remote path builds a LogEntryTransport from
 * cached process facts (user, host, entry assembly name, file version, use case), serializes it
 * with Json.NET and posts it through one shared HttpClient. A shared counter tracks how many posts
 * have started but not yet succeeded.
 */
using Serilog;
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

using de.ixvivia.Charis.Tools;

using Newtonsoft.Json;

namespace de.ixvivia.Charis.Conf.Tracing
{
    public static class Log
    {
        /// <summary>
        /// Mutable box for the count of remote posts that have started minus those that got an OK
        /// response. Because it is a reference type, the same instance also serves as the lock
        /// object.
        /// </summary>
        private class Counter
        {
            public int Value { get; set; }
        }

        /// <summary>
        /// These numeric values are sent as LogLevelId in remote entries. The shown code only ever
        /// sends Information.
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

        /// <summary>
        /// Copied into ApplicationLoid of every remote entry. It stays null unless a caller assigns
        /// it before logging.
        /// </summary>
        public static Guid?  ApplicationKey { get; set; } = null;

        /// <summary>
        /// Passed as details for the start and stop events, so their ToString text becomes the
        /// Details field of the remote entry.
        /// </summary>
        public static Guid ApplicationStart = new Guid("E0A4E46F-8D36-46AB-B942-2E24E2CFC88D");
        public static Guid ApplicationStop = new Guid("D9C5DC6E-7B9E-411C-BE8D-844C0131684B");

        /// <summary>
        /// Shared by all calls to log, and every change to it is made under a lock on this
        /// instance.
        /// </summary>
        private static readonly Counter counter  = new Counter();
                /// <summary>
                /// Lazy caches behind CurrentUser, Hostname, EntryAssemblyVersionInfo and
                /// EntryAssembly, filled on first read.
                /// </summary>
                private static string currentUser;
        private static string hostname;
        private static FileVersionInfo entryAssemblyVersionInfo;
        private static Assembly entryAssembly;
        /// <summary>
        /// Reused for every post and replaced with a fresh instance after any failed post.
        /// </summary>
        private static HttpClient httpClient = new HttpClient();
        private const string uri = @"https://tracing.example/Trace/Prod/API/Log";

        /// <summary>
        /// Writes the start event to Serilog and then to the remote endpoint. The task is
        /// discarded, and since log contains no await, the post runs to completion on the calling
        /// thread before this method returns.
        /// </summary>
        public static void LogApplicationStart()
        {
            Log.Information("application started", ApplicationStart);
            _ = log(Log.CurrentUser, (int)LogLevel.Information, null, "application started", ApplicationStart);
        }

        /// <summary>
        /// Unlike the start event, this writes nothing to Serilog. It returns the task so callers
        /// can wait for the stop entry.
        /// </summary>
        public static Task LogApplicationStop()
        {
            return log(Log.CurrentUser, (int)LogLevel.Information, null, "application stopped", ApplicationStop);
        }

        #region NonVersionSpecific
        /// <summary>
        /// SQL messages go to Serilog at Verbose level.
        /// </summary>
        public static void Sql(string message, object details = null)
        {
            Serilog.Log.Verbose(message);
        }

        public static void Verbose(string message, object details = null)
        {
            Serilog.Log.Verbose(message);
        }

        public static void Debug(Exception e, string message)
        {
            Serilog.Log.Debug(e, message);
        }
        public static void Debug(string message, object details = null)
        {
            Serilog.Log.Debug(message);
        }

        public static void DurationDebug(string message, object details = null)
        {
            Serilog.Log.Debug(message);
        }

        public static void Information(string message, object details = null)
        {
            Serilog.Log.Information(message);
        }

        public static void DurationInformation(string message, object details = null)
        {
            Serilog.Log.Information(message);
        }

        public static void Warning(Exception e, string message)
        {
            Serilog.Log.Warning(e, message);
        }
        public static void Warning(string message, object details = null)
        {
            Serilog.Log.Warning(message);
        }

        public static void DurationWarning(string message, object details = null)
        {
            Serilog.Log.Warning(message);
        }

        public static void Error(Exception e, string message)
        {
            Serilog.Log.Error(e, message);
        }
        public static void Error(string message, object details = null)
        {
            Serilog.Log.Error(message);
        }

        public static void DurationError(string message, object details = null)
        {
            Serilog.Log.Error(message);
        }

        /// <summary>
        /// Logs at Information whatever the elapsed time. Level 99 makes getLevelString label the
        /// message as forced.
        /// </summary>
        public static void LogDurationForce(this MethodBase methodBase, DateTime start, string context = null)
        {
            methodBase.LogDuration(start, context, force: true);
        }

        /// <summary>
        /// Uses level 0 to mean no output. For example, if DurationForWarningLogging were 500 and
        /// DurationForErrorLogging 2000, a 750 ms call on a foreground thread would get level 2 and
        /// be logged as a warning.
        /// </summary>
        public static void LogDuration(this MethodBase methodBase, DateTime start, string context = null, bool? force = null)
        {
            // start must come from DateTime.Now (local time); a UTC value would shift the result
            // by the UTC offset.
            double totalMilliseconds = (DateTime.Now - start).TotalMilliseconds;

            if (force == true)
            {
                DurationInformation(getMessage(methodBase, context, totalMilliseconds, level: 99));
                return;
            }

            int level = getLevel(totalMilliseconds);

            switch (level)
            {
                case 3:
                    DurationError(getMessage(methodBase, context, totalMilliseconds, level));
                    break;
                case 2:
                    DurationWarning(getMessage(methodBase, context, totalMilliseconds, level));
                    break;

                case 1:
                    DurationDebug(getMessage(methodBase, context, totalMilliseconds, level));
                    break;

                default:
                    return;
            }
        }
        #endregion NonVersionSpecific

        #region internal

        private static string getMessage(MethodBase methodBase, string context, double totalMilliseconds, int level)
        {
            // A null methodBase still yields a name, namely ".()".
            string methodName = $"{methodBase?.DeclaringType?.FullName}.{methodBase?.Name}()";

            // Newlines in the context are flattened so the message stays on one line. A null or
            // empty context adds nothing.
            string contextString = string.IsNullOrEmpty(context) ? null : $" ({getOneLineString(context)})";

            string levelString = getLevelString(level);
            // The #,##0 format rounds to whole milliseconds and uses the current culture's group
            // separator, so 1234.6 becomes "1,235" under en-US.
            string ret = $"{levelString}: {totalMilliseconds:#,##0} ms for {methodName}{contextString}";

            return ret;
        }

        private static string getOneLineString(string s)
        {
            // Only the Environment.NewLine sequence is replaced, so on Windows a lone "\n" is left
            // as it is.
            return string.IsNullOrEmpty(s) ? s : s.Replace(Environment.NewLine, " ");
        }

        /// <summary>
        /// Thread-pool threads are background threads, so work run on them gets the "background"
        /// labels.
        /// </summary>
        private static string getLevelString(int level)
        {
            Thread currentThread = Thread.CurrentThread;
            bool isBackgroundThread = currentThread.IsBackground;

            if (isBackgroundThread)
            {
                switch (level)
                {
                    case 99: return "background performance forced";
                    case 3: return "background performance error";
                    case 2: return "background performance warning";
                    case 1: return "background performance logging";
                    default: return "background duration";
                }
            }

            switch (level)
            {
                case 99: return "gui performance forced";
                case 3: return "gui performance error";
                case 2: return "gui performance warning";
                case 1: return "gui performance logging";
                default:
                    return "gui duration";
            }
        }

        /// <summary>
        /// Checks start at the error threshold and go down, so the first threshold reached wins. A
        /// time below the debug threshold yields 0, which LogDuration ignores.
        /// </summary>
        private static int getLevel(double totalMilliseconds)
        {
            Thread currentThread = Thread.CurrentThread;
            bool isBackgroundThread = currentThread.IsBackground;

            if (isBackgroundThread)
            {
                int ret = totalMilliseconds >= Logging.DurationForBackgroundErrorLogging ?
                    3 :
                    totalMilliseconds >= Logging.DurationForBackgroundWarningLogging ?
                    2 :
                    totalMilliseconds >= Logging.DurationForBackgroundDebugLogging ?
                    1 :
                    0;

                return ret;
            }
            else
            {
                int ret = totalMilliseconds >= Logging.DurationForErrorLogging ?
                    3 :
                    totalMilliseconds >= Logging.DurationForWarningLogging ?
                    2 :
                    totalMilliseconds >= Logging.DurationForDebugLogging ?
                    1 :
                    0;

                return ret;
            }
        }

        /// <summary>
        /// No exception escapes this method: any failure while building, posting or checking the
        /// response is caught and written to Serilog as an error.
        /// </summary>
        private static async Task log(string user, int logLevel, bool? durationLog, string message, object details)
        {
            lock (counter)
            {
                counter.Value++;
                Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: increased to {counter.Value}");
            }

            try
            {
                StringContent content;
                string json;

                // The entry is built and serialized inside this block; only the HTTP post happens
                // outside it.
                lock (uri) 
                {
                    LogEntryTransport logEntry = createTransportObjectFrom(user, logLevel, durationLog, message, details);

                    json = JsonConvert.SerializeObject(logEntry);
                    content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
                }

                // .Result blocks the calling thread until the response arrives.
                HttpResponseMessage response = httpClient.PostAsync(uri, content).Result;

                // Only status 200 counts as success; any other code, such as 201 or 204, is thrown
                // into the catch block.
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception($"status {response.StatusCode}: {json}");

                // The decrement runs only after an OK response, so a failed post stays in the
                // count.
                lock(counter)
                {
                    counter.Value--;
                    Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: decreased to {counter.Value}");
                }
            }
            catch(Exception e)
            {
                // The next post uses a new client instead of the one that just failed.
                httpClient = new HttpClient();

                Serilog.Log.Verbose(MethodInfo.GetCurrentMethod()?.Fullname() + ", uri: " + uri);
                Serilog.Log.Error(e, "error while posting log to de.ixvivia.Trace");
            }
        }

        /// <summary>
        /// Each call reads ApplicationKey and the cached process properties at that moment. The
        /// timestamp is the host's local time.
        /// </summary>
        private static LogEntryTransport createTransportObjectFrom(string user, int logLevel, bool? durationLog, string message, object details)
        {
            var ret = new LogEntryTransport()
            {
                ApplicationLoid = ApplicationKey,
                Anwendungsname  = AssemblyName,
                Version         = FileVersion,
                Verwendungszweck= UseCase,

                Hostname        = Hostname,
            };

            // A null or empty user falls back to the current Windows user.
            ret.Benutzername = string.IsNullOrEmpty(user) ? CurrentUser : user;

            ret.LogLevelId  = logLevel;
            ret.DauerLog    = durationLog ?? false;

            ret.ErstelltAmHost = DateTime.Now;

            ret.Titel = message;
            // A null details value becomes an empty string, never null.
            ret.Details = details?.ToString() ?? "";

            return ret;
        }

        /// <summary>
        /// Walks the InnerException chain from the outermost exception inward, separating levels
        /// with a "----" line. A null exception gives an empty string.
        /// </summary>
        private static string toString(Exception e)
        {
            var ret = new StringBuilder();

            for (Exception ex = e; ex != null; ex = ex.InnerException)
            {
                if (ret.Length > 0)
                    ret.AppendLine("----");

                ret.AppendLine($"{ex.GetType().FullName}: {ex.Message}");
                ret.AppendLine(ex.StackTrace);
            }

            return ret.ToString();
        }
        #endregion internal

        #region NonVersionSpecific
        /// <summary>
        /// The first non-empty result is cached; an empty result is looked up again on the next
        /// read. It falls back to the SID string when the identity name is empty. It depends on
        /// WindowsIdentity, so it needs Windows.
        /// </summary>
        public static string CurrentUser
        {
            get
            {
                if (!string.IsNullOrEmpty(currentUser))
                    return currentUser;

                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                currentUser = string.IsNullOrEmpty(identity.Name) ? identity.User?.Value : identity.Name;
                return currentUser;
            }
        }
        /// <summary>
        /// Read once from Environment.MachineName and cached.
        /// </summary>
        public static string Hostname => hostname ??= Environment.MachineName;

        /// <summary>
        /// The suffix test ignores case, so "App-test" maps to "Test". Any other name, or a null
        /// name, maps to "Prod".
        /// </summary>
        public static string UseCase => AssemblyName?.EndsWith("-Dev", StringComparison.OrdinalIgnoreCase)  == true ? "Dev" :
                                        AssemblyName?.EndsWith("-Test", StringComparison.OrdinalIgnoreCase) == true ? "Test" :
                                        "Prod";

        public static string FileVersion => EntryAssemblyVersionInfo?.FileVersion;
        public static string ProductName => EntryAssemblyVersionInfo?.ProductName;

        public static string AssemblyName => Log.EntryAssembly?.GetName().Name;

        /// <summary>
        /// Null when there is no entry assembly, and a null result is not cached, so later reads
        /// try again.
        /// </summary>
        public static FileVersionInfo EntryAssemblyVersionInfo => entryAssemblyVersionInfo ??= EntryAssembly == null ? null : FileVersionInfo.GetVersionInfo(EntryAssembly.Location);
        public static Assembly        EntryAssembly => entryAssembly ??= Assembly.GetEntryAssembly();
        #endregion NonVersionSpecific
    }
}
