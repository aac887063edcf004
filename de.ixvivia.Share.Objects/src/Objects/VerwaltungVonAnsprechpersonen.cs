/*
 * Lists Ansprechperson records for an admin view and shows their count. Results can be filtered by
 * an optional Organisation and by a space-separated search term. GetAnsprechpersonen builds one
 * SQL query from the fragments returned by organisationBedingung and suchbegriffBedingung; each
 * fragment is null or starts with "and", to follow the "where 1=1" seed. KommunikationenAnzeigen
 * passes the selected person and that person's organisation to a VerwaltungVonKommunikationen
 * view.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Share.Objects.Objects;
using de.ixvivia.Share.Objects.Names;
using FormViews = de.ixvivia.Share.Objects.Names.FormViews;
using Attributes = de.ixvivia.Share.Objects.Names.Attributes;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
    public class VerwaltungVonAnsprechpersonen : VerwaltungVonAnsprechpersonenBase, IVerwaltungVonAnsprechpersonen
    {
        /// <summary>
        /// Clearing these two properties removes every filter that GetAnsprechpersonen reads.
        /// </summary>
        public override string AlleFilterLöschen(IObjectAdministration admin)
        {
            Organisation = null;
            Suchbegriff = null;
            return null;
        }

        public override string KommunikationenAnzeigen(IObjectAdministration admin)
        {
            var view = OwnObject<VerwaltungVonKommunikationen>();
            if (view == null)
            {
                return null;
            }

            admin.ShowObject(view, FormViews.VerwaltungVonKommunikationen.VerwaltungVonKommunikationen_);
            // Filters are cleared first because AlleFilterLöschen resets Organisation and
            // Ansprechperson. Organisation is assigned before Ansprechperson because
            // VerwaltungVonKommunikationen.OrganisationChanged clears Ansprechperson if it runs on
            // assignment. With no selection, both become null.
            view.AlleFilterLöschen(admin);
            view.Organisation = SelektierteAnsprechperson?.Organisation;
            view.Ansprechperson = SelektierteAnsprechperson;
            view.WriteToDatabase();
            return null;
        }

        /// <summary>
        /// A null list gives null; otherwise the result is the count as formatted by
        /// ToDisplayStringDe.
        /// </summary>
        public override string GetAnzeige()
        {
            var liste = Ansprechpersonen;
            if (liste == null)
            {
                return null;
            }

            return liste.Count.ToDisplayStringDe();
        }

        /// <summary>
        /// The inner select collects distinct ids over joins that include phone numbers, so a
        /// person with several numbers appears once and can match through any of them. The outer
        /// query joins the organisation again only to sort by its Anzeige, then by first name, last
        /// name and e-mail. Left joins keep people who have no organisation or no phone number.
        /// </summary>
        public override IList<Ansprechperson> GetAnsprechpersonen()
        {
            return Object.ObjectsUsingSql<Ansprechperson>($"select x.* from {Entities.Ansprechperson} x " +
                $"left outer join {Entities.Organisation} o " +
                $"on o.Id=x.{Attributes.Ansprechperson.Organisation} " +
                $"where x.Id in (select distinct x.Id from " +
                $"{Entities.Ansprechperson} x left outer join {Entities.Organisation} o on o.Id=x.{Attributes.Ansprechperson.Organisation} " +
                $"left outer join {Entities.Telefonnummer} tn on tn.{Attributes.Telefonnummer.Ansprechperson}=x.Id " +
                $"where 1=1 " +
                $"{organisationBedingung()} " +
                $"{suchbegriffBedingung()})" +
                $"order by o.{Attributes.Organisation.Anzeige}, " +
                $"x.{Attributes.Ansprechperson.Vorname}, " +
                $"x.{Attributes.Ansprechperson.Nachname}, " +
                $"x.{Attributes.Ansprechperson.EMailAdresse}");
        }

        private string organisationBedingung()
        {
            return Organisation != null ? $"and x.{Attributes.Ansprechperson.Organisation}={Organisation?.Id}" : null;
        }

        /// <summary>
        /// Each space-separated word adds its own and-group, so every word must match some column,
        /// though not necessarily the same one. For example, "ab cd" yields one group for "ab" and
        /// one for "cd". Input made only of spaces yields null.
        /// </summary>
        private string suchbegriffBedingung()
        {
            if (string.IsNullOrEmpty(Suchbegriff))
            {
                return null;
            }

            var token = Suchbegriff.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (token.Length == 0)
            {
                return null;
            }

            var result = new StringBuilder();
            foreach (var item in token)
            {
                if (result.Length > 0)
                {
                    result.Append(" ");
                }

                result.Append(suchbegriffBedingung(item));
            }

            return result.ToString();
        }

        /// <summary>
        /// One word is matched as a substring against organisation Kurzform and Name, the person's
        /// Titel, Vorname, Nachname, Bezeichnung, Funktion and e-mail, and the phone number.
        /// </summary>
        private string suchbegriffBedingung(string token)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return null;
            }

            var t = token.Replace(" ", "% ").ToSqlString();
            return "and (" +
                $"o.{Attributes.Organisation.Kurzform} like '%{t}%' " +
                $"or o.{Attributes.Organisation.Name} like '%{t}%' " +
                $"or x.{Attributes.Ansprechperson.Titel} like '%{t}%' " +
                $"or x.{Attributes.Ansprechperson.Vorname} like '%{t}%' " +
                $"or x.{Attributes.Ansprechperson.Nachname} like '%{t}%' " +
                $"or x.{Attributes.Ansprechperson.Bezeichnung} like '%{t}%' " +
                $"or x.{Attributes.Ansprechperson.Funktion} like '%{t}%' " +
                $"or x.{Attributes.Ansprechperson.EMailAdresse} like '%{t}%' " +
                $"or tn.{Attributes.Telefonnummer.Nummer} like '%{t}%'" +
                ")";
        }
    }
}
