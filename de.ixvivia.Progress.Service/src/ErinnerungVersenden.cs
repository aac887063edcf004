/*
 * Runs as a Windows service that clears the ErneutErinnern flag and then calls
 * ErinnerungenVersenden, giving CharisServiceBase its service name and timing values.
 */
using de.ixvivia.Charis.ServiceBase;
using de.ixvivia.Progress.Objects.Objects;
using System.ComponentModel;

namespace de.ixvivia.Progress.Service.ErinnerungVersenden
{
    public class ErinnerungVersenden : CharisServiceBase
    {
        /// <summary>
        /// 3600 seconds, one hour.
        /// </summary>
        private const int waitTimeInSeconds = 3600;

        private static readonly int? initialWaitTimeInSeconds = 120;

        public ErinnerungVersenden() : base("de.ixvivia.Progress.Service.ErinnerungVersenden", waitTimeInSeconds, initialWaitTimeInSeconds)
        {
        }

        protected override void Run()
        {
            // This is cleared before the call so that ErinnerungenVersenden reads it as false.
            VerwaltungVonAufgaben.ErneutErinnern = false;
            VerwaltungVonAufgaben.ErinnerungenVersenden((BackgroundWorker)null);
        }
    }
}
