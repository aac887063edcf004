/*
 * Runs an external program synchronously with its standard output redirected and collects each
 * output line into ProcessData as it arrives. Each line also advances a progress value by a fixed
 * increment and is reported, with the program name and an optional title, to an optional
 * BackgroundWorker. After Start, Output, ErrorOutput and OutputLastLines read the collected lines,
 * and they return null while none were collected. AssureExecutedSuccessfully adds a second check
 * on top of the exit code: any line containing " error " makes it throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace de.ixvivia.Charis.Tools
{
    public class ConsoleProcess
    {
        private readonly BackgroundWorker worker;
        private readonly int increment;
        private readonly string title;
        public readonly IList<string> ProcessData;
        private ProcessStartInfo startInfo;
        /// <summary>
        /// Starting percentage, raised by increment for every output event. That includes the final
        /// null line delivered when the stream closes. Constructors without an increment leave it
        /// at 0, so the reported value stays constant.
        /// </summary>
        private int percentProgress;

        public ConsoleProcess(ProcessStartInfo startInfo)
        {
            this.startInfo = startInfo;
            ProcessData = new List<string>();
        }

        public ConsoleProcess(string fileName, string arguments, string workingDirectory): this(new ProcessStartInfo
            {
                FileName = fileName
                , Arguments = arguments
                , WorkingDirectory = workingDirectory
            }
        )
        {
        }

        public ConsoleProcess(ProcessStartInfo startInfo, BackgroundWorker worker)
            : this(startInfo) => this.worker = worker;

        public ConsoleProcess(ProcessStartInfo startInfo, BackgroundWorker worker, int percentProgress)
            : this(startInfo, worker) => this.percentProgress = percentProgress;

        public ConsoleProcess(ProcessStartInfo startInfo, BackgroundWorker worker, int percentProgress, string title)
            : this(startInfo, worker, percentProgress) => this.title = title;

        public ConsoleProcess(ProcessStartInfo startInfo, BackgroundWorker worker, int percentProgress, string title,
            int increment) : this(startInfo, worker, percentProgress, title) =>
            this.increment = increment;

        /// <summary>
        /// Overwrites the redirection settings on the passed ProcessStartInfo and clears earlier
        /// lines, so a repeated Start begins with an empty list.
        /// </summary>
        public void Start(int expectedExitCode = 0)
        {
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = true;

            ProcessData.Clear();

            var prcs = Process.Start(startInfo);

            if (prcs == null)
            {
                throw new Exception("process not started");
            }

            prcs.OutputDataReceived += processDataReceived;
            prcs.EnableRaisingEvents = true;
            prcs.BeginOutputReadLine();
            // Waits without a timeout, blocking the caller until the program ends. This
            // parameterless overload also waits until the redirected output has been handled, so
            // ProcessData is complete afterwards.
            prcs.WaitForExit();

            var exitCode = prcs.ExitCode;

            if (exitCode == expectedExitCode)
            {
                return;
            }

            throw new Exception($"process exit code: {exitCode} - {ErrorOutput()}");
        }

        public void AssureExecutedSuccessfully()
        {
            Start();

            var errorOutput = ErrorOutput();
            if (string.IsNullOrEmpty(errorOutput))
            {
                return;
            }

            throw new Exception($"error while executing {startInfo.FileName} in {startInfo.WorkingDirectory}: {errorOutput}");
        }

        public string Output()
        {
            if (ProcessData.Any() == false)
            {
                return null;
            }

            var stringBuilder = new StringBuilder();
            foreach (var x in ProcessData)
            {
                stringBuilder.AppendLine(x);
            }

            return stringBuilder.ToString();
        }

        public string ErrorOutput()
        {
            if (ProcessData.Any() == false)
            {
                return null;
            }

            // Only lines containing "error" with a space on both sides count, so a line beginning
            // with "error" or containing "error:" is not matched.
            return ProcessData.Where(x => x.Contains(" error ")).ToSeparatedString(Environment.NewLine);
        }

        public string OutputLastLines(int n)
        {
            if (ProcessData.Any() == false)
            {
                return null;
            }

            var stringBuilder = new StringBuilder();
            // Takes the last n collected lines, e.g. 10 lines and n = 3 give indexes 7 to 9. Blank
            // lines among them are skipped, so fewer than n lines may come back.
            for (var i = Math.Max(0, ProcessData.Count - n); i < ProcessData.Count; i++)
            {
                if (string.IsNullOrWhiteSpace(ProcessData[i]))
                {
                    continue;
                }

                stringBuilder.AppendLine(ProcessData[i]);
            }

            return stringBuilder.ToString();
        }

        private void processDataReceived(object sender, DataReceivedEventArgs e)
        {
            var data = e.Data;
            var message = string.IsNullOrWhiteSpace(title)
                ? startInfo.FileName + ": " + data
                : $"{title}{Environment.NewLine}{startInfo.FileName}: {data}";

            percentProgress += increment;
            worker?.ReportProgress(percentProgress, message);

            // Null data, as delivered when the stream closes, is stored as an empty string so the
            // reading methods never meet a null entry.
            ProcessData.Add(data ?? "");
        }
    }
}
