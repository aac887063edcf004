/*
 * Builds mails with MimeKit and takes them over into Kommunikation objects the way the mail intake
 * does. It then checks what is derived from subject and addresses: the subject without reply and
 * forward prefixes, the ticket number, and the direction from sender and recipient domains. It
 * also checks the thread of all communications sharing one original subject. Übernehmen is
 * internal so other test classes can reuse it.
 */
using System.Linq;
using de.ixvivia.Share.Objects.Objects;
using MimeKit;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Share
{
    [Collection("CharisConf")]
    public class CommunicationTests
    {
        /// <summary>A mail taken over as the mail intake does (own organisation: domain localhost).</summary>
        internal static Kommunikation Übernehmen(string betreff, string von, string an)
        {
            var message = new MimeMessage { Subject = betreff, Body = new TextPart("html") { Text = "<p>Text</p>" } };
            message.From.Add(MailboxAddress.Parse(von));
            message.To.Add(MailboxAddress.Parse(an));
            var kommunikation = Kommunikation.NewObject();
            // Each object is written right after taking over the data, so thread queries and
            // lookups in the tests can find it.
            kommunikation.DatenÜbernehmen(null, message);
            kommunikation.WriteToDatabase(true);
            return kommunikation;
        }

        [Fact]
        public void SubjectTicketNumberDirectionAndThreadOfACommunication()
        {
            ShareDatabase.Use();
            var ausgang = Übernehmen("Ticket -1007.3305: Lieferung", "ich@localhost", "eva.kern@kunde4.example");
            var antwort = Übernehmen("AW: WG: [extern] Ticket -1007.3305: Lieferung", "eva.kern@kunde4.example", "ich@localhost");
            var intern = Übernehmen("RE: Lieferung", "ich@localhost", "kollege@localhost");

            // Only the leading AW: and WG: are stripped; the bracketed tag stays part of the
            // subject.
            Assert.Equal("[extern] Ticket -1007.3305: Lieferung", antwort.BetreffOhnePräfix);
            // The ticket number is taken from the subject and returned with a leading #.
            Assert.Equal("#-1007.3305", antwort.TicketnummerAusBetreff);
            Assert.Null(intern.TicketnummerAusBetreff);
            // Own domain to outside gives Ausgang, outside to own gives Eingang, own to own gives
            // Intern.
            Assert.Equal(new[] { "Ausgang", "Eingang", "Intern" }, new[] { ausgang.Richtung, antwort.Richtung, intern.Richtung });

            // the thread: every communication with the same original subject
            var verlauf = Object.NewObject<Kommunikationsverlauf>();
            // Filters are cleared before the subject is set, so the thread is narrowed by subject
            // only.
            verlauf.AlleFilterLöschen(null);
            verlauf.Betreff = antwort.UrsprünglicherBetreff;
            Assert.Equal("Lieferung", verlauf.Betreff);
            // Both sides are sorted because the order of the thread is not part of the check.
            Assert.Equal(new[] { ausgang.Id, antwort.Id, intern.Id }.OrderBy(x => x), verlauf.GetKommunikationen().Select(x => x.Id).OrderBy(x => x));
        }

        [Fact]
        public void RecipientWithACommaInTheNameIsOnePartner()
        {
            ShareDatabase.Use();
            // The quoted display name holds a comma, which must not split the recipient into two
            // partners.
            var kommunikation = Übernehmen("Rechnung", "ich@localhost", "\"Kern, Eva\" <eva.kern@kunde6.example>");

            Assert.Equal("eva.kern@kunde6.example", kommunikation.Kommunikationspartner.Single().EMailAdresse.Adresse);
        }
    }
}
