/*
 * Builds filtered lists of communication records and runs bulk actions on them for an
 * administration screen. Filter properties such as mailbox, organisation, contact person, search
 * term, date range, direction, hidden flag and show-all each become an SQL fragment in a private
 * builder. GetKommunikationen concatenates these fragments into one query. Public actions reset
 * filters, open the selected record, or pass long loops to admin.Await, which hands them a
 * BackgroundWorker for progress reports. The hide, show and refresh loops act on the current
 * Kommunikationen collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects;

public class VerwaltungVonKommunikationen : VerwaltungVonKommunikationenBase, IVerwaltungVonKommunikationen
{
    /// <summary>
    /// Row cap applied when AlleTrefferAnzeigen is not true, both in the SQL "top" clause and in
    /// the display string from GetAnzeige.
    /// </summary>
    const int top = 50;

    // implementation of interface methods ==================================
    public override string KommunikationÖffnen(IObjectAdministration admin)
    {
        var selectedRow = admin.SelectedRow("Kommunikationen");
        // Without a selected Kommunikation nothing happens.
        if (selectedRow is not Kommunikation k) return null;
        // A new owned Kommunikationsverlauf gets the original subject and is saved before it is
        // shown. A record with a NachrichtenId opens in the read-only view, and the current list
        // is passed along with it.
        var kommunikationsverlauf = OwnObject<Kommunikationsverlauf>();
        kommunikationsverlauf.Betreff = k.UrsprünglicherBetreff;
        kommunikationsverlauf.WriteToDatabase();
        admin.ShowObject(kommunikationsverlauf, "Kommunikationsverlauf");
        admin.ShowObject(k, k.NachrichtenId is null ? "Kommunikation" : "Kommunikation read-only", admin.GetObjectList("Kommunikationen"));
        return null;
    }
             
    public override string AlleFilterLöschen(IObjectAdministration admin)
    {
        Postfach = null;
        Organisation = null;
        Ansprechperson = null;
        Suchbegriff = null;
        DatumVon = null;
        DatumBis = null;
        // The direction flags go back to true so every direction shows, while the hidden and
        // show-all flags become null, which the query builders treat like false.
        EingängeAnzeigen = true;
        AusgängeAnzeigen = true;
        InterneAnzeigen = true;
        AuchAusgeblendeteAnzeigen = null;
        AlleTrefferAnzeigen = null;
        return null;
    }
             
    public override string GesamteTrefferlisteAusblenden(IObjectAdministration admin)
    {
        admin.Await(gesamteTrefferlisteAusblenden);
        return null;
    }
             
    public override string GesamteTrefferlisteEinblenden(IObjectAdministration admin)
    {
        admin.Await(gesamteTrefferlisteEinblenden);
        return null;
    }
             
    public override string EMailsAbrufen(IObjectAdministration admin)
    {
        admin.Await(emailsAbrufen);
        return null;
    }
             
    public override string EMailsAufräumen(IObjectAdministration admin, ParameterFürKommunkationenAufräumen parameter)
    {
        // Either check returns a message without deleting anything.
        if (parameter.LöschungBestätigt != true) return "Löschung wurde nicht bestätigt!";
        if (parameter.ZuLöschendeKommunikationen == null) return "Kein Suchbegriff angegeben!";
        // The count is read before the background deletion, so the message reports how many items
        // were requested.
        var anzahl = parameter.ZuLöschendeKommunikationen.Count;
        admin.Await(emailsAufräumen, parameter);
        return $"Es wurden {anzahl} Kommunikationen gelöscht";
    }
             
    public override string AlleKommunikationenAktualisieren(IObjectAdministration admin)
    {
        admin.Await(alleKommunikationenAktualisieren);
        return null;
    }

    private void emailsAufräumen(System.ComponentModel.BackgroundWorker worker, object parameter)
    {
        // A parameter of another type ends the work silently.
        if (parameter is not ParameterFürKommunkationenAufräumen p) return;
        var progress = 0;
        var objectsCount = p?.ZuLöschendeKommunikationen.Count ?? 0;
        foreach (var kom in p.ZuLöschendeKommunikationen)
        {
            // progress is post-incremented, so the first report passes 0 and the last passes count
            // minus one, unlike the other loops, which start at 1.
            worker?.ReportProgress(Charis.Tools.IntegerExtension.PercentageFrom(progress++, objectsCount), $"{kom.Id} - {kom.Betreff}");
            kom.DeleteInDatabase();
        }
    }

    #region Dynamic Values
    public void OrganisationChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue)
    {
        // Clears the contact person, because GetMöglicheAnsprechpersonen offers choices that
        // depend on the organisation.
        Ansprechperson = null;
    }
    #endregion

    #region Queries
    public override IList<Kommunikation> GetKommunikationen()
    {
        // The subquery joins Kommunikationspartner three times (creator, partner, observer), each
        // with its Ansprechperson, so one communication can yield several rows. "select distinct
        // x.Id" collapses these, and the outer query applies the top limit and sorts newest first.
        // The "1=1" lets every fragment start with "and", and a null fragment adds nothing to the
        // string.
        var statement = 
            $"select {alleAnzeigen()}\r\n" +
            $"    {Kommunikation.GetColumnNamesAsString("x1")} \r\n" +
            $"from\r\n" +
            $"    {KommunikationBase.TableName} x1 \r\n" +
            $"where\r\n" +
            $"    x1.Id in (\r\n" +
            $"        select distinct\r\n" +
            $"            x.Id\r\n" +
            $"        from\r\n" +
            $"            {KommunikationBase.TableName} x \r\n" +
            $"            left outer join Kommunikationspartner ersteller on ersteller.Ersteller=x.Id \r\n" +
            $"            left outer join Ansprechperson erstellerAp on erstellerAp.Id=ersteller.Ansprechperson \r\n" +
            $"            left outer join Kommunikationspartner partner on partner.Kommunikationspartner=x.Id \r\n" +
            $"            left outer join Ansprechperson partnerAp on partnerAp.Id=partner.Ansprechperson \r\n" +
            $"            left outer join Kommunikationspartner beobachter on beobachter.Beobachter=x.Id \r\n" +
            $"            left outer join Ansprechperson beobachterAp on beobachterAp.Id=beobachter.Ansprechperson \r\n" +
            $"        where\r\n" +
            $"            1=1 \r\n" +
            $"            {postfachBedingung()}\r\n" +
            $"            {organisationBedingung()}\r\n" +
            $"            {ansprechpersonBedingung()}\r\n" +
            $"            {suchbegriffBedingung()}\r\n" +
            $"            {datumVonBedingung()}\r\n" +
            $"            {datumBisBedingung()}\r\n" +
            $"            {richtungBedingung()}\r\n" +
            $"            {ausgeblendetBedingung()}\r\n" +
            $"    )\r\n" +
            $"order by\r\n" +
            $"    x1.Zeitpunkt desc";
        // Duplicates are also removed from the loaded objects.
        return Kommunikation.ObjectsUsingSql(statement).Distinct().ToList();
    }
    #endregion

    #region Anzeige
    /// <summary>
    /// Returns null when Kommunikationen is null.
    /// </summary>
    public override string GetAnzeige() => Kommunikationen?.Count.ToDisplayStringDe(top, AlleTrefferAnzeigen == true);
    #endregion

    public override IList<Ansprechperson> GetMöglicheAnsprechpersonen()
    {
        // Without an organisation, only contact persons with no organisation are listed.
        var organisationSql = Organisation != null ? $"x.Organisation={Organisation?.Id}" : "x.Organisation is null";
        var sql = $"select x.* from {AnsprechpersonBase.TableName} x where {organisationSql} order by x.Anzeige";
        return Ansprechperson.ObjectsUsingSql(sql);
    }

    #region static Methods
    public static void AlleAktualisieren()
    {
        var all = AllObjects();
        // Null or empty results end early.
        if (all == null || !all.Any()) return;
        foreach (var o in all)
        {
            o.Touch();
        }
    }
    #endregion

    #region private Methods
    void alleKommunikationenAktualisieren(System.ComponentModel.BackgroundWorker worker)
    {
        // progress starts at 1, so the last item reports count out of count. Each item is
        // refreshed and then saved one by one.
        if (Kommunikationen == null || !Kommunikationen.Any()) return;
        var objectsCount = Kommunikationen.Count;
        var progress = 1;
        foreach (var kom in Kommunikationen)
        {
            worker.ReportProgress(Charis.Tools.IntegerExtension.PercentageFrom(progress, objectsCount), kom.Betreff);
            kom.Aktualisieren();
            kom.WriteToDatabase();
            ++progress;
        }
    }

    static void emailsAbrufen(System.ComponentModel.BackgroundWorker worker)
    {
        // Fetching and its progress reports are fully delegated.
        VerwaltungVonEMailPostfächer.EmailsAbrufen(worker);
    }

    void gesamteTrefferlisteAusblenden(System.ComponentModel.BackgroundWorker worker)
    {
        gesamteTrefferlisteAusblenden(worker, true);
    }

    void gesamteTrefferlisteEinblenden(System.ComponentModel.BackgroundWorker worker)
    {
        gesamteTrefferlisteAusblenden(worker, false);
    }

    /// <summary>
    /// Shared by the hide and show actions, where true hides. RefreshDynamicValues runs once after
    /// all items are saved, and is skipped when the list is null or empty.
    /// </summary>
    void gesamteTrefferlisteAusblenden(System.ComponentModel.BackgroundWorker worker, bool value)
    {
        if (Kommunikationen == null || !Kommunikationen.Any()) return;
        var objectsCount = Kommunikationen.Count;
        var progress = 1;
        foreach (var kom in Kommunikationen)
        {
            worker.ReportProgress(Charis.Tools.IntegerExtension.PercentageFrom(progress, objectsCount), kom);
            kom.Ausgeblendet = value;
            kom.WriteToDatabase();
            ++progress;
        }
        RefreshDynamicValues();
    }

    string alleAnzeigen()
    {
        return AlleTrefferAnzeigen == true ? null : $"top {top} "; // Bei "Alle Treffer anzeigen" wird der Text leer geliefert, also kein "top 50".
    }

    string richtungBedingung()
    {
        var condition = new StringBuilder();
        // alle Kommunikationen haben noch kein Feld Richtung
        if (AusgängeAnzeigen == false && EingängeAnzeigen == false && InterneAnzeigen == false)
        {
            return "and (x.Richtung is null or x.Richtung='')";
        }
        // "1=2" seeds the OR chain so each enabled direction can append " or ...". For example,
        // only EingängeAnzeigen true gives "and (1=2 or x.Richtung='Eingang') ".
        condition.Append("and (1=2");
        if (AusgängeAnzeigen == true) condition.Append(" or x.Richtung='Ausgang'");
        if (EingängeAnzeigen == true) condition.Append(" or x.Richtung='Eingang'");
        if (InterneAnzeigen == true) condition.Append(" or x.Richtung='Intern'");
        condition.Append(") ");
        return condition.ToString();
    }

    string ausgeblendetBedingung()
    {
        // A null Ausgeblendet and 0 both count as visible.
        return AuchAusgeblendeteAnzeigen == true ? null : "and (x.Ausgeblendet is null or x.Ausgeblendet=0) ";
    }   
           
    string datumVonBedingung()
    {
        // Inclusive lower bound at midnight starting DatumVon.
        return DatumVon is null ? null : $"and x.Zeitpunkt>='{DatumVon:yyyy-MM-dd}T00:00:00' ";
    }   
           
    string datumBisBedingung()
    {
        // Exclusive upper bound at midnight of the following day, so all of DatumBis is included.
        // For example, a DatumBis on the 5th gives x.Zeitpunkt < midnight starting the 6th.
        return DatumBis is null ? null : $"and x.Zeitpunkt<'{DatumBis.Value.AddDays(1):yyyy-MM-dd}T00:00:00' ";
    }   
           
    string organisationBedingung()
    {
        if (Organisation is null) return null;
        var orgId = Organisation?.Id;
        // Matches when the creator's, partner's or observer's contact person belongs to the
        // organisation.
        return $"and ({$"erstellerAp.Organisation={orgId} "}"
               +
               $"or {$"partnerAp.Organisation={orgId} "}"
               +
               $"or {$"beobachterAp.Organisation={orgId}"})" +
               $" ";
    }   
           
    string postfachBedingung()
    {
        // Restricts results to the selected mailbox id.
        return Postfach == null ? null : $"and x.EMailPostfach={Postfach.Id} ";
    }   
           
    string ansprechpersonBedingung()
    {
        if (Ansprechperson is null) return null;
        var apId = Ansprechperson?.Id;
        // Matches the contact person in any of the three roles.
        return $"and ({$"ersteller.Ansprechperson={apId} "}"
               +
               $"or {$"partner.Ansprechperson={apId} "}"
               +
               $"or {$"beobachter.Ansprechperson={apId}"})" + 
               $" ";
    }   

    string suchbegriffBedingung()
    {
        if (string.IsNullOrEmpty(Suchbegriff)) return null;
        // The escaped term is matched as a LIKE substring in the subject and as a full-text
        // contains search in Textinhalt and Inhalt.
        var s = Suchbegriff.ToSqlString();
        return $"and (x.Betreff like '%{s}%' or {buildContainsString("x.Textinhalt", s)} or {buildContainsString("x.Inhalt", s)}) ";
    }

    /// <summary>
    /// Turns each space-separated word, with double quotes stripped, into a prefix term joined by
    /// "and". For example, "foo bar" on x.Inhalt yields contains(x.Inhalt, '"foo*" and "bar*"').
    /// Empty input yields "1=1".
    /// </summary>
    static string buildContainsString(string columnName, string searchString)
    {
        if (string.IsNullOrEmpty(searchString)) return "1=1";
        var arr = searchString.Split([' '], StringSplitOptions.RemoveEmptyEntries);
        var sb = new StringBuilder();
        foreach (var s in arr)
        {
            if (sb.Length > 0) sb.Append(" and ");
            var t = s.Replace("\"", "");
            sb.Append($"\"{t}*\"");
        }
        return $"contains({columnName}, '{sb}')";
    }
    #endregion
}
