/*
 * Checks task reminders, first without and then with a mailbox to send from. Without a sending
 * mailbox, the service run and the on-demand action both fail with the same message but leave the
 * ErneutErinnern flag in opposite states. With local mail servers, each task's reminder is sent
 * and the mail that arrives is checked. The checks cover its recipients, copy and body, the copy
 * kept in the Sent folder, the redirect setting, and the sent stamp, which is left out when the
 * login fails.
 */
using System;
using System.Linq;
using System.Reflection;
using de.ixvivia.Assist.Objects.Objects;
using de.ixvivia.Progress.Objects.Objects;
using de.ixvivia.Progress.Service.ErinnerungVersenden;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Progress
{
    /// <summary>
    /// The run of the service and of the reminders on demand. Their selection of the due tasks is
    /// T-SQL (convert(date, getdate())): the tests send each task's reminder as that run does.
    /// </summary>
    [Collection("CharisConf")]
    public class ReminderTests
    {
        /// <summary>
        /// Writes a staff member with just a first name and the address reminders go to.
        /// </summary>
        private static Mitarbeiter mitarbeiter(string vorname, string eMailAdresse)
        {
            var m = Mitarbeiter.NewObject();
            m.Vorname = vorname;
            m.EMailAdresse = eMailAdresse;
            m.WriteToDatabase(true);
            return m;
        }

        /// <summary>
        /// The due date is tageFällig days before today, so 0 means due today and 3 means three
        /// days overdue.
        /// </summary>
        private static Aufgabe aufgabe(Mitarbeiter an, Mitarbeiter von, int tageFällig)
        {
            var a = Aufgabe.NewObject();
            // The Guid makes the title unique, so a mail can be found by the title alone.
            a.Titel = "Aufgabe " + Guid.NewGuid();
            a.ZugewiesenAn = an;
            a.ErstelltVon = von;
            a.ZuErledigenBis = DateTime.Today.AddDays(-tageFällig);
            a.WriteToDatabase(true);
            return a;
        }

        [Fact]
        public void ServiceRunAndRemindersOnDemandNeedTheSendingMailbox()
        {
            using var db = new ProgressDatabase();
            var (admin, _) = Gui.Create();

            // Set beforehand so the run's reset of the flag is visible.
            VerwaltungVonAufgaben.ErneutErinnern = true;
            var run = typeof(ErinnerungVersenden).GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic);
            // Run isn't public and is called by reflection, which wraps the exception the run
            // throws.
            var error = Assert.Throws<TargetInvocationException>(() => run.Invoke(new ErinnerungVersenden(), null));
            Assert.Equal("Konfiguration für den E-Mail-Versand nicht gefunden.", error.InnerException.Message);
            // The service run clears the flag even when it fails.
            Assert.False(VerwaltungVonAufgaben.ErneutErinnern);

            var verwaltung = Object.OwnObject<VerwaltungVonAufgaben>();
            Assert.Equal("Konfiguration für den E-Mail-Versand nicht gefunden.", Assert.Throws<Exception>(() => { verwaltung.ErinnerungenVersenden(admin); }).Message);
            // The on-demand action instead leaves the flag set after the same failure.
            Assert.True(VerwaltungVonAufgaben.ErneutErinnern);
        }

        [Fact]
        public void ReminderGoesToTheAssigneeWithTheCreatorInCopyOrAllToTheRedirectAndIsStamped()
        {
            // Starts the local mail servers that receive the mails searched below.
            MailServers.Start();
            using var db = new ProgressDatabase();
            var postfach = EMailPostfach.NewObject();
            postfach.Bezeichnung = "mailtest@localhost";
            postfach.Servername = "localhost";
            postfach.Portnummer = 993;
            postfach.SslVerschlüsselung = true;
            postfach.SmtpPortnummer = 587;
            postfach.Benutzername = "mailtest";
            postfach.Passwort = "mailtest-pw";
            postfach.WriteToDatabase(true);
            var konf = Object.AssureObject<KonfigurationProgress>();
            // This CSS is expected in the HTML body of the reminder.
            konf.CSSFürUnformatierteEMails = "p { color: navy; }";
            konf.WriteToDatabase(true);
            var anna = mitarbeiter("Anna", "anna@muster.de");
            var bert = mitarbeiter("Bert", "bert@muster.de");

            var fällig = aufgabe(anna, bert, 3);
            Assert.Null(fällig.ErinnerungVersenden(postfach));
            var mail = MailServers.Containing(fällig.Titel).Single();
            Assert.Equal("[de.ixvivia.Progress] Fällige Aufgabe", mail.Subject);
            Assert.Equal(new[] { "anna@muster.de" }, mail.To.Mailboxes.Select(x => x.Address));
            Assert.Equal(new[] { "bert@muster.de" }, mail.Cc.Mailboxes.Select(x => x.Address));
            Assert.Contains("Hallo Anna,<br/><br/>die dir zugewiesene Aufgabe \"" + fällig.Titel + "\" ist seit 3 Tagen fällig.", mail.HtmlBody);
            Assert.Contains("p { color: navy; }", mail.HtmlBody);
            // The sent mail is also kept in the mailbox's Sent folder.
            Assert.Single(MailServers.Containing(fällig.Titel, "imap/mailtest/Maildir/.Sent"));
            // The stamp is read back from the database.
            Assert.NotNull(Aufgabe.ObjectById(fällig.Id).ErinnerungGesendetAm);

            // With a redirect, the mail goes only to that address and the creator gets no copy.
            konf.AlleEMailVersendungenUmleitenNach = "umleitung@muster.de";
            konf.WriteToDatabase(true);
            var heute = aufgabe(anna, bert, 0);
            Assert.Null(heute.ErinnerungVersenden(postfach));
            mail = MailServers.Containing(heute.Titel).Single();
            Assert.Equal(new[] { "umleitung@muster.de" }, mail.To.Mailboxes.Select(x => x.Address));
            Assert.Empty(mail.Cc);
            Assert.Contains("ist heute fällig.", mail.HtmlBody);

            // A refused login is reported with the server's text and leaves the task unstamped, so the
            // next run reminds again.
            postfach.Passwort = "falsch";
            var gestern = aufgabe(anna, bert, 1);
            Assert.Equal("5.7.8 Authentication credentials invalid", gestern.ErinnerungVersenden(postfach));
            Assert.Null(Aufgabe.ObjectById(gestern.Id).ErinnerungGesendetAm);
        }
    }
}
