/*
 * Maps the Mitarbeiter table onto an object whose nine own columns are each held by a value-holder
 * object. The constructor creates those holders, and the typed properties read and write through
 * them. Each lifecycle override of the base Object adds the same nine columns to the base step:
 * amendment checks, reinitialising, quiet reload from a column dictionary, building UPDATE
 * assignments and parameters, and XML import and export. The static helpers at the end pass
 * Mitarbeiter as the type to the generic base queries and SQL builders, so callers get typed lists
 * and statements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using System;
using System.Data.Common;
using System.Reflection;

namespace de.ixvivia.Progress.Objects.Objects
{
	public abstract class MitarbeiterBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		// simple value constants
		public static readonly string TableName = "Mitarbeiter";
		/// <summary>
		/// Both arrays list the same fourteen columns. The first five (Id, Loid, CreatedOn,
		/// UpdatedOn, SortKey) have no value holder in this class. The other nine each have a
		/// holder below. GetColumnNamesAsString builds its list from ColumnNames.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id","Loid","CreatedOn","UpdatedOn","SortKey","Anzeige","Personalnummer","Vorname","Nachname","Fremdorganisation","Ausgetreten","EMailAdresse","ForeColor","BackColor" };
		public static readonly string[] AllColumnNames = new string[] { "Id","Loid","CreatedOn","UpdatedOn","SortKey","Anzeige","Personalnummer","Vorname","Nachname","Fremdorganisation","Ausgetreten","EMailAdresse","ForeColor","BackColor" };
		/// <summary>
		/// Empty, because this type declares no composition properties.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[0];
		/// <summary>
		/// Anzeige names the record, and ToString returns it when it is set.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Anzeige";
		public override string DbTableName => "Mitarbeiter";

		public override string ToString()
		{
			return Anzeige == null ? base.ToString() : Anzeige.ToString();
		}

		/// <summary>
		/// Always returns 1. No compositions are counted besides the object itself.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var count = 1;
			return count;
		}

		/// <summary>
		/// Copies the nine own values after the base copy. If source is null, every one of them
		/// becomes null and the progress message is null. The assignments run between
		/// StartQuietMode and StopQuietMode, and the finally block ends quiet mode even if a setter
		/// throws.
		/// </summary>
		public virtual void DeepCopyFrom(Mitarbeiter source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();

			try {
				Anzeige = source?.Anzeige;
				Personalnummer = source?.Personalnummer;
				Vorname = source?.Vorname;
				Nachname = source?.Nachname;
				Fremdorganisation = source?.Fremdorganisation;
				Ausgetreten = source?.Ausgetreten;
				EMailAdresse = source?.EMailAdresse;
				ForeColor = source?.ForeColor;
				BackColor = source?.BackColor;


			}
			finally {
				StopQuietMode();
			}
		}

		/// <summary>
		/// Reads every column property once and discards the value, so whatever work the getters do
		/// happens now, inside quiet mode. The finally block ends quiet mode and logs the time
		/// taken since start, labelled with ToString, even if a read throws.
		/// </summary>
		public override void DeepLoad()
		{
			var start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();

			try {
				_ = Id;
				_ = Loid;
				_ = CreatedOn;
				_ = UpdatedOn;
				_ = SortKey;
				_ = Anzeige;
				_ = Personalnummer;
				_ = Vorname;
				_ = Nachname;
				_ = Fremdorganisation;
				_ = Ausgetreten;
				_ = EMailAdresse;
				_ = ForeColor;
				_ = BackColor;

			}
			finally {
				StopQuietMode();
				Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}

		/// <summary>
		/// Every holder must be created here, before any property is used. Each property
		/// dereferences its holder, so a missing one would throw a NullReferenceException. Each
		/// holder is given this object and its column name. Ausgetreten uses a boolean holder and
		/// EMailAdresse an e-mail holder, and the rest are string holders.
		/// </summary>
		protected MitarbeiterBase() : base()
		{

			// init value handler
			v_Anzeige = new StringValue(this, "Anzeige");
			v_Personalnummer = new StringValue(this, "Personalnummer");
			v_Vorname = new StringValue(this, "Vorname");
			v_Nachname = new StringValue(this, "Nachname");
			v_Fremdorganisation = new StringValue(this, "Fremdorganisation");
			v_Ausgetreten = new BooleanValue(this, "Ausgetreten");
			v_EMailAdresse = new EmailAddressValue(this, "EMailAdresse");
			v_ForeColor = new StringValue(this, "ForeColor");
			v_BackColor = new StringValue(this, "BackColor");

		}
		#region simple values

		/// <summary>
		/// The same pattern holds for all nine properties: the getter reads the holder's _Value
		/// without locking, and the setter locks on this instance while it writes.
		/// </summary>
		public string Anzeige { 
			get {
				return v_Anzeige._Value;
			}
			set {
				lock (this) {
					v_Anzeige._Value = value;
				}
			}
		}
		public StringValue v_Anzeige { get; }

		public string Personalnummer { 
			get {
				return v_Personalnummer._Value;
			}
			set {
				lock (this) {
					v_Personalnummer._Value = value;
				}
			}
		}
		public StringValue v_Personalnummer { get; }

		public string Vorname { 
			get {
				return v_Vorname._Value;
			}
			set {
				lock (this) {
					v_Vorname._Value = value;
				}
			}
		}
		public StringValue v_Vorname { get; }

		public string Nachname { 
			get {
				return v_Nachname._Value;
			}
			set {
				lock (this) {
					v_Nachname._Value = value;
				}
			}
		}
		public StringValue v_Nachname { get; }

		public string Fremdorganisation { 
			get {
				return v_Fremdorganisation._Value;
			}
			set {
				lock (this) {
					v_Fremdorganisation._Value = value;
				}
			}
		}
		public StringValue v_Fremdorganisation { get; }

		/// <summary>
		/// Nullable, so null means no value. UpdateFromXml turns empty element text into null here.
		/// </summary>
		public bool? Ausgetreten { 
			get {
				return v_Ausgetreten._Value;
			}
			set {
				lock (this) {
					v_Ausgetreten._Value = value;
				}
			}
		}
		public BooleanValue v_Ausgetreten { get; }

		public string EMailAdresse { 
			get {
				return v_EMailAdresse._Value;
			}
			set {
				lock (this) {
					v_EMailAdresse._Value = value;
				}
			}
		}
		public EmailAddressValue v_EMailAdresse { get; }

		public string ForeColor { 
			get {
				return v_ForeColor._Value;
			}
			set {
				lock (this) {
					v_ForeColor._Value = value;
				}
			}
		}
		public StringValue v_ForeColor { get; }

		public string BackColor { 
			get {
				return v_BackColor._Value;
			}
			set {
				lock (this) {
					v_BackColor._Value = value;
				}
			}
		}
		public StringValue v_BackColor { get; }

		#endregion
		#region helper methods

		public override void OnAmended()
		{
			base.OnAmended();
		}
		/// <summary>
		/// Checks the base first, then each holder in turn, and returns true at the first amended
		/// one. It returns false only when nothing is amended.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended())
				return true;
			if (v_Anzeige.IsAmended())
				return true;
			if (v_Personalnummer.IsAmended())
				return true;
			if (v_Vorname.IsAmended())
				return true;
			if (v_Nachname.IsAmended())
				return true;
			if (v_Fremdorganisation.IsAmended())
				return true;
			if (v_Ausgetreten.IsAmended())
				return true;
			if (v_EMailAdresse.IsAmended())
				return true;
			if (v_ForeColor.IsAmended())
				return true;
			if (v_BackColor.IsAmended())
				return true;


			return false;
		}

		/// <summary>
		/// Reinitialises the base values, then each of the nine holders.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Anzeige.Reinit();
			v_Personalnummer.Reinit();
			v_Vorname.Reinit();
			v_Nachname.Reinit();
			v_Fremdorganisation.Reinit();
			v_Ausgetreten.Reinit();
			v_EMailAdresse.Reinit();
			v_ForeColor.Reinit();
			v_BackColor.Reinit();
		}

		/// <summary>
		/// This override and the next four only call the base, since this type has no compositions
		/// or dynamic values of its own.
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		#endregion

		#region save & delete

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		#endregion

		#region reload

		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}
		/// <summary>
		/// Only keys present in the dictionary are assigned. A missing column keeps its current
		/// value. The holders are assigned quietly, unlike the public setters used by DeepCopyFrom
		/// and UpdateFromXml.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Anzeige"))
				v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
			if (value.ContainsKey("Personalnummer"))
				v_Personalnummer.AssignValueQuietly(value["Personalnummer"], "Personalnummer");
			if (value.ContainsKey("Vorname"))
				v_Vorname.AssignValueQuietly(value["Vorname"], "Vorname");
			if (value.ContainsKey("Nachname"))
				v_Nachname.AssignValueQuietly(value["Nachname"], "Nachname");
			if (value.ContainsKey("Fremdorganisation"))
				v_Fremdorganisation.AssignValueQuietly(value["Fremdorganisation"], "Fremdorganisation");
			if (value.ContainsKey("Ausgetreten"))
				v_Ausgetreten.AssignValueQuietly(value["Ausgetreten"], "Ausgetreten");
			if (value.ContainsKey("EMailAdresse"))
				v_EMailAdresse.AssignValueQuietly(value["EMailAdresse"], "EMailAdresse");
			if (value.ContainsKey("ForeColor"))
				v_ForeColor.AssignValueQuietly(value["ForeColor"], "ForeColor");
			if (value.ContainsKey("BackColor"))
				v_BackColor.AssignValueQuietly(value["BackColor"], "BackColor");

		}

		#endregion

		#region create & update & delete using ADO.NET

		/// <summary>
		/// Names the same nine columns as AddUpdateCommandParameters. A new column must be added to
		/// both so the UPDATE assignments and the parameters match.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Anzeige");
			AddUpdateAssignment(assignments, "Personalnummer");
			AddUpdateAssignment(assignments, "Vorname");
			AddUpdateAssignment(assignments, "Nachname");
			AddUpdateAssignment(assignments, "Fremdorganisation");
			AddUpdateAssignment(assignments, "Ausgetreten");
			AddUpdateAssignment(assignments, "EMailAdresse");
			AddUpdateAssignment(assignments, "ForeColor");
			AddUpdateAssignment(assignments, "BackColor");

		}
		/// <summary>
		/// Passes the current property values, including nulls, as the parameters for the nine
		/// columns named in AddUpdateAssignments.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Anzeige",Anzeige);
			AddDbParameter(parameters, "Personalnummer",Personalnummer);
			AddDbParameter(parameters, "Vorname",Vorname);
			AddDbParameter(parameters, "Nachname",Nachname);
			AddDbParameter(parameters, "Fremdorganisation",Fremdorganisation);
			AddDbParameter(parameters, "Ausgetreten",Ausgetreten);
			AddDbParameter(parameters, "EMailAdresse",EMailAdresse);
			AddDbParameter(parameters, "ForeColor",ForeColor);
			AddDbParameter(parameters, "BackColor",BackColor);

		}

		#endregion

		#region xml import & export

		/// <summary>
		/// Child elements with other names are skipped. A column whose element is missing keeps its
		/// value. Values go through the public setters, so they take the same path as ordinary
		/// property writes.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			foreach(XmlNode childNode in node.ChildNodes)
			{
				var childInnerText = childNode.InnerText;
				var childLoid = childNode.Attributes?["Loid"]?.Value;
				switch (childNode.Name)
				{
					case "Anzeige":
						Anzeige = childInnerText;
						break;
					case "Personalnummer":
						Personalnummer = childInnerText;
						break;
					case "Vorname":
						Vorname = childInnerText;
						break;
					case "Nachname":
						Nachname = childInnerText;
						break;
					case "Fremdorganisation":
						Fremdorganisation = childInnerText;
						break;
					case "Ausgetreten":
						// Empty text gives null. Otherwise bool.Parse accepts "true" or "false" in
						// any letter case and throws a FormatException for anything else, such as
						// "1".
						Ausgetreten = string.IsNullOrEmpty(childInnerText) ? default(bool?): bool.Parse(childInnerText);
						break;
					case "EMailAdresse":
						EMailAdresse = childInnerText;
						break;
					case "ForeColor":
						ForeColor = childInnerText;
						break;
					case "BackColor":
						BackColor = childInnerText;
						break;
				}
			}
		}

		/// <summary>
		/// Writes, after the base elements, the same nine element names that UpdateFromXml reads,
		/// so exported XML can be read back in.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Personalnummer", Personalnummer);
			writer.WriteElement("Vorname", Vorname);
			writer.WriteElement("Nachname", Nachname);
			writer.WriteElement("Fremdorganisation", Fremdorganisation);
			writer.WriteElement("Ausgetreten", Ausgetreten);
			writer.WriteElement("EMailAdresse", EMailAdresse);
			writer.WriteElement("ForeColor", ForeColor);
			writer.WriteElement("BackColor", BackColor);
		}

		public override string EntityName =>					"Mitarbeiter";

		#endregion

		#region ado.net static helper functions

		/// <summary>
		/// Prefixes each column name with the given prefix and a dot, then joins them
		/// comma-separated. For example, prefix "m" gives m.Id, m.Loid and so on through
		/// m.BackColor.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return Array.ConvertAll(ColumnNames, name => prefix + "." + name).ToCommaSeparatedString();
		}

		/// <summary>
		/// Without an attribute name it maps all objects. Otherwise it maps the objects whose
		/// column equals the target's Id. That Id is null when the target is null or not a base
		/// Object, and because it is an int?, the int? overload of ObjectsByValue is used. Objects
		/// with a null Id are left out. Each key is ToString plus a space plus the technical text
		/// of the Id. ToDictionary throws an ArgumentException if two keys are equal.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id != null)
				.ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), y => y.Id ?? 0);
		}

		/// <summary>
		/// This wrapper and the next four call the generic base method of the same name with
		/// Mitarbeiter as the type argument.
		/// </summary>
		public static IList<Mitarbeiter> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<Mitarbeiter>(settings);
		}

		public static Mitarbeiter NewObject()
		{
			return NewObject<Mitarbeiter>();
		}

		public static Mitarbeiter ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<Mitarbeiter>(id, settings);
		}

		public static Mitarbeiter ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<Mitarbeiter>(loid, settings);
		}

		public static Mitarbeiter OwnObject()
		{
			return OwnObject<Mitarbeiter>();
		}

		/// <summary>
		/// One overload exists per value type, so the call is decided at compile time. Each passes
		/// null as the third argument.
		/// </summary>
		public static IList<Mitarbeiter> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<Mitarbeiter>(columnName, value, null);
		}
		public static IList<Mitarbeiter> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<Mitarbeiter>(columnName, value, null);
		}
		public static IList<Mitarbeiter> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<Mitarbeiter>(columnName, value, null);
		}
		public static IList<Mitarbeiter> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<Mitarbeiter>(columnName, value, null);
		}
		public static IList<Mitarbeiter> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<Mitarbeiter>(columnName, value, null);
		}
		public static IList<Mitarbeiter> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<Mitarbeiter>(columnName, value, null);
		}

		public static IList<Mitarbeiter> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<Mitarbeiter>(sql, settings);
		}

		/// <summary>
		/// A value that is not a string reaches the LIKE condition as null.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(Mitarbeiter), new de.ixvivia.Charis.Objects.SqlHelper.LikeCondition(columnName, value as string));
		}
		/// <summary>
		/// Builds an equality condition on the named column with the value unchanged.
		/// </summary>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(Mitarbeiter), new de.ixvivia.Charis.Objects.SqlHelper.EqualCondition(new de.ixvivia.Charis.Objects.SqlHelper.EqualColumn(columnName), value));
		}
		public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition)
		{
			return BuildSelectStatement(typeof(Mitarbeiter), condition, null);
		}
		public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(Mitarbeiter), condition, orderByColumns);
		}
		public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name)
		{
			// A single OrderByColumn is wrapped in a one-element array, and null stays null. name
			// goes in the same position as tableNameInSql in the last overload.
			return BuildSelectStatement(typeof(Mitarbeiter), condition, orderByColumns == null ? null : new de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn[] { orderByColumns }, name);
		}
		public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(Mitarbeiter), condition, orderByColumns);
		}
		public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(Mitarbeiter), condition, orderByColumns, tableNameInSql);
		}

		#endregion

	}
}
