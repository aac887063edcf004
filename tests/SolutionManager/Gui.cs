using System.Collections.Generic;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Tests.SolutionManager
{
    /// <summary>
    /// The caller's part (the GUI that hands IObjectAdministration in): the few members the library
    /// calls. Await runs the method at once; SelectedRow answers from Rows; AddRow asks the shown
    /// object (Shown) for the new row, as the form does; DeleteSelectedRow is counted.
    /// </summary>
    public class Gui : DispatchProxy
    {
        public readonly Dictionary<string, object> Rows = new();
        public Object Shown;
        public int Deleted;

        public static (IObjectAdministration Admin, Gui Gui) Create()
        {
            var admin = Create<IObjectAdministration, Gui>();
            return (admin, (Gui)(object)admin);
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            switch (method.Name)
            {
                case nameof(IAwaiter.Await) when args[0] is VoidBackgroundWorkerMethod run:
                    run(null);
                    return null;
                case nameof(IObjectAdministration.SelectedRow):
                    return Rows.GetValueOrDefault((string)args[0]);
                case nameof(IObjectAdministration.AddRow):
                    return Shown.AddObjectFor((string)args[0]);
                case nameof(IObjectAdministration.DeleteSelectedRow):
                    Deleted++;
                    return null;
            }
            throw new System.NotSupportedException(method.Name);
        }
    }
}
