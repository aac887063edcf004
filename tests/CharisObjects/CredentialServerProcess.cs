using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Tests.CharisObjects
{
    /// <summary>
    /// The credentials server's stand-in (stubs/CredentialServer) run with `dotnet` on a free port
    /// of 127.0.0.1, knowing an application with its team password, log folder and a SQLite user
    /// database in the given folder (empty host), another one configured with a wrong team
    /// password, and a status report file. CredentialSettings and
    /// StatusMonitorSettings point at it until Dispose, which stops it.
    /// </summary>
    public sealed class CredentialServerProcess : IDisposable
    {
        public const string ApplicationKey = "51440c11-fce2-48ab-8269-d3867800eea5";
        public const string WrongTeamPasswordApplicationKey = "0b6f7a3e-2d1c-4e8f-9a5b-7c6d5e4f3a2b";
        public const string TeamPassword = "team-password";

        private readonly Process process;
        private readonly string credentialsUrl = CredentialSettings.BaseUrl;
        private readonly string statusUrl = StatusMonitorSettings.BaseUrl;

        public CredentialServerProcess(string folder)
        {
            UserDatabaseFile = Path.Combine(folder, "from-credentials.sqlite3");
            StatusReportFile = Path.Combine(folder, "status-reports.txt");
            var settings = Path.Combine(folder, "credentials.json");
            File.WriteAllText(settings, JsonSerializer.Serialize(new
            {
                Applications = new System.Collections.Generic.Dictionary<string, object>
                {
                    [ApplicationKey] = new
                    {
                        TeamPassword,
                        ConfigValues = new { TeamPassword, LogFolder = Path.Combine(folder, "logs") },
                        Credentials = new { Host = "", Instance = "", Integrated = false, User = "", Password = "", Database = UserDatabaseFile },
                    },
                    [WrongTeamPasswordApplicationKey] = new { TeamPassword, ConfigValues = new { TeamPassword = "wrong" } },
                },
                StatusReportFile,
            }));

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            process = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { Path.Combine(AppContext.BaseDirectory, "CredentialServer.dll"), settings, port.ToString() }, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine(); // "listening on …"
            process.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            CredentialSettings.BaseUrl = StatusMonitorSettings.BaseUrl = $"http://127.0.0.1:{port}";
        }

        public string UserDatabaseFile { get; }

        public string StatusReportFile { get; }

        public void Dispose()
        {
            CredentialSettings.BaseUrl = credentialsUrl;
            StatusMonitorSettings.BaseUrl = statusUrl;
            process.Kill();
            process.WaitForExit();
        }
    }
}
