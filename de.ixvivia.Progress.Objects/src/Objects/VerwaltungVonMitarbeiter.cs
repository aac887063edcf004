/*
 * Supplies the computed parts of the employee administration: the employee count as display text,
 * the delete flag, and the employee list. The list comes from one SQL query whose where clause is
 * built from three optional filters, driven by the search term and the two include flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Progress.Objects.Names;
using Attributes = de.ixvivia.Progress.Objects.Names.Attributes;

namespace de.ixvivia.Progress.Objects.Objects
{
    public class VerwaltungVonMitarbeiter : VerwaltungVonMitarbeiterBase, IVerwaltungVonMitarbeiter
    {
        public override string GetAnzeige()
        {
            return this.Mitarbeiter?.Count.ToDisplayStringDe();
        }
        public override bool? GetLöschenMöglich()
        {
            // Yields true when no employee is selected, or when the selected one has an empty or
            // null Personalnummer.
            return String.IsNullOrEmpty(this.SelektierterMitarbeiter?.Personalnummer);
        }

        public override IList<Mitarbeiter> GetMitarbeiter()
        {
            // The fixed 1=1 lets every filter start with "and" whether or not an earlier one was
            // added. A filter method that returns null interpolates as nothing, so with no search
            // term and both flags true the query returns every row, sorted by last name, first
            // name, number.
            string sql = $@"select x.*
from
    {MitarbeiterBase.TableName} x
where
    1=1
    {getSuchbegriffBedingung()}
    {getAuchAusgetreteneBedingung()}
    {getAuchVonFremdorganisationenBedingung()}
order by
    x.{Attributes.Mitarbeiter.Nachname},
    x.{Attributes.Mitarbeiter.Vorname},
    x.{Attributes.Mitarbeiter.Personalnummer}";

            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<Mitarbeiter>(sql);
        }

        private string getAuchVonFremdorganisationenBedingung()
        {
            return (AuchVonFremdorganisationen == true) ?
                null : $@"and (x.{Attributes.Mitarbeiter.Fremdorganisation} is null or x.{Attributes.Mitarbeiter.Fremdorganisation}='')";
        }

        private string getAuchAusgetreteneBedingung()
        {
            return (AuchAusgetretene == true) ?
                null : $@"and (x.{Attributes.Mitarbeiter.Ausgetreten} is null or x.{Attributes.Mitarbeiter.Ausgetreten}=0)";
        }

        private string getSuchbegriffBedingung()
        {
            string suchbegriff = Suchbegriff?.ToSqlString();

            // A null or whitespace-only term adds no filter. Otherwise the term is matched as a
            // substring of number, first name, last name or external organisation.
            return string.IsNullOrWhiteSpace(suchbegriff) ? null :
                $@"and (x.{Attributes.Mitarbeiter.Personalnummer} like '%{suchbegriff}%' or x.{Attributes.Mitarbeiter.Vorname} like '%{suchbegriff}%' or x.{Attributes.Mitarbeiter.Nachname} like '%{suchbegriff}%' or x.{Attributes.Mitarbeiter.Fremdorganisation} like '%{suchbegriff}%')";
        }
    }
}
