/*
 * Sets up Serilog file logging and brings the user database in line with the model database.
 * CheckUserDatabase compares the version stored in DatabaseProperty for each objects assembly with
 * the loaded one. When any version differs or the database is new, it creates the File table,
 * creates the tables and columns that the model's Entity and Attribute rows describe, copies model
 * data, runs pending data migrations and then stores the current versions. The existing-tables
 * cache of BootstrapEntity is reset after schema changes. With a coding folder set, objects
 * assemblies are loaded from a shadow copy of bin\Debug and kept in a static field.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.MigrationTasks;
using de.ixvivia.Charis.Objects.Objects;
using File = System.IO.File;
using de.ixvivia.Charis.Objects.Properties;
using de.ixvivia.Charis.Tools;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Log = de.ixvivia.Charis.Conf.Tracing.Log;

namespace de.ixvivia.Charis.Objects.Bootstrap
{
	public static class Bootstrapper
	{
		public static bool LogSql = false;
		/// <summary>
		/// Filled by the first getObjectsAssemblies call that finds shadow-copied Objects DLLs.
		/// Later calls return it instead of deleting, recopying and reloading the folder.
		/// </summary>
		private static IList<Assembly>? shadowCopyObjectsAssemblies;
		/// <summary>
		/// Starts at Debug when the product assembly name ends with -Dev, .Service, .Blazor, .Test
		/// or -Test, ignoring case (for example "App.Service"), and at Information otherwise.
		/// ConfigureLogger later overwrites this level.
		/// </summary>
		public static readonly LoggingLevelSwitch LoggingLevelSwitch = Product.AssemblyName?.EndsWith("-Dev", StringComparison.OrdinalIgnoreCase) == true || Product.AssemblyName?.EndsWith(".Service", StringComparison.OrdinalIgnoreCase) == true || Product.AssemblyName?.EndsWith(".Blazor", StringComparison.OrdinalIgnoreCase) == true || Product.AssemblyName?.EndsWith(".Test", StringComparison.OrdinalIgnoreCase) == true || Product.AssemblyName?.EndsWith("-Test", StringComparison.OrdinalIgnoreCase) == true
			? new LoggingLevelSwitch(LogEventLevel.Debug)
			: new LoggingLevelSwitch(LogEventLevel.Information);

		/// <summary>
		/// Reads LogFolder, LogFilename and logLevel for the current machine name, and a null value
		/// lets ConfigureLogger pick its default. A failure is rethrown as a plain Exception that
		/// lists the three values and the original message, with no inner exception attached.
		/// </summary>
		public static void SmartConfigureLogger()
		{
			string? logFolder = RuntimeSettings.GetConfigurationValue(Environment.MachineName, "LogFolder");
			string? logFilename = RuntimeSettings.GetConfigurationValue(Environment.MachineName, "LogFilename");
			string? logLevel = RuntimeSettings.GetConfigurationValue(Environment.MachineName, "logLevel");

			try
			{
				// configuring Logger needs to go before creating the DatabaseSettingsObjet connectionString
				ConfigureLogger(logFolder, logFilename, logLevel);
				Log.Information($"logging started with minimum level \"{LoggingLevelSwitch.MinimumLevel}\"");
			}
			catch (Exception exception)
			{
				throw new Exception("failed to smart configure logger with folder \"" + logFolder + "\", filename \"" + logFilename + "\", level \"" + logLevel + "\": " + exception.Message);
			}
		}

		/// <summary>
		/// Throws when there is no user database. The table cache is reset
		/// so that the checks read the current schema. The versions are written only after all
		/// steps finish without throwing, so a failed run is repeated on the next start.
		/// </summary>
		public static void CheckUserDatabase()
		{
			// Returns early when every stored objects assembly version matches the loaded one.
			if (isValidated())
			{
				return;
			}

			BootstrapEntity.ResetExistingTables();
			checkUserDatabase();
			updateValidation();
		}

		/// <summary>
		/// Null or empty arguments fall back to the folder LocalApplicationData\manufacturer\logs
		/// and the lower-cased file name product_user_.log. The trailing underscore separates the
		/// date that daily rolling inserts before the extension, so product "Charis" and user
		/// "Admin" give charis_admin_.log.
		/// </summary>
		public static void ConfigureLogger(string? logFolder = null, string? logFilename = null, string? logLevel = null)
		{
			string manufacturer = string.IsNullOrEmpty(Product.Manufacturer) ? "ixvivia.de" : Product.Manufacturer;
			string productName = string.IsNullOrEmpty(Product.Name) ? "Charis" : Product.Name;

			string folder = string.IsNullOrEmpty(logFolder) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), manufacturer, "logs") : logFolder;

			string filename = string.IsNullOrEmpty(logFilename) ? productName.ToLower() + "_" + Environment.UserName.ToLower() + "_.log" : logFilename;
			Logging.RootDirectory = folder;
			Logging.Filename = filename;
			Logging.OutputTemplate = "{Timestamp:HH:mm:ss.fff} [{Level}] {Message:lj}{NewLine}{Exception}";
			// Replaces the global Serilog logger with a 1024 * 1024 * 1024 = 1,073,741,824 byte
			// file limit. The level is bound to the shared switch, so later changes to its
			// MinimumLevel apply without rebuilding the logger.
			Serilog.Log.Logger = new LoggerConfiguration()
			   .MinimumLevel.ControlledBy(LoggingLevelSwitch)
			   .WriteTo.File(Path.Combine(Logging.RootDirectory, Logging.Filename), outputTemplate: Logging.OutputTemplate, fileSizeLimitBytes: 1024 * 1024 * 1024, rollingInterval: RollingInterval.Day, encoding: Encoding.UTF8)
			   .CreateLogger();
			// LogStart runs before the next line sets the level, so its output is filtered by the
			// level the switch held until now.
			Logging.LogStart();

			// Set minimum log level based on the logLevel parameter
			LoggingLevelSwitch.MinimumLevel = logLevel != null ? logLevel.ToLogEventLevel() : LogEventLevel.Information;
		}

		/// <summary>
		/// Matches exact, case-sensitive names only: "Warning" gives Warning, while "warning",
		/// "Information", null or unknown text give Information.
		/// </summary>
		public static LogEventLevel ToLogEventLevel(this string? name)
		{
			switch (name)
			{
				case ("Verbose"):
					return LogEventLevel.Verbose;

				case ("Debug"):
					return LogEventLevel.Debug;

				case ("Warning"):
					return LogEventLevel.Warning;

				case ("Error"):
					return LogEventLevel.Error;

				case ("Fatal"):
					return LogEventLevel.Fatal;

				default:
					return LogEventLevel.Information;
			}
		}

		/// <summary>
		/// Each non-null flag appends an and-condition, and the where 1=1 start keeps the query
		/// valid with zero, one or two filters. The cache is reset first, and the duration is
		/// logged in finally even when the query throws.
		/// </summary>
		public static IList<BootstrapEntity>? GetEntities(DatabaseSettings settings, bool? modelData = null, bool? copyModelData = null)
		{
			var beforeStartTime = DateTime.Now;
			try
			{
				BootstrapEntity.ResetExistingTables();
				var sql = new StringBuilder();
				sql.AppendLine("select Id, Loid, CreatedOn, UpdatedOn, SortKey, TechnicalName, DatabaseTableName, ReferencedByLOID from Entity where 1=1");

				if (modelData != null)
				{
					sql.AppendLine($"and { Database.ToSqlEqualCondition("ModelData", modelData)}");
				}

				if (copyModelData != null)
				{
					sql.AppendLine($"and { Database.ToSqlEqualCondition("CopyModelData", copyModelData)}");
				}

				return Abstract.Object.ObjectsUsingSql<BootstrapEntity>(sql.ToString(), settings);
			}
			finally
			{
				Log.LogDuration(MethodBase.GetCurrentMethod(), beforeStartTime);
			}
		}

		/// <summary>
		/// Returns each attribute with its type's technical name and its owning entity's table as
		/// TableName. The e. prefix applies the ModelData filter to the entity.
		/// </summary>
		public static IList<BootstrapAttribute>? GetAttributes(DatabaseSettings settings, bool? modelData = null)
		{
			var beforeStartTime = DateTime.Now;
			try
			{
				var sql = new StringBuilder();
				sql.AppendLine("select a.Id, a.Loid, a.CreatedOn, a.UpdatedOn, a.SortKey, a.TechnicalName, [at].TechnicalName as AttributeType, a.LanguageSpecific, a.MaximumCardinality, a.InverseAttribute, a.InverseAttributeTarget, a.RunCodeForValue, a.Transient, e.DatabaseTableName as TableName from Attribute a inner join Entity e on e.Id=a.Entity inner join AttributeType [at] on [at].Id=a.AttributeType where 1=1");

				if (modelData != null)
				{
					sql.AppendLine($"and e.{ Database.ToSqlEqualCondition("ModelData", modelData)}");
				}

				return Abstract.Object.ObjectsUsingSql<BootstrapAttribute>(sql.ToString(), settings);
			}
			finally
			{
				Log.LogDuration(MethodBase.GetCurrentMethod(), beforeStartTime);
			}
		}

		/// <summary>
		/// Schema steps come first, so the model data copy, which writes into user tables, finds
		/// them in place. AssignPrivilegeRefUsingPrivilege runs here and again through
		/// RunBuiltInDataMigrations after the copy.
		/// </summary>
		private static void checkUserDatabase()
		{
			AssureFileTable();
			AssureAllTablesAndColumns();

			new AssignPrivilegeRefUsingPrivilege().Run();

			AssureModelData();
			RunBuiltInDataMigrations();
			runDataMigrations();

			if (RuntimeSettings.ReassureAllTablesAndColumns)
			{
				AssureAllTablesAndColumns();
			}
		}

		public static void RunBuiltInDataMigrations()
		{
			new AssignPrivilegeRefUsingPrivilege().Run();
		}

		/// <summary>
		/// Runs pending tasks in SortKey order. RunDataMigrationTask catches failures, so the loop
		/// continues and CheckUserDatabase still stores the versions.
		/// </summary>
		private static void runDataMigrations()
		{
			IList<DataMigrationTask>? newDataMigrationTasks = GetNewDataMigrationTasks();
			if (newDataMigrationTasks == null || !newDataMigrationTasks.Any())
			{
				Log.Verbose("no data migration tasks to be executed");
				return;
			}
			Log.Verbose($"{newDataMigrationTasks.Count} data migration task(s) to be executed");

			foreach (DataMigrationTask dataMigrationTask in newDataMigrationTasks)
			{
				runDataMigration(dataMigrationTask);
			}
		}

		private static void runDataMigration(DataMigrationTask dataMigrationTask)
		{
			RunDataMigrationTask(dataMigrationTask);
		}

		/// <summary>
		/// The execution row is written before the task runs, so GetNewDataMigrationTasks never
		/// returns this task again, whether it succeeds, throws or the process ends mid-run. In
		/// that last case ExecutionFinishedOn is never written.
		/// </summary>
		public static void RunDataMigrationTask(DataMigrationTask dataMigrationTask)
		{
			Log.Debug("executing data migration task \"" + dataMigrationTask.ToFullString() + "\"");
			DataMigrationTaskExecution execution = DataMigrationTaskExecution.NewObject();
			execution.DataMigrationTaskRef = dataMigrationTask;
			execution.ExecutionStartedOn = DateTime.Now;
			execution.WriteToDatabase(true);

			try
			{
				dataMigrationTask.Run();
				Log.Information("data migration task \"" + dataMigrationTask.ToFullString() + "\" executed");
			}
			catch (Exception exception)
			{
				Log.Error(exception, "error while executing data migration task \"" + dataMigrationTask.ToFullString() + "\"");
				execution.Message = MessagesOf(exception);
			}

			execution.ExecutionFinishedOn = DateTime.Now;
			execution.WriteToDatabase(true);
		}

		/// <summary>
		/// Produces one line per level of the InnerException chain, as type name, colon, message;
		/// an InvalidOperationException wrapping an IOException gives two lines.
		/// </summary>
		public static string MessagesOf(Exception exception)
		{
			List<string> messages = new();

			Exception? current = exception;
			while (current != null)
			{
				messages.Add(current.GetType().Name + ": " + current.Message);
				current = current.InnerException;
			}

			return string.Join(Environment.NewLine, messages);
		}

		public static IList<DataMigrationTask>? GetNewDataMigrationTasks()
		{
			DatabaseSettings? userDatabaseSettings = DatabaseSettings.UserDatabase;
			if (userDatabaseSettings == null)
			{
				return null;
			}
			// A task counts as new only while no execution row of any outcome references its Loid.
			// Returns null without a user database.
			return Abstract.Object.ObjectsUsingSql<DataMigrationTask>("select mt.* from DataMigrationTask mt where not exists (select 1 from DataMigrationTaskExecution mte where mte.DataMigrationTaskRef=mt.Loid) order by mt.SortKey", userDatabaseSettings);
		}

		/// <summary>
		/// Copies entities flagged both ModelData and CopyModelData, and does nothing without a
		/// model database. Entities referenced by LOID are replaced row by row under the same Loid;
		/// others are truncated and fully reinserted.
		/// </summary>
		public static void AssureModelData()
		{
			DatabaseSettings? modelDatabaseSettings = DatabaseSettings.ModelDatabase;
			if (modelDatabaseSettings == null)
			{
				return;
			}

			DateTime beforeStartTime = DateTime.Now;
			try
			{
				IList<BootstrapEntity>? entities = GetEntities(modelDatabaseSettings, modelData: true, copyModelData: true);

				if (entities == null || !entities.Any())
				{
					return;
				}

				foreach (BootstrapEntity entity in entities)
				{
					if (entity.ReferencedByLOID == true)
					{
						new ModelDataLoidReplicator(entity).Run();
					}
					else
					{
						new ModelDataIdReplicator(entity).Run();
					}
				}
			}
			finally
			{
				Log.LogDuration(MethodBase.GetCurrentMethod(), beforeStartTime);
			}
		}

		/// <summary>
		/// Returns silently if either database is missing. Tables are assured before columns so
		/// each column has a table, and the cache reset at the end is skipped when a step throws.
		/// </summary>
		public static void AssureAllTablesAndColumns()
		{
			DatabaseSettings? modelDatabaseSettings = DatabaseSettings.ModelDatabase;
			DatabaseSettings? userDatabaseSettings = DatabaseSettings.UserDatabase;
			if (modelDatabaseSettings == null)
			{
				return;
			}
			if (userDatabaseSettings == null)
			{
				return;
			}

			var beforeStartTime = DateTime.Now;
			try
			{
				IList<BootstrapEntity>? entities = GetEntities(modelDatabaseSettings);
				IList<BootstrapAttribute>? attributes = GetAttributes(modelDatabaseSettings);

				if (entities != null)
				{
					foreach (BootstrapEntity entity in entities)
					{
						entity.AssureDatabaseTable(userDatabaseSettings);
					}
				}

				if (attributes != null)
				{
					foreach (BootstrapAttribute attribute in attributes)
					{
						attribute.AssureDatabaseColumn(userDatabaseSettings);
					}
				}
				BootstrapEntity.ResetExistingTables();
			}
			finally
			{
				Log.LogDuration(MethodBase.GetCurrentMethod(), beforeStartTime);
			}
		}

		public static void AssureFileTable()
		{
			DatabaseSettings? userDatabaseSettings = DatabaseSettings.UserDatabase;
			if (userDatabaseSettings == null)
			{
				return;
			}

			if (BootstrapEntity.GetExistingTablesCache(userDatabaseSettings).ContainsIgnoreCase("File"))
			{
				return;
			}
			Log.Debug("bootstrapping: creating database table for file");
			createFileTable(userDatabaseSettings);
		}

		/// <summary>
		/// SQLite gets inline DDL, while other databases run a resource script chosen by the
		/// Loid-as-primary-key setting. Each GO separator on its own line becomes a semicolon,
		/// since GO is a SQL Server tool directive and not a statement.
		/// </summary>
		private static void createFileTable(DatabaseSettings settings)
		{
			if (settings.IsSqlite)
			{
				string s = "create table [File] (" + getPrimaryKeyColumnsForSqlite(settings) + "[CreatedOn] datetime default (current_timestamp) not null, [UpdatedOn] datetime default (current_timestamp) not null, [SortKey] int null, [Name] nvarchar(4000) null collate nocase, [Extension] nvarchar(4000) null collate nocase, [Size] nvarchar(4000) null collate nocase, [Fullname] nvarchar(4000) null collate nocase, [Content] image null)";
				Database.ExecuteNonQuery(settings.ConnectionString(), s, "sql initFile");
			}
			else
			{
				string s = settings.LoidAsPrimaryKey ? Resources.initFileByLoid : Resources.initFileById;
				s = s.Replace(Environment.NewLine + "GO" + Environment.NewLine, ";" + Environment.NewLine);
				Database.ExecuteNonQuery(settings.ConnectionString(), s, "script initFile");
			}
			BootstrapEntity.ResetExistingTables();
		}

		/// <summary>
		/// Returns a column prefix ending in ", " for the caller to continue. With Loid as primary
		/// key there is no Id column.
		/// </summary>
		private static string getPrimaryKeyColumnsForSqlite(DatabaseSettings settings)
		{
			if (settings.LoidAsPrimaryKey)
			{
				return "[Loid] uniqueidentifier not null, ";
			}
			return "[Id] integer primary key autoincrement not null, [Loid] uniqueidentifier not null, ";
		}

		/// <summary>
		/// Throws rather than returning false, so CheckUserDatabase fails on a missing database.
		/// </summary>
		private static bool isValidated()
		{
			DatabaseSettings? userDatabaseSettings = DatabaseSettings.UserDatabase;

			if (userDatabaseSettings == null)
			{
				throw new Exception("no settings found for user database");
			}

			IList<Assembly> objectsAssemblies = getObjectsAssemblies();

			return isValidated(objectsAssemblies);
		}

		/// <summary>
		/// Deletes before inserting so each assembly keeps one row; the table as created here has
		/// no key that would stop duplicates.
		/// </summary>
		private static void updateValidation()
		{
			IList<Assembly> objectsAssemblies = getObjectsAssemblies();

			AssureDatabasePropertyTable();

			deleteDatabaseValidation(objectsAssemblies);
			insertDatabaseValidation(objectsAssemblies);
		}

		/// <summary>
		/// A new user database is never validated. Otherwise every assembly needs a row whose Value
		/// equals its VersionFull, with a missing version counting as "". Stored "1.2.0" against
		/// loaded "1.3.0" returns false.
		/// </summary>
		private static bool isValidated(IEnumerable<Assembly> assemblies)
		{
			DatabaseSettings? userDatabaseSettings = DatabaseSettings.UserDatabase;

			if (userDatabaseSettings == null)
			{
				throw new Exception("no settings found for user database");
			}

			if (userDatabaseSettings.IsNew)
			{
				return false;
			}

			// Created here so the first query below does not fail on a database without the
			// property table.
			AssureDatabasePropertyTable();

			foreach (Assembly assembly in assemblies)
			{
				string assemblyVersion = new AssemblyInformation(assembly).VersionFull ?? "";
				string sql = "select [Value] from [DatabaseProperty] where [Key]='" + assembly.GetName().Name + "'";
				IDictionary<string, object?>? databaseVersionRow = Database.Fetch1Row(userDatabaseSettings.ConnectionString(), sql);
				if (databaseVersionRow == null)
				{
					return false;
				}
				string? databaseVersion = databaseVersionRow["Value"] as string;
				if (!Equals(assemblyVersion, databaseVersion))
				{
					return false;
				}
			}
			return true;
		}

		private static void insertDatabaseValidation(IEnumerable<Assembly> assemblies)
		{
			foreach (Assembly assembly in assemblies)
			{
				string version = new AssemblyInformation(assembly).VersionFull ?? "";
				string sql = $"insert into [DatabaseProperty] ([Key], [Value]) " +
							 $"values ('{assembly.GetName().Name}', '{version}')";
				Database.ExecuteNonQuery(sql);
			}
		}

		private static void deleteDatabaseValidation(IEnumerable<Assembly> assemblies)
		{
			foreach (Assembly assembly in assemblies)
			{
				string sql = "delete from [DatabaseProperty] where [Key]='" + assembly.GetName().Name + "'";
				Database.ExecuteNonQuery(sql);
			}
		}

		/// <summary>
		/// Errors from the create statement are swallowed, so the method returns normally whether
		/// or not the table now exists.
		/// </summary>
		public static void AssureDatabasePropertyTable()
		{
			if (Database.TableExists("DatabaseProperty"))
			{
				return;
			}

			string sql = "create table [DatabaseProperty](" +
							   "[Key] [nvarchar](4000) NOT NULL, " +
							   "[Value] [nvarchar](4000) NULL)";
			try
			{
				Database.ExecuteNonQuery(sql);
			}
			catch (Exception)
			{
				return;
			}
		}

		/// <summary>
		/// The list always starts with the assembly named Product.Name + ".Objects", and without a
		/// coding folder that assembly alone is returned. With a coding folder, a filled cache is
		/// returned; otherwise bin\Debug is shadow copied and every *.Objects.dll in the copy is
		/// added. A result without any such DLL is not cached, so the next call copies again.
		/// </summary>
		private static IList<Assembly> getObjectsAssemblies()
		{
			Assembly uiAssembly;
			try
			{
				uiAssembly = Assembly.Load(Product.Name + ".Objects");
			}
			catch (Exception exception)
			{
				throw new Exception("could not load objects assembly by the name " + Product.Name + " - need to set Product.Name?", exception);
			}
			List<Assembly> assemblies = new() { uiAssembly };

			if (string.IsNullOrEmpty(RuntimeSettings.CodingFolder))
			{
				return assemblies;
			}

			if (shadowCopyObjectsAssemblies != null)
			{
				return shadowCopyObjectsAssemblies;
			}

			string projectFolder = SourceCodeSettings.ProjectFolder;
			string shadowCopyProjectFolder = shadowCopySolutionAssemblies(projectFolder);
			string[] objectAssemblyFilenames = Directory.GetFiles(shadowCopyProjectFolder, "*.Objects.dll", SearchOption.AllDirectories);

			if (!objectAssemblyFilenames.Any())
			{
				return assemblies;
			}

			assemblies.AddRange(objectAssemblyFilenames.Select(Assembly.LoadFile));
			shadowCopyObjectsAssemblies = assemblies;

			return assemblies;
		}

		/// <summary>
		/// Throws on an empty database, manufacturer or assembly name. The target
		/// LocalApplicationData\manufacturer\assembly\database is deleted and recreated on each
		/// call, and it stays empty when bin\Debug does not exist.
		/// </summary>
		private static string shadowCopySolutionAssemblies(string sourceBasePath)
		{
			string userDatabaseName = DatabaseSettings.UserDatabaseName;
			if (string.IsNullOrEmpty(userDatabaseName))
			{
				throw new Exception("user database name is empty");
			}

			string sourceFolder = Path.Combine(sourceBasePath, "bin", "Debug");
			string localApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			if (string.IsNullOrEmpty(Product.Manufacturer))
			{
				throw new Exception("product manufacturer is empty");
			}
			if (string.IsNullOrEmpty(Product.AssemblyName))
			{
				throw new Exception("product assembly name is empty");
			}

			string targetFolder = Path.Combine(localApplicationData, Product.Manufacturer, Product.AssemblyName, userDatabaseName);
			if (Directory.Exists(targetFolder))
			{
				Directory.Delete(targetFolder, true);
			}
			Directory.CreateDirectory(targetFolder);

			if (!Directory.Exists(sourceFolder))
			{
				return targetFolder;
			}

			shadowCopySolutionAssemblies(sourceFolder, targetFolder);
			return targetFolder;
		}

		/// <summary>
		/// Mirrors the directory tree first so File.Copy finds each destination folder, mapping
		/// paths by replacing the source prefix. Copying does not overwrite, which works because
		/// the target was just emptied.
		/// </summary>
		private static void shadowCopySolutionAssemblies(string sourceFolder, string targetFolder)
		{
			var beforeStartTime = DateTime.Now;
			int i = 0;
			try
			{
				// copying folders
				string[] directories = Directory.GetDirectories(sourceFolder, "*", SearchOption.AllDirectories);
				foreach (string dirPath in directories)
				{
					Directory.CreateDirectory(dirPath.Replace(sourceFolder, targetFolder));
				}

				// copying files
				string[] files = Directory.GetFiles(sourceFolder, "*.*", SearchOption.AllDirectories);
				foreach (string filename in files)
				{
					string baseFilename = Path.GetFileName(filename);
					if (baseFilename.StartsWith("DevExpress."))
					{
						continue;
					}
					if (baseFilename.StartsWith("System."))
					{
						continue;
					}
					if (baseFilename.StartsWith("Microsoft."))
					{
						continue;
					}

					string destFile = filename.Replace(sourceFolder, targetFolder);
					File.Copy(filename, destFile);
					i++;
				}
				Log.Verbose($"{ MethodBase.GetCurrentMethod()?.Fullname()} {i} file(s) copied to: {targetFolder}");
			}
			finally
			{
				Log.LogDuration(MethodBase.GetCurrentMethod(), beforeStartTime);
			}
		}
	}
}
