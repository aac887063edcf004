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
            Console.WriteLine(administration.ExportAsXml(admin));
            var language = Entity.ObjectByValue<Entity>("TechnicalName", "Language");
            language.Name = "changed";
            language.Attributes.First().DeleteInDatabase();
            language.WriteToDatabase();
            Console.WriteLine(administration.ImportFromFolder(admin, new ParameterForFolder { Folder = SourceCodeSettings.ModelFolder }));
            var again = Entity.ObjectsUsingSql<Entity>("select * from Entity where TechnicalName='Language'").Single();
            Console.WriteLine(again.Name + " " + string.Join(",", again.Attributes.Select(a => a.TechnicalName)));
            foreach (var r in Database.FetchAllRows(db.User.ConnectionString(), "select Entity, Id, TechnicalName, Loid from Attribute order by Entity, Id")) Console.WriteLine(string.Join(" ", r.Values));
        }

        private static int Abstract_Object_New() => 0;
    }
}
