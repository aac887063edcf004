/*
 * Turns the loaded events (Ereignisse) into support billing CSV files and records a final billing.
 * Each public action sets the mode flags, creates a fresh temporary folder and runs
 * ticketabrechnungErstellen through admin.Await. The two previews then pass the folder to
 * Process.Start. AbrechnungErstellen instead adds a Ticketabbrechnung entry whose documents point
 * at the written files, then marks the events as handled. All steps work only on events whose
 * ticket has an organisation and that are not yet handled, so the order of steps matters.
 */
using CsvHelper;
using CsvHelper.Configuration;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Assist.Objects.Objects.Transport;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class VerwaltungVonTicketabbrechnungen : VerwaltungVonTicketabbrechnungenBase, IVerwaltungVonTicketabbrechnungen
    {
        /// <summary>
        /// Set by CreateFolder on each action; the CSV writer and the document entries both build
        /// their file paths from it.
        /// </summary>
        private string targetFolder;
        private bool preview;
        /// <summary>
        /// True writes one combined CSV for all organisations instead of one file per organisation.
        /// </summary>
        private bool kombinierteVorschau;

        public override string PreviewErstellen(IObjectAdministration admin)
        {
            preview = true;
            kombinierteVorschau = false;
            CreateFolder();
            admin.Await(ticketabrechnungErstellen);

            Process.Start(targetFolder);
            return null;
        }

        public override string AbrechnungErstellen(IObjectAdministration admin)
        {
            preview = false;
            kombinierteVorschau = false;
            CreateFolder();
            admin.Await(ticketabrechnungErstellen);

            // Must run before setIstBehandelt. getOrganisationliste skips handled events, so once
            // they are marked the list is empty and no entry would be added.
            AddNewTicketabbrechnungEintrag();
            setIstBehandelt();
            return null;
        }

        public override string KombinierteVorschau(IObjectAdministration admin)
        {
            preview = true;
            kombinierteVorschau = true;
            CreateFolder();
            admin.Await(ticketabrechnungErstellen);

            Process.Start(targetFolder);
            return null;
        }

        private void CreateFolder()
        {
            // A new GUID under the temp path keeps each run's output apart; an existing folder of
            // that name is first deleted with its contents.
            targetFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            if (Directory.Exists(targetFolder))
                Directory.Delete(targetFolder, true);
            Directory.CreateDirectory(targetFolder);
        }

        public override IList<Ticketabbrechnung> GetTicketabbrechnungen()
        {
            var sql = $@"select *
from {DatabaseTables.Ticketabbrechnung}
order by {Attributes.Ticketabbrechnung.Nr} desc";
            return ObjectsUsingSql<Ticketabbrechnung>(sql);
        }

        private void AddNewTicketabbrechnungEintrag()
        {
            // No entry is created when no organisation has unhandled effort.
            if (!getOrganisationliste().Any()) return;
            var eintrag = NewObject<Ticketabbrechnung>();
            eintrag.Nr = GetNrAbrechnung();
            eintrag.ErstelltAmString = DateTime.Now.ToString("dd.MM.yyyy");
            eintrag.DatumVon = DatumVon;
            // An open end date is stored as today.
            eintrag.DatumBis = DatumBis ?? DateTime.Today;
            // One organisation shows its own name; several show the fixed label Alle Kunden.
            if (getOrganisationliste().Count == 1)
            {
                eintrag.OrganisationAnzeige = getOrganisationliste().First().ToString();
            }
            else
            {
                eintrag.OrganisationAnzeige = "Alle Kunden";
            }

            foreach (var organisation in getOrganisationliste())
            {
                // Must match the name used in ticketabrechnungErstellen so that each document
                // points at the file just written. Both names use today's MM-yyyy.
                var filename = $"Supportabrechnung {organisation.Anzeige} {DateTime.Today.ToString("MM-yyyy")}.csv";
                var filePath = System.IO.Path.Combine(targetFolder, filename);

                var dokument = eintrag.NewComposition<Dokument>(Attributes.Dokument.Ticketabrechnung);
                dokument.Bezeichnung = $"{organisation}";
                dokument.v_Datei.ValueAsFilePath = filePath;
            }
        }

        private int GetNrAbrechnung()
        {
            // The next number is the highest Nr plus one. When the result has no value it defaults
            // to 0, so the first billing gets 1.
            var sql = $@"select top 1 {Attributes.Ticketabbrechnung.Nr}
from {DatabaseTables.Ticketabbrechnung}
order by {Attributes.Ticketabbrechnung.Nr} desc";
            var result = de.ixvivia.Charis.Objects.Database.ExecuteScalar(sql);
            var lastNr = result.GetValueOrDefault();

            return lastNr + 1;
        }

        private void ticketabrechnungErstellen(BackgroundWorker worker)
        {
            var organisationen = getOrganisationliste();
            var maximum = organisationen.Count;
            var i = 0;
            // Per-organisation mode writes one file per organisation. Combined mode writes one
            // file in which each organisation opens with a row holding only Kunde, followed by its
            // ticket rows.
            if (!kombinierteVorschau)
            {
                foreach (var organisation in organisationen)
                {
                    // Progress is reported before each organisation is processed, with the counter
                    // starting at 0.
                    worker.ReportProgress(IntegerExtension.PercentageFrom(i++, maximum), organisation.Anzeige);
                    var ticketliste = getTicketliste(organisation);
                    var filename = $"Supportabrechnung {organisation.Anzeige} {DateTime.Today.ToString("MM-yyyy")}.csv";
                    var filePath = System.IO.Path.Combine(targetFolder, filename);

                    writeCsvFile(filePath, ticketliste);
                }
            }
            else
            {
                List<Supportabrechnung> liste = new List<Supportabrechnung>();
                foreach (var organisation in organisationen)
                {
                    worker.ReportProgress(IntegerExtension.PercentageFrom(i++, maximum), organisation.Anzeige);
                    liste.Add(new Supportabrechnung() { Kunde = $"{organisation}" });
                    liste.AddRange(getTicketliste(organisation));
                }

                var filename = $"Supportabrechnung {DateTime.Today.ToString("MM-yyyy")}.csv";
                var filePath = System.IO.Path.Combine(targetFolder, filename);

                writeCsvFile(filePath, liste);
            }
        }

        /// <summary>
        /// Builds one row per ticket whose unhandled effort sum is not zero. A ticket merged into
        /// another (ZusammengeführtMit) is folded into the target's row. Example: ticket A with 30
        /// minutes and ticket B merged into A with 15 give one row for A with 45, in either order.
        /// </summary>
        private IList<Supportabrechnung> getTicketliste(Organisation organisation)
        {
            var organisationEreignisse = Ereignisse.Where(x => x.Ticket != null && Equals(x.Ticket.Organisation, organisation)).ToList();
            Dictionary<Ticket, int> tickets = organisationEreignisse
              .Select(x => x.Ticket).Distinct()
              .Where(x => getSumme(organisationEreignisse, x) != 0)
              .ToDictionary(
                  ticket => ticket,
                  ticket => getSumme(organisationEreignisse, ticket));

            var liste = new List<Supportabrechnung>();
            foreach (var ticket in tickets)
            {
                bool contains = false;
                var t = ticket.Key;
                string nummer = t.ZusammengeführtMit != null ? t.ZusammengeführtMit.Nummer : t.Nummer;
                string titel = t.ZusammengeführtMit != null ? t.ZusammengeführtMit.Titel : t.Titel;
                // Surcharge tickets get a 100% title prefix; their minutes were already doubled in
                // getSumme.
                if (BoolExtension.IsTrue(t.Aufschlag)) titel = "100% " + titel;
                foreach (var item in liste)
                {
                    if ((t.ZusammengeführtMit != null && item.Ticket == t.ZusammengeführtMit.Nummer) || item.Ticket == t.Nummer)
                    {
                        // Minutes are kept as a string in the row, so they are parsed, added and
                        // written back.
                        var minuten = int.Parse(item.Minuten);
                        minuten += ticket.Value;
                        item.Minuten = minuten.ToString("D");
                        contains = true;
                    }
                }

                if (!contains)
                {
                    liste.Add(new Supportabrechnung()
                    {
                        Ticket = nummer,
                        Beschreibung = titel,
                        Minuten = ticket.Value.ToString("D"),
                        Art = t.Abrechenbarkeit?.Bezeichnung,
                        Gutschreibung = null
                    });
                }
            }

            return liste;
        }

        /// <summary>
        /// Marks every loaded event of each billed organisation as handled, including events with
        /// zero effort.
        /// </summary>
        private void setIstBehandelt()
        {
            var organisationen = getOrganisationliste();
            foreach (Organisation organisation in organisationen)
            {
                var organisationEreignisse = Ereignisse.Where(x => x.Ticket != null && Equals(x.Ticket.Organisation, organisation)).ToList();
                foreach (var ereignis in organisationEreignisse)
                {
                    ereignis.IstBehandelt = true;
                }
            }
        }

        /// <summary>
        /// Sums Aufwand over the ticket's unhandled events, counting null as 0, and doubles the sum
        /// for surcharge tickets: 20 minutes become 40.
        /// </summary>
        private int getSumme(List<Ereignis> ereignisse, Ticket ticket)
        {
            var summe = ereignisse?.Where(x => Equals(ticket, x.Ticket))
                    .Where(x => !x.IstBehandelt.GetValueOrDefault())
                    .Sum(x => x.Aufwand.GetValueOrDefault()) ?? 0;
            if (BoolExtension.IsTrue(ticket.Aufschlag))
                summe *= 2;

            return summe;
        }

        private void writeCsvFile(string filePath, IList<Supportabrechnung> liste)
        {
            // Delimiter and number formatting follow the current culture. The file is overwritten
            // and written with Encoding.Default, whose code page depends on the runtime.
            var csvConfig = new CsvConfiguration(CultureInfo.CurrentCulture)
            {
                NewLine = Environment.NewLine
            };
            using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.Default))
            {
                using (CsvWriter csv = new CsvWriter(sw, csvConfig, leaveOpen: false))
                {
                    csv.WriteRecords(liste);
                }
            }
        }

        private IList<Organisation> getOrganisationliste()
        {
            // Yields the distinct organisations of tickets that have an unhandled event with
            // Aufwand not 0. A null Aufwand also passes that check, since null != 0 is true. The
            // list is recomputed on every call.
            return Ereignisse == null || !Ereignisse.Any() ? new List<Organisation>() :
                Ereignisse.Where(x => x.Ticket != null)
                .Where(x => x.Aufwand != 0)
                .Where(x => !x.IstBehandelt.GetValueOrDefault())
                .Select(x => x.Ticket)
                .Distinct()
                .Where(x => x.Organisation != null)
                .Select(x => x.Organisation)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Loads events for billing, filtered by date range and by the selected organisation
        /// through the ticket join.
        /// </summary>
        public override IList<Ereignis> GetEreignisse()
        {
            var sql = $@"select
    {Ereignis.GetColumnNamesAsString("e")}
from
    {DatabaseTables.Ereignis} e
    join {DatabaseTables.Ticket} t
        on e.{Attributes.Ereignis.Ticket} = t.Id
where
    1=1
    {getDatumVonBedingung()}
    {getDatumBisBedingung()}
    {getOrganisationBedingung()}";

            return ObjectsUsingSql<Ereignis>(sql);
        }

        /// <summary>
        /// Yields null rather than false when DatumVon is unset, and also stores the result in
        /// datumIstGesetzt.
        /// </summary>
        public override bool? GetDatumIstGesetzt()
        {
            if (DatumVon == null)
                return datumIstGesetzt = null;
            else
                return datumIstGesetzt = true;
        }

        private string getOrganisationBedingung()
        {
            if (Organisation == null)
                return null;

            return $"and t.{Attributes.Ticket.Organisation}={Organisation.Id}";
        }

        /// <summary>
        /// Builds the upper bound from DatumBis, while getDatumBisBedingung builds the lower bound
        /// from DatumVon; both compare only the date part of CreatedOn.
        /// </summary>
        private string getDatumVonBedingung()
        {
            if (DatumBis == null)
                return null;

            return $"and convert(date, e.CreatedOn)<='{DatumBis:yyyy-MM-dd}'";
        }

        private string getDatumBisBedingung()
        {
            if (DatumVon == null)
                return null;

            return $"and convert(date, e.CreatedOn)>='{DatumVon:yyyy-MM-dd}'";
        }
    }
}
