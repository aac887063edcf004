/*
 * Sends a status-ok heartbeat to the status monitor service, but only when a monitor Loid is
 * configured. The request runs in the background over one shared HttpClient, and a failure is
 * logged instead of being passed to the caller.
 */
using System.Diagnostics.CodeAnalysis;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects;

[SuppressMessage("ReSharper", "UnusedMethodReturnValue.Local")]
public static class RuntimeStatus
{
    private static readonly HttpClient httpClient = new HttpClient();

    public static void ReportStatusOk()
    {
        if (!RuntimeSettings.ServiceMonitorLoid.HasValue) return;
        // The task is discarded so the caller never waits on the network; errors are caught and
        // logged inside sendStatusOkAsync.
        _ = sendStatusOkAsync();
    }

    private static async Task sendStatusOkAsync()
    {
        var uri = $"{StatusMonitorSettings.BaseUrl}/statusMonitor/statusReport?" +
                  $"loidString={RuntimeSettings.ServiceMonitorLoid:D}";
        try
        {
            using var response = await httpClient.GetAsync(uri);
            response.EnsureSuccessStatusCode();
        }
        catch (Exception exception)
        {
            Log.Verbose($"{nameof(RuntimeStatus)}.{nameof(ReportStatusOk)}, {nameof(uri)}: {uri}");
            Log.Error(exception, "error while reporting status ok");
        }
    }
}
