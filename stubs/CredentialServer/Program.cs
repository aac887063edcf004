// Stand-in for the credentials and configuration server (a sign-in service) that
// CredentialSettings.BaseUrl and StatusMonitorSettings.BaseUrl point at (environment variable
// CHARIS_CREDENTIALS_URL, e.g. http://127.0.0.1:5099). A small HTTP server on 127.0.0.1 answering
// /ConfigValue, /Credentials, /MyIp, /Solution, /UseCase and /statusMonitor/statusReport from a
// settings file (see settings.example.json), read anew for each request. An unknown application
// key or a wrong team password (groupKey) is refused with 403; status reports are appended to the
// settings' StatusReportFile.
// Usage: CredentialServer <settings.json> [port]   (port else CHARIS_CREDENTIALS_PORT, else 5099)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;

namespace CredentialServer;

public class Application
{
    /// <summary>The group key that unlocks the credentials and use cases.</summary>
    public string TeamPassword { get; set; }
    /// <summary>Answers to /ConfigValue by confKey, e.g. TeamPassword, LogFolder, LogFilename, logLevel.</summary>
    public Dictionary<string, string> ConfigValues { get; set; } = new();
    /// <summary>Sent as is: Host, Instance, Integrated, User, Password, Database.</summary>
    public JsonElement Credentials { get; set; }
    public List<string> UseCases { get; set; } = new();
}

public class Settings
{
    /// <summary>By application key (a Guid).</summary>
    public Dictionary<string, Application> Applications { get; set; } = new();
    /// <summary>Solution LOIDs by solution name.</summary>
    public Dictionary<string, string> Solutions { get; set; } = new();
    /// <summary>Answer to /MyIp; without it the caller's address.</summary>
    public string MyIp { get; set; }
    public string StatusReportFile { get; set; }
}

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: CredentialServer <settings.json> [port]");
            Environment.Exit(2);
        }
        var port = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("CHARIS_CREDENTIALS_PORT") ?? "5099";
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"listening on http://127.0.0.1:{port}/");
        while (true)
        {
            var context = listener.GetContext();
            try
            {
                answer(context, args[0]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                context.Response.StatusCode = 500;
            }
            Console.WriteLine($"{context.Request.Url.PathAndQuery} -> {context.Response.StatusCode}");
            context.Response.Close();
        }
    }

    private static void answer(HttpListenerContext context, string settingsFile)
    {
        var settings = JsonSerializer.Deserialize<Settings>(File.ReadAllText(settingsFile),
            new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip });
        var query = context.Request.QueryString;
        var path = context.Request.Url.AbsolutePath.TrimEnd('/');
        var app = settings.Applications.FirstOrDefault(a => string.Equals(a.Key, query["applicationKey"], StringComparison.OrdinalIgnoreCase)).Value;
        var unlocked = app != null && !string.IsNullOrEmpty(query["groupKey"]) && query["groupKey"] == app.TeamPassword;
        string body = null;
        var status = 200;

        if (path.EndsWith("/ConfigValue"))
        {
            // A known application without that value gets no content: the code takes it as not configured.
            status = app == null ? 403 : app.ConfigValues.TryGetValue(query["confKey"] ?? "", out body) ? 200 : 204;
        }
        else if (path.EndsWith("/Credentials"))
        {
            status = unlocked ? 200 : 403;
            body = unlocked ? app.Credentials.GetRawText() : null;
        }
        else if (path.EndsWith("/UseCase"))
        {
            status = unlocked ? 200 : 403;
            body = unlocked ? JsonSerializer.Serialize(app.UseCases) : null;
        }
        else if (path.EndsWith("/MyIp"))
        {
            body = settings.MyIp ?? context.Request.RemoteEndPoint.Address.ToString();
        }
        else if (path.EndsWith("/Solution"))
        {
            status = settings.Solutions.TryGetValue(query["name"] ?? "", out body) ? 200 : 404;
        }
        else if (path.EndsWith("/statusMonitor/statusReport"))
        {
            if (!string.IsNullOrEmpty(settings.StatusReportFile))
            {
                File.AppendAllText(settings.StatusReportFile, $"{DateTime.UtcNow:o} {query["loidString"]}\n");
            }
        }
        else
        {
            status = 404;
        }

        context.Response.StatusCode = status;
        if (status == 200 && body != null)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
