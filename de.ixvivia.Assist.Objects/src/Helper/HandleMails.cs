/*
 * Runs two mail jobs: fetching new mail from KonfigurationAssist.EMailPostfachFürTicketeingang,
 * and sending every Ereignis whose send flag column equals 1. Each job has its own static flag, so
 * a call made while that job is still running logs a warning and returns. A finally block clears
 * the flag even when the job throws.
 */
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Assist.Objects.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using Serilog;
using System.Reflection;
using System.Text;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes.Ereignis;
using Fullname = de.ixvivia.Charis.Tools.MethodBaseExtension;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Helper;

public class HandleMails
{
	private static bool posteingangVerarbeitenOngoing;
	private static bool eMailsVersendenOngoing;

	public static void PosteingangVerarbeiten()
	{
		var konfigurationAssist = Object.AssureObject<KonfigurationAssist>();
		Log.Debug($"{Fullname.Fullname(MethodInfo.GetCurrentMethod()!)} " +
			$"für {konfigurationAssist.EMailPostfachFürTicketeingang} gestartet...");

		// This check runs before the guard flag is set, so a missing mailbox returns without
		// leaving the flag raised.
		if (konfigurationAssist.EMailPostfachFürTicketeingang == null)
		{
			Log.Error($"{Fullname.Fullname(MethodInfo.GetCurrentMethod()!)}: E-Mail-Postfach für Ticketeingang ist nicht konfiguriert");
			return;
		}

		if (posteingangVerarbeitenOngoing)
		{
			Log.Warning($"{Fullname.Fullname(MethodInfo.GetCurrentMethod()!)}: Ausführung wird abgebrochen. Die Methode läuft bereits.");
			return;
		}
		posteingangVerarbeitenOngoing = true;
		try
		{
			konfigurationAssist.EMailPostfachFürTicketeingang.NeueEMailsAbrufen();
		}
		finally
		{
			posteingangVerarbeitenOngoing = false;
			Log.Debug($"{Fullname.Fullname(MethodInfo.GetCurrentMethod()!)} beendet.");
		}
	}		



	public static void EMailsVersenden()
	{
		if (eMailsVersendenOngoing)
		{
			Log.Warning($"{Fullname.Fullname(MethodInfo.GetCurrentMethod()!)}: Ausführung wird abgebrochen. Die Methode läuft bereits.");
			return;
		}
		eMailsVersendenOngoing = true;
		try
		{
			var ereignisse = getZuVersendendeEreignisse();
			Log.Debug($"{Fullname.Fullname(MethodInfo.GetCurrentMethod()!)}: {ereignisse.Count} Ereignis(se) zu versenden");

			// Nothing is caught inside the loop, so an exception from one EMailVersenden skips the
			// remaining events for this run; the finally block still resets the flag.
			foreach (var ereignis in ereignisse)
			{
				Log.Debug($"{Fullname.Fullname(MethodInfo.GetCurrentMethod()!)}: " +
					$"Versuche {ereignis.Typ?.Bezeichnung} zu versenden ({ereignis.Loid})");
				ereignis.EMailVersenden();
			}
		}
		finally
		{
			eMailsVersendenOngoing = false;
			Log.Debug($"{Fullname.Fullname(MethodInfo.GetCurrentMethod()!)} beendet.");
		}
	}



	private static List<Ereignis> getZuVersendendeEreignisse()
	{
		var sql = new StringBuilder();
		sql.AppendLine("select *");
		sql.AppendLine($"from {DatabaseTables.Ereignis}");
		sql.AppendLine($"where {Attributes.EMailZuVersenden} = 1");
		return Object.ObjectsUsingSql<Ereignis>(sql.ToString()).ToList();
	}
}
