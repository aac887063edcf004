/*
 * Checks what the logging helpers write by pointing Serilog's global logger at a temporary file
 * that uses the bootstrapper's output template. Each test runs its code, flushes the logger and
 * reads the file back. The tests cover the start message, warnings that carry an exception, and
 * the duration rating, whose thresholds differ between foreground and background threads.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using Serilog;
using Xunit;
using Log = de.ixvivia.Charis.Conf.Tracing.Log;

namespace de.ixvivia.Tests.CharisConf
{
    // Serilog's logger and the entry assembly are process-wide, so these classes run one after another.
    [Collection("CharisConf")]
    public class LoggingTests
    {
        // A file sink as the bootstrapper configures it; returns what was logged while act ran.
        private static string logged(Action act)
        {
            // A fresh file name for each call keeps tests from reading each other's output.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            Serilog.Log.Logger = new LoggerConfiguration().MinimumLevel.Verbose()
                .WriteTo.File(file, outputTemplate: Logging.OutputTemplate).CreateLogger();
            act();
            // CloseAndFlush must come before the read, or buffered events may not have reached the
            // file yet. It also resets the global logger for whoever logs next.
            Serilog.Log.CloseAndFlush();
            var text = File.ReadAllText(file);
            File.Delete(file);
            return text;
        }

        [Fact]
        public void LogStartWritesProductAndUserToLogFile()
        {
            var text = logged(Logging.LogStart);

            Assert.Contains($"[Information] {Product.Identification} started for user {Environment.UserName}.", text);
            Assert.Contains("[Verbose] assembly GUID:", text);
        }

        [Fact]
        public void WarningWithExceptionWritesTheException()
        {
            var text = logged(() => Log.Warning(new InvalidOperationException("disk full"), "copy failed"));

            Assert.Contains("[Warning] copy failed", text);
            Assert.Contains("System.InvalidOperationException: disk full", text);
        }

        [Fact]
        public void LogDurationRatesRunTimeAgainstThresholdsOfThreadKind()
        {
            var method = MethodBase.GetCurrentMethod();
            // Each call runs LogDuration on a new thread whose IsBackground flag selects the set
            // of thresholds, passing a start time the given number of milliseconds in the past,
            // and then waits for that thread to finish.
            void run(bool background, double milliseconds, bool? force = null)
            {
                var thread = new Thread(() => method.LogDuration(DateTime.Now.AddMilliseconds(-milliseconds), "copy", force)) { IsBackground = background };
                thread.Start();
                thread.Join();
            }

            var text = logged(() =>
            {
                // Three of the five runs must log: one foreground warning, one background warning,
                // and the forced run at Information. The count below means the 50 ms run and one
                // of the two background runs have to stay under their thresholds.
                run(false, 600);
                run(false, 50);
                run(true, 600);
                run(true, 6000);
                run(false, 10, true);
            });

            Assert.Contains("[Warning] gui performance warning: ", text);
            Assert.Contains($" ms for {typeof(LoggingTests).FullName}.{method.Name}() (copy)", text);
            Assert.Contains("[Warning] background performance warning: ", text);
            Assert.Contains("[Information] gui performance forced: ", text);
            // Split returns one more piece than there are occurrences, hence the minus one. For
            // example, three matches give four pieces.
            Assert.Equal(3, text.Split("performance").Length - 1);
        }
    }
}
