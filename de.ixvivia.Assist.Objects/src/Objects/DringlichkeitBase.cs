/*
 * Defines the abstract persistent base for Dringlichkeit records, which have a single text field,
 * Bezeichnung, on top of the columns the base Object supplies. The Bezeichnung value lives in a
 * StringValue holder created in the constructor, and every persistence hook (amendment checks,
 * reinit, row loading, update SQL, XML and data-object conversion) first calls the base
 * implementation and then handles that one field. Static members wrap the generic lookups of the
 * base class with the Dringlichkeit type, build select statements for the Dringlichkeit table, and
 * expose five fixed records found by constant Loid values.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Assist.Objects.Objects
{
	public abstract class DringlichkeitBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		public override string DbTableName { get { return TableName; } }

		/// <summary>
		/// Shared by DbTableName and the paged query in AllObjects, so the property and the SQL
		/// always name the same table.
		/// </summary>
		public static readonly string TableName = "Dringlichkeit";
		/// <summary>
		/// GetColumnNamesAsString uses this order to build select lists, which must match what row
		/// loading expects.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Bezeichnung" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Bezeichnung" };
		public static readonly string[] CompositionPropertyNames = new string[] {  };

		/// <summary>
		/// Bezeichnung is also the text that ToString returns when it is set.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Bezeichnung";

		public override string ToString()
		{
			// A null Bezeichnung falls back to the base text, so objects without a name still
			// yield a non-null string.
			return Bezeichnung == null ? base.ToString() : Bezeichnung.ToString();
		}

		public int GetCompositionObjectsCount()
		{
			// CompositionPropertyNames is empty, so the count covers only this object.
			int result = 1;
			return result;
		}

		public virtual void DeepCopyFrom(Dringlichkeit source, ProgressObserver progressObserver = null)
		{
			// The observer, when given, counts this copy and shows the source text, or null when
			// there is no source.
			progressObserver?.IncrementCountAndUpdateMessage(source == null ? null : source.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				// A null source clears Bezeichnung instead of throwing; StopQuietMode runs in
				// finally so an exception here cannot leave the object in quiet mode.
				Bezeichnung = source == null ? null : source.Bezeichnung;
			}
			finally { StopQuietMode(); } 
		}

		public override void DeepLoad()
		{
			// The start time is taken before base.DeepLoad so the logged duration includes the
			// base load.
			DateTime loadStart = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (!Id.HasValue) { }
				if (!Loid.HasValue) { }
				if (CreatedOn == null) { }
				if (UpdatedOn == null) { }
				if (SortKey == null) { }
				if (Bezeichnung == null) { }
			}
			finally
			{
				// The duration is logged in finally, so failed loads are traced too.
				StopQuietMode();
				Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), loadStart, ToString());
			}
		}

		protected DringlichkeitBase()
		{
			// The holder is bound to this object and the column name, and must exist before the
			// Bezeichnung property or any hook below touches it.
			v_Bezeichnung = new StringValue(this, "Bezeichnung");
		}

		public string Bezeichnung { get => v_Bezeichnung._Value; set => v_Bezeichnung._Value = value; }

		public StringValue v_Bezeichnung { get; }

		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended()
		{
			// An object counts as amended if the base fields or the Bezeichnung holder report a
			// change.
			if (base.IsAmended()) return true;
			else if (v_Bezeichnung.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			// Base values are reset first, then the Bezeichnung holder.
			v_Bezeichnung.Reinit();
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

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Assignment happens only when the row contains the column, so a partial dictionary
			// leaves Bezeichnung as it was.
			if (value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// This assignment and the parameter added in AddUpdateCommandParameters use the same
			// name and must stay paired.
			AddUpdateAssignment(assignments, "Bezeichnung");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
		}

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					string childNodeInnerText = childNode.InnerText;
					// Read for every child but not used by either case below.
					string childNodeLoid = childNode.Attributes == null || childNode.Attributes["Loid"] == null ? null : childNode.Attributes["Loid"].Value;

					switch (childNode.Name)
					{
						case "Loid":
							// An empty Loid element keeps the current Loid, but the object is
							// written to the database either way before later children are
							// processed.
							if (!String.IsNullOrEmpty(childNodeInnerText))
								Loid = new Guid(childNodeInnerText);
							WriteToDatabase();
							break;
						case "Bezeichnung":
							// Unknown element names are ignored; Bezeichnung takes the inner text
							// as is, so an empty element sets an empty string.
							Bezeichnung = childNodeInnerText;
							break;
					}
				}
			}
			finally { StopQuietMode(); }
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			// Written after the base elements, matching the element name UpdateFromXml reads.
			writer.WriteElement("Bezeichnung", Bezeichnung);
		}

		public Assist.Objects.DataObjects.Dringlichkeit ToDataObject()
		{
			var result = new Assist.Objects.DataObjects.Dringlichkeit();
			result.Id = Id;
			result.Loid = Loid;
			result.CreatedOn = CreatedOn;
			result.UpdatedOn = UpdatedOn;
			result.SortKey = SortKey;
			result.Bezeichnung = Bezeichnung;
			return result;
		}

		public void UpdateFromDataObject(Assist.Objects.DataObjects.Dringlichkeit from)
		{
			// Copies Loid, the timestamps and Bezeichnung; Id and SortKey on this object stay
			// unchanged.
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Bezeichnung = from.Bezeichnung;
		}

		/// <summary>
		/// Each access runs a new ObjectByLoid lookup with a constant Loid, and the result is
		/// whatever that lookup returns for it.
		/// </summary>
		public static Dringlichkeit Blocker
		{
			get { return ObjectByLoid(new Guid("96f2621e-7ede-46c9-a0c0-9ed6e5865a8c"));	}
		}
		public static Dringlichkeit SehrHoch
		{
			get { return ObjectByLoid(new Guid("5a0a6046-37ef-4b7f-b1de-7ac711a4ad34"));	}
		}
		public static Dringlichkeit Hoch
		{
			get { return ObjectByLoid(new Guid("f8a72f2a-2f06-4991-a83a-847bc8848326"));	}
		}
		public static Dringlichkeit Mittel
		{
			get { return ObjectByLoid(new Guid("e44102d4-1be5-4679-ba8c-7e0f52aa62d4"));	}
		}
		public static Dringlichkeit Niedrig
		{
			get { return ObjectByLoid(new Guid("cb15da5b-c68d-48d7-908a-dcfe941c16e8"));	}
		}
		public override string EntityName { get { return "Dringlichkeit"; } }

		public static string GetColumnNamesAsString(string prefix)
		{
			// With prefix "x", the column Id becomes x.[Id], and the entries are joined by
			// ToCommaSeparatedString.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static Dringlichkeit NewObject()
		{
				return NewObject<Dringlichkeit>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// Without an attribute name all objects are used, otherwise those whose column holds
			// the target's Id; objects without an Id are skipped, and each key is the object's
			// text, a space and the technical form of its Id, so equal keys make ToDictionary
			// throw.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<Dringlichkeit> AllObjects(de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
		{
			return AllObjects<Dringlichkeit>(settings);
		}

		public static IList<Dringlichkeit> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most ten rows, ordered by UpdatedOn and then Id, after the knownUpTo
			// condition; callers append joins and conditions, which must begin with their own
			// connector since the where clause starts with 1=1.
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
			return ObjectsUsingSql<Dringlichkeit>(sql);
		}

		public static Dringlichkeit ObjectById(int? id, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
		{
			return ObjectById<Dringlichkeit>(id, settings);
		}

		public static Dringlichkeit ObjectByLoid(Guid? loid, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
		{
			return ObjectByLoid<Dringlichkeit>(loid, settings);
		}

		public static Dringlichkeit OwnObject()
		{
				return OwnObject<Dringlichkeit>();
		}

		public static IList<Dringlichkeit> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<Dringlichkeit>(columnName, value);
		}

		public static IList<Dringlichkeit> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<Dringlichkeit>(columnName, value);
		}

		public static IList<Dringlichkeit> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<Dringlichkeit>(columnName, value);
		}

		public static IList<Dringlichkeit> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<Dringlichkeit>(columnName, value);
		}

		public static IList<Dringlichkeit> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<Dringlichkeit>(columnName, value);
		}

		public static IList<Dringlichkeit> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<Dringlichkeit>(columnName, value);
		}

		public static IList<Dringlichkeit> ObjectsUsingSql(string sql, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
		{
				return ObjectsUsingSql<Dringlichkeit>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A non-string value becomes null through the as cast before it reaches LikeCondition.
			return BuildSelectStatement(typeof(Dringlichkeit), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(Dringlichkeit), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(Dringlichkeit), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(Dringlichkeit), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array, and null stays null rather than
			// becoming an empty array.
			return BuildSelectStatement(typeof(Dringlichkeit), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(Dringlichkeit), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(Dringlichkeit), condition, orderByColumns, tableNameInSql);
		}
	}
}
