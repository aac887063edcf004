/*
 * Worker overrides three WorkerBase members: two return fixed second counts, and Run calls
 * HandleMails.EMailsVersenden.
 */
using de.ixvivia.Assist.Objects.Helper;

namespace de.ixvivia.Assist.Service.EMailsVersenden {
   public sealed class Worker : Charis.ServiceBase.WorkerBase {
      /// <summary>
      /// Both constants are read only through the two overrides below.
      /// </summary>
      const int waitTimeInSeconds = 120;
      const int initialWaitTimeInSeconds = 0;


      protected override int GetWaitTimeInSeconds() => waitTimeInSeconds;


      protected override int GetInitialWaitTimeInSeconds() => initialWaitTimeInSeconds;


      protected override void Run() {
         HandleMails.EMailsVersenden();
      }
   }
}
