/*
 * Maintains the derived fields of a customer. A new customer gets a fresh organisation, and the
 * display text is rebuilt whenever the debtor number or the name changes. The name stays editable
 * only while no debtor is set. UpdateNamensraum derives the namespace from the organisation's
 * domain by reversing its dot-separated parts.
 */
using System;
using System.Linq;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.DatabaseManager.Core;
using Entity = de.ixvivia.Charis.Objects.Objects.Entity;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using JsonSerializerOptions = System.Text.Json.JsonSerializerOptions;
using JsonSerializer = System.Text.Json.JsonSerializer;
using static de.ixvivia.SolutionManager.Objects.Names.DatabaseTables;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    [Serializable]
    public class Kunde : KundeBase, IKunde
    {
        #region Business

        /// <summary>
        /// The namespace is the organisation domain in reversed order, for example "ixvivia.de"
        /// gives "de.ixvivia"; it is null when there is no domain.
        /// </summary>
        public void UpdateNamensraum()
        {
            Namensraum = reverse(Organisation?.Domäne);
        }

        #endregion

        #region Lifecycle

        public override void InitializeNewObject()
        {
            base.InitializeNewObject();

            // Each new customer starts with its own new organisation object.
            Organisation = NewObject<Organisation>();
        }

        public void DebitorChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        public void NameChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        #endregion

        #region Helpers

        private void updateAnzeige()
        {
            // Example: name "Muster" with debtor "1000" gives "Muster (1000)". A blank debtor
            // gives the name alone, or "" when the name is null.
            Anzeige = !string.IsNullOrWhiteSpace(this.Debitor) ? this.Name + " (" + this.Debitor + ")" : this.Name ?? "";
        }

        public override bool? GetNameBearbeitbar()
        {
            // Only null unlocks the name. An empty debtor string still locks it, unlike
            // updateAnzeige, which treats a blank debtor as absent.
            return this.Debitor == null;
        }

        private static string reverse(string domäne)
        {
            if (string.IsNullOrWhiteSpace(domäne))
                return null;

            // Teile den String an den Punkten auf
            string[] parts = domäne.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            // Baue den invertierten String wieder zusammen
            var sb = new System.Text.StringBuilder();
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (sb.Length > 0)
                    sb.Append(".");
                sb.Append(parts[i]);
            }

            return sb.ToString();
        }

        #endregion
    }
}
