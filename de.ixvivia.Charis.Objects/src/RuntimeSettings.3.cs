/*
 * Holds process-wide runtime configuration as static state: GUI language, behaviour flags, the
 * application key, the names of the applied model and user databases, and the coding folder. The
 * three init paths get a team password (from the remote configuration service, the registry proxy
 * or the caller), exchange it over HTTP for credentials, turn those into DatabaseSettings and
 * apply them to the user database, creating that database when it cannot be reached. Every remote
 * lookup blocks on one shared HttpClient and, on failure, logs the error and returns null. Quiet
 * and batch mode are request counters; when the last batch request ends, queued amended objects
 * are drained on a thread-pool thread and OnAmended is called on each. Model databases are either
 * applied as the primary one or registered under a key, with SQLite content written to a file
 * first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using Microsoft.Win32;
using Newtonsoft.Json;
using Serilog;
using Log = de.ixvivia.Charis.Conf.Tracing.Log;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects
{
    /// <summary>
    /// All members are static, so every setting is shared by the whole process; only the
    /// amended-object list is accessed under a lock.
    /// </summary>
    public static class RuntimeSettings
    {
        /// <summary>
        /// One client is reused by every remote lookup below; each call blocks on .Result, so
        /// callers wait for the full HTTP round trip.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient();

        public static bool CheckObjectsForUpdate { get; set; } = true;

        /// <summary>
        /// Filled from the current culture when the type initialises, e.g. "de" under a German
        /// culture; read by GuiLanguage and IsGerman.
        /// </summary>
        public static string GuiLanguageIsoCode = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

        private static Language guiLanguage;
        private static bool guiLanguageInitialized;

        public static bool ForceNewWindow;
        public static bool AutoSave = true;
        public static bool ReassureAllTablesAndColumns { get; set; }
        public static bool NoProcessStart;
        public static bool NoReadOnlyColor { get; set; }
        public static bool LoidAsPrimaryKey { get; set; }

        public static bool LoidAsPrimaryKeyInTarget { get; set; }

        public static bool GenerateAndQuit { get; set; }

        /// <summary>
        /// Resolved lazily and only once: the flag is set before the lookup, so a null result is
        /// cached as well, and later changes to GuiLanguageIsoCode no longer affect this value.
        /// </summary>
        public static Language GuiLanguage
        {
            get
            {
                if (guiLanguageInitialized) return guiLanguage;

                guiLanguageInitialized = true;
                if (guiLanguage != null) return guiLanguage;

                if (string.IsNullOrEmpty(GuiLanguageIsoCode)) return null;

                // Picks the first model language whose IsoCode equals the code exactly
                // (object.Equals, so case-sensitive); yields null when none matches.
                guiLanguage =
                    LanguageConfiguration.GetModelLanguages().FirstOrDefault(
                        x => object.Equals(x.IsoCode, GuiLanguageIsoCode));
                return guiLanguage;
            }
        }

        private static string applicationKey;
        /// <summary>
        /// The setter also publishes the key to Log as a Guid; whitespace-only or empty gives null,
        /// while a non-empty value not in Guid format makes new Guid throw after the field has
        /// already been assigned.
        /// </summary>
        public static string ApplicationKey
        {
            get => applicationKey;
            set
            {
                applicationKey = value;
                Log.ApplicationKey = !string.IsNullOrWhiteSpace(applicationKey) ? new Guid(applicationKey) : (Guid?)null;
            }
        }

        public delegate void VoidNullMethod();
        /// <summary>
        /// Invoked at the end of the ApplySettings overloads and ApplyUserDatabaseSettings; the
        /// model-only apply methods do not call it.
        /// </summary>
        public static VoidNullMethod AfterApplySettings;

        #region quiet mode

        /// <summary>
        /// Quiet mode is on while Start calls outnumber Stop calls; StopQuietMode does not stop at
        /// zero, so an unmatched stop drives the count negative and later starts must make up for
        /// it.
        /// </summary>
        private static int quietModeRequestCounts;
        public static bool QuietMode => quietModeRequestCounts > 0;

        #endregion

        #region batch mode

        /// <summary>
        /// Batch counter; unlike the quiet counter it never goes below zero because StopBatchMode
        /// returns early at zero.
        /// </summary>
        private static int batchModeRequestCounts;

        public static bool BatchMode => batchModeRequestCounts > 0;

        #endregion

        #region manage databases

        /// <summary>
        /// Hold the ToString() of the applied settings; the apply methods reset them to null when
        /// applying fails, and IsInitialized needs both to be non-empty.
        /// </summary>
        public static string ModelDatabase { get; private set; }
        public static string UserDatabase { get; private set; }

        #endregion

        #region other folders

        public static string CodingFolder { get; private set; }

        #endregion

        /// <summary>
        /// ApplicationKey must be set first: GetConfigurationValue returns null without it and
        /// retrieveCredentials sends it. The team password is read from the remote configuration
        /// for this machine name, and the user database is checked after it has been applied.
        /// </summary>
        public static void SmartInit(string appKey)
        {
            Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}: started");
            ApplicationKey = appKey;
            Log.LogApplicationStart();
            Bootstrapper.SmartConfigureLogger();
            string teampassword = GetConfigurationValue(Environment.MachineName, "TeamPassword");
            if (string.IsNullOrEmpty(teampassword))
                throw new Exception(
                    $"runtime environment cannot be initialized - user database not configured - invoke main application first using team password");
            Credentials credentials = retrieveCredentials(teampassword);
            if (credentials == null)
                throw new Exception(
                    "runtime environment cannot be initialized - error while retrieving credentials (more details in log; invalid team password?) - try updating team password by invoking main application");
            DatabaseSettings databaseSettings = createDbSettingsFrom(credentials);
            RuntimeSettings.ApplyUserDatabaseSettings(databaseSettings);
            Bootstrapper.CheckUserDatabase();
            Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()} done.");
        }

        /// <summary>
        /// Unlike SmartInit this does not set ApplicationKey, so credentials are requested with
        /// whatever key is already set (an empty string if none); the team password comes from the
        /// registry proxy.
        /// </summary>
        public static void Init()
        {
            Bootstrapper.ConfigureLogger();

            string teampassword = retrieveTeamPassword();
            if (string.IsNullOrEmpty(teampassword))
                throw new Exception(
                    $"runtime environment cannot be initialized - user database not configured - invoke main application first using team password");
            Credentials credentials = retrieveCredentials(teampassword);
            if (credentials == null)
                throw new Exception(
                    "runtime environment cannot be initialized - error while retrieving credentials (more details in log; invalid team password?) - try updating team password by invoking main application");
            DatabaseSettings databaseSettings = createDbSettingsFrom(credentials);
            ApplyUserDatabaseSettings(databaseSettings);
        }

        /// <summary>
        /// Uses the caller's password directly and configures no logger; an empty password fails
        /// before any HTTP request is made.
        /// </summary>
        public static void InitUsingTeamPassword(string teamPassword)
        {
            Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}: started");
            if (string.IsNullOrEmpty(teamPassword) ) throw new Exception("teampassword is empty");
            Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()} trying to retrieve credentials...");
            Credentials credentials = retrieveCredentials(teamPassword);
            if (credentials == null)
                throw new Exception(
                    "runtime environment cannot be initialized - error while retrieving credentials (more details in log; invalid team password?)");
            Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()} creating database settings using credentials...");
            DatabaseSettings databaseSettings = createDbSettingsFrom(credentials);
            Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()} applying database settings...");
            ApplyUserDatabaseSettings(databaseSettings);
            Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()} done.");
        }

        #region conf

        /// <summary>
        /// Returns the response body verbatim, or null when no application key is set or the
        /// request fails; GetStringAsync throws on a non-success status, and .Result wraps that in
        /// an AggregateException, which the general catch handles.
        /// </summary>
        public static string GetConfigurationValue(string hostName, string confKey)
        {
            string uri;
            if (string.IsNullOrEmpty(ApplicationKey)) return null;

            // Every query value is escaped and nulls become empty strings; name is the assembly
            // name and instanceKey the usage suffix from getUsage.
            uri = $"{CredentialSettings.BaseUrl}/ConfigValue" +
                  $"?applicationKey={Uri.EscapeDataString(ApplicationKey)}&name={Uri.EscapeDataString(Product.AssemblyName ?? "")}&instanceKey={Uri.EscapeDataString(getUsage() ?? "")}&hostName={Uri.EscapeDataString(hostName ?? "")}&confKey={Uri.EscapeDataString(confKey ?? "")}";
            try
            {
                string s = httpClient.GetStringAsync(uri).Result;
                return s;
            }
            catch (Exception e)
            {
                // Here the full URI, query included, is written to the log.
                Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}, uri: {uri}");
                Log.Error(e, $"error while retrieving conf value: {uri}");
            }
            return null;
        }

        private static string getUsage()
        {
            string n = Product.AssemblyName;
            if (string.IsNullOrEmpty(n)) return null;
            // Yields the text after the first hyphen, or "Prod" without one. Example:
            // "Charis-Test" has its hyphen at index 6, so Substring(7, 11 - 6 - 1) gives "Test";
            // "Charis-Test-2" gives "Test-2"; an empty or null name gives null.
            return n.Contains("-") ? n.Substring(n.IndexOf("-") + 1, n.Length - n.IndexOf("-", StringComparison.InvariantCulture) - 1) : "Prod";
        }

        /// <summary>
        /// Returns the service's response body unparsed, or null after logging any failure.
        /// </summary>
        public static string GetMyIp()
        {
            string uri;

            uri = CredentialSettings.BaseUrl + "/MyIp";
            try
            {
                string s = httpClient.GetStringAsync(uri).Result;
                return s;
            }
            catch (Exception e)
            {
                Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}, uri: {uri}");
                Log.Error(e, "error while retrieving my ip");
            }
            return null;
        }

        public static string GetSolutionLoid(string name)
        {
            string uri;

            // A null name is sent as an empty value; the body is returned as is, with no parsing.
            uri = CredentialSettings.BaseUrl + "/Solution?name=" + Uri.EscapeDataString(name ?? "");
            try
            {
                string s = httpClient.GetStringAsync(uri).Result;
                return s;
            }
            catch (Exception e)
            {
                Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}, uri: {uri}");
                Log.Error(e, "error while retrieving solution LOID");
            }
            return null;
        }

        /// <summary>
        /// The manufacturer is checked before the registry is read; a stored value that is not a
        /// string comes back as null through the as-cast, which the init methods then treat as
        /// unconfigured.
        /// </summary>
        private static string retrieveTeamPassword()
        {
            if (string.IsNullOrEmpty(Product.Manufacturer))
                throw new Exception(
                    "manufacturer in assembly info is not defined - use same manufacturer as in main application");
            return RegistryProxy.GetSolutionValue("TeamPassword", "") as string;
        }

        /// <summary>
        /// Expects a JSON array of strings; returns null on any HTTP or parse failure, and also
        /// when the body is the JSON literal null.
        /// </summary>
        public static IList<string> RetrieveUseCases(string appKey, string groupKey)
        {
            string uri = $"{CredentialSettings.BaseUrl}/UseCase" +
                         $"?applicationKey={Uri.EscapeDataString(appKey ?? "")}&groupKey={Uri.EscapeDataString(groupKey ?? "")}";
            try
            {
                string json = httpClient.GetStringAsync(uri).Result;
                IList<string> cases = JsonConvert.DeserializeObject<IList<string>>(json);
                return cases;
            }
            catch (Exception e)
            {
                // Only the endpoint path is logged here, not the query string with the keys.
                Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}, uri: {CredentialSettings.BaseUrl}/UseCase");
                Log.Error(e, "error while retrieving use cases");
            }
            return null;
        }

        /// <summary>
        /// Public variant with every key supplied by the caller; the private overload below derives
        /// them from the current state.
        /// </summary>
        public static Credentials RetrieveCredentials(string appKey, string groupKey, string instanceKey)
        {
            string uri = $"{CredentialSettings.BaseUrl}/Credentials" +
                         $"?applicationKey={Uri.EscapeDataString(appKey ?? "")}&groupKey={Uri.EscapeDataString(groupKey ?? "")}&instanceKey={Uri.EscapeDataString(instanceKey ?? "")}";
            try
            {
                string json = httpClient.GetStringAsync(uri).Result;
                Credentials credentials = JsonConvert.DeserializeObject<Credentials>(json);
                return credentials;
            }
            catch (Exception e)
            {
                Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}, uri: {CredentialSettings.BaseUrl}/Credentials");
                Log.Error(e, "error while retrieving credentials");
            }
            return null;
        }

        /// <summary>
        /// Sends ApplicationKey, the team password as groupKey and the usage suffix as instanceKey;
        /// teamPassword is not null-coalesced, and the callers reject empty values before calling.
        /// </summary>
        private static Credentials retrieveCredentials(string teamPassword)
        {
            string uri = $"{CredentialSettings.BaseUrl}/Credentials" +
                         $"?applicationKey={Uri.EscapeDataString(ApplicationKey ?? "")}&groupKey={Uri.EscapeDataString(teamPassword)}&instanceKey={Uri.EscapeDataString(getUsage() ?? "")}";
            try
            {
                string json = httpClient.GetStringAsync(uri).Result;
                Credentials credentials = JsonConvert.DeserializeObject<Credentials>(json);
                return credentials;
            }
            catch (Exception e)
            {
                Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}, uri: {CredentialSettings.BaseUrl}/Credentials");
                Log.Error(e, "error while retrieving credentials");
            }
            return null;
        }

        /// <summary>
        /// Example: Host "sql01" with Instance "SQLEXPRESS" gives "sql01\SQLEXPRESS", while an
        /// empty instance leaves just "sql01"; with Integrated set, user and password are passed as
        /// null even if the credentials carry them.
        /// </summary>
        private static DatabaseSettings createDbSettingsFrom(Credentials credentials)
        {
            string host = credentials.Host;
            string instance = credentials.Instance;
            string database = credentials.Database;
            string fullHost = string.IsNullOrEmpty(instance) ? host : host + "\\" + instance;
            bool integrated = credentials.Integrated;
            string user = credentials.User;
            string password = credentials.Password;
            DatabaseSettings dbSettings = new DatabaseSettings(database, fullHost, integrated ? null : user, integrated ? null : password);
            return dbSettings;
        }

        #endregion

        #region work in progress

        public static void StartQuietMode()
        {
            quietModeRequestCounts += 1;
        }

        public static void StopQuietMode()
        {
            quietModeRequestCounts -= 1;
        }

        public static void StartBatchMode()
        {
            batchModeRequestCounts += 1;
        }

        /// <summary>
        /// Extra stops at zero are ignored. Only the step from one to zero queues the drain, which
        /// runs on a thread-pool thread, so this returns before any OnAmended call has run.
        /// </summary>
        public static void StopBatchMode()
        {
            if (batchModeRequestCounts == 0) return;

            batchModeRequestCounts -= 1;

            if (batchModeRequestCounts > 0) return;

            ThreadPool.QueueUserWorkItem(fireEventForAmendedObjects);
        }

        /// <summary>
        /// Takes objects one at a time from the front of the list and releases the lock before
        /// calling OnAmended, so handlers can register further objects; re-reading the count after
        /// each call means those are drained in the same run.
        /// </summary>
        private static void fireEventForAmendedObjects(object state)
        {
            DateTime t0 = DateTime.Now;
            int left;
            lock (amendedObjects)
            {
                left = amendedObjects.Count;
            }
            try
            {
                while (left > 0)
                {
                    Object obj;
                    lock (amendedObjects)
                    {
                        Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}: {amendedObjects.Count} objects left before");
                        obj = amendedObjects.FirstOrDefault();
                        // Removing index 0 keeps registration order, so objects are handled first
                        // in, first out.
                        if (amendedObjects.Any()) amendedObjects.RemoveAt(0);
                    }
                    Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}: {obj?.ToIdString()}");
                    // If OnAmended throws, the loop ends and the logged count below still includes
                    // the objects left unhandled.
                    obj?.OnAmended();

                    lock (amendedObjects)
                    {
                        left = amendedObjects.Count;
                        Log.Verbose($"{MethodBase.GetCurrentMethod().Fullname()}: {amendedObjects.Count} objects left after");
                    }
                }
            }
            finally
            {
                MethodBase m = MethodBase.GetCurrentMethod();
                if (m != null) Log.LogDuration(m, t0, $"{left} objects");
            }
        }

        #endregion

        #region amended objects

        /// <summary>
        /// A list rather than a set keeps registration order; duplicates are kept out by the
        /// Contains check, and the list itself serves as the lock object.
        /// </summary>
        private static readonly IList<Object> amendedObjects = new List<Object>();

        /// <summary>
        /// Null and already-registered objects (by Equals) are ignored; registering does not
        /// trigger anything, since only the end of batch mode drains the list.
        /// </summary>
        public static void RegisterAmendedObject(Object obj)
        {
            if (obj == null) return;
            lock (amendedObjects)
            {
                if (amendedObjects.Contains(obj)) return;
                amendedObjects.Add(obj);
            }
        }

        /// <summary>
        /// The membership test is repeated in a second lock because the list can change between the
        /// two sections; Remove drops the first match only.
        /// </summary>
        public static void RemoveFromAmendedObjects(Object obj)
        {
            if (obj == null) return;
            lock (amendedObjects)
            {
                if (!amendedObjects.Contains(obj)) return;
            }
            lock (amendedObjects)
            {
                if (!amendedObjects.Contains(obj)) return;
                amendedObjects.Remove(obj);
            }
        }

        #endregion

        public static bool IsInitialized => !string.IsNullOrEmpty(ModelDatabase) && !string.IsNullOrEmpty(UserDatabase);

        /// <summary>
        /// Case-insensitive, so "DE" also counts as German.
        /// </summary>
        public static bool IsGerman => "de".Equals(GuiLanguageIsoCode, StringComparison.OrdinalIgnoreCase);

        public static bool ControlKeyPressed { get; set; }

        /// <summary>
        /// This overload only records the names and fires the callback: files is ignored and,
        /// unlike the two-string overload, no databases are initialised.
        /// </summary>
        public static void ApplySettings(string model, string user, string files)
        {
            ModelDatabase = model;
            UserDatabase = user;

            if (AfterApplySettings != null) AfterApplySettings();
        }

        /// <summary>
        /// Passes the plain names on to DatabaseSettings.InitDatabases and then copies the
        /// LoidAsPrimaryKey flag to the resulting user database, if there is one.
        /// </summary>
        public static void ApplySettings(string model, string user)
        {
            ModelDatabase = model;
            UserDatabase = user;
            DatabaseSettings.InitDatabases(ModelDatabase, UserDatabase);
            if (DatabaseSettings.UserDatabase != null)
            {
                DatabaseSettings.UserDatabase.LoidAsPrimaryKey = LoidAsPrimaryKey;
            }
            if (AfterApplySettings != null) AfterApplySettings();
        }

        /// <summary>
        /// The file name "&lt;product&gt;.sqlite3" is relative, so it is resolved against the
        /// process's current directory when used.
        /// </summary>
        public static void InitModelDatabase()
        {
            ApplyModelDatabaseSettings(new DatabaseSettings(Product.Name, null, Product.Name + ".sqlite3"));
        }

        /// <summary>
        /// The bytes go to the default temp folder via writeSqliteFile, and the file is then
        /// registered under the key without becoming the primary model database.
        /// </summary>
        public static void AddModelDatabaseSettings(string key, byte[] bytes)
        {
            string filePath = writeSqliteFile(key, bytes);
            AddModelDatabaseSettings(key, new DatabaseSettings(key, null, filePath));
        }

        public static void ApplyModelDatabaseSettings(string productName, string filePath)
        {
            ApplyModelDatabaseSettings(new DatabaseSettings(productName, null, filePath));
        }

        /// <summary>
        /// Writes into the remotely configured LogFolder when one is returned, otherwise into the
        /// temp folder; without an ApplicationKey the lookup returns null and the temp folder is
        /// used.
        /// </summary>
        public static void ApplyModelDatabaseSettings(byte[] bytes)
        {
            string productName = Product.Name;
            string logFolder = GetConfigurationValue(Environment.MachineName, "LogFolder");
            string filePath = writeSqliteFile(productName, bytes, string.IsNullOrEmpty(logFolder) ? null : logFolder);
            ApplyModelDatabaseSettings(new DatabaseSettings(productName, null, filePath));
        }

        /// <summary>
        /// A failing connection check is wrapped and rethrown before the dictionary is touched; an
        /// existing entry for the key is replaced, and the dictionary is not locked.
        /// </summary>
        public static void AddModelDatabaseSettings(string key, DatabaseSettings model)
        {
            try
            {
                Database.AssureConnection(model.ConnectionString());
            }
            catch (Exception e)
            {
                throw new Exception($"Failed to connect to {model}", e);
            }
            if (modelDatabases.ContainsKey(key)) modelDatabases.Remove(key);
            modelDatabases.Add(key, model);
        }

        private static readonly IDictionary<string, DatabaseSettings> modelDatabases = new Dictionary<string, DatabaseSettings>();

        /// <summary>
        /// Unknown keys fall back to the primary model database; a null key makes
        /// Dictionary.TryGetValue throw ArgumentNullException.
        /// </summary>
        public static DatabaseSettings GetModelDatabaseSettings(string key)
        {
            return modelDatabases.TryGetValue(key, out var settings) ? settings : DatabaseSettings.ModelDatabase;
        }

        public static bool IsModelDatabase(DatabaseSettings settings)
        {
            return object.Equals(settings, DatabaseSettings.ModelDatabase) || modelDatabases.Values.Contains(settings);
        }

        /// <summary>
        /// ModelDatabase is set only after the connection check succeeds; any failure, including
        /// one in InitModelDatabase, resets it to null and rethrows. The AfterApplySettings
        /// callback is not raised.
        /// </summary>
        public static void ApplyModelDatabaseSettings(DatabaseSettings model)
        {
            try
            {
                try
                {
                    Database.AssureConnection(model.ConnectionString());
                }
                catch (Exception e)
                {
                    throw new Exception($"Failed to connect to {model}", e);
                }
                ModelDatabase = model.ToString();
                DatabaseSettings.InitModelDatabase(model);
            }
            catch (Exception)
            {
                ModelDatabase = null;
                throw;
            }
        }

        public static void ApplyUserDatabaseSettings(string nameHost, string databaseUser = null, string databasePassword = null)
        {
            ApplyUserDatabaseSettings(new DatabaseSettings(nameHost, null, databaseUser, databasePassword));
        }

        /// <summary>
        /// The host is checked first through the master connection string; if the host answers but
        /// the database itself does not, the database is created and marked IsNew. Any failure,
        /// including one thrown by the callback, resets UserDatabase to null and rethrows.
        /// </summary>
        public static void ApplyUserDatabaseSettings(DatabaseSettings settings, BackgroundWorker worker = null)
        {
            DatabaseSettings dbSettings = settings;

            try
            {
                if (!Database.CheckConnection(dbSettings.MasterConnectionString()))
                {
                    throw new Exception("cannot connect to database host " + dbSettings.Host);
                }

                try
                {
                    Database.AssureConnection(dbSettings.ConnectionString());
                }
                catch (Exception)
                {
                    Log.Warning($"cannot assure connection to database {dbSettings}");
                    createDatabase(dbSettings, worker);
                    dbSettings.IsNew = true;
                }

                UserDatabase = dbSettings.ToString();
                DatabaseSettings.InitUserDatabase(dbSettings);
                if (DatabaseSettings.UserDatabase != null)
                {
                    DatabaseSettings.UserDatabase.LoidAsPrimaryKey = LoidAsPrimaryKey;
                }
                if (AfterApplySettings != null) AfterApplySettings();
            }
            catch (Exception)
            {
                UserDatabase = null;
                throw;
            }
        }

        /// <summary>
        /// Both connections are checked before either name is recorded, and a failure clears both
        /// names. InitDatabases and the callback run outside the try, so if they throw, the names
        /// stay set.
        /// </summary>
        public static void ApplySettings(DatabaseSettings model, DatabaseSettings user)
        {
            try
            {
                try
                {
                    Database.AssureConnection(model.ConnectionString());
                }
                catch (Exception e)
                {
                    throw new Exception($"Failed to connect to {model}", e);
                }
                try
                {
                    Database.AssureConnection(user.ConnectionString());
                }
                catch (Exception e)
                {
                    throw new Exception($"Failed to connect to {user}", e);
                }
                ModelDatabase = model.ToString();
                UserDatabase = user.ToString();
            }
            catch (Exception)
            {
                ModelDatabase = null;
                UserDatabase = null;
                throw;
            }

            DatabaseSettings.InitDatabases(model, user);
            if (DatabaseSettings.UserDatabase != null)
            {
                DatabaseSettings.UserDatabase.LoidAsPrimaryKey = LoidAsPrimaryKey;
            }

            if (AfterApplySettings != null) AfterApplySettings();
        }

        public static void ApplyCodingSettings(string coding)
        {
            CodingFolder = coding;
        }

        /// <summary>
        /// The coding folder is applied only if ApplySettings did not throw.
        /// </summary>
        public static void ApplySettings(DatabaseSettings model, DatabaseSettings user, string coding)
        {
            ApplySettings(model, user);

            ApplyCodingSettings(coding);
        }

        /// <summary>
        /// Logs go under LocalApplicationData (despite the variable name) in
        /// "&lt;manufacturer&gt;\logs", with "ixvivia.de" and "Charis" as fallbacks when the
        /// assembly info leaves them empty.
        /// </summary>
        public static void InitLogging()
        {
            string programData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            
            string manufacturer = Product.Manufacturer;
            if (string.IsNullOrEmpty(manufacturer)) manufacturer = "ixvivia.de";
            
            string productName = Product.Name;
            if (string.IsNullOrEmpty(productName)) productName = "Charis";

            Logging.RootDirectory = Path.Combine(programData, manufacturer, "logs");
            
            // Gives e.g. "charis_<user>_.log"; Serilog's daily rolling inserts the period into the
            // name before the extension, so the trailing underscore separates it.
            Logging.Filename = productName.ToLower() + "_" + Environment.UserName.ToLower() + "_.log";
            
            Logging.OutputTemplate = "{Timestamp:HH:mm:ss.fff} [{Level}] {Message:lj}{NewLine}{Exception}";

            // Each file is capped at 1024^3 = 1,073,741,824 bytes and 31 files are kept. The
            // logger minimum of Debug filters out Verbose events before the sink's Verbose level
            // applies.
            Serilog.Log.Logger = new LoggerConfiguration().MinimumLevel.Debug()
                .WriteTo.File(Logging.RootDirectory + "\\" + Logging.Filename, Serilog.Events.LogEventLevel.Verbose,
                    Logging.OutputTemplate, null, fileSizeLimitBytes: 1024 * 1024 * 1024, retainedFileCountLimit: 31,
                    rollingInterval: RollingInterval.Day, encoding: Encoding.UTF8)
                .CreateLogger();

            Logging.LogStart();
        }

        #region private methods

        /// <summary>
        /// Reports progress at 20, 40, 60, 80 and 100 to the optional worker, with fixed pauses
        /// totalling 2.5 s before it starts polling the new database.
        /// </summary>
        private static void createDatabase(DatabaseSettings dbSettings, BackgroundWorker worker)
        {
            string dbName = dbSettings.Name;
            string message = "creating new database " + dbName + "...";
            worker?.ReportProgress(20, message);
            Log.Debug(message);
            try
            {
                DatabaseSettings.InitUserDatabase(dbSettings);
                if (DatabaseSettings.UserDatabase != null)
                {
                    DatabaseSettings.UserDatabase.LoidAsPrimaryKey = LoidAsPrimaryKey;
                }
                // The CREATE DATABASE runs through DatabaseSettings.UserMasterConnectionString()
                // after InitUserDatabase has been given these settings; a ']' in the name is
                // doubled, e.g. "a]b" becomes "[a]]b]".
                Database.ExecuteNonQuery(DatabaseSettings.UserMasterConnectionString(), "create database [" + dbName?.Replace("]", "]]") + "]");
            }
            catch (Exception e)
            {
                throw new Exception("new database " + dbName + " could not be created", e);
            }
            worker?.ReportProgress(40, message);
            Thread.Sleep(500);
            worker?.ReportProgress(60, message);
            Thread.Sleep(1000);
            worker?.ReportProgress(80, message);
            Thread.Sleep(1000);
            // Polls for the new database at most 11 times: each failure increments iTries, and the
            // eleventh failure (iTries = 11 > 10) rethrows, after ten waits of 5 s.
            int iTries = 0;
            while(true)
            {
                try
                {
                    Database.AssureConnection(dbSettings.ConnectionString());
                    message = "new database " + dbName + " successfully created";
                    Log.Information(message);
                    worker?.ReportProgress(100, message);
                    Thread.Sleep(500);
                    // Once the new database answers, the model database's file timestamp is reset,
                    // if a model database is set.
                    DatabaseSettings.ModelDatabase?.ResetFileTimestamp();
                    break;
                }
                catch (Exception e)
                {
                    iTries++;
                    if (iTries > 10) throw;
                    Log.Warning("new database not ready (" + e.Message + ") - retrying...");
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// Defaults to "&lt;temp&gt;\&lt;manufacturer&gt;\&lt;assembly&gt;"; Path.Combine throws if
        /// either of those is null. An existing file is kept when IsSame reports the same bytes,
        /// otherwise it is deleted and rewritten.
        /// </summary>
        private static string writeSqliteFile(string name, byte[] bytes, string folderPath = null)
        {
            string programData = string.IsNullOrEmpty(folderPath)
                ? Path.Combine(Path.GetTempPath(), Product.Manufacturer, Product.AssemblyName)
                : folderPath;
            Directory.CreateDirectory(programData);
            string filePath = Path.Combine(programData, name + ".sqlite3");
            if (File.Exists(filePath))
            {
                byte[] inFile = File.ReadAllBytes(filePath);
                if (inFile.IsSame(bytes)) return filePath;

                File.Delete(filePath);
            }
            File.WriteAllBytes(filePath, bytes);
            return filePath;
        }
        #endregion

	}
}
