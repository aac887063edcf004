/*
 * Persists the Anschrift entity. Each of its eleven attributes lives in a value wrapper created in
 * the constructor, and the properties read and write through those wrappers under a lock on the
 * instance. The same attributes are walked in a fixed order for change detection, reinitialising,
 * loading persistent values, building update assignments and parameters, and XML import and
 * export. The references Organisation, Adresse, Land and Kunde are stored by Id and resolved on
 * import by Loid or by a display value. Static helpers forward lookups and SELECT building to the
 * generic base with the Anschrift type.
 */
using System.Collections.Generic;
using System.Xml;
using System.Data.Common;
using System;
using System.Reflection;
using System.Linq;
using System.Data.SqlClient;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Share.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
	public abstract class AnschriftBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		/// <summary>
		/// The same name is reported by DbTableName and, through this field, by EntityName.
		/// </summary>
		public static readonly string TableName = "Anschrift";

		/// <summary>
		/// ColumnNames and AllColumnNames hold the same sixteen columns: five general ones (Id
		/// through SortKey) followed by the eleven attributes of this class.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Adresse", "Straße", "Hausnummer", "StraßeUndHausnummer", "Postleitzahl", "Ort", "Land", "MehrzeiligerText", "EinzeiligerText", "Kunde"};

		public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Adresse", "Straße", "Hausnummer", "StraßeUndHausnummer", "Postleitzahl", "Ort", "Land", "MehrzeiligerText", "EinzeiligerText", "Kunde"};

		public static readonly string[] CompositionPropertyNames = new string[] {};

		public static readonly string IdentifyingAttributeName = "";

		public override string DbTableName => "Anschrift";

		/// <summary>
		/// Always returns 1.
		/// </summary>
		public int GetCompositionObjectsCount() {
			var int_c = 1;

			return int_c;
		}

		public virtual void DeepCopyFrom(Anschrift source, ProgressObserver progressObserver = null)
		{
			// With a null source every copied attribute below becomes null. Organisation, Adresse
			// and Kunde are not copied.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);
			// The base copy runs before StartQuietMode. The finally block calls StopQuietMode even
			// if an assignment throws, so the two calls always pair up.
			this.StartQuietMode();

			try {
				this.Straße = source?.Straße;
				this.Hausnummer = source?.Hausnummer;
				this.StraßeUndHausnummer = source?.StraßeUndHausnummer;
				this.Postleitzahl = source?.Postleitzahl;
				this.Ort = source?.Ort;
				this.Land = source?.Land;
				this.MehrzeiligerText = source?.MehrzeiligerText;
				this.EinzeiligerText = source?.EinzeiligerText;
			} finally {
				this.StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			var dtm_startTime = DateTime.Now;

			base.DeepLoad();
			this.StartQuietMode();

			try {
				// Every property getter is called once and the results are discarded, so the
				// block's only effect is whatever the getters do. The finally block logs the
				// duration whether or not a getter throws.
				var tmp_Id = this.Id;
				var tmp_Loid = this.Loid;
				var tmp_CreatedOn = this.CreatedOn;
				var tmp_UpdatedOn = this.UpdatedOn;
				var tmp_SortKey = this.SortKey;
				var tmp_Organisation = this.Organisation;
				var tmp_Adresse = this.Adresse;
				var tmp_Straße = this.Straße;
				var tmp_Hausnummer = this.Hausnummer;
				var tmp_StraßeUndHausnummer = this.StraßeUndHausnummer;
				var tmp_Postleitzahl = this.Postleitzahl;
				var tmp_Ort = this.Ort;
				var tmp_Land = this.Land;
				var tmp_MehrzeiligerText = this.MehrzeiligerText;
				var tmp_EinzeiligerText = this.EinzeiligerText;
				var tmp_Kunde = this.Kunde;
			} finally {
				this.StopQuietMode();
				Logging.LogDuration(MethodBase.GetCurrentMethod(), dtm_startTime, this.ToString());
			}
		}

		protected AnschriftBase() {
			// Each attribute gets its own wrapper bound to this object and its attribute name:
			// ReferenceByIdValue for the four references, StringValue for the seven texts. The
			// wrappers are get-only and created once here, so every accessor below can use them
			// without null checks.
			this.v_Organisation = new ReferenceByIdValue<Organisation>(this, Names.Attributes.Anschrift.Organisation, false);
			this.v_Adresse = new ReferenceByIdValue<Adresse>(this, Names.Attributes.Anschrift.Adresse, false);
			this.v_Straße = new StringValue(this, Names.Attributes.Anschrift.Straße);
			this.v_Hausnummer = new StringValue(this, Names.Attributes.Anschrift.Hausnummer);
			this.v_StraßeUndHausnummer = new StringValue(this, Names.Attributes.Anschrift.StraßeUndHausnummer);
			this.v_Postleitzahl = new StringValue(this, Names.Attributes.Anschrift.Postleitzahl);
			this.v_Ort = new StringValue(this, Names.Attributes.Anschrift.Ort);
			this.v_Land = new ReferenceByIdValue<Land>(this, Names.Attributes.Anschrift.Land, false);
			this.v_MehrzeiligerText = new StringValue(this, Names.Attributes.Anschrift.MehrzeiligerText);
			this.v_EinzeiligerText = new StringValue(this, Names.Attributes.Anschrift.EinzeiligerText);
			this.v_Kunde = new ReferenceByIdValue<Kunde>(this, Names.Attributes.Anschrift.Kunde, false);
		}

		public Organisation Organisation
		{
			get => this.v_Organisation._Value;

			// Reference setters lock on the instance and assign only when the new object differs
			// by object.Equals. Setting the same reference again leaves the wrapper untouched.
			set {
				lock (this) {
					if (!object.Equals(this.v_Organisation._Value, value))
						this.v_Organisation._Value = value;
				}
			}
		}

		public ReferenceByIdValue<Organisation> v_Organisation {get; }

		public Adresse Adresse
		{
			get => this.v_Adresse._Value;

			set {
				lock (this) {
					if (!object.Equals(this.v_Adresse._Value, value))
						this.v_Adresse._Value = value;
				}
			}
		}

		public ReferenceByIdValue<Adresse> v_Adresse {get; }

		public string Straße
		{
			get => this.v_Straße._Value;
			// String setters also lock on the instance but assign unconditionally, so setting the
			// same text again still reaches the wrapper.
			set {
				lock (this) {
					this.v_Straße._Value = value;
				}
			}
		}

		public StringValue v_Straße {get; }

		public string Hausnummer
		{
			get => this.v_Hausnummer._Value;
			set {
				lock (this) {
					this.v_Hausnummer._Value = value;
				}
			}
		}

		public StringValue v_Hausnummer {get; }

		public string StraßeUndHausnummer
		{
			get => this.v_StraßeUndHausnummer._Value;
			set {
				lock (this) {
					this.v_StraßeUndHausnummer._Value = value;
				}
			}
		}

		public StringValue v_StraßeUndHausnummer {get; }

		public string Postleitzahl
		{
			get => this.v_Postleitzahl._Value;
			set {
				lock (this) {
					this.v_Postleitzahl._Value = value;
				}
			}
		}

		public StringValue v_Postleitzahl {get; }

		public string Ort
		{
			get => this.v_Ort._Value;
			set {
				lock (this) {
					this.v_Ort._Value = value;
				}
			}
		}

		public StringValue v_Ort {get; }

		public Land Land
		{
			get => this.v_Land._Value;

			set {
				lock (this) {
					if (!object.Equals(this.v_Land._Value, value))
						this.v_Land._Value = value;
				}
			}
		}

		public ReferenceByIdValue<Land> v_Land {get; }

		public string MehrzeiligerText
		{
			get => this.v_MehrzeiligerText._Value;
			set {
				lock (this) {
					this.v_MehrzeiligerText._Value = value;
				}
			}
		}

		public StringValue v_MehrzeiligerText {get; }

		public string EinzeiligerText
		{
			get => this.v_EinzeiligerText._Value;
			set {
				lock (this) {
					this.v_EinzeiligerText._Value = value;
				}
			}
		}

		public StringValue v_EinzeiligerText {get; }

		public Kunde Kunde
		{
			get => this.v_Kunde._Value;

			set {
				lock (this) {
					if (!object.Equals(this.v_Kunde._Value, value))
						this.v_Kunde._Value = value;
				}
			}
		}

		public ReferenceByIdValue<Kunde> v_Kunde {get; }

		public override void OnAmended()
		{
			// The notification is passed to the referenced Organisation, Adresse and Kunde when
			// they are set; Land is not notified.
			base.OnAmended();
			this.Organisation?.OnAmended();
			this.Adresse?.OnAmended();
			this.Kunde?.OnAmended();
		}

		public override bool IsAmended()
		{
			// Returns true at the first amended part, checking the base first and then the
			// attributes in declaration order. It returns false only when nothing is amended.
			if (base.IsAmended())
				return true;

			if (this.v_Organisation.IsAmended())
				return true;

			if (this.v_Adresse.IsAmended())
				return true;

			if (this.v_Straße.IsAmended())
				return true;

			if (this.v_Hausnummer.IsAmended())
				return true;

			if (this.v_StraßeUndHausnummer.IsAmended())
				return true;

			if (this.v_Postleitzahl.IsAmended())
				return true;

			if (this.v_Ort.IsAmended())
				return true;

			if (this.v_Land.IsAmended())
				return true;

			if (this.v_MehrzeiligerText.IsAmended())
				return true;

			if (this.v_EinzeiligerText.IsAmended())
				return true;

			if (this.v_Kunde.IsAmended())
				return true;

			return false;
		}

		public override void ReinitValues()
		{
			// Base values are reinitialised first, then each of the eleven wrappers.
			base.ReinitValues();

			this.v_Organisation.Reinit();
			this.v_Adresse.Reinit();
			this.v_Straße.Reinit();
			this.v_Hausnummer.Reinit();
			this.v_StraßeUndHausnummer.Reinit();
			this.v_Postleitzahl.Reinit();
			this.v_Ort.Reinit();
			this.v_Land.Reinit();
			this.v_MehrzeiligerText.Reinit();
			this.v_EinzeiligerText.Reinit();
			this.v_Kunde.Reinit();
	    }

	    public override void ResetTransientValues()
	    {
			// This and the next two overrides add nothing to the base behaviour.
			base.ResetTransientValues();
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		protected override void RefreshDynamicValues()
		{
			// Refreshes the referenced Organisation, Adresse and Kunde when set; Land is not
			// refreshed.
			base.RefreshDynamicValues();

			this.Organisation?.Refresh();
			this.Adresse?.Refresh();
			this.Kunde?.Refresh();
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			// Only keys present in the dictionary are applied, so a partial dictionary leaves the
			// other attributes as they were. Values go through AssignValueQuietly with the
			// attribute name instead of the property setters.
			base.UpdateObjectFromPersistentValues(value);

			if (value.ContainsKey(Names.Attributes.Anschrift.Organisation))
				this.v_Organisation.AssignValueQuietly(value[Names.Attributes.Anschrift.Organisation], Names.Attributes.Anschrift.Organisation);

			if (value.ContainsKey(Names.Attributes.Anschrift.Adresse))
				this.v_Adresse.AssignValueQuietly(value[Names.Attributes.Anschrift.Adresse], Names.Attributes.Anschrift.Adresse);

			if (value.ContainsKey(Names.Attributes.Anschrift.Straße))
				this.v_Straße.AssignValueQuietly(value[Names.Attributes.Anschrift.Straße], Names.Attributes.Anschrift.Straße);

			if (value.ContainsKey(Names.Attributes.Anschrift.Hausnummer))
				this.v_Hausnummer.AssignValueQuietly(value[Names.Attributes.Anschrift.Hausnummer], Names.Attributes.Anschrift.Hausnummer);

			if (value.ContainsKey(Names.Attributes.Anschrift.StraßeUndHausnummer))
				this.v_StraßeUndHausnummer.AssignValueQuietly(value[Names.Attributes.Anschrift.StraßeUndHausnummer], Names.Attributes.Anschrift.StraßeUndHausnummer);

			if (value.ContainsKey(Names.Attributes.Anschrift.Postleitzahl))
				this.v_Postleitzahl.AssignValueQuietly(value[Names.Attributes.Anschrift.Postleitzahl], Names.Attributes.Anschrift.Postleitzahl);

			if (value.ContainsKey(Names.Attributes.Anschrift.Ort))
				this.v_Ort.AssignValueQuietly(value[Names.Attributes.Anschrift.Ort], Names.Attributes.Anschrift.Ort);

			if (value.ContainsKey(Names.Attributes.Anschrift.Land))
				this.v_Land.AssignValueQuietly(value[Names.Attributes.Anschrift.Land], Names.Attributes.Anschrift.Land);

			if (value.ContainsKey(Names.Attributes.Anschrift.MehrzeiligerText))
				this.v_MehrzeiligerText.AssignValueQuietly(value[Names.Attributes.Anschrift.MehrzeiligerText], Names.Attributes.Anschrift.MehrzeiligerText);

			if (value.ContainsKey(Names.Attributes.Anschrift.EinzeiligerText))
				this.v_EinzeiligerText.AssignValueQuietly(value[Names.Attributes.Anschrift.EinzeiligerText], Names.Attributes.Anschrift.EinzeiligerText);

			if (value.ContainsKey(Names.Attributes.Anschrift.Kunde))
				this.v_Kunde.AssignValueQuietly(value[Names.Attributes.Anschrift.Kunde], Names.Attributes.Anschrift.Kunde);
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			// One assignment per attribute, in the same order as the parameters added in
			// AddUpdateCommandParameters.
			base.AddUpdateAssignments(assignments);

			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.Organisation);
			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.Adresse);
			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.Straße);
			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.Hausnummer);
			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.StraßeUndHausnummer);
			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.Postleitzahl);
			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.Ort);
			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.Land);
			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.MehrzeiligerText);
			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.EinzeiligerText);
			this.AddUpdateAssignment(assignments, Names.Attributes.Anschrift.Kunde);
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// References are sent as the Id held by their wrapper, not as the object; text
			// attributes are sent as their current strings.
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.Organisation, this.v_Organisation.Id);
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.Adresse, this.v_Adresse.Id);
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.Straße, this.Straße);
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.Hausnummer, this.Hausnummer);
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.StraßeUndHausnummer, this.StraßeUndHausnummer);
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.Postleitzahl, this.Postleitzahl);
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.Ort, this.Ort);
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.Land, this.v_Land.Id);
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.MehrzeiligerText, this.MehrzeiligerText);
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.EinzeiligerText, this.EinzeiligerText);
			this.AddDbParameter(parameters, Names.Attributes.Anschrift.Kunde, this.v_Kunde.Id);
		}

		public override void UpdateFromXml(XmlNode node)
		{
			// Child elements with unknown names fall through the switch and are ignored. Known
			// ones are assigned through the property setters, so the locking and Equals checks
			// apply.
			base.UpdateFromXml(node);

			string str_value;
			string str_loid;

			foreach (XmlNode node_child in node.ChildNodes) {
				str_value = node_child.InnerText;
				// Each child's Loid attribute identifies a referenced object; InnerText is the
				// value for text attributes and only a fallback key for references.
				str_loid = node_child.Attributes?["Loid"]?.Value;

				switch (node_child.Name)
				{
					case Names.Attributes.Anschrift.Organisation:

						// A missing or empty Loid sets the reference to null even when text is
						// present. Otherwise the Loid is looked up first and the Anzeige value
						// second. A malformed Loid makes Guid.Parse throw a FormatException.
						this.Organisation = string.IsNullOrEmpty(str_loid) ? null :
							(ObjectByValue<Organisation>(Names.Attributes.Organisation.Loid, (Guid?)Guid.Parse(str_loid), null)
							?? ObjectByValue<Organisation>(Names.Attributes.Organisation.Anzeige, str_value, null));

						break;

					case Names.Attributes.Anschrift.Adresse:

						// Same resolution as Organisation, with AsString as the fallback
						// attribute.
						this.Adresse = string.IsNullOrEmpty(str_loid) ? null :
							(ObjectByValue<Adresse>(Names.Attributes.Adresse.Loid, (Guid?)Guid.Parse(str_loid), null)
							?? ObjectByValue<Adresse>(Names.Attributes.Adresse.AsString, str_value, null));

						break;

					case Names.Attributes.Anschrift.Straße:

						this.Straße = str_value;

						break;

					case Names.Attributes.Anschrift.Hausnummer:

						this.Hausnummer = str_value;

						break;

					case Names.Attributes.Anschrift.StraßeUndHausnummer:

						this.StraßeUndHausnummer = str_value;

						break;

					case Names.Attributes.Anschrift.Postleitzahl:

						this.Postleitzahl = str_value;

						break;

					case Names.Attributes.Anschrift.Ort:

						this.Ort = str_value;

						break;

					case Names.Attributes.Anschrift.Land:

						// Falls back to the Land's Name; if both lookups fail, Land becomes null.
						this.Land = string.IsNullOrEmpty(str_loid) ? null :
							(ObjectByValue<Land>(Names.Attributes.Land.Loid, (Guid?)Guid.Parse(str_loid), null)
							?? ObjectByValue<Land>(Names.Attributes.Land.Name, str_value, null));

						break;

					case Names.Attributes.Anschrift.MehrzeiligerText:

						this.MehrzeiligerText = str_value;

						break;

					case Names.Attributes.Anschrift.EinzeiligerText:

						this.EinzeiligerText = str_value;

						break;

					case Names.Attributes.Anschrift.Kunde:

						// Same resolution, with the Kunde's Name as the fallback.
						this.Kunde = string.IsNullOrEmpty(str_loid) ? null :
							(ObjectByValue<Kunde>(Names.Attributes.Kunde.Loid, (Guid?)Guid.Parse(str_loid), null)
							?? ObjectByValue<Kunde>(Names.Attributes.Kunde.Name, str_value, null));

						break;
				}
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			// The eleven attributes are written in declaration order, with references passed as
			// objects.
			writer.WriteElement(Names.Attributes.Anschrift.Organisation, this.Organisation);
			writer.WriteElement(Names.Attributes.Anschrift.Adresse, this.Adresse);
			writer.WriteElement(Names.Attributes.Anschrift.Straße, this.Straße);
			writer.WriteElement(Names.Attributes.Anschrift.Hausnummer, this.Hausnummer);
			writer.WriteElement(Names.Attributes.Anschrift.StraßeUndHausnummer, this.StraßeUndHausnummer);
			writer.WriteElement(Names.Attributes.Anschrift.Postleitzahl, this.Postleitzahl);
			writer.WriteElement(Names.Attributes.Anschrift.Ort, this.Ort);
			writer.WriteElement(Names.Attributes.Anschrift.Land, this.Land);
			writer.WriteElement(Names.Attributes.Anschrift.MehrzeiligerText, this.MehrzeiligerText);
			writer.WriteElement(Names.Attributes.Anschrift.EinzeiligerText, this.EinzeiligerText);
			writer.WriteElement(Names.Attributes.Anschrift.Kunde, this.Kunde);
		}

		public override string EntityName => TableName;
		/// <summary>Return a new instance of Anschrift.</summary>
		public static Anschrift NewObject() {
			return NewObject<Anschrift>();
		}

		/// <summary>Return a dictionary with mappings from a string key to the Anschrift objects' id's.</summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
			// Null when the target is not an Object or has no Id.
			var nullable_TargetId = (inverseAttributeTarget as Object)?.Id;

			// Without an inverse attribute name all Anschrift objects are used, otherwise those
			// whose attribute equals the target's Id. Objects without an Id are skipped. Each key
			// is the object's string form, a space, and the technical string of its Id. Two
			// objects yielding the same key make ToDictionary throw an ArgumentException.
			return (string.IsNullOrEmpty(inverseAttributeName) ? Object.AllObjects<Anschrift>() : Object.ObjectsByValue<Anschrift>(inverseAttributeName, nullable_TargetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault());
		}

		/// <summary>Return the array of all Anschrift objects that do not have an technical identifier.</summary>
		public static IList<Anschrift> AllObjects(DatabaseSettings settings = null) {
			// This and the following lookup helpers forward to the generic Object methods with
			// Anschrift as type argument, passing settings on unchanged, including null.
			return AllObjects<Anschrift>(settings);
		}

		/// <summary>Return a new Anschrift object which is identified by the specified id.</summary>
		public static Anschrift ObjectById(int? id, DatabaseSettings settings = null) {
			return ObjectById<Anschrift>(id, settings);
		}

		/// <summary>Return a Anschrift object which is identified by the specified loid.</summary>
		public static Anschrift ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
			return ObjectByLoid<Anschrift>(loid, settings);
		}

		/// <summary>Return a new Anschrift object which is the own record.</summary>
		public static Anschrift OwnObject() {
			return OwnObject<Anschrift>();
		}

		/// <summary>Return a collection of Anschrift objects that match the specified attribute value.</summary>
		public static IList<Anschrift> ObjectsByValue(string columnName, bool? value) {
			// Each typed overload passes its value and null as the third argument to the generic
			// call.
			return ObjectsByValue<Anschrift>(columnName, value, null);
		}

		/// <summary>Return a collection of Anschrift objects that match the specified attribute value.</summary>
		public static IList<Anschrift> ObjectsByValue(string columnName, Guid? value) {
			return ObjectsByValue<Anschrift>(columnName, value, null);
		}

		/// <summary>Return a collection of Anschrift objects that match the specified attribute value.</summary>
		public static IList<Anschrift> ObjectsByValue(string columnName, DateTime? value) {
			return ObjectsByValue<Anschrift>(columnName, value, null);
		}

		/// <summary>Return a collection of Anschrift objects that match the specified attribute value.</summary>
		public static IList<Anschrift> ObjectsByValue(string columnName, int? value) {
			return ObjectsByValue<Anschrift>(columnName, value, null);
		}

		/// <summary>Return a collection of Anschrift objects that match the specified attribute value.</summary>
		public static IList<Anschrift> ObjectsByValue(string columnName, decimal? value) {
			return ObjectsByValue<Anschrift>(columnName, value, null);
		}

		/// <summary>Return a collection of Anschrift objects that match the specified attribute value.</summary>
		public static IList<Anschrift> ObjectsByValue(string columnName, string value) {
			return ObjectsByValue<Anschrift>(columnName, value, null);
		}

		/// <summary>Returns a collection of Anschrift objects by using a SQL statement.</summary>
		public static IList<Anschrift> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
			return ObjectsUsingSql<Anschrift>(sql, settings);
		}

		/// <summary>Return a SELECT statement for Anschrift objects that match the specified condition.</summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) {
			// A value that is not a string becomes null through the as cast before the LIKE
			// condition is built.
			return BuildSelectStatement(typeof(Anschrift), new LikeCondition(columnName, value as string));
		}

		/// <summary>Return a SELECT statement for Anschrift objects that match the specified condition.</summary>
		public static string BuildSelectStatement(string columnName, object value) {
			return BuildSelectStatement(typeof(Anschrift), new EqualCondition(new EqualColumn(columnName), value));
		}

		/// <summary>Return a SELECT statement for Anschrift objects that match the specified condition.</summary>
		public static string BuildSelectStatement(SqlCondition condition) {
			return BuildSelectStatement(typeof(Anschrift), condition, null);
		}

		/// <summary>Return a SELECT statement for Anschrift objects that match the specified condition.</summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
			return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns, null);
		}

		/// <summary>Return a SELECT statement for Anschrift objects that match the specified condition.</summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
			// A single order column is wrapped in a one-element array; a null column stays null.
			return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns == null ? null : new OrderByColumn[] {orderByColumns}, name);
		}

		/// <summary>Return a SELECT statement for Anschrift objects that match the specified condition.</summary>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
			// Passes null for the name used for the table in the SQL; the next overload lets the
			// caller supply it.
			return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns, null);
		}

		/// <summary>Return a SELECT statement for Anschrift objects that match the specified condition.</summary>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
			return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns, tableNameInSql);
		}
	}
}
