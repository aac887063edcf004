/*
 * Runs the ticket administration view. It handles the commands for the selected ticket row, resets
 * the filters, and builds the SQL for the ticket list from the filter and search properties
 * inherited from the base class. GetTickets puts together the fragments from the private get…
 * helpers, and each helper returns null when its filter is not active, which leaves an empty line
 * in the SQL. GetAnzahl and TouchAll run plain SQL against the ticket tables.
 */
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using System.Text;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;
using FormViews = de.ixvivia.Assist.Objects.Names.FormViews;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class VerwaltungVonTickets : VerwaltungVonTicketsBase, IVerwaltungVonTickets
    {
        /// <summary>
        /// Returns a message when nothing can be copied, and null when the number was copied to the
        /// clipboard.
        /// </summary>
        public override string TicketnummerKopieren(IObjectAdministration admin)
        {
            Ticket? ticket = admin.SelectedRow(Attributes.VerwaltungVonTickets.Tickets) as Ticket;
            if (ticket is null)
            {
                return "Ticket row not selected";
            }
            else if (string.IsNullOrEmpty(ticket.Nummer))
            {
                return "The selected ticket has no number!";
            }
            else
            {
                admin.SetClipboardText(ticket.Nummer);
                return null;
            }
        }

        public override string TicketTitelKopieren(IObjectAdministration admin)
        {
            Ticket? ticket = admin.SelectedRow(Attributes.VerwaltungVonTickets.Tickets) as Ticket;
            if (ticket is null)
            {
                return "Ticket row not selected";
            }
            else if (string.IsNullOrEmpty(ticket.Titel))
            {
                return "The selected ticket has no title!";
            }
            else
            {
                admin.SetClipboardText(ticket.Titel);
                return null;
            }
        }

        /// <summary>
        /// MitHandlungsbedarf and AlleTrefferAnzeigen are not reset here.
        /// </summary>
        public override string FilterZurücksetzen(IObjectAdministration admin)
        {
            Suche = null;
            FilterDringlichkeit = null;
            FilterAbrechenbarkeit = null;
            FilterOrganisation = null;
            AuchZusammengeführte = null;
            return null;
        }

        public override string TicketAusTicketsÖffnen(IObjectAdministration admin)
        {
            string identifier = Attributes.VerwaltungVonTickets.Tickets;
            Ticket? ticket = admin.SelectedRow(identifier) as Ticket;
            // With no row selected, the method does nothing and reports no message.
            if (ticket is null) return null;
            return ticket.ZeigeObjekt(admin);
        }

        public override string TicketInTicketsAnlegen(IObjectAdministration admin, ParameterFürNeuesTicket parameter)
        {
            // The new ticket is filled from the parameter object and opened in the ticket form. It
            // is not saved here.
            Ticket? ticket = Ticket.NewObject<Ticket>();
            ticket.TicketAnlegenMitParameter(parameter);
            admin.ShowObject(ticket, FormViews.Ticket.Ticket_, null, null);
            return null;
        }

        /// <summary>
        /// The recursive CTE first selects the tickets that pass the filters. It then repeatedly
        /// adds the ticket that each found ticket was merged into, following chains to the end.
        /// Example: if ticket 7 matches and was merged into 3, and 3 into 1, the result holds 7, 3
        /// and 1. distinct removes tickets reached twice. The filters apply only to the first part,
        /// so merge targets appear even if they do not match.
        /// </summary>
        public override IList<Ticket> GetTickets()
        {
            string sql = $"""
                with TicketTree as 
                (
                select {TicketBase.GetColumnNamesAsString("t")}
                from {DatabaseTables.Ticket} as t
                left join {DatabaseTables.Organisation} as k
                on t.{Attributes.Ticket.Organisation} = k.Id
                where 1 = 1
                {getFilterDringlichkeit()}
                {getFilterAbrechenbarkeit()}
                {getFilterOrganisation()}
                {getMitHandlungsbedarf()}
                {getSuchbedingung()}
                union all
                select {TicketBase.GetColumnNamesAsString("p")}
                from {DatabaseTables.Ticket} as p
                join TicketTree as c on c.{Attributes.Ticket.ZusammengeführtMit} = p.Id
                )
                select distinct {getTrefferanzahl()} tt.*
                from TicketTree as tt
                where 1 = 1
                {getAuchZusammengeführte()}
                {getOrder()}
                """;

            return Ticket.ObjectsUsingSql<Ticket>(sql);
        }

        /// <summary>
        /// The list is limited to 50 rows unless all hits are requested or only tickets needing
        /// action are shown. Because top is applied after the merge filter and the ordering, it
        /// limits the final list.
        /// </summary>
        string? getTrefferanzahl()
        {
            if (AlleTrefferAnzeigen == true || MitHandlungsbedarf == true)
                return null;
            else
                return "top 50";
        }

        /// <summary>
        /// Example: with MitHandlungsbedarf set, the result is "order by Dringlichkeit,
        /// ZeitpunktDesLetztenEreignisses desc". Otherwise it sorts by the time of the last event
        /// alone, newest first.
        /// </summary>
        string getOrder()
        {
            string result = "order by ";
            if (MitHandlungsbedarf.IsTrue())
            {
                result += $"{Attributes.Ticket.Dringlichkeit}, ";
            }
            result += $"{Attributes.Ticket.ZeitpunktDesLetztenEreignisses} desc";
            return result;
        }

        /// <summary>
        /// Unless ticked, tickets that were merged into another one are hidden. Their merge targets
        /// stay in the list.
        /// </summary>
        string? getAuchZusammengeführte()
        {
            return AuchZusammengeführte.IsTrue() ? null : $"and tt.{Attributes.Ticket.ZusammengeführtMit} is null";
        }

        string? getSuchbedingung()
        {
            // The search checks number and title only, and only on the tickets in the first part
            // of the CTE.
            string? sql = Suche?.ToSqlString();
            return string.IsNullOrWhiteSpace(sql) ? null : $"""
                and (
                        t.{Attributes.Ticket.Nummer} like '%{sql}%'
                        or t.{Attributes.Ticket.Titel} like '%{sql}%'
                        )
                """;
        }

        string? getMitHandlungsbedarf()
        {
            return MitHandlungsbedarf.IsTrue() ? $"and t.{Attributes.Ticket.HatHandlungsbedarf} = 1" : null;
        }

        string? getFilterOrganisation()
        {
            // The filters on organisation, billability and urgency each compare the ticket's
            // foreign key with the Id of the chosen object.
            return FilterOrganisation is null ? null : $"and t.{Attributes.Ticket.Organisation} = {FilterOrganisation!.Id}";
        }

        string? getFilterAbrechenbarkeit()
        {
            return FilterAbrechenbarkeit is null ? null : $"and t.{Attributes.Ticket.Abrechenbarkeit} = {FilterAbrechenbarkeit!.Id}";
        }

        string? getFilterDringlichkeit()
        {
            return FilterDringlichkeit is null ? null : $"and t.{Attributes.Ticket.Dringlichkeit} = {FilterDringlichkeit!.Id}";
        }

        public override string? GetAnzeige()
        {
            // Counts the Tickets list already loaded, formatted for German display. It gives null
            // if the list is null.
            return Tickets?.Count.ToDisplayStringDe();
        }

        /// <summary>
        /// Counts every ticket flagged as needing action, whatever the current filters or search
        /// are.
        /// </summary>
        public override int? GetAnzahl()
        {
            string cmd = $"""
                select count(1)
                from
                    {DatabaseTables.Ticket}
                where
                    {Attributes.Ticket.HatHandlungsbedarf}=1
                """;
            return Database.ExecuteScalarInt(cmd);
        }

        /// <summary>
        /// With no where clause, every row of the ticket administration table gets its UpdatedOn
        /// set to the database server's current time.
        /// </summary>
        public static void TouchAll()
        {
            StringBuilder sb = new();
            sb.AppendLine($"update {DatabaseTables.VerwaltungVonTickets}");
            sb.AppendLine($"set {Attributes.VerwaltungVonTickets.UpdatedOn} = getdate()");
            Database.ExecuteNonQuery(sb.ToString());
        }
    }
}
