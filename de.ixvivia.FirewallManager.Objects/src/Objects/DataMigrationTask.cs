using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using System.Data.Common;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using SqlHelper = de.ixvivia.Charis.Objects.SqlHelper;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.FirewallManager.Objects.Objects
{

	/// <summary>
	///	Generated base implementation of <see cref="DataMigrationTask"/>.
	/// </summary>
	///
	public abstract partial class DataMigrationTaskBase : de.ixvivia.Charis.Objects.Objects.DataMigrationTask 
		{
		#region Class and static declarations

		public override string DbTableName
		{
			// The table name is held in a static field so that static query helpers and the
			// instance override always resolve to the same table.
			get { return TableName; }
		}

		public static readonly String TableName = "DataMigrationTask";
		/// <summary>
		/// The column order here is the order GetColumnNamesAsString emits, so a select list built
		/// from it matches this sequence.
		/// </summary>
		public static readonly String[] ColumnNames = new[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "ClassName", "Description"};
		public static readonly String[] AllColumnNames = new[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "ClassName", "Description"};
		public static readonly String[] CompositionPropertyNames = new String[0];
		/// <summary>
		/// Name is the identifying attribute, and ToString falls back to the base text only while
		/// Name is null.
		/// </summary>
		public static readonly String IdentifyingAttributeName = "Name";

		#endregion

		#region Object identifier, toString, hash code support

		public override String ToString()
		{
			return Name != null ? Name.ToString() : base.ToString();
		}

		#endregion

		#region Own attributes and compositions and their accessors

		#endregion

		#region Getting dependents and compositions

		#endregion

		#region Copy, refresh support

		public int GetCompositionObjectsCount()
		{
			// The count is fixed at 1 because this type declares no compositions, so only the
			// object itself is counted.
			var result = 1;
			return result;
		}

		public virtual void DeepCopyFrom(DataMigrationTask source, ProgressObserver progressObserver = null)
		{
			// The progress message is built before the copy, so it shows the source object's
			// entity name and text; with a null source the message is null.
			if (progressObserver != null) progressObserver.IncrementCountAndUpdateMessage((source != null) ? source.EntityName + "-Objekt: " + source.ToString() : null);

			// Base fields are copied first, and the quiet block after it is empty because this
			// type adds no attributes of its own.
			base.DeepCopyFrom(source);

			// Suppress change triggers.
			this.StartQuietMode();
			try
			{

			}
			finally
			{
				// Reset change triggers.
				this.StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			// DateTime.Now is taken before base.DeepLoad so that the logged duration covers the
			// base load as well.
			var start = DateTime.Now;

			base.DeepLoad();

			// Suppress change triggers.
			this.StartQuietMode();
			try
			{
				if (Id == null) { /* object needed for Id mapping and object existence access for composed single value attributes */ }
				if (Loid == null) { /* LOID needed and present in object */ }
				if (CreatedOn == null) { /* creation date needed and present in object */ }
				if (UpdatedOn == null) { /* update date needed and present in object */ }
				if (SortKey == null) { }
			}
			finally
			{
				// Reset change triggers.
				this.StopQuietMode();
				// Logging runs in the finally block, so the duration is recorded even when loading
				// throws.
				Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, this.ToString());
			}
		}

		#endregion

		#region Own lifecycle support

		public override void OnAmended()
		{
			base.OnAmended();
		}

		#endregion

		#region Value support

		public override Boolean IsAmended()
		{
			if (base.IsAmended()) return true;

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		#endregion

		#region Database CRUD support

		protected
			override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		protected
			override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		protected
			override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}

		protected
			override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
		}

		protected
			override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
		}

		#endregion

		#region XML Support

		/// <summary>
		///     Update the object model from a XML node.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			foreach (XmlNode childNode in node.ChildNodes)
			{
				// The locals are read for every child node but are not used, because no element
				// names are matched here.
				var innerText = childNode.InnerText;
				var loid = childNode.Attributes?["Loid"]?.Value;
				switch (childNode.Name)
				{
				}
			}
		}

		/// <summary>
		///     Write the object model to the XML file.
		/// </summary>
		/// 
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
		}

		#endregion

		#region Data object serializing and deserializing

		public DataObjects.DataMigrationTask ToDataObject()
		{
			// The data object carries only plain values; there are no references here, so no Loid
			// lookups are needed.
			return new DataObjects.DataMigrationTask
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Name = Name,
				TechnicalName = TechnicalName,
				ClassName = ClassName,
				Description = Description
			};
		}

		#endregion
		#region Object accessing support

		/// <summary>
		/// This is resolved on every access through ObjectByLoid, so it yields null when no row
		/// with this fixed Loid exists.
		/// </summary>
		public static DataMigrationTask ServerZuweisen => ObjectByLoid(new Guid("cd65f178-38be-46a8-a484-9109cdfb0551"));

		#endregion

		#region Own side of dependency statements

		#endregion

		#region Class access support

		public override String EntityName
		{
			// The entity name is the text used in progress messages by DeepCopyFrom.
			get { return "Datenmigrationsaufgabe"; }
		}

		public static String GetColumnNamesAsString(String prefix)
		{
			// Each column is bracketed and qualified, so prefix "t" gives "t.[Id], t.[Loid], …".
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static DataMigrationTask NewObject()
		{
			return Object.NewObject<DataMigrationTask>();
		}

		public static IDictionary<String, int> KeyIdMap(String inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not an Object gives a null id, so the filtered query then matches
			// on null.
			var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
			return (
				from x in (string.IsNullOrEmpty(inverseAttributeName)
					? AllObjects<DataMigrationTask>()
					: ObjectsByValue<DataMigrationTask>(inverseAttributeName, inverseAttributeTargetId))
				         where x.Id != null
				select x).ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => (int) x.Id);
		}

		/// <summary>
		/// Gets all existing <see cref="DataMigrationTask"/> objects.
		/// </summary>
		///
		/// <param name="settings">The settings is used to determine the data source aka database, the runtime system is
		/// connected with.</param>
		///
		/// <returns>All <see cref="DataMigrationTask"/> objects as a list.</returns>

		public static IList<DataMigrationTask> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<DataMigrationTask>(settings);
		}
		/// <summary>
		/// Gets the <see cref="DataMigrationTask"/> with the specified id.
		/// </summary>
		/// <param name="id"><see cref="Id"/>.</param>
		/// <param name="settings">The settings is used to determine the data source aka database, the runtime system is
		/// connected with.</param>
		///
		/// <returns>The <see cref="DataMigrationTask"/> or null.</returns>

		public static DataMigrationTask ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<DataMigrationTask>(id, settings);
		}

		/// <summary>
		/// Gets the <see cref="DataMigrationTask"/> with the specified loid.
		/// </summary>
		/// <param name="loid"><see cref="Loid"/>.</param>
		/// <param name="settings">The settings is used to determine the data source aka database, the runtime system is
		/// connected with.</param>
		///
		/// <returns>The <see cref="DataMigrationTask"/> or null.</returns>

		public static DataMigrationTask ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<DataMigrationTask>(loid, settings);
		}

		public static DataMigrationTask OwnObject()
		{
			return Object.OwnObject<DataMigrationTask>();
		}

		/// <summary>
		/// Gets all objects with the specified attribute.
		/// </summary>
		///
		/// <param name="columnName">Name of the column.</param>
		/// <param name="value">The searched for value.</param>
		///
		/// <returns>The objects as a list.</returns>

		public static IList<DataMigrationTask> ObjectsByValue(String columnName, Boolean? value)
		{
			return ObjectsByValue<DataMigrationTask>(columnName, value);
		}
		public static IList<DataMigrationTask> ObjectsByValue(String columnName, Guid? value)
		{
			return ObjectsByValue<DataMigrationTask>(columnName, value);
		}
		public static IList<DataMigrationTask> ObjectsByValue(String columnName, DateTime? value)
		{
			return ObjectsByValue<DataMigrationTask>(columnName, value);
		}
		public static IList<DataMigrationTask> ObjectsByValue(String columnName, Int32? value)
		{
			return ObjectsByValue<DataMigrationTask>(columnName, value);
		}
		public static IList<DataMigrationTask> ObjectsByValue(String columnName, Decimal? value)
		{
			return ObjectsByValue<DataMigrationTask>(columnName, value);
		}
		public static IList<DataMigrationTask> ObjectsByValue(String columnName, String value)
		{
			return ObjectsByValue<DataMigrationTask>(columnName, value);
		}

		/// <summary>
		/// Gets all objects satisfying the condition given with the SQL statement.
		/// </summary>
		///
		/// <param name="sql">The SQL statement.</param>
		/// <param name="settings">The settings is used to determine the data source aka database, the runtime system is
		/// connected with.</param>
		///
		/// <returns>The objects as a list.</returns>

		public static IList<DataMigrationTask> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<DataMigrationTask>(sql, settings);
		}

		/// <summary>
		/// Builds a string representing an SQL statement to select the objects with the specified attribute which is matched against the given pattern.
		/// </summary>
		///
		/// <param name="columnName">Name of the column.</param>
		/// <param name="value">The value the objects column must like.</param>
		///
		/// <returns>A string representing an SQL statement.</returns>
		///
		public static String BuildSelectStatementUsingLike(String columnName, object value)
		{
			// A value that is not a string reaches LikeCondition as null.
			return BuildSelectStatement(typeof (DataMigrationTask), new SqlHelper.LikeCondition(columnName, value as string));
		}
		public static String BuildSelectStatement(String columnName, object value)
		{
			return BuildSelectStatement(typeof(DataMigrationTask), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
		}

		/// <summary>
		/// Builds a string representing an SQL statement to select the objects satisfying the condition given with the SQL statement.
		/// </summary>
		///
		/// <param name="condition">The condition.</param>
		///
		/// <returns>A string representing an SQL statement.</returns>
		///
		public static String BuildSelectStatement(SqlHelper.SqlCondition condition)
		{
			return BuildSelectStatement(typeof(DataMigrationTask), condition);
		}

		public static String BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns);
		}

		public static String BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, String name)
		{
			// A single order column is wrapped in an array, and null stays null rather than
			// becoming an empty list.
			return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
		}

		public static String BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns);
		}

		public static String BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, String tableNameInSql)
		{
			return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, tableNameInSql);
		}

		#endregion
	}

	/// <summary>
	/// This concrete class adds nothing, so all behaviour comes from the base and the inherited
	/// framework type.
	/// </summary>
	public class DataMigrationTask : DataMigrationTaskBase, IDataMigrationTask
	{
		#region Constructors
		#endregion
	}
}
