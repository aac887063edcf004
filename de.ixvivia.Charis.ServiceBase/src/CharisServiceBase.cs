/*
 * Runs a subclass's Run method over and over on a background thread, pausing WaitTimeInSeconds
 * between runs. OnStart creates the worker thread. OnStop sets a stop event that both the work
 * loop and the sleep helper poll, so any pause or the loop ends soon after. Exceptions thrown by
 * Run are logged and the loop keeps going.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using Serilog;

namespace de.ixvivia.Charis.ServiceBase {
    public abstract class CharisServiceBase : System.ServiceProcess.ServiceBase {
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private Thread thread;
        protected abstract void Run();
        public int WaitTimeInSeconds { get; set; }
        public int? InitialWaitTimeInSeconds { get; set; }
        protected CharisServiceBase(string serviceName,int waitTimeInSeconds,int? initialWaitTimeInSeconds = null) {
            ServiceName = serviceName;
            WaitTimeInSeconds = waitTimeInSeconds;
            InitialWaitTimeInSeconds = initialWaitTimeInSeconds;
        }
        protected override void OnStart(string[] args) {
            Log.Information("service "+ServiceName+" started");
            startThread();
        }
        protected override void OnStop() {
            stopThread();
            Log.Information("service "+ServiceName+" stopped");
        }
        private void startThread() {
            thread = new Thread(doWork) {
                                            Name = ServiceName,
                                            IsBackground = true
                                        };
            thread.Start();
        }
        private void stopThread() {
            stopEvent.Set();
            // Gives the worker 100 milliseconds to notice the stop event. This runtime can't abort a
            // thread: a worker still busy ends at its next check (it is a background thread).
            thread.Join(100);
        }
        private void doWork() {
            // With no initial wait set, the first run waits between one and two wait periods at
            // random. For example, WaitTimeInSeconds 60 gives 60 to 119 seconds.
            var initialWaitSeconds = InitialWaitTimeInSeconds ?? WaitTimeInSeconds+new Random().Next(WaitTimeInSeconds);
            sleep(initialWaitSeconds * 1000);
            // WaitOne(0) only checks the event without blocking, so a stop takes effect only after
            // the current Run returns.
            while (!stopEvent.WaitOne(0)) {
                try {
                    Log.Debug(ServiceName+" run started");
                    Run();
                }catch(Exception exception) {
                    Log.Error(exception,ServiceName+": "+exception.Message);
                }
                sleep(WaitTimeInSeconds * 1000);
            }
        }
        private void sleep(int milliseconds) {
            var sleepUntil = DateTime.Now.AddMilliseconds(milliseconds);
            // Sleeping in 200 ms slices lets a set stop event cut the pause short within about 200
            // ms.
            while(DateTime.Now<sleepUntil && !stopEvent.WaitOne(0))
                Thread.Sleep(200);
        }
    }
}
