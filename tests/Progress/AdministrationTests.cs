/*
 * Checks that VerwaltungVonZiele is one object per user, fetched again by OwnObject, and that it
 * lists all Ziel objects. It also checks that its row actions only pass AddRow or
 * DeleteSelectedRow for the Ziele table to the GUI, which records the calls in order.
 */
using System.Linq;
using de.ixvivia.Progress.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.Progress
{
    [Collection("CharisConf")]
    public class AdministrationTests
    {
        [Fact]
        public void AdministrationIsTheUsersOwnAndListsAndHandsRowActionsToTheGui()
        {
            using var db = new ProgressDatabase();
            var (admin, gui) = Gui.Create();
            foreach (var bezeichnung in new[] { "Umsatz", "Kosten" })
            {
                var ziel = Ziel.NewObject();
                ziel.Bezeichnung = bezeichnung;
                ziel.WriteToDatabase(true);
            }

            var verwaltung = VerwaltungVonZiele.OwnObject();
            Assert.NotNull(verwaltung.Owner);
            // A second OwnObject call returns the same stored object instead of creating another.
            Assert.Equal(verwaltung.Id, VerwaltungVonZiele.OwnObject().Id);
            Assert.Equal(new[] { "Umsatz", "Kosten" }, verwaltung.Ziele.Select(x => x.Bezeichnung));

            // Both actions return null, meaning no message, and leave the row work to the GUI.
            Assert.Null(verwaltung.ZielInZieleAnlegen(admin));
            Assert.Null(verwaltung.ZielAusZieleLöschen(admin));
            Assert.Equal(new[] { "AddRow(Ziele)", "DeleteSelectedRow(Ziele)" }, gui.Calls);
        }
    }
}
