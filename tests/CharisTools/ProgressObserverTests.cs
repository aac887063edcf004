/*
 * Tests that a progress observer reports rounded percentages and a prefixed message to a
 * BackgroundWorker.
 */
using System.Collections.Generic;
using System.ComponentModel;
using de.ixvivia.Charis.Tools;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    public class ProgressObserverTests
    {
        [Fact]
        public void CountsAndMessagesAreReportedToTheWorker()
        {
            // BackgroundWorker throws on ReportProgress unless WorkerReportsProgress is set.
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            var reports = new List<string>();
            worker.ProgressChanged += (_, e) => reports.Add($"{e.ProgressPercentage}% {e.UserState}");
            // Eight steps in total, and every message gets the "Import: " prefix.
            var observer = new ProgressObserver(worker, 8, "Import: ");

            observer.IncrementCountAndUpdateMessage("file 1");
            observer.UpdateMessage("file 1 read");
            observer.IncrementCount();

            // One step of eight is 12.5%, reported as 13. Changing only the message keeps 13, and
            // two of eight gives 25.
            Assert.Equal(new[] { "13% Import: file 1", "13% Import: file 1 read", "25% Import: file 1 read" }, reports);
        }
    }
}
