/*
 * Holds one log entry as nullable properties; Log.createTransportObjectFrom fills every property,
 * then Log serializes it with JsonConvert into the JSON body of an HTTP POST.
 */
namespace de.ixvivia.Charis.Conf.Tracing;

public class LogEntryTransport
{
	public Guid? ApplicationLoid { get; set; }
	public string? Anwendungsname { get; set; }
	public string? Version { get; set; }
	public string? Verwendungszweck { get; set; }
	public string? Hostname { get; set; }
	public string? Benutzername { get; set; }
	public int? LogLevelId { get; set; }
	/// <summary>
	/// Log passes its durationLog flag here and turns null into false, so a filled entry never
	/// carries null.
	/// </summary>
	public bool? DauerLog { get; set; }
	public DateTime? ErstelltAmHost { get; set; }
	public string? Titel { get; set; }
	public string? Details { get; set; }
}
