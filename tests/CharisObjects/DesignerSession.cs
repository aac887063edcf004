using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;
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
    /// model database, which holds the tables of all model classes.
    /// </summary>
    public static class DesignerDatabase
    {
        public static CharisDatabase Open()
        {
            var db = new CharisDatabase(false);
            File.WriteAllBytes(db.UserDatabaseFile, CharisDatabase.ModelDatabaseFile);
            return db;
        }
    }
}
