/*
 * Brings a user database in line with a model database and the running objects assemblies, and
 * sets up Serilog file logging. CheckUserDatabase returns early when the DatabaseProperty table
 * holds, for each objects assembly, a version equal to that assembly's full version. Otherwise it
 * creates the File table, creates model tables and columns, copies flagged model data and runs
 * pending data migration tasks, then records the assembly versions. The steps share the table-name
 * cache in BootstrapEntity, which is reset after schema changes, and a cached list of loaded
 * objects assemblies. Versions are written only after every step succeeds, so a failure makes the
 * next call repeat the whole check.
 */
namespace de.ixvivia.Charis.Objects.Bootstrap;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using de.ixvivia.Charis.Tools;
using Serilog.Sinks.File;
using System.Collections;
using System.Reflection;
using System.Text;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Names;
using Log = de.ixvivia.Charis.Conf.Tracing.Log;

using static de.ixvivia.Charis.Objects.Properties.Resources;

/// <summary>
/// Ensures database compatiblity with application.
/// </summary>
public static class Bootstrapper
{

    public static bool LogSql = false;

    /// <summary>
    /// Shared by the logger through MinimumLevel.ControlledBy, so assigning MinimumLevel later
    /// changes the level of the live logger without rebuilding it.
    /// </summary>
    public static readonly LoggingLevelSwitch LoggingLevelSwitch;

    static Bootstrapper()
    {

        // Picks Debug when the assembly name ends with one of five suffixes, ignoring case:
        // "Foo.Service" gives Debug, "Foo" gives Information. A null name makes each `?.` yield
        // null, and `== true` turns that into false. ConfigureLogger overwrites this level at its
        // end, so this value only governs events logged before that point.
        LoggingLevelSwitch = Product.AssemblyName?.EndsWith("-Dev", StringComparison.OrdinalIgnoreCase) == true
            || Product.AssemblyName?.EndsWith(".Service", StringComparison.OrdinalIgnoreCase) == true
            || Product.AssemblyName?.EndsWith(".Blazor", StringComparison.OrdinalIgnoreCase) == true
            || Product.AssemblyName?.EndsWith(".Test", StringComparison.OrdinalIgnoreCase) == true
            || Product.AssemblyName?.EndsWith("-Test", StringComparison.OrdinalIgnoreCase) == true
            ? new LoggingLevelSwitch(LogEventLevel.Debug)
            : new LoggingLevelSwitch(LogEventLevel.Information);
    }

    /// <summary>
    /// Configure logger according to configuration file.
    /// </summary>
    public static void SmartConfigureLogger()
    {

        // All three values are looked up under the current machine name.
        string logFolder = RuntimeSettings.GetConfigurationValue(Environment.MachineName, "LogFolder");
        string logFilename = RuntimeSettings.GetConfigurationValue(Environment.MachineName, "LogFilename");
        string logLevel = RuntimeSettings.GetConfigurationValue(Environment.MachineName, "logLevel");

        try
        {

            // The level text goes through ToLogEventLevel, so unrecognised text ends up as
            // Information rather than failing.
            ConfigureLogger(logFolder, logFilename, logLevel);

            Log.Information($"logging started with minimum level \"{LoggingLevelSwitch.MinimumLevel}\"");
        }
        catch (Exception ex)
        {
            // The new exception carries the three configured values and the original message text
            // in its message.
            throw new Exception($"failed to smart configure logger with folder \"{logFolder}\", filename \"{logFilename}\", level \"{logLevel}\": {ex.Message}");
        }
    }

    public static void CheckUserDatabase()
    {
        // Throws when there are no user database settings or the user database is not SQL Server,
        // so the rest of this method only runs for SQL Server.
        if (isValidated()) return;

        // Clears the cached table names so the checks below see the database as it is now.
        BootstrapEntity.ResetExistingTables();
        checkUserDatabase();
        // Reached only if every step succeeded. An exception skips it, and the next call runs the
        // full check again.
        updateValidation();
    }


