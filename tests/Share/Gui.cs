using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Tests.Share
{
    /// <summary>
    /// The caller's part (the GUI that hands IObjectAdministration in), for the few members the
    /// library calls: Await runs the method at once with a worker that reports progress,
    /// SelectedRow answers from Rows; everything else returns its default.
    /// </summary>
    public class Gui : DispatchProxy
    {
        public readonly Dictionary<string, object> Rows = new();

        public static IObjectAdministration Create(Dictionary<string, object> rows = null)
        {
            var admin = Create<IObjectAdministration, Gui>();
            foreach (var row in rows ?? new())
                ((Gui)(object)admin).Rows[row.Key] = row.Value;
            return admin;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            if (method.Name == nameof(IAwaiter.Await) && args[0] is VoidBackgroundWorkerMethod run)
                run(worker);
            if (method.Name == nameof(IAwaiter.Await) && args[0] is VoidBackgroundWorkerParamMethod runWith)
                runWith(worker, args[1]);
            return method.Name == nameof(IObjectAdministration.SelectedRow) ? Rows.GetValueOrDefault((string)args[0])
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? System.Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}
