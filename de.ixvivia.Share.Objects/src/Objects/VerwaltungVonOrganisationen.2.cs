/*
 * Lists organisations filtered by an optional search term on Name or Kurzform, sorted by Kurzform
 * then Name. It also opens the communications search preset to the selected organisation.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Names;

namespace de.ixvivia.Share.Objects.Objects;

public class VerwaltungVonOrganisationen : VerwaltungVonOrganisationenBase, IVerwaltungVonOrganisationen
{
    #region Implementation of interface methods =========================
    public override string AlleFilterLöschen(IObjectAdministration admin)
    {
        Suchbegriff = null;
        return null;
    }

    public override string KommunikationenAnzeigen(IObjectAdministration admin)
    {
        var verwaltungVonKommunikationen = OwnObject<VerwaltungVonKommunikationen>();
        if (verwaltungVonKommunikationen is null) return null;
        // The object is shown first, then its filters are cleared, the organisation is set and the
        // object is written, so the search starts from that organisation alone.
        admin.ShowObject(verwaltungVonKommunikationen, Names.FormViews.VerwaltungVonKommunikationen.VerwaltungVonKommunikationen_);
        verwaltungVonKommunikationen.AlleFilterLöschen(admin);
        verwaltungVonKommunikationen.Organisation = SelektierteOrganisation;
        verwaltungVonKommunikationen.WriteToDatabase();
        return null;
    }
    #endregion

    #region Anzeige
    public override string GetAnzeige() => Organisationen?.Count.ToDisplayStringDe();
    #endregion

    #region Queries
    public override IList<Organisation> GetOrganisationen()
    {
        // The search fragment brings its own trailing space before order by; when the fragment is
        // null, the space after 1=1 already separates them.
        string statement = $"select x.* from {Entities.Organisation} x where 1=1 {suchbegriffBedingung()}order by x.{Attributes.Organisation.Kurzform}, x.[{Attributes.Organisation.Name}]";
        return Organisation.ObjectsUsingSql(statement);
    }
    #endregion

    #region private methods
    string suchbegriffBedingung()
    {
        var s = Suchbegriff.ToSqlString();
        // Matches organisations whose Name or Kurzform contains the term after ToSqlString.
        return string.IsNullOrEmpty(Suchbegriff) ? null : $"and (x.[{Attributes.Organisation.Name}] like '%{s}%' or x.{Attributes.Organisation.Kurzform} like '%{s}%') ";
    }
    #endregion
}
