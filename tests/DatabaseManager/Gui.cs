using System.Collections.Generic;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Tests.DatabaseManager
{
    /// <summary>
    /// The caller's part (the GUI that hands IObjectAdministration in) for the few members the
    /// DatabaseManager and FirewallManager objects call: Await runs the work at once, without a
    /// worker; SelectedRow answers from Rows.
    /// </summary>
    public class Gui : DispatchProxy
    {
        public readonly Dictionary<string, object> Rows = new();

        public static IObjectAdministration Create(params (string Name, object Row)[] rows)
        {
            var admin = Create<IObjectAdministration, Gui>();
            foreach (var (name, row) in rows)
            {
                ((Gui)(object)admin).Rows[name] = row;
            }
            return admin;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            if (args.Length > 0 && args[0] is VoidBackgroundWorkerMethod run) run(null);
            if (args.Length > 1 && args[0] is VoidBackgroundWorkerParamMethod runWith) runWith(null, args[1]);
            return method.Name == nameof(IObjectAdministration.SelectedRow) ? Rows.GetValueOrDefault((string)args[0])
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? System.Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}
