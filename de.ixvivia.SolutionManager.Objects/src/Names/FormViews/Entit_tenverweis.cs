/*
 * Returns one form view string made of two captions joined by " => ".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Entitätenverweis
    {
        public static string EntitätenverweisVonLösungsverweis => "Entitätenverweis => von Lösungsverweis";
    }
}
