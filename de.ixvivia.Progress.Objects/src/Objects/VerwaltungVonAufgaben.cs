using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Progress.Objects.Names;
using Attributes = de.ixvivia.Progress.Objects.Names.Attributes;
using Serilog;
using EMailPostfach = de.ixvivia.Assist.Objects.Objects.EMailPostfach;

namespace de.ixvivia.Progress.Objects.Objects
{
	/// <summary>
	/// Verwaltung von Aufgaben.
	/// </summary>
	public class VerwaltungVonAufgaben : VerwaltungVonAufgabenBase, IVerwaltungVonAufgaben
	{
		/// <summary>
		/// Erneut erinnern.
		/// </summary>
		public static bool ErneutErinnern = false;

		/// <summary>
		/// Ergebnis des Aufrufes.
		/// </summary>
		private static string message;
		
		/// <summary>
		/// Anzahl der angezeigten Datensätze.
		/// </summary>
		private const int top = 50;

		/// <summary>
		/// Löscht alle Filter und Suchkriterien.
		/// Ergebnis: Fehlermeldung oder null.
		/// </summary>
		public override string AlleFilterLöschen(IObjectAdministration admin)
		{
			Suchbegriff = null;
			Bereich = null;
			Organisation = null;
			ZugewiesenAn = null;
			ErstelltVon = null;
			ErstelltAm = null;
			Ziel = null;
			Erledigt = null;
			// After a reset, Erledigt is null and NichtErledigt is true, so getErledigtBedingung
			// filters for open tasks only, those with Erledigt null or 0.
			NichtErledigt = true;
			AlleTrefferAnzeigen = null;

			return null;
		}

		/// <summary>
		/// Markiert die ausgewählte Aufgabe als erledigt.
		/// </summary>
		public override string AlsErledigtMarkieren(IObjectAdministration admin)
		{
			// With no row selected, nothing happens and null is returned, which counts as success.
			Aufgabe clicked = admin.SelectedRow("Aufgaben") as Aufgabe;
			if (clicked == null)
				return null;

			return clicked.AlsErledigtMarkieren();
		}

		/// <summary>
		/// Versendet für alle Aufgaben, die die Erinnerungs-Einstellung haben, Erinnerungen per E-Mail.
		/// Ergebnis: Fehlermeldung oder null.
		/// </summary>
		public override string ErinnerungenVersenden(IObjectAdministration admin)
		{
			// The static result is cleared first so an earlier run's text is not returned. The
			// background method sets it only when nothing matches. After a successful send it
			// stays null, meaning no error.
			message = null;

			// The flag is static and set before the run, and nothing here sets it back to false.
			// From now on, every later run in the process also picks up tasks that already have
			// ErinnerungGesendetAm set.
			ErneutErinnern = true;

			// Await runs the static overload, which reports to the worker and writes its result
			// into the static message read below.
			admin.Await(ErinnerungenVersenden);

			return message;
		}

		/// <summary>
		/// Ermittelt den Anzeige-String für die aktuell gesetzten Kriterien.
		/// </summary>
		public override string GetAnzeige()
		{
			// die Anzahl der betroffenen Datensätze
			return Aufgaben.Count.ToDisplayStringDe(top, AlleTrefferAnzeigen == true);
		}

		/// <summary>
		/// Ermittelt die Liste der Aufgaben.
		/// Ergebnis: Aufgabenliste.
		/// </summary>
		public override IList<Aufgabe> GetAufgaben()
		{
			// The limit is applied to the outer select, so it takes the first rows in goal, area
			// and title order. Each condition helper returns null, which becomes empty text, or a
			// fragment starting with "and". The "where 1=1" lets every one of them be appended
			// unchanged.
			string sql = $"select {getTop()}x.* " +
			             $"from {AufgabeBase.TableName} x " +
			             $"left outer join {ZielBase.TableName} ziel on ziel.Id=x.ÜbergeordnetesZiel " +
			             $"left outer join {AufgabenbereichBase.TableName} bereich on bereich.Id=x.Aufgabenbereich " +
			             $"where x.Id in (select distinct x.Id from {AufgabeBase.TableName} x where 1=1 " +
			             $"{getSuchbegriffBedingung()} " +
			             $"{getBereichBedingung()} " +
			             $"{getOrganisationBedingung()} " +
			             $"{getZugewiesenAnBedingung()} " +
			             $"{getErstelltVonBedingung()} " +
			             $"{getErstelltAmBedingung()} " +
			             $"{getZielBedingung()} " +
			             $"{getErledigtBedingung()} " +
			             $") order by ziel.SortKey " +
			             $"asc, bereich.SortKey asc, x.Titel asc";

			return Charis.Objects.Abstract.Object.ObjectsUsingSql<Aufgabe>(sql);
		}

