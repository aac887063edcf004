/*
 * Entry point that loads the model database settings from a resource and initialises the runtime
 * settings before starting the service.
 */
using de.ixvivia.Charis.Objects;
using de.ixvivia.Progress.Service.ErinnerungVersenden.Properties;
using System.ServiceProcess;

namespace de.ixvivia.Progress.Service.ErinnerungVersenden
{
    public static class Program
    {
        public static void Main()
        {
            RuntimeSettings.ApplyModelDatabaseSettings(Resources.modelDatabaseFile);
            RuntimeSettings.SmartInit("DE33D2FB-24AB-4032-9838-FB795B223E3C");

            // ServiceBase.Run blocks until the service stops, so both settings calls must come
            // first.
            ServiceBase.Run(new ErinnerungVersenden());
        }
    }
}
