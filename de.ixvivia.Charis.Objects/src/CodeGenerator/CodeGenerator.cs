/*
 * Generates source code, name files, migration task files, database files and application and
 * service projects from the model held in the user database. Generate optionally validates the
 * model first. It then queues worker methods according to the boolean options and runs them
 * through the administration's Await. After that it runs updateProjectFiles, and finally returns
 * the collected messages or throws the last recorded exception. The workers share the step
 * counters, the message list and currentException. They also share the static cutoff taken at the
 * start of Generate, which touchedEntities reads when only changed entities are regenerated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.CodeGenerator.AppGenerator;
using de.ixvivia.Charis.Objects.Objects;
using File = System.IO.File;
using de.ixvivia.Charis.Tools;
using Humanizer;

namespace de.ixvivia.Charis.Objects.CodeGenerator
{
    /// <summary>
    /// Generate clears messages and currentException at its start, so one instance can run several
    /// generations in a row with the same option values.
    /// </summary>
    public class CodeGenerator
    {
        /// <summary>
        /// Used only for its Await calls, which run the queued worker methods and hand each one a
        /// BackgroundWorker for progress reports.
        /// </summary>
        private IObjectAdministration administration;
        /// <summary>
        /// The denominator for progress reports. generateServices, generateMigrationTaskFiles and
        /// generateNameFiles reset it to getAllObjectsCount(), and the other workers read whatever
        /// value was set last.
        /// </summary>
        private int maxGenerateSteps;
        /// <summary>
        /// The step counter paired with maxGenerateSteps. Entity and task loops increment it, and
        /// VersionHelper, ServiceGenerator and ApplicationGenerator receive it and return the
        /// advanced value.
        /// </summary>
        private int currentGenerateStep;
        /// <summary>
        /// Database file progress uses its own scale, so it does not disturb the shared step
        /// counter. It is 3 steps when the user database is SQLite and 4 when it must be exported
        /// and converted.
        /// </summary>
        private int maxGenerateSqliteFile;
        private int currentGenerateSqliteFile;
        /// <summary>
        /// Fixed at 4 by generateSqlServerFile before it is passed to SqlServerExporter along with
        /// currentGenerateSqlServerFile.
        /// </summary>
        private int maxGenerateSqlServerFile;
        private int currentGenerateSqlServerFile;
        /// <summary>
        /// Holds the last failure seen by any worker or entity. A later failure overwrites an
        /// earlier one, and Generate throws it only after all workers and updateProjectFiles have
        /// finished.
        /// </summary>
        private Exception currentException;
        /// <summary>
        /// Static, so every instance shares it. It starts at the smallest SQL Server datetime
        /// value, and Generate sets it from LastGeneratedOn before any worker runs. touchedEntities
        /// then compares UpdatedOn columns against it.
        /// </summary>
        private static DateTime lastGeneratedOnCache = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
        /// <summary>
        /// Filled by workers and by Generate itself. Empty or whitespace entries are dropped when
        /// the result text is built.
        /// </summary>
        private readonly IList<string> messages;

        /// <summary>
        /// Every option starts as true, so a new instance does a full run until the caller switches
        /// parts off.
        /// </summary>
        public CodeGenerator(IObjectAdministration admin)
        {
            administration = admin;
            ValidateModel = true;
            AssureObjectsProjectIsPublished = true;
            ReGenerateAllEntities = true;
            IncrementVersion = true;
            UpdatePackageReferences = true;
            GenerateApplicationProjects = true;
            GenerateApplicationProjectsBlazorWebApp = true;
            GenerateApplicationProjectsWebApi = true;
            GenerateApplicationProjectsFlutterApp = true;
            GenerateServiceProjects = true;
            GenerateDatabaseFile = true;
            GenerateDatabaseBackup = true;
            messages = new List<string>();
        }

        /// <summary>
        /// When false, Generate skips assurePrerequisites entirely, which means no model
        /// validation, no publishing of the objects project and no folder preparation.
        /// </summary>
        public bool ValidateModel { get; set; }
        public bool AssureObjectsProjectIsPublished { get; set; }
        /// <summary>
        /// Controls three things: whether all entities or only touched ones get source code,
        /// whether output folders are cleared or only stale files are deleted, and the
        /// ReGenerateAll flag of the Flutter generator.
        /// </summary>
        public bool ReGenerateAllEntities { get; set; }
        /// <summary>
        /// Only controls increaseVersion. touchVersionFile runs in every updateProjectFiles call
        /// regardless.
        /// </summary>
        public bool IncrementVersion { get; set; }
        public bool UpdatePackageReferences { get; set; }
        /// <summary>
        /// Master switch for application workers. The three flags below are read only when this one
        /// is true, and it also gates the single worker queued for Windows Forms applications.
        /// </summary>
        public bool GenerateApplicationProjects { get; set; }
        public bool GenerateApplicationProjectsBlazorWebApp { get; set; }
        public bool GenerateApplicationProjectsWebApi { get; set; }
        public bool GenerateApplicationProjectsFlutterApp { get; set; }
        public bool GenerateServiceProjects { get; set; }
        /// <summary>
        /// Gates the SQLite file worker. The check is repeated inside generateSqliteFile.
        /// </summary>
        public bool GenerateDatabaseFile { get; set; }
        /// <summary>
        /// Gates the SQL Server .sql export worker. The check is repeated inside
        /// generateSqlServerFile.
        /// </summary>
        public bool GenerateDatabaseBackup { get; set; }

        /// <summary>
        /// The last write time of version.txt in the project folder serves as the timestamp of the
        /// last generation. updateProjectFiles runs touchVersionFile after all other workers have
        /// finished.
        /// </summary>
        public static DateTime LastGeneratedOn
        {
            get
            {
                string versionFile = Path.Combine(SourceCodeSettings.ProjectFolder, "version.txt");
                if (!File.Exists(versionFile))
                {
                    // With no version file every entity with a real UpdatedOn counts as touched,
                    // so an incremental run behaves like a full one.
                    return System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                }
                // LastWriteTime is local time, and touchedEntities formats it unchanged into its
                // SQL comparisons.
                return new FileInfo(versionFile).LastWriteTime;
            }
        }

        /// <summary>
        /// Returns the joined messages on success and a readable text when validation fails. It
        /// throws currentException if any worker recorded one, even when every worker returned
        /// normally.
        /// </summary>
        public string Generate()
        {
            DateTime start = DateTime.Now;
            messages.Clear();
            currentException = null;
            // Taken once before any worker runs, so every call to touchedEntities in this run uses
            // the same cutoff even though the version file is touched at the end.
            lastGeneratedOnCache = LastGeneratedOn;
            if (ValidateModel)
            {
                try
                {
                    // Validation errors come back as returned text rather than an exception, and
                    // no generation worker is queued in that case.
                    administration.Await(assurePrerequisites);
                }
                catch (Exception ex)
                {
                    return "Model could not be validated:\n- " + ex.Message + "\nPlease correct this and try again.";
                }
            }
            // Queue order is application workers, then source code, migration tasks and name
            // files, then the SQL Server export, the SQLite file and services. Which entries
            // appear depends on the options.
            List<VoidBackgroundWorkerMethod> workerList = new List<VoidBackgroundWorkerMethod>();
            addApplicationWorkerMethods(workerList);
            addGenerateSourceCodeWorkerMethod(workerList);
            addGenerateSqlServerFileWorkerMethod(workerList);
            addGenerateSqliteFileWorkerMethod(workerList);
            addGenerateServicesWorkerMethod(workerList);
            // updateProjectFiles is awaited separately afterwards, so the version is increased,
            // the version file touched and package references updated only once the generation
            // workers are done.
            administration.Await(workerList);
            administration.Await(updateProjectFiles);
            // The duration uses the format "#,##0.00", so a run of 1234.5 seconds is reported as
            // "1,234.50 seconds".
            messages.Add($"code generated in {(DateTime.Now - start).TotalSeconds:#,##0.00} seconds");
            string result = messages.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x).ToSeparatedString(Environment.NewLine);
            // Checked after the timing message is added, so a failing run throws, and the caller
            // gets none of the collected messages.
            if (currentException != null)
            {
                throw currentException;
            }
            return result;
        }

        /// <summary>
        /// The same flag is checked again inside generateServices, so that worker also stays inert
        /// if it is queued some other way.
        /// </summary>
        private void addGenerateServicesWorkerMethod(List<VoidBackgroundWorkerMethod> workerList)
        {
            if (!GenerateServiceProjects)
            {
                return;
            }
            workerList.Add(generateServices);
        }

        private void addGenerateSourceCodeWorkerMethod(List<VoidBackgroundWorkerMethod> workerList)
        {
            // These three are queued on every run. No option switches off entity source code,
            // migration task files or the name files.
            workerList.Add(generateSourceCode);
            workerList.Add(generateMigrationTaskFiles);
            workerList.Add(generateNameFiles);
        }

        private void addGenerateSqliteFileWorkerMethod(List<VoidBackgroundWorkerMethod> workerList)
        {
            if (!GenerateDatabaseFile)
            {
                return;
            }
            workerList.Add(generateSqliteFile);
        }

        private void addGenerateSqlServerFileWorkerMethod(List<VoidBackgroundWorkerMethod> workerList)
        {
            if (!GenerateDatabaseBackup)
            {
                return;
            }
            workerList.Add(generateSqlServerFile);
        }

        private void addApplicationWorkerMethods(List<VoidBackgroundWorkerMethod> workerList)
        {
            if (!GenerateApplicationProjects)
            {
                return;
            }
            // A null list means no application workers are queued.
            IList<Application> applications = ApplicationBase.AllObjects();
            if (applications == null)
            {
                return;
            }
            // One worker covers all Windows Forms applications, however many exist, because
            // assureApplicationProjects takes no application argument.
            if (applications.Any(x => Equals(x.Type, ApplicationTypeBase.WindowsForms)))
            {
                workerList.Add(assureApplicationProjects);
            }
            // A worker is added for each matching application, and it generates that application.
            foreach (Application application in applications)
            {
                // C# gives each foreach iteration its own loop variable, so every lambda captures
                // its own application and not the last one in the list.
                if (Equals(application.Type, ApplicationTypeBase.FlutterApp) && GenerateApplicationProjectsFlutterApp)
                {
                    workerList.Add(w => generateFlutterApp(w, application));
                }
                if (Equals(application.Type, ApplicationTypeBase.WebAPI) && GenerateApplicationProjectsWebApi)
                {
                    workerList.Add(w => generateWebApi(w, application));
                }
                if (Equals(application.Type, ApplicationTypeBase.BlazorWebApp) && GenerateApplicationProjectsBlazorWebApp)
                {
                    workerList.Add(w => generateBlazorWebApp(w, application));
                }
            }
        }

        /// <summary>
        /// The ApplicationGenerator gets 1 and 0 in the places where assureApplicationProjects
        /// passes the shared counters, so its progress is independent of currentGenerateStep. An
        /// exception from Generate propagates without being stored in currentException.
        /// </summary>
        private void generateBlazorWebApp(BackgroundWorker worker, Application blazorApp)
        {
            DateTime start = DateTime.Now;
            try
            {
                ApplicationGenerator generator = new ApplicationGenerator(worker, 1, 0);
                generator.Generate(blazorApp);
            }
            finally
            {
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start);
            }
        }

        /// <summary>
        /// Same construction and timing as generateBlazorWebApp, and likewise no recording in
        /// currentException. Only the application passed in differs.
        /// </summary>
        private void generateWebApi(BackgroundWorker worker, Application appApi)
        {
            DateTime start = DateTime.Now;
            try
            {
                ApplicationGenerator generator = new ApplicationGenerator(worker, 1, 0);
                generator.Generate(appApi);
            }
            finally
            {
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start);
            }
        }

        /// <summary>
        /// Reports 0 and 100 around the generator run and adds the generator's text output to
        /// messages. Unlike most workers it does not store exceptions in currentException.
        /// </summary>
        private void generateFlutterApp(BackgroundWorker worker, Application appApi)
        {
            DateTime start = DateTime.Now;
            // Humanizer turns the method name into a phrase, so the progress text reads "Generate
            // flutter app".
            worker.ReportProgress(0, System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
            try
            {
                StringBuilder sb = new StringBuilder();
                FlutterAppGenerator generator = new FlutterAppGenerator(0, worker, appApi) { ReGenerateAll = ReGenerateAllEntities };
                sb.AppendLine(generator.Generate());
                if (sb.Length > 0)
                {
                    messages.Add(sb.ToString());
                }
            }
            finally
            {
                // 100 percent is reported even when generation failed.
                worker.ReportProgress(100, System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start);
            }
        }

        /// <summary>
        /// Ordinal comparison and suffix only, so "Base" becomes an empty name and "BaseCustomer"
        /// stays unchanged.
        /// </summary>
        private static string withoutBaseSuffix(string name)
        {
            return name.EndsWith("Base", StringComparison.Ordinal) ? name.Substring(0, name.Length - "Base".Length) : name;
        }

        /// <summary>
        /// Validation runs first, so a model error thrown by the validator stops the run before
        /// publishing and before assureFolders can clear or delete any generated files.
        /// </summary>
        private void assurePrerequisites(BackgroundWorker worker)
        {
            ModelValidator validator = new ModelValidator(worker);
            validator.Validate();
            if (AssureObjectsProjectIsPublished)
            {
                assureObjectsProjectPublished(worker);
            }
            assureFolders(worker);
        }

        /// <summary>
        /// Starts a fresh progress scale: the denominator becomes getAllObjectsCount() and the step
        /// goes back to 0 before ServiceGenerator advances it.
        /// </summary>
        private void generateServices(BackgroundWorker worker)
        {
            if (!GenerateServiceProjects)
            {
                return;
            }
            DateTime start = DateTime.Now;
            maxGenerateSteps = getAllObjectsCount();
            currentGenerateStep = 0;
            try
            {
                assureServiceProjects(worker);
            }
            catch (Exception ex)
            {
                // Recorded before rethrowing, so Generate throws this exception at the end even if
                // the Await call does not pass it on.
                currentException = ex;
                throw;
            }
            finally
            {
                worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), "all services generated");
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start);
            }
        }

        /// <summary>
        /// Does not reset the counters, so its progress continues on whatever scale and step the
        /// preceding worker left behind.
        /// </summary>
        private void generateSourceCode(BackgroundWorker worker)
        {
            DateTime start = DateTime.Now;
            try
            {
                generateEntityFiles(worker);
            }
            catch (Exception ex)
            {
                currentException = ex;
                throw;
            }
            finally
            {
                worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() + " done");
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start);
            }
        }

        /// <summary>
        /// Runs after all generation workers. The version increase is optional, the version file
        /// touch always happens, and the package update is optional.
        /// </summary>
        private void updateProjectFiles(BackgroundWorker worker)
        {
            DateTime start = DateTime.Now;
            try
            {
                if (IncrementVersion)
                {
                    increaseVersion(worker);
                }
                touchVersionFile(worker);
                if (UpdatePackageReferences)
                {
                    // Blocks this worker until every package lookup has finished.
                    // GetAwaiter().GetResult() rethrows the original exception instead of an
                    // AggregateException.
                    updateNugetPackageVersions(worker).GetAwaiter().GetResult();
                }
            }
            catch (Exception ex)
            {
                currentException = ex;
                throw;
            }
            finally
            {
                worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() + " done");
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start);
            }
        }

        /// <summary>
        /// A solution named like the core product gets MigrationTask files. Every other solution
        /// gets DataMigrationTask files instead.
        /// </summary>
        private void generateMigrationTaskFiles(BackgroundWorker worker)
        {
            DateTime start = DateTime.Now;
            maxGenerateSteps = getAllObjectsCount();
            currentGenerateStep = 0;
            try
            {
                if (Equals(SourceCodeSettings.SolutionName, Product.CoreName))
                {
                    assureAllMigrationTaskFiles(worker);
                }
                else
                {
                    assureAllDataMigrationTaskFiles(worker);
                }
            }
            catch (Exception ex)
            {
                currentException = ex;
                throw;
            }
            finally
            {
                worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() + " done");
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start);
            }
        }

        /// <summary>
        /// Each file is written before the step that includes it in the project, so the project
        /// entry points to current content.
        /// </summary>
        private void generateNameFiles(BackgroundWorker worker)
        {
            DateTime start = DateTime.Now;
            maxGenerateSteps = getAllObjectsCount();
            currentGenerateStep = 0;
            try
            {
                writeEntityNamesFile(worker);
                assureEntityNamesFileIncludedProject(worker);
                writeDatabaseTableNamesFile(worker);
                assureDatabaseTableNamesFileIncludedInProject(worker);
            }
            catch (Exception ex)
            {
                currentException = ex;
                throw;
            }
            finally
            {
                worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() + " done");
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start);
            }
        }

        /// <summary>
        /// VersionHelper is given the current scale and step and returns the step it reached, which
        /// becomes the shared counter.
        /// </summary>
        private void increaseVersion(BackgroundWorker worker)
        {
            currentGenerateStep = new VersionHelper(worker, maxGenerateSteps, currentGenerateStep).IncreaseVersion();
        }

        private void touchVersionFile(BackgroundWorker worker)
        {
            currentGenerateStep = new VersionHelper(worker, maxGenerateSteps, currentGenerateStep).TouchVersionFile();
        }

        /// <summary>
        /// Stored failures are only logged here, not rethrown, so the other workers keep running
        /// and Generate throws the exception at the end.
        /// </summary>
        private void generateSqlServerFile(BackgroundWorker worker)
        {
            if (!GenerateDatabaseBackup)
            {
                return;
            }
            // Resolved outside the try, so a missing solution folder throws straight out of the
            // worker without being recorded in currentException.
            DirectoryInfo dirInfo = new DirectoryInfo(solutionFolder);
            // Every earlier <SolutionName>.sql anywhere under the solution folder, subfolders
            // included, is deleted before the new export.
            foreach (FileInfo file in dirInfo.GetFiles(SourceCodeSettings.SolutionName + ".sql", SearchOption.AllDirectories))
            {
                Log.Verbose(System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ": deleting " + file.FullName);
                File.Delete(file.FullName);
            }
            try
            {
                // Fixed four-step scale for the SQL Server export progress.
                maxGenerateSqlServerFile = 4;
                currentGenerateSqlServerFile = 0;
                generateDatabaseExportSqlServer(worker);
            }
            catch (Exception ex)
            {
                currentException = ex;
                Log.Error(ex, "error while generating sql server file");
            }
        }

        /// <summary>
        /// Has the same error handling as generateSqlServerFile: failures inside the try are logged
        /// and recorded but not rethrown.
        /// </summary>
        private void generateSqliteFile(BackgroundWorker worker)
        {
            if (!GenerateDatabaseFile)
            {
                return;
            }
            DirectoryInfo dirInfo = new DirectoryInfo(solutionFolder);
            // Removes every earlier <SolutionName>.sqlite3 in the solution tree before a new one
            // is produced.
            foreach (FileInfo file in dirInfo.GetFiles(SourceCodeSettings.SolutionName + ".sqlite3", SearchOption.AllDirectories))
            {
                Log.Verbose(System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ": deleting " + file.FullName);
                File.Delete(file.FullName);
            }
            try
            {
                currentGenerateSqliteFile = 0;
                // userDatabase throws when no user database is defined. That happens inside the
                // try, so the error is recorded in currentException.
                if (userDatabase.IsSqlite)
                {
                    // A SQLite user database is copied as is, so only one of the three steps is
                    // reported.
                    maxGenerateSqliteFile = 3;
                    copyModelToSolutionFolder(worker);
                }
                else
                {
                    // Otherwise the database is dumped to <SolutionName>.sqlite and then converted
                    // into <SolutionName>.sqlite3. The export must come first because the
                    // conversion reads that dump.
                    maxGenerateSqliteFile = 4;
                    generateDatabaseExportSqlite(worker);
                    generateDatabaseFile(worker);
                }
            }
            catch (Exception ex)
            {
                currentException = ex;
                Log.Error(ex, "error while generating sqlite file");
            }
        }

        private void generateEntityFiles(BackgroundWorker worker)
        {
            // Incremental runs only process entities that touchedEntities reports as changed since
            // the cached cutoff.
            IList<Entity> tempGenerated = ReGenerateAllEntities ? EntityBase.AllObjects() : touchedEntities();
            if (tempGenerated != null)
            {
                foreach (Entity entity in tempGenerated)
                {
                    // The step is advanced before reporting, so with a scale of 50 the tenth
                    // entity reports step 10 of 50.
                    currentGenerateStep++;
                    int percentage = currentGenerateStep.PercentageFrom(maxGenerateSteps);
                    worker?.ReportProgress(percentage, $"source code for entity \"{entity}\"");
                    entity.AttributeSearchString = null;
                    entity.GenerateSourceCode(percentage, worker);
                    entity.GenerateServiceSourceCode();
                    // An entity's failure is recorded but the loop goes on, so every remaining
                    // entity is still generated and only the last failure survives.
                    if (entity.CurrentException != null)
                    {
                        currentException = entity.CurrentException;
                    }
                }
            }
            else
            {
                // A null list is treated as empty, so the Except below removes nothing.
                tempGenerated = new List<Entity>();
            }
            // Untouched entities whose ModelData is true get service code only, and they do not
            // advance the step counter. A null ModelData counts as false.
            List<Entity> temp = EntityBase.AllObjects()?.Except(tempGenerated).Where(x => x.ModelData.GetValueOrDefault()).ToList();
            if (temp != null)
            {
                foreach (Entity entity in temp)
                {
                    worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"service code for entity \"{entity}\"");
                    entity.AttributeSearchString = null;
                    entity.GenerateServiceSourceCode();
                    if (entity.CurrentException != null)
                    {
                        currentException = entity.CurrentException;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the .sqlite dump written by generateDatabaseExportSqlite into a .sqlite3 database,
        /// and throws if that dump is missing.
        /// </summary>
        private void generateDatabaseFile(BackgroundWorker worker)
        {
            worker.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile), "convert sql file to sqlite database");
            string sqlName = SourceCodeSettings.SolutionName;
            string targetFileName = sqlName + ".sqlite3";
            string targetPath = Path.Combine(solutionFolder, targetFileName);
            // Removing the old database first keeps the .read from adding to an existing file.
            if (File.Exists(targetPath))
            {
                File.Delete(targetPath);
            }
            string sourceFileName = sqlName + ".sqlite";
            string sourcePath = Path.Combine(solutionFolder, sourceFileName);
            if (!File.Exists(sourcePath))
            {
                throw new Exception("database dump file not found: " + sourcePath);
            }
            // sqlite3.exe is expected next to the running application. It is started in the
            // solution folder, so relative file names work; for a solution "Shop" the arguments
            // are: Shop.sqlite3 ".read Shop.sqlite".
            string exePath = Path.Combine(AppContext.BaseDirectory, "sqlite3.exe");
            var process = new ConsoleProcess(new ProcessStartInfo
            {
                FileName = exePath,
                Arguments = targetFileName + $" \".read {sourceFileName}\"",
                WorkingDirectory = solutionFolder
            }, worker, currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile),
                "convert sql file to sqlite database");
            try
            {
                process.Start();
            }
            catch (Exception ex)
            {
                // The process output is included in the message so that the tool's own error text
                // reaches the log.
                throw new Exception(System.Reflection.MethodBase.GetCurrentMethod()?.Name + " failed: " + process.Output(), ex);
            }
            // The dump is deleted only after a successful conversion, so after a failure it is
            // left for inspection.
            File.Delete(sourcePath);
            currentGenerateSqliteFile++;
            worker.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile), "converted sql file to sqlite database");
        }

        /// <summary>
        /// Runs export2sqlce.exe with the quoted connection string, the quoted target path and the
        /// mode word sqlite, then calls FileExtension.MergeFiles on that path.
        /// </summary>
        private void generateDatabaseExportSqlite(BackgroundWorker worker)
        {
            worker.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile), "write sql file (sqlite)");
            Directory.CreateDirectory(solutionFolder);
            string app = "export2sqlce.exe";
            string sql = SourceCodeSettings.SolutionName + ".sqlite";
            string path = Path.Combine(solutionFolder, sql);
            string parameters = $"\"{userDatabase.ConnectionString()}\" " +
                $"\"{path}\" sqlite";
            var process = new ConsoleProcess(
                new ProcessStartInfo { FileName = app, Arguments = parameters },
                worker, currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile), "write sql file (sqlite)");
            try
            {
                process.Start();
                FileExtension.MergeFiles(path);
            }
            catch (Exception ex)
            {
                throw new Exception(System.Reflection.MethodBase.GetCurrentMethod()?.Name + " failed: " + process.Output(), ex);
            }
            currentGenerateSqliteFile++;
            worker.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile), "sql file written (sqlite)");
        }

        /// <summary>
        /// Passes the current SQL Server step and the four-step scale to the exporter. The file is
        /// written as &lt;SolutionName&gt;.sql in the solution folder.
        /// </summary>
        private void generateDatabaseExportSqlServer(BackgroundWorker worker)
        {
            string sql = SourceCodeSettings.SolutionName;
            string folder = solutionFolder;
            string file = sql + ".sql";
            SqlServerExporter exporter = new SqlServerExporter(folder, file);
            exporter.ExportDatabase(worker, currentGenerateSqlServerFile, maxGenerateSqlServerFile);
        }

        /// <summary>
        /// Builds a static class DatabaseTables with one property per entity. For example, entity
        /// Customer with table Customers gives: public static string Customer =&gt; "Customers";.
        /// </summary>
        private string sourceCodeForDatabaseTableNamesFile(IList<Entity> allEntities)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"// Generated by {Product.Name}");
            sb.AppendLine("// Do not modify the contents of this file with the code editor.");
            sb.AppendLine("// Changes will be overwritten when generating code again.");
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine($"namespace {SourceCodeSettings.NamespaceNames}");
            sb.AppendLine("{");
            sb.AppendLine("    public static class DatabaseTables");
            sb.AppendLine("    {");
            foreach (var ent in allEntities)
            {
                string name = ent.TechnicalName;
                string table = ent.DatabaseTableName;
                // An entity lacking a technical name or a table name is left out, because either
                // gap would produce a property that does not compile.
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(table))
                {
                    continue;
                }
                sb.AppendLine($"         public static string {name} => \"{table}\";");
            }
            sb.AppendLine("         // tables of User and of everything that belongs to a user");
            // The list is emitted as a C# collection expression, so the target project must
            // support that language feature. The trailing comma after each entry is valid there.
            sb.AppendLine("         public static System.Collections.Generic.IReadOnlyList<string> UserSpecific =>");
            sb.AppendLine("         [");
            foreach (var ent in getUserSpecificEntities(allEntities))
            {
                // Entries refer to the properties generated above, so the same skip rule applies,
                // which keeps every listed name declared.
                if (string.IsNullOrEmpty(ent.TechnicalName) || string.IsNullOrEmpty(ent.DatabaseTableName))
                {
                    continue;
                }
                sb.AppendLine($"             {ent.TechnicalName},");
            }
            sb.AppendLine("         ];");
            sb.AppendLine("    }");
            sb.AppendLine("}");
            return sb.ToString();
        }

        /// <summary>
        /// Starts from the entity named "User" and repeatedly adds each entity with a non-transient
        /// single-value reference to an entity already in the set. For example, Order referencing
        /// User joins in the first round, OrderLine referencing Order joins in the second, and a
        /// round that finds nothing ends the loop. Each round adds at least one new entity from a
        /// finite list, so the loop terminates.
        /// </summary>
        private static IList<Entity> getUserSpecificEntities(IList<Entity> allEntities)
        {
            List<Entity> result = allEntities.Where(x => Equals(x.TechnicalName, "User")).ToList();
            if (result.Count == 0)
            {
                // Without a User entity nothing can be user specific, and the generated list stays
                // empty.
                return result;
            }
            while (true)
            {
                var found = allEntities.Where(x => !result.Contains(x))
                    .Where(x => x.SingleValueReferenceAttributes?.Any(y => !y.Transient.GetValueOrDefault() && result.Contains(y.ReferencedEntity)) is true).ToList();
                if (found.Count == 0)
                {
                    break;
                }
                result.AddRange(found);
            }
            // Filtering allEntities by the result keeps the original entity order instead of
            // discovery order.
            return allEntities.Where(result.Contains).ToList();
        }

        /// <summary>
        /// Builds a static class Entities where each property returns its own name, for example:
        /// public static string Customer =&gt; "Customer";.
        /// </summary>
        private string sourceCodeForEntityNamesFile(IList<Entity> allEntities)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"// Generated by {Product.Name}");
            sb.AppendLine("// Do not modify the contents of this file with the code editor.");
            sb.AppendLine("// Changes will be overwritten when generating code again.");
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine($"namespace {SourceCodeSettings.NamespaceNames}");
            sb.AppendLine("{");
            sb.AppendLine("    public static class Entities");
            sb.AppendLine("    {");
            foreach (var ent in allEntities)
            {
                string name = ent.TechnicalName;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                sb.AppendLine($"         public static string {name} => \"{name}\";");
            }
            sb.AppendLine("    }");
            sb.AppendLine("}");
            return sb.ToString();
        }

        /// <summary>
        /// Progress is reported before the null check, so a model without entities reports the step
        /// but writes no file.
        /// </summary>
        private void writeDatabaseTableNamesFile(BackgroundWorker worker)
        {
            worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
            IList<Entity> entities = EntityBase.AllObjects();
            if (entities == null)
            {
                return;
            }
            // Encoding.UTF8 makes File.WriteAllText write a byte order mark at the start of the
            // file.
            File.WriteAllText(PathProvider.DatabaseTableNamesFile, sourceCodeForDatabaseTableNamesFile(entities), Encoding.UTF8);
        }

        /// <summary>
        /// Same sequence as writeDatabaseTableNamesFile, but it writes the entity names file.
        /// </summary>
        private void writeEntityNamesFile(BackgroundWorker worker)
        {
            worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
            IList<Entity> entities = EntityBase.AllObjects();
            if (entities == null)
            {
                return;
            }
            File.WriteAllText(PathProvider.EntityNamesFile, sourceCodeForEntityNamesFile(entities), Encoding.UTF8);
        }

        private async Task updateNugetPackageVersions(BackgroundWorker worker)
        {
            // The post-increment reports the step value from before the update, then advances the
            // shared counter by one.
            worker?.ReportProgress((currentGenerateStep++).PercentageFrom(maxGenerateSteps), nameof(updateNugetPackageVersions).Humanize() ?? "");
            // Packages are processed one after another, each lookup awaited before the next
            // starts.
            await updateAssembyReferenceVersionUsingNuget("ixvivia.de", "Charis.Interfaces");
            await updateAssembyReferenceVersionUsingNuget("ixvivia.de", "Charis.Tools");
            await updateAssembyReferenceVersionUsingNuget("ixvivia.de", "Charis.Conf");
            await updateAssembyReferenceVersionUsingNuget("ixvivia.de", "Charis.Objects");
            await updateAssembyReferenceVersionUsingNuget("ixvivia.de", "Charis.Forms.Tools");
            await updateAssembyReferenceVersionUsingNuget("ixvivia.de", "Charis.ServiceBase");
            await updateAssembyReferenceVersionUsingNuget("ixvivia.de", "Charis.WebApiBase");
            await updateAssembyReferenceVersionUsingNuget("ixvivia.de", "Charis.BlazorBase");
            await updateAssembyReferenceVersionUsingNuget("ixvivia.de", "Charis");
        }

        /// <summary>
        /// Every failure is downgraded to a warning, including a failure in replaceVersion, so a
        /// missing package never stops the run.
        /// </summary>
        private async Task updateAssembyReferenceVersionUsingNuget(string packagePrefix, string packageName)
        {
            Log.Verbose(System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ": " + packageName);
            try
            {
                string packageId = packagePrefix + "." + packageName;
                var version = await NuGetHelper.GetLatestVersion(packageId);
                // A null version means the lookup returned nothing. The project files are then
                // left unchanged for this package.
                if (version == null)
                {
                    Log.Warning(System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ": could not retrieve version for package id " + packageId);
                    return;
                }
                Log.Verbose($"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}, {packageId}: {version}");
                replaceVersion(packageId, version);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ": could not retrieve version for package id " + packageName);
            }
        }

        /// <summary>
        /// Each call names a file pattern, the text right before the version number and the text
        /// that ends it. For example, the last call targets &lt;PackageReference Include="id"
        /// Version="…" entries in every .csproj below the solution folder.
        /// </summary>
        private void replaceVersion(string packageId, Version newVersion)
        {
            if (string.IsNullOrWhiteSpace(solutionFolder))
            {
                // Thrown inside updateAssembyReferenceVersionUsingNuget's try, so it ends up as a
                // warning for the package being processed.
                throw new Exception("solution folder is not specified");
            }
            FileContentHelper.ReplaceContentInAllFiles(solutionFolder, "packages.config", $"<package id=\"{packageId}\" version=\"", "\"", newVersion);
            FileContentHelper.ReplaceContentInAllFiles(solutionFolder, "*.csproj", $"<Reference Include=\"{packageId}, Version=", ",", newVersion);
            FileContentHelper.ReplaceContentInAllFiles(solutionFolder, "*.csproj", $"<HintPath>..\\packages\\{packageId}.", "\\", newVersion);
            FileContentHelper.ReplaceContentInAllFiles(solutionFolder, "*.csproj", $"<PackageReference Include=\"{packageId}\" Version=\"", "\"", newVersion);
        }

        /// <summary>
        /// Uses the shared counters only for the progress report, and passes the project folder to
        /// TypeExtension.PublishObjectsProject.
        /// </summary>
        private void assureObjectsProjectPublished(BackgroundWorker worker)
        {
            worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
            TypeExtension.PublishObjectsProject(SourceCodeSettings.ProjectFolder);
        }

        private void assureFolders(BackgroundWorker worker)
        {
            worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
            // Folders are assured before the branch, so both full and incremental runs have them.
            SourceCodeSettings.AssureFolders();
            if (ReGenerateAllEntities)
            {
                // A full run returns right after ClearFolders, so the per-entity deletion below
                // runs only for incremental runs.
                SourceCodeSettings.ClearFolders();
                return;
            }
            deleteFilesForRemovedEntities(worker);
        }

        /// <summary>
        /// Compares each generated file against the current entities and deletes the files of
        /// entities no longer in the model. All seven deletions use the same percentage.
        /// </summary>
        private void deleteFilesForRemovedEntities(BackgroundWorker worker)
        {
            int percentage = currentGenerateStep.PercentageFrom(maxGenerateSteps);
            worker.ReportProgress(percentage, System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize());
            deleteNamesAttributesFilesOfRemovedEntities();
            deleteNamesFormViewFilesOfRemovedEntities();
            deleteDataObjectFilesOfRemovedEntities();
            deleteBaseFilesOfRemovedEntities();
            deleteInterfaceFilesOfRemovedEntities();
            deleteModelFilesOfRemovedEntities();
            deleteServiceFilesOfRemovedEntities();
        }

        /// <summary>
        /// Every deletion helper returns silently when the coding folder is unset or the target
        /// folder does not exist.
        /// </summary>
        private void deleteServiceFilesOfRemovedEntities()
        {
            string codingFolder = RuntimeSettings.CodingFolder;
            if (string.IsNullOrWhiteSpace(codingFolder))
            {
                return;
            }
            // Service files live under <CodingFolder>/<Namespace>/Objects/Service.
            string folder = Path.Combine(codingFolder, SourceCodeSettings.Namespace, "Objects", "Service");
            if (!Directory.Exists(folder))
            {
                return;
            }
            DirectoryInfo di = new DirectoryInfo(folder);
            foreach (FileInfo fi in di.GetFiles())
            {
                // Only a trailing "Base" is removed from the name. For example,
                // CustomerBase.cs maps to Customer. A file is deleted when no entity has the
                // resulting technical name.
                if (!Entity.ExistsWithTechnicalName(withoutBaseSuffix(Path.GetFileNameWithoutExtension(fi.FullName))))
                {
                    File.Delete(fi.FullName);
                }
            }
        }

        private void deleteModelFilesOfRemovedEntities()
        {
            string codingFolder = RuntimeSettings.CodingFolder;
            if (string.IsNullOrWhiteSpace(codingFolder))
            {
                return;
            }
            // Model files, like service and base files, may carry a trailing Base that is removed
            // before the entity lookup.
            string folder = Path.Combine(codingFolder, SourceCodeSettings.Namespace, "Objects", "Model");
            if (!Directory.Exists(folder))
            {
                return;
            }
            DirectoryInfo di = new DirectoryInfo(folder);
            foreach (FileInfo fi in di.GetFiles())
            {
                if (!Entity.ExistsWithTechnicalName(withoutBaseSuffix(Path.GetFileNameWithoutExtension(fi.FullName))))
                {
                    File.Delete(fi.FullName);
                }
            }
        }

        /// <summary>
        /// Only files whose names start with "I" are considered. ICustomer.cs is checked as
        /// Customer, while Helper.cs is never deleted.
        /// </summary>
        private void deleteInterfaceFilesOfRemovedEntities()
        {
            string codingFolder = RuntimeSettings.CodingFolder;
            if (string.IsNullOrWhiteSpace(codingFolder))
            {
                return;
            }
            string folder = Path.Combine(codingFolder, SourceCodeSettings.Namespace, "Objects", "Interface");
            if (!Directory.Exists(folder))
            {
                return;
            }
            DirectoryInfo di = new DirectoryInfo(folder);
            foreach (FileInfo fi in di.GetFiles())
            {
                string fn = Path.GetFileNameWithoutExtension(fi.FullName);
                if (!fn.StartsWith("I"))
                {
                    continue;
                }
                fn = fn.Substring(1);
                if (!Entity.ExistsWithTechnicalName(fn))
                {
                    File.Delete(fi.FullName);
                }
            }
        }

        private void deleteBaseFilesOfRemovedEntities()
        {
            string codingFolder = RuntimeSettings.CodingFolder;
            if (string.IsNullOrWhiteSpace(codingFolder))
            {
                return;
            }
            string folder = Path.Combine(codingFolder, SourceCodeSettings.Namespace, "Objects", "Base");
            if (!Directory.Exists(folder))
            {
                return;
            }
            DirectoryInfo di = new DirectoryInfo(folder);
            foreach (FileInfo fi in di.GetFiles())
            {
                if (!Entity.ExistsWithTechnicalName(withoutBaseSuffix(Path.GetFileNameWithoutExtension(fi.FullName))))
                {
                    File.Delete(fi.FullName);
                }
            }
        }

        /// <summary>
        /// DataObjects, FormViews and Attributes file names are matched unchanged, so
        /// CustomerBase.cs here is kept only if an entity is named CustomerBase.
        /// </summary>
        private void deleteDataObjectFilesOfRemovedEntities()
        {
            string codingFolder = RuntimeSettings.CodingFolder;
            if (string.IsNullOrWhiteSpace(codingFolder))
            {
                return;
            }
            string folder = Path.Combine(codingFolder, SourceCodeSettings.Namespace, "DataObjects");
            if (!Directory.Exists(folder))
            {
                return;
            }
            DirectoryInfo di = new DirectoryInfo(folder);
            foreach (FileInfo fi in di.GetFiles())
            {
                if (!Entity.ExistsWithTechnicalName(Path.GetFileNameWithoutExtension(fi.FullName)))
                {
                    File.Delete(fi.FullName);
                }
            }
        }

        private void deleteNamesFormViewFilesOfRemovedEntities()
        {
            string codingFolder = RuntimeSettings.CodingFolder;
            if (string.IsNullOrWhiteSpace(codingFolder))
            {
                return;
            }
            string folder = Path.Combine(codingFolder, SourceCodeSettings.Namespace, "Names", "FormViews");
            if (!Directory.Exists(folder))
            {
                return;
            }
            DirectoryInfo di = new DirectoryInfo(folder);
            foreach (FileInfo fi in di.GetFiles())
            {
                if (!Entity.ExistsWithTechnicalName(Path.GetFileNameWithoutExtension(fi.FullName)))
                {
                    File.Delete(fi.FullName);
                }
            }
        }

        private void deleteNamesAttributesFilesOfRemovedEntities()
        {
            string codingFolder = RuntimeSettings.CodingFolder;
            if (string.IsNullOrWhiteSpace(codingFolder))
            {
                return;
            }
            string folder = Path.Combine(codingFolder, SourceCodeSettings.Namespace, "Names", "Attributes");
            if (!Directory.Exists(folder))
            {
                return;
            }
            DirectoryInfo di = new DirectoryInfo(folder);
            foreach (FileInfo fi in di.GetFiles())
            {
                if (!Entity.ExistsWithTechnicalName(Path.GetFileNameWithoutExtension(fi.FullName)))
                {
                    File.Delete(fi.FullName);
                }
            }
        }

        /// <summary>
        /// ServiceGenerator continues from the shared step and returns the step it reached.
        /// </summary>
        private void assureServiceProjects(BackgroundWorker worker)
        {
            ServiceGenerator generator = new ServiceGenerator(worker, maxGenerateSteps, currentGenerateStep);
            currentGenerateStep = generator.Generate();
        }

        /// <summary>
        /// Covers every Windows Forms application in one call. The step it returns replaces the
        /// shared counter.
        /// </summary>
        private void assureApplicationProjects(BackgroundWorker worker)
        {
            ApplicationGenerator generator = new ApplicationGenerator(worker, maxGenerateSteps, currentGenerateStep);
            currentGenerateStep = generator.Generate();
        }

        private void assureAllDataMigrationTaskFiles(BackgroundWorker worker)
        {
            // A null list means no tasks, and the folder is created only when there is at least
            // one task.
            IList<DataMigrationTask> tasks = DataMigrationTaskBase.AllObjects();
            if (tasks == null)
            {
                return;
            }
            if (tasks.Any())
            {
                Directory.CreateDirectory(SourceCodeSettings.DataMigrationTasksFolder);
            }
            foreach (DataMigrationTask task in tasks)
            {
                currentGenerateStep++;
                worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"data migration task \"{task}\"");
                task.GenerateSourceCode();
                // Each generated data migration task file is also added to the project through its
                // relative path.
                CodeGenrator.AssureFileIncludedProject(task.RelativeSourceCodePath());
            }
        }

        private void assureAllMigrationTaskFiles(BackgroundWorker worker)
        {
            IList<MigrationTask> tasks = MigrationTaskBase.AllObjects();
            if (tasks == null)
            {
                return;
            }
            if (tasks.Any())
            {
                Directory.CreateDirectory(SourceCodeSettings.MigrationTasksFolder);
            }
            // Each task advances the shared step before reporting, just as the entity loop does.
            foreach (MigrationTask task in tasks)
            {
                currentGenerateStep++;
                worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"migration task \"{task}\"");
                task.GenerateSourceCode();
            }
        }

        /// <summary>
        /// Runs after writeDatabaseTableNamesFile, which may skip writing. The project entry is
        /// ensured either way.
        /// </summary>
        private void assureDatabaseTableNamesFileIncludedInProject(BackgroundWorker worker)
        {
            worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
            CodeGenrator.AssureFileIncludedProject(PathProvider.DatabaseTableNamesFileRelative);
        }

        private void assureEntityNamesFileIncludedProject(BackgroundWorker worker)
        {
            worker.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
            CodeGenrator.AssureFileIncludedProject(PathProvider.EntityNamesFileRelative);
        }

        /// <summary>
        /// Used when the user database is already SQLite: the database file is copied to
        /// &lt;SolutionName&gt;.sqlite3 after any old copy is deleted.
        /// </summary>
        private void copyModelToSolutionFolder(BackgroundWorker worker)
        {
            worker.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile), "write sql file (sqlite)");
            Directory.CreateDirectory(solutionFolder);
            string sqlName = SourceCodeSettings.SolutionName;
            string targetFileName = sqlName + ".sqlite3";
            string path = Path.Combine(solutionFolder, targetFileName);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            // A null File skips the copy, but the step still advances and the completion message
            // is still reported.
            if (userDatabase.File != null)
            {
                File.Copy(userDatabase.File, path);
            }
            currentGenerateSqliteFile++;
            worker.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile), "sql file written (sqlite)");
        }

        /// <summary>
        /// The progress denominator. It counts entities (all or touched, matching
        /// generateEntityFiles) plus migration tasks, data migration tasks, services and
        /// application counts, and a null list counts as 0.
        /// </summary>
        private int getAllObjectsCount()
        {
            IList<Entity> entities = ReGenerateAllEntities ? EntityBase.AllObjects() : touchedEntities();
            IList<MigrationTask> migrationTasks = MigrationTaskBase.AllObjects();
            IList<DataMigrationTask> dataMigrationTasks = DataMigrationTaskBase.AllObjects();
            IList<Application> apps1 = ApplicationBase.AllObjects();
            IList<Service> services = ServiceBase.AllObjects();
            IList<Application> apps3 = ApplicationBase.AllObjects();
            return (entities?.Count ?? 0) +
                (migrationTasks?.Count ?? 0) +
                (dataMigrationTasks?.Count ?? 0) +
                (apps1?.Count ?? 0) +
                (services?.Count ?? 0) +
                (apps3?.Count ?? 0);
        }

        /// <summary>
        /// Selects each entity whose own row or related rows changed after the cutoff. Related rows
        /// are attributes, behaviors and view behaviors of its form views or their widgets,
        /// document templates, form views, widgets, table views and columns, and user entry points
        /// and their privileges. The cutoff is formatted to whole seconds as yyyy-MM-ddTHH:mm:ss,
        /// so fractions of a second are dropped, and distinct merges duplicates from the union all.
        /// </summary>
        private IList<Entity> touchedEntities()
        {
            DateTime last = lastGeneratedOnCache;
            return Abstract.Object.ObjectsUsingSql<Entity>(
              $"select distinct\r\n    {EntityBase.GetColumnNamesAsString("x")}\r\nfrom\r\n    [{EntityBase.TableName}] x\r\nwhere\r\n    x.Id in (\r\n        select a.[Entity] from [Attribute] a where a.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n        union all select fv.[Entity] from [Behavior] b inner join [ViewBehavior] vb on vb.Behavior=b.Id inner join [FormView] fv on fv.Id=vb.[FormView] where b.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}' or vb.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n        union all select fv.[Entity] from [Behavior] b inner join [ViewBehavior] vb on vb.Behavior=b.Id inner join [FormViewWidget] fvw on fvw.Id=vb.[FormViewWidget] inner join [FormView] fv on fv.Id=fvw.[FormView] where b.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}' or vb.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n        union all select dt.[Entity] from [DocumentTemplate] dt where dt.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n        union all select e.Id from [Entity] e where e.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n        union all select fv.[Entity] from [FormView] fv where fv.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n        union all select fv.[Entity] from [FormViewWidget] fvw inner join [FormView] fv on fv.Id=fvw.[FormView] where fvw.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n        union all select tv.[Entity] from [TableView] tv where tv.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n        union all select tv.[Entity] from [TableViewColumn] tvc inner join [TableView] tv on tv.Id=tvc.[TableView] where tvc.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n        union all select uep.[Entity] from [UserEntryPoint] uep where [UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n        union all select uep.[Entity] from [UserEntryPointPrivilege] uepp inner join [UserEntryPoint] uep on uep.Id=uepp.[UserEntryPoint] where uepp.[UpdatedOn]>'{last:yyyy-MM-dd}T{last:HH:mm:ss}'\r\n    )",
              null);
        }

        /// <summary>
        /// Throws when no user database is configured, so a missing setting fails where it is first
        /// used.
        /// </summary>
        private DatabaseSettings userDatabase
        {
            get
            {
                return DatabaseSettings.UserDatabase ?? throw new Exception("user database not defined");
            }
        }

        /// <summary>
        /// Throws when no solution folder is configured. Callers outside a try, such as the file
        /// cleanup loops, pass that exception straight on.
        /// </summary>
        private string solutionFolder
        {
            get
            {
                return SourceCodeSettings.SolutionFolder ?? throw new Exception("solution folder not defined");
            }
        }
    }
}
