/*
 * Starts the updater as a Windows service. It sets the product name, applies the model database
 * settings and initialises the runtime settings, then builds a generic host that runs Worker as
 * its hosted service.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.SolutionManager.Service.Updater.Properties;
using de.ixvivia.SolutionManager.Objects;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace de.ixvivia.SolutionManager.Service.Updater
{
    public class Program
    {
        public static void Main(string[] args)
        {
            de.ixvivia.Charis.Conf.Product.Name = "de.ixvivia.SolutionManager";

            // These settings are applied before the host is built, so they are in place before
            // Worker first runs.
            RuntimeSettings.ApplyModelDatabaseSettings(Resources.modelDatabaseFile);
            RuntimeSettings.SmartInit("c5e9d579-0a02-4a27-a02b-0ae76683fd69");

            var host = Host.CreateDefaultBuilder(args)
                .UseWindowsService(options =>
                {
                    options.ServiceName = "de.ixvivia.SolutionManager.Service.Updater";
                })
                .ConfigureServices((hostContext, services) =>
                {
                    services.AddHostedService<Worker>();
                })
                .Build();

            host.Run();
        }
    }
}
