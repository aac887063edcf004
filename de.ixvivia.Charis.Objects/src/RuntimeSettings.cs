using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Tools;
using System;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects;

public static partial class RuntimeSettings {
  /// <summary>
  /// Initialize runtime environment without UI
  /// </summary>
  /// <param name="appKey">appKey for remote configuration</param>
  /// <exception cref="Exception">has to be handled by caller application</exception>
  public static void SmartInit(string appKey) {
    Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: started");
    // Set before the configuration lookup below, because GetConfigurationValue returns null while
    // ApplicationKey is empty. The setter also assigns Log.ApplicationKey, so appKey must be blank
    // or parse as a Guid.
    ApplicationKey = appKey;

    Log.LogApplicationStart();
    // initialize logger
    Bootstrapper.SmartConfigureLogger();

    // retrieve teampassword
    var teamPassword = GetConfigurationValue(Environment.MachineName, "TeamPassword");
    // Here the team password comes from the configuration service for this machine name, not from
    // the registry. Any request failure yields null and ends up here.
    if (string.IsNullOrEmpty(teamPassword)) {
      throw new Exception("runtime environment cannot be initialized - user database not configured - invoke main application first using team password");
    }

    // retrieve credentials
    var credentials = retrieveCredentials(teamPassword);
    if (credentials == null) {
      throw new Exception("runtime environment cannot be initialized - error while retrieving credentials (more details in log; invalid team password?) - try updating team password by invoking main application");
    }

    // use user database settings
      ApplyUserDatabaseSettings(createDbSettingsFrom(credentials), null);

      // make sure user database exists (could have been created by another process just now)
    Bootstrapper.CheckUserDatabase();

      Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} done.");
  }
}
