/*
 * Backs the database instance administration: a filtered, sorted instance list, the organisations
 * that own instances, a formatted count, and an automatic detection run. AutomatischErkennen hands
 * automatischErkennen to the admin object's Await and returns null. That run first makes sure each
 * access-data record that names a server or an instance has a matching Datenbankinstanz, finding
 * or creating its Server on the way. It then fills an instance's empty organisation from its
 * server, and finally renumbers SortKey over all instances. Every change is saved object by object
 * through WriteToDatabase(true).
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using CsvHelper;
using CsvHelper.Configuration;
using System.ComponentModel;
using static System.String;
using static de.ixvivia.Charis.Tools.ObjectExtension;
using static de.ixvivia.Charis.Tools.StringExtension;
using static de.ixvivia.Charis.Tools.IntegerExtension;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class VerwaltungVonDatenbankinstanzen : VerwaltungVonDatenbankinstanzenBase, IVerwaltungVonDatenbankinstanzen
{
    /// <summary>
    /// Precondition: admin must implement IAwaiter, or the cast throws InvalidCastException; the
    /// return value is null in every case.
    /// </summary>
    public override string? AutomatischErkennen(IObjectAdministration admin)
    {
        ((IAwaiter)admin).Await(automatischErkennen);
        return null;
    }

    /// <summary>
    /// Same shape as the database administration's query, but the inner join is on
    /// Datenbankinstanz, so only organisations owning at least one instance are listed.
    /// </summary>
    public override IList<Organisation> GetErlaubteOrgniasationen()
    {
        return ObjectsUsingSql<Organisation>($"""
                                              select distinct
                                                  {OrganisationBase.GetColumnNamesAsString("x")}
                                              from
                                                  {Names.DatabaseTables.Organisation} x
                                                  inner join {Names.DatabaseTables.Datenbankinstanz} di on di.{Names.Attributes.Datenbankinstanz.Organisation}=x.Id
                                              order by
                                                  x.{Names.Attributes.Organisation.Kurzform},
                                                  x.{Names.Attributes.Organisation.Name}
                                              """);
    }

    public override string GetAnzeige()
    {
        // If Datenbankinstanzen is null, both null-conditional steps carry null through and the
        // method returns null.
        int? anzahl = Datenbankinstanzen?.Count;
        return anzahl?.ToDisplayStringDe();
    }

    public override IList<Datenbankinstanz> GetDatenbankinstanzen()
    {
        // There is no subquery here: the filters follow "1=1" directly. The left join keeps
        // instances without an organisation, and rows sort by o's Kurzform, then Servername, then
        // Instanzname.
        return ObjectsUsingSql<Datenbankinstanz>($"""
                                                  select
                                                      {DatenbankinstanzBase.GetColumnNamesAsString("x")}
                                                  from
                                                      {Names.DatabaseTables.Datenbankinstanz} x
                                                      left outer join {Names.DatabaseTables.Organisation} o on o.Id=x.{Names.Attributes.Datenbankinstanz.Organisation}
                                                  where
                                                      1=1
                                                      {getSuchbegriffBedingung()}
                                                      {getOrganisationBedingung()}
                                                  order by
                                                      o.{Names.Attributes.Organisation.Kurzform},
                                                      x.{Names.Attributes.Datenbankinstanz.Servername},
                                                      x.{Names.Attributes.Datenbankinstanz.Instanzname}
                                                  """);
    }

    private string? getOrganisationBedingung()
    {
        if (Organisation == null) { return null; }
        // Tests the instance's own organisation column rather than o.Id, which selects the same
        // rows since o is joined on that column; an Organisation with Id 4 gives "and
        // x.<column>=4".
        return $"and x.{Names.Attributes.Datenbankinstanz.Organisation}={Organisation.Id}";
    }

    private string? getSuchbegriffBedingung()
    {
        // ToSqlString runs before the blank check, so the check applies to its output rather than
        // to Suchbegriff itself.
        string? suchbegriff = Suchbegriff.ToSqlString();
        if (IsNullOrWhiteSpace(suchbegriff)) { return null; }

        // Matches in four columns: o's Kurzform and Name, written in square brackets, and x's
        // Servername and Instanzname, written without them.
        return "and ("
               + $"o.[{Names.Attributes.Organisation.Kurzform}] like '%{suchbegriff}%' "
               + $"or o.[{Names.Attributes.Organisation.Name}] like '%{suchbegriff}%' "
               + $"or x.{Names.Attributes.Datenbankinstanz.Servername} like '%{suchbegriff}%' "
               + $"or x.{Names.Attributes.Datenbankinstanz.Instanzname} like '%{suchbegriff}%'"
               + ") ";
    }
    
    /// <summary>
    /// The BackgroundWorker argument is not read. The instance list is read only after the creation
    /// loop, so instances created there also take part in the organisation and SortKey steps.
    /// </summary>
    private void automatischErkennen(BackgroundWorker worker)
    {
        //
        //  Für jede Zugangsdaten-Definition ...
        //
        foreach (Datenbankzugangsdaten zugangsdaten in AllObjects<Datenbankzugangsdaten>())
        {
            //
            //  ... prüfen, ob die Datenbankinstanz für die Zugangsdaten existiert ...
            //
            if (IsNullOrWhiteSpace(zugangsdaten.Servername) && IsNullOrWhiteSpace(zugangsdaten.Instanzname))
            {
                // A record is skipped only when both names are blank; with just one blank it goes
                // on and can create an instance whose other name is empty.
                continue;
            }
            
            // assureDatenbankinstanz calls AllObjects anew for every record instead of reusing one
            // list.
            assureDatenbankinstanz(zugangsdaten);
        }

        //
        //  ... alle Datenbankinstanzen lesen ...
        //
        IList<Datenbankinstanz>? datenbankinstanzen = AllObjects<Datenbankinstanz>();
        // With no list at all the run ends here, skipping both later steps.
        if (datenbankinstanzen == null) { return; }

        //
        //  ... alle Datenbankinstanzen ohne Organisation ergänzen ...
        //
        foreach (Datenbankinstanz datenbankinstanz in datenbankinstanzen)
        {
            // Instances that already have an organisation keep it, even if their server's
            // organisation differs.
            if (datenbankinstanz.Organisation != null) { continue; }
            // Without a server, or with a server lacking an organisation, the instance stays
            // without one and later sorts among the null Kurzform keys.
            if (datenbankinstanz.Server?.Organisation == null) { continue; }
            //
            //  ... und speichern ...
            //
            datenbankinstanz.Organisation = datenbankinstanz.Server.Organisation;
            datenbankinstanz.WriteToDatabase(true);
        }

        //
        //  ... für jede Datenbankinstanz den SortKey ermitteln ...
        //
        int sortKey = 0;
        // Numbering starts at 0. The default string comparer puts null Kurzform first, so
        // instances without an organisation get the lowest numbers. OrderBy is stable, so ties in
        // Kurzform and Servername keep their list order; three instances get 0, 1 and 2.
        foreach (Datenbankinstanz datenbankinstanz in datenbankinstanzen.OrderBy(x => x.Organisation?.Kurzform)
                                                                        .ThenBy(x => x.Servername))
        {
            // Every instance is written again, whether or not its SortKey changed.
            datenbankinstanz.SortKey = sortKey++;
            datenbankinstanz.WriteToDatabase(true);
        }
    }
    
    /// <summary>
    /// Creates an instance for access data only when none has the same server and instance name,
    /// ignoring case and surrounding blanks; a blank name matches only another blank.
    /// </summary>
    private void assureDatenbankinstanz(DatenbankzugangsdatenBase source)
    {
        //
        //  Prüfen, ob die Datenbankinstanz bereits existiert ...
        //
        IList<Datenbankinstanz>? instanzen = AllObjects<Datenbankinstanz>();
        // Only the source names are trimmed here; stored names are compared as they are. A null
        // list makes the "== true" test false, so a new instance is created.
        if (instanzen?.Any(x => EqualsIgnoreCase(x.Servername,    source.Servername?.Trim())
                             && EqualsIgnoreCase(x.Instanzname, source.Instanzname?.Trim())) == true)
        {
            return;
        }

        // Trimmed and lowered, so " SQL01 " becomes "sql01"; assureServer is searched with this
        // same lowered value.
        string?                 servername  = source.Servername?.Trim().ToLower();
        // Taken through the record's Datenbank; with no Datenbank or no organisation it is null,
        // and assureServer's first search then looks for a server whose organisation is also null.
        Organisation?           organisation = source.Datenbank?.Organisation;

        Datenbankinstanz instanz = NewObject<Datenbankinstanz>();

        instanz.Server                 = assureServer(organisation, servername);
        instanz.Servername             = servername;
        instanz.Instanzname            = source.Instanzname?.Trim().ToLower();
        // The security flag and credentials are copied unchanged, unlike the two names, which are
        // trimmed and lowered.
        instanz.IntegrierteSicherheit  = source.IntegrierteSicherheit;
        instanz.Benutzername           = source.Benutzername;
        instanz.Passwort               = source.Passwort;
        instanz.WriteToDatabase(true);
    }
    
    /// <summary>
    /// Hostnames are compared through EqualsIgnoreCase, so a null or empty servername matches a
    /// server whose hostname is also null or empty.
    /// </summary>
    private Server assureServer(Organisation? organisation, string? servername)
    {
        Server? server;
        IList<Server>? alleServer;
        //
        //  Zunächst einen Server mit gleicher Organisation und gleichem Hostname suchen ...
        //
        alleServer     = AllObjects<Server>();
        server         = alleServer?.FirstOrDefault(x => Equals(x.Organisation, organisation)
                                                      && EqualsIgnoreCase(x.Hostname, servername));
        if (server != null) { return server; }

        //
        //  ... dann einen Server mit gleichem Hostname suchen ...
        //
        alleServer     = AllObjects<Server>();
        server         = alleServer?.FirstOrDefault(x => EqualsIgnoreCase(x.Hostname, servername));
        if (server != null)
        {
            // A server that already has an organisation is returned as it is, even when that
            // organisation differs from the caller's.
            if (server.Organisation != null) { return server; }
            if (organisation == null) { return server; }
            // A server without an organisation adopts the caller's and is saved before it is
            // returned.
            server.Organisation = organisation;
            server.WriteToDatabase(true);
            return server;
        }

        //
        //  ... einen neuen Server anlegen ...
        //
        server = NewObject<Server>();
        server.Organisation = organisation;
        server.Hostname = servername;
        server.WriteToDatabase(true);
        return server;
    }

    /// <summary>
    /// Two null-or-empty strings count as equal, and one null-or-empty against a non-empty string
    /// does not; otherwise the comparison is ordinal and ignores case. So ("", null) and ("A", "a")
    /// are equal, but (" a", "a") is not, since nothing is trimmed here.
    /// </summary>
    private static bool EqualsIgnoreCase(string? s1, string? s2)
    {
        if (IsNullOrEmpty(s1) && IsNullOrEmpty(s2)) { return true; }
        if (IsNullOrEmpty(s1)) { return false; }
        if (IsNullOrEmpty(s2)) { return false; }

        return s1.Equals(s2, StringComparison.OrdinalIgnoreCase);
    }
}
