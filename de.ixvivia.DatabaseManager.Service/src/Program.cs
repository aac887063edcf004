using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.DatabaseManager.Objects.Objects;
using de.ixvivia.DatabaseManager.Service.Sichern.Properties;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace de.ixvivia.DatabaseManager.Service.Sichern;

public class Program
{
    public static void Main(string[] args)
    {
        Product.Name = "de.ixvivia.DatabaseManager";
        // Product name and runtime settings are set before the host is built, so the worker never
        // runs without them. The model database comes first: SmartInit bootstraps the user database from it.
        RuntimeSettings.ApplyModelDatabaseSettings(Resources.modelDatabaseFile);
        RuntimeSettings.SmartInit("cce5ea81-ecbe-4a91-be8e-9620dc5a091d");

        var host = Host.CreateDefaultBuilder(args)
                       .UseWindowsService(options => { options.ServiceName = "de.ixvivia.DatabaseManager.Service.Sichern"; })
                       .ConfigureServices((_, services) => { services.AddHostedService<Worker>(); })
                       .Build();

        // Run blocks until the service is stopped; when started by the service control manager,
        // the host runs as a Windows service.
        host.Run();
    }
}
