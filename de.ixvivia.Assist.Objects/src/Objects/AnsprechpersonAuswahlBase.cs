using System;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using DateValue = de.ixvivia.Charis.Objects.Values.DateValue;
using StringValue = de.ixvivia.Charis.Objects.Values.StringValue;
using TimeValue = de.ixvivia.Charis.Objects.Values.TimeValue;

/*
 * This file is generated. Do not make any manual changes.
 * If you want to make changes make sure they are not overwritten during the development.
 * To make changes in this class do not modify or extend this class,
 * but modify or extend the class {@link AnsprechpersonAuswahl}.
 */
#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider adding the 'required' modifier
namespace de.ixvivia.Assist.Objects.Objects
{
	public abstract partial class AnsprechpersonAuswahlBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		/// <summary>
		/// The name of the associated database table providing persistent storage.
		/// </summary>
		public override string DbTableName => TableName;

		/// <summary>
		/// The database table providing persistent storage.
		/// </summary>
		public static readonly string TableName = "AnsprechpersonAuswahl";

		/// <summary>
		/// The database table columns which contain (serialized) object data (all single value attributes, maybe redundant).
		/// </summary>
		public static readonly string[] AllColumnNames = {"Id",  "Loid",  "CreatedOn",  "UpdatedOn",  "SortKey",  "Ansprechperson",  "EMailAdresse",  "Name",  "Organisation",  "ParameterFürEMailVersand" };

		/// <summary>
		/// The columns of the database table providing persistent storage of data to be loaded for the 'large', i.e. persistent version of this object.
		/// </summary>
		public static readonly string[] ColumnNames = {"Id",  "Loid",  "CreatedOn",  "UpdatedOn",  "SortKey",  "Ansprechperson",  "EMailAdresse",  "Name",  "Organisation",  "ParameterFürEMailVersand" };

		/// <summary>
		/// The array of composition property names of this type (cf. {@link Object#CompositionPropertyNames()}).
		/// </summary>
		public static readonly string[] CompositionPropertyNames = {};

		/// <summary>
		/// The name of the identifying attribute if defined. Identifying is some value which shall be rarely changed but unique.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "";

		/// <returns>the count of this object and all of its compositions</returns>
		public int GetCompositionObjectsCount()
		{
			// The count is always 1, because this type has no composition properties.
			int count = 1;
			return count;
		}

