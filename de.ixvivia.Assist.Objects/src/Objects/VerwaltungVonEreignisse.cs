/*
 * Queries events (Ereignis) joined to their tickets and narrows them by whichever filter
 * properties are set. GetEreignisse appends one and-clause per helper to a fixed where 1=1. Each
 * helper returns null when its filter is unset, and a null interpolates as an empty string, so the
 * filters combine in any mix. GetAnzeige reports how many events were loaded.
 */
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class VerwaltungVonEreignisse : VerwaltungVonEreignisseBase, IVerwaltungVonEreignisse
    {
        private string targetFolder;
        private bool preview;

        public override string GetAnzeige()
        {
            // Null when Ereignisse is null, because the null-conditional skips the whole chain;
            // otherwise the count formatted by ToDisplayStringDe.
            return Ereignisse?.Count.ToDisplayStringDe();
        }

        public override IList<Ereignis> GetEreignisse()
        {
            // Only Ereignis columns with alias e are selected. The ticket join serves the filters
            // on ticket columns and adds no ticket fields to the result.
            var sql = $@"select
    {Ereignis.GetColumnNamesAsString("e")}
from
    {DatabaseTables.Ereignis} e
    join {DatabaseTables.Ticket} t
        on e.{Attributes.Ereignis.Ticket} = t.Id
where
    1=1
    {getSuchbegriffBedingung()}
    {getKundeBedingung()}
    {getLösungBedingung()}
    {getEreignistypBedingung()}
    {getDatumVonBedingung()}
    {getDatumBisBedingung()}
    {getFakturiertBedingung()}
    {getGutgeschriebenBedingung()}
    {getBehandeltBedingung()}";
            return ObjectsUsingSql<Ereignis>(sql);
        }

        /// <summary>
        /// Three-state filter: null adds no clause, true keeps IstBehandelt=1, and false keeps 0 or
        /// null, so an unset column counts as not handled. getGutgeschriebenBedingung and
        /// getFakturiertBedingung work the same way.
        /// </summary>
        private string getBehandeltBedingung()
        {
            if (!Behandelt.HasValue)
                return null;

            return Behandelt.Value
                ? "and e."+ Attributes.Ereignis.IstBehandelt + "=1"
                : $@"and (
        e.{Attributes.Ereignis.IstBehandelt} is null
        or e.{Attributes.Ereignis.IstBehandelt}=0
    )";
        }

        private string getGutgeschriebenBedingung()
        {
            if (!Gutgeschrieben.HasValue)
                return null;

            return Gutgeschrieben.Value
                ? "and e."+ Attributes.Ereignis.IstGutgeschrieben + "=1"
                : $@"and (
        e.{Attributes.Ereignis.IstGutgeschrieben} is null
        or e.{Attributes.Ereignis.IstGutgeschrieben}=0
    )";
        }

        private string getFakturiertBedingung()
        {
            if (!Fakturiert.HasValue)
                return null;

            return Fakturiert.Value
                ? "and e."+ Attributes.Ereignis.IstFakturiert + "=1"
                : $@"and (
        e.{Attributes.Ereignis.IstFakturiert} is null
        or e.{Attributes.Ereignis.IstFakturiert}=0
    )";
        }

        /// <summary>
        /// Converting CreatedOn to a date drops the time of day, so events created at any hour on
        /// the DatumBis day are still included. getDatumVonBedingung is the matching lower bound.
        /// </summary>
        private string getDatumBisBedingung()
        {
            if (DatumBis == null)
                return null;

            return $"and convert(date, e.CreatedOn)<='{DatumBis:yyyy-MM-dd}'";
        }

        private string getDatumVonBedingung()
        {
            if (DatumVon == null)
                return null;

            return $"and convert(date, e.CreatedOn)>='{DatumVon:yyyy-MM-dd}'";
        }

        /// <summary>
        /// Compares the event type column with the selected type's Id. The Lösung and Kunde helpers
        /// compare ticket columns with an Id in the same way.
        /// </summary>
        private string getEreignistypBedingung()
        {
            if (Ereignistyp == null)
                return null;

            return $"and e.{Attributes.Ereignis.Typ}={Ereignistyp.Id}";
        }

        private string getLösungBedingung()
        {
            if (Lösung == null)
                return null;

            return $"and t.{Attributes.Ticket.Lösung}={Lösung.Id}";
        }

        private string getKundeBedingung()
        {
            if (Kunde == null)
                return null;

            return $"and t.{Attributes.Ticket.Organisation}={Kunde.Id}";
        }

        /// <summary>
        /// Matches the text in the solution display, the ticket number or the event content; empty
        /// or whitespace input adds no clause.
        /// </summary>
        private string getSuchbegriffBedingung()
        {
            var suchstring = Suchbegriff?.ToSqlString();
            if (string.IsNullOrWhiteSpace(suchstring))
                return null;

            return $@"and (
        e.{Attributes.Ereignis.LösungAnzeige} like '%{suchstring}%'
        or t.{Attributes.Ticket.Nummer} like '%{suchstring}%'
        or e.{Attributes.Ereignis.Inhalt} like '%{suchstring}%'
    )";
        }
    }
}
