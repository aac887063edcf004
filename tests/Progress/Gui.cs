using System.Collections.Generic;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Tests.Progress
{
    /// <summary>
    /// The caller's part (the GUI that hands IObjectAdministration in), for the few members the
    /// library calls: Await runs the method at once, SelectedRow answers from Rows, and every call
    /// is noted in Calls as "Name(first argument)".
    /// </summary>
    public class Gui : DispatchProxy
    {
        public readonly Dictionary<string, object> Rows = new();
        public readonly List<string> Calls = new();

        public static (IObjectAdministration Admin, Gui Gui) Create()
        {
            var admin = Create<IObjectAdministration, Gui>();
            return (admin, (Gui)(object)admin);
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            Calls.Add($"{method.Name}({(args.Length > 0 ? args[0] : null)})");
            if (method.Name == nameof(IAwaiter.Await) && args[0] is VoidBackgroundWorkerMethod run)
            {
                run(null);
            }
            return method.Name == nameof(IObjectAdministration.SelectedRow) ? Rows.GetValueOrDefault((string)args[0])
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? System.Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}
