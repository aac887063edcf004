/*
 * Supplies the database administration's lists: organisations that own at least one database, the
 * databases matching the current filters, and a formatted count. GetDatenbanken passes one SQL
 * string to ObjectsUsingSql, built from an outer select and an Id subquery. The three private
 * helpers each return either null, which interpolates as nothing, or an "and …" clause that
 * follows the "where 1=1" anchor. Organisation, Lösung and Suchbegriff are read each time the SQL
 * is built, so setting them before calling GetDatenbanken changes the result.
 */
using CsvHelper;
using CsvHelper.Configuration;
using de.ixvivia.Charis.Objects.Abstract;
using static de.ixvivia.Charis.Tools.StringExtension;
using static de.ixvivia.Charis.Tools.IntegerExtension;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class VerwaltungVonDatenbanken : VerwaltungVonDatenbankenBase, IVerwaltungVonDatenbanken
{
    /// <summary>
    /// The inner join keeps only organisations referenced by at least one database row, and
    /// distinct removes the repeats when an organisation owns several databases; rows are ordered
    /// by Kurzform, then Name.
    /// </summary>
    public override IList<Organisation> GetErlaubteOrgniasationen()
    {
        return ObjectsUsingSql<Organisation>($"""
                                              select distinct
                                                  {OrganisationBase.GetColumnNamesAsString("x")}
                                              from
                                                  {Names.DatabaseTables.Organisation} x
                                                  inner join {Names.DatabaseTables.Datenbank} d on d.{Names.Attributes.Datenbank.Organisation}=x.Id
                                              order by
                                                  x.{Names.Attributes.Organisation.Kurzform},
                                                  x.{Names.Attributes.Organisation.Name}
                                              """);
    }

    public override string GetAnzeige()
    {
        int anzahl = Datenbanken.Count;
        return anzahl.ToDisplayStringDe();
    }

    public override IList<Datenbank> GetDatenbanken()
    {
        // The filters sit in a subquery that yields the matching Ids, and the outer query repeats
        // the joins to sort by o's Name, l's VollständigerName and x's Verwendungszweck. The "1=1"
        // lets every helper begin with "and" whatever else is present; with all three helpers
        // returning null, the subquery returns every database Id.
        return ObjectsUsingSql<Datenbank>($"""
                                           select
                                               x.*
                                           from
                                               {Names.Entities.Datenbank} x
                                               left outer join {Names.Entities.Organisation}
                                                   o on o.Id=x.{Names.Attributes.Datenbank.Organisation}
                                               left outer join {Names.Entities.Lösung} l
                                                   on l.Id=x.{Names.Attributes.Datenbank.Lösung}
                                           where
                                               x.Id in (
                                                   select distinct
                                                       x.Id
                                                   from
                                                       {Names.Entities.Datenbank} x
                                                       left outer join {Names.Entities.Organisation} o
                                                           on o.Id=x.{Names.Attributes.Datenbank.Organisation}
                                                       left outer join {Names.Entities.Lösung} l
                                                           on l.Id=x.{Names.Attributes.Datenbank.Lösung}
                                                   where
                                                       1=1
                                                       {getOrganisationBedingung()}
                                                       {getLösungBedingung()}
                                                       {getSuchbegriffBedingung()}
                                               )
                                           order by
                                               o.{Names.Attributes.Organisation.Name}, 
                                               l.{Names.Attributes.Lösung.VollständigerName}, 
                                               x.{Names.Attributes.Datenbank.Verwendungszweck}
                                           """);
    }

    /// <summary>
    /// With no organisation selected this returns null and adds nothing; an Organisation with Id 7
    /// gives "and o.Id=7", with the Id written into the SQL text.
    /// </summary>
    private string? getOrganisationBedingung()
    {
        if (Organisation == null) { return null; }
        return $"and o.Id={Organisation.Id}";
    }

    /// <summary>
    /// A Lösung with Id 3 gives "and l.Id=3"; because l comes from a left join, a set filter drops
    /// databases that have no Lösung.
    /// </summary>
    private string? getLösungBedingung()
    {
        if (Lösung == null) { return null; }
        return $"and l.Id={Lösung.Id}";
    }

    /// <summary>
    /// A blank or whitespace-only Suchbegriff adds no filter. Otherwise the text, after
    /// ToSqlString, is matched anywhere in o's Name, l's Name or x's Verwendungszweck. The three
    /// likes are or-ed inside parentheses, so the group as a whole is and-ed with the other
    /// filters: "abc" gives like '%abc%' on each column.
    /// </summary>
    private string? getSuchbegriffBedingung()
    {
        if (string.IsNullOrWhiteSpace(Suchbegriff)) { return null; }

        return "and ("
               + $"o.{Names.Attributes.Organisation.Name} like '%{Suchbegriff.ToSqlString()}%' "
               + $"or l.{Names.Attributes.Lösung.Name} like '%{Suchbegriff.ToSqlString()}%' "
               + $"or x.{Names.Attributes.Datenbank.Verwendungszweck} like '%{Suchbegriff.ToSqlString()}%'"
               + ") ";
    }
}
