/*
 * Drives the solution management view for one user. AssureUserObject finds or creates the per-user
 * record. The commands delegate to the selected solution and return a message string, where null
 * means no message. GetLösungen builds one query whose where 1=1 is followed by optional clauses
 * for search term, organisation and inactive solutions. Each helper returns null when its filter
 * does not apply, so it interpolates as empty text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Core;
using de.ixvivia.SolutionManager.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using Attributes = de.ixvivia.SolutionManager.Objects.Names.Attributes;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <inheritdoc />
public class VerwaltungVonLösungen : VerwaltungVonLösungenBase, IVerwaltungVonLösungen
{
    /// <summary>
    /// Stellt sicher, dass es ein VerwaltungVonLösungen für den Benutzer mit der ausgewählten Anmelde-Loid gibt.
    /// Gibt null zurück, wenn das nicht geht.
    /// </summary>
    public static VerwaltungVonLösungen AssureUserObject(string userLoidString)
    {
        // Empty or non-GUID input yields null before any database access.
        if (string.IsNullOrWhiteSpace(userLoidString)) return null;

        if (!Guid.TryParse(userLoidString, out Guid userLoid)) return null;

        // The record is found through its owner: the user table is joined on the owner column and
        // matched on the user's Loid, formatted with D as hyphenated digits.
        var sql =
            $@"select top 1
   {VerwaltungVonLösungenBase.GetColumnNamesAsString("x")}
from
   {VerwaltungVonLösungenBase.TableName} x
   inner join [{DatabaseTables.User}] u on u.Id=x.{Attributes.VerwaltungVonLösungen.Owner}
where
   u.Loid='{userLoid:D}'
order by
   u.Id";

        var verwaltungVonLösungen = ObjectUsingSql<VerwaltungVonLösungen>(sql);
        if (verwaltungVonLösungen != null) return verwaltungVonLösungen;

        // If no record exists yet, a new one is only created when a user with this Loid exists;
        // otherwise the result is null.
        var user = User.ObjectByLoid(userLoid);
        if (user == null) return null;

        verwaltungVonLösungen = NewObject<VerwaltungVonLösungen>();
        verwaltungVonLösungen.Owner = user;
        // It is written at once, so the next call finds it through the query above.
        verwaltungVonLösungen.WriteToDatabase(true);

        return verwaltungVonLösungen;
    }

    /// <inheritdoc />
    public override string LösungAnlegen(IObjectAdministration admin)
    {
        // Adds a row to the Lösungen grid and initializes it with the current organisation filter.
        // If the new row is not a Lösung, nothing is initialized.
        var lösung = admin.AddRow(nameof(Lösungen), true) as Lösung;
        lösung?.Init(Organisation);

        return null;
    }

    /// <inheritdoc />
    public override string ModellerStarten(IObjectAdministration admin)
    {
        SelektierteLösung?.ModellerStarten(admin);
        return null;
    }

    /// <inheritdoc />
    public override string EntwicklungslösungÖffnen(IObjectAdministration admin)
    {
        // Opening the development solution is refused while the configuration is incomplete, and
        // the reason is returned as text.
        if (!KonfigurationSolutionManager.IsValid)
            return "Die Konfiguration ist noch nicht vollständig.";

        SelektierteLösung?.EntwicklungslösungÖffnen(admin);
        return null;
    }

    /// <inheritdoc />
    public override string PersönlicheEinstellungenSicherstellen(IObjectAdministration admin)
    {
        HostAbhängigeEinstellungenSolutionManager.Assure();

        return null;
    }

    /// <inheritdoc />
    public override string ProjektAktualisieren(IObjectAdministration admin)
    {
        SelektierteLösung?.ProjektAktualisieren(admin);
        return null;
    }

    /// <inheritdoc />
    public override string AlleProjekteAktualisieren(IObjectAdministration admin)
    {
        ((IAwaiter)admin).Await(alleProjekteAktualisieren);

        return null;
    }

    private void alleProjekteAktualisieren(BackgroundWorker worker)
    {
        if (Lösungen == null) return;
        
        var count = Lösungen.Count;
        var nr = 0;
        foreach (var lösung in Lösungen)
        {
            // nr is incremented after use, so with 4 solutions the reported values derive from 0,
            // 1, 2 and 3 out of 4.
            worker?.ReportProgress(nr++.PercentageFrom(count), lösung.VollständigerName);

            // A failure in one solution is logged as a warning with its full name, and the loop
            // continues with the next solution.
            try
            {
                lösung.Aktualisieren(worker);
            }
            catch (Exception ex)
            {
                var method = MethodBase.GetCurrentMethod();
                Log.Warning(ex, $"{method?.Fullname()}: {lösung.VollständigerName}");
            }
        }
    }

    /// <inheritdoc />
    public override string GetAnzeige() => Lösungen?.Count.ToDisplayStringDe();

    /// <inheritdoc />
    public override IList<Lösung> GetLösungen()
    {
        return ObjectsUsingSql<Lösung>(
        $@"select
    {LösungBase.GetColumnNamesAsString("x")}
from
    [{Entities.Lösung}] x
    left outer join [{Entities.Organisation}] o
        on o.Id=x.[{Attributes.Lösung.Organisation}]
where
    1=1 
    {getSuchbegriffBedingung()} 
    {getOrganisationBedingung()} 
    {getAuchInaktiveAnzeigenBedingung()} 
order by
    o.[{Attributes.Organisation.Name}],
    x.[{Attributes.Lösung.Name}]");
    }

    private string getAuchInaktiveAnzeigenBedingung()
    {
        // Unless the flag is explicitly true, with null counting as false, only solutions whose
        // Inaktiv is null or 0 are listed.
        if (AuchInaktiveAnzeigen != true)
        {
            return $@"and (x.{Attributes.Lösung.Inaktiv} is null or x.{Attributes.Lösung.Inaktiv}=0)";
        }
        return null;
    }

    /// <inheritdoc />
    public override bool? GetModellerStartenMöglich()
    {
        // Null when nothing is selected; otherwise whether the model database is valid.
        return SelektierteLösung?.Modelldatenbank.IsValid();
    }

    /// <inheritdoc />
    public override bool? GetEntwicklungslösungÖffnenMöglich()
    {
        // Unlike the other checks, this yields false rather than null when no solution is
        // selected.
        return (!string.IsNullOrWhiteSpace(SelektierteLösung?.PfadZurLösungsdatei));
    }

    private string getOrganisationBedingung()
    {
        if (Organisation != null)
        {
            return $@"and x.{Attributes.Lösung.Organisation}={Organisation.Id}";
        }

        return null;
    }

    private string getSuchbegriffBedingung()
    {
        if (string.IsNullOrWhiteSpace(Suchbegriff))
        {
            return null;
        }

        var sqlString = Suchbegriff.ToSqlString();
        // The 1=2 lets every alternative start with or. The term, passed through ToSqlString, is
        // matched anywhere in name, full name or namespace.
        return
        $@"and (
        1=2
        or x.[{Attributes.Lösung.Name}] like '%{sqlString}%'
        or x.[{Attributes.Lösung.VollständigerName}] like '%{sqlString}%'
        or x.[{Attributes.Lösung.Namensraum}] like '%{sqlString}%'
    )";
    }
}
