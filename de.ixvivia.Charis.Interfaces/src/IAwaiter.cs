/*
 * Declares delegate shapes for work that receives a BackgroundWorker, and an interface that
 * accepts such work either through Await overloads or through RunAsync overloads.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Interfaces
{
    public delegate void VoidBackgroundWorkerMethod(System.ComponentModel.BackgroundWorker worker);

    /// <summary>
    /// Variant that also receives one untyped argument, passed in through the param overloads.
    /// </summary>
    public delegate void VoidBackgroundWorkerParamMethod(System.ComponentModel.BackgroundWorker worker, object param);

    public interface IAwaiter
    {
        void Await(IList<VoidBackgroundWorkerMethod> methods);
        void Await(VoidBackgroundWorkerMethod method);
        void Await(VoidBackgroundWorkerParamMethod method, object param);
        void RunAsync(VoidBackgroundWorkerMethod method);
        void RunAsync(VoidBackgroundWorkerParamMethod method, object param);
    }
}
