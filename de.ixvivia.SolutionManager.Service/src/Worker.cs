/*
 * Runs an update through Anwendungsbereitstellung.Aktualisieren for WorkerBase, giving it a
 * 30-second wait and a zero initial wait; a static flag skips a run while another is still in
 * progress.
 */
using System;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.ServiceBase;
using de.ixvivia.SolutionManager.Objects.Objects;


namespace de.ixvivia.SolutionManager.Service.Updater
{
    public sealed class Worker : WorkerBase
    {
        private const int waitTimeInSeconds = 30;
        private const int initialWaitTimeInSeconds = 0;
        private static bool ongoing = false;

        protected override int GetWaitTimeInSeconds()
        {
            return waitTimeInSeconds;
        }

        protected override int GetInitialWaitTimeInSeconds()
        {
            return initialWaitTimeInSeconds;
        }

        protected override void Run()
        {
            if (ongoing)
                return;

            ongoing = true;

            try
            {
                Anwendungsbereitstellung.Aktualisieren();
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, and the finally block clears the flag so later
                // runs can go ahead.
                Log.Error(ex, "error while updating");
            }
            finally
            {
                ongoing = false;
            }
        }
    }
}