		/// <summary>
		/// Versendet die Erinnerungen per E-Mail.
		/// </summary>
		public static void ErinnerungenVersenden(System.ComponentModel.BackgroundWorker worker=null)
		{
			// das E-Mail-Postfach für den Versand ermitteln
			EMailPostfach postfach = AssureObject<KonfigurationProgress>().EMailPostfachFürVersand;

			// eine Ausnahme schmeißen, wenn dieses nicht gefunden wurde
			if(postfach == null)
			{
				// The check runs before any query, so a missing mailbox stops the run without
				// touching any task.
				throw new Exception("Konfiguration für den E-Mail-Versand nicht gefunden.");
			}

			// die Aufgaben ermitteln, die Erinnerungen benötigen
			IList<Aufgabe> aufgaben = getZuErinnerndeAufgaben();
			// An empty result is not an error. Only the message is set, and nothing is sent.
			if(aufgaben == null || !aufgaben.Any())
			{
				message = "Es wurden keine passenden Einträge gefunden.";
				return;
			}

			// die Anzahl der Datensätze
			int total = aufgaben.Count;
			// The counter is read before it is incremented, so progress starts at step 0 and the
			// last report is step total-1 of total. For example, with 4 tasks it reports steps 0,
			// 1, 2 and 3.
			int schritt = 0;

			// für alle Datensätze
			foreach(Aufgabe aufgabe in aufgaben)
			{
				// den Fortschritt melden
				worker?.ReportProgress(schritt++.PercentageFrom(total), aufgabe.ToString());

				// eine Erinnerung versenden
				aufgabe.ErinnerungVersenden(postfach);

				// daß es gerade gelaufen ist
				Log.Debug($"{MethodBase.GetCurrentMethod().Fullname()}: {aufgabe.ToIdString()}");
			}
		}

		/// <summary>
		/// Ermittelt die offenen, fälligen Aufgaben, deren zugewiesener Mitarbeiter eine E-Mail-Adresse hat.
		/// </summary>
		private static IList<Aufgabe> getZuErinnerndeAufgaben()
		{
			// Due dates are compared against today's date with the time removed, so tasks due
			// today count as overdue. Assignees without a row in the join, or with a null or empty
			// address, are excluded.
			string sql = $"select\r\n" +
			             $"	{AufgabeBase.GetColumnNamesAsString("x")}\r\n" +
			             $"from\r\n" +
			             $"	[{DatabaseTables.Aufgabe}] x\r\n" +
			             $"    left outer join [{DatabaseTables.Mitarbeiter}] m\r\n" +
			             $"        on m.Id=x.[{Attributes.Aufgabe.ZugewiesenAn}]\r\n" +
			             $"where\r\n" +
			             $"    (\r\n" +
			             $"        x.[{Attributes.Aufgabe.Erledigt}] is null\r\n" +
			             $"        or x.[{Attributes.Aufgabe.Erledigt}]=0\r\n" +
			             $"    )\r\n" +
			             $"	and x.[{Attributes.Aufgabe.ZuErledigenBis}]<=convert(date, getdate())\r\n" +
			             $"    and m.[{Attributes.Mitarbeiter.EMailAdresse}] is not null\r\n" +
			             $"    and m.[{Attributes.Mitarbeiter.EMailAdresse}]<>''\r\n" +
			             $"	{getErinnerungGesendetAmBedingung()}\r\n";

			return Charis.Objects.Abstract.Object.ObjectsUsingSql<Aufgabe>(sql);
		}

