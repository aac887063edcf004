/*
 * Finds the communications whose subject contains the search term. It supplies the list and the
 * count that the base class caches lazily. The list is built from a SQL query on the communication
 * table. The count is read from the list kept by the last query, so it stays null until
 * GetZuLöschendeKommunikationen has run with a non-blank search term.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Share.Objects.Objects;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Share.Objects.Names;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using System.Linq;
using Attributes = de.ixvivia.Share.Objects.Names.Attributes;


namespace de.ixvivia.Share.Objects.Objects {
	public class ParameterFürKommunkationenAufräumen : ParameterFürKommunkationenAufräumenBase, IParameterFürKommunkationenAufräumen {
        IList<Kommunikation> kommunikationen;
        /// <summary>
        /// Null when no list has been fetched yet, or when the last fetch saw a blank search term.
        /// </summary>
        public override int? GetAnzahlZuLöschendeKommunikationen() {
			return kommunikationen?.Count;
        }
        public override IList<Kommunikation> GetZuLöschendeKommunikationen() {
            if( !string.IsNullOrWhiteSpace( Suchbegriff ) ) {
                // The 1=1 clause lets the search condition be appended with a leading "and"
                // without special-casing the first condition.
                string sql =
@"select
    " + Kommunikation.GetColumnNamesAsString( "k" ) + @"
from
    " + DatabaseTables.Kommunikation + @" k
where
    1=1
    " + getSuchbegriffBedingung();
                kommunikationen = Kommunikation.ObjectsUsingSql<Kommunikation>( sql );
                return kommunikationen;
            }
            else {
                // The stored list is cleared here so that the count also reports null for a blank
                // search term.
                kommunikationen = null;
                return null;
            }
        }
        string getSuchbegriffBedingung() {
            // For example, a Suchbegriff of Rechnung produces "and k.<Betreff column> like
            // '%Rechnung%'", with the term passed through ToSqlString first.
            return string.IsNullOrWhiteSpace( Suchbegriff ) ? null : ( "and k." + Attributes.Kommunikation.Betreff + " like '%" + Suchbegriff.ToSqlString() + "%'" );
        }
    }
}
