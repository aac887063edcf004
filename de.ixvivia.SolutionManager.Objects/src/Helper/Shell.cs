/*
 * Runs one command line through cmd.exe in a given working directory, with optional elevation. Its
 * output goes to the debug log on success, or becomes the exception message on failure.
 */
using System;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using System.ComponentModel;
using System.Diagnostics;

namespace de.ixvivia.SolutionManager.Objects.Helper
{
    public static class Shell
    {
        public static void ExecuteCommand(BackgroundWorker worker, string pathToWorkDir, string command, bool elevated = false)
        {
            // /C makes cmd run the command and exit. The command text is inserted unchanged, so
            // cmd's own parsing of quotes, & and | applies.
            var startInfo = new ProcessStartInfo
            {
                WorkingDirectory = pathToWorkDir,
                FileName = "cmd.exe",
                Arguments = $"/C {command}"
            };
            if (elevated)
            {
                // The runas verb asks Windows to start the process with administrator rights.
                startInfo.Verb = "runas";
            }

            var p = new ConsoleProcess(startInfo, worker);
            try
            {
                p.Start(0);
                Log.Debug($"{p.Output()}");
            }
            catch (Exception ex)
            {
                // Any failure becomes a new Exception whose message is the output collected so
                // far, with the original kept as InnerException.
                throw new Exception(p.Output(), ex);
            }
        }
    }
}
