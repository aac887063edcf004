#nullable enable
namespace de.ixvivia.Charis.Objects.Objects
{
	using System;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Linq;
	using de.ixvivia.Charis.Conf;
	using de.ixvivia.Charis.Objects;
	using de.ixvivia.Charis.Objects.Abstract;
	using de.ixvivia.Charis.Objects.DataObjects;
	using de.ixvivia.Charis.Objects.Objects;
	using de.ixvivia.Charis.Objects.SqlHelper;
	using de.ixvivia.Charis.Objects.Values;
	using de.ixvivia.Charis.Tools;
	using Object = de.ixvivia.Charis.Objects.Abstract.Object;

	using System.IO;			// For Attachment
	using System.Data.SqlTypes;	// For SqlBytes



	/// <summary>
	/// Base class for the class <see cref="DataMigrationTaskExecution" />. 
	/// Generated from the model. For more details on the class define the method
	/// <see cref="Object.AdditionalClassInformation">AdditionalClassInformation</see>
	/// in the custom class.
	/// </summary>
	/// <threadsafety static="true" instance="false" />
	public abstract class DataMigrationTaskExecutionBase : Object
	{
		/// <summary>
		/// Must equal TableName, since the select statements use the static TableName while the
		/// instance uses this value.
		/// </summary>
		public override string DbTableName
		{
			get { return "DataMigrationTaskExecution"; }
		}

		/// <summary>
		/// Used to determine the dimension of the progress indicator when 
		/// this object is part of a larger composition of objects through deep copy / deep update.
		/// When overriding this property in a concrete class, you probably also should override
		/// the method <see cref="DeepCopyFrom(DataMigrationTaskExecution,ProgressObserver)" />.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			// This object counts as one step and owns no compositions. If compositions are ever
			// added, they must be counted here as well as copied in DeepCopyFrom.
			var countOfMyCompositionObjects = 1;

			return countOfMyCompositionObjects;
		}

