using System;
using System.ServiceProcess;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;
using Serilog.Events;

namespace de.ixvivia.Share.Service
{
    public static class Program
    {
        public static void Main()
        {
            // Logging is configured first so that failures in the database setup below are written
            // to the log file.
            // SHARE_LOG_FOLDER and SHARE_USER_DATABASE (a SQLite file, bootstrapped here) point the
            // service at a machine without the folder and the database server below.
            Bootstrapper.ConfigureLogger(Environment.GetEnvironmentVariable("SHARE_LOG_FOLDER") ?? @"C:\Logs\ixvivia.example\Share\Prod", "de.ixvivia.Share.Service-Prod.log");
            Bootstrapper.LoggingLevelSwitch.MinimumLevel = LogEventLevel.Debug;

            // The model database settings must be applied before any service is created, because
            // the service works through those databases.
            RuntimeSettings.ApplyModelDatabaseSettings(Properties.Resources.modelDatabaseFile);
            var userDatabase = Environment.GetEnvironmentVariable("SHARE_USER_DATABASE");
            if (userDatabase == null)
                RuntimeSettings.ApplyUserDatabaseSettings(@"Data.Echt@sql.db.example\prod", "dbuser", "<password>");
            else
            {
                RuntimeSettings.ApplyUserDatabaseSettings(new DatabaseSettings(userDatabase));
                Bootstrapper.CheckUserDatabase();
            }

            var services = new ServiceBase[]
            {
                // DO NOT DISABLE ANY SERVICES!
                new MailsAbrufenService(15, 30)
            };
            // Blocks until the Service Control Manager stops the services in the array.
            ServiceBase.Run(services);
        }
    }
}
