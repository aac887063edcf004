/*
 * Lists organisations for an admin view, filtered by Suchbegriff on Name or Kurzform and sorted by
 * Kurzform, then Name. It also shows the count and opens a VerwaltungVonKommunikationen view for
 * the selected organisation.
 */
using System;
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
    public class VerwaltungVonOrganisationen : VerwaltungVonOrganisationenBase, IVerwaltungVonOrganisationen
    {
        public override string AlleFilterLöschen(IObjectAdministration admin)
        {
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
            // AlleFilterLöschen runs before the assignment because it resets Organisation. If no
            // view comes back, the action ends without showing anything.
            view.AlleFilterLöschen(admin);
            view.Organisation = SelektierteOrganisation;
            view.WriteToDatabase();
            return null;
        }

        /// <summary>
        /// A null list gives null; otherwise the result is the count formatted by
        /// ToDisplayStringDe.
        /// </summary>
        public override string GetAnzeige()
        {
            var liste = Organisationen;
            if (liste == null)
            {
                return null;
            }

            return liste.Count.ToDisplayStringDe();
        }

        /// <summary>
        /// The search fragment is either null or ends with a space, which keeps it apart from the
        /// following order by.
        /// </summary>
        public override IList<Organisation> GetOrganisationen()
        {
            return Object.ObjectsUsingSql<Organisation>($"select x.* from {Entities.Organisation} x " +
                $"where 1=1 " +
                $"{suchbegriffBedingung()}" +
                $"order by x.{Attributes.Organisation.Kurzform}, x.[{Attributes.Organisation.Name}]");
        }

        /// <summary>
        /// One term is matched as a substring of either Name or Kurzform. An empty term gives null,
        /// so no filter is added.
        /// </summary>
        private string suchbegriffBedingung()
        {
            var t = Suchbegriff.ToSqlString();
            return !string.IsNullOrEmpty(Suchbegriff) ? $"and (" +
                $"x.[{Attributes.Organisation.Name}] like '%{t}%' " +
                $"or x.{Attributes.Organisation.Kurzform} like '%{t}%'" +
                $") " : null;
        }
    }
}
