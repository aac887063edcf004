using System;
using System.IO;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Share.Objects.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Share
{
    /// <summary>
    /// One Share user database (SQLite, temp folder) for all Share tests, bootstrapped once from the
    /// service's model database (018 Properties.Resources.modelDatabaseFile). The settings are
    /// static and other tests change them: each test calls Use() first and belongs to
    /// [Collection("CharisConf")]. One database, because KonfigurationShare.Singleton is loaded once
    /// per process. Configured as the administration would: the e-mail channel, the ticket
    /// number prefix/suffix, the CSS of text-only mails and the own organisation (domain
    /// "localhost", the test mailbox's).
    /// </summary>
    public static class ShareDatabase
    {
        public const string ProductName = "de.ixvivia.Share";

        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "share-" + Guid.NewGuid().ToString("N"));

        private static bool bootstrapped;

        public static void Use()
        {
            Product.Name = ProductName;
            var model = Path.Combine(Folder, ProductName + ".sqlite3");
            if (!bootstrapped)
            {
                Directory.CreateDirectory(Folder);
                File.WriteAllBytes(model, de.ixvivia.Share.Service.Properties.Resources.modelDatabaseFile);
                AppDomain.CurrentDomain.ProcessExit += (_, _) => Directory.Delete(Folder, true);
            }
            RuntimeSettings.ApplyModelDatabaseSettings(ProductName, model);
            RuntimeSettings.ApplyUserDatabaseSettings(new DatabaseSettings(Path.Combine(Folder, "user.sqlite3")));
            if (!bootstrapped)
            {
                Bootstrapper.CheckUserDatabase();
                bootstrapped = true;
                var kanal = Object.NewObject<Kommunikationskanal>();
                kanal.Bezeichnung = "E-Mail";
                kanal.WriteToDatabase(true);
                var eigene = Object.NewObject<Organisation>();
                eigene.Name = "Eigene GmbH";
                eigene.Domäne = "localhost";
                eigene.WriteToDatabase(true);
                var konfiguration = KonfigurationShare.Singleton;
                konfiguration.KanalFürEMail = kanal;
                konfiguration.TicketnummerPräfix = "Ticket ";
                konfiguration.TicketnummerSuffix = ":";
                konfiguration.CSSFürUnformatierteEMails = "body { font-family: sans-serif; }";
                konfiguration.EigeneOrganisation = eigene;
                konfiguration.WriteToDatabase(true);
            }
        }
    }
}
