/*
 * Runs one code-generation pass over the stored model. It optionally validates the model, then
 * hands three steps to the administration object's Await: source code, a SQL Server export and a
 * SQLite database file. The steps share progress counters and the currentException field. The
 * database steps catch and record their errors, the source-code step records and rethrows, and
 * Generate throws any recorded exception after Await returns. Source generation either regenerates
 * every entity or only those whose model rows changed after the version.txt timestamp cached at
 * the start of the run. It also writes two name-lookup classes, migration task files and project
 * files, each as the boolean switches allow.
 */
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using Humanizer;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public class CodeGenerator
{
    /// <summary>
    /// Static, so all instances share it. Generate sets it from LastGeneratedOn before any step
    /// runs, and touchedEntities compares UpdatedOn columns against it, so the threshold stays at
    /// the pre-run timestamp even if version.txt is written later in the run.
    /// </summary>
    private static DateTime lastGeneratedOnCache = SqlDateTime.MinValue.Value;

    private readonly IObjectAdministration admin;
    /// <summary>
    /// Progress for the source-code step. maxGenerateSteps is the total from getAllObjectsCount.
    /// currentGenerateStep is advanced per entity and per task, and is handed to the helper
    /// generators and taken back from them.
    /// </summary>
    private int    maxGenerateSteps;
    private int    currentGenerateStep;
    /// <summary>
    /// Separate counters for the SQLite and SQL Server steps, so each reports its own progress. The
    /// step methods set their maxima to 3 or 4.
    /// </summary>
    private int    maxGenerateSqliteFile;
    private int    currentGenerateSqliteFile;
    private int    maxGenerateSqlServerFile;
    private int    currentGenerateSqlServerFile;
    /// <summary>
    /// Holds the last error recorded by any step or entity. Later errors overwrite earlier ones,
    /// and Generate throws this one after all steps have been awaited.
    /// </summary>
    private Exception? currentException;

    /// <summary>
    /// Each switch defaults to true and gates one part of the run. GenerateDatabaseBackup gates the
    /// SQL Server export and GenerateDatabaseFile gates the SQLite file. ReGenerateAllEntities also
    /// decides whether the output folders are cleared.
    /// </summary>
    public bool ValidateModel { get; set; } = true;
    public bool AssureObjectsProjectIsPublished { get; set; } = true;
    public bool ReGenerateAllEntities { get; set; } = true;
    public bool IncrementVersion { get; set; } = true;
    public bool UpdatePackageReferences { get; set; } = true;
    public bool GenerateApplicationProjects { get; set; } = true;
    public bool GenerateServiceProjects { get; set; } = true;
    public bool GenerateDatabaseFile { get; set; } = true;
    public bool GenerateDatabaseBackup { get; set; } = true;


    public CodeGenerator(IObjectAdministration admin)
    {
        this.admin = admin;
    }

    /// <summary>
    /// The last-write time of version.txt in the project folder marks the previous generation. If
    /// the file is absent, the smallest SQL Server datetime is returned, so every model row with a
    /// later UpdatedOn counts as changed.
    /// </summary>
    public static DateTime LastGeneratedOn
    {
        get
        {
            var file = Path.Combine(SourceCodeSettings.ProjectFolder, "version.txt");
            return File.Exists(file) ? new FileInfo(file).LastWriteTime : SqlDateTime.MinValue.Value;
        }
    }

    /// <summary>
    /// Returns a message only when validation fails and null on success. Errors from the three
    /// generation steps surface as a thrown exception instead.
    /// </summary>
    public string? Generate()
    {
        // Reset here so an error left from an earlier run on the same instance is not thrown
        // again.
        currentException     = null;
        // Captured before any step runs, because the incremental entity selection depends on it.
        lastGeneratedOnCache = LastGeneratedOn;

        if (ValidateModel)
        {
            try
            {
                // A validation failure becomes a user message rather than an exception, and none
                // of the generation steps start.
                admin.Await(validateModel);
            }
            catch (Exception exception)
            {
                return "Model could not be validated:\n- "
                       + exception.Message
                       + "\nPlease correct this and try again.";
            }
        }

        // The database steps record their errors instead of throwing them; the source-code step
        // records and rethrows.
        var steps = new List<VoidBackgroundWorkerMethod>
                    {
                        generateSourceCode,
                        generateSqlServerFile,
                        generateSqliteFile
                    };
        admin.Await(steps);

        // Errors stored by the steps surface here, including errors from steps that caught their
        // own exceptions.
        if (currentException != null)
            throw currentException;

        return null;
    }

    private void validateModel(BackgroundWorker? worker)
    {
        new ModelValidator(worker).Validate();
    }

    private void generateSourceCode(BackgroundWorker? worker)
    {
        var from = DateTime.Now;

        // Counted up front so that per-item progress has a denominator. It uses the same entity
        // source, all or touched, that generateEntityFiles will walk.
        maxGenerateSteps    = getAllObjectsCount();
        currentGenerateStep = 0;

        try
        {
            if (AssureObjectsProjectIsPublished)
            {
                assureObjectsProjectPublished(worker);
            }

            // Must run before entity generation, because on a full regeneration it clears the
            // output folders.
            assureFolders(worker);
            generateEntityFiles(worker);
            // Both names files are built from all entities, whatever ReGenerateAllEntities says.
            writeEntityNamesFile(worker);
            assureEntityNamesFileIncludedProject(worker);
            writeDatabaseTableNamesFile(worker);
            assureDatabaseTableNamesFileIncludedInProject(worker);
            
            // The core solution gets migration tasks and any other solution gets data migration
            // tasks. object.Equals also copes with a null solution name.
            if (object.Equals(SourceCodeSettings.SolutionName, Product.CoreName))
            {
                assureAllMigrationTaskFiles(worker);
            }
            else
            {
                assureAllDataMigrationTaskFiles(worker);
            }

            if (GenerateApplicationProjects)
            {
                assureApplicationProjects(worker);
            }

            if (GenerateServiceProjects)
            {
                assureServiceProjects(worker);
            }

            if (IncrementVersion)
            {
                increaseVersion(worker);
            }

            // Runs whether or not IncrementVersion is set. Like the other helpers, it takes the
            // current step and returns the advanced one.
            touchVersionFile(worker);

            if (UpdatePackageReferences)
            {
                // The async update is blocked on because this step runs as a synchronous
                // background-worker method.
                updateNugetPackageVersions(worker).GetAwaiter().GetResult();
            }
        }
        catch (Exception ex)
        {
            // Stored before rethrowing, so the final check in Generate also sees it.
            currentException = ex;

            throw;
        }
        finally
        {
            // Reports the closing progress and logs the elapsed time on both success and failure.
            worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                                   "all source code generated");
            Log.LogDuration(MethodInfo.GetCurrentMethod(), from);
        }
    }

    private void increaseVersion(BackgroundWorker? worker)
    {
        // The helper starts from the current step and returns the advanced count. That count must
        // be stored back so that later progress continues from it.
        var v = new VersionHelper(worker, maxGenerateSteps, currentGenerateStep);
        currentGenerateStep = v.IncreaseVersion();
    }

    private void touchVersionFile(BackgroundWorker? worker)
    {
        var v = new VersionHelper(worker, maxGenerateSteps, currentGenerateStep);
        currentGenerateStep = v.TouchVersionFile();
    }

    private void generateSqlServerFile(BackgroundWorker? worker)
    {
        // Gated by GenerateDatabaseBackup, not by GenerateDatabaseFile.
        if (!GenerateDatabaseBackup) return;
        
        var folder = new DirectoryInfo(SourceCodeSettings.SolutionFolder);
        // Every SolutionName.sql anywhere below the solution folder is deleted first, so a failed
        // export leaves no outdated file behind.
        var files  = folder.GetFiles(SourceCodeSettings.SolutionName + ".sql", SearchOption.AllDirectories);

        foreach (var file in files)
        {
            Log.Verbose($"{MethodInfo.GetCurrentMethod()?.Fullname()}: deleting {file.FullName}");
            File.Delete(file.FullName);
        }

        try
        {
            // These counters are passed to the exporter by value, so they only give its starting
            // point.
            maxGenerateSqlServerFile     = 4;
            currentGenerateSqlServerFile = 0;

            generateDatabaseExportSqlServer(worker);
        }
        catch (Exception ex)
        {
            // Recorded and logged but not rethrown; Generate throws it once the step list has
            // finished.
            currentException = ex;
            Log.Error(ex, "error while generating sql server file");
        }
    }

    private void generateSqliteFile(BackgroundWorker? worker)
    {
        if (!GenerateDatabaseFile) return;
        
        var folder = new DirectoryInfo(SourceCodeSettings.SolutionFolder);
        // Old database files are removed from all subfolders, not only from the folder that gets
        // rewritten.
        var files  = folder.GetFiles(SourceCodeSettings.SolutionName + ".sqlite3", SearchOption.AllDirectories);

        foreach (var file in files)
        {
            Log.Verbose($"{MethodInfo.GetCurrentMethod()?.Fullname()}: deleting {file.FullName}");
            File.Delete(file.FullName);
        }

        try
        {
            currentGenerateSqliteFile = 0;

            // A SQLite user database is copied as is, in 3 steps. Otherwise the data is dumped to
            // SolutionName.sqlite by an external tool and then loaded into a new database, in 4
            // steps. Conversion needs that dump, so the two calls must stay in this order. On that
            // path the counter goes from 0 to 1 after the dump and to 2 after conversion, out of
            // 4.
            if (DatabaseSettings.UserDatabase.IsSqlite)
            {
                maxGenerateSqliteFile = 3;

                copyModelToSolutionFolder(worker);
            }
            else
            {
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

    private void generateEntityFiles(BackgroundWorker? worker)
    {
        // Incremental mode walks only the entities changed since the cached timestamp. A null list
        // is handled further down.
        IList<Entity>? list = ReGenerateAllEntities
                                  ? Entity.AllObjects()
                                  : touchedEntities();

        if (list != null)
        {
            foreach (var entity in list)
            {
                // Incremented before reporting, so the first entity reports step 1, in line with
                // the total from getAllObjectsCount.
                currentGenerateStep++;
                worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                                       $"source code for entity \"{entity}\"");

                entity.AttributeSearchString = null;
                entity.GenerateSourceCode();
                entity.GenerateServiceSourceCode();
                entity.AssureHtmlTemplate();

                // Entities keep their own error instead of throwing. Only the last error seen is
                // kept, and the loop carries on with the next entity.
                if (entity.CurrentException != null)
                {
                    currentException = entity.CurrentException;
                }
            }
        }
        else
        {
            // An empty list lets the Except below run, so every ModelData entity then gets service
            // code.
            list = new List<Entity>();
        }

        // Entities outside the list above that are flagged ModelData still get their service code.
        // These do not advance the step counter.
        var serviceOnlyEntities = Entity
                                  .AllObjects()?
                                  .Except(list)
                                  .Where(x => x.ModelData == true)
                                  .ToList();

        if (serviceOnlyEntities != null)
        {
            foreach (var entity in serviceOnlyEntities)
            {
                worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                                       $"service code for entity \"{entity}\"");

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
    /// Loads the SolutionName.sqlite SQL dump written by generateDatabaseExportSqlite into a new
    /// SolutionName.sqlite3 database with the sqlite3 shell, then deletes the dump.
    /// </summary>
    private void generateDatabaseFile(BackgroundWorker? worker)
    {
        worker?.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile),
                               "convert sql file to sqlite database");

        var fileShort = SourceCodeSettings.SolutionName;

        var sqliteFileShort = fileShort + ".sqlite3";
        var sqliteFile      = Path.Combine(SourceCodeSettings.SolutionFolder, sqliteFileShort);

        // Removed first so the script runs against an empty database rather than adding to old
        // tables.
        if (File.Exists(sqliteFile))
            File.Delete(sqliteFile);

        var sqlFileShort = fileShort + ".sqlite";
        var sqlFile      = Path.Combine(SourceCodeSettings.SolutionFolder, sqlFileShort);

        if (!File.Exists(sqlFile)) throw new Exception("database dump file not found: " + sqlFile);

        // sqlite3.exe is expected next to the running application. The relative file names in the
        // arguments resolve against WorkingDirectory, which is the solution folder.
        var file = Path.Combine(AppContext.BaseDirectory, "sqlite3.exe");
        // For the sqlite3 shell, the first argument names the database to open or create and the
        // next one is run as a command. ".read" executes the SQL in the dump file.
        var psi = new ProcessStartInfo
                  {
                      FileName         = file,
                      ArgumentList     = { sqliteFileShort, $".read {sqlFileShort}" },
                      WorkingDirectory = SourceCodeSettings.SolutionFolder
                  };
        var p = new ConsoleProcess(psi,
                                   worker,
                                   currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile),
                                   "convert sql file to sqlite database",
                                   10);

        try
        {
            p.Start();
        }
        catch (Exception ex)
        {
            // The wrapped exception carries the process output, so the tool's own message appears
            // in the error.
            throw new Exception($"{MethodInfo.GetCurrentMethod()?.Name} failed: {p.Output()}", ex);
        }

        // Only reached on success; on failure the dump file is kept.
        File.Delete(sqlFile);

        currentGenerateSqliteFile++;
        worker?.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile),
                               "converted sql file to sqlite database");
    }

    /// <summary>
    /// Runs export2sqlce.exe with the user database connection string, the target path and the
    /// argument sqlite. This produces the dump that generateDatabaseFile later reads.
    /// </summary>
    private void generateDatabaseExportSqlite(BackgroundWorker? worker)
    {
        worker?.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile),
                               "write sql file (sqlite)");

        // Created because the tool writes the dump into this folder.
        Directory.CreateDirectory(SourceCodeSettings.SolutionFolder);

        var    dumpExeFile   = "export2sqlce.exe";
        string dumpFileName  = SourceCodeSettings.SolutionName + ".sqlite";
        string dumpFilePath  = Path.Combine(SourceCodeSettings.SolutionFolder, dumpFileName);


        // Unlike sqlite3.exe, this tool is given by bare name, so it is found by the normal
        // process search rules rather than in the application folder.
        var psi = new ProcessStartInfo
                  {
                      FileName     = dumpExeFile,
                      ArgumentList = { DatabaseSettings.UserDatabase.ConnectionString(), dumpFilePath, "sqlite" }
                  };
        var p = new ConsoleProcess(psi,
                                   worker,
                                   currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile),
                                   "write sql file (sqlite)",
                                   10);

        try
        {
            p.Start();
            // MergeFiles runs on the dump path after Start returns, and its failures are wrapped
            // together with the tool's output.
            dumpFilePath.MergeFiles();
        }
        catch (Exception ex)
        {
            throw new Exception($"{MethodInfo.GetCurrentMethod()?.Name} failed: {p.Output()}", ex);
        }

        currentGenerateSqliteFile++;
        worker?.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile),
                               "sql file written (sqlite)");
    }

    /// <summary>
    /// Writes SolutionName.sql into the solution folder through SqlServerExporter. The counters go
    /// in by value, so this class's SQL Server counter is not advanced here.
    /// </summary>
    private void generateDatabaseExportSqlServer(BackgroundWorker? worker)
    {
        var dumpFileName = SourceCodeSettings.SolutionName;
        var dumpFolder   = SourceCodeSettings.SolutionFolder;
        var dumpFilePath = dumpFileName + ".sql";

        var dumper = new SqlServerExporter(dumpFolder, dumpFilePath);
        dumper.ExportDatabase(worker, currentGenerateSqlServerFile, maxGenerateSqlServerFile);
    }

    /// <summary>
    /// Emits a C# static class DatabaseTables with one property per entity that has both a
    /// technical name and a table name; entities missing either are skipped. For example,
    /// TechnicalName Customer with DatabaseTableName tblCustomer gives public static string
    /// Customer =&gt; "tblCustomer";
    /// </summary>
    private string sourceCodeForDatabaseTableNamesFile(IList<Entity> allEntities)
    {
        var source = new StringBuilder();
        source.AppendLine($"// Generated by {Product.Name}");
        source.AppendLine("// Do not modify the contents of this file with the code editor.");
        source.AppendLine("// Changes will be overwritten when generating code again.");

        source.AppendLine();
        source.AppendLine();
        source.AppendLine($"namespace {SourceCodeSettings.NamespaceNames}");
        source.AppendLine("{");
        source.AppendLine("    public static class DatabaseTables");
        source.AppendLine("    {");

        foreach (var entity in allEntities)
        {
            var entityName = entity.TechnicalName;
            var tableName  = entity.DatabaseTableName;

            if (string.IsNullOrEmpty(entityName)) continue;

            if (string.IsNullOrEmpty(tableName)) continue;

            source.AppendLine($"         public static string {entityName} => \"{tableName}\";");
        }

        source.AppendLine("    }");
        source.AppendLine("}");

        return source.ToString();
    }

    /// <summary>
    /// Same header and layout, but the class is Entities and each property returns its own name, so
    /// Customer gives Customer =&gt; "Customer".
    /// </summary>
    private string sourceCodeForEntityNamesFile(IList<Entity> allEntities)
    {
        var source = new StringBuilder();
        source.AppendLine($"// Generated by {Product.Name}");
        source.AppendLine("// Do not modify the contents of this file with the code editor.");
        source.AppendLine("// Changes will be overwritten when generating code again.");

        source.AppendLine();
        source.AppendLine();
        source.AppendLine($"namespace {SourceCodeSettings.NamespaceNames}");
        source.AppendLine("{");
        source.AppendLine("    public static class Entities");
        source.AppendLine("    {");

        foreach (var entity in allEntities)
        {
            var name = entity.TechnicalName;

            if (string.IsNullOrEmpty(name)) continue;

            source.AppendLine($"         public static string {name} => \"{name}\";");
        }

        source.AppendLine("    }");
        source.AppendLine("}");

        return source.ToString();
    }

    /// <summary>
    /// Always reads all entities, so the file lists the whole model even on an incremental run.
    /// Encoding.UTF8 makes WriteAllText write a byte order mark.
    /// </summary>
    private void writeDatabaseTableNamesFile(BackgroundWorker? worker)
    {
        worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                               MethodInfo.GetCurrentMethod()?.Name.Humanize() ?? "");

        var allEntities = Entity.AllObjects();
        var source      = sourceCodeForDatabaseTableNamesFile(allEntities);
        File.WriteAllText(PathProvider.DatabaseTableNamesFile, source, Encoding.UTF8);
    }

    private void writeEntityNamesFile(BackgroundWorker? worker)
    {
        worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                               MethodInfo.GetCurrentMethod()?.Name.Humanize() ?? "");

        var allEntities = Entity.AllObjects();
        var source      = sourceCodeForEntityNamesFile(allEntities);
        File.WriteAllText(PathProvider.EntityNamesFile, source, Encoding.UTF8);
    }

    /// <summary>
    /// The post-increment reports the current step and then advances the counter by one.
    /// </summary>
    private async Task updateNugetPackageVersions(BackgroundWorker? worker)
    {
        worker?.ReportProgress(currentGenerateStep++.PercentageFrom(maxGenerateSteps),
                               nameof(updateNugetPackageVersions).Humanize() ?? "");

        // Packages are handled one after another. A failed lookup only logs a warning, and the
        // remaining packages are still processed.
        await updateAssembyReferenceVersionUsingNuget("ixvivia.de.Charis.Interfaces", ".Interfaces");
        await updateAssembyReferenceVersionUsingNuget("ixvivia.de.Charis.Tools", ".Tools");
        await updateAssembyReferenceVersionUsingNuget("ixvivia.de.Charis.Conf", ".Conf");
        await updateAssembyReferenceVersionUsingNuget("ixvivia.de.Charis.Objects", ".Objects");
        await updateAssembyReferenceVersionUsingNuget("ixvivia.de.Charis.Forms.Tools", ".Forms.Tools");
        await updateAssembyReferenceVersionUsingNuget("ixvivia.de.Charis.ServiceBase", ".ServiceBase");
        // The empty suffix targets the base package. Its prefix "ixvivia.de.Charis" also begins
        // the longer ids, and the replacement relies on the closing quote or comma that follows.
        await updateAssembyReferenceVersionUsingNuget("ixvivia.de.Charis", "");
        await updateAssembyReferenceVersionUsingNuget("ixvivia.de.Charis.BlazorBase", ".BlazorBase");
    }

    /// <summary>
    /// Asks NuGet for the newest version of the package and rewrites the matching references. A
    /// null result or any exception only logs a warning, so an unreachable feed never stops
    /// generation.
    /// </summary>
    private async Task updateAssembyReferenceVersionUsingNuget(string packageId, string projectSuffix)
    {
        Log.Verbose($"{MethodInfo.GetCurrentMethod()?.Fullname()}: {packageId}, {projectSuffix}");

        // get latest version
        try
        {
            var newVersion = await NuGetHelper.GetLatestVersion(packageId);

            if (newVersion == null)
            {
                Log.Warning($"{MethodInfo.GetCurrentMethod()?.Fullname()}: could not retrieve version for package id {packageId}");
                return;
            }

            Log.Verbose($"{MethodInfo.GetCurrentMethod()?.Fullname()}: {packageId}, {projectSuffix}: {newVersion}");
            replaceVersion(projectSuffix, newVersion);
        }
        catch (Exception)
        {
            Log.Warning($"{MethodInfo.GetCurrentMethod()?.Fullname()}: could not retrieve version for package id {packageId}");
        }
    }

    /// <summary>
    /// Rewrites four kinds of version references under the solution folder: packages.config
    /// entries, csproj Reference versions, HintPath package folders and PackageReference versions.
    /// Each call gets the text that precedes the version and the character that ends it.
    /// </summary>
    private void replaceVersion(string projectSuffix, Version newVersion)
    {
        // packages.config
        // <package id="ixvivia.de.Charis.Tools" version="1.1.43" targetFramework="net6.0" />
        FileContentHelper.ReplaceContentInAllFiles(SourceCodeSettings.SolutionFolder,
                                                   "packages.config",
                                                   $"<package id=\"ixvivia.de.Charis{projectSuffix}\" version=\"",
                                                   "\"",
                                                   newVersion);

        // csproj Reference
        // <Reference Include="de.ixvivia.Charis.Tools, Version=1.1.43.0, Culture=neutral, processorArchitecture=MSIL">
        //   <HintPath>..\packages\ixvivia.de.Charis.Tools.1.1.43\lib\net6.0\de.ixvivia.Charis.Tools.dll</HintPath>
        // </Reference>
        FileContentHelper.ReplaceContentInAllFiles(SourceCodeSettings.SolutionFolder,
                                                   "*.csproj",
                                                   $"<Reference Include=\"de.ixvivia.Charis{projectSuffix}, Version=",
                                                   ",",
                                                   newVersion);
        // With an empty suffix, the HintPath prefix would be ixvivia.de.Charis followed by a dot,
        // which also begins every longer package folder. The base package therefore uses a pattern
        // that requires a digit right after that dot.
        if (projectSuffix.Length > 0)
            FileContentHelper.ReplaceContentInAllFiles(SourceCodeSettings.SolutionFolder,
                                                       "*.csproj",
                                                       $"<HintPath>..\\packages\\ixvivia.de.Charis{projectSuffix}.",
                                                       "\\",
                                                       newVersion);
        else
            replaceBaseHintPathVersion(newVersion);
        
        // csproj PackageReference
        // <PackageReference Include="ixvivia.de.Charis.BlazorBase" Version="5.0.44.915">
        FileContentHelper.ReplaceContentInAllFiles(SourceCodeSettings.SolutionFolder,
                                                   "*.csproj",
                                                   $"<PackageReference Include=\"ixvivia.de.Charis{projectSuffix}\" Version=\"",
                                                   "\"",
                                                   newVersion);
    }

    /// <summary>
    /// For example, ..\packages\ixvivia.de.Charis.5.0.44.915\ gets its version part replaced with
    /// newVersion. ..\packages\ixvivia.de.Charis.Tools.1.1.43\ does not match, because T is not a
    /// digit.
    /// </summary>
    private static void replaceBaseHintPathVersion(Version newVersion)
    {
        foreach (var file in Directory.GetFiles(SourceCodeSettings.SolutionFolder, "*.csproj", SearchOption.AllDirectories))
        {
            string   content;
            Encoding encoding;
            // The second argument detects the encoding from a byte order mark. CurrentEncoding is
            // read after ReadToEnd because detection happens on the first read, and the using
            // block closes the file before it is rewritten.
            using (var reader = new StreamReader(file, true))
            {
                content  = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
            }

            // Group 1 keeps the prefix, and the version up to its closing backslash is replaced,
            // so the lib path that follows stays unchanged.
            var updated = Regex.Replace(content,
                                        @"(<HintPath>\.\.\\packages\\ixvivia\.de\.Charis\.)\d[^\\]*\\",
                                        m => m.Groups[1].Value + newVersion + "\\");

            // Files without a match are left untouched, and rewritten files keep the encoding
            // detected when they were read.
            if (updated != content)
                File.WriteAllText(file, updated, encoding);
        }
    }

    private void assureObjectsProjectPublished(BackgroundWorker? worker)
    {
        worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                               MethodInfo.GetCurrentMethod()?.Name.Humanize() ?? "");

        TypeExtension.PublishObjectsProject(SourceCodeSettings.ProjectFolder);
    }

    private void assureFolders(BackgroundWorker? worker)
    {
        worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                               MethodInfo.GetCurrentMethod()?.Name.Humanize() ?? "");

        // Folders are always created. Clearing them only on a full regeneration keeps the output
        // of untouched entities in incremental mode.
        SourceCodeSettings.AssureFolders();

        if (ReGenerateAllEntities)
        {
            SourceCodeSettings.ClearFolders();
        }
    }

    private void assureServiceProjects(BackgroundWorker? worker)
    {
        // Same hand-off as in increaseVersion: the step goes in and the advanced step is stored
        // back.
        var generator = new ServiceGenerator(worker, maxGenerateSteps, currentGenerateStep);
        currentGenerateStep = generator.Generate();
    }

    private void assureApplicationProjects(BackgroundWorker? worker)
    {
        var generator = new ApplicationGenerator(worker,maxGenerateSteps, currentGenerateStep);
        currentGenerateStep = generator.Generate();
    }

    private void assureAllDataMigrationTaskFiles(BackgroundWorker? worker)
    {
        var all = DataMigrationTask.AllObjects();

        // The folder is created only when there is at least one task.
        if (all.Any())
            Directory.CreateDirectory(SourceCodeSettings.DataMigrationTasksFolder);

        foreach (var task in all)
        {
            currentGenerateStep++;
            worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                                   $"data migration task \"{task}\"");

            task.GenerateSourceCode();
            // Data migration task files are also added to the project, which the migration tasks
            // below are not.
            CodeGenrator.AssureFileIncludedProject(task.RelativeSourceCodePath());
        }
    }

    private void assureAllMigrationTaskFiles(BackgroundWorker? worker)
    {
        var all = MigrationTask.AllObjects();

        if (all.Any())
            Directory.CreateDirectory(SourceCodeSettings.MigrationTasksFolder);

        foreach (var task in all)
        {
            currentGenerateStep++;
            worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                                   $"migration task \"{task}\"");

            task.GenerateSourceCode();
        }
    }

    private void assureDatabaseTableNamesFileIncludedInProject(BackgroundWorker? worker)
    {
        worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                               MethodInfo.GetCurrentMethod()?.Name.Humanize() ?? "");

        CodeGenrator.AssureFileIncludedProject(PathProvider.DatabaseTableNamesFileRelative);
    }

    private void assureEntityNamesFileIncludedProject(BackgroundWorker? worker)
    {
        worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
                               MethodInfo.GetCurrentMethod()?.Name.Humanize() ?? "");

        CodeGenrator.AssureFileIncludedProject(PathProvider.EntityNamesFileRelative);
    }

    /// <summary>
    /// When the user database is already SQLite, its file is copied straight to
    /// SolutionName.sqlite3 instead of being dumped and reloaded. Progress reuses the dump
    /// messages.
    /// </summary>
    private void copyModelToSolutionFolder(BackgroundWorker? worker)
    {
        worker?.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile),
                               "write sql file (sqlite)");

        Directory.CreateDirectory(SourceCodeSettings.SolutionFolder);

        var modelDumpFileName = SourceCodeSettings.SolutionName + ".sqlite3";
        var modelDumpFilePath = Path.Combine(SourceCodeSettings.SolutionFolder, modelDumpFileName);

        // File.Copy without overwrite throws if the target exists, so any old copy is deleted
        // first.
        if (File.Exists(modelDumpFilePath))
        {
            File.Delete(modelDumpFilePath);
        }

        File.Copy(DatabaseSettings.UserDatabase.File, modelDumpFilePath);

        currentGenerateSqliteFile++;
        worker?.ReportProgress(currentGenerateSqliteFile.PercentageFrom(maxGenerateSqliteFile),
                               "sql file written (sqlite)");
    }

    /// <summary>
    /// The total only serves as the progress denominator. The entity part comes from the same
    /// source generateEntityFiles uses, either all entities or the touched ones.
    /// </summary>
    private int getAllObjectsCount()
    {
        var entities = ReGenerateAllEntities
                           ? Entity.AllObjects()
                           : touchedEntities();

        var tasks            = MigrationTask.AllObjects();
        var dataTasks        = DataMigrationTask.AllObjects();
        var applications     = Application.AllObjects();
        var services         = Service.AllObjects();
        var serviceTemplates = Application.AllObjects();

        return entities.Count + tasks.Count + dataTasks.Count + applications.Count + services.Count +
               serviceTemplates.Count;
    }

    /// <summary>
    /// Returns each entity with a related model row whose UpdatedOn is later than
    /// lastGeneratedOnCache. The rows checked are attributes, behaviors reached through form views
    /// or their widgets, document templates, the entity row itself, form views, widgets, table
    /// views and columns, and user entry points with their privileges. Duplicates from union all do
    /// not matter inside IN.
    /// </summary>
    private IList<Entity> touchedEntities()
    {
        var x = lastGeneratedOnCache;
        // The timestamp is written with second precision and a T between date and time, dropping
        // fractions. This lowers the threshold to the whole second, so a row updated later within
        // that second still compares greater.
        var sql = $"""
                   select distinct
                       {Entity.GetColumnNamesAsString("x")}
                   from
                       [{Entity.TableName}] x
                   where
                       x.Id in (
                           select a.[Entity] from [Attribute] a where a.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                           union all select fv.[Entity] from [Behavior] b inner join [ViewBehavior] vb on vb.Behavior=b.Id inner join [FormView] fv on fv.Id=vb.[FormView] where b.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}' or vb.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                           union all select fv.[Entity] from [Behavior] b inner join [ViewBehavior] vb on vb.Behavior=b.Id inner join [FormViewWidget] fvw on fvw.Id=vb.[FormViewWidget] inner join [FormView] fv on fv.Id=fvw.[FormView] where b.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}' or vb.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                           union all select dt.[Entity] from [DocumentTemplate] dt where dt.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                           union all select e.Id from [Entity] e where e.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                           union all select fv.[Entity] from [FormView] fv where fv.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                           union all select fv.[Entity] from [FormViewWidget] fvw inner join [FormView] fv on fv.Id=fvw.[FormView] where fvw.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                           union all select tv.[Entity] from [TableView] tv where tv.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                           union all select tv.[Entity] from [TableViewColumn] tvc inner join [TableView] tv on tv.Id=tvc.[TableView] where tvc.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                           union all select uep.[Entity] from [UserEntryPoint] uep where [UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                           union all select uep.[Entity] from [UserEntryPointPrivilege] uepp inner join [UserEntryPoint] uep on uep.Id=uepp.[UserEntryPoint] where uepp.[UpdatedOn]>'{x:yyyy-MM-dd}T{x:HH:mm:ss}'
                       )
                   """;
        var list = Abstract.Object.ObjectsUsingSql<Entity>(sql,null);
        return list;
    }
}
