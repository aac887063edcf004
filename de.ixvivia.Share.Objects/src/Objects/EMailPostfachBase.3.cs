using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Xml;
using System.Linq;
using System.Data.Common;
using Serilog;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
	/// <summary>
	/// Base class of EMail-Postfach.
	/// </summary>
	public abstract class EMailPostfachBase : global::de.ixvivia.Charis.Objects.Abstract.Object
	{
		/// <summary>Table name.</summary>
		public static readonly string TableName = @"EMailPostfach";

		/// <summary>All database column names.</summary>
		public static readonly string[] ColumnNames = new string[] { @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"Bezeichnung", @"Servername", @"Portnummer", @"Benutzername", @"Passwort", @"SslVerschlüsselung", @"HöchsteBereitsAbgefragteId", @"Anzeige", @"Aktiv" };

		/// <summary>All database column names.</summary>
		public static readonly string[] AllColumnNames = new string[] { @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"Bezeichnung", @"Servername", @"Portnummer", @"Benutzername", @"Passwort", @"SslVerschlüsselung", @"HöchsteBereitsAbgefragteId", @"Anzeige", @"Aktiv" };

		/// <summary>All names of compositions.</summary>
		public static readonly string[] CompositionPropertyNames = new string[] {  };

		/// <summary>User-friendly identification.</summary>
		public static readonly string IdentifyingAttributeName = @"Anzeige";

		/// <summary>
		/// Deletes all communications of the mailbox.
		/// </summary>
		public abstract string AlleKommunikationenLöschen(IObjectAdministration admin);

		/// <summary>
		/// Database table name.
		/// </summary>
		public override string DbTableName => "EMailPostfach";

		/// <summary>
		/// Returns a friendly string representation for the object.
		/// </summary>
		public override string ToString()
		{
			// An Anzeige of null falls back to the base representation; an empty Anzeige is still
			// returned as it is.
			return Anzeige != null ? Anzeige.ToString() : base.ToString();
		}

		/// <summary>
		/// Returns the current total count of the Object and of related compositions.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			// This type has no compositions, so the count is only the object itself.
			var count = 1;
			return count;
		}

		/// <summary>
		/// Deep copy from a object. Transfers attribute values from the given object,
		/// except Id, Loid, CreatedOn and UpdatedOn attributes.
		/// </summary>
		public virtual void DeepCopyFrom(EMailPostfach source, global::de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
		{
			if (progressObserver != null) progressObserver.IncrementCountAndUpdateMessage((source != null) ? source.ToString() : null);
			base.DeepCopyFrom(source);
			// Quiet mode wraps the assignments so that copying nine attributes does not raise a
			// change notification for each one; the finally block ensures quiet mode is always
			// ended, even if a setter throws.
			StartQuietMode();
			try {
			// A null source clears every attribute to null instead of throwing, so the copy resets
			// this object's values apart from those handled by the base copy.
			Bezeichnung = source == null ? null : source.Bezeichnung;
			Servername = source == null ? null : source.Servername;
			Portnummer = source == null ? null : source.Portnummer;
			Benutzername = source == null ? null : source.Benutzername;
			Passwort = source == null ? null : source.Passwort;
			SslVerschlüsselung = source == null ? null : source.SslVerschlüsselung;
			// The highest fetched id is copied too, so the copy resumes fetching after the same
			// message as the source rather than starting again.
			HöchsteBereitsAbgefragteId = source == null ? null : source.HöchsteBereitsAbgefragteId;
			Anzeige = source == null ? null : source.Anzeige;
			Aktiv = source == null ? null : source.Aktiv;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Deeply preloads all single value members, everything below.
		/// Use sparingly, only if you really know what you are doing.
		/// </summary>
		public override void DeepLoad()
		{
			var timeStart = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
			// Each read is kept only for its side effect of loading the value; the dummy variable
			// is never used afterwards.
			object dummy = Id;
			dummy = Loid;
			dummy = CreatedOn;
			dummy = UpdatedOn;
			dummy = SortKey;
			dummy = Bezeichnung;
			dummy = Servername;
			dummy = Portnummer;
			dummy = Benutzername;
			dummy = Passwort;
			dummy = SslVerschlüsselung;
			dummy = HöchsteBereitsAbgefragteId;
			dummy = Anzeige;
			dummy = Aktiv;
			}
			finally
			{
				StopQuietMode();
				// Logging the duration sits in finally so that it also runs when loading throws.
				Logging.LogDuration(MethodBase.GetCurrentMethod(), timeStart, ToString());
			}
		}

		#region Construction and initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="EMailPostfach"/> class.
		/// </summary>
		protected EMailPostfachBase()
		{
			// Each value object is registered under its column name, and that name must match the
			// strings used in ColumnNames, the database record keys and the XML element names.
			v_Bezeichnung = new StringValue(this, "Bezeichnung");
			v_Servername = new StringValue(this, "Servername");
			v_Portnummer = new IntegerValue(this, "Portnummer");
			v_Benutzername = new StringValue(this, "Benutzername");
			v_Passwort = new StringValue(this, "Passwort");
			v_SslVerschlüsselung = new BooleanValue(this, "SslVerschlüsselung");
			v_HöchsteBereitsAbgefragteId = new IntegerValue(this, "HöchsteBereitsAbgefragteId");
			v_Anzeige = new StringValue(this, "Anzeige");
			v_Aktiv = new BooleanValue(this, "Aktiv");
		}

		#endregion

		#region Database values

		/// <summary>
		/// Attribute Bezeichnung of type string.
		/// </summary>
		public string Bezeichnung
		{
			get
			{
				return v_Bezeichnung._Value;
			}
			set
			{
				// Setters lock on this instance so concurrent writers do not interleave; getters
				// take no lock.
				lock (this)
				{
					v_Bezeichnung._Value = value;
				}
			}
		}

		/// <summary>
		/// Attribute value object for Bezeichnung.
		/// </summary>
		public StringValue v_Bezeichnung { get; }

		/// <summary>
		/// Attribute Servername of type string.
		/// </summary>
		public string Servername
		{
			get
			{
				return v_Servername._Value;
			}
			set
			{
				lock (this)
				{
					v_Servername._Value = value;
				}
			}
		}

		/// <summary>
		/// Attribute value object for Servername.
		/// </summary>
		public StringValue v_Servername { get; }

		/// <summary>
		/// Attribute Portnummer of type int.
		/// </summary>
		public int? Portnummer
		{
			get
			{
				return v_Portnummer._Value;
			}
			set
			{
				lock (this)
				{
					v_Portnummer._Value = value;
				}
			}
		}

		/// <summary>
		/// Attribute value object for Portnummer.
		/// </summary>
		public IntegerValue v_Portnummer { get; }

		/// <summary>
		/// Attribute Benutzername of type string.
		/// </summary>
		public string Benutzername
		{
			get
			{
				return v_Benutzername._Value;
			}
			set
			{
				lock (this)
				{
					v_Benutzername._Value = value;
				}
			}
		}

		/// <summary>
		/// Attribute value object for Benutzername.
		/// </summary>
		public StringValue v_Benutzername { get; }

		/// <summary>
		/// Attribute Passwort of type string.
		/// </summary>
		public string Passwort
		{
			get
			{
				return v_Passwort._Value;
			}
			set
			{
				lock (this)
				{
					v_Passwort._Value = value;
				}
			}
		}

		/// <summary>
		/// Attribute value object for Passwort.
		/// </summary>
		public StringValue v_Passwort { get; }

		/// <summary>
		/// Attribute SslVerschlüsselung of type bool.
		/// </summary>
		public bool? SslVerschlüsselung
		{
			get
			{
				return v_SslVerschlüsselung._Value;
			}
			set
			{
				lock (this)
				{
					v_SslVerschlüsselung._Value = value;
				}
			}
		}

		/// <summary>
		/// Attribute value object for SslVerschlüsselung.
		/// </summary>
		public BooleanValue v_SslVerschlüsselung { get; }

		/// <summary>
		/// Attribute HöchsteBereitsAbgefragteId of type int.
		/// </summary>
		public int? HöchsteBereitsAbgefragteId
		{
			get
			{
				return v_HöchsteBereitsAbgefragteId._Value;
			}
			set
			{
				lock (this)
				{
					v_HöchsteBereitsAbgefragteId._Value = value;
				}
			}
		}

		/// <summary>
		/// Attribute value object for HöchsteBereitsAbgefragteId.
		/// </summary>
		public IntegerValue v_HöchsteBereitsAbgefragteId { get; }

		/// <summary>
		/// Attribute Anzeige of type string.
		/// </summary>
		public string Anzeige
		{
			get
			{
				return v_Anzeige._Value;
			}
			set
			{
				lock (this)
				{
					v_Anzeige._Value = value;
				}
			}
		}

		/// <summary>
		/// Attribute value object for Anzeige.
		/// </summary>
		public StringValue v_Anzeige { get; }

		/// <summary>
		/// Attribute Aktiv of type bool.
		/// </summary>
		public bool? Aktiv
		{
			get
			{
				return v_Aktiv._Value;
			}
			set
			{
				lock (this)
				{
					v_Aktiv._Value = value;
				}
			}
		}

		/// <summary>
		/// Attribute value object for Aktiv.
		/// </summary>
		public BooleanValue v_Aktiv { get; }

		#endregion

		#region Value behavior related code

		/// <summary>
		/// Called on value amendment state change.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Determines if the object has amended attributes.
		/// </summary>
		public override bool IsAmended()
		{
				// Any single amended value, including those checked by the base class, makes the
				// whole object amended; the order only affects how early the check stops.
				if (base.IsAmended()) return true;
				else if (v_Bezeichnung.IsAmended()) return true;
				else if (v_Servername.IsAmended()) return true;
				else if (v_Portnummer.IsAmended()) return true;
				else if (v_Benutzername.IsAmended()) return true;
				else if (v_Passwort.IsAmended()) return true;
				else if (v_SslVerschlüsselung.IsAmended()) return true;
				else if (v_HöchsteBereitsAbgefragteId.IsAmended()) return true;
				else if (v_Anzeige.IsAmended()) return true;
				else if (v_Aktiv.IsAmended()) return true;
				else return false;
		}

		/// <summary>
		/// Reinitializes just the amended values and transient values of the object.
		/// </summary>
		public override void ReinitValues()
		{
			// Every attribute created in the constructor must be reinitialized here as well,
			// otherwise its amendment state would survive the reinit.
			base.ReinitValues();
			v_Bezeichnung.Reinit();
			v_Servername.Reinit();
			v_Portnummer.Reinit();
			v_Benutzername.Reinit();
			v_Passwort.Reinit();
			v_SslVerschlüsselung.Reinit();
			v_HöchsteBereitsAbgefragteId.Reinit();
			v_Anzeige.Reinit();
			v_Aktiv.Reinit();
		}

		/// <summary>
		/// Reinitializes the object to its fresh state.
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}
		
		/// <summary>
		/// Writes single value compositions to the database
		/// if they are dirty (new or modified outside the composition).
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Deletes associated compositions.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}


		/// <summary>
		/// Updates dynamic values.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}

		/// <summary>
		/// Updates the in-memory objects attributes from the database record.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Keys absent from the record leave the current value unchanged, so a partial record
			// updates only the columns it contains.
			if (value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
			if (value.ContainsKey("Servername")) v_Servername.AssignValueQuietly(value["Servername"], "Servername");
			if (value.ContainsKey("Portnummer")) v_Portnummer.AssignValueQuietly(value["Portnummer"], "Portnummer");
			if (value.ContainsKey("Benutzername")) v_Benutzername.AssignValueQuietly(value["Benutzername"], "Benutzername");
			if (value.ContainsKey("Passwort")) v_Passwort.AssignValueQuietly(value["Passwort"], "Passwort");
			if (value.ContainsKey("SslVerschlüsselung")) v_SslVerschlüsselung.AssignValueQuietly(value["SslVerschlüsselung"], "SslVerschlüsselung");
			if (value.ContainsKey("HöchsteBereitsAbgefragteId")) v_HöchsteBereitsAbgefragteId.AssignValueQuietly(value["HöchsteBereitsAbgefragteId"], "HöchsteBereitsAbgefragteId");
			if (value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
			if (value.ContainsKey("Aktiv")) v_Aktiv.AssignValueQuietly(value["Aktiv"], "Aktiv");
		}

		/// <summary>
		/// Adds database update or insert assignments to the given list.
		/// Part of the execution of Store.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			// The assignment list and the parameter list below must name the same columns, because
			// each assignment refers to the parameter of that name.
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Bezeichnung");
			AddUpdateAssignment(assignments, "Servername");
			AddUpdateAssignment(assignments, "Portnummer");
			AddUpdateAssignment(assignments, "Benutzername");
			AddUpdateAssignment(assignments, "Passwort");
			AddUpdateAssignment(assignments, "SslVerschlüsselung");
			AddUpdateAssignment(assignments, "HöchsteBereitsAbgefragteId");
			AddUpdateAssignment(assignments, "Anzeige");
			AddUpdateAssignment(assignments, "Aktiv");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
			AddDbParameter(parameters, "Servername", Servername);
			AddDbParameter(parameters, "Portnummer", Portnummer);
			AddDbParameter(parameters, "Benutzername", Benutzername);
			AddDbParameter(parameters, "Passwort", Passwort);
			AddDbParameter(parameters, "SslVerschlüsselung", SslVerschlüsselung);
			AddDbParameter(parameters, "HöchsteBereitsAbgefragteId", HöchsteBereitsAbgefragteId);
			AddDbParameter(parameters, "Anzeige", Anzeige);
			AddDbParameter(parameters, "Aktiv", Aktiv);
		}

		#endregion

		#region Serialization related code

		/// <summary>
		/// Updates the Object from the given XmlNode.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			foreach (XmlNode childNode in node.ChildNodes)
			{
				var value = childNode.InnerText;
				// This value is read but not used by any case of the switch below.
				var inverseLoid = childNode.Attributes?["Loid"]?.Value;
				// Element names not listed here are ignored, so unknown or base-class elements do
				// not raise an error.
				switch (childNode.Name)
				{
				case "Bezeichnung" :
					Bezeichnung = value;
					break;
				case "Servername" :
					Servername = value;
					break;
				case "Portnummer" :
					// An empty or missing element maps to null rather than 0; any other text must
					// be an invariant-culture integer, otherwise int.Parse throws and the
					// remaining child elements are not applied.
					Portnummer = string.IsNullOrEmpty(value) ? (int?)null : int.Parse(value, global::System.Globalization.CultureInfo.InvariantCulture);
					break;
				case "Benutzername" :
					Benutzername = value;
					break;
				case "Passwort" :
					Passwort = value;
					break;
				case "SslVerschlüsselung" :
					// bool.Parse accepts only "True" or "False" in any letter case, with
					// surrounding whitespace ignored; text such as "1" or "yes" throws and aborts
					// the rest of the update.
					SslVerschlüsselung = string.IsNullOrEmpty(value) ? (bool?)null : bool.Parse(value);
					break;
				case "HöchsteBereitsAbgefragteId" :
					HöchsteBereitsAbgefragteId = string.IsNullOrEmpty(value) ? (int?)null : int.Parse(value, global::System.Globalization.CultureInfo.InvariantCulture);
					break;
				case "Anzeige" :
					Anzeige = value;
					break;
				case "Aktiv" :
					Aktiv = string.IsNullOrEmpty(value) ? (bool?)null : bool.Parse(value);
					break;
				}
			}
		}

		/// <summary>
		/// Writes object content to an XmlWriter.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Bezeichnung", Bezeichnung);
			writer.WriteElement("Servername", Servername);
			writer.WriteElement("Portnummer", Portnummer);
			writer.WriteElement("Benutzername", Benutzername);
			// The password is written to XML just like any other attribute.
			writer.WriteElement("Passwort", Passwort);
			writer.WriteElement("SslVerschlüsselung", SslVerschlüsselung);
			writer.WriteElement("HöchsteBereitsAbgefragteId", HöchsteBereitsAbgefragteId);
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Aktiv", Aktiv);
		}

		/// <summary>
		/// Human-readable name of the entity type, distinct from the table name.
		/// </summary>
		public override string EntityName => "E-Mail-Postfach";
		#endregion

		#region object initialization methods

		/// <summary>
		/// Creates new ValueObjects of this type, sets default values and writes to database.
		/// </summary>
		public static EMailPostfach NewObject()
		{
			return Object.NewObject<EMailPostfach>();
		}

		#endregion

		#region object retrieval methods

		/// <summary>
		/// Maps (loid and id in string) -> (db primary key) for ValueObjects of this type according to the given inversion attribute and it's target object.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var querylistQueryListInverseAttributeName = inverseAttributeName;
			// A target that is not an Object yields a null id, so the lookup then matches rows
			// whose inverse column is null.
			var querylistQueryListInverseAttributeTargetId = inverseAttributeTarget is Object ? ((Object)inverseAttributeTarget).Id : null;
			// Keys combine the display string and the technical id, e.g. "Mailbox A 42", so two
			// mailboxes with the same Anzeige still get distinct keys; objects without an Id are
			// skipped because they have no primary key to map to.
			return (string.IsNullOrEmpty(querylistQueryListInverseAttributeName) ? AllObjects<EMailPostfach>() : ObjectsByValue<EMailPostfach>(querylistQueryListInverseAttributeName, querylistQueryListInverseAttributeTargetId)).Where(x => x.Id.HasValue).ToDictionary(x => string.Format("{0} {1}", (Object)x, x.v_Id.ToTechnicalString()), x => x.Id ?? default(int));
		}

		public static IList<EMailPostfach> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<EMailPostfach>(settings);
		}

		public static EMailPostfach ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<EMailPostfach>(id, settings);
		}

		public static EMailPostfach ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<EMailPostfach>(loid, settings);
		}

		public static EMailPostfach OwnObject()
		{
			return OwnObject<EMailPostfach>();
		}

		public static IList<EMailPostfach> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<EMailPostfach>(columnName, value);
		}

		public static IList<EMailPostfach> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<EMailPostfach>(columnName, value);
		}

		public static IList<EMailPostfach> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<EMailPostfach>(columnName, value);
		}

		public static IList<EMailPostfach> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<EMailPostfach>(columnName, value);
		}

		public static IList<EMailPostfach> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<EMailPostfach>(columnName, value);
		}

		public static IList<EMailPostfach> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<EMailPostfach>(columnName, value);
		}

		public static IList<EMailPostfach> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<EMailPostfach>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(EMailPostfach), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(EMailPostfach), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(EMailPostfach), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			return BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, tableNameInSql);
		}

		#endregion
	}
}
