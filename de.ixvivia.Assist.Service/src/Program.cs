/*
 * Applies the model database settings and the runtime initialization, then builds and runs a host
 * registered as a Windows service with Worker as its hosted service.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using de.ixvivia.Charis.ServiceBase;

namespace de.ixvivia.Assist.Service.EMailsVersenden {
   public class Program {
      public static void Main( string[] args ) {
         // These two calls run before the host is built, so both have finished before Worker is
         // created.
         Charis.Objects.RuntimeSettings.ApplyModelDatabaseSettings( Properties.Resources.modelDatabaseFile );
         Charis.Objects.RuntimeSettings.SmartInit( "f09f37c7-b532-4c65-b6df-8bd19e31fc66" );

         IHost host = Host.CreateDefaultBuilder( args )
             .UseWindowsService( options => {
                options.ServiceName = "de.ixvivia.Assist.Service.EMailsVersenden";
             } )
             .ConfigureServices( ( hostContext, services ) => {
                services.AddHostedService<Worker>();
             } )
             .Build();

         // Run blocks until the host shuts down.
         host.Run();
      }
   }
}
