/*
 * Maps one row of the table "Ansprechperson" to an object and keeps that object, its three kinds
 * of child records and its XML form in step. Each column lives in a value wrapper created in the
 * constructor. Those wrappers drive change detection, reinitialisation, loading from persisted
 * values and the parameters of the UPDATE command. The address, e-mail and phone children are
 * queried lazily by this object's Id and cached until RefreshDynamicValues clears them.
 * DeepCopyFrom, UpdateFromXml and DeleteCompositions write or delete those children in the
 * database themselves, and the static members pass the concrete type Ansprechperson to the generic
 * lookups and SELECT builders of the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Progress.Objects.Objects;

namespace de.ixvivia.Progress.Objects.Objects {
	/// <summary>
	/// The class is abstract: the concrete subtype must supply the two phone display texts. Code
	/// that sets a child's back-reference uses "this as Ansprechperson", so on any other subtype
	/// that reference is set to null.
	/// </summary>
	[Serializable]
    public abstract class AnsprechpersonBase : de.ixvivia.Charis.Objects.Abstract.Object {

        public override string DbTableName => "Ansprechperson";

		/// <summary>
		/// Anzeige is the display text used in progress messages, the keys of KeyIdMap and the
		/// duration log of DeepLoad; when it is null the base text is used.
		/// </summary>
		public override string ToString() {
            return Anzeige == null ? base.ToString() : Anzeige.ToString();
		}

		/// <summary>
		/// All fifteen row commands below only forward to the administration object, using the
		/// collection's property name as the key, and return null in every case.
		/// </summary>
		public virtual string EMailAdresseAusEMailAdressenÖffnen(IObjectAdministration admin) {
			admin.ActivateSelectedRow(nameof(EMailAdressen));
			return null;
		}

		public virtual string EMailAdresseInEMailAdressenAnlegen(IObjectAdministration admin) {
			admin.AddRow(nameof(EMailAdressen), true);
			return null;
		}

		public virtual string EMailAdresseAusEMailAdressenLöschen(IObjectAdministration admin) {
			admin.DeleteSelectedRow(nameof(EMailAdressen));
			return null;
		}

		public virtual string EMailAdresseAusEMailAdressenNachOben(IObjectAdministration admin) {
			admin.MoveUpSelectedRow(nameof(EMailAdressen));
			return null;
		}

		public virtual string EMailAdresseAusEMailAdressenNachUnten(IObjectAdministration admin) {
			admin.MoveDownSelectedRow(nameof(EMailAdressen));
			return null;
		}

		public virtual string TelefonnummerAusTelefonnummernÖffnen(IObjectAdministration admin) {
			admin.ActivateSelectedRow(nameof(Telefonnummern));
			return null;
		}

		public virtual string TelefonnummerInTelefonnummernAnlegen(IObjectAdministration admin) {
			admin.AddRow(nameof(Telefonnummern), true);
			return null;
		}

		public virtual string TelefonnummerAusTelefonnummernLöschen(IObjectAdministration admin) {
			admin.DeleteSelectedRow(nameof(Telefonnummern));
			return null;
		}

		public virtual string TelefonnummerAusTelefonnummernNachOben(IObjectAdministration admin) {
			admin.MoveUpSelectedRow(nameof(Telefonnummern));
			return null;
		}

		public virtual string TelefonnummerAusTelefonnummernNachUnten(IObjectAdministration admin) {
			admin.MoveDownSelectedRow(nameof(Telefonnummern));
			return null;
		}

		public virtual string AdresseAusAdressenÖffnen(IObjectAdministration admin) {
			admin.ActivateSelectedRow(nameof(Adressen));
			return null;
		}

		public virtual string AdresseInAdressenAnlegen(IObjectAdministration admin) {
			admin.AddRow(nameof(Adressen), true);
			return null;
		}

		public virtual string AdresseAusAdressenLöschen(IObjectAdministration admin) {
			admin.DeleteSelectedRow(nameof(Adressen));
			return null;
		}

		public virtual string AdresseAusAdressenNachOben(IObjectAdministration admin) {
			admin.MoveUpSelectedRow(nameof(Adressen));
			return null;
		}

		public virtual string AdresseAusAdressenNachUnten(IObjectAdministration admin) {
			admin.MoveDownSelectedRow(nameof(Adressen));
			return null;
		}

		/// <summary>
		/// Counts this object as 1 plus whatever each child reports for itself. Example: two
		/// addresses reporting 1 each, one e-mail reporting 1 and no phone numbers give 1 + 2 + 1 +
		/// 0 = 4. A null list adds 0.
		/// </summary>
		public int GetCompositionObjectsCount() {
			var count = 1;
			count += Adressen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
			count += EMailAdressen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
			count += Telefonnummern?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
			return count;
		}

		/// <summary>
		/// The progress observer is advanced once for this object and is handed to every copied
		/// child, so each child advances it again. With a null source, every scalar becomes null
		/// and the existing children are deleted, but none are copied. The Organisation reference
		/// is not among the values assigned here. StopQuietMode runs in finally, so quiet mode ends
		/// even if a copy or database write throws.
		/// </summary>
		public virtual void DeepCopyFrom(Ansprechperson source, ProgressObserver progressObserver = null) {
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try {
			                    Anzeige = source?.Anzeige;
                    Titel = source?.Titel;
                    Vorname = source?.Vorname;
                    Nachname = source?.Nachname;
                    Bezeichnung = source?.Bezeichnung;
                    Funktion = source?.Funktion;
                    EMailAdresse = source?.EMailAdresse;
                    Bemerkung = source?.Bemerkung;
                    Domäne = source?.Domäne;
                    EMailsBeiEmpfangAusblenden = source?.EMailsBeiEmpfangAusblenden;

                // Existing children are deleted before the source's children are copied in;
                // reversing or dropping the delete would leave the old rows next to the copies.
                DeleteAllAdressen();
                CopyAdressenFrom(source?.Adressen, progressObserver);
                DeleteAllEMailAdressen();
                CopyEMailAdressenFrom(source?.EMailAdressen, progressObserver);
                DeleteAllTelefonnummern();
                CopyTelefonnummernFrom(source?.Telefonnummern, progressObserver);

			}
			finally {
				StopQuietMode();
			}
		}

		/// <summary>
		/// Deletes each cached or freshly queried address in the database; the cached list field
		/// itself is not reset here. The two methods below do the same for e-mail addresses and
		/// phone numbers.
		/// </summary>
		public void DeleteAllAdressen() {
			if (Adressen == null) return;
			foreach (var x in Adressen) {
				x.DeleteInDatabase();
			}
		}

		public void DeleteAllEMailAdressen() {
			if (EMailAdressen == null) return;
			foreach (var x in EMailAdressen) {
				x.DeleteInDatabase();
			}
		}

		public void DeleteAllTelefonnummern() {
			if (Telefonnummern == null) return;
			foreach (var x in Telefonnummern) {
				x.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Each source child becomes a new composition tied to the "Ansprechperson" column. The
		/// back-reference is set after DeepCopyFrom, so it points to this object whatever the copy
		/// brought along, and only then is the child written. The two methods below repeat this for
		/// e-mail addresses and phone numbers.
		/// </summary>
		public void CopyAdressenFrom(IList<Adresse> sourceComps, ProgressObserver progressObserver = null) {
			if (sourceComps == null) return;
			foreach (var xs in sourceComps) {
                var comp = NewComposition<Adresse>("Ansprechperson");
				comp.DeepCopyFrom(xs, progressObserver);
				comp.Ansprechperson = this as Ansprechperson;
				comp.WriteToDatabase(useComposition:true);
			}
		}

		public void CopyEMailAdressenFrom(IList<EMailAdresse> sourceComps, ProgressObserver progressObserver = null) {
			if (sourceComps == null) return;
			foreach (var xs in sourceComps) {
                var comp = NewComposition<EMailAdresse>("Ansprechperson");
				comp.DeepCopyFrom(xs, progressObserver);
				comp.Ansprechperson = this as Ansprechperson;
				comp.WriteToDatabase(useComposition:true);
			}
		}

		public void CopyTelefonnummernFrom(IList<Telefonnummer> sourceComps, ProgressObserver progressObserver = null) {
			if (sourceComps == null) return;
			foreach (var xs in sourceComps) {
                var comp = NewComposition<Telefonnummer>("Ansprechperson");
				comp.DeepCopyFrom(xs, progressObserver);
				comp.Ansprechperson = this as Ansprechperson;
				comp.WriteToDatabase(useComposition:true);
			}
		}

		/// <summary>
		/// The empty if statements only evaluate each property getter and act on nothing. The three
		/// lists are then fetched through their lazy getters and every child is deep loaded in
		/// turn. The finally block ends quiet mode and logs the elapsed time, labelled with
		/// ToString, even when loading throws.
		/// </summary>
		public override void DeepLoad() {
			var startTime = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try {
                if (!Id.HasValue) {}
                if (!Loid.HasValue) {}
                if (!CreatedOn.HasValue) {}
                if (!UpdatedOn.HasValue) {}
                if (!SortKey.HasValue) {}
                if (Organisation == null) {}
                if (Anzeige == null) {}
                if (Titel == null) {}
                if (Vorname == null) {}
                if (Nachname == null) {}
                if (Bezeichnung == null) {}
                if (Funktion == null) {}
                if (EMailAdresse == null) {}
                if (Bemerkung == null) {}
                if (Domäne == null) {}
                if (EMailsBeiEmpfangAusblenden == null) {}
				foreach (var x in Adressen) {
					x.DeepLoad();
				}
				foreach (var x in EMailAdressen) {
					x.DeepLoad();
				}
				foreach (var x in Telefonnummern) {
					x.DeepLoad();
				}
			}
			finally {
				StopQuietMode();
				Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), startTime, ToString());
			}
		}

		/// <summary>
		/// Each wrapper gets this object and its column name. That name must match the entry in
		/// ColumnNames and the keys used in UpdateObjectFromPersistentValues and
		/// AddUpdateAssignments, so a new column has to be added in all those places.
		/// </summary>
		protected AnsprechpersonBase() {
            v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
            v_Anzeige = new StringValue(this, "Anzeige");
            v_Titel = new StringValue(this, "Titel");
            v_Vorname = new StringValue(this, "Vorname");
            v_Nachname = new StringValue(this, "Nachname");
            v_Bezeichnung = new StringValue(this, "Bezeichnung");
            v_Funktion = new StringValue(this, "Funktion");
            v_EMailAdresse = new EmailAddressValue(this, "EMailAdresse");
            v_Bemerkung = new StringValue(this, "Bemerkung");
            v_Domäne = new StringValue(this, "Domäne");
            v_EMailsBeiEmpfangAusblenden = new BooleanValue(this, "EMailsBeiEmpfangAusblenden");
		}

	    /// <summary>
	    /// Unlike the other setters, this one writes the wrapper only when the new reference
	    /// differs by Equals. Every setter locks on the instance, so concurrent sets on one object
	    /// are serialised.
	    /// </summary>
	    public Organisation Organisation { get { return v_Organisation._Value; } set { lock(this) { if (!Equals(v_Organisation._Value, value)) v_Organisation._Value = value; } } }

        /// <summary>
        /// The wrapper is public; AddUpdateCommandParameters reads its Id rather than the
        /// referenced object.
        /// </summary>
        public ReferenceByIdValue<Organisation> v_Organisation { get; }

        public string Anzeige { get { return v_Anzeige._Value; } set { lock(this) { v_Anzeige._Value = value; } } }

        public StringValue v_Anzeige { get; }

        public string Titel { get { return v_Titel._Value; } set { lock(this) { v_Titel._Value = value; } } }

        public StringValue v_Titel { get; }

        public string Vorname { get { return v_Vorname._Value; } set { lock(this) { v_Vorname._Value = value; } } }

        public StringValue v_Vorname { get; }

        public string Nachname { get { return v_Nachname._Value; } set { lock(this) { v_Nachname._Value = value; } } }

        public StringValue v_Nachname { get; }

        public string Bezeichnung { get { return v_Bezeichnung._Value; } set { lock(this) { v_Bezeichnung._Value = value; } } }

        public StringValue v_Bezeichnung { get; }

        public string Funktion { get { return v_Funktion._Value; } set { lock(this) { v_Funktion._Value = value; } } }

        public StringValue v_Funktion { get; }

        public string EMailAdresse { get { return v_EMailAdresse._Value; } set { lock(this) { v_EMailAdresse._Value = value; } } }

        public EmailAddressValue v_EMailAdresse { get; }

        public string Bemerkung { get { return v_Bemerkung._Value; } set { lock(this) { v_Bemerkung._Value = value; } } }

        public StringValue v_Bemerkung { get; }

        public string Domäne { get { return v_Domäne._Value; } set { lock(this) { v_Domäne._Value = value; } } }

        public StringValue v_Domäne { get; }

        public bool? EMailsBeiEmpfangAusblenden { get { return v_EMailsBeiEmpfangAusblenden._Value; } set { lock(this) { v_EMailsBeiEmpfangAusblenden._Value = value; } } }

        public BooleanValue v_EMailsBeiEmpfangAusblenden { get; }

        /// <summary>
        /// A null field means "not loaded yet". The first access queries by the "Ansprechperson"
        /// column using the Id at that moment, so an object read before it has an Id caches the
        /// result of a query with a null Id until RefreshDynamicValues runs. The same holds for the
        /// other two lists.
        /// </summary>
        IList<Adresse> adressen;

        public IList<Adresse> Adressen { get { return adressen ?? (adressen = ObjectsByValue<Adresse>("Ansprechperson", Id, DbSettings)); } }

        IList<EMailAdresse> eMailAdressen;

        public IList<EMailAdresse> EMailAdressen { get { return eMailAdressen ?? (eMailAdressen = ObjectsByValue<EMailAdresse>("Ansprechperson", Id, DbSettings)); } }

        IList<Telefonnummer> telefonnummern;

        public IList<Telefonnummer> Telefonnummern { get { return telefonnummern ?? (telefonnummern = ObjectsByValue<Telefonnummer>("Ansprechperson", Id, DbSettings)); } }

        /// <summary>
        /// The text is computed once by GetTelefonnummerAnzeige and then cached. If that method
        /// returns null, the null check fails on every access and it is called again each time.
        /// RefreshDynamicValues clears the cache.
        /// </summary>
        protected string telefonnummerAnzeige;

		public string TelefonnummerAnzeige {
			get {
				if (telefonnummerAnzeige != null) return telefonnummerAnzeige;
				telefonnummerAnzeige = GetTelefonnummerAnzeige();
				return telefonnummerAnzeige;
			}
		}

		public abstract string GetTelefonnummerAnzeige();

                /// <summary>
                /// The mobile number text is cached in the same way, with the same recomputation
                /// whenever GetMobiltelefonnummerAnzeige returns null.
                /// </summary>
                protected string mobiltelefonnummerAnzeige;

		public string MobiltelefonnummerAnzeige {
			get {
				if (mobiltelefonnummerAnzeige != null) return mobiltelefonnummerAnzeige;
				mobiltelefonnummerAnzeige = GetMobiltelefonnummerAnzeige();
				return mobiltelefonnummerAnzeige;
			}
		}

		public abstract string GetMobiltelefonnummerAnzeige();

		/// <summary>
		/// Forwards the notification to the referenced Organisation, if one is set.
		/// </summary>
		public override void OnAmended() {
			base.OnAmended();
            Organisation?.OnAmended();
		}

		/// <summary>
		/// Returns true as soon as the base or any wrapper reports a change, checking in
		/// declaration order. The child lists are not consulted here.
		/// </summary>
		public override bool IsAmended() {
			if (base.IsAmended()) return true;
            if (v_Organisation.IsAmended()) return true;
            if (v_Anzeige.IsAmended()) return true;
            if (v_Titel.IsAmended()) return true;
            if (v_Vorname.IsAmended()) return true;
            if (v_Nachname.IsAmended()) return true;
            if (v_Bezeichnung.IsAmended()) return true;
            if (v_Funktion.IsAmended()) return true;
            if (v_EMailAdresse.IsAmended()) return true;
            if (v_Bemerkung.IsAmended()) return true;
            if (v_Domäne.IsAmended()) return true;
            if (v_EMailsBeiEmpfangAusblenden.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Every wrapper declared in the constructor is reinitialised after the base values.
		/// </summary>
		public override void ReinitValues() {
			base.ReinitValues();
            v_Organisation.Reinit();
            v_Anzeige.Reinit();
            v_Titel.Reinit();
            v_Vorname.Reinit();
            v_Nachname.Reinit();
            v_Bezeichnung.Reinit();
            v_Funktion.Reinit();
            v_EMailAdresse.Reinit();
            v_Bemerkung.Reinit();
            v_Domäne.Reinit();
            v_EMailsBeiEmpfangAusblenden.Reinit();
		}

        public override void ResetTransientValues() {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Runs after the base deletion and removes every child row of the three lists. Reading the
		/// lists here may first query them if they were not loaded yet.
		/// </summary>
		protected override void DeleteCompositions() {
			base.DeleteCompositions();
			if (Adressen != null) {
				foreach (var x in Adressen) x.DeleteInDatabase();
			}
			if (EMailAdressen != null) {
				foreach (var x in EMailAdressen) x.DeleteInDatabase();
			}
			if (Telefonnummern != null) {
				foreach (var x in Telefonnummern) x.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Clearing the five caches makes the next access requery the children and recompute the
		/// phone texts; the referenced Organisation is refreshed too.
		/// </summary>
		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			adressen = null;
			eMailAdressen = null;
			telefonnummern = null;
			telefonnummerAnzeige = null;
			mobiltelefonnummerAnzeige = null;
            Organisation?.Refresh();
        }

		/// <summary>
		/// Only keys present in the dictionary are assigned, so a partial dictionary leaves the
		/// other values unchanged. Keys are the column names from ColumnNames.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			if (value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
			if (value.ContainsKey("Titel")) v_Titel.AssignValueQuietly(value["Titel"], "Titel");
			if (value.ContainsKey("Vorname")) v_Vorname.AssignValueQuietly(value["Vorname"], "Vorname");
			if (value.ContainsKey("Nachname")) v_Nachname.AssignValueQuietly(value["Nachname"], "Nachname");
			if (value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
			if (value.ContainsKey("Funktion")) v_Funktion.AssignValueQuietly(value["Funktion"], "Funktion");
			if (value.ContainsKey("EMailAdresse")) v_EMailAdresse.AssignValueQuietly(value["EMailAdresse"], "EMailAdresse");
			if (value.ContainsKey("Bemerkung")) v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
			if (value.ContainsKey("Domäne")) v_Domäne.AssignValueQuietly(value["Domäne"], "Domäne");
			if (value.ContainsKey("EMailsBeiEmpfangAusblenden")) v_EMailsBeiEmpfangAusblenden.AssignValueQuietly(value["EMailsBeiEmpfangAusblenden"], "EMailsBeiEmpfangAusblenden");
		}

		/// <summary>
		/// One assignment per writable column; these names must stay in step with the parameters
		/// added in AddUpdateCommandParameters.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Organisation");
			AddUpdateAssignment(assignments, "Anzeige");
			AddUpdateAssignment(assignments, "Titel");
			AddUpdateAssignment(assignments, "Vorname");
			AddUpdateAssignment(assignments, "Nachname");
			AddUpdateAssignment(assignments, "Bezeichnung");
			AddUpdateAssignment(assignments, "Funktion");
			AddUpdateAssignment(assignments, "EMailAdresse");
			AddUpdateAssignment(assignments, "Bemerkung");
			AddUpdateAssignment(assignments, "Domäne");
			AddUpdateAssignment(assignments, "EMailsBeiEmpfangAusblenden");
		}

		/// <summary>
		/// The Organisation column receives the referenced object's Id from its wrapper; the other
		/// columns receive the property values.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
			AddDbParameter(parameters, "Anzeige", Anzeige);
			AddDbParameter(parameters, "Titel", Titel);
			AddDbParameter(parameters, "Vorname", Vorname);
			AddDbParameter(parameters, "Nachname", Nachname);
			AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
			AddDbParameter(parameters, "Funktion", Funktion);
			AddDbParameter(parameters, "EMailAdresse", EMailAdresse);
			AddDbParameter(parameters, "Bemerkung", Bemerkung);
			AddDbParameter(parameters, "Domäne", Domäne);
			AddDbParameter(parameters, "EMailsBeiEmpfangAusblenden", EMailsBeiEmpfangAusblenden);
		}

		/// <summary>
		/// Child elements are matched by name and any name not listed here is ignored. For
		/// Organisation, an empty or missing Loid attribute clears the reference. Otherwise the
		/// lookup goes by Loid and falls back to matching Anzeige against the element text; a Loid
		/// that is not a GUID makes Guid.Parse throw FormatException. The boolean is null for empty
		/// text, and text that bool.Parse cannot read throws.
		/// </summary>
		public override void UpdateFromXml(XmlNode node) {
			base.UpdateFromXml(node);
            List<de.ixvivia.Charis.Objects.Abstract.Object> childCompsToDelete;
			foreach (XmlNode childNode in node.ChildNodes) {
				var value = childNode.InnerText;
				var loidString = childNode.Attributes?["Loid"]?.Value;
				switch (childNode.Name) {
				case "Organisation":
					Organisation = !string.IsNullOrEmpty(loidString) ? ObjectByValue<Organisation>("Loid", Guid.Parse(loidString)) ?? ObjectByValue<Organisation>("Anzeige", value) : null;
					break;
				case "Anzeige" :
					Anzeige = value;
					break;
				case "Titel" :
					Titel = value;
					break;
				case "Vorname" :
					Vorname = value;
					break;
				case "Nachname" :
					Nachname = value;
					break;
				case "Bezeichnung" :
					Bezeichnung = value;
					break;
				case "Funktion" :
					Funktion = value;
					break;
				case "EMailAdresse" :
					EMailAdresse = value;
					break;
				case "Bemerkung" :
					Bemerkung = value;
					break;
				case "Domäne" :
					Domäne = value;
					break;
				case "EMailsBeiEmpfangAusblenden" :
					EMailsBeiEmpfangAusblenden = !string.IsNullOrEmpty(value) ? bool.Parse(value) : (bool?)null;
					break;
                case "Adressen" :
                    // Every current address starts out as a candidate for deletion. Each item node
                    // is matched by its "Loid" child element, a child element here unlike the
                    // attribute read for Organisation. It is then removed from the candidates,
                    // updated, linked back and written. Candidates left after the loop are
                    // deleted. Example: existing A, B and C with XML listing A and one item
                    // without Loid update A, create one new address and delete B and C.
                    childCompsToDelete = Adressen.Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList();
                    foreach (XmlNode node2 in childNode.ChildNodes) {
	                    var loidString2 = node2.GetChildNodeValue("Loid");
				        // Find the existing child by its Loid, and only then create a new one.
				        // An item node with no Loid or an empty one gets a new child.
				        var child = (string.IsNullOrEmpty(loidString2) ? null : CompositionByValue<Adresse>("Ansprechperson", "Loid", Guid.Parse(loidString2))) ?? NewComposition<Adresse>("Ansprechperson");
				        childCompsToDelete.Remove(child);
                           child.UpdateFromXml(node2);
						   child.Ansprechperson = this as Ansprechperson;
				           child.WriteToDatabase(useComposition:true);
                    }
                    foreach (var x in childCompsToDelete) x.DeleteInDatabase();
					break;
                case "EMailAdressen" :
                    // Synchronises e-mail addresses by Loid exactly as for addresses: matched or
                    // new items are written, unmatched existing ones are deleted.
                    childCompsToDelete = EMailAdressen.Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList();
                    foreach (XmlNode node2 in childNode.ChildNodes) {
	                    var loidString2 = node2.GetChildNodeValue("Loid");
				        var child = (string.IsNullOrEmpty(loidString2) ? null : CompositionByValue<EMailAdresse>("Ansprechperson", "Loid", Guid.Parse(loidString2))) ?? NewComposition<EMailAdresse>("Ansprechperson");
				        childCompsToDelete.Remove(child);
                           child.UpdateFromXml(node2);
						   child.Ansprechperson = this as Ansprechperson;
				           child.WriteToDatabase(useComposition:true);
                    }
                    foreach (var x in childCompsToDelete) x.DeleteInDatabase();
					break;
                case "Telefonnummern" :
                    // Synchronises phone numbers by Loid the same way as the two lists above.
                    childCompsToDelete = Telefonnummern.Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList();
                    foreach (XmlNode node2 in childNode.ChildNodes) {
	                    var loidString2 = node2.GetChildNodeValue("Loid");
				        var child = (string.IsNullOrEmpty(loidString2) ? null : CompositionByValue<Telefonnummer>("Ansprechperson", "Loid", Guid.Parse(loidString2))) ?? NewComposition<Telefonnummer>("Ansprechperson");
				        childCompsToDelete.Remove(child);
                           child.UpdateFromXml(node2);
						   child.Ansprechperson = this as Ansprechperson;
				           child.WriteToDatabase(useComposition:true);
                    }
                    foreach (var x in childCompsToDelete) x.DeleteInDatabase();
					break;
				}
			}
		}

		/// <summary>
		/// Element names match the cases read in UpdateFromXml. The two display texts written at
		/// the end have no case there, so they are ignored on reading. Writing them runs the cached
		/// getters, which may call the subclass's Get methods.
		/// </summary>
		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
			writer.WriteElement("Organisation", Organisation);
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Titel", Titel);
			writer.WriteElement("Vorname", Vorname);
			writer.WriteElement("Nachname", Nachname);
			writer.WriteElement("Bezeichnung", Bezeichnung);
			writer.WriteElement("Funktion", Funktion);
			writer.WriteElement("EMailAdresse", EMailAdresse);
			writer.WriteElement("Bemerkung", Bemerkung);
			writer.WriteElement("Domäne", Domäne);
			writer.WriteElement("EMailsBeiEmpfangAusblenden", EMailsBeiEmpfangAusblenden);
			writer.IncludeElement("Adressen", Adressen?.Select(x => x as de.ixvivia.Charis.Objects.Abstract.Object)?.ToArray());
			writer.IncludeElement("EMailAdressen", EMailAdressen?.Select(x => x as de.ixvivia.Charis.Objects.Abstract.Object)?.ToArray());
			writer.IncludeElement("Telefonnummern", Telefonnummern?.Select(x => x as de.ixvivia.Charis.Objects.Abstract.Object)?.ToArray());
			writer.WriteElement("TelefonnummerAnzeige", TelefonnummerAnzeige);
			writer.WriteElement("MobiltelefonnummerAnzeige", MobiltelefonnummerAnzeige);
		}

        public override string EntityName => "Ansprechperson";

		/// <summary>
		/// Prefixes every entry of ColumnNames with an alias and joins them with
		/// ToCommaSeparatedString, e.g. prefix "a" yields a.Id, a.Loid and so on through all
		/// columns.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) {
			return ColumnNames.Select(name => prefix + "." + name).ToCommaSeparatedString();
		}

		public static Ansprechperson NewObject() {
			return NewObject<Ansprechperson>();
		}

        /// <summary>
        /// With no attribute name, every object is taken; otherwise only those whose column holds
        /// the target's Id, which is null when the target is not an Object. Objects without an Id
        /// are skipped. Each key is the display text plus the technical Id, so persons sharing a
        /// display text still get separate keys.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
			var targetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			var objects = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId);
			return objects.Where(x => x.Id.HasValue).ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()) , x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		/// These finders pass the concrete type Ansprechperson to the generic base lookups;
		/// ObjectsByValue has one overload per value type so the matching base overload is chosen.
		/// </summary>
		public static IList<Ansprechperson> AllObjects(DatabaseSettings settings = null) {
			return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<Ansprechperson>(settings);
		}

		public static Ansprechperson ObjectById(int? id, DatabaseSettings settings = null) {
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<Ansprechperson>(id, settings);
		}

		public static Ansprechperson ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<Ansprechperson>(loid, settings);
		}

		public static Ansprechperson OwnObject() {
			return de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<Ansprechperson>();
		}

		public static IList<Ansprechperson> ObjectsByValue(string columnName, bool? value) {
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Ansprechperson>(columnName, value);
		}

		public static IList<Ansprechperson> ObjectsByValue(string columnName, Guid? value) {
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Ansprechperson>(columnName, value);
		}

		public static IList<Ansprechperson> ObjectsByValue(string columnName, DateTime? value) {
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Ansprechperson>(columnName, value);
		}

		public static IList<Ansprechperson> ObjectsByValue(string columnName, int? value) {
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Ansprechperson>(columnName, value);
		}

		public static IList<Ansprechperson> ObjectsByValue(string columnName, decimal? value) {
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Ansprechperson>(columnName, value);
		}

		public static IList<Ansprechperson> ObjectsByValue(string columnName, string value) {
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Ansprechperson>(columnName, value);
		}

		public static IList<Ansprechperson> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<Ansprechperson>(sql, settings);
		}

		/// <summary>
		/// The value is cast with "as string", so a non-string value reaches the LIKE condition as
		/// null.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) {
			return BuildSelectStatement(typeof(Ansprechperson), new LikeCondition(columnName, value as string), false);
		}

		/// <summary>
		/// Builds an equality condition on one column; the overloads below differ only in ordering
		/// and the table name used in the SQL.
		/// </summary>
		public static string BuildSelectStatement(string columnName, object value) {
			return BuildSelectStatement(typeof(Ansprechperson), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition) {
			return BuildSelectStatement(typeof(Ansprechperson), condition, (OrderByColumn)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
			return BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
			// A single order column is wrapped in a one-element array, and null stays null.
			return BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);
		}

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>  orderByColumns) {
			return BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
            return BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, tableNameInSql, false);
		}

		/// <summary>
		/// Equals DbTableName. ColumnNames and AllColumnNames hold the same sixteen names, and
		/// GetColumnNamesAsString reads ColumnNames.
		/// </summary>
		public static readonly string TableName = "Ansprechperson";
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Anzeige", "Titel", "Vorname", "Nachname", "Bezeichnung", "Funktion", "EMailAdresse", "Bemerkung", "Domäne", "EMailsBeiEmpfangAusblenden" };

		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Anzeige", "Titel", "Vorname", "Nachname", "Bezeichnung", "Funktion", "EMailAdresse", "Bemerkung", "Domäne", "EMailsBeiEmpfangAusblenden" };

		/// <summary>
		/// Names the three lazily loaded child lists that DeepCopyFrom, DeleteCompositions and
		/// UpdateFromXml keep in step.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] { "Adressen", "EMailAdressen", "Telefonnummern" };

		/// <summary>
		/// Anzeige is also the text ToString returns and the fallback key UpdateFromXml uses to
		/// find an Organisation.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Anzeige";
	}
}
