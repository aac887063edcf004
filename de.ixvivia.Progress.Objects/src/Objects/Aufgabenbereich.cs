/*
 * Empty concrete class that serves as the instantiable type for AufgabenbereichBase.
 */
namespace de.ixvivia.Progress.Objects.Objects
{
    public class Aufgabenbereich : AufgabenbereichBase, IAufgabenbereich
    {
        public Aufgabenbereich() : base()
        {
        }
    }
}
