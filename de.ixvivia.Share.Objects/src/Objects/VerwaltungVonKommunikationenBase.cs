/*
 * Entity base holding eleven persisted values (Owner, Postfach, Organisation, Ansprechperson,
 * Suchbegriff, DatumVon, DatumBis and four boolean flags) as value objects. It also holds two
 * transient values, AlleTrefferAnzeigen and SelektierteKommunikation. Three computed attributes
 * come from abstract Get methods and stay cached in fields until RefreshDynamicValues clears them.
 * IsAmended, UpdateObjectFromPersistentValues, AddUpdateAssignments and AddUpdateCommandParameters
 * each walk the same eleven values and must stay in step with ColumnNames. Values move in and out
 * through XML, data objects and JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Text.Json;
using System.Globalization;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;

using de.ixvivia.Share.Objects.DataObjects;
using de.ixvivia.Share.Objects.Names;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using FormViews = de.ixvivia.Share.Objects.Names.FormViews;
using Attributes = de.ixvivia.Share.Objects.Names.Attributes;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects {
	/**
	 * UserInterface
	 */
	public abstract partial class VerwaltungVonKommunikationenBase: de.ixvivia.Charis.Objects.Abstract.Object {

		/// <summary>
		/// Must name the same table as TableName in the Queries part of this class.
		/// </summary>
		public override string DbTableName => "VerwaltungVonKommunikationen";

		/// <summary>
		/// Caches for MöglicheAnsprechpersonen, Kommunikationen and Anzeige. Null means not
		/// computed yet. RefreshDynamicValues sets all three back to null, so the next read calls
		/// the abstract Get method again.
		/// </summary>
		protected IList<de.ixvivia.Share.Objects.Objects.Ansprechperson>? möglicheAnsprechpersonen;
		protected IList<de.ixvivia.Share.Objects.Objects.Kommunikation>? kommunikationen;
		protected string? anzeige;

		/// <summary>
		/// Each value object gets this instance and its attribute name. The last flag is true only
		/// for AlleTrefferAnzeigen and SelektierteKommunikation. Those are the two values that
		/// ResetTransientValues clears and that have no entry in ColumnNames.
		/// </summary>
		protected VerwaltungVonKommunikationenBase() {
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
			v_Postfach = new ReferenceByIdValue<EMailPostfach>(this, "Postfach", false, false);
			v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false, false);
			v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson", false, false);
			v_Suchbegriff = new StringValue(this, "Suchbegriff", false);
			v_DatumVon = new DateValue(this, "DatumVon", false);
			v_DatumBis = new DateValue(this, "DatumBis", false);
			v_EingängeAnzeigen = new BooleanValue(this, "EingängeAnzeigen", false);
			v_AusgängeAnzeigen = new BooleanValue(this, "AusgängeAnzeigen", false);
			v_InterneAnzeigen = new BooleanValue(this, "InterneAnzeigen", false);
			v_AuchAusgeblendeteAnzeigen = new BooleanValue(this, "AuchAusgeblendeteAnzeigen", false);
			v_AlleTrefferAnzeigen = new BooleanValue(this, "AlleTrefferAnzeigen", true);
			v_SelektierteKommunikation = new ReferenceByIdValue<Kommunikation>(this, "SelektierteKommunikation", false, true);
		}

		/// <summary>
		/// Only the two list attributes can create elements: a new Ansprechperson or a new
		/// Kommunikation, not yet attached to any list. Any other name returns null.
		/// </summary>
		public override Object? AddObjectFor(string attributeName) {
			switch (attributeName) {
				case "MöglicheAnsprechpersonen":
					return NewObject<Ansprechperson>();
				case "Kommunikationen":
					return NewObject<Kommunikation>();
				default:
					return null;
			}
		}

		/**
		 * Aktionsmethode des Interaktionselements <i>Alle Filter löschen</i>
		 */
		public abstract string? AlleFilterLöschen(IObjectAdministration admin);

		/**
		 * Aktionsmethode des Interaktionselements <i>Gesamte Trefferliste ausblenden</i>
		 */
		public abstract string? GesamteTrefferlisteAusblenden(IObjectAdministration admin);

		/**
		 * Aktionsmethode des Interaktionselements <i>Gesamte Trefferliste einblenden</i>
		 */
		public abstract string? GesamteTrefferlisteEinblenden(IObjectAdministration admin);

		/**
		 * Aktionsmethode des Interaktionselements <i>EMails abrufen</i>
		 */
		public abstract string? EMailsAbrufen(IObjectAdministration admin);

		/**
		 * Aktionsmethode des Interaktionselements <i>EMails aufräumen</i>
		 */
		public abstract string? EMailsAufräumen(IObjectAdministration admin, ParameterFürKommunkationenAufräumen parameter);

		/**
		 * Aktionsmethode des Interaktionselements <i>Alle Kommunikationen aktualisieren</i>
		 */
		public abstract string? AlleKommunikationenAktualisieren(IObjectAdministration admin);
		 


		/**
		 * Berechnungsmethode des Attributs <i>MöglicheAnsprechpersonen</i>
		 */
		public abstract IList<de.ixvivia.Share.Objects.Objects.Ansprechperson> GetMöglicheAnsprechpersonen();
		/// <summary>
		/// Lazy cache: the first read stores the result of GetMöglicheAnsprechpersonen. If that
		/// result is null, the ?? calls the method again on every read.
		/// </summary>
		public IList<de.ixvivia.Share.Objects.Objects.Ansprechperson> MöglicheAnsprechpersonen => möglicheAnsprechpersonen ?? (möglicheAnsprechpersonen = GetMöglicheAnsprechpersonen());
		 


		
		public Organisation? Organisation {
			get => v_Organisation._Value;
			// The new value is assigned only when it differs by Object.Equals, so assigning the
			// same object again leaves the reference value unchanged.
			set { if (!Object.Equals(v_Organisation._Value, value)) { v_Organisation._Value = value; } }
		}
		public ReferenceByIdValue<Organisation> v_Organisation {
			get;
		}
		 

		/**
		 * Berechnungsmethode des Attributs <i>Kommunikationen</i>
		 */
		public abstract IList<de.ixvivia.Share.Objects.Objects.Kommunikation> GetKommunikationen();
		/// <summary>
		/// Same lazy caching as MöglicheAnsprechpersonen, backed by the kommunikationen field.
		/// </summary>
		public IList<de.ixvivia.Share.Objects.Objects.Kommunikation> Kommunikationen => kommunikationen ?? (kommunikationen = GetKommunikationen());
		 

		/**
		 * Öffnet &quot;Kommunikation&quot;
		 */
		public virtual string? KommunikationÖffnen(IObjectAdministration admin, de.ixvivia.Share.Objects.Objects.Kommunikation targetObject) {
			// The ObjectList ties the opened form to this object's Kommunikationen list and its
			// SelektierteKommunikation value. The return value is always null.
			admin.ShowObject(targetObject, FormViews.Kommunikation.Kommunikation_, new ObjectList<Kommunikation>(admin, this, Attributes.VerwaltungVonKommunikationen.Kommunikationen, Attributes.VerwaltungVonKommunikationen.SelektierteKommunikation, FormViews.Kommunikation.Kommunikation_));
			return null;
		}


		/**
		 * Legt ein neues Objekt vom Typ &quot;Kommunikation&quot; an 
		 */
		public virtual string? KommunikationAnlegen(IObjectAdministration admin) {
			// The new object is not added to Kommunikationen here; the list is recomputed only
			// after RefreshDynamicValues.
			var newObject = NewObject<Kommunikation>();
			// The selection is set before the form opens, so the ObjectList built on the next line
			// sees the new object as selected. Unlike KommunikationÖffnen, the form view is passed
			// as the literal "Kommunikation".
			SelektierteKommunikation = newObject;
			admin.ShowObject(newObject, "Kommunikation", new ObjectList<Kommunikation>(admin, this, Attributes.VerwaltungVonKommunikationen.Kommunikationen, Attributes.VerwaltungVonKommunikationen.SelektierteKommunikation, FormViews.Kommunikation.Kommunikation_));
			return null;
		}

		/**
		 * Löscht &quot;Kommunikation&quot;
		 */
		public virtual string? KommunikationLöschen(IObjectAdministration admin, de.ixvivia.Share.Objects.Objects.Kommunikation? targetObject) {
			// Deletes straight in the database. A null target does nothing, and the method still
			// returns null.
			if (targetObject != null) {
				targetObject.DeleteInDatabase();
			}
			return null;
		}

		/**
		 * Verschiebt &quot;Kommunikation&quot; nach oben
		 */
		public virtual string? KommunikationNachOben(IObjectAdministration admin, de.ixvivia.Share.Objects.Objects.Kommunikation? targetObject) {
			// Reading Kommunikationen first fills the cache if needed, so the move acts on the
			// cached list. The null-conditional covers a null result from GetKommunikationen.
			Kommunikationen?.MoveUp(targetObject);
			return null;
		}

		/**
		 * Verschiebt &quot;Kommunikation&quot; nach unten
		 */
		public virtual string? KommunikationNachUnten(IObjectAdministration admin, de.ixvivia.Share.Objects.Objects.Kommunikation? targetObject) {
			Kommunikationen?.MoveDown(targetObject);
			return null;
		}

		/**
		 * Berechnungsmethode des Attributs <i>Anzeige</i>
		 */
		public abstract string GetAnzeige();
		/// <summary>
		/// Same lazy caching for the display text. A null result from GetAnzeige is recomputed on
		/// every read.
		/// </summary>
		public string Anzeige => anzeige ?? (anzeige = GetAnzeige());


		public Kommunikation? SelektierteKommunikation {
			get => v_SelektierteKommunikation._Value;
			// Same equality guard as the other reference setters. The value is transient, so
			// ResetTransientValues clears it and IsAmended ignores it.
			set { if (!Object.Equals(v_SelektierteKommunikation._Value, value)) { v_SelektierteKommunikation._Value = value; } }
		}
		public ReferenceByIdValue<Kommunikation> v_SelektierteKommunikation {
			get;
		}

		/// <summary>
		/// Constant: this entity always reports one composition object.
		/// </summary>
		public int GetCompositionObjectsCount() => 1;
		/// <summary>
		/// Copies the base part first, then every value including the two transient ones, all
		/// inside quiet mode. With a null source, every value is set to null. The computed caches
		/// are not copied. The finally block ends quiet mode even if a setter throws.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonKommunikationen? source, ProgressObserver? progressObserver = null) {
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try {
				Owner = source?.Owner;
				Postfach = source?.Postfach;
				Organisation = source?.Organisation;
				Ansprechperson = source?.Ansprechperson;
				Suchbegriff = source?.Suchbegriff;
				DatumVon = source?.DatumVon;
				DatumBis = source?.DatumBis;
				EingängeAnzeigen = source?.EingängeAnzeigen;
				AusgängeAnzeigen = source?.AusgängeAnzeigen;
				InterneAnzeigen = source?.InterneAnzeigen;
				AuchAusgeblendeteAnzeigen = source?.AuchAusgeblendeteAnzeigen;
				AlleTrefferAnzeigen = source?.AlleTrefferAnzeigen;
				SelektierteKommunikation = source?.SelektierteKommunikation;
			} finally {
				StopQuietMode();
			}
		}

		/// <summary>
		/// Loads the base part, then reads every property once inside quiet mode. Afterwards it
		/// logs how long this took, using the start time taken before base.DeepLoad.
		/// </summary>
		public override void DeepLoad() {
			var methodBase = MethodBase.GetCurrentMethod();
			var methodBaseStart = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try {
				// Each comparison only reads the property's getter, so whatever that getter does
				// happens here. The doNothing branches have no other effect, and computed
				// attributes are not read.
				if (Id == null) { doNothing(); }
				if (Loid == null) { doNothing(); }
				if (CreatedOn == null) { doNothing(); }
				if (UpdatedOn == null) { doNothing(); }
				if (SortKey == null) { doNothing(); }
				if (Owner == null) { doNothing(); }
				if (Postfach == null) { doNothing(); }
				if (Organisation == null) { doNothing(); }
				if (Ansprechperson == null) { doNothing(); }
				if (Suchbegriff == null) { doNothing(); }
				if (DatumVon == null) { doNothing(); }
				if (DatumBis == null) { doNothing(); }
				if (EingängeAnzeigen == null) { doNothing(); }
				if (AusgängeAnzeigen == null) { doNothing(); }
				if (InterneAnzeigen == null) { doNothing(); }
				if (AuchAusgeblendeteAnzeigen == null) { doNothing(); }
				if (AlleTrefferAnzeigen == null) { doNothing(); }
				if (SelektierteKommunikation == null) { doNothing(); }
			} finally {
				StopQuietMode();
				// Duration logging is skipped when reflection returns no current method.
				if (methodBase != null) {
					Tracing.Log.LogDuration(methodBase, methodBaseStart, ToString());
				}
			}
		}
		 


		/**
		 * Ownerbeschreibung
		 */
		public User? Owner {
			get => v_Owner._Value;
			set { if (!Object.Equals(v_Owner._Value, value)) { v_Owner._Value = value; } }
		}
		public ReferenceByIdValue<User> v_Owner {
			get;
		}
		 


		public EMailPostfach? Postfach {
			get => v_Postfach._Value;
			set { if (!Object.Equals(v_Postfach._Value, value)) { v_Postfach._Value = value; } }
		}
		public ReferenceByIdValue<EMailPostfach> v_Postfach {
			get;
		}
		 
		 


		public Ansprechperson? Ansprechperson {
			get => v_Ansprechperson._Value;
			set { if (!Object.Equals(v_Ansprechperson._Value, value)) { v_Ansprechperson._Value = value; } }
		}
		public ReferenceByIdValue<Ansprechperson> v_Ansprechperson {
			get;
		}
		 

		public string? Suchbegriff {
			get => v_Suchbegriff._Value;
			// Unlike the reference setters, the simple values are assigned without an equality
			// check.
			set { v_Suchbegriff._Value = value; }
		}
		public StringValue v_Suchbegriff {
			get;
		}
		 

		public DateTime? DatumVon {
			get => v_DatumVon._Value;
			set { v_DatumVon._Value = value; }
		}
		public DateValue v_DatumVon {
			get;
		}
		 

		public DateTime? DatumBis {
			get => v_DatumBis._Value;
			set { v_DatumBis._Value = value; }
		}
		public DateValue v_DatumBis {
			get;
		}
		 

		public bool? EingängeAnzeigen {
			get => v_EingängeAnzeigen._Value;
			set { v_EingängeAnzeigen._Value = value; }
		}
		public BooleanValue v_EingängeAnzeigen {
			get;
		}
		 

		public bool? AusgängeAnzeigen {
			get => v_AusgängeAnzeigen._Value;
			set { v_AusgängeAnzeigen._Value = value; }
		}
		public BooleanValue v_AusgängeAnzeigen {
			get;
		}
		 

		public bool? InterneAnzeigen {
			get => v_InterneAnzeigen._Value;
			set { v_InterneAnzeigen._Value = value; }
		}
		public BooleanValue v_InterneAnzeigen {
			get;
		}
		 

		public bool? AuchAusgeblendeteAnzeigen {
			get => v_AuchAusgeblendeteAnzeigen._Value;
			set { v_AuchAusgeblendeteAnzeigen._Value = value; }
		}
		public BooleanValue v_AuchAusgeblendeteAnzeigen {
			get;
		}
		 

		public bool? AlleTrefferAnzeigen {
			get => v_AlleTrefferAnzeigen._Value;
			set { v_AlleTrefferAnzeigen._Value = value; }
		}
		public BooleanValue v_AlleTrefferAnzeigen {
			get;
		}

		public override void OnAmended() {
			base.OnAmended();
		}

		/// <summary>
		/// Returns true as soon as the base or any of the eleven persisted values reports a change.
		/// AlleTrefferAnzeigen and SelektierteKommunikation are never checked, so changing only
		/// those leaves the object unamended.
		/// </summary>
		public override bool IsAmended() {
			if (base.IsAmended()) { return true;}
			if (v_Owner.IsAmended()) { return true; }
			if (v_Postfach.IsAmended()) { return true; }
			if (v_Organisation.IsAmended()) { return true; }
			if (v_Ansprechperson.IsAmended()) { return true; }
			if (v_Suchbegriff.IsAmended()) { return true; }
			if (v_DatumVon.IsAmended()) { return true; }
			if (v_DatumBis.IsAmended()) { return true; }
			if (v_EingängeAnzeigen.IsAmended()) { return true; }
			if (v_AusgängeAnzeigen.IsAmended()) { return true; }
			if (v_InterneAnzeigen.IsAmended()) { return true; }
			if (v_AuchAusgeblendeteAnzeigen.IsAmended()) { return true; }
			return false;
		}
		/// <summary>
		/// Reinitialises all thirteen value objects, the two transient ones included.
		/// </summary>
		public override void ReinitValues() {
			base.ReinitValues();
			v_Owner.Reinit();
			v_Postfach.Reinit();
			v_Organisation.Reinit();
			v_Ansprechperson.Reinit();
			v_Suchbegriff.Reinit();
			v_DatumVon.Reinit();
			v_DatumBis.Reinit();
			v_EingängeAnzeigen.Reinit();
			v_AusgängeAnzeigen.Reinit();
			v_InterneAnzeigen.Reinit();
			v_AuchAusgeblendeteAnzeigen.Reinit();
			v_AlleTrefferAnzeigen.Reinit();
			v_SelektierteKommunikation.Reinit();
		}

		/// <summary>
		/// Sets only the two transient values back to null; persisted values and computed caches
		/// stay as they are.
		/// </summary>
		public override void ResetTransientValues() {
			base.ResetTransientValues();
			AlleTrefferAnzeigen = null;
			SelektierteKommunikation = null;
		}

		protected override void WriteSingleValueCompositions() {
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions() {
			base.DeleteCompositions();
		}

		/// <summary>
		/// Clearing the three cache fields makes MöglicheAnsprechpersonen, Kommunikationen and
		/// Anzeige call their Get methods on the next read.
		/// </summary>
		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			möglicheAnsprechpersonen = null;
			kommunikationen = null;
			anzeige = null;
		}

		/// <summary>
		/// Only keys present in the dictionary are assigned, so a partial row leaves the other
		/// values untouched. Assignment is quiet. The transient values are never read from storage.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value) {
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Owner")) { v_Owner.AssignValueQuietly(value["Owner"], "Owner"); }
			if (value.ContainsKey("Postfach")) { v_Postfach.AssignValueQuietly(value["Postfach"], "Postfach"); }
			if (value.ContainsKey("Organisation")) { v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation"); }
			if (value.ContainsKey("Ansprechperson")) { v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson"); }
			if (value.ContainsKey("Suchbegriff")) { v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff"); }
			if (value.ContainsKey("DatumVon")) { v_DatumVon.AssignValueQuietly(value["DatumVon"], "DatumVon"); }
			if (value.ContainsKey("DatumBis")) { v_DatumBis.AssignValueQuietly(value["DatumBis"], "DatumBis"); }
			if (value.ContainsKey("EingängeAnzeigen")) { v_EingängeAnzeigen.AssignValueQuietly(value["EingängeAnzeigen"], "EingängeAnzeigen"); }
			if (value.ContainsKey("AusgängeAnzeigen")) { v_AusgängeAnzeigen.AssignValueQuietly(value["AusgängeAnzeigen"], "AusgängeAnzeigen"); }
			if (value.ContainsKey("InterneAnzeigen")) { v_InterneAnzeigen.AssignValueQuietly(value["InterneAnzeigen"], "InterneAnzeigen"); }
			if (value.ContainsKey("AuchAusgeblendeteAnzeigen")) { v_AuchAusgeblendeteAnzeigen.AssignValueQuietly(value["AuchAusgeblendeteAnzeigen"], "AuchAusgeblendeteAnzeigen"); }
		}

		/// <summary>
		/// Adds the eleven persisted names. They match the parameters added in
		/// AddUpdateCommandParameters and the columns in ColumnNames; adding a stored value means
		/// touching all three.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "Postfach");
			AddUpdateAssignment(assignments, "Organisation");
			AddUpdateAssignment(assignments, "Ansprechperson");
			AddUpdateAssignment(assignments, "Suchbegriff");
			AddUpdateAssignment(assignments, "DatumVon");
			AddUpdateAssignment(assignments, "DatumBis");
			AddUpdateAssignment(assignments, "EingängeAnzeigen");
			AddUpdateAssignment(assignments, "AusgängeAnzeigen");
			AddUpdateAssignment(assignments, "InterneAnzeigen");
			AddUpdateAssignment(assignments, "AuchAusgeblendeteAnzeigen");
		}

		/// <summary>
		/// Reference values are sent as their Ids, simple values as they are. The names must match
		/// those in AddUpdateAssignments.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "Postfach", v_Postfach.Id);
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
			AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
			AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
			AddDbParameter(parameters, "DatumVon", DatumVon);
			AddDbParameter(parameters, "DatumBis", DatumBis);
			AddDbParameter(parameters, "EingängeAnzeigen", EingängeAnzeigen);
			AddDbParameter(parameters, "AusgängeAnzeigen", AusgängeAnzeigen);
			AddDbParameter(parameters, "InterneAnzeigen", InterneAnzeigen);
			AddDbParameter(parameters, "AuchAusgeblendeteAnzeigen", AuchAusgeblendeteAnzeigen);
		}

		/// <summary>
		/// Reads child elements by name inside quiet mode. Elements with other names, including the
		/// computed lists that WriteXml emits, are skipped.
		/// </summary>
		public override void UpdateFromXml(XmlNode? node) {
			base.UpdateFromXml(node);
			StartQuietMode();
			try {
				// A null node throws here, after base.UpdateFromXml has already run.
				foreach (XmlNode childNode in node!.ChildNodes) {
					var innerText = childNode.InnerText;
					var loidAttribute = childNode.Attributes?["Loid"]?.Value;
					switch (childNode.Name) {
						// The Loid is written to the database as soon as it is read, before later
						// elements are handled. Malformed GUID text throws.
						case "Loid": Loid = !String.IsNullOrEmpty(innerText) ? new Guid(innerText) : null; UpdateObjectInDatabase(); continue;
						// References are resolved from the element's Loid attribute; a missing or
						// empty attribute clears the reference.
						case "Owner": Owner = String.IsNullOrEmpty(loidAttribute) ? null : ObjectByValue<User>("Loid", new Guid(loidAttribute), null); continue;
						// If no EMailPostfach has that Loid, the element text is matched against
						// Anzeige. This fallback runs only when a Loid attribute is present.
						// Organisation works the same way.
						case "Postfach": Postfach = String.IsNullOrEmpty(loidAttribute) ? null : (ObjectByValue<EMailPostfach>("Loid", new Guid(loidAttribute), null) ?? ObjectByValue<EMailPostfach>("Anzeige", innerText)); continue;
						case "Organisation": Organisation = String.IsNullOrEmpty(loidAttribute) ? null : (ObjectByValue<Organisation>("Loid", new Guid(loidAttribute), null) ?? ObjectByValue<Organisation>("Anzeige", innerText)); continue;
						// Unlike the other references, Ansprechperson is looked up only among
						// MöglicheAnsprechpersonen: first by Loid, then by Anzeige text. This
						// computes the list if it is not cached.
						case "Ansprechperson": Ansprechperson = String.IsNullOrEmpty(loidAttribute) ? null : (MöglicheAnsprechpersonen?.FirstOrDefault(x => Object.Equals(Guid.Parse(loidAttribute), x.Loid)) ?? MöglicheAnsprechpersonen?.FirstOrDefault(x => Object.Equals(x.Anzeige, innerText))); continue;
						// An empty element sets Suchbegriff to an empty string, not null.
						case "Suchbegriff": Suchbegriff = innerText; continue;
						// Dates are parsed with the invariant culture; empty text clears the
						// value, and unparsable text throws.
						case "DatumVon": DatumVon = !String.IsNullOrEmpty(innerText) ? DateTime.Parse(innerText, CultureInfo.InvariantCulture) : null; continue;
						case "DatumBis": DatumBis = !String.IsNullOrEmpty(innerText) ? DateTime.Parse(innerText, CultureInfo.InvariantCulture) : null; continue;
						// Boolean.Parse accepts "true" or "false" in any letter case and throws on
						// other text, such as "1". Empty text gives null.
						case "EingängeAnzeigen": EingängeAnzeigen = !String.IsNullOrEmpty(innerText) ? Boolean.Parse(innerText) : null; continue;
						case "AusgängeAnzeigen": AusgängeAnzeigen = !String.IsNullOrEmpty(innerText) ? Boolean.Parse(innerText) : null; continue;
						case "InterneAnzeigen": InterneAnzeigen = !String.IsNullOrEmpty(innerText) ? Boolean.Parse(innerText) : null; continue;
						case "AuchAusgeblendeteAnzeigen": AuchAusgeblendeteAnzeigen = !String.IsNullOrEmpty(innerText) ? Boolean.Parse(innerText) : null; continue;
						case "AlleTrefferAnzeigen": AlleTrefferAnzeigen = !String.IsNullOrEmpty(innerText) ? Boolean.Parse(innerText) : null; continue;
						case "SelektierteKommunikation": SelektierteKommunikation = String.IsNullOrEmpty(loidAttribute) ? null : ObjectByValue<Kommunikation>("Loid", new Guid(loidAttribute), null); continue;
						default: continue;
					}
				}
				// Runs while quiet mode is still on, after all elements have been assigned.
				ExecuteSubsequentTasks();
			} finally {
				StopQuietMode();
			}
		}
		/// <summary>
		/// Writes persisted, transient and computed values, so reading computed ones here may
		/// trigger their Get methods. List attributes are written as arrays of their elements.
		/// </summary>
		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("Postfach", Postfach);
			writer.WriteElement("Organisation", Organisation);
			writer.WriteElement("MöglicheAnsprechpersonen", MöglicheAnsprechpersonen?.Select(x => (Object?)x)?.ToArray());
			writer.WriteElement("Ansprechperson", Ansprechperson);
			writer.WriteElement("Suchbegriff", Suchbegriff);
			writer.WriteElement("DatumVon", DatumVon);
			writer.WriteElement("DatumBis", DatumBis);
			writer.WriteElement("EingängeAnzeigen", EingängeAnzeigen);
			writer.WriteElement("AusgängeAnzeigen", AusgängeAnzeigen);
			writer.WriteElement("InterneAnzeigen", InterneAnzeigen);
			writer.WriteElement("AuchAusgeblendeteAnzeigen", AuchAusgeblendeteAnzeigen);
			writer.WriteElement("AlleTrefferAnzeigen", AlleTrefferAnzeigen);
			writer.WriteElement("Kommunikationen", Kommunikationen?.Select(x => (Object?)x)?.ToArray());
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("SelektierteKommunikation", SelektierteKommunikation);
		}

		/// <summary>
		/// Always fills Id, Loid, CreatedOn, UpdatedOn and SortKey. It stops there if the form view
		/// or the entity's attribute list cannot be loaded from the model database.
		/// </summary>
		public DataObjects.VerwaltungVonKommunikationen ToLightWeightDataObjectForFormView(Guid formViewLoid) {
			var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			var result = new DataObjects.VerwaltungVonKommunikationen() { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
			if (formView == null) {
				return result;
			}
			// The entity's attribute definitions are loaded by a fixed Loid, and each field below
			// is matched by the Loid of its attribute.
			var attrs = EntityBase.ObjectByLoid(new Guid("f5f72907-fa7d-41b5-bfd5-81e1d6247816"), DatabaseSettings.ModelDatabase)?.Attributes;
			if ((attrs == null) || (!attrs.Any())) {
				return result;
			}
			var formField_Attribut0 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("047c1932-60bc-4f20-ac39-452a4efd3167")));
			// A value is copied only if the form view needs that attribute, so computed attributes
			// are only computed when the view shows them.
			if (formView.NeedsDataFor(formField_Attribut0)) {
				result.Owner = Owner?.Loid;
			}
			var formField_Attribut1 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("25108ad7-25b0-4c4f-b540-b0eb0a58d486")));
			if (formView.NeedsDataFor(formField_Attribut1)) {
				result.Postfach = Postfach?.Loid;
			}
			var formField_Attribut2 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("c9330cd3-b84a-4c06-9139-b25b20c10ed2")));
			if (formView.NeedsDataFor(formField_Attribut2)) {
				result.Organisation = Organisation?.Loid;
			}
			var formField_Attribut3 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("37a238e8-4d8f-4097-bdf8-ea1788fe5132")));
			if (formView.NeedsDataFor(formField_Attribut3)) {
				// Elements without a Loid are left out of the list, so its count can be lower than
				// the count of MöglicheAnsprechpersonen.
				result.MöglicheAnsprechpersonen = MöglicheAnsprechpersonen?.Where(x => x.Loid != null).Select(x => x.Loid!.Value)?.ToList();
			}
			var formField_Attribut4 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("60c59079-79a6-41d1-8172-32497f5ceb79")));
			if (formView.NeedsDataFor(formField_Attribut4)) {
				result.Ansprechperson = Ansprechperson?.Loid;
			}
			var formField_Attribut5 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("d596aeb8-efa5-46a4-a73d-29439b365708")));
			if (formView.NeedsDataFor(formField_Attribut5)) {
				result.Suchbegriff = Suchbegriff;
			}
			var formField_Attribut6 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("32e1f597-019e-4feb-8e1a-5543d6b75299")));
			if (formView.NeedsDataFor(formField_Attribut6)) {
				result.DatumVon = DatumVon;
			}
			var formField_Attribut7 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("97b740ad-e0ba-4e41-9a57-4fc4989dc911")));
			if (formView.NeedsDataFor(formField_Attribut7)) {
				result.DatumBis = DatumBis;
			}
			var formField_Attribut8 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("7bb2e2dc-aa87-4d00-bcea-ca70c4b19999")));
			if (formView.NeedsDataFor(formField_Attribut8)) {
				result.EingängeAnzeigen = EingängeAnzeigen;
			}
			var formField_Attribut9 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("cf64c42f-a951-48cd-92e1-7c6e6493e3ad")));
			if (formView.NeedsDataFor(formField_Attribut9)) {
				result.AusgängeAnzeigen = AusgängeAnzeigen;
			}
			var formField_Attribut10 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("2e949bb6-4f03-4e27-9cb0-f42bca92e1c0")));
			if (formView.NeedsDataFor(formField_Attribut10)) {
				result.InterneAnzeigen = InterneAnzeigen;
			}
			var formField_Attribut11 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("014112f1-05c3-45ea-a257-070b60b537f4")));
			if (formView.NeedsDataFor(formField_Attribut11)) {
				result.AuchAusgeblendeteAnzeigen = AuchAusgeblendeteAnzeigen;
			}
			var formField_Attribut12 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("900eae33-beed-4eb8-b76d-77185f745003")));
			if (formView.NeedsDataFor(formField_Attribut12)) {
				result.AlleTrefferAnzeigen = AlleTrefferAnzeigen;
			}
			var formField_Attribut13 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("fe30df12-ed0e-4a71-944a-0840a935088d")));
			if (formView.NeedsDataFor(formField_Attribut13)) {
				result.Kommunikationen = Kommunikationen?.Where(x => x.Loid != null).Select(x => x.Loid!.Value)?.ToList();
			}
			var formField_Attribut14 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("ec158a05-e6cf-4a34-a544-275778ab370e")));
			if (formView.NeedsDataFor(formField_Attribut14)) {
				result.Anzeige = Anzeige;
			}
			var formField_Attribut15 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("c9e55118-a4cc-49b0-bcd6-683665879f29")));
			if (formView.NeedsDataFor(formField_Attribut15)) {
				// References are sent as the Loid of the target object, or null when no object is
				// set.
				result.SelektierteKommunikation = SelektierteKommunikation?.Loid;
			}
			return result;
		}

		 

		 
		/// <summary>
		/// Same as the form-view variant, but asks the table view which attributes it needs, using
		/// the same attribute Loids.
		/// </summary>
		public DataObjects.VerwaltungVonKommunikationen ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
			var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			var result = new DataObjects.VerwaltungVonKommunikationen() { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
			if (tableView == null) {
				return result;
			}
			var attrs = EntityBase.ObjectByLoid(new Guid("f5f72907-fa7d-41b5-bfd5-81e1d6247816"), DatabaseSettings.ModelDatabase)?.Attributes;
			if ((attrs == null) || (!attrs.Any())) {
				return result;
			}
			var field_Attribut0 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("047c1932-60bc-4f20-ac39-452a4efd3167")));
			if (tableView.NeedsDataFor(field_Attribut0)) {
				result.Owner = Owner?.Loid;
			}
			var field_Attribut1 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("25108ad7-25b0-4c4f-b540-b0eb0a58d486")));
			if (tableView.NeedsDataFor(field_Attribut1)) {
				result.Postfach = Postfach?.Loid;
			}
			var field_Attribut2 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("c9330cd3-b84a-4c06-9139-b25b20c10ed2")));
			if (tableView.NeedsDataFor(field_Attribut2)) {
				result.Organisation = Organisation?.Loid;
			}
			var field_Attribut3 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("37a238e8-4d8f-4097-bdf8-ea1788fe5132")));
			if (tableView.NeedsDataFor(field_Attribut3)) {
				result.MöglicheAnsprechpersonen = MöglicheAnsprechpersonen?.Where(x => x.Loid != null).Select(x => x.Loid!.Value)?.ToList();
			}
			var field_Attribut4 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("60c59079-79a6-41d1-8172-32497f5ceb79")));
			if (tableView.NeedsDataFor(field_Attribut4)) {
				result.Ansprechperson = Ansprechperson?.Loid;
			}
			var field_Attribut5 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("d596aeb8-efa5-46a4-a73d-29439b365708")));
			if (tableView.NeedsDataFor(field_Attribut5)) {
				result.Suchbegriff = Suchbegriff;
			}
			var field_Attribut6 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("32e1f597-019e-4feb-8e1a-5543d6b75299")));
			if (tableView.NeedsDataFor(field_Attribut6)) {
				result.DatumVon = DatumVon;
			}
			var field_Attribut7 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("97b740ad-e0ba-4e41-9a57-4fc4989dc911")));
			if (tableView.NeedsDataFor(field_Attribut7)) {
				result.DatumBis = DatumBis;
			}
			var field_Attribut8 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("7bb2e2dc-aa87-4d00-bcea-ca70c4b19999")));
			if (tableView.NeedsDataFor(field_Attribut8)) {
				result.EingängeAnzeigen = EingängeAnzeigen;
			}
			var field_Attribut9 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("cf64c42f-a951-48cd-92e1-7c6e6493e3ad")));
			if (tableView.NeedsDataFor(field_Attribut9)) {
				result.AusgängeAnzeigen = AusgängeAnzeigen;
			}
			var field_Attribut10 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("2e949bb6-4f03-4e27-9cb0-f42bca92e1c0")));
			if (tableView.NeedsDataFor(field_Attribut10)) {
				result.InterneAnzeigen = InterneAnzeigen;
			}
			var field_Attribut11 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("014112f1-05c3-45ea-a257-070b60b537f4")));
			if (tableView.NeedsDataFor(field_Attribut11)) {
				result.AuchAusgeblendeteAnzeigen = AuchAusgeblendeteAnzeigen;
			}
			var field_Attribut12 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("900eae33-beed-4eb8-b76d-77185f745003")));
			if (tableView.NeedsDataFor(field_Attribut12)) {
				result.AlleTrefferAnzeigen = AlleTrefferAnzeigen;
			}
			var field_Attribut13 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("fe30df12-ed0e-4a71-944a-0840a935088d")));
			if (tableView.NeedsDataFor(field_Attribut13)) {
				result.Kommunikationen = Kommunikationen?.Where(x => x.Loid != null).Select(x => x.Loid!.Value)?.ToList();
			}
			var field_Attribut14 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("ec158a05-e6cf-4a34-a544-275778ab370e")));
			if (tableView.NeedsDataFor(field_Attribut14)) {
				result.Anzeige = Anzeige;
			}
			var field_Attribut15 = attrs.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("c9e55118-a4cc-49b0-bcd6-683665879f29")));
			if (tableView.NeedsDataFor(field_Attribut15)) {
				result.SelektierteKommunikation = SelektierteKommunikation?.Loid;
			}
			return result;
		}

		 
		/// <summary>
		/// Only the five base fields; no values or computed attributes are read.
		/// </summary>
		public DataObjects.VerwaltungVonKommunikationen ToLightWeightDataObject() {
			return new DataObjects.VerwaltungVonKommunikationen() { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
		}

		 
		/// <summary>
		/// Copies every value, so all three computed attributes are computed if not cached.
		/// References and list elements are turned into Loids; list elements without a Loid are
		/// dropped.
		/// </summary>
		public DataObjects.VerwaltungVonKommunikationen ToDataObject() {
			var result = new DataObjects.VerwaltungVonKommunikationen() { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
			result.Owner = Owner?.Loid;
			result.Postfach = Postfach?.Loid;
			result.Organisation = Organisation?.Loid;
			result.MöglicheAnsprechpersonen = MöglicheAnsprechpersonen?.Where(x => x.Loid != null).Select(x => x.Loid!.Value)?.ToList();
			result.Ansprechperson = Ansprechperson?.Loid;
			result.Suchbegriff = Suchbegriff;
			result.DatumVon = DatumVon;
			result.DatumBis = DatumBis;
			result.EingängeAnzeigen = EingängeAnzeigen;
			result.AusgängeAnzeigen = AusgängeAnzeigen;
			result.InterneAnzeigen = InterneAnzeigen;
			result.AuchAusgeblendeteAnzeigen = AuchAusgeblendeteAnzeigen;
			result.AlleTrefferAnzeigen = AlleTrefferAnzeigen;
			result.Kommunikationen = Kommunikationen?.Where(x => x.Loid != null).Select(x => x.Loid!.Value)?.ToList();
			result.Anzeige = Anzeige;
			result.SelektierteKommunikation = SelektierteKommunikation?.Loid;
			return result;
		}

		 
		/// <summary>
		/// Runs in batch mode, and the finally block ends batch mode even if a lookup throws.
		/// SortKey and the computed lists are not taken from the data object.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonKommunikationen from) {
			StartBatchMode();
			try {
				// Null Loid, CreatedOn or UpdatedOn keeps the current value.
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				// Each reference is resolved by Loid. The remaining values are copied even when
				// null, which overwrites existing values.
				Owner = ObjectByLoid<User>(from.Owner);
				Postfach = ObjectByLoid<EMailPostfach>(from.Postfach);
				Organisation = ObjectByLoid<Organisation>(from.Organisation);
				Ansprechperson = ObjectByLoid<Ansprechperson>(from.Ansprechperson);
				Suchbegriff = from.Suchbegriff;
				DatumVon = from.DatumVon;
				DatumBis = from.DatumBis;
				EingängeAnzeigen = from.EingängeAnzeigen;
				AusgängeAnzeigen = from.AusgängeAnzeigen;
				InterneAnzeigen = from.InterneAnzeigen;
				AuchAusgeblendeteAnzeigen = from.AuchAusgeblendeteAnzeigen;
				AlleTrefferAnzeigen = from.AlleTrefferAnzeigen;
				SelektierteKommunikation = ObjectByLoid<Kommunikation>(from.SelektierteKommunikation);
			} finally {
				StopBatchMode();
			}
		}

		 
		/// <summary>
		/// Deserialize a data object from json.
		/// </summary>
		public static DataObjects.VerwaltungVonKommunikationen? Deserialize(string json) {
			// Null or empty input gives null without parsing.
			if (String.IsNullOrEmpty(json)) { return null; }
			try {
				using var document = JsonDocument.Parse(json);
				var root = document.RootElement;
				// Reference fields are read from keys with a "Loid" suffix, for example
				// "OwnerLoid". The umlaut names use "ae" keys such as "EingaengeAnzeigen". Id and
				// the computed lists are not read.
				return new DataObjects.VerwaltungVonKommunikationen() {
					Loid = root.GetGuidValue("Loid"), CreatedOn = root.GetInstantValue("CreatedOn"), UpdatedOn = root.GetInstantValue("UpdatedOn"), SortKey = root.GetIntegerValue("SortKey"), 
					Owner = root.GetGuidValue("OwnerLoid"), 
					Postfach = root.GetGuidValue("PostfachLoid"), 
					Organisation = root.GetGuidValue("OrganisationLoid"), 
					Ansprechperson = root.GetGuidValue("AnsprechpersonLoid"), 
					Suchbegriff = root.GetStringValue("Suchbegriff"), 
					DatumVon = root.GetDateValue("DatumVon"), 
					DatumBis = root.GetDateValue("DatumBis"), 
					EingängeAnzeigen = root.GetBooleanValue("EingaengeAnzeigen"), 
					AusgängeAnzeigen = root.GetBooleanValue("AusgaengeAnzeigen"), 
					InterneAnzeigen = root.GetBooleanValue("InterneAnzeigen"), 
					AuchAusgeblendeteAnzeigen = root.GetBooleanValue("AuchAusgeblendeteAnzeigen"), 
					AlleTrefferAnzeigen = root.GetBooleanValue("AlleTrefferAnzeigen"), 
					SelektierteKommunikation = root.GetGuidValue("SelektierteKommunikationLoid")
				};
			} catch (Exception ex) {
				// Any failure is logged with the full JSON text and null is returned, so callers
				// cannot tell bad JSON from an empty input.
				Tracing.Log.Error(ex, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
				return null;
			}
		}
		 
	}
}
