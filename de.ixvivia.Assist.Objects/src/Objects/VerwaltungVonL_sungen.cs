/*
 * Lists solutions (Lösung) sorted by name, optionally narrowed by a substring match of Suchbegriff
 * on the name. It also formats the list count for display and reports deletion as not possible.
 */
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class VerwaltungVonLösungen : VerwaltungVonLösungenBase, IVerwaltungVonLösungen
    {
        public override bool? GetLöschenMöglich() => false;

        public override string GetMengenanzeige()
        {
            return Lösungen?.Count.ToDisplayStringDe();
        }

        public override IList<Lösung> GetLösungen()
        {
            string sql = "select x.* from " + DatabaseTables.Lösung + " x where 1=1 " + getSuchbegriffBedingung() + " order by x."+ Attributes.Lösung.Name;

            return ObjectsUsingSql<Lösung>(sql);
        }

        private string getSuchbegriffBedingung()
        {
            string name = Suchbegriff.ToSqlString();

            // The empty check reads the raw Suchbegriff while the pattern uses the ToSqlString
            // result; empty input lists every solution.
            return string.IsNullOrWhiteSpace(Suchbegriff) ? null : $"and x.{Attributes.Lösung.Name} like '%{name}%'";
        }
    }
}