		/// <summary>
		/// Ermittelt die Bedingung für erneut vorhandener Erinnerungen.
		/// Ergebnis: die Bedingung oder null.
		/// </summary>
		private static string getErinnerungGesendetAmBedingung()
		{
			// A null result adds nothing to the query, so tasks that were already reminded are
			// included again.
			return ErneutErinnern ? null : $"and x.[{Attributes.Aufgabe.ErinnerungGesendetAm}] is null";
		}

		/// <summary>
		/// Ermittelt die Anzahl der zu ermittelnden Datensätze, sofern sie begrenzt ist.
		/// </summary>
		private string getTop()
		{
			// ist die Anzahl der Angezeigten Datensätze NICHT begrenzt
			if(AlleTrefferAnzeigen == true)
				return null;

			// The trailing space keeps "top 50" apart from "x.*" in the select.
			return $"top {top} ";
		}

		/// <summary>
		/// Ermittelt die Bedingung für Filter auf die zugewiesene Person.
		/// </summary>
		private string getZugewiesenAnBedingung()
		{
			// ist keine Person gesetzt
			if(ZugewiesenAn == null)
				return null;

			return $"and x.{Attributes.Aufgabe.ZugewiesenAn}={ZugewiesenAn.Id} ";
		}

		/// <summary>
		/// Ermittelt die Bedingung für Filter auf das Erstellungsdatum.
		/// </summary>
		private string getErstelltAmBedingung()
		{
			// ist kein Datum gesetzt
			if(ErstelltAm == null)
				return null;

			// Only the date part of CreatedOn is compared, so every task created on that day
			// matches, whatever the time.
			return $"and convert(date, x.{Attributes.Aufgabe.CreatedOn})='{ErstelltAm:yyyy-MM-dd}' ";
		}

		/// <summary>
		/// Ermittelt die Bedingung für Filter auf die erstellende Person.
		/// </summary>
		private string getErstelltVonBedingung()
		{
			// ist keine Person gesetzt
			if(ErstelltVon == null)
				return null;

			return $"and x.ErstelltVon={ErstelltVon.Id} ";
		}

		/// <summary>
		/// Ermittelt die Bedingung für Filter auf die Organisation.
		/// </summary>
		private string getOrganisationBedingung()
		{
			// ist keine Organisation gesetzt
			if(Organisation == null)
				return null;

			return $"and x.{Attributes.Aufgabe.Organisation}={Organisation.Id}";
		}

		/// <summary>
		/// Ermittelt die Bedingung für Filter auf den Aufgabenbereich.
		/// </summary>
		private string getBereichBedingung()
		{
			// ist kein Bereich gesetzt
			if(Bereich == null)
				return null;

			return $"and x.Aufgabenbereich={Bereich.Id} ";
		}

		/// <summary>
		/// Ermittelt die Bedingung für Filter auf das Übergeordnete Ziel.
		/// </summary>
		private string getZielBedingung()
		{
			// ist kein Ziel gesetzt
			if(Ziel == null)
				return null;

			return $"and x.ÜbergeordnetesZiel={Ziel.Id} ";
		}

		/// <summary>
		/// Ermittelt die Bedingung für Filter auf Suchbegriffe.
		/// </summary>
		private string getSuchbegriffBedingung()
		{
			// ist kein Suchbegriff gesetzt
			if(string.IsNullOrWhiteSpace(Suchbegriff))
				return null;

			// Matches the search text anywhere in the title. Blank or whitespace-only text adds no
			// condition.
			return $"and x.Titel like '%{Suchbegriff.ToSqlString()}%' ";
		}

		/// <summary>
		/// Ermittelt die Bedingung für Filter auf die Statusfelder Erledigt / Nicht erledigt.
		/// </summary>
		private string getErledigtBedingung()
		{
			// ist alles erwünscht
			if(Erledigt == true && NichtErledigt == true)
				return null;

			// ist nichts erlaubt
			else if(Erledigt != true && NichtErledigt == false)
				return "and 1=2 ";

			// nur erledigt oder nur nicht erledigt gewünscht
			return Erledigt == true ? "and x.Erledigt=1 " : "and (x.Erledigt is null or x.Erledigt=0) ";
		}
	}
}
