using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Objects;
using File = System.IO.File;

namespace de.ixvivia.Tests.CharisObjects
{
    /// <summary>
    /// The caller's part of a designer session. The GUI hands the administrations an
    /// IObjectAdministration; of it they call only Await, which runs the methods at once here.
    /// </summary>
    public class DesignerCaller : DispatchProxy
    {
        public static IObjectAdministration Create() => Create<IObjectAdministration, DesignerCaller>();

        protected override object Invoke(MethodInfo method, object[] args)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            switch (args?.FirstOrDefault())
            {
                case VoidBackgroundWorkerMethod one:
                    one(worker);
                    return null;
                case IList<VoidBackgroundWorkerMethod> all:
                    foreach (var each in all) each(worker);
                    return null;
            }

            throw new NotSupportedException(method.Name);
        }
    }

    /// <summary>
    /// The designer edits a solution's model as its user data: the user database is Charis' own
    /// model, with (empty) tables for the model classes that the model database holds no table of.
    /// </summary>
    public static class DesignerDatabase
    {
        public static CharisDatabase Open()
        {
            var db = new CharisDatabase(false);
            File.WriteAllBytes(db.UserDatabaseFile, CharisDatabase.ModelDatabaseFile);
            var tables = Database.ExistingTables(db.User);
            foreach (var type in typeof(Entity).Assembly.GetTypes())
            {
                if (type.GetField("TableName")?.GetValue(null) is not string table || tables.Contains(table)) continue;
                var columns = ((string[])type.GetField("AllColumnNames").GetValue(null)).Skip(1).Select(x => $"[{x}]");
                Database.ExecuteNonQuery(db.User.ConnectionString(), $"create table [{table}] ([Id] integer primary key, {string.Join(", ", columns)})", null);
                tables.Add(table);
            }

            return db;
        }
    }
}