		/// <summary>
		/// Copies all values except values Loid, CreatedOn and UpdatedOn from an original 
		/// object to this object. Also copies all compositions that are owned (IsMine). 
		/// Does not replace but
		/// extends all collection compositions that are not empty in the target object.
		/// Useful for updating a changed version (coming from an XML file)
		/// into an existing object identified by Loid.
		/// When overriding this method in concrete classes, be sure to also override
		/// the method <see cref="GetCompositionObjectsCount" />.
		/// </summary>
		public virtual void DeepCopyFrom(DataMigrationTaskExecution source, ProgressObserver? progressObserver = null)
		{
			// The message is taken before any copying, and a null source gives a null message.
			// Every field read below uses "?.", so a null source sets all four values to null.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			// The base copy runs first so the inherited values are already in place before this
			// class's values are assigned.
			base.DeepCopyFrom(source);
			// Quiet mode brackets the assignments and is ended in finally, so an exception during
			// copying cannot leave the object stuck in quiet mode.
			StartQuietMode();
			try
			{
				DataMigrationTaskRef = source?.DataMigrationTaskRef;
				DataMigrationTask = source?.DataMigrationTask;
				ExecutionStartedOn = source?.ExecutionStartedOn;
				ExecutionFinishedOn = source?.ExecutionFinishedOn;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Only used from within code generation. No semantic meaning.
		/// </summary>
		public override void DeepLoad()
		{
			// The duration is logged in finally, so it is recorded even if loading throws.
			var start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				// These checks have no effect on state. Only the base load and the timing log
				// matter here.
				if (Id != null) { };
				if (Loid != null) { };
				if (CreatedOn != null) { };
				if (UpdatedOn != null) { };
				if (SortKey != null) { };
				if (DataMigrationTaskRef != null) { };
				if (DataMigrationTask != null) { };
				if (ExecutionStartedOn != null) { };
				if (ExecutionFinishedOn != null) { };
			}
			finally
			{
				StopQuietMode();
				var method = System.Reflection.MethodBase.GetCurrentMethod();
				// The duration is logged only when reflection can resolve the current method.
				if (method != null) de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(method, start, ToString());
			}
		}

		/// <summary>
		/// Initializes all values. For internal use only.
		/// </summary>
		protected DataMigrationTaskExecutionBase()
		{
			// Each value object gets this instance and its column name, which must match the
			// strings used in the SQL and dictionary methods below.
			v_DataMigrationTaskRef = new ReferenceByLoidValue<DataMigrationTask>(this, "DataMigrationTaskRef");
			v_DataMigrationTask = new ReferenceByIdValue<DataMigrationTask>(this, "DataMigrationTask");
			v_ExecutionStartedOn = new InstantValue(this, "ExecutionStartedOn");
			v_ExecutionFinishedOn = new InstantValue(this, "ExecutionFinishedOn");
		}
		/// <summary>
		/// "The data migration task associated with this execution."
		/// </summary>
		public DataMigrationTask? DataMigrationTaskRef
		{
			get { return v_DataMigrationTaskRef._Value; }
			set
			{
				// Assigns only when the value differs, so writing the same task again does not
				// mark the value as amended.
				if (!Object.Equals(v_DataMigrationTaskRef._Value, value)) { v_DataMigrationTaskRef._Value = value; };
			}
		}
		public ReferenceByLoidValue<DataMigrationTask> v_DataMigrationTaskRef { get; }

		/// <summary>
		/// "The data migration task associated with this execution."
		/// </summary>
		public DataMigrationTask? DataMigrationTask
		{
			get { return v_DataMigrationTask._Value; }
			set
			{
				if (!Object.Equals(v_DataMigrationTask._Value, value)) { v_DataMigrationTask._Value = value; };
			}
		}
		public ReferenceByIdValue<DataMigrationTask> v_DataMigrationTask { get; }

		/// <summary>
		/// "The instant at which the execution started."
		/// </summary>
		public System.DateTime? ExecutionStartedOn
		{
			get { return v_ExecutionStartedOn._Value; }
			set
			{
				// Assigns unconditionally, unlike the reference setters, so any change tracking
				// for equal values is left to InstantValue.
				v_ExecutionStartedOn._Value = value;;
			}
		}
		public InstantValue v_ExecutionStartedOn { get; }

		/// <summary>
		/// "The instant at which the execution finished."
		/// </summary>
		public System.DateTime? ExecutionFinishedOn
		{
			get { return v_ExecutionFinishedOn._Value; }
			set
			{
				v_ExecutionFinishedOn._Value = value;;
			}
		}
		public InstantValue v_ExecutionFinishedOn { get; }

		/// <summary>
		/// Updates all attribute timestamps in memory only.
		/// Use <see cref="Object.SetUpdatedOnToCurrentTimestamp"/> to persist the timestamps in the db.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Returns true, if any attribute of this class or of the base class(es)
		/// was changed since the object was read from the database.
		/// Does not include changes in compositions.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			// The check stops at the first amended value. A change to a referenced task's own
			// fields does not count, only a change of which task is referenced.
			if (v_DataMigrationTaskRef.IsAmended()) return true;
			if (v_DataMigrationTask.IsAmended()) return true;
			if (v_ExecutionStartedOn.IsAmended()) return true;
			if (v_ExecutionFinishedOn.IsAmended()) return true;

			return false;
		}

