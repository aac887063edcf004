/*
 * Builds the list of Kommunikation records to delete, chosen by a LIKE match of Suchbegriff
 * against Betreff. The list is cached in a field, so the count getter reports the list from the
 * last fetch. That count is null until GetZuLöschendeKommunikationen has run, and null again after
 * a blank term.
 */
using System.Collections;
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Share.Objects.Names;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
    public class ParameterFürKommunkationenAufräumen : ParameterFürKommunkationenAufräumenBase, IParameterFürKommunkationenAufräumen
    {
        private IList<Kommunikation> kommunikationen;

        public override int? GetAnzahlZuLöschendeKommunikationen()
        {
            return kommunikationen?.Count;
        }

        public override IList<Kommunikation> GetZuLöschendeKommunikationen()
        {
            if (!string.IsNullOrWhiteSpace(Suchbegriff))
            {
                // The fixed 1=1 lets the search condition be appended as an and-clause.
                var sql = $"select\r\n" +
                    $"    {Kommunikation.GetColumnNamesAsString("k")}\r\n" +
                    $"from\r\n" +
                    $"    {DatabaseTables.Kommunikation} k\r\n" +
                    $"where\r\n" +
                    $"    1=1\r\n" +
                    $"    {getSuchbegriffBedingung()}";
                kommunikationen = Object.ObjectsUsingSql<Kommunikation>(sql);
                return kommunikationen;
            }

            kommunikationen = null;
            return null;
        }

        /// <summary>
        /// A blank term returns null, which interpolates as nothing.
        /// </summary>
        private string getSuchbegriffBedingung()
        {
            if (!string.IsNullOrWhiteSpace(Suchbegriff))
            {
                return $"and k.{Attributes.Kommunikation.Betreff} like '%{Suchbegriff.ToSqlString()}%'";
            }

            return null;
        }
    }
}
