/*
 * Lists customers (Kunde) sorted by name, optionally narrowed by a substring match of Suchbegriff
 * on the name. It also formats the list count for display and reports deletion as not possible.
 */
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class VerwaltungVonKunden : VerwaltungVonKundenBase, IVerwaltungVonKunden
    {
        public override string GetMengenanzeige()
        {
            return Kunden?.Count.ToDisplayStringDe();
        }

        public override IList<Kunde> GetKunden()
        {
            string sql = "select x.* from " + DatabaseTables.Kunde + " x where 1=1 " + getSuchbegriffBedingung() + " order by x."+ Attributes.Kunde.Name;

            return ObjectsUsingSql<Kunde>(sql);
        }

        public override bool? GetLöschenMöglich() => false;

        private string getSuchbegriffBedingung()
        {
            string name = Suchbegriff.ToSqlString();

            // The empty check reads the raw Suchbegriff while the pattern uses the ToSqlString
            // result; empty or whitespace input lists every customer.
            return string.IsNullOrWhiteSpace(Suchbegriff) ? null :
                "and ("
                + $"x.{Attributes.Kunde.Name} like '%{name}%'"
                + ")";
        }
    }
}
