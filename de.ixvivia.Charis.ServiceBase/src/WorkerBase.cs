/*
 * Runs a periodic job as a hosted background service. After an initial delay, it calls the
 * subclass's Run repeatedly, pausing between runs, until the stopping token is cancelled. A
 * failing Run is logged and the loop continues; any other exception escaping the loop ends the
 * process with exit code 1.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using Microsoft.Extensions.Hosting;

namespace de.ixvivia.Charis.ServiceBase
{
    public abstract class WorkerBase : BackgroundService
    {
        protected abstract int GetWaitTimeInSeconds();
        protected abstract int GetInitialWaitTimeInSeconds();
        protected abstract void Run();
        public override async Task StartAsync(CancellationToken cancellationToken)
        {
            Log.LogApplicationStart();
            await base.StartAsync(cancellationToken);
        }
        public override async Task StopAsync(CancellationToken cancellationToken)
        {
            Log.LogApplicationStop();
            await base.StopAsync(cancellationToken);
        }
        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            // Seconds become milliseconds, e.g. 5 gives 5000. Cancellation during this wait throws
            // outside the try, so it leaves ExecuteAsync without the "cancelled" log.
            await Task.Delay(GetInitialWaitTimeInSeconds() * 1000, stoppingToken);
            Log.Debug(Product.AssemblyName + ", worker: started");
            try
            {
                while (!stoppingToken.IsCancellationRequested)
                {
                    Log.Debug(Product.AssemblyName + ", run: started");
                    try
                    {
                        Run();
                        // Reached only when Run returns without throwing.
                        RuntimeStatus.ReportStatusOk();
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation raised inside Run ends the loop quietly instead of being
                        // logged as an error.
                        break;
                    }
                    catch (Exception exception)
                    {
                        Log.Error(exception, "error during worker run");
                    }
                    // Cancelling this wait throws, and the outer handler logs it as a normal
                    // cancellation.
                    await Task.Delay(GetWaitTimeInSeconds() * 1000, stoppingToken);
                }
            }
            catch (OperationCanceledException)
            {
                Log.Debug(Product.AssemblyName + ", worker: cancelled");
            }
            catch (Exception exception)
            {
                Log.Error(exception, "error during worker");
                // Reached by exceptions from outside Run, such as from GetWaitTimeInSeconds.
                Environment.Exit(1);
            }
            await Task.CompletedTask;
        }
    }
}
