/*
 * Lists organisations for the management view, sorted by short form and then name. The list can be
 * filtered by a search term matched against name, short form, homepage, domain and namespace.
 * Deletion is offered only while the selected organisation has no solutions.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.SolutionManager.Objects.Names;
using Attributes = de.ixvivia.SolutionManager.Objects.Names.Attributes;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <inheritdoc />
public class VerwaltungVonOrganisationen : VerwaltungVonOrganisationenBase, IVerwaltungVonOrganisationen
{
    /// <inheritdoc />
    public override string GetAnzeige() => Organisationen.Count.ToDisplayStringDe();

    /// <inheritdoc />
    public override IList<Organisation> GetOrganisationen()
    {
        return Object.ObjectsUsingSql<Organisation>("select x.* " +
                                                    $"from {Entities.Organisation} x " +
                                                    $"where 1=1 " +
                                                    $"{suchbegriffBedingung()}" +
                                                    "order by x.Kurzform, x.[Name]");
    }

    /// <inheritdoc />
    public override bool? GetLöschenMöglich()
    {
        // With no selection, AnzahlLösungen counts as 0, so deletion counts as possible; an
        // organisation with 3 solutions gives false.
        return (SelektierteOrganisation?.AnzahlLösungen ?? 0) == 0;
    }

    private string suchbegriffBedingung()
    {
        // An empty term adds nothing, so where 1=1 keeps all rows. A non-empty term adds an and
        // clause that ends in a space before order by.
        if (string.IsNullOrEmpty(Suchbegriff)) return null;

        var filter = Suchbegriff.ToSqlString();
        return $@"and ("+
            $@"x.{Attributes.Organisation.Name} like '%{filter}%' " +
            $@"or x.{Attributes.Organisation.Kurzform} like '%{filter}%' " +
            $@"or x.{Attributes.Organisation.Homepage} like '%{filter}%' " +
            $@"or x.{Attributes.Organisation.Domäne} like '%{filter}%'" + 
            $@"or x.{Attributes.Organisation.Namensraum} like '%{filter}%'" + 
            @") ";
    }
}
