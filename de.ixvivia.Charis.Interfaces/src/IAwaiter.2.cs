/*
 * Declares delegate types that receive a BackgroundWorker, optionally with an extra object
 * argument, and an interface whose Await and RunAsync overloads accept those delegates, singly or
 * as a list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace de.ixvivia.Charis.Interfaces
{
    public delegate void VoidBackgroundWorkerMethod(BackgroundWorker worker);
    public delegate void VoidBackgroundWorkerParamMethod(BackgroundWorker worker, object param);

    public interface IAwaiter
    {
        void Await(IList<VoidBackgroundWorkerMethod> methods);
        void Await(VoidBackgroundWorkerMethod method);
        void Await(VoidBackgroundWorkerParamMethod method, object param);

        void RunAsync(VoidBackgroundWorkerMethod method);
        void RunAsync(VoidBackgroundWorkerParamMethod method, object param);
    }
}
