/*
 * Backs a search over contact persons, filtered by an optional organisation and a free-text search
 * term. It builds one SQL query that returns the matching persons, ordered by organisation display
 * text and then by person name and e-mail. It shows their count as its display text and can open
 * communications management for the selected person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Names;

namespace de.ixvivia.Share.Objects.Objects
{
    public class VerwaltungVonAnsprechpersonen: VerwaltungVonAnsprechpersonenBase, IVerwaltungVonAnsprechpersonen
    {
        /// <summary>
        /// Clearing both filters makes GetAnsprechpersonen return every contact person.
        /// </summary>
        public override string AlleFilterLöschen(IObjectAdministration admin)
        {
            Organisation = null;
            Suchbegriff = null;
            return null;
        }

        /// <summary>
        /// The organisation and person both come from the selected contact person. With nothing
        /// selected, both are set to null.
        /// </summary>
        public override string KommunikationenAnzeigen(IObjectAdministration admin)
        {
            var ko = OwnObject<VerwaltungVonKommunikationen>();
            if (ko == null)
                return null;
            admin.ShowObject(ko, FormViews.VerwaltungVonKommunikationen.VerwaltungVonKommunikationen_);
            ko.AlleFilterLöschen(admin);
            ko.Organisation = SelektierteAnsprechperson?.Organisation;
            ko.Ansprechperson = SelektierteAnsprechperson;
            ko.WriteToDatabase(weakRelations: true);
            return null;
        }

        public override string GetAnzeige()
        {
            // Runs the query again through Ansprechpersonen and returns null if that list is null.
            return Ansprechpersonen?.Count.ToDisplayStringDe();
        }

        /// <summary>
        /// The inner subquery collects distinct person ids, because joining telephone numbers can
        /// repeat a person once per number. The outer query reloads those persons joined only to
        /// their organisation, so it can sort by it. Nothing is cached; every call queries the
        /// database again.
        /// </summary>
        public override IList<Ansprechperson> GetAnsprechpersonen()
        {
            var sql = "select x.* from " + Entities.Ansprechperson + " x left outer join " + Entities.Organisation + " o on o.Id=x." + Attributes.Ansprechperson.Organisation 
                + " where x.Id in (select distinct x.Id from " + Entities.Ansprechperson + " x left outer join " + Entities.Organisation + " o on o.Id=x." + Attributes.Ansprechperson.Organisation 
                + " left outer join " + Entities.Telefonnummer + " tn on tn." + Attributes.Telefonnummer.Ansprechperson + "=x.Id where 1=1 " + organisationBedingung() + " " + suchbegriffBedingung() + ")"
                + "order by o." + Attributes.Organisation.Anzeige + ", x." + Attributes.Ansprechperson.Vorname + ", x." + Attributes.Ansprechperson.Nachname + ", x." + Attributes.Ansprechperson.EMailAdresse;
            return ObjectsUsingSql<Ansprechperson>(sql);
        }

        private string organisationBedingung()
        {
            // With no organisation selected, this adds no condition, so persons from every
            // organisation and persons without one all match.
            return Organisation == null ? null : $"and x.{Attributes.Ansprechperson.Organisation}={Organisation?.Id}";
        }

        private string suchbegriffBedingung()
        {
            if (string.IsNullOrEmpty(Suchbegriff))
                return null;
            // Each token becomes its own "and (...)" group, so every token has to match some
            // field. For example, "Anna Berlin" matches a person whose first name contains Anna
            // and whose organisation name contains Berlin.
            string[] tokens = Suchbegriff.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 0)
                return null;
            var cond = new StringBuilder();
            foreach (var token in tokens)
            {
                if (cond.Length > 0)
                    cond.Append(" ");
                cond.Append(suchbegriffBedingung(token));
            }
            return cond.ToString();
        }

        private string suchbegriffBedingung(string token)
        {
            // A blank token adds nothing to the condition.
            if (string.IsNullOrWhiteSpace(token))
                return null;
            var tokenSQL = token.Replace(" ", "% ").ToSqlString();
            // The token is wrapped in % on both sides, so it matches as a substring of any listed
            // organisation, person or telephone number column.
            return "and ("
                + "o." + Attributes.Organisation.Kurzform + " like '%" + tokenSQL + "%' "
                + "or o." + Attributes.Organisation.Name + " like '%" + tokenSQL + "%' "
                + "or x." + Attributes.Ansprechperson.Titel + " like '%" + tokenSQL + "%' "
                + "or x." + Attributes.Ansprechperson.Vorname + " like '%" + tokenSQL + "%' "
                + "or x." + Attributes.Ansprechperson.Nachname + " like '%" + tokenSQL + "%' "
                + "or x." + Attributes.Ansprechperson.Bezeichnung + " like '%" + tokenSQL + "%' "
                + "or x." + Attributes.Ansprechperson.Funktion + " like '%" + tokenSQL + "%' "
                + "or x." + Attributes.Ansprechperson.EMailAdresse + " like '%" + tokenSQL + "%' "
                + "or tn." + Attributes.Telefonnummer.Nummer + " like '%" + tokenSQL + "%' "
                + ")";
        }
    }
}
