/*
 * Returns one form view string made of two captions joined by " => ".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Lösungsverweis
    {
        public static string LösungsverweisVonVerweisenderSeite => "Lösungsverweis => Von verweisender Seite";
    }
}
