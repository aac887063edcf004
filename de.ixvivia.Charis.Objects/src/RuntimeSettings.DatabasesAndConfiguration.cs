/*
 * Holds process-wide runtime settings and connects the application to its model and user
 * databases. Database credentials come from a remote HTTP service: the application key, a team
 * password and a usage suffix taken from the assembly name go out as query parameters, and the
 * JSON reply is turned into DatabaseSettings. ApplyUserDatabaseSettings checks that database,
 * creating it if needed, before it publishes the name. Model databases come from given settings or
 * from SQLite bytes written to a file, and extra ones are kept under keys. Quiet and batch modes
 * are nesting counters; objects registered as amended are handed to OnAmended on a thread-pool
 * thread once the last batch mode ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Objects.Objects;
using File = System.IO.File;
using de.ixvivia.Charis.Tools;
using Environment = System.Environment;
using Timer = System.Timers.Timer;
using Conf = de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Conf.Tracing;
using Newtonsoft.Json;
using static Serilog.FileLoggerConfigurationExtensions;

namespace de.ixvivia.Charis.Objects;

public static partial class RuntimeSettings {

    public const string TeamPasswordRequiredMessage = "This application can only be used with a team password.";

    public static bool ForceNewWindow               = false;
    public static bool NoProcessStart               = false;
    public static bool NoReadOnlyColor              { get; set; }
    public static bool ReassureAllTablesAndColumns  { get; set; } = false;
    public static bool LoidAsPrimaryKey             { get; set; } = false;
    public static bool LoidAsPrimaryKeyInTarget      { get; set; } = false;
    public static bool GenerateAndQuit              { get; set; } = false;

    public static Language GuiLanguage {
        get {
            // Falls back to English when no LanguageConfiguration object is available or it has no
            // base language.
            return Abstract.Object.AssureObject < LanguageConfiguration > ( ) ? .BaseLanguage ?? LanguageBase.English;
        }
    }

    public static  bool IsGerman {
        get {
            return Equals(GuiLanguage, LanguageBase.German );
        }
    }

    /// <summary>
    /// Signature of the callback raised after user or model and user database settings have been
    /// applied.
    /// </summary>
    public delegate void VoidNullMethod ( );
    /// <summary>
    /// Invoked at the end of the ApplySettings overloads and of ApplyUserDatabaseSettings, so
    /// subscribers see the new UserDatabase value; left null, nothing is notified.
    /// </summary>
    public static VoidNullMethod? AfterApplySettings;

    public static System.Guid? ServiceMonitorLoid = null;
    public static System.Guid? ApplicationLoid    = null;

    public static bool TeamPasswordRequired = false;

    public static bool CheckObjectsForUpdate { get; set; } = true;

    public static void ApplyApplicationDisplayName () {
      Product.DisplayName = Application.Current?.GetDisplayName ( );
    }

    private static string? applicationKey = null;
    public static string ? ApplicationKey {
      get {
        return applicationKey;
      }
      // The value must be null, empty, whitespace or a GUID string; any other text makes the Guid
      // constructor throw a FormatException, and by then the backing field already holds the new
      // value.
      set {
        applicationKey = value;
        // Blank keys clear the key on the log instead of being parsed.
        Log.ApplicationKey = string.IsNullOrWhiteSpace ( applicationKey ) ? null : new Guid ( applicationKey );
      }
    }

    // It is possible that the rest client cannot be disposed (because of Dispose is delayed) so we need an other HTTP client
    private static readonly HttpClient httpClient = new HttpClient ( );

    /// <summary>
    /// Counts nested StartQuietMode calls; quiet mode lasts as long as at least one request is
    /// open.
    /// </summary>
    private static int quietModeRequestCounts;

    public static bool QuietMode { get { return quietModeRequestCounts > 0; } }

    /// <summary>
    /// Counts nested StartBatchMode calls; StopBatchMode never lets it fall below zero.
    /// </summary>
    private static int batchModeRequestCounts;

    public static bool BatchMode { get { return batchModeRequestCounts > 0; } }

    /// <summary>
    /// Set to the settings' text only after a connection check passes and reset to null when
    /// applying fails, so IsInitialized reflects the last successful apply.
    /// </summary>
    public static string? ModelDatabase { get; private set; }
    public static string? UserDatabase { get; private set; }
    public static string? CodingFolder { get; private set; }

    /// <summary>
    /// Check and update runtime settings
    /// </summary>
    /// <exception cref="Exception">has to be handled by caller application</exception>
    public static void Init ( ) {
      // The logger is configured first, so the failures below can be logged.
      Bootstrapper.ConfigureLogger ( );

      // retrieve teampassword
      var teamPassword = retrieveTeamPassword ( );
      // An empty result also covers a registry with no team password, because retrieveTeamPassword
      // reads it with an empty default.
      if ( string.IsNullOrEmpty ( teamPassword ) ) {
        throw new Exception ( "runtime environment cannot be initialized - user database not configured - invoke main application first using team password" );
      }

      // retrieve credentials
      var credentials = retrieveCredentials ( teamPassword );
      // retrieveCredentials returns null on any HTTP or JSON failure, having logged the cause.
      if ( credentials == null ) {
        throw new Exception ( "runtime environment cannot be initialized - error while retrieving credentials (more details in log; invalid team password?) - try updating team password by invoking main application" );
      }

      // use user database settings
      ApplyUserDatabaseSettings(createDbSettingsFrom(credentials));
    }

    public static void InitUsingTeamPassword ( string teamPassword ) {
      Log.Verbose ( $"{MethodBase.GetCurrentMethod()?.Fullname()}: started" );

      // Unlike Init, the team password is supplied by the caller instead of being read from the
      // registry.
      if ( string.IsNullOrEmpty ( teamPassword ) ) {
        throw new Exception ( "teampassword is empty" );
      }

      // retrieve credentials
      Log.Verbose ( $"{MethodBase.GetCurrentMethod()?.Fullname()} trying to retrieve credentials..." );
      var credentials = retrieveCredentials ( teamPassword );
      if ( credentials == null ) {
        throw new Exception ( "runtime environment cannot be initialized - error while retrieving credentials (more details in log; invalid team password?)" );
      }

      // use user database settings
      Log.Verbose ( $"{MethodBase.GetCurrentMethod()?.Fullname()} creating database settings using credentials..." );
      var setting = createDbSettingsFrom(credentials);

      Log.Verbose(
      $"{MethodBase.GetCurrentMethod()?.Fullname()} applying database settings...");
      ApplyUserDatabaseSettings ( setting );
      Log.Verbose(
      $"{MethodBase.GetCurrentMethod()?.Fullname()} done.");
    }

    /// <summary>
    /// Asks the remote service for one configuration value for this application, usage and host;
    /// returns null when no ApplicationKey is set or when the request fails.
    /// </summary>
    public static string? GetConfigurationValue(string hostName, string confKey)
    {
        if(string.IsNullOrEmpty(ApplicationKey))
        {
            return null;
        }

        // Every part is escaped and null parts are sent as empty strings; the instance key is the
        // usage derived from the assembly name, e.g. "Prod" for an assembly name without a hyphen.
        var uri = $"{CredentialSettings.BaseUrl}/ConfigValue" +
                  $"?applicationKey={Uri.EscapeDataString(ApplicationKey)}&name={Uri.EscapeDataString(Product.AssemblyName ?? "")}&instanceKey={Uri.EscapeDataString(getUsage() ?? "")}" +
                  $"&hostName={Uri.EscapeDataString(hostName ?? "")}&confKey={Uri.EscapeDataString(confKey ?? "")}";

        // The server LOID is added only when one has been stored in the registry through
        // SetServerLoid.
        var serverLoid = GetServerLoid();
        if(!string.IsNullOrWhiteSpace(serverLoid)){
            uri += "&serverLoid=" + Uri.EscapeDataString(serverLoid);
        }
        try
        {
            // Blocks the calling thread until the response body has arrived; HTTP error statuses
            // raise an exception and end in the catch below.
            return httpClient.GetStringAsync(uri).Result;
        }
        catch (Exception e)
        {
            // The logged uri holds the escaped application key and all other query values.
            Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", uri: " + uri);
            Log.Error(e, "error while retrieving conf value: " + uri);
        }

        return null;
    }

    public static string? GetServerLoid()
    {
        // Returns null when no value is stored or the stored value is not a string.
        return RegistryProxy.GetSolutionValue("ServerLoid", null) as string;
    }

    public static void SetServerLoid(Guid loid)
    {
        // Stored in "D" form, i.e. 32 hex digits in hyphen-separated groups, which is what
        // GetServerLoid later returns.
        RegistryProxy.SetSolutionValue("ServerLoid", loid.ToString("D"));
    }

    /// <summary>
    /// Derives the usage from the text after the first hyphen of the assembly name: "App-Test"
    /// gives "Test", "App" gives "Prod", "App-" gives an empty string, and a missing name gives
    /// null.
    /// </summary>
    private static string? getUsage()
    {
        var assemblyName = Product.AssemblyName;
        if(string.IsNullOrEmpty(assemblyName)) {
            return null;
        }

        if(!assemblyName.Contains("-")){
            return "Prod";
        }

        var pos = assemblyName.IndexOf("-", StringComparison.InvariantCulture);
        if(assemblyName.Length > pos + 1){
            return assemblyName.Substring(pos + 1);
        }

        return "";
    }

    public static string? GetMyIp()
    {
        // Returns the service's answer as raw text, or null after logging if the request fails.
        var uri = $"{CredentialSettings.BaseUrl}/MyIp";
        try
        {
            return httpClient.GetStringAsync(uri).Result;
        }
        catch (Exception e)
        {
            Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", uri: " + uri);
            Log.Error(e, "error while retrieving my ip");
        }

        return null;
    }

    public static string? GetSolutionLoid(string name)
    {
        // Returns the raw response body for the given solution name, or null after logging if the
        // request fails.
        var uri = $"{CredentialSettings.BaseUrl}/Solution?name=" + Uri.EscapeDataString(name ?? "");
        try
        {
            return httpClient.GetStringAsync(uri).Result;
        }
        catch (Exception e)
        {
            Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", uri: " + uri);
            Log.Error(e, "error while retrieving solution LOID");
        }

        return null;
    }

    private static string? retrieveTeamPassword()
    {
        // check only if valid manufacturer is set - otherwise we cannot handle registry and configurable teampassword
        var manufacturer = Product.Manufacturer;
        // Registry values are read per solution, and an empty manufacturer stops the lookup with
        // an exception instead of returning no password.
        if(string.IsNullOrEmpty(manufacturer)){
            throw new Exception("manufacturer in assembly info is not defined - use same manufacturer as in main application");
        }

        // is there a teampassword in registry?
        var teampasswordInRegistry = RegistryProxy.GetSolutionValue("TeamPassword", "") as string;

        return teampasswordInRegistry;
    }

    public static IList<string>? RetrieveUseCases(string appKey, string groupKey)
    {
      // The reply is expected to be a JSON array of strings; a failed request or unparseable JSON
      // yields null.
      var uri = $"{CredentialSettings.BaseUrl}/UseCase" + $"?applicationKey={Uri.EscapeDataString(appKey ?? "")}&groupKey={Uri.EscapeDataString(groupKey ?? "")}";
      try
      {
        return JsonConvert.DeserializeObject<IList<string>> ( httpClient.GetStringAsync ( uri ).Result ) ;
      }
      catch ( Exception e ) {
        // Only the endpoint without its query string is logged here.
        Log.Verbose ( MethodBase.GetCurrentMethod ( )?.Fullname() + ", uri: " + $"{CredentialSettings.BaseUrl}/UseCase");
        Log.Error ( e, "error while retrieving use cases" );
      }

      return null;
    }

    public static Credentials? RetrieveCredentials ( string appKey, string groupKey, string instanceKey ) {
      // Same request as retrieveCredentials, but with all three keys supplied by the caller.
      var uri = $"{CredentialSettings.BaseUrl}/Credentials" + $"?applicationKey={Uri.EscapeDataString(appKey ?? "")}&groupKey={Uri.EscapeDataString(groupKey ?? "")}&instanceKey={Uri.EscapeDataString(instanceKey ?? "")}";
      try {
        return JsonConvert.DeserializeObject<Credentials>(httpClient.GetStringAsync(uri).Result);
      }
      catch ( Exception e ) {
        Log.Verbose ( MethodBase.GetCurrentMethod ( )?.Fullname() + ", uri: " + $"{CredentialSettings.BaseUrl}/Credentials");
        Log.Error ( e, "error while retrieving credentials" );
      }

      return null;
    }

  /// <summary>
  /// Retrieve credentials from CHARIS server using given teamPassword (GroupKey) and ApplicationKey
  /// </summary>
  private static Credentials? retrieveCredentials(string teamPassword)
    {
        // The team password serves as the group key, together with the current ApplicationKey and
        // the usage from getUsage as the instance key.
        var uri = $"{CredentialSettings.BaseUrl}/Credentials" + $"?applicationKey={Uri.EscapeDataString(ApplicationKey ?? "")}&groupKey={Uri.EscapeDataString(teamPassword)}&instanceKey={Uri.EscapeDataString(getUsage() ?? "")}";
        try {
          // Returns null, not an exception, on network or JSON errors, which the callers turn into
          // their own exceptions.
          return JsonConvert.DeserializeObject<Credentials> ( httpClient.GetStringAsync ( uri ).Result );
        }
        catch ( Exception e ) {
          Log.Verbose ( MethodBase.GetCurrentMethod ( )?.Fullname() + ", uri: " + $"{CredentialSettings.BaseUrl}/Credentials");
          Log.Error ( e, "error while retrieving credentials" );
        }

        return null;
    }

    /// <summary>
    /// Create database settings object from given credentials
    /// </summary>
    private static DatabaseSettings createDbSettingsFrom(Credentials credentials)
    {
        var host = credentials.Host;
        var inst = credentials.Instance;
        var db = credentials.Database;
        // Host "srv" with instance "SQL1" gives "srv\SQL1"; with an empty instance just "srv" is
        // used.
        var dbHost = string.IsNullOrEmpty(inst) ? host : host + @"\" + inst;
        // Without a host the database is the SQLite file named by Database.
        if (string.IsNullOrEmpty(dbHost)) return new DatabaseSettings(db);

        var  integrated = credentials.Integrated;
        var user = credentials.User;
        var pass = credentials.Password;
        // With integrated security, user and password are dropped, so they are passed as null even
        // when the credentials contain them.
        var dbUser = integrated ? null : user;
        var dbPass = integrated ? null : pass;

        return new DatabaseSettings(db, dbHost, dbUser, dbPass);
    }

    public static void StartQuietMode ( ) {
      quietModeRequestCounts ++;
    }

    public static void StopQuietMode ( ) {
      // No lower bound is checked here, so each StopQuietMode must match an earlier
      // StartQuietMode.
      quietModeRequestCounts --;
    }

    public static void StartBatchMode ( ) {
      batchModeRequestCounts ++;
    }

    public static void StopBatchMode ( ) {
      // A stop without a matching start is ignored, keeping the counter at zero.
      if ( batchModeRequestCounts == 0 ) {
        return;
      }
      batchModeRequestCounts --;
      // Nested batches only decrement; the queued objects are processed only when the outermost
      // batch ends.
      if ( batchModeRequestCounts > 0 ) {
        return;
      }
      // Processing runs on a thread-pool thread, so StopBatchMode returns before any OnAmended
      // handler has run.
      ThreadPool.QueueUserWorkItem ( fireEventForAmendedObjects );
    }

    /// <summary>
    /// Extra model databases by key, alongside the main model database held by DatabaseSettings.
    /// </summary>
    private static readonly IDictionary<string, DatabaseSettings> modelDatabases = new Dictionary<string, DatabaseSettings>();

    /// <summary>
    /// Objects waiting for OnAmended, in registration order; every access is guarded by locking
    /// this list.
    /// </summary>
    private static readonly IList < Abstract.Object > amendedObjects = new List < Abstract.Object > ( );

    private static void fireEventForAmendedObjects ( object? state ) {
      var      t = DateTime.Now;
      int      n;
      // The count is read under the lock because other threads may register or remove objects at
      // any time.
      lock ( amendedObjects ) {
        n = amendedObjects.Count;
      }
      try {
        while ( n > 0 ) {
          // One object is taken from the front per pass, so objects added while handlers run are
          // processed in the same drain.
          Abstract.Object ? o;
          lock ( amendedObjects ) {
            Log.Verbose ( $"{MethodBase.GetCurrentMethod()?.Fullname()}: {amendedObjects.Count} objects left before" );
            o = amendedObjects.FirstOrDefault ( );
            if ( amendedObjects.Any ( ) ) {
              amendedObjects.RemoveAt ( 0 );
            }
          }
          Log.Verbose ( $"{MethodBase.GetCurrentMethod()?.Fullname()}: {o?.ToIdString()}" );
          // Called outside the lock, so the handler may register or remove objects without waiting
          // for this loop.
          o?.OnAmended ( );
          lock ( amendedObjects ) {
            // Re-reading the count picks up objects registered meanwhile; e.g. 3 queued, and one
            // handler adding 2 more, gives 5 calls.
            n = amendedObjects.Count;
            Log.Verbose ( $"{MethodBase.GetCurrentMethod()?.Fullname()}: {amendedObjects.Count} objects left after" );
          }
        }
      }
      finally {
        // Runs even when a handler throws; n is then the count last read, i.e. objects still
        // queued, not objects processed.
        MethodBase.GetCurrentMethod ( )?.LogDuration ( t, $"{n} objects" );
      }
    }

    /// <summary>
    /// Removing an object that is still queued keeps OnAmended from being called for it, unless the
    /// drain has already taken it.
    /// </summary>
    public static void RemoveFromAmendedObjects ( Abstract.Object obj ) {
      if ( obj is null ) {
        return;
      }
      lock ( amendedObjects ) {
        if ( ! amendedObjects.Contains ( obj ) ) {
          return;
        }
      }
      lock ( amendedObjects ) {
        if ( ! amendedObjects.Contains ( obj ) ) {
          return;
        }
        amendedObjects.Remove ( obj );
      }
    }

    public static bool ControlKeyPressed { get; set; } = false;

    public static bool AutoSave = true;

    /// <summary>
    /// Both names must be non-empty; a failed apply resets the affected name to null and thus makes
    /// this false.
    /// </summary>
    public static bool IsInitialized { get { return ! string.IsNullOrEmpty ( ModelDatabase ) && ! string.IsNullOrEmpty ( UserDatabase ); } }

    /// <summary>
    /// Only records the names and notifies listeners; no connection is checked and DatabaseSettings
    /// is not initialised.
    /// </summary>
    public static void ApplySettings ( string model, string user, string files ) {
      ModelDatabase = model;
      UserDatabase = user;
      AfterApplySettings? .Invoke ( );
    }

    public static void ApplySettings ( string model, string user ) {
      ModelDatabase = model;
      UserDatabase = user;
      // Here the names alone are handed to DatabaseSettings, with no prior connection check.
      DatabaseSettings.InitDatabases ( ModelDatabase, UserDatabase );
      if ( DatabaseSettings.UserDatabase != null ) {
        // The LoidAsPrimaryKey flag is copied onto the user database each time settings are
        // applied, so changes to it take effect on the next apply.
        DatabaseSettings.UserDatabase.LoidAsPrimaryKey = LoidAsPrimaryKey;
      }
      AfterApplySettings? .Invoke ( );
    }

    /// <summary>
    /// Uses a file named after the product, e.g. product "Demo" gives "Demo.sqlite3", as a path
    /// relative to the current directory.
    /// </summary>
    public static void InitModelDatabase( ) {
      ApplyModelDatabaseSettings( new DatabaseSettings(
        Product.Name,
        null,
        Product.Name + ".sqlite3",
        false)
      );
    }

    public static void AddModelDatabaseSettings(string key, byte[] bytes)
    {
        // The bytes are written, or an identical existing file reused, in the default temp folder
        // before the settings are registered under the key.
        var dbPath = writeSqliteFile(key, bytes);
        AddModelDatabaseSettings(
            key,
            new DatabaseSettings(key, null, dbPath, false));
    }

    public static void ApplyModelDatabaseSettings ( string productName, string filePath ) {
      ApplyModelDatabaseSettings ( new DatabaseSettings (
        productName,
        null,
        filePath,
        false)
      );
    }

    /// <summary>
    /// Writes the model database bytes to a SQLite file and makes it the main model database.
    /// </summary>
    public static void ApplyModelDatabaseSettings(byte[] bytes)
    {
        var name = Product.Name;
        if(string.IsNullOrEmpty(name)) {
            throw new Exception("product name is empty");
        }
        // The folder comes from the remote "LogFolder" value for this machine; when none is
        // configured or the request fails, writeSqliteFile falls back to its temp folder.
        var folder = GetConfigurationValue(Environment.MachineName, "LogFolder");
        var dbPath = writeSqliteFile(name, bytes, string.IsNullOrEmpty(folder) ? null : folder);

        ApplyModelDatabaseSettings(new DatabaseSettings(name, null, dbPath, false));
    }

    public static void AddModelDatabaseSettings(string key, DatabaseSettings model)
    {
        try
        {
            // The connection is checked before the dictionary is touched, so a failing database
            // leaves any earlier entry for the key in place.
            Database.AssureConnection(model.ConnectionString());
        }
        catch (Exception e1)
        {
            throw new Exception($"Failed to connect to {model}", e1);
        }

        // Remove followed by Add replaces an existing entry; Add alone would throw for a duplicate
        // key.
        modelDatabases.Remove(key);
        modelDatabases.Add(key, model);
    }

    public static DatabaseSettings? GetModelDatabaseSettings(string key)
    {
      // Unknown keys fall back to the main model database, which itself may be null.
      if (!modelDatabases.TryGetValue(key, out var db))
      {
          // main model database
          return DatabaseSettings.ModelDatabase;
      }

      return db;
    }

    public static bool IsModelDatabase(DatabaseSettings settings)
    {
        // Matching uses the equality that DatabaseSettings defines, against the main model
        // database and all keyed ones.
        return Equals(settings, DatabaseSettings.ModelDatabase) || modelDatabases.Values.Contains(settings);
    }

    /// <summary>
    /// DO NOT USE - use specialized strategies like ObjectRepository.AppliedConnectionSectionStrategy
    /// </summary>
    public static void ApplyModelDatabaseSettings(DatabaseSettings model)
    {
        try {
          try
          {
              Database.AssureConnection(model.ConnectionString());
          }
          catch (Exception e1)
          {
              throw new Exception($"Failed to connect to {model}", e1);
          }
          // ModelDatabase is set only after the connection works; unlike the user database path,
          // AfterApplySettings is not raised here.
          ModelDatabase = $"{model}";
          DatabaseSettings.InitModelDatabase ( model );
        }
        catch ( Exception ) {
          // Any failure, including one inside DatabaseSettings.InitModelDatabase, clears
          // ModelDatabase before rethrowing.
          ModelDatabase = null;
          throw;
        }
    }

    public static void ApplyUserDatabaseSettings ( string nameHost, string? databaseUser = null, string? databasePassword = null ) {
      ApplyUserDatabaseSettings ( new DatabaseSettings (
        nameHost,
        null,
        databaseUser,
        databasePassword)
      );
    }

    public static void ApplyUserDatabaseSettings ( DatabaseSettings settings, BackgroundWorker? worker = null ) {

      try {
        // The host is checked through its master connection first, so an unreachable server fails
        // here and does not lead to an attempt to create the database.
        if ( ! Database.CheckConnection ( settings.MasterConnectionString ( ) ) ) {
          throw new Exception ( $"cannot connect to database host {settings.Host}" );
        }

        try {
          // A working host with a failing database connection is taken to mean the database does
          // not exist yet.
          Database.AssureConnection ( settings.ConnectionString ( ) );
        }
        catch ( Exception ) {
          Log.Warning ( $"cannot assure connection to database {settings}" );
          createDatabase ( settings, worker );
          // IsNew marks settings whose database was created here.
          settings.IsNew = true;
        }
        UserDatabase = $"{settings}";
        DatabaseSettings.InitUserDatabase(settings);
        if ( DatabaseSettings.UserDatabase != null ) {
          DatabaseSettings.UserDatabase.LoidAsPrimaryKey = LoidAsPrimaryKey;
        }
        AfterApplySettings? .Invoke ( );
      }
      catch ( Exception ) {
        // On any failure UserDatabase is cleared so IsInitialized turns false, and the exception
        // goes to the caller.
        UserDatabase = null;
        throw;
      }
    }

    public static void ApplySettings ( DatabaseSettings model, DatabaseSettings user ) {
      // Both connections are verified before either name is set, so a failure leaves both names
      // null, not just one.
      try {

        try {
          Database.AssureConnection(model.ConnectionString());
        }
        catch ( Exception e1 )  {
          throw new Exception ( $"Failed to connect to {model}", e1 );
        }

        try {
          Database.AssureConnection(user.ConnectionString());
        }
        catch ( Exception e2 ) {
          throw new Exception ( $"Failed to connect to {user}", e2 );
        }

        ModelDatabase = $"{model}";
        UserDatabase  = $"{user}";
      }
      catch ( Exception ) {
        ModelDatabase = null;
        UserDatabase  = null;
        throw;
      }
      // Runs outside the try, so a failure here does not reset the names set above.
      DatabaseSettings.InitDatabases ( model,user );
      if ( DatabaseSettings.UserDatabase != null ) {
        DatabaseSettings.UserDatabase.LoidAsPrimaryKey = LoidAsPrimaryKey;
      }
      AfterApplySettings? .Invoke ( );
    }

    public static void ApplyCodingSettings ( string coding ) {
      CodingFolder = coding;
    }

    /// <summary>
    /// Applies both databases first; the coding folder is set only if that succeeded.
    /// </summary>
    public static void ApplySettings ( DatabaseSettings model, DatabaseSettings user, string coding ) {
      ApplySettings ( model, user );
      ApplyCodingSettings ( coding );
    }

    public static void InitLogging ( ) {
      // Logs go to a "logs" folder under the local application data folder and the manufacturer
      // name, with fixed defaults when manufacturer or product name are empty.
      var appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
      var manufacturer = Product.Manufacturer;
      if(string.IsNullOrEmpty(manufacturer)) {
         manufacturer = "ixvivia.de";
      }
      var productName = Product.Name;
      if(string.IsNullOrEmpty(productName)) {
          productName = "Charis";
      }

      Logging.RootDirectory  = Path.Combine ( appData, manufacturer, "logs" );
      // Product and user names are lower-cased; the trailing underscore separates them from the
      // date that daily rolling adds before the extension.
      Logging.Filename       = $"{productName.ToLower()}_{Environment.UserName.ToLower()}_.log";
      Logging.OutputTemplate = "{Timestamp:HH:mm:ss.fff} [{Level}] {Message:lj}{NewLine}{Exception}";
      // Replaces the global Serilog logger with one writing Debug level and above to the file,
      // UTF-8 encoded.
      Serilog.Log.Logger     =
        new Serilog.LoggerConfiguration ( )
                   .MinimumLevel.Debug ( )
                   .WriteTo.File (
                          Logging.RootDirectory + @"\" + Logging.Filename,
                          outputTemplate: Logging.OutputTemplate,
                          rollingInterval: Serilog.RollingInterval.Day,
                          encoding: System.Text.Encoding.UTF8)
                   .CreateLogger ( );

      Logging.LogStart ( );
    }

    /// <summary>
    /// Creates the user database on its host and waits until it accepts connections, reporting
    /// progress to the optional worker.
    /// </summary>
    private static void createDatabase(DatabaseSettings dbSettings, BackgroundWorker? worker)
    {
        var dbName = dbSettings.Name;
        var info   = "creating new database " + dbName + "...";
        worker?.ReportProgress ( 20, info );
        Log.Debug(info);

        try {
          // The settings are registered as the user database first, so UserMasterConnectionString
          // points at this host.
          DatabaseSettings.InitUserDatabase(dbSettings);
          if ( DatabaseSettings.UserDatabase != null ) {
            DatabaseSettings.UserDatabase.LoidAsPrimaryKey = LoidAsPrimaryKey;
          }
          // Closing brackets in the name are doubled for the bracketed identifier, e.g. "a]b"
          // becomes "[a]]b]".
          Database.ExecuteNonQuery(DatabaseSettings.UserMasterConnectionString(), "create database [" + dbName?.Replace("]", "]]") + "]", "create database");
        }
        catch ( Exception e ) {
          throw new Exception ( "new database " + dbName + " could not be created", e );
        }

        // Fixed pauses of 2.5 seconds in total give the server time before the first connection
        // attempt.
        worker?.ReportProgress ( 40, info );
        Thread.Sleep ( 500 );
        worker?.ReportProgress ( 60, info );
        Thread.Sleep ( 1000 );
        worker?.ReportProgress ( 80, info );
        Thread.Sleep ( 1000 );

        // Up to 11 connection attempts are made with 5 seconds between failures; the eleventh
        // failure is rethrown to the caller.
        var retry = 0;
        while ( true ) {
          try {
            Database.AssureConnection(dbSettings.ConnectionString());
            // end of retry when reached here
            info = "new database " + dbName + " successfully created";
            Log.Information(info);
            worker?.ReportProgress ( 100, info );
            Thread.Sleep ( 500 );
            // After success the main model database's file timestamp is reset, if a model database
            // is set.
            DatabaseSettings.ModelDatabase?.ResetFileTimestamp();
            break;
          }
          catch ( Exception e ) {
            retry ++;
            if ( retry > 10 ) {
              throw;
            }
            Log.Warning ( "new database not ready (" + e.Message + ") - retrying..." );
            Thread.Sleep ( 5000 );
          }
        }
    }

    private static string writeSqliteFile ( string name, byte [ ] bytes, string ? folderPath = null ) {
      var manufacturer = Product.Manufacturer;
      if(string.IsNullOrWhiteSpace(manufacturer)) {
        throw new Exception("manufacturer is empty");
      }
      var assemblyName = Product.AssemblyName;
      if(string.IsNullOrWhiteSpace(assemblyName)) {
        throw new Exception("assembly name is empty");
      }

      // Without a folder, the file goes to the temp folder under manufacturer and assembly name;
      // the folder is created if missing.
      var folder = string.IsNullOrEmpty ( folderPath ) ? Path.Combine ( Path.GetTempPath ( ), manufacturer, assemblyName ) : folderPath;
      Directory.CreateDirectory(folder);
      var path = Path.Combine(folder, name + ".sqlite3");
      if ( File.Exists ( path ) ) {
        var content = File.ReadAllBytes ( path );
        // An existing file with identical bytes is reused as is; otherwise it is deleted and
        // rewritten with the new bytes.
        if ( content.IsSame ( bytes ) ) {
          return path;
        }
        File.Delete ( path );
      }

      File.WriteAllBytes ( path, bytes );

      return path;
    }


  /// <summary>
  /// Queues an object for OnAmended; an object already queued is not added twice, so it is notified
  /// once per drain.
  /// </summary>
  public static void RegisterAmendedObject ( Abstract.Object obj ) {
      if ( obj is null ) return;
      lock ( amendedObjects ) {
        if ( amendedObjects.Contains ( obj ) ) {
          return;
        }
        amendedObjects.Add ( obj );
      }
    }

}