		/// <summary>
		/// Copy all possible values from the source comprising all composition objects.
		/// </summary>
		/// <param name="source">the non-null object to copy from</param>
		/// <param name="progressObserver">the optional observer to lookup for user cancellation requests</param>
		/// <exception cref="System.ArgumentException">if object states check fails</exception>
		/// <exception cref="Charis.Tools.LogicalException">on user cancellation request</exception>
		public virtual void DeepCopyFrom(AnsprechpersonAuswahl source, ProgressObserver? progressObserver = default)
		{
			// The copy is counted before any values are taken over, so a cancellation request is
			// seen first.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			
			// Primitive value attributes
			try {
				// Quiet mode is ended in the finally block, so it is left even when an assignment
				// throws.
				StartQuietMode();

				// Single value attributes
				Ansprechperson = source?.Ansprechperson;
				EMailAdresse = source?.EMailAdresse;
				Name = source?.Name;
				Organisation = source?.Organisation;
			}
			finally {
				StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			// The start time is taken before base.DeepLoad, so the logged duration includes the
			// base load.
			var start = DateTime.Now;
			// Trigger load on all single value compositions
			base.DeepLoad();
			try {
				StartQuietMode();

				// Load single value attributes
				if (!Id.HasValue) {}
				if (!Loid.HasValue) {}
				if (!CreatedOn.HasValue) {}
				if (!UpdatedOn.HasValue) {}
				if (!SortKey.HasValue) {}
				if (Ansprechperson == null) {}
				if (EMailAdresse == null) {}
				if (Name == null) {}
				if (Organisation == null) {}

				// Load single value compositions
				if (ParameterFürEMailVersand == null) {}
			}
			finally {
				StopQuietMode();
				Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}

		protected AnsprechpersonAuswahlBase()
		{
			// The column names given to the value holders are the ones used in ColumnNames and in
			// the update, XML and data object methods.
			v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson", false);
			v_EMailAdresse = new ReferenceByIdValue<EMailAdresse>(this, "EMailAdresse", false);
			v_Name = new StringValue(this, "Name");
			v_Organisation = new StringValue(this, "Organisation");
			v_ParameterFürEMailVersand = new ReferenceByIdValue<ParameterFürEMailVersand>(this, "ParameterFürEMailVersand", false);
		}

		public Ansprechperson Ansprechperson {
			get
			{
				return v_Ansprechperson._Value;
			}
			set {
				// An equal value is not written to the holder, so assigning the current reference
				// again does nothing.
				if(!Equals(v_Ansprechperson._Value, value)) {
					v_Ansprechperson._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }

		public EMailAdresse EMailAdresse {
			get
			{
				return v_EMailAdresse._Value;
			}
			set {
				if(!Equals(v_EMailAdresse._Value, value)) {
					v_EMailAdresse._Value = value;
				}
			}
		}
		public ReferenceByIdValue<EMailAdresse> v_EMailAdresse { get; }

		public string? Name {
			get
			{
				return v_Name._Value;
			}
			set {
				// Unlike the reference properties, string values are always passed on to the
				// holder, even when unchanged.
				v_Name._Value = value;
			}
		}
		public StringValue v_Name { get; }

		public string? Organisation {
			get
			{
				return v_Organisation._Value;
			}
			set {
				v_Organisation._Value = value;
			}
		}
		public StringValue v_Organisation { get; }

		public ParameterFürEMailVersand ParameterFürEMailVersand {
			get
			{
				return v_ParameterFürEMailVersand._Value;
			}
			set {
				if(!Equals(v_ParameterFürEMailVersand._Value, value)) {
					v_ParameterFürEMailVersand._Value = value;
				}
			}
		}
		public ReferenceByIdValue<ParameterFürEMailVersand> v_ParameterFürEMailVersand { get; }

		public override void OnAmended()
		{
			base.OnAmended();
			// The amendment is passed on to the parameter object when one is set.
			ParameterFürEMailVersand?.OnAmended();
		}

		public override bool IsAmended()
		{
			// Returns at the first amended value. The base values are checked before the own ones.
			if (base.IsAmended()) return true;
			if (v_Ansprechperson.IsAmended()) return true;
			if (v_EMailAdresse.IsAmended()) return true;
			if (v_Name.IsAmended()) return true;
			if (v_Organisation.IsAmended()) return true;
			if (v_ParameterFürEMailVersand.IsAmended()) return true;

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Ansprechperson.Reinit();
			v_EMailAdresse.Reinit();
			v_Name.Reinit();
			v_Organisation.Reinit();
			v_ParameterFürEMailVersand.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
			
		}

		protected override void WriteSingleValueCompositions()
		{
			// Write Single value compositions
			base.WriteSingleValueCompositions();

		}

		/// <summary>
		/// Delete all compositions of this object
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();

		}

		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();

			// The referenced parameter object is refreshed along with this one, and skipped when
			// it is null.
			ParameterFürEMailVersand?.Refresh();
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			// Primitive values
			if (value.ContainsKey("Ansprechperson")) v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson");
			// Keys that are absent leave the current value untouched, so a partial dictionary
			// updates only the columns it contains.
			if (value.ContainsKey("EMailAdresse")) v_EMailAdresse.AssignValueQuietly(value["EMailAdresse"], "EMailAdresse");
			if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
			if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			// Single value compositions
			if (value.ContainsKey("ParameterFürEMailVersand")) v_ParameterFürEMailVersand.AssignValueQuietly(value["ParameterFürEMailVersand"], "ParameterFürEMailVersand");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);

			// Single value attributes
			AddUpdateAssignment(assignments, "Ansprechperson");
			AddUpdateAssignment(assignments, "EMailAdresse");
			AddUpdateAssignment(assignments, "Name");
			AddUpdateAssignment(assignments, "Organisation");
			// Single value compositions
			AddUpdateAssignment(assignments, "ParameterFürEMailVersand");
			
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			
			// Single value attributes
			AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
			// References are stored by their Id, not by the object. These are the same five column
			// names that AddUpdateAssignments lists.
			AddDbParameter(parameters, "EMailAdresse", v_EMailAdresse.Id);
			AddDbParameter(parameters, "Name", Name);
			AddDbParameter(parameters, "Organisation", Organisation);
			// Single value compositions
			AddDbParameter(parameters, "ParameterFürEMailVersand", v_ParameterFürEMailVersand.Id);
			
		}

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			try {
				StartQuietMode();
				foreach (XmlNode childNode in node.ChildNodes)
				{
					string value = childNode.InnerText;
					string? loid = childNode.Attributes?["Loid"]?.Value;

					switch (childNode.Name)
					{
						case "Loid":
							if (!string.IsNullOrEmpty(value)) {
								// A non-empty text that is not a GUID throws a FormatException
								// here.
								Loid = new Guid(value);
								// This write happens inside quiet mode and before the later child
								// elements are read. Moving the Loid element after them changes
								// what gets stored.
								WriteToDatabase(true);
							}
							break;
						case "Ansprechperson":
							// With a Loid attribute, the lookup is by Loid and falls back to the
							// "Anzeige" value if nothing matches. Without one, only "Anzeige" is
							// used. A Loid attribute that is not a GUID makes Guid.Parse throw.
							Ansprechperson = string.IsNullOrEmpty(loid) ? Object.ObjectByValue<Ansprechperson>("Anzeige", value) : Object.ObjectByValue<Ansprechperson>("Loid", Guid.Parse(loid)) ?? Object.ObjectByValue<Ansprechperson>("Anzeige", value);
							break;
						case "EMailAdresse":
							EMailAdresse = string.IsNullOrEmpty(loid) ? Object.ObjectByValue<EMailAdresse>("Anzeige", value) : Object.ObjectByValue<EMailAdresse>("Loid", Guid.Parse(loid)) ?? Object.ObjectByValue<EMailAdresse>("Anzeige", value);
							break;
						case "Name":
							Name = value;
							break;
						case "Organisation":
							Organisation = value;
							break;

						case "ParameterFürEMailVersand":
							// This reference is resolved only by Loid, never by display text. A
							// missing or empty Loid attribute clears it to null.
							ParameterFürEMailVersand = string.IsNullOrEmpty(loid) ? null : Object.ObjectByValue<ParameterFürEMailVersand>("Loid", Guid.Parse(loid));
							break;
						default:
							break;
					}
				}
			}
			finally {
				StopQuietMode();
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			// Write the object of the base class
			base.WriteXml(writer);

			// Write value attributes
			writer.WriteElement("Ansprechperson", Ansprechperson);
			writer.WriteElement("EMailAdresse", EMailAdresse);
			writer.WriteElement("Name", Name);
			writer.WriteElement("Organisation", Organisation);
			// Write value compositions
			writer.WriteElement("ParameterFürEMailVersand", ParameterFürEMailVersand);
		}

		/// <summary>
		/// Create a Charis service object containing the values of this object.
		/// </summary>
		/// <returns> Charis service object of this object</returns>
		public DataObjects.AnsprechpersonAuswahl ToDataObject()
		{
			return new DataObjects.AnsprechpersonAuswahl()
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Ansprechperson = Ansprechperson?.Loid,
				EMailAdresse = EMailAdresse?.Loid,
				Name = Name,
				Organisation = Organisation,
				ParameterFürEMailVersand = ParameterFürEMailVersand?.Loid,
			};
		}

