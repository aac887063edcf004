/*
 * Keeps an address's derived texts in step with its parts. A street change first splits a trailing
 * house number off into Hausnummer. The combined street-and-number line and the one-line and
 * multi-line texts are then rebuilt. House number, zip, city and country changes rebuild the texts
 * they appear in. A zip change stores the trimmed zip and copies the city from the newest other
 * stored address with that zip.
 */
using System;
using System.Text.RegularExpressions;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Share.Objects.Names;
using System.Linq;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Attributes = de.ixvivia.Share.Objects.Names.Attributes;

namespace de.ixvivia.Share.Objects.Objects
{
	public class Anschrift : AnschriftBase, IAnschrift
	{
		public override void InitializeNewObject()
		{
			base.InitializeNewObject();
			// If there is no KonfigurationShare or its Standardland is null, the first Land found
			// is used; this can still be null when no Land exists.
			this.Land = FirstObject<KonfigurationShare>()?.Standardland ?? FirstObject<Land>();
		}

		public void StraßeChanged(string previousValue, string newValue)
		{
			// The split must run first so the combined line and both texts are built from the
			// street without its number.
			this.assignNumberFromStreet();
			this.updateStraßeUndHausnummer();
			this.updateEinzeiligenText();
			this.updateMehrzeiligenText();
		}

		public void HausnummerChanged(string previousValue, string newValue)
		{
			this.updateStraßeUndHausnummer();
			this.updateEinzeiligenText();
			this.updateMehrzeiligenText();
		}
		
		public void StraßeUndHausnummerChanged(string previousValue, string newValue)
		{
			// The linked Kunde is told to update its own copy; without a Kunde nothing happens.
			this.Kunde?.UpdateStraßeUndHausnummer();
		}

		public void PostleitzahlChanged(string previousValue, string newValue)
		{
			var str_zipCode = newValue?.Trim();
			// The trimmed value is written back through the wrapper rather than the property, so "
			// 10115 " is stored as "10115".
			this.v_Postleitzahl.AssignValueQuietly(str_zipCode);
			this.assignCityByZipCode(str_zipCode);
			this.updateEinzeiligenText();
			this.updateMehrzeiligenText();
		}

		public void OrtChanged(string previousValue, string newValue)
		{
			this.updateEinzeiligenText();
			this.updateMehrzeiligenText();
			this.Kunde?.UpdateOrt();
		}
		
		public void LandChanged(Object previousValue, Object newValue)
		{
			this.updateEinzeiligenText();
			this.updateMehrzeiligenText();
		}
		
		private void assignCityByZipCode(string zipCode)
		{
			// Null or blank zips leave Ort untouched. Otherwise the newest other Anschrift
			// (highest Id, this one excluded) with the same zip and a non-null city supplies Ort.
			// When none exists, Ort is left unchanged.
			if (string.IsNullOrWhiteSpace(zipCode))
				return;

			var str_zipCode = zipCode.ToSqlString();
			var str_sql = $"select top 1 a.* from {Entities.Anschrift} a " +
				$"where a.Id != {this.Id} " +
				$"and a.{Attributes.Anschrift.Postleitzahl} = '{str_zipCode}' " +
				$"and a.{Attributes.Anschrift.Ort} is not null " +
				$"order by a.Id desc";

			var obj_referenceAnschrift = ObjectUsingSql<Anschrift>(str_sql);

			if (obj_referenceAnschrift == null)
				return;

			this.Ort = obj_referenceAnschrift.Ort;
		}

		private void assignNumberFromStreet()
		{
			if (string.IsNullOrWhiteSpace(this.Straße))
				return;

			// The pattern needs whitespace before the digits, so "Hauptstraße 12 a" matches " 12
			// a". Hausnummer becomes "12 a" and Straße becomes "Hauptstraße". A street with no
			// whitespace followed by a digit stays unchanged.
			var match_match = Regex.Match(this.Straße, @"\s\d+\s?\D?\s?\d*");

			if (!match_match.Success)
				return;

			this.Hausnummer = match_match.Value.Trim();

			this.v_Straße.AssignValueQuietly(this.Straße.Substring(0, match_match.Index).Trim());

			WriteToDatabase(true);
		}

		private void updateStraßeUndHausnummer()
		{
			this.StraßeUndHausnummer = string.IsNullOrWhiteSpace(this.Hausnummer) ? this.Straße : this.Straße + " " + this.Hausnummer;
		}

		private void updateEinzeiligenText()
		{
			var obj_configuration = FirstObject<KonfigurationShare>();

			// Inländische Anschrift
			if (Equals(this.Land, obj_configuration?.Standardland))
			{
				// Example: "Hauptstraße", "12", "10115", "Berlin" gives "Hauptstraße 12, 10115
				// Berlin"; a foreign address appends ", " and the country name.
				this.EinzeiligerText = this.Straße + " " + this.Hausnummer + ", " +
					this.Postleitzahl + " " + this.Ort;
			}
			// Ausländische Anschrift
			else
			{
				this.EinzeiligerText = this.Straße + " " + this.Hausnummer + ", " +
					this.Postleitzahl + " " + this.Ort + ", " + this.Land?.Name;
			}
		}

		private void updateMehrzeiligenText()
		{
			var obj_configuration = FirstObject<KonfigurationShare>();

			// Inländische Anschrift
			if (Equals(this.Land, obj_configuration?.Standardland))
			{
				// Same layout as the one-line text, with line breaks in place of the commas.
				this.MehrzeiligerText = this.Straße + " " + this.Hausnummer + Environment.NewLine +
					this.Postleitzahl + " " + this.Ort;
			}
			// Ausländische Anschrift
			else
			{
				this.MehrzeiligerText = this.Straße + " " + this.Hausnummer + Environment.NewLine +
					this.Postleitzahl + " " + this.Ort + Environment.NewLine + this.Land?.Name;
			}
		}
	}
}
