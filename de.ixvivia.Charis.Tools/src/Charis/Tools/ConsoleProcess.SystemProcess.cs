namespace de.ixvivia.Charis.Tools;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;

/// <summary>
/// A console in C# is a sink where you can write messages via e.g.
/// Console.WriteLine(“SG is updateable…”); and read inputs via
/// string name = Console.ReadLine();
/// «Process» does not relate to C# but to the Operating System.
/// Process («Prozess» in German windows version) is the name of the
/// application you manage in Task Manager.
/// 
/// So «consoleProcess» stands for a process which is backed by a «sink» where
/// we may write messages into and read inputs which in this case will be
/// consumed by the process.
/// </summary>
/// 
public class ConsoleProcess
{
   #region Fields

   /// <summary>
   /// Start overwrites the shell, window and output redirection flags on this instance.
   /// </summary>
   private readonly ProcessStartInfo startInfo;

   private readonly BackgroundWorker? worker;

   /// <summary>
   /// Grows by increment on every output event, including the final null event at the end of the
   /// stream. For example, start 10, increment 2 and three lines report 12, 14, 16, then 18.
   /// </summary>
   private int percentProgress;

   private readonly int increment;

   private readonly string? title;

   /// <summary>
   /// Output lines in arrival order. Start clears them, so they hold only the latest run.
   /// </summary>
   public readonly IList<string> ProcessData = new List<string>();

   #endregion

   #region Constructors

   public ConsoleProcess(ProcessStartInfo startInfo)
   {
      this.startInfo = startInfo;
      this.worker = null;
      this.percentProgress = 0;
      this.title = null;
      this.increment = 0;
   }

   /// <summary>
   /// Runs without progress reporting. Arguments and working directory may be null.
   /// </summary>
   public ConsoleProcess(string fileName, string? arguments, string? workingDirectory)
   : this(new ProcessStartInfo { FileName = fileName, Arguments = arguments, WorkingDirectory = workingDirectory })
   {
   }

   public ConsoleProcess(ProcessStartInfo startInfo, BackgroundWorker worker)
   : this(startInfo)
   {
      this.worker = worker;
   }

   public ConsoleProcess(ProcessStartInfo startInfo, BackgroundWorker worker, int percentProgress)
   : this(startInfo, worker)
   {
      this.percentProgress = percentProgress;
   }

   public ConsoleProcess(ProcessStartInfo startInfo, BackgroundWorker worker, int percentProgress, string title)
   : this(startInfo, worker, percentProgress)
   {
      this.title = title;
   }

   public ConsoleProcess(ProcessStartInfo startInfo, BackgroundWorker worker, int percentProgress, string title, int increment)
   : this(startInfo, worker, percentProgress, title)
   {
      this.increment = increment;
   }

   #endregion

   //
   // PUBLIC METHODS
   //

   /// <summary>
   /// Starts the process and waits until ir's done.
   /// Throws exception is exit code is different to expected exit code, typically 0 meaning success.
   /// Some process may finish in a successful state but with another exit code, reported by expectedExitCode.
   /// </summary>
   public void Start(int expectedExitCode = 0)
   {
      // Redirecting output requires UseShellExecute to be false. No window keeps console tools
      // hidden.
      this.startInfo.UseShellExecute = false;
      this.startInfo.CreateNoWindow = true;
      this.startInfo.RedirectStandardOutput = true;

      this.ProcessData.Clear();

      var process = System.Diagnostics.Process.Start(this.startInfo);
      if (process == null) { throw new Exception("process not started"); }

      // The handler must be attached before BeginOutputReadLine, or early lines would have no
      // receiver.
      process.OutputDataReceived += this.processDataReceived;
      process.EnableRaisingEvents = true;
      process.BeginOutputReadLine();

      // Blocks without a timeout. The parameterless overload also waits until redirected output
      // has been delivered, so ProcessData is complete afterwards.
      process.WaitForExit();

      var exitCode = process.ExitCode;

      // Some tools report success with a code other than 0, so the caller states which code counts
      // as success.
      if (exitCode == expectedExitCode) { return; }

      throw new Exception($"process exit code: {exitCode} - {this.ErrorOutput()}"); // be sure not to log this when any security or encrypted data was given in arguments
   }

   /// <summary>
   /// Fails if process throws exit code unequal 0 or reports errors in its console output.
   /// Suitable for tools giving an error text on the console which can be catched.
   /// </summary>
   public void AssureExecutedSuccessfully()
   {
      // Start already throws on an unexpected exit code. This adds a check of the output text.
      this.Start();

      string? errorOutput = this.ErrorOutput();

      if (string.IsNullOrEmpty(errorOutput)) { return; } // this will only work for tools writing ' error ' to console output, else they will fail silently

      string message = $"error while executing {this.startInfo.FileName} in {this.startInfo.WorkingDirectory}: {errorOutput}";
      throw new Exception(message);  // be sure not to log this when any security or encrypted data was given in arguments
   }

   /// <summary>
   /// Console output of the process until Process.Start() is invoked. Be sure output has been read.
   /// </summary>
   /// <returns>Will return null if there are no output lines.</returns>
   public string? Output()
   {
      // Returns null, not an empty string, when the run produced no lines.
      if (!this.ProcessData.Any()) { return null; }

      StringBuilder builder = new StringBuilder();
      foreach (var line in this.ProcessData)
      {
         builder.AppendLine(line);
      }

      return builder.ToString();
   }

   public string? ErrorOutput()
   {
      if (!this.ProcessData.Any()) { return null; }

      // Only lines containing "error" between two spaces count, matched case-sensitively.
      return this.ProcessData.Where(x => x.Contains(" error ")).ToSeparatedString(Environment.NewLine);
   }

   public string? OutputLastLines(int n)
   {
      if (!this.ProcessData.Any()) { return null; }

      StringBuilder builder = new StringBuilder();
      // If n exceeds the count, reading starts at 0. For example, 10 lines and n = 3 read indices
      // 7 to 9. Blank lines are skipped, so fewer than n lines may come back.
      var firstIndex = Math.Max(0, this.ProcessData.Count - n);
      for (int i = firstIndex; i < this.ProcessData.Count; i++)
      {
         var data = this.ProcessData[i];
         if (string.IsNullOrWhiteSpace(data)) { continue; }
         builder.AppendLine(data);
      }

      return builder.ToString();
   }

   private void processDataReceived(object sender, DataReceivedEventArgs e)
   {
      var data = e.Data;
      // With a title, the title appears on its own line above the tool output.
      var detailStatus = string.IsNullOrWhiteSpace(this.title) ? this.startInfo.FileName + ": " + data : $"{this.title}{Environment.NewLine}{this.startInfo.FileName}: {data}";

      this.percentProgress += this.increment;
      // worker is null unless a progress constructor was used, so nothing is reported then.
      this.worker?.ReportProgress(this.percentProgress, detailStatus);

      this.ProcessData.Add(data ?? ""); // must not be null to allow joining all the output lines
   }
}
