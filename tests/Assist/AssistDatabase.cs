using System;
using System.Data.SQLite;
using System.IO;
using de.ixvivia.Assist.Objects.Objects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Bootstrap;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    /// <summary>
    /// One Assist user database (SQLite, temp folder) for all Assist tests, bootstrapped once from
    /// the service's model database (002 Properties.Resources.modelDatabaseFile). The settings are
    /// static and other tests change them: each test calls Use() first and belongs to
    /// [Collection("CharisConf")]. One database, because KonfigurationAssist.Singleton is loaded
    /// once per process. Configured as the administration would: one mailbox of the test mail
    /// servers (.ci/mail-servers.sh) for intake and sending, the CSS of text-only mails. Every
    /// ticket write runs the T-SQL "set UpdatedOn = getdate()" (VerwaltungVonTickets.TouchAll):
    /// the tests play SQL Server's getdate() on the SQLite user database.
    /// </summary>
    public static class AssistDatabase
    {
        public const string ProductName = "de.ixvivia.Assist";
        public const string Address = "mailtest@localhost";

        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "assist-" + Guid.NewGuid().ToString("N"));

        private static bool bootstrapped;

        public static KonfigurationAssist Use()
        {
            Product.Name = ProductName;
            var model = Path.Combine(Folder, ProductName + ".sqlite3");
            if (!bootstrapped)
            {
                SQLiteFunction.RegisterFunction(typeof(GetDate));
                // The tests run the jobs as the GUI runs a behaviour: the background update check
                // (every 6.5 s) waits instead of rereading an object while a job edits it.
                ObjectService.StartBehaviorExecution();
                Directory.CreateDirectory(Folder);
                // The desktop that opens the folders of exports: this xdg-open notes the folder.
                var xdgOpen = Path.Combine(Directory.CreateDirectory(Path.Combine(Folder, "bin")).FullName, "xdg-open");
                File.WriteAllText(xdgOpen, $"#!/bin/sh\necho \"$1\" > {Path.Combine(Folder, "opened")}\n");
                File.SetUnixFileMode(xdgOpen, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
                Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(xdgOpen) + ":" + Environment.GetEnvironmentVariable("PATH"));
                File.WriteAllBytes(model, de.ixvivia.Assist.Service.EMailsVersenden.Properties.Resources.modelDatabaseFile);
                AppDomain.CurrentDomain.ProcessExit += (_, _) => Directory.Delete(Folder, true);
            }
            RuntimeSettings.ApplyModelDatabaseSettings(ProductName, model);
            RuntimeSettings.ApplyUserDatabaseSettings(new DatabaseSettings(Path.Combine(Folder, "user.sqlite3")));
            if (!bootstrapped)
            {
                Bootstrapper.CheckUserDatabase();
                bootstrapped = true;
                var postfach = Object.NewObject<EMailPostfach>();
                postfach.Bezeichnung = Address;
                postfach.Servername = "localhost";
                postfach.Benutzername = "mailtest";
                postfach.Passwort = "mailtest-pw";
                postfach.Portnummer = 993;
                postfach.SslVerschlüsselung = true;
                postfach.SmtpPortnummer = 587;
                postfach.SmtpSslVerschlüsselung = true;
                postfach.WriteToDatabase(true);
                var konfiguration = KonfigurationAssist.Singleton;
                konfiguration.EMailPostfachFürTicketeingang = postfach;
                konfiguration.EMailPostfachFürVersand = postfach;
                konfiguration.CSSFürUnformatierteEMails = "body { font-family: sans-serif; }";
                konfiguration.WriteToDatabase(true);
            }
            return KonfigurationAssist.Singleton;
        }

        /// <summary>The folder opened last (xdg-open), waited for up to five seconds.</summary>
        public static string Opened()
        {
            var opened = Path.Combine(Folder, "opened");
            for (var i = 0; i < 50 && !File.Exists(opened); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            var folder = File.ReadAllText(opened).Trim();
            File.Delete(opened);
            return folder;
        }

        [SQLiteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class GetDate : SQLiteFunction
        {
            public override object Invoke(object[] args) => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
