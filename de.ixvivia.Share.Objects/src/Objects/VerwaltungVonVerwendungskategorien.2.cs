/*
 * Concrete class that only adds a public parameterless constructor to its base class.
 */
namespace de.ixvivia.Share.Objects.Objects
{
    public class VerwaltungVonVerwendungskategorien : VerwaltungVonVerwendungskategorienBase, IVerwaltungVonVerwendungskategorien
    {
        public VerwaltungVonVerwendungskategorien() : base() { }
    }
}
