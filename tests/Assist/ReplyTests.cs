/*
 * Runs the two-step reply action, prepare and then send, on an incoming feedback event and checks
 * the reply event it queues. The reply must go to the sender, come from the configured address and
 * carry a "Re:" subject. Its HTML body must be wrapped in the Font and Footer templates and
 * include the ticket's earlier mails. Templates are seeded only when the database has none,
 * because the shared test database may already hold them.
 */
using System.Linq;
using de.ixvivia.Assist.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    [Collection("CharisConf")]
    public class ReplyTests
    {
        /// <summary>
        /// Saves a Template with the given name, then one Templateinhalt that holds its text and
        /// references it. The template is written first so the content refers to a stored object.
        /// </summary>
        private static void template(string bezeichnung, string inhalt)
        {
            var template = Object.NewObject<Template>();
            template.Bezeichnung = bezeichnung;
            template.WriteToDatabase(true);
            var templateinhalt = Object.NewObject<Templateinhalt>();
            templateinhalt.Template = template;
            templateinhalt.Inhalt = inhalt;
            templateinhalt.WriteToDatabase(true);
        }

        [Fact]
        public void ReplyIsQueuedToTheSenderWithTemplatesAndHistory()
        {
            AssistDatabase.Use();
            // Seeds only when no template exists at all, so repeated runs against the same
            // database do not add a second set.
            if (!Object.AllObjects<Template>().Any())
            {
                template("Font", "<div style=\"font-family: Arial\">");
                template("Footer", "<p>-- Support</p></div>");
                template("Standardrückmeldung", "Vielen Dank für Ihre Nachricht.");
            }
            var anna = Object.NewObject<Ansprechperson>();
            anna.Vorname = "Anna";
            anna.WriteToDatabase(true);
            // Both events below are sent from this contact's address, and the reply is expected to
            // go back to that address.
            var adresse = anna.NewComposition<EMailAdresse>("Ansprechperson");
            adresse.Adresse = "anna.reply@kunde.example";
            adresse.WriteToDatabase(true);

            var ticket = Object.NewObject<Ticket>();
            ticket.Titel = "Drucker";
            var eingang = ticket.NewComposition<Ereignis>("Ticket");
            eingang.Typ = Ereignistyp.TicketEingegangen;
            eingang.EMailVon = "anna.reply@kunde.example";
            eingang.Inhalt = "Der Drucker druckt nicht.";
            // Dating the incoming mail one hour back makes it older than the feedback, and it must
            // then show up in the reply's history.
            eingang.CreatedOn = System.DateTime.Now.AddHours(-1);
            eingang.WriteToDatabase(true);
            var feedback = ticket.NewComposition<Ereignis>("Ticket");
            feedback.Typ = Ereignistyp.FeedbackEingegangen;
            feedback.EMailVon = "anna.reply@kunde.example";
            feedback.Inhalt = "Immer noch nicht.";
            feedback.WriteToDatabase(true);

            var (admin, _) = Gui.Create();
            var parameter = Object.NewObject<ParameterFürEMailVersand>();
            // The prepare step must return true first. The test then sets only the content and
            // leaves the rest of the parameter as prepared.
            Assert.True(feedback.RückmeldungVersenden_PrepareParameter(admin, parameter));
            parameter.Inhalt = "Bitte starten Sie ihn neu.";
            Assert.StartsWith("Rückmeldung wurde vorbereitet.", feedback.RückmeldungVersenden(admin, parameter));

            // The reply is a new event on the same ticket, found by its type, and Single also
            // fails if the action queued more than one reply.
            var antwort = Object.ObjectsByValue<Ereignis>("Ticket", ticket.Id).Single(x => Equals(x.Typ, Ereignistyp.RückmeldungVersendet));
            Assert.True(antwort.EMailZuVersenden);
            Assert.Equal("DarkSalmon", antwort.Hintergrundfarbe);
            Assert.Equal("anna.reply@kunde.example", antwort.EMailAn);
            Assert.Equal(AssistDatabase.Address, antwort.EMailVon);
            Assert.Equal("Re: " + ticket.GetMailSubject(), antwort.EMailBetreff);
            Assert.StartsWith("<div style=\"font-family: Arial\">", antwort.HtmlInhalt);
            Assert.Contains("Bitte starten Sie ihn neu.", antwort.HtmlInhalt);
            Assert.Contains("-- Support", antwort.HtmlInhalt);
            // the history: the earlier mails of the ticket
            Assert.Contains("Der Drucker druckt nicht.", antwort.HtmlInhalt);
        }
    }
}