    /// <summary>
    /// Create a new Serilog logger.
    /// </summary>
    /// <param name="logFolder"></param>
    public static void ConfigureLogger(string? logFolder = null, string? logFilename = null, string? logLevel = null)
    {

        // Empty or null product values fall back to fixed defaults, so the log path always has a
        // folder segment and a file prefix.
        string manufacturer = string.IsNullOrEmpty(Product.Manufacturer) ? "ixvivia.de" : Product.Manufacturer;
        string customerProduct = string.IsNullOrEmpty(Product.Name) ? "Charis" : Product.Name;

        // With Product.Name "Charis" and user "JDoe", the file name becomes "charis_jdoe_.log".
        // Serilog's daily rolling inserts the date before the extension, so the trailing
        // underscore separates the date from the user name.
        string defaultFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), manufacturer, "logs");
        string defaultFilename = customerProduct.ToLower() + "_" + Environment.UserName.ToLower() + "_.log";

        // `??` only replaces null, so an empty string passed in is kept as the folder or file
        // name.
        Logging.RootDirectory = logFolder ?? defaultFolder;
        Logging.Filename = logFilename ?? defaultFilename;
        Logging.OutputTemplate = "{Timestamp:HH:mm:ss.fff} [{Level}] {Message:lj}{NewLine}{Exception}";

        // Replaces the global Serilog logger. The path is joined with a backslash, and 31 daily
        // files are kept. Once a file reaches the 1 GB limit, Serilog writes nothing more to it
        // for that day, because rolling on size is not enabled.
        Serilog.Log.Logger = new LoggerConfiguration()

            .MinimumLevel.ControlledBy(LoggingLevelSwitch)

            .WriteTo.File(
                path: Logging.RootDirectory + @"\" + Logging.Filename,
                rollingInterval: RollingInterval.Day,
                outputTemplate: Logging.OutputTemplate,
                retainedFileCountLimit: 31,
                encoding: System.Text.Encoding.UTF8,
                fileSizeLimitBytes: 1024 * 1024 * 1024 // limit file size to 1 GB
                )

            .CreateLogger();

        // Runs while the switch still holds the level chosen in the static constructor, because
        // the configured level is applied only afterwards.
        Logging.LogStart();

        // optionally raise logging level
        //
        LoggingLevelSwitch.MinimumLevel = logLevel == null ? LogEventLevel.Information : logLevel.ToLogEventLevel();
    }

    /// <summary>
    /// Matches exact, case-sensitive names only. "debug", "Info" or any other text falls to
    /// Information.
    /// </summary>
    public static LogEventLevel ToLogEventLevel(this string name) => name switch
    {
        "Verbose" => LogEventLevel.Verbose,
        "Debug" => LogEventLevel.Debug,
        "Information" => LogEventLevel.Information,
        "Warning" => LogEventLevel.Warning,
        "Error" => LogEventLevel.Error,
        "Fatal" => LogEventLevel.Fatal,
        _ => LogEventLevel.Information,
    }; 

    /// <summary>
    /// Get all entities existing for a certain database settings.
    /// </summary>
    /// <param name="settings">Settings.</param>
    /// <returns>List of entities.</returns>
    public static IList<BootstrapEntity> GetEntities(DatabaseSettings settings, bool? modelData = null, bool? copyModelData = null)
    {

        // The start time feeds LogDuration in the finally block, so the duration is logged even
        // when the query throws.
        DateTime started = DateTime.Now;

        try
        {
            // Each call clears the existing-tables cache before reading entities.
            BootstrapEntity.ResetExistingTables();

            var sql = new StringBuilder();
            // "where 1=1" lets each optional filter be appended as "and ..." without tracking
            // which condition comes first. With modelData true and copyModelData null, exactly one
            // extra line is added.
            sql.AppendLine("select Id, Loid, CreatedOn, UpdatedOn, SortKey, TechnicalName, DatabaseTableName from Entity where 1=1");

            if (modelData.HasValue) sql.AppendLine($"and {Database.ToSqlEqualCondition("ModelData", modelData)}");
            if (copyModelData.HasValue) sql.AppendLine($"and {Database.ToSqlEqualCondition("CopyModelData", copyModelData)}");

            // Runs against the given settings rather than a default connection, and materialises
            // each row as a BootstrapEntity.
            return Object.ObjectsUsingSql<BootstrapEntity>(sql.ToString(), settings);

        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), started);
        }

    }
    
    /// <summary>
    /// Get all attributes for a certain database settings.
    /// </summary>
    /// <param name="settings">Settings.</param>
    /// <returns>List of attributes.</returns>
    public static IList<BootstrapAttribute> GetAttributes(DatabaseSettings settings, bool? modelData = null)
    {

        DateTime started = DateTime.Now;

        try
        {

            var sql = new StringBuilder();
            // Joins each attribute to its owning entity for the table name and to its attribute
            // type for the type's technical name. Because the joins are inner, attributes whose
            // entity or type row is missing are dropped.
            sql.AppendLine("select a.Id, a.Loid, a.CreatedOn, a.UpdatedOn, a.SortKey, a.TechnicalName, [at].TechnicalName as AttributeType, a.LanguageSpecific, a.MaximumCardinality, a.InverseAttribute, a.InverseAttributeTarget, a.RunCodeForValue, a.Transient, e.DatabaseTableName as TableName from Attribute a inner join Entity e on e.Id=a.Entity inner join AttributeType [at] on [at].Id=a.AttributeType where 1=1");

            // Prefixes the generated condition with "e.", so the filter applies to the owning
            // entity's ModelData column. This needs the helper's output to start with the column
            // name.
            if (modelData.HasValue) sql.AppendLine($"and e.{Database.ToSqlEqualCondition("ModelData", modelData)}");

            return Object.ObjectsUsingSql<BootstrapAttribute>(sql.ToString(), settings);

        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), started);
        }
    }

    #region Private implementation

    /// <summary>
    /// Check user database.
    /// </summary>
    private static void checkUserDatabase()
    {
        // Order matters here. The File table comes first, then tables and columns from the model.
        // Model data is copied next, into tables the previous step created. Migrations run only
        // once schema and model data are in place.
        assureTableFile();
        assureAllTablesAndColumns();
        assureModelData();

        runDataMigrations();

        // An optional second schema pass runs after the migrations when the runtime setting asks
        // for it.
        if (RuntimeSettings.ReassureAllTablesAndColumns)
        {
            assureAllTablesAndColumns();
        }
    }

    /// <summary>
    /// Run data migrations.
    /// </summary>
    static void runDataMigrations()
    {

        // run this before actually reading the DataMigrationTask rows
        //
        migrateDataMigrationTaskExecutions();

        // Null means there are no user database settings. An empty list means nothing is pending,
        // and both cases end here.
        IList<DataMigrationTask>? dataMigrationTasks = getNewDataMigrationTasks();
        if (dataMigrationTasks is null || !dataMigrationTasks.Any())
        {
            Log.Verbose("no data migration tasks to be executed");
            return;
        }

        else
        {
            Log.Verbose($"{dataMigrationTasks.Count} data migration task(s) to be executed");

            // Tasks run in SortKey order. runDataMigration rethrows, so the first failing task
            // stops the remaining ones and the exception leaves CheckUserDatabase before the
            // versions are recorded.
            foreach (DataMigrationTask dataMigrationTask in dataMigrationTasks)
            {
                runDataMigration(dataMigrationTask);
            }
        }
    }

    /// <summary>
    /// Run data migration task.
    /// </summary>
    /// <param name="dataMigrationTask">Task.</param>
    
    static void runDataMigration(DataMigrationTask dataMigrationTask)
    {
        
        Log.Debug($"executing data migration task \"{dataMigrationTask.ToFullString()}\"");

        // The execution row is written before the task runs and holds only the start time. A task
        // that fails keeps a row with no finish time, and the pending-task query only excludes
        // tasks with a finished execution, so the task is picked up again next time.
        var execution = DataMigrationTaskExecution.NewObject();

        execution.DataMigrationTaskRef = dataMigrationTask;
        execution.ExecutionStartedOn = DateTime.Now;

        execution.WriteToDatabase(info: true);

        try
        {
            //
            // main method call to run migration task
            //
            dataMigrationTask.Run();

            // The second write sets the finish time, which marks the task as done for
            // getNewDataMigrationTasks.
            execution.ExecutionFinishedOn = DateTime.Now;
            execution.WriteToDatabase(info: true);

            Log.Information($"data migration task \"{dataMigrationTask.ToFullString()}\" executed");
        }
        catch (Exception ex)
        {
            Log.Error(ex, $"error while executing data migration task \"{dataMigrationTask.ToFullString()}\"");
            // A bare throw keeps the original stack trace, so the caller sees where the task
            // actually failed.
            throw;
        }
    }

    /// <summary>
    /// Get all not-yet-performed migration tasks.
    /// </summary>
    /// <returns>Task list.</returns>
    static IList<DataMigrationTask>? getNewDataMigrationTasks()
    {

        DatabaseSettings? settings = DatabaseSettings.UserDatabase;
        if (settings is null) return null;

        // Without a file timestamp the current time is used. That matters only for SQLite, where
        // only tasks created after this moment count as new.
        var newestTimestamp = settings.FileTimestamp ?? DateTime.Now;

        // The literal drops fractional seconds: 10:15:30.700 becomes 10:15:30, so a task created
        // at 10:15:30.200 still passes the strict greater-than test.
        string sqlSnippetNewestTimestamp = $"mt.CreatedOn>'{newestTimestamp:yyyy-MM-dd} {newestTimestamp:HH:mm:ss}' ";
        // Excludes every task that has at least one execution row with a finish time, matched
        // through the Loid reference.
        string sqlSnippetNoFinishedExecution = "mt.Loid not in (select mt2.Loid from DataMigrationTask mt2 inner join DataMigrationTaskExecution mte on mte.DataMigrationTaskRef=mt2.Loid where mte.ExecutionFinishedOn is not null) ";

        // For SQLite, tasks must also be newer than the timestamp. For other databases only the
        // finished-execution filter applies.
        string sqlNewDataMigrations = settings.IsSqlite
            ? $"select mt.* from DataMigrationTask mt where {sqlSnippetNewestTimestamp}and {sqlSnippetNoFinishedExecution}order by mt.SortKey"
            : $"select mt.* from DataMigrationTask mt where {sqlSnippetNoFinishedExecution}order by mt.SortKey";

        return Object.ObjectsUsingSql<DataMigrationTask>(sqlNewDataMigrations, settings);
    }


    /// <summary>
    /// Migrate the old execution rows by loading DataMigrationTask and setting DataMigrationTaskRef instead.
    /// </summary>
    static void migrateDataMigrationTaskExecutions()
    {
        try
        {
            // Table and column names come from the generated name classes rather than string
            // literals.
            string dataMigrationTaskTable = Entities.DataMigrationTask;
            string dataMigrationTaskExecutionTable = Entities.DataMigrationTaskExecution;

            string ref1 = Attributes.DataMigrationTaskExecution.DataMigrationTaskRef;
            string ref2 = Attributes.DataMigrationTaskExecution.DataMigrationTask;

            // Uses SQL Server's update-with-join form. For old rows that reference the task by Id,
            // it sets the Loid reference and clears the Id column. Rows whose Loid reference is
            // already set are left alone, so repeated runs change nothing.
            string sql = $"update dmte set dmte.{ref1}=dmt.Loid, dmte.{ref2}=null from {dataMigrationTaskExecutionTable} dmte inner join {dataMigrationTaskTable} dmt on dmt.Id=dmte.{ref2} where dmte.{ref2} is not null and dmte.{ref1} is null";

            // Any failure of the update is swallowed, so the migration run continues.
            Database.ExecuteNonQuery(sql);
        }
        catch (Exception)
        {
        }
    }

    #region assureModelData
    /// <summary>
    /// Assure model data.
    /// </summary>
    static void assureModelData()
    {

        // Without a model database there is nothing to copy.
        DatabaseSettings? sourceSettings = DatabaseSettings.ModelDatabase;

        if (sourceSettings is null) return;

        DateTime started = DateTime.Now;

        try
        {
            // Only entities flagged both as model data and as data to copy are considered.
            var entities = GetEntities(sourceSettings,

                modelData: true,
                copyModelData: true);

            if (entities is null || !entities.Any()) return;

            foreach (var entity in entities)
            {
                // Compares Loid and UpdatedOn of the table in both databases. A null user database
                // makes modelDataUpdateRequired return false, so the `!` below is only reached
                // with a non-null target.
                if (!modelDataUpdateRequired(sourceSettings, DatabaseSettings.UserDatabase, entity.DatabaseTableName!)) continue;

                assureAllModelData(sourceSettings, DatabaseSettings.UserDatabase!, entity);
            }
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), started);
        }
    }

    /// <summary>
    /// Check all model data for target database. Delete all existing rows and override them from source settings.
    /// </summary>
    /// <param name="sourceSettings">Source model settings.</param>
    /// <param name="targetSettings">Target settings.</param>
    /// <param name="entity">Entity whose table is copied.</param>
    static void assureAllModelData(DatabaseSettings sourceSettings, DatabaseSettings targetSettings, BootstrapEntity entity)
    {
        if (sourceSettings is null) return;
        if (targetSettings is null) return;

        // When both sides are SQL Server, the table is copied set-based in one cross-database
        // statement. Otherwise rows go one by one through the object layer.
        if (sourceSettings.IsSqlServer && targetSettings.IsSqlServer)
        {
            //
            // Important since `UPDATED ON` time stamps are String only (not date) and then not sortable. We need to transfer the real time stamps without firing standard SQL functions like `current_timestamp` or `getdate()`.
            //
            assureAllModelDataSqlServer2SqlServer(sourceSettings, targetSettings, entity);
        }
        else
        {
            // convert model to database objects, since DB doesn't allow some symbols, eg. `ä` or `ö`

            string? targetTableName = entity?.DatabaseTableName;
            string? technicalEntityName = entity?.TechnicalName;
            string sourceDatabaseName = sourceSettings.Name!;

            string modelDatabaseNameWithoutSuffix = sourceSettings.NameWithoutSuffix!;

            if (string.IsNullOrEmpty(targetTableName)) return;
            if (string.IsNullOrEmpty(technicalEntityName)) return;
            if (string.IsNullOrEmpty(sourceDatabaseName)) return;
            if (string.IsNullOrEmpty(modelDatabaseNameWithoutSuffix)) return;

            // Resolves the generated type from the entity's technical name and the model database
            // name without suffix. It then calls that type's static AllObjects through reflection
            // to load every source row.
            IList? rows = Reflection.InvokeStaticMethod(TypeExtension.CodeType(technicalEntityName, modelDatabaseNameWithoutSuffix)!, "AllObjects", sourceSettings) as IList;
            if (rows is null || rows.Count == 0) return;

            foreach (var row in rows)
            {
                if (row is not Object modelObj) continue;

                // Each target row with the same key is deleted before the copy is inserted, which
                // replaces it. The key is Loid when Loid is the primary key, otherwise Id. Target
                // rows absent from the source are kept.
                var sql = RuntimeSettings.LoidAsPrimaryKey
                    ? $"delete from {targetTableName} where Loid='{modelObj.Loid}'"
                    : $"delete from {targetTableName} where Id={modelObj.Id}";

                Database.ExecuteNonQuery(targetSettings.ConnectionString(), sql, "delete model data row");

                // This lookup uses the full source database name, and a missing type aborts the
                // whole copy with an exception.
                Type? type = TypeExtension.CodeType(technicalEntityName, sourceDatabaseName);

                if (type is null)
                    throw new Exception($"no code type defined for \"{technicalEntityName}\"");

                var userObj = Activator.CreateInstance(type) as Object;
                if (userObj is null) continue;


                // DbSettings is set before copying, so the new object belongs to the target
                // database.
                userObj.DbSettings = targetSettings;
                userObj.CopyValuesFrom(modelObj); // with overriden `CopyValuesFrom` copy also CreatedOn and UpdatedOn

                userObj.UpdatedOn = modelObj.UpdatedOn; // CreatedOn already copied with `CopyValuesFrom`

                // Inserts with the source's timestamps, so the next modelDataUpdateRequired
                // comparison for this table finds matching rows.
                userObj.ForceCoreInsertIntoDatabase(targetSettings);
            }
        }
    }

    /// <summary>
    /// Copies entire table from one database to another.
    /// </summary>
    /// <param name="sourceSettings"></param>
    /// <param name="targetSettings"></param>
    /// <param name="entity"></param>
    static void assureAllModelDataSqlServer2SqlServer(DatabaseSettings sourceSettings, DatabaseSettings targetSettings, BootstrapEntity entity)
    {
        if (sourceSettings is null) return;
        if (targetSettings is null) return;

        var targetSqlConnectionString = targetSettings.ConnectionString()!;

        string? targetTableName = entity?.DatabaseTableName;
        string? technicalEntityName = entity?.TechnicalName;
        string sourceDatabaseName = sourceSettings.Name!;

        if (string.IsNullOrEmpty(targetTableName)) return;
        if (string.IsNullOrEmpty(technicalEntityName)) return;
        if (string.IsNullOrEmpty(sourceDatabaseName)) return;

        // Reads the column list from the generated type's static ColumnNames and joins it with
        // commas. The same list is used for both the insert and the select, so every name must
        // exist in both tables.
        string[]? columnNames = Reflection.GetStaticStringProperty(TypeExtension.CodeType(technicalEntityName, sourceDatabaseName)!, "ColumnNames") as string[];
        string? columns = columnNames is null ? null : columnNames.ToCommaSeparatedString();

        // A plain name "Unit" becomes "[model].dbo.[Unit]", while "s.Unit" becomes
        // "[model].[s.Unit]". The statements run on the target connection and reference the source
        // by name, so both databases must be reachable from that one connection.
        string tableNameWithSchema = targetTableName.Contains(".")

            ? $"[{sourceSettings.Name}].[{targetTableName}]"
            : $"[{sourceSettings.Name}].dbo.[{targetTableName}]";

        // Deletes only the target rows whose Id also exists in the source table. Other target rows
        // stay.
        string sql1 = $"delete from [{targetTableName}] where Id in (" +
            $"select Id from {tableNameWithSchema}" +
            $")";

        Database.ExecuteNonQuery(targetSqlConnectionString, sql1, $"delete model data {targetTableName}");

        // identity_insert lets the source Id values be inserted explicitly, and it is switched off
        // again in the same batch.
        string sql2 = $"set identity_insert [{targetTableName}] on;{Environment.NewLine}" +
            $"insert into [{targetTableName}] " +
            $"({columns}) " +
            $"select {columns} from {tableNameWithSchema};{Environment.NewLine}" +
            $"set identity_insert [{targetTableName}] off";

        Database.ExecuteNonQuery(targetSqlConnectionString, sql2, $"insert model data {targetTableName}");
    }

    /// <summary>
    /// Checks for mismatches of Loid and UpdatedOn values in source- and target database. Mismatches indicate a necessary update of the target database.
    /// </summary>
    /// <param name="sourceSettings">Database settings of source database.</param>
    /// <param name="targetSettings">Database settings of target database.</param>
    /// <param name="tableName">SQL table name which will be compared in source and target database.</param>
    /// <returns>True if an update of the target database is necessary. Otherwise false.</returns>
    static bool modelDataUpdateRequired(DatabaseSettings sourceSettings, DatabaseSettings targetSettings, string tableName)
    {

        if (sourceSettings is null) return false;
        if (targetSettings is null) return false;
        if (string.IsNullOrEmpty(tableName)) return false;

        // Only Loid and UpdatedOn are fetched, using the same table name on both sides.
        var sql = $"select x.Loid, x.UpdatedOn from {tableName} x";
           
        var sourceRows = Database.FetchAllRows(sourceSettings.ConnectionString()!, sql);
        var targetRows = Database.FetchAllRows(targetSettings.ConnectionString()!, sql);

        // An update is needed unless every source row has a target row with an equal Loid and the
        // same UpdatedOn to the second.
        return !isSubsetOf(sourceRows, targetRows);
    }

    static bool isSubsetOf(ICollection<IDictionary<string, object>>? sourceRows, ICollection<IDictionary<string, object>>? targetRows)
    {
        // Null source rows count as a subset of anything. Null target rows with non-null source
        // rows do not.
        if (sourceRows is null && targetRows is null) return true;
        if (sourceRows is null) return true; // target rows cannot be null, deleting a set of rows is always allowed
        if (targetRows is null) return false;

        // More source rows than target rows can never all be matched, so this rejects early.
        if (sourceRows.Count > targetRows.Count)
            return false; // source rows must not be greater than target rows

            foreach (var row in sourceRows)
        {
            // source row must match all target rows
            //
            var sourceLoid = row["Loid"];
            var sourceUpdatedOn = row["UpdatedOn"];

            // Linear search per source row. For example, source (A, 10:00:00.3) and targets (A,
            // 10:00:00.9) and (B, …) give a match, so no update is needed.
            var item = targetRows.FirstOrDefault(x => Equals(x["Loid"], sourceLoid)
                && sameDateTime(sourceUpdatedOn, x["UpdatedOn"]));

            if (item is null) return false;
        }

        return true;
    }

    static bool sameDateTime(object obj1, object obj2)
    {
        // Non-DateTime values such as DBNull never compare equal, so a row without UpdatedOn
        // always forces an update.
        if (obj1 is not DateTime datum1) return false;
        if (obj2 is not DateTime datum2) return false;

        // Comparing formatted strings truncates to whole seconds, ignoring milliseconds and
        // DateTimeKind.
        return Equals(datum1.ToString("yyyy-MM-dd HH:mm:ss"), datum2.ToString("yyyy-MM-dd HH:mm:ss"));
    }

    #endregion

    /// <summary>
    /// Assure all tables and columns by model settings.
    /// </summary>
    static void assureAllTablesAndColumns()
    {

        DatabaseSettings? modelDatabase = DatabaseSettings.ModelDatabase;
        DatabaseSettings? userSettings = DatabaseSettings.UserDatabase;

        if (modelDatabase is null) return;
        if (userSettings is null) return;

        DateTime started = DateTime.Now;

        try
        {
            // Reads all entities and attributes without filters. Tables are assured before
            // columns, since each column needs its table.
            var bootstrapEntities = GetEntities(modelDatabase);
            var bootstrapAttributes = GetAttributes(modelDatabase);

            if (bootstrapEntities is not null)
            {
                foreach (var bootstrapEntity in bootstrapEntities)
                {
                    bootstrapEntity.AssureDatabaseTable(userSettings);
                }
            }

            if (bootstrapAttributes is not null)
            {
                foreach (var bootstrapAttribute in bootstrapAttributes)
                {
                    bootstrapAttribute.AssureDatabaseColumn(userSettings);
                }
            }

            // Resets the table cache so later steps see the tables created here.
            BootstrapEntity.ResetExistingTables();
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), started);
        }
    }

    /// <summary>
    /// Assure file table by certain settings.
    /// </summary>
    static void assureTableFile()
    {

        DatabaseSettings? settings = DatabaseSettings.UserDatabase;
        if (settings is null) return;

        // Uses the cached table names and checks for "File" ignoring case.
        IList<string> existingTables = BootstrapEntity.GetExistingTablesCache(settings);

        if (existingTables.ContainsIgnoreCase("File")) return;

        Log.Debug("bootstrapping: creating database table for file");
        createFileTable(settings);
    }

    /// <summary>
    /// Create file table by certain settings.
    /// </summary>
    /// <param name="settings">Settings.</param>
    static void createFileTable(DatabaseSettings settings)
    {

        if (settings.IsSqlite)
        {

            // The key columns depend on LoidAsPrimaryKey, and text columns use nocase collation so
            // comparisons ignore case.
            string sql = 
                "create table [File] (" +
                getPrimaryKeyColumnsForSqlite(settings) +
                "[CreatedOn] datetime default (current_timestamp) not null, " +
                "[UpdatedOn] datetime default (current_timestamp) not null, " +
                "[SortKey] int null, " +
                "[Name] nvarchar(4000) null collate nocase, " +
                "[Extension] nvarchar(4000) null collate nocase, " +
                "[Size] nvarchar(4000) null collate nocase, " +
                "[Fullname] nvarchar(4000) null collate nocase, " +
                "[Content] image null" +
                ")";

            Database.ExecuteNonQuery(settings.ConnectionString(), sql, "sql initFile");
        }
        else
        {
            // The SQL Server script comes from resources. Lines holding only GO are replaced with
            // semicolons, because GO is a client batch separator rather than T-SQL. Only GO lines
            // wrapped in Environment.NewLine are replaced.
            string initFile = settings.LoidAsPrimaryKey ? initFileByLoid : initFileById;
            initFile = initFile.Replace(Environment.NewLine + "GO" + Environment.NewLine, ";" + Environment.NewLine);

            Database.ExecuteNonQuery(settings.ConnectionString(), initFile, "script initFile");
        }

        // Clears the cache so the new File table is seen by later lookups.
        BootstrapEntity.ResetExistingTables();
    }

    /// <summary>
    /// Return the pk column(s) for sqlite tables. Set to empty string if no PK column needed.
    /// </summary>
    /// <param name="settings"></param>
    /// <returns></returns>
    static string getPrimaryKeyColumnsForSqlite(DatabaseSettings settings) =>
        settings.LoidAsPrimaryKey ? "[Loid] uniqueidentifier not null, " : "[Id] integer primary key autoincrement not null, [Loid] uniqueidentifier not null, ";







    /// <summary>
    /// Check user database.
    /// </summary>
    /// <returns>True if the corresponding version for user database is valid.</returns>
    static bool isValidated()
    {

        var settings = DatabaseSettings.UserDatabase;
        if (settings is null) throw new Exception("no settings found for user database");

        if (!settings.IsSqlServer) throw new Exception("user database validation is supported for SQL-Server only");

        var assemblies = getObjectsAssemblies();

        return isValidated(assemblies);
    }

    /// <summary>
    /// Update database validation.
    /// </summary>
    static void updateValidation()
    {

        // Ensures the property table exists, then deletes and inserts, so each assembly key ends
        // up with one row holding the current version.
        var assemblies = getObjectsAssemblies();

        assureDatabasePropertyTable();
        deleteDatabaseValidation(assemblies);
        insertDatabaseValidation(assemblies);
    }

    /// <summary>
    /// Check user database.
    /// </summary>
    /// <param name="assemblies">Assemblies.</param>
    /// <returns>True if the corresponding version for user database is valid.</returns>
    static bool isValidated(IEnumerable<Assembly> assemblies)
    {

        var settings = DatabaseSettings.UserDatabase;
        if (settings is null) throw new Exception("no settings found for user database");

        // A newly created database is never treated as validated, so the full check runs.
        if (settings.IsNew) return false;

        assureDatabasePropertyTable();

        foreach (Assembly assembly in assemblies)
        {
            var assemblyInformation = new AssemblyInformation(assembly);
            var expectedAssemblyVersion = assemblyInformation.VersionFull ?? "";

            // The key is the assembly's simple name with single quotes doubled for the SQL
            // literal.
            string sql = $"select [Value] from [DatabaseProperty] where [Key]='{assembly.GetName().Name?.Replace("'", "''")}'";
            var row = Database.Fetch1Row(settings.ConnectionString(), sql);
            if (row is null) return false;

            var version = row["Value"] as string;
            if (!Equals(expectedAssemblyVersion, version)) return false;
        }

        return true;
    }

    /// <summary>
    /// Insert new database validation data.
    /// </summary>
    /// <param name="assemblies">Assemblies.</param>
    static void insertDatabaseValidation(IEnumerable<Assembly> assemblies)
    {
        foreach (Assembly assembly in assemblies)
        {
            var assemblyInformation = new AssemblyInformation(assembly);
            var assemblyVersion = assemblyInformation.VersionFull ?? "";

            string sqlInsert = $"insert into [DatabaseProperty] ([Key], [Value]) " +
                $"values ('{assembly.GetName().Name?.Replace("'", "''")}', '{assemblyVersion.Replace("'", "''")}')";

            Database.ExecuteNonQuery(sqlInsert);
        }
    }

    /// <summary>
    /// Delete existing database validation data.
    /// </summary>
    /// <param name="assemblies">Assemblies.</param>
    static void deleteDatabaseValidation(IEnumerable<Assembly> assemblies)
    {
        foreach (Assembly assembly in assemblies)
        {
            string sqlDelete = $"delete from [DatabaseProperty] where [Key]='{assembly.GetName().Name?.Replace("'", "''")}'";
            Database.ExecuteNonQuery(sqlDelete);
        }
    }

    /// <summary>
    /// Assure database table [DatabaseProperty].
    /// </summary>
    static void assureDatabasePropertyTable()
    {
        // Creates the table only when it is missing, and any failure while creating it is ignored.
        if (Database.TableExists("DatabaseProperty")) return;

        try
        {
            Database.ExecuteNonQuery("create table [DatabaseProperty]([Key] [nvarchar](4000) NOT NULL, [Value] [nvarchar](4000) NULL)");
        }
        catch (Exception)
        {
            // just do it if called first time
        }
    }

    /// <summary>
    /// Set only once shadow-copied assemblies were found and loaded. The two early returns below
    /// leave it null, so those paths repeat the lookup on every call.
    /// </summary>
    static IList<Assembly>? loadedObjectsAssemblies;

    /// <summary>
    /// Return the objects assembly. CAUTION: can be the projects itself or also a dll being referenced by a project.
    /// </summary>
    /// <returns>
    /// Objects assembly.
    /// </returns>
    static IList<Assembly> getObjectsAssemblies()
    {
        // Shadow assemblies stay loaded for the process lifetime, so the list is reused.
        if (loadedObjectsAssemblies is not null) return loadedObjectsAssemblies;

        Assembly? objectsAssembly;

        try
        {
            // Loads by display name, so Product.Name "Charis" resolves "Charis.Objects". A failure
            // is rethrown with the original as its inner exception.
            objectsAssembly = Assembly.Load(Product.Name + ".Objects");
        }
        catch (Exception ex)
        {
            throw new Exception($"could not load objects assembly by the name {Product.Name} - need to set Product.Name?", ex);
        }

        var assemblies = new List<Assembly> { objectsAssembly };

        // Without a coding folder, only the main objects assembly is used.
        if (string.IsNullOrEmpty(RuntimeSettings.CodingFolder)) // coding folder as part of e.g. github repository
            return assemblies;

        // Copies the project's bin\Debug output and returns the folder holding the copies.
        string shadowBasePath = shadowCopySolutionAssemblies(SourceCodeSettings.ProjectFolder);

        // Searches the copy recursively for files ending in ".Objects.dll".
        string[] files = Directory.GetFiles(shadowBasePath, $"*.Objects.dll", SearchOption.AllDirectories);
        if (files.Length == 0) // debug environment not running yet
            return assemblies;

        // Loading from the copies leaves the files under bin\Debug free to be rebuilt while this
        // process holds the copies open.
        assemblies.AddRange(files.Select(Assembly.LoadFile));

        loadedObjectsAssemblies = assemblies;
        return assemblies;

    }

    /// <summary>
    /// Copy all assemblies and determine if custom properties need to be updated.
    /// </summary>
    /// <param name="sourceBasePath">Base path for entire source code to check, picks `/bin/Debug` folder only.</param>
    /// <returns>Shadow copy path.</returns>
    static string shadowCopySolutionAssemblies(string sourceBasePath)
    {

        // The user database name becomes a folder segment, giving
        // LocalApplicationData\<Manufacturer>\<AssemblyName>\<UserDatabaseName>.
        string? databaseVersion = DatabaseSettings.UserDatabaseName;
        if (string.IsNullOrEmpty(databaseVersion)) throw new Exception($"user database name is empty");

        string sourceFolder = Path.Combine(sourceBasePath, "bin", "Debug");

        string special = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        if (string.IsNullOrEmpty(Product.Manufacturer)) throw new Exception($"product manufacturer is empty");
        if (string.IsNullOrEmpty(Product.AssemblyName)) throw new Exception($"product assembly name is empty");

        string targetFolder = Path.Combine(special, Product.Manufacturer, Product.AssemblyName, databaseVersion);

        // Deleting and recreating the folder means it holds only files from the current copy.
        if (Directory.Exists(targetFolder))
        {
            // delete shadow copy folder to assure fresh and up-to-date 
            //
            Directory.Delete(targetFolder, true);
        }
        Directory.CreateDirectory(targetFolder);

        // important since source folder does not always exist
        if (!Directory.Exists(sourceFolder)) return targetFolder;

        // Copies the directory tree and files recursively into the fresh folder.
        shadowCopySolutionAssemblies(sourceFolder, targetFolder);

        return targetFolder;
    }
    
    static void shadowCopySolutionAssemblies(string sourceFolder, string targetFolder)
    {
        DateTime started = DateTime.Now;
        int copied = 0;

        try
        {
            // Directories are created first so File.Copy always has an existing target folder.
            // Paths are mapped by replacing the source prefix, so "…\bin\Debug\net8.0" becomes
            // "<target>\net8.0".
            foreach (string dirPath in Directory.GetDirectories(sourceFolder, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dirPath.Replace(sourceFolder, targetFolder));
            }

            foreach (string sourcePath in Directory.GetFiles(sourceFolder, "*.*", SearchOption.AllDirectories))
            {
                string filename = Path.GetFileName(sourcePath);

                // Skips files with these three name prefixes, matched case-sensitively, so
                // framework and vendor libraries are not copied.
                if (filename.StartsWith("DevExpress.")) { continue; }
                if (filename.StartsWith("System.")) { continue; }
                if (filename.StartsWith("Microsoft.")) { continue; }

                string targetPath = sourcePath.Replace(sourceFolder, targetFolder);

                // No overwrite flag is needed, because the target folder was just recreated empty.
                File.Copy(sourcePath, targetPath);
                copied++;
            }

            Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} {copied} file(s) copied to: {targetFolder}");
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), started);
        }
    }

    #endregion
}
