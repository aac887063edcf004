/*
 * Models a task that tracks creation, assignment, start, completion and the work sessions
 * (Arbeitseinsatz) recorded against it. Public actions such as starting or ending a session,
 * marking the task done or sending a reminder catch exceptions and return their message, returning
 * null or a confirmation text on success. The *Changed methods and Update recompute stored display
 * names, flags, timestamps, the hour total and row colours. Update derives the in-progress flag
 * before the colours, which depend on it, and each action writes the task with WriteToDatabase
 * after changing it.
 */
using de.ixvivia.Charis.Interfaces;
using System;
using System.ComponentModel;
using System.Net.Mail;
using System.Linq;
using Serilog;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Conf;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using EMailPostfach = de.ixvivia.Assist.Objects.Objects.EMailPostfach;

namespace de.ixvivia.Progress.Objects.Objects
{
	public class Aufgabe : AufgabeBase, IAufgabe
	{
		/// <summary>
		/// Builds a reminder mail to the assignee with the creator's address also passed, and sends
		/// it through the given mailbox. A non-empty result from Send is returned as the error and
		/// leaves ErinnerungGesendetAm untouched; only on success is the timestamp set and saved,
		/// and null is returned.
		/// </summary>
		public string ErinnerungVersenden(EMailPostfach postfach)
		{
			MailMessage mailMessage = MailUtils.CreateMailMessage(Object.AssureObject<KonfigurationProgress>(), "[" + Product.Name + "] Fällige Aufgabe", "Hallo " + ZugewiesenAn?.Vorname + ",\r\n" + "\r\n" + "die dir zugewiesene Aufgabe \"" + Titel + "\" ist " + getFälligSeit() + " fällig." + "\r\n" + "\r\n" + "Viele Grüße" + "\r\n" + Product.Name, ZugewiesenAn?.EMailAdresse, ErstelltVon?.EMailAdresse);
			string resultString = postfach.Send(mailMessage, null);
			if (!string.IsNullOrEmpty(resultString))
			{
				return resultString;
			}
			ErinnerungGesendetAm = DateTime.Now;
			WriteToDatabase(true);
			return null;
		}

		public void Aktualisieren()
		{
			updateErstelltVonAnzeige();
			updateZugewiesenAnAnzeige();
			updateOrganisationAnzeige();
		}

		public string EinsatzBeginnen()
		{
			try
			{
				einsatzBeginnen();
				return "Einsatz begonnen.";
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}

		public string EinsatzBeenden()
		{
			try
			{
				einsatzBeenden();
				return "Einsatz beendet.";
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}

		public string AlsErledigtMarkieren()
		{
			try
			{
				alsErledigtMarkieren();
				return null;
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}

		/// <summary>
		/// Update is called after every session or status change to keep the derived fields
		/// consistent.
		/// </summary>
		public void Update()
		{
			try
			{
				// The in-progress flag must be set before the back colour, which reads it.
				updateSummeArbeitseinsätzeInStunden();
				updateIstInBearbeitung();
				updateForeColor();
				updateBackColor();
			}
			finally
			{
				// Runs in finally, so the task list is touched even if an update step throws.
				Object.OwnObject<VerwaltungVonAufgaben>()?.Touch();
			}
		}

		public override void InitializeNewObject()
		{
			base.InitializeNewObject();
			// After the base initialisation, the creator is set to the current user's employee, or
			// null if no user-specific configuration exists.
			ErstelltVon = Object.OwnObject<BenutzerspezifischeKonfiguration>()?.Mitarbeiter;
		}

		public void ErstelltVonChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue)
		{
			updateErstelltVonAnzeige();
		}

		public void OrganisationChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue)
		{
			updateOrganisationAnzeige();
		}

		public void ZuErledigenBisChanged(DateTime? previousValue, DateTime? newValue)
		{
			resetErinnerungGesendetAm();
		}

		public void ZugewiesenAnChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue)
		{
			updateZugewiesenAnAnzeige();
		}

		public void ErledigtChanged(bool? previousValue, bool? newValue)
		{
			// Clearing Erledigt also clears ErledigtAm.
			ErledigtAm = ((Erledigt == true) ? new DateTime?(DateTime.Now) : ((DateTime?)null));
			Update();
		}

		public void ErledigtAmChanged(DateTime? previousValue, DateTime? newValue)
		{
			if (ErledigtAm.HasValue)
			{
				updateErledigt();
			}
		}

		public void BegonnenChanged(bool? previousValue, bool? newValue)
		{
			BegonnenAm = ((Begonnen == true) ? new DateTime?(DateTime.Now) : ((DateTime?)null));
			Update();
		}

		public void BegonnenAmChanged(DateTime? previousValue, DateTime? newValue)
		{
			if (BegonnenAm.HasValue)
			{
				updateBegonnen();
			}
		}

		public override string Beginnen(IObjectAdministration admin)
		{
			((IAwaiter)admin).Await(new VoidBackgroundWorkerMethod(toggleBegonnen));
			return null;
		}

		public override string Erledigen(IObjectAdministration admin)
		{
			((IAwaiter)admin).Await(new VoidBackgroundWorkerMethod(alsErledigtMarkieren));
			// The admin is closed after Await returns.
			admin.Close();
			return null;
		}

		public override IList<Arbeitseinsatz> GetEinsätze()
		{
			// Loads this task's sessions by its Id, newest Id first.
			return Object.ObjectsUsingSql<Arbeitseinsatz>("select x.* from " + ArbeitseinsatzBase.TableName + " x " + $"where x.Aufgabe={base.Id} " + "order by x.Id desc");
		}

