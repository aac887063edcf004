/*
 * Service object whose wait time is set to 30 seconds on creation and is put back to that default
 * whenever it is cleared. Its technical name follows changes of its name.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Generating.Code;
using de.ixvivia.Charis.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Services.JalreLio;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class Service : Objects.ServiceBase, Interfaces.IService
    {
        public const int DefaultWaitTimeInSeconds = 30;
        public const int DefaultInitialWaitTimeInSeconds = 0;

        public override void InitializeNewObject()
        {
            base.InitializeNewObject();
            WaitTimeInSeconds = DefaultWaitTimeInSeconds;
        }

        #region Events

        public void NameChanged(string previousValue, string newValue)
        {
            updateTechnicalName(previousValue, newValue);
        }

        /// <summary>
        /// Only a null WaitTimeInSeconds is replaced; any other value, zero included, is kept.
        /// </summary>
        public void WaitTimeInSecondsChanged(int? previousValue, int? newValue)
        {
            if (WaitTimeInSeconds != null)
                return;
            WaitTimeInSeconds = DefaultWaitTimeInSeconds;
        }

        #endregion

        /// <summary>
        /// Derives the new technical name from the current one, together with the previous and the
        /// new name, through the TechnicalName extension.
        /// </summary>
        private void updateTechnicalName(string previousValue, string newValue)
        {
            TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
        }
    }
}
