/*
 * Checks that an acknowledgement for a received ticket event is stored as a new event of type
 * EmpfangsbestätigungVersendet and marked for mailing. The sender's contact has two composed
 * addresses, and the received event's CC lists one of them next to an address that is not the
 * contact's. The acknowledgement is expected to go to the sender, with a CC that keeps only the
 * contact's second address.
 */
using System.Linq;
using de.ixvivia.Assist.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    [Collection("CharisConf")]
    public class AcknowledgementTests
    {
        [Fact]
        public void AcknowledgementOfACategorisedTicketIsQueuedToTheSender()
        {
            AssistDatabase.Use();
            var anna = Object.NewObject<Ansprechperson>();
            anna.Vorname = "Anna";
            anna.WriteToDatabase(true);
            var adresse = anna.NewComposition<EMailAdresse>("Ansprechperson");
            adresse.Adresse = "anna.ack@kunde.example";
            adresse.WriteToDatabase(true);
            // A second address of the same contact; this is the CC entry expected to survive into
            // the acknowledgement.
            var kopie = anna.NewComposition<EMailAdresse>("Ansprechperson");
            kopie.Adresse = "anna.cc@kunde.example";
            kopie.WriteToDatabase(true);
            var dringlichkeit = Object.NewObject<Dringlichkeit>();
            dringlichkeit.WriteToDatabase(true);
            var abrechenbarkeit = Object.NewObject<Abrechenbarkeit>();
            abrechenbarkeit.WriteToDatabase(true);

            var ticket = Object.NewObject<Ticket>();
            ticket.Titel = "Scanner";
            ticket.Dringlichkeit = dringlichkeit;
            ticket.Abrechenbarkeit = abrechenbarkeit;
            var eingang = ticket.NewComposition<Ereignis>("Ticket");
            eingang.Typ = Ereignistyp.TicketEingegangen;
            eingang.EMailVon = "anna.ack@kunde.example";
            // as stored from an incoming mail: joined by "; "
            eingang.EMailCC = "chef@kunde.example; anna.cc@kunde.example";
            eingang.WriteToDatabase(true);

            var (admin, _) = Gui.Create();
            var parameter = Object.NewObject<ParameterFürEMailVersand>();
            // The prepare step must return true for this received event before sending; Inhalt is
            // set only after it has run on the parameter object.
            Assert.True(eingang.EmpfangsbestätigungVersenden_PrepareParameter(admin, parameter));
            parameter.Inhalt = "Wir kümmern uns darum.";
            Assert.StartsWith("Empfangsbestätigung wurde vorbereitet.", eingang.EmpfangsbestätigungVersenden(admin, parameter));

            // Single fails if sending left no event, or several events, of this type on the
            // ticket.
            var bestätigung = Object.ObjectsByValue<Ereignis>("Ticket", ticket.Id).Single(x => Equals(x.Typ, Ereignistyp.EmpfangsbestätigungVersendet));
            Assert.True(bestätigung.EMailZuVersenden);
            Assert.Equal("anna.ack@kunde.example", bestätigung.EMailAn);
            Assert.Equal("anna.cc@kunde.example;", bestätigung.EMailCC);
        }
    }
}