		/// <summary>
		/// Sets the state of all attributes to unchanged and reinitializes their values with the current value.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			// Each value of this class is reinitialized after the base values, so IsAmended
			// returns false for all of them until the next change.
			v_DataMigrationTaskRef.Reinit();
			v_DataMigrationTask.Reinit();
			v_ExecutionStartedOn.Reinit();
			v_ExecutionFinishedOn.Reinit();
		}

		/// <summary>
		/// Only for internal use from XML reader.
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}


		/// <summary>
		/// Persists all single value compositions, like images and rich contents.
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Only for internal deletion from database.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		/// <summary>
		/// Only for internal use after write operations.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}

		/// <summary>
		/// Only for internal SQL queries. Not for direct use in user code.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the dictionary are assigned, so a partial column set leaves the
			// other values untouched instead of nulling them. AssignValueQuietly does not mark the
			// value as amended.
			if (value.ContainsKey("DataMigrationTaskRef")) v_DataMigrationTaskRef.AssignValueQuietly(
					value["DataMigrationTaskRef"], "DataMigrationTaskRef");
			if (value.ContainsKey("DataMigrationTask")) v_DataMigrationTask.AssignValueQuietly(
					value["DataMigrationTask"], "DataMigrationTask");
			if (value.ContainsKey("ExecutionStartedOn")) v_ExecutionStartedOn.AssignValueQuietly(
					value["ExecutionStartedOn"], "ExecutionStartedOn");
			if (value.ContainsKey("ExecutionFinishedOn")) v_ExecutionFinishedOn.AssignValueQuietly(
					value["ExecutionFinishedOn"], "ExecutionFinishedOn");
		}

		/// <summary>
		/// Only for internal SQL update queries. Not for direct use in user code.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// These assignments must stay in step with the parameters added in
			// AddUpdateCommandParameters, under the same four column names.
			AddUpdateAssignment(assignments, "DataMigrationTaskRef");
			AddUpdateAssignment(assignments, "DataMigrationTask");
			AddUpdateAssignment(assignments, "ExecutionStartedOn");
			AddUpdateAssignment(assignments, "ExecutionFinishedOn");
		}

		/// <summary>
		/// Only for internal SQL update queries. Not for direct use in user code.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The two references are stored in different forms. DataMigrationTaskRef goes to the
			// database as the target's Loid, while DataMigrationTask goes as its Id.
			AddDbParameter(parameters, "DataMigrationTaskRef", v_DataMigrationTaskRef.Loid);
			AddDbParameter(parameters, "DataMigrationTask", v_DataMigrationTask.Id);
			AddDbParameter(parameters, "ExecutionStartedOn", ExecutionStartedOn);
			AddDbParameter(parameters, "ExecutionFinishedOn", ExecutionFinishedOn);
		}

		/// <summary>
		/// Reads all values from a "Xxx..." node (usually coming from an an XML file). Ignores unknown nodes.
		/// </summary>
		public override void UpdateFromXml(System.Xml.XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (System.Xml.XmlNode n in node.ChildNodes)
				{
					var value = n.InnerText;
					var attr = n.Attributes?["Loid"]?.Value;
					switch (n.Name)
					{
					// Setting Loid here also calls UpdateObjectInDatabase, so reading XML can
					// write to the database before the remaining child nodes are applied. An empty
					// Loid element sets Loid to null.
					case "Loid": Loid = String.IsNullOrEmpty(value) ? null : new Guid(value); UpdateObjectInDatabase(); break;
					// The Loid attribute is tried first and the element text is matched against
					// the "Name" column only when no object has that Loid. An element without a
					// Loid attribute clears the reference even when it has text, and an attribute
					// that is not a valid Guid makes new Guid throw.
					case "DataMigrationTaskRef": DataMigrationTaskRef = !String.IsNullOrEmpty(attr) ? ObjectByValue<DataMigrationTask>("Loid", new Guid(attr)) ?? ObjectByValue<DataMigrationTask>("Name", value) : null; break;
					case "DataMigrationTask": DataMigrationTask = !String.IsNullOrEmpty(attr) ? ObjectByValue<DataMigrationTask>("Loid", new Guid(attr)) ?? ObjectByValue<DataMigrationTask>("Name", value) : null; break;
					// Parsed with the invariant culture so the result does not depend on the
					// machine locale. An empty element clears the instant, and malformed text
					// makes DateTime.Parse throw.
					case "ExecutionStartedOn": ExecutionStartedOn = String.IsNullOrEmpty(value) ? null : DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture); break;
					case "ExecutionFinishedOn": ExecutionFinishedOn = String.IsNullOrEmpty(value) ? null : DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture); break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Writes all values as elements to the specified xml stream through the
		/// passed writer. The values are written including their attributes
		/// like "Language" for values in multiple languages.
		///
		/// Useful for XML persistency.
		/// </summary>
		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("DataMigrationTaskRef", DataMigrationTaskRef);
			writer.WriteElement("DataMigrationTask", DataMigrationTask);
			writer.WriteElement("ExecutionStartedOn", ExecutionStartedOn);
			writer.WriteElement("ExecutionFinishedOn", ExecutionFinishedOn);
		}
		/// <summary>
		/// Returns a light weight data object essentially by copying all values.
		/// </summary>
		public DataObjects.DataMigrationTaskExecution ToLightWeightDataObject()
		{
			return new DataObjects.DataMigrationTaskExecution
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				DataMigrationTaskRef = DataMigrationTaskRef?.Loid,
				DataMigrationTask = DataMigrationTask?.Loid,
				ExecutionStartedOn = ExecutionStartedOn,
				ExecutionFinishedOn = ExecutionFinishedOn
			};
		}


		/// <summary>
		/// Returns a data object essentially by copying all values.
		/// </summary>
		public DataObjects.DataMigrationTaskExecution ToDataObject()
		{
			return new DataObjects.DataMigrationTaskExecution
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				DataMigrationTaskRef = DataMigrationTaskRef?.Loid,
				DataMigrationTask = DataMigrationTask?.Loid,
				ExecutionStartedOn = ExecutionStartedOn,
				ExecutionFinishedOn = ExecutionFinishedOn
			};
		}

		/// <summary>
		/// Updates all attribute from a light weight data object. 
		/// No database operation.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.DataMigrationTaskExecution from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			// A null or unknown Loid in the data object resolves to null and clears the reference.
			// Id and SortKey are not copied back from the data object.
			DataMigrationTaskRef = ObjectByLoid<DataMigrationTask>(from.DataMigrationTaskRef, null);
			DataMigrationTask = ObjectByLoid<DataMigrationTask>(from.DataMigrationTask, null);
			ExecutionStartedOn = from.ExecutionStartedOn;
			ExecutionFinishedOn = from.ExecutionFinishedOn;
		}


		public override string EntityName
		{
			get { return "data migration task execution"; }
		}


		/// <summary>
		/// The name of the table of this entity.
		/// </summary>
		public static readonly string TableName = "DataMigrationTaskExecution";

		/// <summary>
		/// Column names (including primary identifier) of the database table for
		/// this entity. Use method
		/// <see cref="GetColumnNamesAsString">GetColumnNamesAsString</see>
		/// to get a comma seperated string with all column names prepended by
		/// the specified prefix.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "DataMigrationTaskRef", "DataMigrationTask", "ExecutionStartedOn", "ExecutionFinishedOn" };

		/// <summary>
		/// All column names (including primary identifier)
		/// that are assigned through a normal update statement.
		/// Equals to the union of both arrays ColumnNames and CompositionColumnNames.
		/// </summary>
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "DataMigrationTaskRef", "DataMigrationTask", "ExecutionStartedOn", "ExecutionFinishedOn" };

		/// <summary>
		/// All names of compositions (including inherited ones) of this class 
		/// (mapped either through compositionIds or inverse attributes or files)
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {  };

		/// <summary>
		/// The name of the attribute that this object can be identified by.
		/// An empty string means that the column "Name" of the table will be taken while creation.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "";


		/// <summary>
		/// Returns a comma separated string of all column names with the given prefix.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			// Produces entries like "x.[Id], x.[Loid]" in ColumnNames order, which is the column
			// order AllObjects selects.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		/// <summary>
		///	Constructs a new object and returns a reference to it. Sets the new object into editing state.
		/// </summary>
		public static new DataMigrationTaskExecution NewObject()
		{
			return Object.NewObject<DataMigrationTaskExecution>();
		}

		/// <summary>
		/// Returns a dictionary of (key, id) for all existing objects. Used for mapping of keys
		/// when copying objects with their compositions.
		///
		/// If inverseAttributeName is provided as well as inverseAttributeTarget, only objects are
		/// evaluated that returns inverseAttributeTarget for the property inverseAttributeName
		/// when aksed for while in copy mode (CopyTargetMap is set)
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
		{
			// Unless inverseAttributeTarget is an Object, id stays null and the filtered branch
			// queries for a null column value.
			var id = (inverseAttributeTarget as Object)?.Id;
			return
				(String.IsNullOrEmpty(inverseAttributeName) ?
				  AllObjects<DataMigrationTaskExecution>().Where(x => x.Id != null) :
				  ObjectsByValue<DataMigrationTaskExecution>(inverseAttributeName, id).Where(x => x.Id != null)
				).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
		}

		/// <summary>
		/// Returns all existing objects.
		/// </summary>
		public static IList<DataMigrationTaskExecution> AllObjects(DatabaseSettings? settings = null)
		{
			return AllObjects<DataMigrationTaskExecution>(settings);
		}

		/// <summary>
		/// Returns all existing objects and joins the specified string into the sql query.
		/// Used internally for retrieving all faults at once.
		/// </summary>
		public static IList<DataMigrationTaskExecution> AllObjects(string? additionalJoins, string additionalConditions, DateTime?knownUpTo, int? knownUpToId)
		{
			// Fetches at most 10 rows per call, ordered by UpdatedOn then Id so callers can page
			// forward by passing the last row's UpdatedOn and Id as knownUpTo and knownUpToId.
			// Both joins and conditions are pasted into the SQL text unescaped, so
			// additionalConditions must begin with its own "and" to follow the "1=1".
			var sql = $"select top 10\r\n    {DataMigrationTaskExecution.GetColumnNamesAsString("x")} \r\nfrom \r\n    {DataMigrationTaskExecution.TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
			return Object.ObjectsUsingSql<DataMigrationTaskExecution>(sql, null);
		}

		/// <summary>
		/// Returns the single object with the specified value in the column "Id".
		/// Returns null if the value is null.
		/// </summary>
		public static DataMigrationTaskExecution? ObjectById(int? id, DatabaseSettings? settings = null)
		{
			return Object.ObjectById<DataMigrationTaskExecution>(id, settings);
		}
		/// <summary>
		/// Returns the single object with the specified value in the column "Loid".
		/// Returns null if the value is null.
		/// </summary>
		public static DataMigrationTaskExecution? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
		{
			return Object.ObjectByLoid<DataMigrationTaskExecution>(loid, settings);
		}

		/// <summary>
		/// Returns the "OwnObject" of this kind of entity which is the single object having Loid = Guid.Empty
		/// </summary>
		public static DataMigrationTaskExecution OwnObject()
		{
			return Object.OwnObject<DataMigrationTaskExecution>();
		}

		/// <summary>
		/// Returns all existing objects with the specified value in the column columnName.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}


		/// <summary>
		/// Returns all existing objects with the specified value in the column columnName.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}


		/// <summary>
		/// Returns all existing objects with the specified value in the column columnName.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}


		/// <summary>
		/// Returns all existing objects with the specified value in the column columnName.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}


		/// <summary>
		/// Returns all existing objects with the specified value in the column columnName.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}


		/// <summary>
		/// Returns all existing objects with the specified value in the column columnName.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}


		/// <summary>
		/// Returns all existing objects with the specified value in the column columnName.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
		{
			return Object.ObjectsUsingSql<DataMigrationTaskExecution>(sql, settings);
		}

		/// <summary>
		/// Builds a Select-Statement to load objects. Should be used with
		/// method <see cref="ObjectsUsingSql(string,DatabaseSettings)">ObjectsUsingSql</see>
		/// </summary>
		/// <param name="columnName">The column name</param>
		/// <param name="value">The value to use in the where condition</param>
		/// <returns>A generated sql statement in the form</returns>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string is passed on as null.
			return Object.BuildSelectStatement(typeof(DataMigrationTaskExecution), new LikeCondition(columnName, value as string), false);
		}


		/// <summary>
		/// Builds a Select-Statement to load objects. Should be used with
		/// method <see cref="ObjectsUsingSql(string,DatabaseSettings)">ObjectsUsingSql</see>
		/// </summary>
		/// <param name="columnName">The column name</param>
		/// <param name="value">The value to use in the where condition</param>
		/// <returns>A generated sql statement in the form</returns>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof(DataMigrationTaskExecution), new EqualCondition(new EqualColumn(columnName), value), false);
		}


		/// <summary>
		/// Builds a Select-Statement to load objects. Should be used with method
		/// <see cref="ObjectsUsingSql(string,DatabaseSettings)">ObjectsUsingSql</see>
		/// </summary>
		/// <returns>A generated sql statement in the form</returns>
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return Object.BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, null, false);
		}


		/// <summary>
		/// Builds a Select-Statement to load objects. Should be used with method
		/// <see cref="ObjectsUsingSql(string,DatabaseSettings)">ObjectsUsingSql</see>
		/// </summary>
		/// <returns>A generated sql statement in the form</returns>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, null, false);
		}


		/// <summary>
		/// Builds a Select-Statement to load objects. Should be used with method
		/// <see cref="ObjectsUsingSql(string,DatabaseSettings)">ObjectsUsingSql</see>
		/// </summary>
		/// <returns>A generated sql statement in the form</returns>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A null orderByColumns is passed on as a null list rather than as a one-element array
			// holding null.
			return Object.BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
		}


		/// <summary>
		/// Builds a Select-Statement to load objects. Should be used with method
		/// <see cref="ObjectsUsingSql(string,DatabaseSettings)">ObjectsUsingSql</see>
		/// </summary>
		/// <returns>A generated sql statement in the form</returns>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, null, false);
		}


		/// <summary>
		/// Builds a Select-Statement to load objects. Should be used with method
		/// <see cref="ObjectsUsingSql(string,DatabaseSettings)">ObjectsUsingSql</see>
		/// </summary>
		/// <returns>A generated sql statement in the form</returns>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Object.BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, tableNameInSql, false);
		}
	}
}
