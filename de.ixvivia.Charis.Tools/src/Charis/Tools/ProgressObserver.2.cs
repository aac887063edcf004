/*
 * Turns count and message changes into BackgroundWorker progress reports. Each public mutator
 * changes CurrentCount, CurrentMessage or both, then calls reportProgress. reportProgress sends
 * the value PercentageFrom computes from CurrentCount and MaxCount, together with the message and
 * its optional prefix. With no worker set, the state still changes but nothing is reported.
 */
using System.ComponentModel;

namespace de.ixvivia.Charis.Tools
{
    public class ProgressObserver
    {
        public BackgroundWorker? Worker { get; set; }
        public int MaxCount { get; set; }
        public string? MessagePrefix { get; set; }
        public int CurrentCount { get; set; }
        public string? CurrentMessage { get; set; }

        public ProgressObserver(BackgroundWorker? worker, int maxCount, string? messagePrefix = null)
        {
            Worker = worker;
            MaxCount = maxCount;
            MessagePrefix = messagePrefix;
        }

        public void IncrementCount()
        {
            CurrentCount++;
            reportProgress();
        }

        public void UpdateMessage(string message)
        {
            CurrentMessage = message;
            reportProgress();
        }

        public void IncrementCountAndUpdateMessage(string message)
        {
            CurrentCount++;
            CurrentMessage = message;
            reportProgress();
        }

        private void reportProgress()
        {
            // A null or empty prefix leaves the message unchanged. Otherwise the prefix is
            // prepended, so prefix "Import: " and message "row 3" give "Import: row 3", and a null
            // message gives the prefix alone.
            var message = string.IsNullOrEmpty(MessagePrefix) ? CurrentMessage : MessagePrefix + CurrentMessage;
            Worker?.ReportProgress(CurrentCount.PercentageFrom(MaxCount), message);
        }
    }
}
