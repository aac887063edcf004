/*
 * Lists organisations filtered by a search text and sorted by Kurzform, then Name, and formats
 * their count for display. GetOrganisationen builds its SQL around a "where 1=1" anchor, which
 * suchbegriffBedingung extends by one and-ed group or leaves alone when it returns null.
 */
using System.Collections.Generic;
using CsvHelper;
using CsvHelper.Configuration;
using de.ixvivia.Charis.Objects.Abstract;
using static de.ixvivia.Charis.Tools.StringExtension;
using static de.ixvivia.Charis.Tools.IntegerExtension;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class VerwaltungVonOrganisationen : VerwaltungVonOrganisationenBase, IVerwaltungVonOrganisationen
{
    public override string GetAnzeige()
    {
        // If Organisationen is null, the null-conditional steps carry null through and the method
        // returns null.
        int? anzahl = Organisationen?.Count;
        return anzahl?.ToDisplayStringDe();
    }

    public override IList<Organisation> GetOrganisationen()
    {
        return ObjectsUsingSql<Organisation>($"""
                                              select
                                                  {OrganisationBase.GetColumnNamesAsString("x")}
                                              from
                                                  {Names.DatabaseTables.Organisation} x
                                              where
                                                  1=1
                                                  {suchbegriffBedingung()}
                                              order by
                                                  x.[{Names.Attributes.Organisation.Kurzform}],
                                                  x.[{Names.Attributes.Organisation.Name}]
                                              """);
    }

    private string? suchbegriffBedingung()
    {
        string? suchbegriff = Suchbegriff.ToSqlString();
        // The empty check tests the raw Suchbegriff, not the converted text, so a whitespace-only
        // Suchbegriff still adds a filter, built from whatever ToSqlString returns. The group
        // matches either column: "ab" gives like '%ab%' on both.
        if (string.IsNullOrEmpty(Suchbegriff)) { return null; }

        return "and ("
               + $"x.[{Names.Attributes.Organisation.Kurzform}] like '%{suchbegriff}%' "
               + $"or x.[{Names.Attributes.Organisation.Name}] like '%{suchbegriff}%'"
               + ") ";
    }
}
