/*
 * Backs a communications search view. Each filter property becomes an SQL fragment from one of the
 * private Bedingung methods, and GetKommunikationen joins these into one query that returns the
 * newest matches, capped at top rows unless AlleTrefferAnzeigen is true. Every fragment is null or
 * starts with "and", to follow the "where 1=1" seed, and the organisation and contact fragments
 * use join aliases declared in that query. Bulk actions on the loaded list run through admin.Await
 * with BackgroundWorker progress. Other views open this one by calling AlleFilterLöschen and then
 * setting Organisation or Ansprechperson.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Names;
using de.ixvivia.Share.Objects.Objects;
using FormViews = de.ixvivia.Share.Objects.Names.FormViews;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
    public class VerwaltungVonKommunikationen : VerwaltungVonKommunikationenBase, IVerwaltungVonKommunikationen
    {
        /// <summary>
        /// The row cap is used both in the select and in GetAnzeige. While AlleTrefferAnzeigen is
        /// not true, at most 50 of the newest communications are loaded.
        /// </summary>
        private const int top = 50;

        /// <summary>
        /// The communication comes from the current selection in the Kommunikationen list, not from
        /// targetObject. Nothing opens when no row is selected.
        /// </summary>
        public override string KommunikationÖffnen(IObjectAdministration admin, Kommunikation targetObject)
        {
            var kommunikation = admin.SelectedRow(nameof(Kommunikationen)) as Kommunikation;
            if (kommunikation == null)
            {
                return null;
            }

            // A Kommunikationsverlauf is prepared with the original subject and written before it
            // is shown. The communication then opens in the editable form when NachrichtenId is
            // null and in the read-only form otherwise, with the current list passed along.
            var verlauf = OwnObject<Kommunikationsverlauf>();
            verlauf.Betreff = kommunikation.UrsprünglicherBetreff;
            verlauf.WriteToDatabase();
            admin.ShowObject(verlauf, FormViews.Kommunikationsverlauf.Kommunikationsverlauf_);
            admin.ShowObject(kommunikation, kommunikation.NachrichtenId == null ? FormViews.Kommunikation.Kommunikation_ : FormViews.Kommunikation.KommunikationKommunikationReadOnly, admin.GetObjectList(nameof(Kommunikationen)));
            return null;
        }

        /// <summary>
        /// Restores the defaults the query reads. All three directions are shown, hidden rows are
        /// excluded because AuchAusgeblendeteAnzeigen is null, and the top cap applies because
        /// AlleTrefferAnzeigen is null.
        /// </summary>
        public override string AlleFilterLöschen(IObjectAdministration admin)
        {
            Postfach = null;
            Organisation = null;
            Ansprechperson = null;
            Suchbegriff = null;
            DatumVon = null;
            DatumBis = null;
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

        /// <summary>
        /// Deletion needs LöschungBestätigt to be exactly true (null fails) and a non-blank search
        /// term. The count is read before the work goes to admin.Await, so the message states the
        /// list size at that point.
        /// </summary>
        public override string EMailsAufräumen(IObjectAdministration admin, ParameterFürKommunkationenAufräumen parameter)
        {
            if (parameter.LöschungBestätigt != true)
            {
                return "Löschung wurde nicht bestätigt!";
            }

            // A blank term selects nothing (the list is null) rather than every communication.
            if (parameter.ZuLöschendeKommunikationen == null)
            {
                return "Kein Suchbegriff angegeben!";
            }

            var anzahl = parameter.ZuLöschendeKommunikationen.Count;
            admin.Await(emailsAufräumen, parameter);
            return $"Es wurden {anzahl} Kommunikationen gelöscht";
        }

        public override string AlleKommunikationenAktualisieren(IObjectAdministration admin)
        {
            admin.Await(alleKommunikationenAktualisieren);
            return null;
        }

        /// <summary>
        /// Any parameter that is not a ParameterFürKommunkationenAufräumen ends the work silently.
        /// Progress uses a post-increment from 0, so with four communications PercentageFrom
        /// receives steps 0, 1, 2 and 3 of 4, each before that row is deleted.
        /// </summary>
        private void emailsAufräumen(BackgroundWorker worker, object parameter)
        {
            if (!(parameter is ParameterFürKommunkationenAufräumen p))
            {
                return;
            }

            var numberOfSteps = 0;
            var currentStep = 0;

            if (p != null)
            {
                numberOfSteps = p.ZuLöschendeKommunikationen.Count;
            }

            foreach (var kommunikation in p.ZuLöschendeKommunikationen)
            {
                worker?.ReportProgress(currentStep++.PercentageFrom(numberOfSteps), $"{kommunikation.Id} - {kommunikation.Betreff}");
                kommunikation.DeleteInDatabase();
            }
        }

        /// <summary>
        /// A new organisation makes the chosen Ansprechperson stale, because
        /// GetMöglicheAnsprechpersonen offers only people of the current organisation.
        /// </summary>
        public void OrganisationChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue)
        {
            Ansprechperson = null;
        }

        /// <summary>
        /// The joins over the three partner roles can repeat a communication once per matching
        /// partner. The inner query therefore reduces to distinct ids, and the outer query selects
        /// each row once, newest Zeitpunkt first, with the optional top counting distinct
        /// communications. For example, Postfach 7 adds "and x.EMailPostfach=7".
        /// </summary>
        public override IList<Kommunikation> GetKommunikationen()
        {
            return Object.ObjectsUsingSql<Kommunikation>($"select {alleAnzeigen()}\r\n" +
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
                $"            left outer join Kommunikationspartner partner on partner.Gesprächspartner=x.Id \r\n" +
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
                $"    x1.Zeitpunkt desc").Distinct().ToList();
        }

        /// <summary>
        /// Passes the row cap and the show-all flag to ToDisplayStringDe, so the text can reflect a
        /// capped list. A null list gives null.
        /// </summary>
        public override string GetAnzeige()
        {
            var liste = Kommunikationen;
            if (liste == null)
            {
                return null;
            }

            return liste.Count.ToDisplayStringDe(top, AlleTrefferAnzeigen ?? false);
        }

        /// <summary>
        /// With no Organisation, only people without an organisation are offered, not every person.
        /// Results sort by Anzeige.
        /// </summary>
        public override IList<Ansprechperson> GetMöglicheAnsprechpersonen()
        {
            var organisationId = Organisation == null ? "x.Organisation is null" : $"x.Organisation={Organisation?.Id}";
            return Object.ObjectsUsingSql<Ansprechperson>($"select x.* from {AnsprechpersonBase.TableName} x " +
                $"where {organisationId} " +
                $"order by x.Anzeige");
        }

        /// <summary>
        /// Calls Touch on each stored view of this type, and returns at once when there are none.
        /// </summary>
        public static void AlleAktualisieren()
        {
            var views = AllObjects();
            if (views == null || !views.Any())
            {
                return;
            }

            foreach (var view in views)
            {
                view.Touch();
            }
        }

        /// <summary>
        /// Recomputes and writes each loaded communication. The worker is used without a null
        /// check, so Await must supply one. Only rows currently in Kommunikationen are affected,
        /// which is at most top rows unless AlleTrefferAnzeigen is true.
        /// </summary>
        private void alleKommunikationenAktualisieren(BackgroundWorker worker)
        {
            if (Kommunikationen == null || !Kommunikationen.Any())
            {
                return;
            }

            var numberOfSteps = Kommunikationen.Count;
            var currentStep = 1;
            foreach (var kommunikation in Kommunikationen)
            {
                worker.ReportProgress(currentStep.PercentageFrom(numberOfSteps), kommunikation.Betreff);
                kommunikation.Aktualisieren();
                kommunikation.WriteToDatabase();
                currentStep++;
            }
        }

        private static void emailsAbrufen(BackgroundWorker worker)
        {
            VerwaltungVonEMailPostfächer.EmailsAbrufen(worker);
        }

        private void gesamteTrefferlisteAusblenden(BackgroundWorker worker)
        {
            gesamteTrefferlisteAusblenden(worker, true);
        }

        private void gesamteTrefferlisteEinblenden(BackgroundWorker worker)
        {
            gesamteTrefferlisteAusblenden(worker, false);
        }

        /// <summary>
        /// Shared by the hide and show actions. It sets Ausgeblendet on each loaded row and writes
        /// it, then refreshes dynamic values. After hiding, those rows drop out of the list unless
        /// AuchAusgeblendeteAnzeigen is true.
        /// </summary>
        private void gesamteTrefferlisteAusblenden(BackgroundWorker worker, bool value)
        {
            if (Kommunikationen == null || !Kommunikationen.Any())
            {
                return;
            }

            var numberOfSteps = Kommunikationen.Count;
            var currentStep = 1;
            foreach (var kommunikation in Kommunikationen)
            {
                worker.ReportProgress(currentStep.PercentageFrom(numberOfSteps), kommunikation);
                kommunikation.Ausgeblendet = value;
                kommunikation.WriteToDatabase();
                currentStep++;
            }

            RefreshDynamicValues();
        }

        /// <summary>
        /// Yields "top 50 " directly after select, or null when every hit is requested.
        /// </summary>
        private string alleAnzeigen()
        {
            return !(AlleTrefferAnzeigen ?? false) ? $"top {top} " : null;
        }

        /// <summary>
        /// The query looks for rows with no direction only when all three flags are explicitly
        /// false. Otherwise 1=2 seeds a false or-chain so each enabled direction can be appended;
        /// with only AusgängeAnzeigen true, the result is "and (1=2 or x.Richtung='Ausgang') ".
        /// </summary>
        private string richtungBedingung()
        {
            if ((!AusgängeAnzeigen ?? false) && (!EingängeAnzeigen ?? false) && (!InterneAnzeigen ?? false))
            {
                return "and (x.Richtung is null or x.Richtung='')";
            }

            var result = new StringBuilder();
            result.Append("and (1=2");
            if (AusgängeAnzeigen ?? false)
            {
                result.Append(" or x.Richtung='Ausgang'");
            }

            if (EingängeAnzeigen ?? false)
            {
                result.Append(" or x.Richtung='Eingang'");
            }

            if (InterneAnzeigen ?? false)
            {
                result.Append(" or x.Richtung='Intern'");
            }

            result.Append(") ");
            return result.ToString();
        }

        /// <summary>
        /// A null Ausgeblendet counts as visible; hidden rows are excluded unless
        /// AuchAusgeblendeteAnzeigen is true.
        /// </summary>
        private string ausgeblendetBedingung()
        {
            return !(AuchAusgeblendeteAnzeigen ?? false) ? "and (x.Ausgeblendet is null or x.Ausgeblendet=0) " : null;
        }

        private string datumVonBedingung()
        {
            return DatumVon.HasValue ? $"and x.Zeitpunkt>='{DatumVon:yyyy-MM-dd}T00:00:00' " : null;
        }

        /// <summary>
        /// The upper bound is exclusive and moved one day ahead, so every time on the DatumBis day
        /// itself is included. DatumVon, in turn, starts at midnight of its day.
        /// </summary>
        private string datumBisBedingung()
        {
            return DatumBis.HasValue ? $"and x.Zeitpunkt<'{DatumBis.Value.AddDays(1):yyyy-MM-dd}T00:00:00' " : null;
        }

        /// <summary>
        /// Matches when the creator, any partner or any observer belongs to the organisation,
        /// through the Ansprechperson aliases joined in GetKommunikationen.
        /// </summary>
        private string organisationBedingung()
        {
            if (Organisation == null)
            {
                return null;
            }

            var id = Organisation?.Id;
            return $"and (" +
                $"erstellerAp.Organisation={id} " +
                $"or partnerAp.Organisation={id} " +
                $"or beobachterAp.Organisation={id}" +
                $") ";
        }

        private string postfachBedingung()
        {
            return Postfach != null ? $"and x.EMailPostfach={Postfach.Id} " : null;
        }

        private string ansprechpersonBedingung()
        {
            if (Ansprechperson == null)
            {
                return null;
            }

            var id = Ansprechperson?.Id;
            return $"and (" +
                $"ersteller.Ansprechperson={id} " +
                $"or partner.Ansprechperson={id} " +
                $"or beobachter.Ansprechperson={id}" +
                $") ";
        }

        /// <summary>
        /// The whole term is matched as a substring of Betreff, while Textinhalt and Inhalt go
        /// through buildContainsString word by word.
        /// </summary>
        private string suchbegriffBedingung()
        {
            if (string.IsNullOrEmpty(Suchbegriff))
            {
                return null;
            }

            var t = Suchbegriff.ToSqlString();
            return $"and (x.Betreff like '%{t}%' or {buildContainsString("x.Textinhalt", t)} or {buildContainsString("x.Inhalt", t)}) ";
        }

        /// <summary>
        /// Builds a full-text CONTAINS predicate in which each space-separated word becomes a
        /// prefix term and every term must occur. Double quotes are stripped from each word. For
        /// example, "ab cd" on x.Inhalt gives contains(x.Inhalt, '"ab*" and "cd*"'). An empty
        /// string gives "1=1".
        /// </summary>
        private static string buildContainsString(string columnName, string searchString)
        {
            if (string.IsNullOrEmpty(searchString))
            {
                return "1=1";
            }

            var wordList = searchString.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var stringBuilder = new StringBuilder();
            foreach (var word in wordList)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(" and ");
                }

                var w = word.Replace("\"", "");
                stringBuilder.Append($"\"{w}*\"");
            }

            return $"contains({columnName}, '{stringBuilder}')";
        }
    }
}
