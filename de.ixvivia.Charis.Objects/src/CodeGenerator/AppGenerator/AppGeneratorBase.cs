/*
 * Runs a fixed generation sequence for one application project and gives subclasses hooks to fill
 * in. Generate sets the file encoding, makes sure the project folder exists, collects generated
 * text and then migrates existing contents, in that order. Each base hook only reports its own
 * step, so the real work comes from overrides. Progress goes both to the BackgroundWorker and to
 * the trace log. Shell commands run through cmd.exe with UTF-8 output and either return a failure
 * message or throw it.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Humanizer;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using Process = System.Diagnostics.Process;
using Application = de.ixvivia.Charis.Objects.Objects.Application;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.CodeGenerator.AppGenerator;

/// <summary>
/// Step is passed unchanged as the percentage of every ReportProgress call. IncrementProgress
/// instead counts ProgressCount up against MaxProgressCount, which a subclass has to set before
/// calling it.
/// </summary>
public abstract class AppGeneratorBase(int step, BackgroundWorker worker, Application application) : ProjectGeneratorBase {
    protected int MaxProgressCount;
    protected int ProgressCount;
    protected int Step = step;
    protected readonly BackgroundWorker Worker = worker;
    protected readonly Application Application = application;

    /// <summary>
    /// Only the result of GenerateContents ends up in the returned text. The base version returns
    /// null, which AppendLine turns into a bare line break.
    /// </summary>
    public string Generate() {
        var stringBuilder = new StringBuilder();
		
        SetDefaultFileEncoding();

        AssureProjectStructure();

        stringBuilder.AppendLine(GenerateContents());
				
        MigrateExistingContents();
			
        return stringBuilder.ToString();
    }

    public bool ReGenerateAll { get; set; }

    protected string MessagePrefix => Application.GetGeneratorMessagePrefix();
    /// <summary>
    /// Throws as soon as it is read if no solution folder is configured, instead of yielding null.
    /// </summary>
    protected string SolutionFolderPath => SourceCodeSettings.SolutionFolder ?? throw new Exception("solution folder not specified");
    protected virtual string ProjectFolderPath => Application.GetProjectFolderPath();

    protected virtual void MigrateExistingContents() {
        ReportProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());
    }

    protected virtual string GenerateContents() {
        // GetCurrentMethod names the method this line sits in, so the message reads "Generate
        // contents" even when a subclass reaches it through base.
        ReportProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());
			
        return null;
    }

    protected virtual void AssureProjectStructure() {
        ReportProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());
			
        // An existing project folder counts as a complete structure, so CreateProjectStructure
        // runs only when the folder is missing.
        if (ProjectStructureExists()) {
            return;
        }

        CreateProjectStructure();
    }

    protected virtual void CreateProjectStructure() {
        ReportProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());
    }

    protected virtual bool ProjectStructureExists() {
        return Directory.Exists(ProjectFolderPath);
    }

    protected virtual void SetDefaultFileEncoding() {
        ReportProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

        // The true argument makes this encoding write a UTF-8 byte order mark.
        DefaultFileEncoding = new UTF8Encoding(true);
    }

    protected void ReportProgress(string message) {
        var msg = $"{MessagePrefix} - {message}";
				
        Worker.ReportProgress(Step, msg);
        Tracing.Log.Information(msg);
    }

    protected void IncrementProgress(string message = null) {
        // The post-increment reports the old count, so the first call reports 0 out of
        // MaxProgressCount. A null message shows as "...".
        Worker.ReportProgress(ProgressCount++.PercentageFrom(MaxProgressCount), $"generating {Application.Type} - {message ?? "..."}");
    }

    /// <summary>
    /// Returns null when the exit code equals expectedExitCode and a failure message otherwise.
    /// ShellExecute below follows the same steps but throws that message.
    /// </summary>
    protected string TryShellExecute(string workingDirectory, string command, string arguments, int expectedExitCode = 0) {
        using var process = shellExecuteCore(workingDirectory, command, arguments);
        
        if (process == null) {
            throw new Exception("failed to start process");
        }

        // Standard error is drained in the background while standard output is read to its end, so
        // a child writing a lot to one pipe cannot stall waiting for the other to be read.
        var stdErrTask = process.StandardError.ReadToEndAsync();
        var stdOut = process.StandardOutput.ReadToEnd();
        var stdErr = stdErrTask.Result;
			
        process.WaitForExit();

        if (process.ExitCode == expectedExitCode) {
            if (!string.IsNullOrWhiteSpace(stdOut)) {
                Tracing.Log.Debug(stdOut);
            }

            return null;
        }

        // Standard output is attached when it has any text, and standard error is used only when
        // standard output is blank.
        var failMessage = $"command \"{command} {arguments}\" failed with exit code {process.ExitCode}";
			
        if (!string.IsNullOrWhiteSpace(stdOut)) {
            var msg = failMessage + ": " + stdOut;
					
            Tracing.Log.Error(msg);
					
            return msg;
        }

        if (!string.IsNullOrWhiteSpace(stdErr)) {
            var msg = failMessage + ": " + stdErr;
					
            Tracing.Log.Error(msg);
					
            return msg;
        }
			
        return failMessage;
    }

    protected void ShellExecute(string workingDirectory, string command, string arguments, int expectedExitCode = 0) {
        using var process = shellExecuteCore(workingDirectory, command, arguments);

        if (process == null) {
            throw new Exception("failed to start process");
        }

        var stdErrTask = process.StandardError.ReadToEndAsync();
        var stdOut = process.StandardOutput.ReadToEnd();
        var stdErr = stdErrTask.Result;
			
        process.WaitForExit();

        if (process.ExitCode == expectedExitCode) {
            if (!string.IsNullOrWhiteSpace(stdOut)) {
                Tracing.Log.Debug(stdOut);
            }

            return;
        }

        var failMessage = $"command \"{command} {arguments}\" failed with exit code {process.ExitCode}";
			
        if (!string.IsNullOrWhiteSpace(stdOut)) {
            var msg = failMessage + ": " + stdOut;
					
            Tracing.Log.Error(msg);
					
            throw new Exception(msg);
        }

        if (!string.IsNullOrWhiteSpace(stdErr)) {
            var msg = failMessage + ": " + stdErr;
					
            Tracing.Log.Error(msg);
					
            throw new Exception(msg);
        }
			
        throw new Exception(failMessage);
    }

    private static Process shellExecuteCore(string workingDirectory, string command, string arguments) {
        var encoding = Encoding.UTF8;

        // chcp 65001 switches the console code page to UTF-8 so the output matches the UTF-8
        // decoding set below. Command and arguments are joined with one space and run by cmd /c,
        // which ends when they finish.
        var psi = new ProcessStartInfo {
                WindowStyle                 =   ProcessWindowStyle.Hidden,
                FileName                    =   "cmd.exe",
                Arguments                   =   "/c chcp 65001 > nul & " + command + " " + arguments,
                WorkingDirectory            =   workingDirectory,
                RedirectStandardInput       =   true,
                RedirectStandardOutput      =   true,
                RedirectStandardError       =   true,
                StandardInputEncoding       =   encoding,
                StandardOutputEncoding      =   encoding,
                StandardErrorEncoding       =   encoding
        };

        return Process.Start(psi);
    }
}
