using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    /// <summary>
    /// The caller's part (the GUI that hands IObjectAdministration in), for the few members the
    /// library calls: Await runs the method at once with a worker that reports progress, AddRow
    /// adds a row to the shown object's list, and every call is noted in Calls as
    /// "Name(first argument)". Save writes what the library left amended, as the GUI saves its
    /// forms after a behaviour.
    /// </summary>
    public class Gui : DispatchProxy
    {
        public readonly List<string> Calls = new();
        public Object Added;
        private Object shown;

        public static (IObjectAdministration Admin, Gui Gui) Create(Object shown = null)
        {
            var admin = Create<IObjectAdministration, Gui>();
            ((Gui)(object)admin).shown = shown;
            return (admin, (Gui)(object)admin);
        }

        public static void Save()
        {
            var amended = (IList<Object>)typeof(ObjectService).GetField("amendedObjects", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (var obj in amended.ToList())
            {
                obj.WriteToDatabase();
            }
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            Calls.Add($"{method.Name}({(args.Length > 0 ? args[0] : null)})");
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            if (args.Length > 0 && args[0] is VoidBackgroundWorkerMethod run)
            {
                run(worker);
            }
            else if (args.Length > 1 && args[0] is VoidBackgroundWorkerParamMethod runWithParameter)
            {
                runWithParameter(worker, args[1]);
            }
            if (method.Name == nameof(IObjectAdministration.AddRow))
            {
                return Added = shown.AddObjectFor((string)args[0]);
            }
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? System.Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}
