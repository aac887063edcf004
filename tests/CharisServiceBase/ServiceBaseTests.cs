/*
 * Tests the two service hosts. The classic service base runs its loop only after an initial wait,
 * and a SIGTERM stops it. The hosted worker runs after its initial wait and then sends a status
 * report to a local credential server process, which the test finds in that process's report file.
 * Both count runs with semaphores so the test can wait for them with a timeout.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.ServiceBase;
using de.ixvivia.Tests.CharisObjects;
using Xunit;

// Not "...Tests.CharisServiceBase": a namespace of that name would hide the class for every test.
namespace de.ixvivia.Tests.CharisServiceBaseTests
{
    public class ServiceTests
    {
        private class CountingService : CharisServiceBase
        {
            /// <summary>
            /// A SemaphoreSlim counts each release, so a run is not lost if the test is not yet
            /// waiting.
            /// </summary>
            public readonly SemaphoreSlim Ran = new SemaphoreSlim(0);
            /// <summary>
            /// Written on the service's thread and read by the test, hence the interlocked
            /// increment.
            /// </summary>
            public int Runs;

            public CountingService() : base("counting", 1, 1)
            {
            }

            protected override void Run()
            {
                Interlocked.Increment(ref Runs);
                Ran.Release();
            }
        }

        /// <summary>
        /// Sends a signal to a process through libc, so this test needs a Unix-like platform.
        /// </summary>
        [DllImport("libc")]
        private static extern int kill(int pid, int signal);

        [Fact]
        public async Task RunsItsLoopAfterTheInitialWaitAndStopsOnSigterm()
        {
            var service = new CountingService();
            var watch = Stopwatch.StartNew();
            // ServiceBase.Run (the service control manager's stand-in), as the services' Main calls it.
            var running = Task.Run(() => CharisServiceBase.Run(service));

            // Waits up to five seconds for the first run.
            Assert.True(service.Ran.Wait(5000));
            // The first run must come at least 900 ms after the start, which shows the initial
            // wait happened before the loop began.
            Assert.True(watch.ElapsedMilliseconds >= 900);
            // A second run shows the loop repeats.
            Assert.True(service.Ran.Wait(5000));

            kill(Environment.ProcessId, 15); // SIGTERM, as when the service is stopped
            // CharisServiceBase.Run has to return within five seconds of SIGTERM; otherwise
            // WaitAsync throws a TimeoutException.
            await running.WaitAsync(TimeSpan.FromSeconds(5));
            var runs = service.Runs;
            await Task.Delay(1500);
            // The run count stays the same across 1.5 seconds, so the loop has really stopped, not
            // just the Run call returned.
            Assert.Equal(runs, service.Runs);
        }
    }

    // The stand-in server and the monitor id are static settings shared with the CharisObjects tests.
    [Collection("CharisConf")]
    public class WorkerTests
    {
        private class CountingWorker : WorkerBase
        {
            public readonly SemaphoreSlim Ran = new SemaphoreSlim(0);
            /// <summary>
            /// With 60 seconds between runs, only the first run falls within the test.
            /// </summary>
            protected override int GetWaitTimeInSeconds() => 60;
            protected override int GetInitialWaitTimeInSeconds() => 1;
            protected override void Run() => Ran.Release();
        }

        [Fact]
        public async Task RunsAfterTheInitialWaitAndReportsItsStatus()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            // Disposed through using when the test ends. It exposes StatusReportFile, where
            // incoming status reports are written.
            using var server = new CredentialServerProcess(folder);
            // A fresh Loid lets the report from this run be told apart. It is reset to null in
            // finally because the setting is static.
            RuntimeSettings.ServiceMonitorLoid = Guid.NewGuid();
            try
            {
                var worker = new CountingWorker();
                var watch = Stopwatch.StartNew();
                // StartAsync returns before the first run, so the test waits on the semaphore.
                await worker.StartAsync(CancellationToken.None);

                Assert.True(await worker.Ran.WaitAsync(5000));
                Assert.True(watch.ElapsedMilliseconds >= 900);
                // the report is sent after the run without being awaited
                var loid = RuntimeSettings.ServiceMonitorLoid.Value.ToString("D");
                // The report is sent without being awaited, so the file is polled up to 50 times
                // at 100 ms intervals, about five seconds, until it exists and holds the Loid.
                for (var i = 0; i < 50 && !(File.Exists(server.StatusReportFile) && File.ReadAllText(server.StatusReportFile).Contains(loid)); i++)
                {
                    await Task.Delay(100);
                }
                Assert.Contains(loid, File.ReadAllText(server.StatusReportFile));
                // Stops the worker before the folder is deleted.
                await worker.StopAsync(CancellationToken.None);
            }
            finally
            {
                RuntimeSettings.ServiceMonitorLoid = null;
                Directory.Delete(folder, true);
            }
        }
    }
}