		/// <summary>
		/// Update this object from the Charis service data object 
		/// </summary>
		/// <param name="from">the Charis service data object to update from</param>
		public void UpdateFromDataObject(DataObjects.AnsprechpersonAuswahl from)
		{
			// Id and SortKey are left as they are. References are looked up by Loid, so an unknown
			// Loid gives null.
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Ansprechperson = Object.ObjectByLoid<Ansprechperson>(from.Ansprechperson);
			EMailAdresse = Object.ObjectByLoid<EMailAdresse>(from.EMailAdresse);
			Name = from.Name;
			Organisation = from.Organisation;
			ParameterFürEMailVersand = Object.ObjectByLoid<ParameterFürEMailVersand>(from.ParameterFürEMailVersand);
		}

		public override string EntityName => "Ansprechperson Auswahl";

		public static string GetColumnNamesAsString(string prefix)
		{
			// Gives one bracketed, prefixed entry per item in ColumnNames. For prefix "x" the
			// first entry is x.[Id].
			return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
		}

		public static AnsprechpersonAuswahl NewObject()
		{
			return Object.NewObject<AnsprechpersonAuswahl>();
		}
	
		public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = default, object? inverseAttributeTarget = default)
		{
			int? id = (inverseAttributeTarget as Object)?.Id;
			// An empty attribute name means all objects. Otherwise objects are filtered by the
			// target's Id, and that Id is null when the target is not an Object.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id))
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.Value)
				;
		}

		/// <returns>a list of all objects of type AnsprechpersonAuswahl</returns>
		public static IList<AnsprechpersonAuswahl> AllObjects(DatabaseSettings? settings = default)
		{
			return Object.AllObjects<AnsprechpersonAuswahl>(settings);
		}

		/// <summary>
		/// makes all objects known and determines all of its values
		/// </summary>
		public static IList<AnsprechpersonAuswahl> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most 10 rows. Ordering by UpdatedOn, with Id as the tie-break, keeps rows
			// that have equal timestamps in a fixed order. "1=1" lets additionalConditions start
			// with "and". Both extra strings are inserted into the SQL text as given.
			string sql = $@"select top 10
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

			return ObjectsUsingSql<AnsprechpersonAuswahl>(sql);
		}

		public static AnsprechpersonAuswahl? ObjectById(int? id, DatabaseSettings? settings = default)
		{
			return Object.ObjectById<AnsprechpersonAuswahl>(id, settings);
		}

		public static AnsprechpersonAuswahl? ObjectByLoid(Guid? loid, DatabaseSettings? settings = default)
		{
			return Object.ObjectByLoid<AnsprechpersonAuswahl>(loid, settings);
		}

		public static AnsprechpersonAuswahl OwnObject()
		{
			return Object.OwnObject<AnsprechpersonAuswahl>();
		}

		public static IList<AnsprechpersonAuswahl> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<AnsprechpersonAuswahl>(columnName, value);
		}

		public static IList<AnsprechpersonAuswahl> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<AnsprechpersonAuswahl>(columnName, value);
		}

		public static IList<AnsprechpersonAuswahl> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<AnsprechpersonAuswahl>(columnName, value);
		}

		public static IList<AnsprechpersonAuswahl> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<AnsprechpersonAuswahl>(columnName, value);
		}

		public static IList<AnsprechpersonAuswahl> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<AnsprechpersonAuswahl>(columnName, value);
		}

		public static IList<AnsprechpersonAuswahl> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<AnsprechpersonAuswahl>(columnName, value);
		}

		public static IList<AnsprechpersonAuswahl> ObjectsUsingSql(string sql, DatabaseSettings? settings = default)
		{
			return Object.ObjectsUsingSql<AnsprechpersonAuswahl>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object? value)
		{
			// A value that is not a string reaches LikeCondition as null.
			return BuildSelectStatement(typeof(AnsprechpersonAuswahl), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object? value)
		{
			return BuildSelectStatement(typeof(AnsprechpersonAuswahl), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(AnsprechpersonAuswahl), condition);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns)
		{
			return BuildSelectStatement(typeof(AnsprechpersonAuswahl), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name)
		{
			// A single order column is wrapped in a one-element array, and null stays null.
			return BuildSelectStatement(typeof(AnsprechpersonAuswahl), condition, orderByColumns == null ? null : new OrderByColumn[]{orderByColumns}, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
		{
			return BuildSelectStatement(typeof(AnsprechpersonAuswahl), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(AnsprechpersonAuswahl), condition, orderByColumns, tableNameInSql);
		}
	}
}
#pragma warning restore CS8618
