/*
 * Defines an abstract base for EMailPostfach that stores eleven attributes in value wrappers on
 * top of the columns the base Object already handles, and moves them between a database row, XML,
 * a DataObjects.EMailPostfach and another instance. The same attribute name strings link the
 * constructor, the column arrays, UpdateObjectFromPersistentValues, the update assignments and
 * parameters, and both XML methods. Adding or renaming an attribute therefore means changing each
 * of these places consistently. Static helpers pass EMailPostfach as the type argument to the
 * generic query and statement builders of Object.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Globalization;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Interfaces;

using de.ixvivia.Assist.Objects;
using de.ixvivia.Assist.Objects.Objects;
using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
	/// <summary>
	/// Abstract, so instances come from NewObject, which asks Object.NewObject for the concrete
	/// EMailPostfach type.
	/// </summary>
	public abstract class EMailPostfachBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		#region Database column definition

		/// <summary>
		/// Database table name of E-Mail-Postfach.
		/// </summary>
		public static readonly string TableName = "EMailPostfach";

		
		/// <summary>
		/// Database column names of E-Mail-Postfach.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anzeige", "Bezeichnung", "Servername", "Portnummer", "Benutzername", "Passwort", "SslVerschlüsselung", "SmtpPortnummer", "SmtpSslVerschlüsselung", "HöchsteBereitsAbgefragteIdAssist", "Aktiv" };

		/// <summary>
		/// Holds the same sixteen names as ColumnNames: five columns handled by the base class,
		/// then the eleven attributes declared below.
		/// </summary>
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anzeige", "Bezeichnung", "Servername", "Portnummer", "Benutzername", "Passwort", "SslVerschlüsselung", "SmtpPortnummer", "SmtpSslVerschlüsselung", "HöchsteBereitsAbgefragteIdAssist", "Aktiv" };

		/// <summary>
		/// Lets code that sees only the base Object still reach the EMailPostfach table.
		/// </summary>
		public override string DbTableName { get { return TableName; } }
		

		/// <summary>
		/// Empty because this type declares no compositions, so the composition overrides further
		/// down only call the base.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {  };
		
		/// <summary>
		/// Database column names of E-Mail-Postfach as single comma seperated string.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			// Wraps each column name in brackets and prefixes it with the alias, so "x" yields
			// items such as x.[Id] and x.[Loid], joined by ToCommaSeparatedString; the list
			// follows ColumnNames, so AllColumnNames is not read here.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		#endregion Database column definition

		/// <summary>
		/// Uses Anzeige as the display text, which IdentifyingAttributeName also names; only a null
		/// Anzeige falls back to base.ToString(), and an empty Anzeige gives an empty string.
		/// </summary>
		public override string ToString()
		{
			// KeyIdMap builds its keys from this text, so changing it changes those keys as well.
			return this.Anzeige == null ? base.ToString() : this.Anzeige.ToString();
		}

		/// <summary>
		/// Returns 1, and because CompositionPropertyNames is empty nothing is added to the
		/// starting value.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var counter = 1;
			
			return counter;
		}

		/// <summary>
		/// Copies every attribute from source into this object; a null source sets all eleven
		/// attributes to null instead of throwing.
		/// </summary>
		public virtual void DeepCopyFrom(EMailPostfach source, ProgressObserver progressObserver = null)
		{
			// Reports progress before anything is copied, using the source's display text, or null
			// when there is no source.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			// The base copy runs before quiet mode starts, so quiet mode covers only the attribute
			// assignments below.
			base.DeepCopyFrom(source);
			StartQuietMode();

			// The finally block makes sure quiet mode ends even when an assignment throws part way
			// through, which would leave some attributes copied and some not.
			try
			{
				Anzeige = source?.Anzeige;
				Bezeichnung = source?.Bezeichnung;
				Servername = source?.Servername;
				Portnummer = source?.Portnummer;
				Benutzername = source?.Benutzername;
				Passwort = source?.Passwort;
				SslVerschlüsselung = source?.SslVerschlüsselung;
				SmtpPortnummer = source?.SmtpPortnummer;
				SmtpSslVerschlüsselung = source?.SmtpSslVerschlüsselung;
				HöchsteBereitsAbgefragteIdAssist = source?.HöchsteBereitsAbgefragteIdAssist;
				Aktiv = source?.Aktiv;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Takes the start time before the base load so the logged duration covers both the base
		/// load and this method's own work.
		/// </summary>
		public override void DeepLoad()
		{
			var watch = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();

			try
			{
				if (!Id.HasValue) {}
				if (!Loid.HasValue) {}
				if (!CreatedOn.HasValue) {}
				if (!UpdatedOn.HasValue) {}
				if (!SortKey.HasValue) {}
				if (Anzeige == null) {}
				if (Bezeichnung == null) {}
				if (Servername == null) {}
				if (!Portnummer.HasValue) {}
				if (Benutzername == null) {}
				if (Passwort == null) {}
				if (!SslVerschlüsselung.HasValue) {}
				if (!SmtpPortnummer.HasValue) {}
				if (!SmtpSslVerschlüsselung.HasValue) {}
				if (!HöchsteBereitsAbgefragteIdAssist.HasValue) {}
				if (!Aktiv.HasValue) {}
			}
			finally
			{
				StopQuietMode();
				// Runs in finally, so the duration and display text are logged even when loading
				// throws.
				Log.LogDuration(MethodInfo.GetCurrentMethod(), watch, ToString());
			}
		}

		

		


		

		#region Constructors

		/// <summary>
		/// Initialize all values.
		/// </summary>
		protected EMailPostfachBase()
		{
			// Each wrapper is given this object as owner and a name that must match its entry in
			// ColumnNames, because the persistence and XML methods refer to the attribute by that
			// same string.
			v_Anzeige = new StringValue(this, "Anzeige");
			v_Bezeichnung = new StringValue(this, "Bezeichnung");
			v_Servername = new StringValue(this, "Servername");
			v_Portnummer = new IntegerValue(this, "Portnummer");
			v_Benutzername = new StringValue(this, "Benutzername");
			v_Passwort = new StringValue(this, "Passwort");
			v_SslVerschlüsselung = new BooleanValue(this, "SslVerschlüsselung");
			v_SmtpPortnummer = new IntegerValue(this, "SmtpPortnummer");
			v_SmtpSslVerschlüsselung = new BooleanValue(this, "SmtpSslVerschlüsselung");
			v_HöchsteBereitsAbgefragteIdAssist = new IntegerValue(this, "HöchsteBereitsAbgefragteIdAssist");
			v_Aktiv = new BooleanValue(this, "Aktiv");
		}

		#endregion Constructors

		
		#region Attribute values

		/// <summary>
		/// Attribute Anzeige.
		/// </summary>
		public string Anzeige
		{
			// The wrapper's _Value is the storage; the property keeps no copy of its own, so
			// reading and writing the property or v_Anzeige._Value reach the same value.
			get { return this.v_Anzeige._Value; }
			set { this.v_Anzeige._Value = value; }
		}

		/// <summary>
		/// Get-only and set once in the constructor, so the wrapper instance never changes for the
		/// life of the object.
		/// </summary>
		public StringValue v_Anzeige { get; }

		/// <summary>
		/// Attribute Bezeichnung.
		/// </summary>
		public string Bezeichnung
		{
			get { return this.v_Bezeichnung._Value; }
			set { this.v_Bezeichnung._Value = value; }
		}

		public StringValue v_Bezeichnung { get; }

		/// <summary>
		/// Attribute Servername.
		/// </summary>
		public string Servername
		{
			get { return this.v_Servername._Value; }
			set { this.v_Servername._Value = value; }
		}

		public StringValue v_Servername { get; }

		/// <summary>
		/// Attribute Portnummer.
		/// </summary>
		public int? Portnummer
		{
			// Nullable, so null stands for no port stored, as opposed to 0.
			get { return this.v_Portnummer._Value; }
			set { this.v_Portnummer._Value = value; }
		}

		public IntegerValue v_Portnummer { get; }

		/// <summary>
		/// Attribute Benutzername.
		/// </summary>
		public string Benutzername
		{
			get { return this.v_Benutzername._Value; }
			set { this.v_Benutzername._Value = value; }
		}

		public StringValue v_Benutzername { get; }

		/// <summary>
		/// Attribute Passwort.
		/// </summary>
		public string Passwort
		{
			get { return this.v_Passwort._Value; }
			set { this.v_Passwort._Value = value; }
		}

		public StringValue v_Passwort { get; }

		/// <summary>
		/// Attribute SslVerschlüsselung.
		/// </summary>
		public bool? SslVerschlüsselung
		{
			get { return this.v_SslVerschlüsselung._Value; }
			set { this.v_SslVerschlüsselung._Value = value; }
		}

		public BooleanValue v_SslVerschlüsselung { get; }

		/// <summary>
		/// Attribute SmtpPortnummer.
		/// </summary>
		public int? SmtpPortnummer
		{
			get { return this.v_SmtpPortnummer._Value; }
			set { this.v_SmtpPortnummer._Value = value; }
		}

		public IntegerValue v_SmtpPortnummer { get; }

		/// <summary>
		/// Attribute SmtpSslVerschlüsselung.
		/// </summary>
		public bool? SmtpSslVerschlüsselung
		{
			get { return this.v_SmtpSslVerschlüsselung._Value; }
			set { this.v_SmtpSslVerschlüsselung._Value = value; }
		}

		public BooleanValue v_SmtpSslVerschlüsselung { get; }

		/// <summary>
		/// Attribute HöchsteBereitsAbgefragteIdAssist.
		/// </summary>
		public int? HöchsteBereitsAbgefragteIdAssist
		{
			// Held as a nullable integer like the port numbers and read from and written to the
			// column of the same name.
			get { return this.v_HöchsteBereitsAbgefragteIdAssist._Value; }
			set { this.v_HöchsteBereitsAbgefragteIdAssist._Value = value; }
		}

		public IntegerValue v_HöchsteBereitsAbgefragteIdAssist { get; }

		/// <summary>
		/// Attribute Aktiv.
		/// </summary>
		public bool? Aktiv
		{
			get { return this.v_Aktiv._Value; }
			set { this.v_Aktiv._Value = value; }
		}

		public BooleanValue v_Aktiv { get; }
		#endregion Attribute values

		#region Object handling

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Checks the base first and then each wrapper in order, stopping at the first change
		/// found; any new attribute has to be added here or its changes will not count.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (this.v_Anzeige.IsAmended()) return true;
			if (this.v_Bezeichnung.IsAmended()) return true;
			if (this.v_Servername.IsAmended()) return true;
			if (this.v_Portnummer.IsAmended()) return true;
			if (this.v_Benutzername.IsAmended()) return true;
			if (this.v_Passwort.IsAmended()) return true;
			if (this.v_SslVerschlüsselung.IsAmended()) return true;
			if (this.v_SmtpPortnummer.IsAmended()) return true;
			if (this.v_SmtpSslVerschlüsselung.IsAmended()) return true;
			if (this.v_HöchsteBereitsAbgefragteIdAssist.IsAmended()) return true;
			if (this.v_Aktiv.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			// The base values are reset before this type's eleven wrappers.
			base.ReinitValues();
			this.v_Anzeige.Reinit();
			this.v_Bezeichnung.Reinit();
			this.v_Servername.Reinit();
			this.v_Portnummer.Reinit();
			this.v_Benutzername.Reinit();
			this.v_Passwort.Reinit();
			this.v_SslVerschlüsselung.Reinit();
			this.v_SmtpPortnummer.Reinit();
			this.v_SmtpSslVerschlüsselung.Reinit();
			this.v_HöchsteBereitsAbgefragteIdAssist.Reinit();
			this.v_Aktiv.Reinit();
		}

		public override void ResetTransientValues()
		{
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
			base.RefreshDynamicValues();
		}

		/// <summary>
		/// Only keys present in the dictionary are applied, so a partial row leaves the other
		/// attributes unchanged; values go in quietly after the base has taken its own columns.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			if (value.ContainsKey("Anzeige")) this.v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
			if (value.ContainsKey("Bezeichnung")) this.v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
			if (value.ContainsKey("Servername")) this.v_Servername.AssignValueQuietly(value["Servername"], "Servername");
			if (value.ContainsKey("Portnummer")) this.v_Portnummer.AssignValueQuietly(value["Portnummer"], "Portnummer");
			if (value.ContainsKey("Benutzername")) this.v_Benutzername.AssignValueQuietly(value["Benutzername"], "Benutzername");
			if (value.ContainsKey("Passwort")) this.v_Passwort.AssignValueQuietly(value["Passwort"], "Passwort");
			if (value.ContainsKey("SslVerschlüsselung")) this.v_SslVerschlüsselung.AssignValueQuietly(value["SslVerschlüsselung"], "SslVerschlüsselung");
			if (value.ContainsKey("SmtpPortnummer")) this.v_SmtpPortnummer.AssignValueQuietly(value["SmtpPortnummer"], "SmtpPortnummer");
			if (value.ContainsKey("SmtpSslVerschlüsselung")) this.v_SmtpSslVerschlüsselung.AssignValueQuietly(value["SmtpSslVerschlüsselung"], "SmtpSslVerschlüsselung");
			if (value.ContainsKey("HöchsteBereitsAbgefragteIdAssist")) this.v_HöchsteBereitsAbgefragteIdAssist.AssignValueQuietly(value["HöchsteBereitsAbgefragteIdAssist"], "HöchsteBereitsAbgefragteIdAssist");
			if (value.ContainsKey("Aktiv")) this.v_Aktiv.AssignValueQuietly(value["Aktiv"], "Aktiv");
		}

		/// <summary>
		/// Adds one assignment per attribute after the base ones; the names must agree with
		/// AddUpdateCommandParameters, which supplies a value for each of them.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			this.AddUpdateAssignment(assignments, "Anzeige");
			this.AddUpdateAssignment(assignments, "Bezeichnung");
			this.AddUpdateAssignment(assignments, "Servername");
			this.AddUpdateAssignment(assignments, "Portnummer");
			this.AddUpdateAssignment(assignments, "Benutzername");
			this.AddUpdateAssignment(assignments, "Passwort");
			this.AddUpdateAssignment(assignments, "SslVerschlüsselung");
			this.AddUpdateAssignment(assignments, "SmtpPortnummer");
			this.AddUpdateAssignment(assignments, "SmtpSslVerschlüsselung");
			this.AddUpdateAssignment(assignments, "HöchsteBereitsAbgefragteIdAssist");
			this.AddUpdateAssignment(assignments, "Aktiv");
		}

		/// <summary>
		/// Supplies the current property values under the same names and in the same order as
		/// AddUpdateAssignments; nullable values are passed on as they are, including null.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			this.AddDbParameter(parameters, "Anzeige", this.Anzeige);
			this.AddDbParameter(parameters, "Bezeichnung", this.Bezeichnung);
			this.AddDbParameter(parameters, "Servername", this.Servername);
			this.AddDbParameter(parameters, "Portnummer", this.Portnummer);
			this.AddDbParameter(parameters, "Benutzername", this.Benutzername);
			this.AddDbParameter(parameters, "Passwort", this.Passwort);
			this.AddDbParameter(parameters, "SslVerschlüsselung", this.SslVerschlüsselung);
			this.AddDbParameter(parameters, "SmtpPortnummer", this.SmtpPortnummer);
			this.AddDbParameter(parameters, "SmtpSslVerschlüsselung", this.SmtpSslVerschlüsselung);
			this.AddDbParameter(parameters, "HöchsteBereitsAbgefragteIdAssist", this.HöchsteBereitsAbgefragteIdAssist);
			this.AddDbParameter(parameters, "Aktiv", this.Aktiv);
		}

		#endregion Object handling

		#region XML serialisation

		/// <summary>
		/// Matches child elements by name, so their order does not matter except for Loid, and
		/// unknown element names are skipped.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();

			try
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					var innerText = child.InnerText;
					// Read for every child element, though no case below uses it.
					var loidText = child.Attributes?["Loid"]?.Value;

					switch (child.Name)
					{
						case "Loid":
							// An empty or missing text gives a null Loid; text that is not a valid
							// Guid makes the constructor throw.
							Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : null;
							// Writes to the database at the moment the Loid element is met, so
							// only attributes read from earlier elements are in the object when
							// this write happens.
							WriteToDatabase();
							break;
						case "Anzeige":
							Anzeige = innerText;
							break;
						case "Bezeichnung":
							Bezeichnung = innerText;
							break;
						case "Servername":
							Servername = innerText;
							break;
						case "Portnummer":
							// Parsed with the invariant culture so the result does not depend on
							// the machine's locale; empty text gives null, and text such as "abc"
							// throws FormatException.
							Portnummer = !string.IsNullOrEmpty(innerText) ? int.Parse(innerText, CultureInfo.InvariantCulture) : null;
							break;
						case "Benutzername":
							Benutzername = innerText;
							break;
						case "Passwort":
							Passwort = innerText;
							break;
						case "SslVerschlüsselung":
							// bool.Parse accepts "True" or "False" in any letter case, with or
							// without surrounding whitespace; any other non-empty text throws
							// FormatException.
							SslVerschlüsselung = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : null;
							break;
						case "SmtpPortnummer":
							SmtpPortnummer = !string.IsNullOrEmpty(innerText) ? int.Parse(innerText, CultureInfo.InvariantCulture) : null;
							break;
						case "SmtpSslVerschlüsselung":
							SmtpSslVerschlüsselung = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : null;
							break;
						case "HöchsteBereitsAbgefragteIdAssist":
							HöchsteBereitsAbgefragteIdAssist = !string.IsNullOrEmpty(innerText) ? int.Parse(innerText, CultureInfo.InvariantCulture) : null;
							break;
						case "Aktiv":
							Aktiv = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : null;
							break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Writes the base elements first, then one element per attribute named exactly as the
		/// cases in UpdateFromXml, so the output can be read back by that method.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteElement("Anzeige", this.Anzeige);
			writer.WriteElement("Bezeichnung", this.Bezeichnung);
			writer.WriteElement("Servername", this.Servername);
			writer.WriteElement("Portnummer", this.Portnummer);
			writer.WriteElement("Benutzername", this.Benutzername);
			writer.WriteElement("Passwort", this.Passwort);
			writer.WriteElement("SslVerschlüsselung", this.SslVerschlüsselung);
			writer.WriteElement("SmtpPortnummer", this.SmtpPortnummer);
			writer.WriteElement("SmtpSslVerschlüsselung", this.SmtpSslVerschlüsselung);
			writer.WriteElement("HöchsteBereitsAbgefragteIdAssist", this.HöchsteBereitsAbgefragteIdAssist);
			writer.WriteElement("Aktiv", this.Aktiv);
		}

		#endregion XML serialisation

		/// <summary>
		/// Copies the base columns Id, Loid, CreatedOn, UpdatedOn and SortKey together with all
		/// eleven attributes into a new, separate data object.
		/// </summary>
		public DataObjects.EMailPostfach ToDataObject()
		{
			return new DataObjects.EMailPostfach
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				Anzeige = this.Anzeige,
				Bezeichnung = this.Bezeichnung,
				Servername = this.Servername,
				Portnummer = this.Portnummer,
				Benutzername = this.Benutzername,
				Passwort = this.Passwort,
				SslVerschlüsselung = this.SslVerschlüsselung,
				SmtpPortnummer = this.SmtpPortnummer,
				SmtpSslVerschlüsselung = this.SmtpSslVerschlüsselung,
				HöchsteBereitsAbgefragteIdAssist = this.HöchsteBereitsAbgefragteIdAssist,
				Aktiv = this.Aktiv,
			};
		}

		/// <summary>
		/// Unlike ToDataObject, this leaves Id and SortKey as they are while taking Loid and the
		/// timestamps from the data object; a null argument throws NullReferenceException.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.EMailPostfach from)
		{
			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
			this.Anzeige = from.Anzeige;
			this.Bezeichnung = from.Bezeichnung;
			this.Servername = from.Servername;
			this.Portnummer = from.Portnummer;
			this.Benutzername = from.Benutzername;
			this.Passwort = from.Passwort;
			this.SslVerschlüsselung = from.SslVerschlüsselung;
			this.SmtpPortnummer = from.SmtpPortnummer;
			this.SmtpSslVerschlüsselung = from.SmtpSslVerschlüsselung;
			this.HöchsteBereitsAbgefragteIdAssist = from.HöchsteBereitsAbgefragteIdAssist;
			this.Aktiv = from.Aktiv;
		}

		/// <summary>
		/// Display name of the entity, with hyphens, as opposed to TableName, which names the
		/// database table.
		/// </summary>
		public override string EntityName => "E-Mail-Postfach";

		#region Object instantiation

		/// <summary>
		/// Creates a new instance of E-Mail-Postfach.
		/// </summary>
		public static new EMailPostfach NewObject()
		{
			return Object.NewObject<EMailPostfach>();
		}

		#endregion Object instantiation

		#region Uniqueness

		/// <summary>
		/// A dictionary with the unique keys of all objects to their objectIds.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is null or not an Object gives a null id, which is then passed on as
			// the filter value.
			var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;

			// Without an inverse attribute name all objects are loaded, otherwise only those whose
			// named column equals the target's id. Objects without an Id are dropped. Each key is
			// ToString followed by a space and the technical form of the Id, so two mailboxes that
			// share an Anzeige get separate keys as long as those Id strings differ; a repeated
			// key makes ToDictionary throw ArgumentException.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<EMailPostfach>() : ObjectsByValue<EMailPostfach>(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		#endregion Uniqueness

		#region Database queries

		/// <summary>
		/// Gets all objects of type EMailPostfach from the database.
		/// </summary>
		public static new IList<EMailPostfach> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<EMailPostfach>(settings);
		}

		/// <summary>
		/// Gets all objects of type EMailPostfach from the database.
		/// </summary>
		public static IList<EMailPostfach> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most 10 rows, ordered by UpdatedOn and then Id so rows with equal
			// timestamps keep a fixed order. additionalJoins and additionalConditions are placed
			// into the text exactly as given. Because the where clause starts with 1=1,
			// additionalConditions must begin with a connective such as "and", and an empty string
			// leaves the clause valid. The known-up-to condition is built for the alias x, which
			// the column list and ordering also use.
			var sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";

			// The statement built above is run through ObjectsUsingSql without a DatabaseSettings
			// argument.
			return ObjectsUsingSql<EMailPostfach>(sql);
		}

		/// <summary>
		/// Gets an object from the database by its Id.
		/// </summary>
		public static new EMailPostfach ObjectById(int? id, DatabaseSettings settings = null)
		{
			// Each of these static helpers hides the matching member of Object with new and
			// forwards to its generic version with EMailPostfach.
			return Object.ObjectById<EMailPostfach>(id, settings);
		}

		/// <summary>
		/// Gets an object from the database by its Loid.
		/// </summary>
		public static new EMailPostfach ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<EMailPostfach>(loid, settings);
		}

		/// <summary>
		/// Gets the logged in user's own EMailPostfach object.
		/// </summary>
		public static new EMailPostfach OwnObject()
		{
			return Object.OwnObject<EMailPostfach>();
		}

		/// <summary>
		/// Gets a list of EMailPostfach objects by a value of one of its attributes.
		/// </summary>
		public static IList<EMailPostfach> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<EMailPostfach>(columnName, value);
		}

		/// <summary>
		/// Gets a list of EMailPostfach objects by a value of one of its attributes.
		/// </summary>
		public static IList<EMailPostfach> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<EMailPostfach>(columnName, value);
		}

		/// <summary>
		/// Gets a list of EMailPostfach objects by a value of one of its attributes.
		/// </summary>
		public static IList<EMailPostfach> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<EMailPostfach>(columnName, value);
		}

		/// <summary>
		/// Gets a list of EMailPostfach objects by a value of one of its attributes.
		/// </summary>
		public static IList<EMailPostfach> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<EMailPostfach>(columnName, value);
		}

		/// <summary>
		/// Gets a list of EMailPostfach objects by a value of one of its attributes.
		/// </summary>
		public static IList<EMailPostfach> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<EMailPostfach>(columnName, value);
		}

		/// <summary>
		/// Gets a list of EMailPostfach objects by a value of one of its attributes.
		/// </summary>
		public static IList<EMailPostfach> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<EMailPostfach>(columnName, value);
		}

		/// <summary>
		/// Gets a list of EMailPostfach objects using a partial SQL statement.
		/// </summary>
		public static IList<EMailPostfach> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<EMailPostfach>(sql, settings);
		}

		/// <summary>
		/// Build a select statement with a condition using the "like" operator and columns of the EMailPostfach data type.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// Any value that is not a string reaches LikeCondition as null, because of the as
			// cast.
			return Object.BuildSelectStatement(typeof(EMailPostfach), new LikeCondition(columnName, value as string), false);
		}

		/// <summary>
		/// Build a select statement with a condition using the "equal" operator and columns of the EMailPostfach data type.
		/// </summary>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof(EMailPostfach), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		/// <summary>
		/// Build a select statement with a condition of the EMailPostfach data type.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition)
		{
			// The null is cast to OrderByColumn so the compiler picks the overload that takes a
			// single sort column.
			return Object.BuildSelectStatement(typeof(EMailPostfach), condition, (OrderByColumn)null, false);
		}

		/// <summary>
		/// Build a select statement with a condition and a sort order of the EMailPostfach data type.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, (string)null, false);
		}

		/// <summary>
		/// Build a select statement with a condition and a sort order of the EMailPostfach data type.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single sort column is wrapped in a one-element array, and null stays null rather
			// than becoming an empty array.
			return Object.BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
		}

		/// <summary>
		/// Build a select statement with a condition and a sort order of the EMailPostfach data type.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, (string)null, false);
		}

		/// <summary>
		/// Build a select statement with a condition and a sort order of the EMailPostfach data type.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Object.BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, tableNameInSql, false);
		}

		/// <summary>
		/// The name of the attribute that identifies an EMailPostfach object to show to the user.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Anzeige";

		
		#endregion Database queries
	}
}
