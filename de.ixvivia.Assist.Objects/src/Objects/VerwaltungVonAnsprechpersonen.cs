/*
 * Loads contact persons (Ansprechperson) with one SQL query. The query can be narrowed by the text
 * in Suche, which is matched as a substring against the display, surname and first-name columns.
 */
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class VerwaltungVonAnsprechpersonen : VerwaltungVonAnsprechpersonenBase, IVerwaltungVonAnsprechpersonen
    {
        public override IList<Ansprechperson> GetAnsprechpersonen()
        {
            var sql = $@"select *
from {DatabaseTables.Ansprechperson} a
where 1=1
{getSuchbedingung()}";

            return ObjectsUsingSql<Ansprechperson>(sql);
        }

        /// <summary>
        /// Returns null when the search text is empty or whitespace. A null interpolates as
        /// nothing, so the query keeps only where 1=1 and returns every row.
        /// </summary>
        private object getSuchbedingung()
        {
            var suchstring = Suche?.ToSqlString();
            if (string.IsNullOrWhiteSpace(suchstring))
                return null;

            return $@"and (a.{Attributes.Ansprechperson.Anzeige} like '%{suchstring}%')
or (a.{Attributes.Ansprechperson.Nachname} like '%{suchstring}%')
or (a.{Attributes.Ansprechperson.Vorname} like '%{suchstring}%')";
        }
    }
}
