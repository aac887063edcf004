/*
 * Gives the ticket entity its behaviour. It numbers new tickets and records tracked attribute
 * changes as events carrying an HTML table of the old and new values. It also offers actions to
 * add or open events, merge this ticket into another, split a ticket off and open related tickets.
 * Merging points ZusammengeführtMit at the target ticket, and GetEreignisse follows those links
 * down, so a ticket also lists the events of every ticket merged into it. The background colour
 * and the form view depend on that merge link and on whether the newest event is handled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using MimeKit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;
using FormViews = de.ixvivia.Assist.Objects.Names.FormViews;

namespace de.ixvivia.Assist.Objects.Objects;

public class Ticket: TicketBase, ITicket
{
    public override void InitializeNewObject()
    {
        base.InitializeNewObject();
        
        // The number is the current tick count in uppercase hex, e.g. 255 ticks gives FF, so
        // numbers grow with creation time.
        Nummer = $"{DateTime.Now.Ticks:X}";
        // A new ticket starts out needing action.
        v_HatHandlungsbedarf.AssignValueQuietly(true);
    }
    
    public override void ExecuteSubsequentTasks()
    {
        base.ExecuteSubsequentTasks();
        
        // Every VerwaltungVonTickets is touched after the base follow-up tasks have run.
        VerwaltungVonTickets.TouchAll();
    }
    
    /// <summary>
    /// TicketSplitten gives a split ticket a title starting with this prefix, so renaming it away
    /// from that title logs no event; null titles are logged as empty strings.
    /// </summary>
    public void TitelChanged(string? previousValue, string? newValue)
    {
        if (previousValue is not null && previousValue.Contains("Ticket gesplittet -")) 
            return;
        
        addNewEreignis(EreignistypBase.TitelGeändert, attributeChangeToHtmlInhalt(previousValue ?? string.Empty, newValue ?? string.Empty));
    }
    
    public void OrganisationChanged(Object? previousValue, Object? newValue)
    {
        // Each event's display copy is refreshed from the current Organisation, even when no
        // change event is logged below.
        foreach (var ereignis in Ereignisse)
        {
            ereignis.OrganisationAnzeige = Organisation?.ToString();
        }
        
        // Only a change from one organisation to another is logged; setting the first one or
        // clearing it is not.
        if (previousValue is null || newValue is null)
            return;
        
        addNewEreignis(EreignistypBase.OrganisationGeändert, attributeChangeToHtmlInhalt(previousValue?.ToString(), newValue?.ToString()));
    }
    
    public void LösungChanged(Object? previousValue, Object? newValue)
    {
        // Each event's display copy is refreshed first; as with the organisation, only changes
        // between two set solutions are logged.
        foreach (var ereignis in Ereignisse)
        {
            ereignis.LösungAnzeige = Lösung?.ToString();
        }
        
        if (previousValue is null || newValue is null)
            return;
        
        addNewEreignis(EreignistypBase.LösungGeändert, attributeChangeToHtmlInhalt(previousValue.ToString(), newValue.ToString()));
    }

    public void AbrechenbarkeitChanged(Object? previousValue, Object? newValue)
    {
        // Only changes between two set values are logged.
        if (previousValue is null || newValue is null)
            return;
        
        addNewEreignis(EreignistypBase.AbrechenbarkeitGeändert, attributeChangeToHtmlInhalt(previousValue.ToString(), newValue.ToString()));
    }
    
    public void HatHandlungsbedarfChanged(bool? previousValue, bool? newValue)
    {
        // Every change is logged; a null side is shown as "false", so going from null to true
        // reads "false" then "True".
        addNewEreignis(EreignistypBase.HandlungsbedarfGeändert, attributeChangeToHtmlInhalt(previousValue?.ToString(), newValue?.ToString()));
    }
    
    public override string EreignisInEreignisseAnlegen(IObjectAdministration admin, ParameterFürNeueEreignisse parameter)
    {
        // The new row is added to the Ereignisse table of the open form; if the result is not an
        // Ereignis, nothing else happens.
        var ereignis = admin.AddRow("Ereignisse", false) as Ereignis;
        if (ereignis is null)
            return null;

        ereignis.Typ = parameter.Ereignistyp;
        ereignis.Inhalt = parameter.Ereignisinhalt;
        // The HTML version is derived from the plain text taken from the parameter.
        ereignis.HtmlInhalt = MailUtils.ToHtml(ereignis.Inhalt);
        ereignis.Aufwand = parameter.Aufwand;

        // Each attachment is deep-copied into a new composition of the new event and written on
        // its own, before the event itself is written.
        foreach (var ereignisanhang in parameter.Ereignisanhänge)
        {
            var newEreignisanhang = ereignis.NewComposition<Ereignisanhang>(Names.Attributes.Ereignisanhang.Ereignis);
            newEreignisanhang.DeepCopyFrom(ereignisanhang);
            newEreignisanhang.WriteToDatabase();
        }

        ereignis.WriteToDatabase();

        return null;
    }
    
    public override string EreignisAusEreignisseÖffnen(IObjectAdministration admin)
    {
        var ereignis = admin.SelectedRow(Names.Attributes.Ticket.Ereignisse) as Ereignis;
        if (ereignis is null)
            return null;
        
        // sicherstellen, dass das Ereignis auch einen Html-Inhalt hat
        ereignis.AssureHtmlInhalt();

        return ereignis.ZeigeObjekt(admin);
    }
    
    public override bool TicketZusammenführen_PrepareParameter(IObjectAdministration admin, ParameterFürTicketzusammenführung parameter)
    {
        // TicketB is always the current ticket; the merge itself takes its target from TicketA.
        parameter.TicketB = this;
        
        return true;
    }

    public override string TicketZusammenführen(IObjectAdministration admin, ParameterFürTicketzusammenführung parameter)
    {
        try
        {
            // If Await throws an InfoException, Close is skipped and the exception message is
            // returned; on success null is returned.
            admin.Await(ticketZusammenführen, parameter);
            
            admin.Close(); 
        } 
        catch (InfoException e) 
        { 
            return e.Message; 
        }

        return null;
    }
    
    public override string TicketSplitten(IObjectAdministration admin)
    {
        // The new ticket copies the organisation and solution quietly and gets a title prefixed
        // with "Ticket gesplittet - ", which TitelChanged recognises.
        var ticketEins = NewObject<Ticket>();
        ticketEins.v_Organisation.AssignValueQuietly(Organisation);
        ticketEins.v_Lösung.AssignValueQuietly(Lösung);
        ticketEins.v_Titel.AssignValueQuietly("Ticket gesplittet - " + Titel);
        // This back link lets ZugehörigesTicketÖffnen on the new ticket open the source ticket.
        ticketEins.GesplittetMit = this;
        ticketEins.addNewEreignis(EreignistypBase.TicketGesplittet, $"Ticket wurde aus {Nummer} {Titel} gesplittet");
        var newEreignis = ticketEins.NewComposition<Ereignis>(Names.Attributes.Ereignis.Ticket);
        // The focused event of the source ticket is copied with Aufwand reset to 0, so the copy
        // adds nothing to the new ticket's Gesamtaufwand.
        newEreignis.DeepCopyFrom(TabellenfokusEreignis);
        newEreignis.Aufwand = 0;
        newEreignis.WriteToDatabase();

        // Both tickets receive a TicketGesplittet event that names the other ticket.
        addNewEreignis(EreignistypBase.TicketGesplittet, $"Ticket wurde zu {ticketEins.Nummer} {ticketEins.Titel} gesplittet");
        
        ticketEins.ZeigeObjekt(admin); 
        
        return null;
    }
    
    public override string ElternTicketÖffnen(IObjectAdministration admin)
    {
        return ZusammengeführtMit?.ZeigeObjekt(admin); 
    }
    
    public override string ZugehörigesTicketÖffnen(IObjectAdministration admin)
    {
        return GesplittetMit?.ZeigeObjekt(admin);
    }
    
    public override System.Collections.Generic.IList<Lösung> GetMöglicheLösungen()
    {
        // Returns null, not an empty list, when no organisation is set; otherwise returns that
        // organisation's solutions sorted by name.
        if (Organisation is null)
            return null;
        
        var sql = $"""
                   select
                       l.*
                   from
                       {DatabaseTables.Lösung} l
                       inner join {DatabaseTables.Organisation} o on o.Id=l.{Attributes.Lösung.Organisation}
                   where
                       o.{Attributes.Organisation.Id}={Organisation.Id}
                   order by
                       l.{Attributes.Lösung.Name}
                   """;
        
        return Object.ObjectsUsingSql<Lösung>(sql);
    }
    
    public override System.Collections.Generic.IList<Ereignis> GetEreignisse()
    {
        var sql = new StringBuilder();
        
        // A recursive CTE collects this ticket and, level by level, every ticket whose
        // ZusammengeführtMit points into the set. If B was merged into A and C into B, A's list
        // holds the events of A, B and C.
        sql.AppendLine("with TicketTree as (");
        sql.AppendLine("select t.Id");
        sql.AppendLine($"from {DatabaseTables.Ticket} as t");
        sql.AppendLine($"where t.Id = {Id}");
        sql.AppendLine("union all");
        sql.AppendLine("select c.Id");
        sql.AppendLine($"from {DatabaseTables.Ticket} as c");
        sql.AppendLine($"join TicketTree as p on c.{Attributes.Ticket.ZusammengeführtMit} = p.Id");
        sql.AppendLine(")");
        
        sql.AppendLine($"select {EreignisBase.GetColumnNamesAsString("e")}");
        sql.AppendLine($"from {DatabaseTables.Ereignis} as e");
        sql.AppendLine($"where e.{Names.Attributes.Ereignis.Ticket} in (");
        sql.AppendLine("select tt.Id");
        sql.AppendLine("from TicketTree as tt");
        sql.AppendLine(")");

        return Object.ObjectsUsingSql<Ereignis>(sql.ToString());
    }

    public override string GetHintergrundfarbe()
    {
        return updateHintergrundfarbe();
    }

    public override int? GetGesamtaufwand()
    {
        // Sum over int? skips nulls, and no events give 0.
        return Ereignisse.Sum(x => x.Aufwand);
    }

    #region Ablaufmethoden
    /// <summary>
    /// Worker body for TicketZusammenführen; this ticket becomes the merged child of TicketA.
    /// </summary>
    private void ticketZusammenführen(BackgroundWorker worker, object obj)
    {
        var parameter = obj as ParameterFürTicketzusammenführung;
        // A parameter of another type ends the merge silently, while a missing TicketA raises an
        // InfoException for the caller to show.
        if (parameter is null)
            return;
        
        if (parameter.TicketA is null)
        {
            throw new InfoException("Ticket im Parameter nicht definiert.");
        }
        
        worker.ReportProgress(-1, "Tickets werden zusammengeführt...");
        
        // This link makes TicketA's GetEreignisse include this ticket's events, and it switches
        // this ticket to the grey colour and the merged form view.
        ZusammengeführtMit = parameter.TicketA;
        v_Abrechenbarkeit.AssignValueQuietly(parameter.TicketA.Abrechenbarkeit);
        v_Organisation.AssignValueQuietly(parameter.TicketA.Organisation);
        v_Lösung.AssignValueQuietly(parameter.TicketA.Lösung);

        // The need for action moves to TicketA: it is set to true there and cleared here to null,
        // not false.
        if (HatHandlungsbedarf.IsTrue())
        {
            parameter.TicketA.HatHandlungsbedarf = true;
            v_HatHandlungsbedarf.AssignValueQuietly(null);
        }
        
        // TicketA is written here because its flag may have just changed.
        parameter.TicketA.WriteToDatabase();

        addNewEreignis(EreignistypBase.Zusammenführung, "Zusammengeführt mit Ticket " + parameter.TicketA.Nummer + ", " + parameter.TicketA.Titel);
    }
    #endregion
    
    /// <summary>
    /// The HTML and the tag-stripped text both come from the same input, so callers can pass HTML
    /// such as the change table.
    /// </summary>
    private void addNewEreignis(Ereignistyp ereignistyp, string inhalt = null)
    {
        var ereignis = NewComposition<Ereignis>(Names.Attributes.Ereignis.Ticket);
        ereignis.HtmlInhalt = MailUtils.ToHtml(inhalt);
        ereignis.Inhalt = MailUtils.StripHtmlTags(inhalt);
        ereignis.Typ = ereignistyp;
        ereignis.WriteToDatabase();
    }

    private string attributeChangeToHtmlInhalt(string previousValue, string newValue)
    {
        // Null on either side is shown as "false", which fits the bool handler; other callers pass
        // empty strings or object text.
        if (previousValue is null) previousValue = "false";
        if (newValue is null) newValue = "false";
        
        return $"<table><tbody><tr><td><b>Vorheriger Wert:</b></td><td>\"{previousValue}\"</td></tr><tr><td><b>Neuer Wert:</b></td><td>\"{newValue}\"</td></tr></tbody></table>";
    }
    
    public string GetMailSubject()
    {
        // Trim removes the trailing space when Titel is empty or null, e.g. number FF with no
        // title gives "[#FF]".
        return $"[#{Nummer}] {Titel}".Trim();
    }
    
    public void TouchAllDependencies()
    {
        VerwaltungVonTickets.TouchAll();

        if (HatHandlungsbedarf.IsTrue())
            VerwaltungVonTickets.TouchAll();
    }

    private string updateHintergrundfarbe()
    {
        // Grey takes precedence over the missing-urgency colour: a merged or fully billed ticket
        // is grey even without a Dringlichkeit, and null means no special colour.
        if ((ZusammengeführtMit is not null || istVollständigAbgerechnet()))
        {
            return System.Drawing.Color.Gainsboro.Name;
        }
        else if (Dringlichkeit is null)
        {
            return System.Drawing.Color.Bisque.Name;
        }

        return null;
    }

    private bool istVollständigAbgerechnet()
    {
        // Only the newest event by CreatedOn counts: having no events, or a handled newest event,
        // means fully billed, whatever older events say.
        var x = Ereignisse.OrderByDescending(x => x.CreatedOn).FirstOrDefault();
        if (x is null ||
            x.IstBehandelt.IsTrue())
            return true;

        return false;
    }

    public string ZeigeObjekt(IObjectAdministration admin)
    {
        // Merged tickets open in their own form view.
        string contextName = ZusammengeführtMit != null ? FormViews.Ticket.TicketZusammengeführt : FormViews.Ticket.Ticket_;
        admin.ShowObject(this, contextName);
        return null;
    }
    
    public void TicketAnlegenMitParameter(ParameterFürNeuesTicket parameter)
    {
        // Fields are set quietly from the parameter, then the first event is built from the same
        // parameter before the ticket is written.
        v_Titel.AssignValueQuietly(parameter.Titel);
        
        v_Organisation.AssignValueQuietly(parameter.Organisation);
        v_Lösung.AssignValueQuietly(parameter.Lösung);
        v_Dringlichkeit.AssignValueQuietly(parameter.Dringlichkeit);
        v_Abrechenbarkeit.AssignValueQuietly(parameter.Abrechenbarkeit);

        var ereignis = NewComposition<Ereignis>(Names.Attributes.Ereignis.Ticket);
        ereignis.ErstelleTicketEingegangenMitParameter(parameter);
        
        WriteToDatabase();
        
        // The null-conditional call skips Touch when no VerwaltungVonTickets object is returned.
        Object.OwnObject<VerwaltungVonTickets>()?.Touch();
    }

    public void FügeEMailInhalteHinzu(MimeMessage message)
    {
        // Subject prefixes are stripped before the subject becomes the title; a missing subject
        // leaves the title null.
        v_Titel.AssignValueQuietly(message.Subject?.StripMailSubjectPrefixes());
        v_HatHandlungsbedarf.AssignValueQuietly(true);
        WriteToDatabase();
    }
    
    private Organisation getOrganisationAusEMail(MimeMessage message)
    {
        // Single quotes in the sender address are doubled before the address is placed in the SQL.
        var sql = $"""
                   select top 1 a.*
                   from {DatabaseTables.Ansprechperson} a
                   where a.EMailAdresse = '{message.Sender.Address.Replace("'", "''")}'
                   """;

        return Object.ObjectsUsingSql<Ansprechperson>(sql).First().Organisation ?? null;
    }
}
