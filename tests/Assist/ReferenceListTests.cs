/*
 * Builds a one-column workbook of ticket numbers and passes its path to the reference list
 * mapping. It then opens the TicketNumbers workbook that the mapping writes and expects the known
 * number to appear beside its ticket title.
 */
using System.IO;
using ClosedXML.Excel;
using de.ixvivia.Assist.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    /// <summary>
    /// The CSV export's organisation lookup (select top 1) is T-SQL and left out.
    /// </summary>
    [Collection("CharisConf")]
    public class ReferenceListTests
    {
        [Fact]
        public void TicketNumbersOfAWorkbookAreMappedToTheirTitles()
        {
            AssistDatabase.Use();
            var ticket = Object.NewObject<Ticket>();
            ticket.Titel = "Referenz";
            ticket.WriteToDatabase(true);
            var eingabe = Path.Combine(AssistDatabase.Folder, "nummern.xlsx");
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.AddWorksheet();
                sheet.Cell(1, 1).Value = ticket.Nummer;
                // Row 2 holds a number that matches no ticket, and row 3 repeats the first number.
                // The asserts check only that the first result row holds the known number with its
                // title and that the second result row is empty.
                sheet.Cell(2, 1).Value = "000000000000000";
                sheet.Cell(3, 1).Value = ticket.Nummer;
                workbook.SaveAs(eingabe);
            }
            var parameter = Object.NewObject<ParameterFürDateiauswahl>();
            // The path is passed wrapped in double quotes, and the mapping has to accept it in
            // that form.
            parameter.PfadZurDatei = "\"" + eingabe + "\"";

            // A null return is the success result, and the output is then looked for in the folder
            // that AssistDatabase.Opened() returns.
            Assert.Null(Object.NewObject<Referenzliste>().MapTicketNumber(Gui.Create().Admin, parameter));

            using var ergebnis = new XLWorkbook(Path.Combine(AssistDatabase.Opened(), "TicketNumbers.xlsx"));
            var zeilen = ergebnis.Worksheet(1);
            Assert.Equal((ticket.Nummer, "Referenz"), (zeilen.Cell(1, 1).GetString(), zeilen.Cell(1, 2).GetString()));
            Assert.True(zeilen.Cell(2, 1).IsEmpty());
        }
    }
}
