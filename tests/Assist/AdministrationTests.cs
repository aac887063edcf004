/*
 * Uses reflection to check that every concrete VerwaltungVon type derived from Object returns the
 * same instance on repeated OwnObject calls. It then adds a Dringlichkeit row through a recording
 * GUI and reads it back from a fresh OwnObject.
 */
using System.Linq;
using de.ixvivia.Assist.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    [Collection("CharisConf")]
    public class AdministrationTests
    {
        [Fact]
        public void EachAdministrationIsTheUsersOwnAndAddsRowsToItsList()
        {
            AssistDatabase.Use();
            var verwaltungen = typeof(Ticket).Assembly.GetTypes().Where(x => x.Name.StartsWith("VerwaltungVon") && !x.IsAbstract && x.IsSubclassOf(typeof(Object))).ToList();
            // The count pins the number of administration types, so adding or removing one means
            // updating it.
            Assert.Equal(18, verwaltungen.Count);
            foreach (var typ in verwaltungen)
            {
                var ownObject = typeof(Object).GetMethod(nameof(Object.OwnObject)).MakeGenericMethod(typ);
                // OwnObject takes one argument, passed as null here; equal Ids from two calls show
                // the object is reused and not recreated.
                var verwaltung = (Object)ownObject.Invoke(null, new object[] { null });
                Assert.Equal(verwaltung.Id, ((Object)ownObject.Invoke(null, new object[] { null })).Id);
            }

            var dringlichkeiten = Object.OwnObject<VerwaltungVonDringlichkeiten>();
            var (admin, gui) = Gui.Create(dringlichkeiten);
            // A null result means success; the new row goes to the GUI through AddRow and is read
            // back from gui.Added.
            Assert.Null(dringlichkeiten.DringlichkeitInDringlichkeitenAnlegen(admin));
            Assert.Contains("AddRow(Dringlichkeiten)", gui.Calls);
            var neu = (Dringlichkeit)gui.Added;
            neu.Bezeichnung = "Dringend";
            neu.WriteToDatabase();
            Assert.Contains(Object.OwnObject<VerwaltungVonDringlichkeiten>().Dringlichkeiten, x => x.Bezeichnung == "Dringend");
        }
    }
}
