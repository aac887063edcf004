using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    /// <summary>
    /// Hält die Informationen für einen zu überwachenden Dienst. Besonders wichtig ist dabei das Attribut ZeitpunktDerLetztenOKStatusMeldung.
    /// Nach der Installation eines Dienstes, diese Zeit jedoch auf keinen Fall eingetragen werden. Wird sie überschritten und der Dienst 
    /// welcher die Überwachung durchführt, läuft noch, dann wird davon ausgegangen, dass der überwachte Dienst nicht mehr ordnungsgemäß läuft. 
    /// Alle Änderungen an einem überwachten Dienst haben keinen Einfluss auf die Dienste, die davon betroffen sind. Erst das Update dieses 
    /// Überwachten Dienstes durch den SolutionManager, verändert auch den betreuten Dienst.
    /// </summary>
    public class ÜberwachterDienst : ÜberwachterDienstBase, IÜberwachterDienst
    {
        /// <summary>
        /// Gibt eine Liste aller Dienstkonfigurationen zurück, die von der 
        /// Lösung, die hier bei diesem Server eingetragen ist, angeboten wird.
        /// </summary>
        public override IList<Dienstkonfiguration> GetErlaubteDienstkonfigurationen()
        {
	        // Offers only the service configurations of the solution set on this entry.
	        return  Dienstkonfiguration.AllObjects(Lösung);
        }

        /// <summary>
        /// Stellt fest, ob die maximale Ausfallzeit überschritten ist.
        /// Vorraussetzungen sind: Der Dienst ist aktiv. Die MaximaleAusfallzeitInMinuten ist nicht null
        /// und seit der ZeitpunktDerLetztenOKStatusMeldung sind mehr Minuten vergangen. Ist die
        /// ZeitpunktDerLetztenOKStatusMeldung null, gilt die maximale Ausfallzeit als überschritten.
        /// </summary>
        public override bool? GetIstMaximaleAusfallzeitÜberschritten()
        {
            // Only active services with a limit count; a null limit makes the comparison false. A
            // missing last OK time gives decimal.MaxValue and so counts as exceeded. Example: last
            // OK at 10:00, now 10:45, limit 30 gives 45 > 30, so true. Local time is used, so the
            // stored time must be local too.
            return Aktiv == true && diffInMin(System.DateTime.Now, ZeitpunktDerLetztenOKStatusMeldung) > MaximaleAusfallzeitInMinuten 
                   && MaximaleAusfallzeitInMinuten != null;
        }

        /// <summary>
        /// The difference is negative when the stored time lies in the future, which never exceeds
        /// a non-negative limit.
        /// </summary>
        private static decimal diffInMin(System.DateTime instant1, System.DateTime? instant2) => 
            instant2 != null ? (decimal)(instant1 - (System.DateTime)instant2).TotalMinutes : decimal.MaxValue;
    }
}
