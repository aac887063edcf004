using System.Collections.Generic;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Progress
{
    /// <summary>
    /// The caller's part (the GUI that hands IObjectAdministration in), for the few members the
    /// library calls: Await runs the method at once, SelectedRow answers from Rows, AddRow adds a
    /// new composition to the list of the shown object (Shown) and keeps it in Added, and every
    /// call is noted in Calls as "Name(first argument)".
    /// </summary>
    public class Gui : DispatchProxy
    {
        public readonly Dictionary<string, object> Rows = new();
        public readonly List<string> Calls = new();
        public Object Shown;
        public Object Added;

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
            if (method.Name == nameof(IObjectAdministration.AddRow) && Shown != null)
            {
                var type = Shown.GetType().GetProperty((string)args[0]).PropertyType.GetGenericArguments()[0];
                return Added = (Object)Shown.InvokeGenericMethod(nameof(Object.NewComposition), type, Shown.EntityName);
            }
            return method.Name == nameof(IObjectAdministration.SelectedRow) ? Rows.GetValueOrDefault((string)args[0])
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? System.Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}
