using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Objects.Objects;
using Xunit;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using File = System.IO.File;

namespace de.ixvivia.Tests.CharisObjects
{
    public class Caller : DispatchProxy
    {
        public static IObjectAdministration Create() => Create<IObjectAdministration, Caller>();

        protected override object Invoke(MethodInfo method, object[] args)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            switch (args?.FirstOrDefault())
            {
                case VoidBackgroundWorkerMethod one: one(worker); return null;
                case IList<VoidBackgroundWorkerMethod> all: foreach (var m in all) m(worker); return null;
            }
            throw new NotSupportedException(method.Name);
        }
    }

    [Collection("CharisConf")]
    public class XmlExportTests
    {
        [Fact]
        public void Scratch()
        {
            using var db = new CharisDatabase(false);
            File.WriteAllBytes(db.UserDatabaseFile, CharisDatabase.ModelDatabaseFile);
            BootstrapEntity.ResetExistingTables();
            Bootstrapper.AssureFileTable();
            var existing = Database.ExistingTables(db.User);
            foreach (var type in typeof(Entity).Assembly.GetTypes())
            {
                var table = type.GetField("TableName", BindingFlags.Static | BindingFlags.Public)?.GetValue(null) as string;
                var columns = type.GetField("AllColumnNames", BindingFlags.Static | BindingFlags.Public)?.GetValue(null) as string[];
                if (table == null || columns == null || existing.Contains(table)) continue;
                existing.Add(table);
                Database.ExecuteNonQuery(db.User.ConnectionString(), $"create table [{table}] ([Id] integer primary key, {string.Join(", ", columns.Skip(1).Select(c => $"[{c}]"))})", null);
            }
            Console.WriteLine(string.Join(",", existing));
            var admin = Caller.Create();
            var entities = Abstract_Object_New();
            var administration = de.ixvivia.Charis.Objects.Abstract.Object.NewObject<AdministrationOfEntities>();
            SourceCodeSettings.SolutionFolder = Path.Combine(db.Folder, "solution");
            var atts = de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Attribute>("Entity", 1);
            foreach (var a in atts) Console.WriteLine($"{a.Id} {a.Loid} {a.Name} {a.PersistentValues?.Count} {string.Join(";", a.PersistentValues?.Select(kv => kv.Key + "=" + kv.Value) ?? new string[0])}");
            Console.WriteLine(administration.ExportAsXml(admin));
            Console.WriteLine(File.ReadAllText(Path.Combine(SourceCodeSettings.ModelFolder, "Language.xml")));
            var language = Entity.ObjectByValue<Entity>("TechnicalName", "Language");
            language.Name = "changed";
            language.Attributes.First().DeleteInDatabase();
            language.WriteToDatabase();
            Console.WriteLine(administration.ImportFromFolder(admin, new ParameterForFolder { Folder = SourceCodeSettings.ModelFolder }));
            var again = Entity.ObjectsUsingSql<Entity>("select * from Entity where TechnicalName='Language'").Single();
            Console.WriteLine(again.Name + " " + string.Join(",", again.Attributes.Select(a => a.TechnicalName)));
            Console.WriteLine(Database.ExecuteScalarInt(db.User.ConnectionString(), "select count(*) from Attribute", null));
        }

        private static int Abstract_Object_New() => 0;
    }
}
