using System.ComponentModel;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// An observer for observing the progress of a long running task.
    /// </summary>
    public class ProgressObserver
    {
        /// <summary>
        /// A new Observer.
        /// </summary>
        /// <param name="worker">A worker to report the progress.</param>
        /// <param name="maxCount">The overall number of tasks to be done.</param>
        /// <param name="messagePrefix">A prefix to each message reported.</param>
        public ProgressObserver(BackgroundWorker worker, int maxCount, string messagePrefix = null)
        {
            Worker = worker;
            MaxCount = maxCount;
            MessagePrefix = messagePrefix;
        }
        /// <summary>
        /// A worker to report the progress.
        /// </summary>
        public BackgroundWorker Worker { get; set; }
        /// <summary>
        /// The overall number of tasks to be done (counter is <see cref="CurrentCount"/>).
        /// </summary>
        public int MaxCount { get; set; }
        /// <summary>
        /// A prefix to each message reported.
        /// </summary>
        public string MessagePrefix { get; set; }
        /// <summary>
        /// The amount of all tasks done.
        /// </summary>
        public int CurrentCount { get; set; }
        /// <summary>
        /// The currently reported message (<see cref="MessagePrefix"/> is added when needed).
        /// </summary>
        public string CurrentMessage { get; set; }

        /// <summary>
        /// The only tasks done is the <see cref="CurrentCount"/> without changing the <see cref="CurrentMessage"/>.
        /// </summary>
        public void IncrementCount()
        {
            // The count is not capped at MaxCount; any overshoot is passed on as is.
            CurrentCount++;
            reportProgress();
        }

        /// <param name="message">The <see cref="CurrentMessage"/> to be reported.</param>
        public void UpdateMessage(string message)
        {
            // The count stays unchanged and only the message is replaced.
            CurrentMessage = message;
            reportProgress();
        }

        /// <summary>
        /// One more task is done and a new message is reported.
        /// </summary>
        /// <param name="message">The <see cref="CurrentMessage"/> to be reported.</param>
        public void IncrementCountAndUpdateMessage(string message)
        {
            CurrentCount++;
            CurrentMessage = message;
            reportProgress();
        }

        private void reportProgress()
        {
            // The prefix is added only when reporting, so CurrentMessage stays without it. For
            // example, prefix "Import: " and message "file 3" report "Import: file 3".
            string message = string.IsNullOrEmpty(MessagePrefix) ? CurrentMessage : MessagePrefix + CurrentMessage;
            // With a null Worker, nothing is reported but the counters still change.
            // ReportProgress throws when the worker's WorkerReportsProgress is false.
            Worker?.ReportProgress(CurrentCount.PercentageFrom(MaxCount), message);
        }
    }
}
