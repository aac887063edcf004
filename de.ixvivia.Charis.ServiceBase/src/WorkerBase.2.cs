/*
 * Runs the subclass's Run in a loop as a hosted background service: one initial delay, then each
 * pass calls Run and waits the subclass's interval until the stopping token is cancelled. Errors
 * thrown by Run are logged and the loop continues.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;

using de.ixvivia.Charis.Conf.Tracing;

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
            await Log.LogApplicationStop();
            await base.StopAsync(cancellationToken);
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            // Cancellation during this first delay escapes ExecuteAsync, since it lies outside the
            // try.
            await Task.Delay(GetInitialWaitTimeInSeconds() * 1000, stoppingToken);
            Log.Debug($"{Conf.Product.AssemblyName}, worker: started");
            try
            {
                while (!stoppingToken.IsCancellationRequested)
                {
                    Log.Debug($"{Conf.Product.AssemblyName}, run: started");

                    try
                    {
                        // Run gets no token, so stopping waits for a run in progress to finish.
                        Run();
                    }
                    catch (OperationCanceledException)
                    {
                        break;
                    }
                    catch (Exception e)
                    {
                        Log.Error(e, "error during worker run");
                    }

                    // 30 seconds gives 30000 ms; a cancelled delay lands in the outer handler.
                    await Task.Delay(GetWaitTimeInSeconds() * 1000, stoppingToken);
                }
            }
            catch (OperationCanceledException)
            {
                Log.Debug($"{Conf.Product.AssemblyName}, worker: cancelled");
            }
            catch (Exception e)
            {
                Log.Error(e, "error during worker");
                // Errors outside Run, such as a negative wait that Task.Delay rejects, end the
                // process with code 1.
                Environment.Exit(1);
            }
            await Task.CompletedTask;
        }
    }
}
