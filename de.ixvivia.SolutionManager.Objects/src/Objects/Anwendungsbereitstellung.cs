/*
 * Builds and installs application packages for a deployment record. Creation works in the
 * project's git working copy. It merges the dev branch into the target branch and pushes, then
 * publishes or builds into a temp folder, zips the output, cuts the zip into chunk files and
 * stores each chunk as a Dokument composition. Installation reverses this on the server: it copies
 * the stored chunks out, joins them into a zip and extracts it, then stops the web application
 * pool or Windows service, replaces the application folder and restarts it. Both flows share the
 * backgroundWorker, step and maxSteps fields, and each reporting helper advances step to give a
 * percentage of maxSteps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.SolutionManager.Objects.Helper;
using de.ixvivia.SolutionManager.Objects.Names;
using Humanizer;
using Attributes = de.ixvivia.SolutionManager.Objects.Names.Attributes;
using File = System.IO.File;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    /// <summary>
    /// One record per deployment of a solution's application to a server; the package parts,
    /// timestamps and names it uses come from the base class.
    /// </summary>
    public class Anwendungsbereitstellung : AnwendungsbereitstellungBase, IAnwendungsbereitstellung
    {
        /// <summary>
        /// Installs every package that was created but not yet installed for this machine's server.
        /// Because worker is null, every progress report is skipped, so step and maxSteps are never
        /// set on this path.
        /// </summary>
        public static void Aktualisieren()
        {
            var server = Server.GetCurrentServer();
            // The server is resolved from the current machine name; without a matching Server
            // record nothing can be selected, so the call fails rather than doing nothing.
            if (server is null)
            {
                throw new Exception("no server found for \"" + Environment.MachineName + "\"");
            }
            // Only rows for this server with AnwendungspaketErstelltAm set and
            // AnwendungspaketInstalliertAm null are loaded, which is exactly the state
            // anwendungspaketSpeichern leaves behind.
            var anwendungsbereitstellungen = ObjectsUsingSql<Anwendungsbereitstellung> (
$@"select
    {GetColumnNamesAsString("x")}
from
    {DatabaseTables.Anwendungsbereitstellung} x
where
    x.{Attributes.Anwendungsbereitstellung.Server}={server.Id}
    and x.{Attributes.Anwendungsbereitstellung.AnwendungspaketErstelltAm} is not null
    and x.{Attributes.Anwendungsbereitstellung.AnwendungspaketInstalliertAm} is null");
            // A null or empty result is not an error; it only logs at debug level.
            if(anwendungsbereitstellungen is null || !anwendungsbereitstellungen.Any())
            {
                Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()}: keine wartenden Anwendungsbereitstellungen für \"{server}\" gefunden");
                return;
            }
            foreach (var anwendungsbereitstellung in anwendungsbereitstellungen)
            {
                // Deployments install one after another; an exception ends the loop. A deployment
                // whose files were not replaced keeps AnwendungspaketInstalliertAm null and is
                // selected again on the next call.
                anwendungsbereitstellung.anwendungspaketInstallieren(null);
            }
        }

        public override void InitializeNewObject()
        {
            base.InitializeNewObject();
            // New records default the dev branch to "Dev", the branch anwendungspaketErstellen
            // merges into GitZweig.
            GitDevZweig = "Dev";
        }

        public override string AnwendungspaketErstellen(IObjectAdministration admin)
        {
            // Create reports from 16 to 20 steps. Six git steps and nine package steps always
            // report, plus the final switch back to dev. Each existing bin or obj folder adds one
            // more, up to four in total, so 20 covers the case where all exist. step restarts at 1
            // so a second run on the same instance reports from the beginning.
            maxSteps = 20;
            step = 1;
            // Progress reporting depends on the worker that Await passes in; this method always
            // returns null.
            admin.Await(anwendungspaketErstellen);
            return null;
        }

        public override string AnwendungspaketInstallieren(IObjectAdministration admin)
        {
            // Install reports exactly 11 steps. These are: temp folder, copy, merge, delete
            // folder, temp folder, unpack, delete zip, stop, replace, start and delete folder.
            // With step starting at 1 they report 1/11 up to 11/11.
            maxSteps = 11;
            step = 1;
            admin.Await(anwendungspaketInstallieren);
            return null;
        }

        /// <summary>
        /// Any Anwendungstyp other than the two constants gives false for both, and stop, start and
        /// publish throw for such a type.
        /// </summary>
        public override bool? GetIstWindowsService() => Equals(Anwendungstyp, AnwendungstypBase.WindowsService);
        public override bool? GetIstWebAnwendung() => Equals(Anwendungstyp, AnwendungstypBase.WebAnwendung);

        /// <summary>
        /// Returns null unless both the solution directory and Projektordner are non-blank. For
        /// example, "C:\src\App" with "Web" gives "C:\src\App\Web". Git, build and bin/obj cleanup
        /// all run in this folder.
        /// </summary>
        public override string GetProjektpfad()
        {
            if (string.IsNullOrWhiteSpace(Lösung?.Verzeichnis))
            {
                return null;
            }
            if (string.IsNullOrWhiteSpace(Projektordner))
            {
                return null;
            }
            return Path.Combine(Lösung.Verzeichnis, Projektordner);
        }

        /// <summary>
        /// The change handlers keep Anzeige in step with the fields it is built from.
        /// </summary>
        public void OrganisationChanged(Object previousValue, Object newValue)
        {
            updateAnzeige();
        }

        public void ServerChanged(Object previousValue, Object newValue)
        {
            // The organisation is filled in first so that the rebuilt Anzeige already shows it.
            updateOrganisationFromServer();
            updateAnzeige();
        }

        public void AnwendungstypChanged(Object previousValue, Object newValue)
        {
            updateAnzeige();
        }

        public void GitZweigChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        public override IList<Organisation> GetErlaubteOrganisationen()
        {
            return Organisation.AllObjects();
        }

        public override IList<Server> GetErlaubteServer()
        {
            // Server choices are limited to the currently selected organisation.
            return Server.AllObjects(Organisation);
        }

        private void updateOrganisationFromServer()
        {
            // An organisation the user already chose is never overwritten by the server's; a null
            // Server leaves it null.
            if (Organisation is not null)
            {
                return;
            }
            Organisation = Server?.Organisation;
        }

        private void updateAnzeige()
        {
            // The text has the form "<type> (<branch>) auf <server> (<organisation>)", each part
            // rendered through its own ToString.
            Anzeige = $"{Anwendungstyp} ({GitZweig}) auf {Server} ({Organisation})";
        }

        /// <summary>
        /// Runs on the given worker, or with no progress reports when called from Aktualisieren.
        /// The order matters: chunks are joined before their folder is deleted, and the zip is
        /// extracted before it is removed. The application is stopped before its folder is replaced
        /// and started only afterwards.
        /// </summary>
        private void anwendungspaketInstallieren(BackgroundWorker worker)
        {
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");

            // Stored in the field so every helper below can report progress and hand it to
            // Shell.ExecuteCommand.
            this.backgroundWorker = worker;

            var tempFolderPath = createTempFolder();
            copyAnwendungspaketteile(tempFolderPath);
            var zipFilePath = PathExtension.GetTempFileName(".zip");
            // Returning here happens before the application is touched, so the record stays
            // uninstalled and Aktualisieren will try it again.
            if (string.IsNullOrEmpty(zipFilePath))
            {
                Log.Error("zipFilePath is empty");
                return;
            }
            mergeChunksIntoFile(
                targetFolderPath: tempFolderPath,
                targetFilePath: zipFilePath);
            deleteFolder(tempFolderPath);

            var tempZipFilesFolderPath = createTempFolder();
            unpackZipFile(
                zipFilePath: zipFilePath,
                targetFolderPath: tempZipFilesFolderPath);
            deleteFile(zipFilePath);

            stopApplication();
            // Pauses two seconds after stopping and two seconds after copying, before the
            // application is started again.
            Thread.Sleep(2000);
            anwendungsdateienErsetzen(tempZipFilesFolderPath);
            Thread.Sleep(2000);
            startApplication();

            deleteFolder(tempZipFilesFolderPath);

            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} done.");
            Log.Information($"Anwendung \"{Anzeige}\" der Lösung \"{Lösung}\" installiert");
        }

        private void unpackZipFile(string zipFilePath, string targetFolderPath)
        {
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            // Reports the current step as a percentage of maxSteps, labelled with the humanized
            // method name, then increments step.
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), MethodBase.GetCurrentMethod()?.Name.Humanize());
            // Extracts into the freshly created GUID folder, so the target starts out empty.
            System.IO.Compression.ZipFile.ExtractToDirectory(zipFilePath, targetFolderPath);
        }

        /// <summary>
        /// Replaces the whole application folder rather than merging into it. For PfadDerAnwendung
        /// "D:\apps\Web", the commands run rd and md on "Web" inside "D:\apps". xcopy /s then runs
        /// inside the new empty folder with no destination, so the extracted tree including
        /// subfolders lands there.
        /// </summary>
        private void anwendungsdateienErsetzen(string sourceFolderPath)
        {
            if (string.IsNullOrWhiteSpace(PfadDerAnwendung))
            {
                throw new Exception("Pfad der Anwendung ist leer");
            }
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), MethodBase.GetCurrentMethod()?.Name.Humanize());
            var pathToWorkDir = Path.GetDirectoryName(PfadDerAnwendung);
            var folderName = Path.GetFileName(PfadDerAnwendung);
            Shell.ExecuteCommand(
                worker: backgroundWorker,
                pathToWorkDir: pathToWorkDir,
                command: $"rd /s /q {quote(folderName)}");
            Shell.ExecuteCommand(
                worker: backgroundWorker,
                pathToWorkDir: pathToWorkDir,
                command: $"md {quote(folderName)}");
            Shell.ExecuteCommand(
                worker: backgroundWorker,
                pathToWorkDir: PfadDerAnwendung,
                command: $"xcopy /s \"{sourceFolderPath}\\*.*\"");
            // This is the only place a deployment is marked installed; a failure in any earlier
            // step leaves the timestamp unset.
            AnwendungspaketInstalliertAm = DateTime.Now;
            WriteToDatabase();
        }

        private void stopApplication()
        {
            // The type check picks the stop mechanism; an unsupported type throws here, before any
            // application file is removed.
            if (Equals(Anwendungstyp, AnwendungstypBase.WebAnwendung))
            {
                stopApplicationPool();
                return;
            }
            if (Equals(Anwendungstyp, AnwendungstypBase.WindowsService))
            {
                stopWindowsService();
                return;
            }
            throw new Exception($"Der Anwendungstyp \"{Anwendungstyp}\" wird nicht unterstützt.");
        }

        private void startApplication()
        {
            if (Equals(Anwendungstyp, AnwendungstypBase.WebAnwendung))
            {
                startApplicationPool();
                return;
            }
            // Mirrors stopApplication. Unsupported types were already rejected there, so this
            // throw is only reached if Anwendungstyp changed in between.
            if (Equals(Anwendungstyp, AnwendungstypBase.WindowsService))
            {
                startWindowsService();
                return;
            }
            throw new Exception($"Der Anwendungstyp \"{Anwendungstyp}\" wird nicht unterstützt.");
        }

        private void startWindowsService()
        {
            if (string.IsNullOrWhiteSpace(NameDesWindowsService))
            {
                throw new Exception("Names des Windows-Service ist leer");
            }
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            // The step is counted before the status check, so an already running service still
            // uses its share of the 11 install steps.
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), MethodBase.GetCurrentMethod()?.Name.Humanize());
            // ServiceController without a machine name addresses the local machine, which is the
            // machine Aktualisieren resolved the server from.
            var service = new ServiceController();
            try
            {
                service.ServiceName = NameDesWindowsService;
                if (service.Status == ServiceControllerStatus.Running)
                {
                    Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()}: {NameDesWindowsService} already running");
                    return;
                }
                service.Start();
                // Waits up to 30 seconds for Running. A timeout surfaces as an exception and is
                // wrapped below together with the service name.
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()}: {NameDesWindowsService} started");
            }
            catch (Exception ex)
            {
                throw new Exception($"error while starting Windows service \"{NameDesWindowsService}\"", ex);
            }
        }

        private void stopWindowsService()
        {
            if (string.IsNullOrWhiteSpace(NameDesWindowsService))
            {
                throw new Exception("Names des Windows-Service ist leer");
            }
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), MethodBase.GetCurrentMethod()?.Name.Humanize());
            var service = new ServiceController();
            try
            {
                service.ServiceName = NameDesWindowsService;
                // A service that is already stopped is left alone and is not treated as an error.
                if (service.Status == ServiceControllerStatus.Stopped)
                {
                    Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()}: {NameDesWindowsService} already stopped");
                    return;
                }                
                service.Stop();
                // Waits up to 30 seconds for Stopped, so the folder is not replaced while the
                // service is still shutting down.
                service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()}: {NameDesWindowsService} stopped");
            }
            catch (Exception ex)
            {
                throw new Exception($"error while stopping Windows service \"{NameDesWindowsService}\"", ex);
            }
        }

        private void startApplicationPool()
        {
            if (string.IsNullOrWhiteSpace(NameDesAnwendungspools))
            {
                throw new Exception("Names des Anwendungspools ist leer");
            }
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), MethodBase.GetCurrentMethod()?.Name.Humanize());
            // appcmd is called by its fixed system path, so the IIS command-line tool must exist
            // at that location. The pool name goes through quote, which rejects characters that
            // could break the command line.
            var command = @$"C:\Windows\System32\inetsrv\appcmd start apppool /apppool.name:{quote(NameDesAnwendungspools)}";
            Shell.ExecuteCommand(
                worker: backgroundWorker,
                pathToWorkDir: PfadDerAnwendung,
                command: command);
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()}: {NameDesAnwendungspools} started");
        }

        private void stopApplicationPool()
        {
            if (string.IsNullOrWhiteSpace(NameDesAnwendungspools))
            {
                throw new Exception("Names des Anwendungspools ist leer");
            }
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), MethodBase.GetCurrentMethod()?.Name.Humanize());
            // Stopping the pool runs before the application folder is removed, so the working
            // directory still exists at this point.
            var command = @$"C:\Windows\System32\inetsrv\appcmd stop apppool /apppool.name:{quote(NameDesAnwendungspools)}";
            Shell.ExecuteCommand(
                worker: backgroundWorker,
                pathToWorkDir: PfadDerAnwendung,
                command: command);
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()}: {NameDesAnwendungspools} stopped");
        }

        private void mergeChunksIntoFile(string targetFolderPath, string targetFilePath)
        {
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), MethodBase.GetCurrentMethod()?.Name.Humanize());
            // File.Create creates or truncates the target zip, and every file in the folder is
            // appended to it in turn.
            using var writeStream = File.Create(targetFilePath);
            // Chunks are concatenated in their name order; the zero-padded suffixes ".000",
            // ".001" written by cutFileIntoChunks sort correctly by name.
            foreach (var chunkFilePath in Directory.GetFiles(targetFolderPath).OrderBy(x => x, StringComparer.Ordinal))
            {
                using var chunkReadStream = File.OpenRead(chunkFilePath);
                chunkReadStream.CopyTo(writeStream);
            }
        }

        /// <summary>
        /// Copies each stored part's file into the temp folder under its name plus extension. Parts
        /// without a Datei are skipped, and a null part list copies nothing.
        /// </summary>
        private void copyAnwendungspaketteile(string targetFolderPath)
        {
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            if (Anwendungspaketteile is null)
            {
                return;
            }
            foreach (var anwendungspaketteil in Anwendungspaketteile)
            {
                var datei = anwendungspaketteil.Datei;
                if (datei is null)
                {
                    continue;
                }
                var fileName = datei.Name + datei.Extension;
                var reportString = action + ": " + fileName;
                // The per-file reports use step without incrementing it, so the percentage stays
                // fixed while the label shows each file name.
                backgroundWorker?.ReportProgress((step).PercentageFrom(maxSteps), reportString);
                datei.GetLocalCopy(targetFolderPath, fileName);
            }
        }

        /// <summary>
        /// Git work runs before the try, so a failing switch, pull, merge or push ends the run
        /// without the finally cleanup. The target branch is pulled, dev is merged into it and the
        /// result is pushed before building.
        /// </summary>
        private void anwendungspaketErstellen(BackgroundWorker worker)
        {
            backgroundWorker = worker;
            gitSwitch(GitDevZweig);
            gitPull();
            gitSwitch(GitZweig);
            gitPull();
            gitMerge(GitDevZweig);
            gitPush();

            // bin and obj are removed so the build starts without output from earlier builds.
            deleteSubFolder("bin");
            deleteSubFolder("obj");

            try
            {
                var folderPath = createTempFolder();
                publish(folderPath);
                var filePath = createZipFile(folderPath);
                deleteFolder(folderPath);
                var temporaryFolderPath = createTempFolder();
                cutFileIntoChunks(
                    sourceFilePath: filePath,
                    targetFolderPath: temporaryFolderPath);
                deleteFile(filePath);
                anwendungspaketSpeichern(temporaryFolderPath);
                deleteFolder(temporaryFolderPath);
            }
            finally
            {
                // Whether the build succeeds or fails, the working copy is returned to the dev
                // branch and cleaned again.
                gitSwitch(GitDevZweig);
                deleteSubFolder("bin");
                deleteSubFolder("obj");
            }
        }

        /// <summary>
        /// zerteilt eine Datei in Stücke mit der angegebenen Größe 
        /// </summary>
        private void cutFileIntoChunks(string sourceFilePath, string targetFolderPath, int chunkSize = 1048576)
        {
            // Chunks are named after the zip without its extension, with a three-digit counter.
            // With the 1 MiB default, a 2.5 MiB zip gives ".000" and ".001" of 1 MiB each and
            // ".002" of 0.5 MiB. An empty zip produces no chunks because Position already equals
            // Length.
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            {
                var fileName = Path.GetFileNameWithoutExtension(sourceFilePath);
                var buffer = new byte[1048576];
                using (Stream readStream = File.OpenRead(sourceFilePath))
                {
                    var count = 0;
                    while (readStream.Position < readStream.Length)
                    {
                        using (Stream writerStream = File.Create(Path.Combine(targetFolderPath, $"{fileName}.{count:000}")))
                        {
                            var remain = chunkSize;
                            int read;
                            // Each read asks for at most the smaller of the bytes left in this
                            // chunk and the 1 MiB buffer. The loop ends when the chunk is full or
                            // the stream returns 0.
                            while (remain > 0 && (read = readStream.Read(buffer, 0, Math.Min(remain, 1048576))) > 0)
                            {
                                writerStream.Write(buffer, 0, read);
                                remain -= read;
                            }
                            // The counter advances after each chunk file is written, so the next
                            // chunk gets the next suffix.
                            count++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("failed to " + action, ex);
            }
        }

        private void deleteFile(string filePath)
        {
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            {
                // Deletes through the shell's del, run inside the file's parent folder with only
                // the file name.
                var parentFolderPath = Path.GetDirectoryName(filePath);
                var fileName = Path.GetFileName(filePath);
                Shell.ExecuteCommand(
                    worker: backgroundWorker,
                    pathToWorkDir: parentFolderPath,
                    command: "del " + fileName);
            }
            catch (Exception ex)
            {
                throw new Exception($"failed to {action} \"{filePath}\"", ex);
            }
        }

        private void deleteFolder(string folderPath)
        {
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            {
                // rd /s /q removes the folder and everything in it without prompting, run from the
                // parent folder.
                var parentFolderPath = Path.GetDirectoryName(folderPath);
                var folderName = Path.GetFileName(folderPath);
                Shell.ExecuteCommand(
                    worker: backgroundWorker,
                    pathToWorkDir: parentFolderPath,
                    command: "rd /s /q " + folderName);
            }
            catch (Exception ex)
            {
                throw new Exception($"failed to {action} \"{folderPath}\"", ex);
            }
        }

        private void anwendungspaketSpeichern(string folderPath)
        {
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            {
                // Existing parts are discarded first: each part's Datei is set to null and saved,
                // and then the part is deleted from the database.
                if (Anwendungspaketteile is not null)
                {
                    foreach (var anwendungspaketteil in Anwendungspaketteile)
                    {
                        anwendungspaketteil.Datei = null;
                        anwendungspaketteil.WriteToDatabase();
                        anwendungspaketteil.DeleteInDatabase();
                    }
                }
                var filePaths = Directory.GetFiles(folderPath);
                foreach (var filePath in filePaths)
                {
                    var fileName = Path.GetFileName(filePath);
                    var reportString = action + ": " + fileName;
                    backgroundWorker?.ReportProgress((step).PercentageFrom(maxSteps), reportString);        
                    // Each chunk becomes a new Dokument composed under this deployment through the
                    // Anwendungsbereitstellung attribute. Its file name is the Bezeichnung and its
                    // content is loaded from the chunk path.
                    var anwendungspaketteil = NewComposition<Dokument>(Attributes.Dokument.Anwendungsbereitstellung);
                    anwendungspaketteil.Bezeichnung = fileName;
                    anwendungspaketteil.v_Datei.ValueAsFilePath = filePath;
                    anwendungspaketteil.WriteToDatabase();
                }
                // Setting the creation time and clearing the install time puts the record in the
                // state Aktualisieren selects.
                AnwendungspaketErstelltAm = DateTime.Now;
                AnwendungspaketInstalliertAm = null;
                WriteToDatabase();
            }
            catch (Exception ex)
            {
                throw new Exception($"failed to {action} from \"{folderPath}\"", ex);
            }
        }

        private string createZipFile(string folderPath)
        {
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            {
                // The zip goes to a new temp file path; an empty path throws, and the error is
                // wrapped with the source folder.
                var targetFilepath = PathExtension.GetTempFileName(".zip");
                if (string.IsNullOrEmpty(targetFilepath))
                {
                    throw new Exception("targetFilepath is empty");
                }
                System.IO.Compression.ZipFile.CreateFromDirectory(folderPath, targetFilepath);
                return targetFilepath;
            }
            catch (Exception ex)
            {
                throw new Exception($"failed to {action} from \"{folderPath}\"", ex);
            }
        }

        private void publish(string targetFolder)
        {
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            { 
                string command;
                // Web applications are published with the folder publish profile; Windows services
                // are only built. Both write into the given temp folder and run in Projektpfad.
                if (Equals(Anwendungstyp, AnwendungstypBase.WebAnwendung))
                {
                    command = "dotnet publish -p:PublishProfile=Properties\\PublishProfiles\\FolderProfile.pubxml -o:" + targetFolder;
                }
                else if (Equals(Anwendungstyp, AnwendungstypBase.WindowsService))
                {
                    command = "dotnet build -o:" + targetFolder;
                }
                else
                {
                    throw new Exception($"Der Anwendungstyp \"{Anwendungstyp}\" wird nicht unterstützt.");
                }
                Shell.ExecuteCommand(backgroundWorker, Projektpfad, command);
            }
            catch (Exception ex)
            {
                throw new Exception("failed to " + action , ex);
            }
        }

        private string createTempFolder()
        {
            Log.Debug($"{MethodBase.GetCurrentMethod()?.Fullname()} for {ToFullString()} started...");
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            {
                // A GUID in "N" format, 32 hex digits, under the system temp path gives each call
                // its own folder.
                var temporaryFolderPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(temporaryFolderPath);
                return temporaryFolderPath;
            }
            catch (Exception ex)
            {
                throw new Exception("failed to " + action, ex);
            }
        }

        private void deleteSubFolder(string folderName)
        {
            if (string.IsNullOrEmpty(Projektpfad))
            {
                throw new Exception("Projektpfad empty");
            }
            if (string.IsNullOrEmpty(folderName))
            {
                throw new Exception("folder name empty");
            }
            // A missing folder returns before progress is reported. That is why create's step
            // count varies between 16 and 20.
            if (!Directory.Exists(Path.Combine(Projektpfad, folderName)))
            {
                return;
            }
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            {
                Shell.ExecuteCommand(
                    worker: backgroundWorker,
                    pathToWorkDir: Projektpfad,
                    command: @"rd /s /q " + folderName);                
                return;
            }
            catch (Exception ex)
            {
                throw new Exception($"failed to {action} \"{folderName}\"", ex);
            }
        }

        private void gitPush()
        {
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            { 
                // Pushes the branch that is current at this point, which in the create flow is
                // GitZweig after the merge.
                Shell.ExecuteCommand(
                    worker: backgroundWorker,
                    pathToWorkDir: Projektpfad,
                    command: @"git push");                
                return;
            }
            catch (Exception ex)
            {
                throw new Exception("failed to " + action, ex);
            }
        }

        private void gitMerge(string sourceBranch)
        {
            if (string.IsNullOrEmpty(sourceBranch))
            {
                throw new Exception("source branch name empty");
            }
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            {
                // Merges the named branch into the current branch; a merge conflict surfaces as a
                // wrapped exception.
                Shell.ExecuteCommand(
                    worker: backgroundWorker,
                    pathToWorkDir: Projektpfad,
                    command: $"git merge {quote(sourceBranch)}");                
                return;
            }
            catch (Exception ex)
            {
                throw new Exception("failed to " + action, ex);
            }
        }

        private void gitPull()
        {
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            {
                Shell.ExecuteCommand(
                    worker: backgroundWorker,
                    pathToWorkDir: Projektpfad,
                    command: "git pull");                
                return;
            }
            catch (Exception ex)
            {
                throw new Exception("failed to " + action, ex);
            }
        }

        private void gitSwitch(string branch)
        { 
            if (string.IsNullOrEmpty(branch))
            {
                throw new Exception("branch name empty");
            }
            var action = MethodBase.GetCurrentMethod()?.Name.Humanize();
            backgroundWorker?.ReportProgress((step++).PercentageFrom(maxSteps), action);
            try
            {
                Shell.ExecuteCommand(
                    worker:backgroundWorker,
                    pathToWorkDir: Projektpfad, 
                    command: $"git switch {quote(branch)}");                
                return;
            }
            catch (Exception ex)
            {
                // The message points to the usual causes: git not installed, or uncommitted
                // changes blocking the switch.
                throw new Exception($"failed to {action} - git (https://git-scm.com/downloads) installed? uncommitted changes?", ex);
            }
        }

        /// <summary>
        /// Wraps a value in double quotes for the cmd line. Values containing a double quote, a
        /// percent sign, CR, LF or NUL throw instead. For example, Dev becomes "Dev".
        /// </summary>
        private static string quote(string value)
        {
            if (value.IndexOfAny(new[] { '"', '%', '\r', '\n', '\0' }) >= 0)
            {
                throw new Exception($"unzulässiges Zeichen in \"{value}\"");
            }
            return $"\"{value}\"";
        }

        /// <summary>
        /// Set at the start of each flow; while it is null, every progress report is skipped.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// step and maxSteps are reset by AnwendungspaketErstellen and AnwendungspaketInstallieren,
        /// and every reporting helper reads and advances them.
        /// </summary>
        private int step;
        private int maxSteps;
    }
}