		private void resetErinnerungGesendetAm()
		{
			ErinnerungGesendetAm = null;
		}

		private string getFälligSeit()
		{
			if (!ZuErledigenBis.HasValue)
			{
				return null;
			}
			// Days truncates toward zero, so a deadline of yesterday gives 1 and "seit gestern",
			// and one three days ago gives "seit 3 Tagen".
			int value = (DateTime.Today - ZuErledigenBis.Value).Days;
			switch (value)
			{
			case 0:
				return "heute";
			case 1:
				return "seit gestern";
			default:
				return $"seit {value} Tagen";
			}
		}

		private void einsatzBeginnen(BackgroundWorker worker = null)
		{
			Mitarbeiter mitarbeiter = Object.OwnObject<Mitarbeiter>();
			if (mitarbeiter == null)
			{
				throw new Exception("Keinen Mitarbeiter für den aktuellen Benutzer gefunden");
			}
			// Only an open session of the current employee blocks a new one; other employees may
			// work on the task at the same time.
			if (Einsätze != null && Einsätze.Any((Arbeitseinsatz x) => object.Equals(mitarbeiter, x.Mitarbeiter) && !x.Ende.HasValue))
			{
				throw new Exception("Einsatz ist bereits begonnen.");
			}
			Arbeitseinsatz arbeitseinsatz = NewComposition<Arbeitseinsatz>("Aufgabe");
			arbeitseinsatz.Mitarbeiter = mitarbeiter;
			arbeitseinsatz.Beginn = DateTime.Now;
			arbeitseinsatz.WriteToDatabase(true);
			// Update runs before saving the task, so the new hour total and in-progress flag are
			// written with it.
			Update();
			WriteToDatabase(true);
		}

		private void einsatzBeenden(BackgroundWorker worker = null)
		{
			Mitarbeiter mitarbeiter = Object.OwnObject<Mitarbeiter>();
			if (mitarbeiter == null)
			{
				throw new Exception("Keinen Mitarbeiter für den aktuellen Benutzer gefunden");
			}
			// Picks the current employee's first session without an end time.
			Arbeitseinsatz arbeitseinsatz = Einsätze?.FirstOrDefault((Arbeitseinsatz x) => object.Equals(mitarbeiter, x.Mitarbeiter) && !x.Ende.HasValue);
			if (arbeitseinsatz == null)
			{
				throw new Exception("Es ist kein begonnener Einsatz vorhanden.");
			}
			if (arbeitseinsatz.Ende.HasValue)
			{
				throw new Exception("Einsatz ist bereits beendet.");
			}
			arbeitseinsatz.Ende = DateTime.Now;
			arbeitseinsatz.WriteToDatabase(true);
			WriteToDatabase(true);
		}

		private void toggleBegonnen(BackgroundWorker worker = null)
		{
			// Toggles between true and null: true becomes null, and null or false becomes true.
			Begonnen = ((Begonnen != true) ? new bool?(true) : ((bool?)null));
			WriteToDatabase(true);
		}

		private void alsErledigtMarkieren(BackgroundWorker worker = null)
		{
			// An open session of any employee blocks completion.
			if (Einsätze?.Any((Arbeitseinsatz x) => !x.Ende.HasValue) == true)
			{
				throw new Exception("Es sind noch laufende Einsätze vorhanden.");
			}
			// Only ErledigtAm is set here; Erledigt follows through updateErledigt when the
			// ErledigtAm change is handled.
			ErledigtAm = DateTime.Now;
			WriteToDatabase(true);
		}

		private void updateOrganisationAnzeige()
		{
			OrganisationAnzeige = this.Organisation?.Anzeige;
		}

		private void updateErstelltVonAnzeige()
		{
			// With no creator, this yields a single space, because concatenating null gives an
			// empty string.
			ErstelltVonAnzeige = ErstelltVon?.Vorname + " " + ErstelltVon?.Nachname;
		}

		private void updateZugewiesenAnAnzeige()
		{
			ZugewiesenAnAnzeige = ZugewiesenAn?.Vorname + " " + ZugewiesenAn?.Nachname;
		}

		private void updateBegonnen()
		{
			if (BegonnenAm.HasValue)
			{
				Begonnen = true;
			}
		}

		private void updateErledigt()
		{
			if (ErledigtAm.HasValue)
			{
				Erledigt = true;
			}
		}

		private void updateIstInBearbeitung()
		{
			// The task counts as in progress if it is flagged as begun, or if any session has a
			// start time but no end time.
			IstInBearbeitung = Begonnen == true || (Einsätze?.Any((Arbeitseinsatz x) => x.Beginn.HasValue && !x.Ende.HasValue) == true);
		}

		private void updateSummeArbeitseinsätzeInStunden()
		{
			// No sessions gives null rather than 0, so the two cases stay distinguishable.
			if (Einsätze == null || !Einsätze.Any())
			{
				SummeArbeitseinsätzeInStunden = null;
			}
			else
			{
				// Sessions with no duration count as zero, so durations of 1.5, null and 2 sum to
				// 3.5.
				SummeArbeitseinsätzeInStunden = Einsätze.Sum((Arbeitseinsatz x) => x.DauerInStunden ?? 0m);
			}
		}

		private void updateForeColor()
		{
			ForeColor = null;
		}

		private void updateBackColor()
		{
			// A completed task shows green even if it is also in progress; gold applies only when
			// it is not completed.
			BackColor = ((Erledigt == true) ? "LightGreen" : ((IstInBearbeitung == true) ? "Gold" : null));
		}
	}
}
