using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using AbstractSubClass = de.ixvivia.Charis.Objects.Objects.DataMigrationTaskExecution;

namespace de.ixvivia.Assist.Objects.Objects
{
	/// <summary>
	/// DataMigrationTaskExecutionBase exposes common operations.<br />
	/// </summary>
	public abstract class DataMigrationTaskExecutionBase : AbstractSubClass
	{
		#region Declarations

		/// <summary>
		/// Provides the name of the database table where objects of this type are stored by default.
		/// </summary>
		public override string DbTableName => TableName;

		/// <summary>
		/// Provides the name of the 'DataMigrationTaskExecution' table.
		/// </summary>
		public static readonly string TableName = "DataMigrationTaskExecution";

		#region Attribute

		/// <summary>
		/// Holds the names of the attributes this class declares.<br />
		/// </summary>
		public static readonly string[] ColumnNames =
		{
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"DataMigrationTask",
			"DataMigrationTaskRef",
			"ExecutionStartedOn",
			"ExecutionFinishedOn"
		};

		/// <summary>
		/// Holds the names of the attributes this class or a superclass declares.<br />
		/// </summary>
		public static readonly string[] AllColumnNames =
		{
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"DataMigrationTask",
			"DataMigrationTaskRef",
			"ExecutionStartedOn",
			"ExecutionFinishedOn"
		};

		#region Identifying

		/// <summary>
		/// Contains the name of the attribute that identifies an object of this class.<br />
		/// </summary>
		public static readonly string IdentifyingAttributeName = "";

		#endregion

		#endregion

		#region Composition

		/// <summary>
		/// Holds the names of the compositions this class declares.<br />
		/// </summary>
		public static readonly string[] CompositionPropertyNames = {};

		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Instantiates a new 'DataMigrationTaskExecution' object.
		/// </summary>
		protected DataMigrationTaskExecutionBase()
		{

		}

		#endregion
		#region Composition

		/// <summary>
		/// Deep copy from another object.
		/// </summary>
		/// <param name="source">Source object.</param>
		/// <param name="progressObserver">Progress observer (optional).</param>
		public virtual void DeepCopyFrom(DataMigrationTaskExecution source, ProgressObserver progressObserver = null)
		{
			// The source may be null. The observer then gets a null message and the base copy
			// receives the null.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			// A null observer is passed to the base copy, so each object is counted only once,
			// here.
			base.DeepCopyFrom(source, null);
		
			// Quiet mode brackets the composition copy, and the finally block ends it even if the
			// copy throws.
			StartQuietMode();

			try
			{

			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Gets the number of all composition objects.
		/// </summary>
		/// <returns>Number of composition objects.</returns>
		public int GetCompositionObjectsCount()
		{
			// The count is fixed at 1 because this class declares no compositions, so the object
			// only counts itself.
			const int count = 1;

			return count;
		}
		#endregion
		#region Serialization
		/// <summary>
		/// Provides a full load of the object from database.<br />
		/// It does not care about selective load – every attribute or aggregation (in foreign key) is fetched from database.<br />
		/// Compositions are not fetched.<br />
		/// If an attribute is a foreign key, the referenced object is not fetched in turn.
		/// </summary>
		public override void DeepLoad()
		{
			// The timestamp is taken before the base load so that the logged duration covers the
			// whole load.
			var startedOn = System.DateTime.Now;

			base.DeepLoad();

			StartQuietMode();

			try
			{
				if (Id == null)
				{
				}

				if (Loid == null)
				{
				}

				if (CreatedOn == null)
				{
				}

				if (UpdatedOn == null)
				{
				}

				if (SortKey == null)
				{
				}
			}
			finally
			{
				// Quiet mode ends before the duration is logged, and it ends even when the load
				// throws.
				StopQuietMode();

				// The duration is logged in finally, so it is recorded even when the load throws.
				Log.LogDuration(MethodInfo.GetCurrentMethod(), startedOn, ToString());
			}
		}

		/// <summary>
		/// Updates the object from an XML node including cascading update of compositions dependent objects.<br />
		/// The content of dependent objects are updated from XML nodes recursively as well.
		/// </summary>
		/// <param name="node"></param>
		public override void UpdateFromXml(XmlNode node)
		{
			// The base class applies the shared fields first, and only then is quiet mode started
			// for the Loid handling below.
			base.UpdateFromXml(node);
			StartQuietMode();

			try
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					var content = child.InnerText;
					// attributeVal is read for every child, but only the Loid case is handled. Any
					// other child name falls through the switch and is ignored here.
					var attributeVal = child.Attributes?["Loid"]?.Value;

					switch (child.Name)
					{
						case "Loid":
							// An empty or missing Loid element clears the Loid rather than
							// failing. Any other text that is not a valid Guid makes new Guid
							// throw a FormatException.
							Loid = string.IsNullOrEmpty(content) ? null : new Guid(content);
							// The record is written as soon as the Loid element is read, so a node
							// with several Loid children triggers one write per child.
							WriteToDatabase(true);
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
		/// Creates the xml for the node.
		/// </summary>
		/// <param name="writer">The writer to write to.</param>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
		}
		#endregion
		#region Single value compositions (associations & aggregations)

		#region Single value association

		/// <summary>
		/// Gets/sets the DataMigrationTask associated to this DataMigrationTaskExecution.
		/// </summary>
		public DataMigrationTask DataMigrationTask
		{
			// The getter looks the task up by Id on every read and does not cache it, so a changed
			// Id shows at once.
			get => ObjectById<DataMigrationTask>(base.DataMigrationTask?.Id);
			set
			{
				// The foreign key is changed only when the Id differs, so assigning the same task
				// again, or null over null, changes nothing in v_DataMigrationTask.
				if (!Equals(base.DataMigrationTask?.Id, value?.Id))
				{
					v_DataMigrationTask.Id = value?.Id;
				}
			}
		}

		/// <summary>
		/// Gets/sets the referenced DataMigrationTask of this DataMigrationTaskExecution.
		/// </summary>
		public DataMigrationTask DataMigrationTaskRef
		{
			get => ObjectByLoid<DataMigrationTask>(base.DataMigrationTaskRef?.Loid);
			set
			{
				// The comparison is made on Loid, not Id, because this reference is stored by its
				// Loid.
				if (!Equals(base.DataMigrationTaskRef?.Loid, value?.Loid))
				{
					v_DataMigrationTaskRef.Loid = value?.Loid;
				}
			}
		}

		#endregion

		#endregion
		#region Hook Methods

		/// <summary>
		/// See base class.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
		}


		/// <summary>
		/// See base class.
		/// </summary>
		public override bool IsAmended()
		{
			// With no own state to compare, amended status is exactly the base result.
			if (base.IsAmended()) return true;

			return false;
		}


		/// <summary>
		/// See base class.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
		}


		/// <summary>
		/// See base class.
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}


		/// <summary>
		/// See base class.
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}


		/// <summary>
		/// See base class.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}


		/// <summary>
		/// See base class.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}


		/// <summary>
		/// See base class.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
		}


		/// <summary>
		/// See base class.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
		}


		/// <summary>
		/// See base class.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
		}
		#endregion

		#region ToDataObject

		/// <summary>
		/// Creates a persistent-ready object from this object.
		/// </summary>
		/// <returns></returns>
		public Assist.Objects.DataObjects.DataMigrationTaskExecution ToDataObject()
		{
			var o = new Assist.Objects.DataObjects.DataMigrationTaskExecution
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				DataMigrationTask = (DataMigrationTask as Assist.Objects.Objects.DataMigrationTask)?.Loid,
				DataMigrationTaskRef = (DataMigrationTaskRef as Assist.Objects.Objects.DataMigrationTask)?.Loid,
				ExecutionStartedOn = ExecutionStartedOn,
				ExecutionFinishedOn = ExecutionFinishedOn
			};

			return o;
		}

		/// <summary>
		/// Update from persistent update.
		/// </summary>
		public void UpdateFromDataObject(Assist.Objects.DataObjects.DataMigrationTaskExecution from)
		{
			// After the base class runs, only Loid, CreatedOn and UpdatedOn are copied back here.
			// Whether the other fields are applied depends on the base method. A null from throws
			// at these assignments, if not earlier.
			base.UpdateFromDataObject(from);

			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
		}
		#endregion

		#region Name Helper Methods

		/// <summary>
		/// Gets the German name of this entity.
		/// </summary>
		public override string EntityName => "Datenmigrationsaufgabenausführung";

		/// <summary>
		/// Creates a string from all columns separated by comma and having some optional prefix.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			// A prefix of "x" gives "x.[Id], x.[Loid], …". A null prefix yields ".[Id]", which is
			// not valid SQL.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}
		#endregion
		#region Object Factory Methods

		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <returns>The new object created.</returns>
		public static DataMigrationTaskExecution NewObject()
		{
			return NewObject<DataMigrationTaskExecution>();
		}

		/// <summary>
		/// Provides a dictionary for mapping 'Id' to a string representation.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not a de.ixvivia.Charis.Objects.Abstract.Object yields a null Id,
			// so the filter then matches on null.
			int? inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			
			// Rows with a null Id are dropped so every dictionary value is a real key. The key is
			// the object's string form plus its technical Id, which keeps keys distinct when two
			// objects print the same. Two objects with an equal string form and Id would still
			// throw on the duplicate key.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id != null).ToDictionary(
				        x => $"{x} {x.v_Id.ToTechnicalString()}",
				        x => x.Id ?? default(int));
		}

		#endregion
		#region List of all objects of this type

		/// <summary>
		/// Provides a list of all objects.
		/// </summary>
		public static IList<DataMigrationTaskExecution> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<DataMigrationTaskExecution>(settings);
		}

		/// <summary>
		/// Provides an extended list of all objects.
		/// </summary>
		/// <param name="additionalJoins">Addtional "join" conditions which shall be apply.</param>
		/// <param name="additionalConditions">Addtional "where" conditions which shall be apply.</param>
		/// <param name="knownUpTo">Timestamp when first fetch already happend.</param>
		/// <param name="knownUpToId">Depends on <paramref name="knownUpTo"/>. In case there are several objects with the same timestamp <paramref name="knownUpTo"/> this id parameter is essential to solve a collision problem.</param>
		public static IList<DataMigrationTaskExecution> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Fetches one page of at most 10 rows ordered by UpdatedOn then Id, so a caller pages
			// by passing the last row's UpdatedOn and Id back as knownUpTo and knownUpToId. The Id
			// tiebreak keeps rows that share an UpdatedOn from being skipped or repeated between
			// pages. additionalJoins and additionalConditions are pasted into the SQL text as they
			// are, so each condition must begin with its own "and".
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

			return ObjectsUsingSql<DataMigrationTaskExecution>(sql);
		}
		#endregion
		#region Fetch

		/// <summary>
		/// Provides an instance of this type by using an ID value.<br />
		/// </summary>
		public static DataMigrationTaskExecution ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<DataMigrationTaskExecution>(id, settings);
		}

		/// <summary>
		/// Provides an instance of this type by using an Loid value.<br />
		/// </summary>
		public static DataMigrationTaskExecution ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<DataMigrationTaskExecution>(loid, settings);
		}

		/// <summary>
		/// Provides a singleton instance of this type.<br />
		/// </summary>
		public static DataMigrationTaskExecution OwnObject()
		{
			return OwnObject<DataMigrationTaskExecution>();
		}
		#endregion
		#region Reference Search Methods

		/// <summary>
		/// Provides a list of objects of this type by single attribute value combination.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}

		/// <summary>
		/// Provides a list of objects of this type by single attribute value combination.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}

		/// <summary>
		/// Provides a list of objects of this type by single attribute value combination.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}

		/// <summary>
		/// Provides a list of objects of this type by single attribute value combination.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}

		/// <summary>
		/// Provides a list of objects of this type by single attribute value combination.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}

		/// <summary>
		/// Provides a list of objects of this type by single attribute value combination.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
		}

		/// <summary>
		/// Provides a list of objects of this type by attribute value combination.
		/// </summary>
		public static IList<DataMigrationTaskExecution> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<DataMigrationTaskExecution>(sql, settings);
		}


		#endregion
		#region Build SQL-Statements

		/// <summary>
		/// Builds a SELECT with  WHERE columnName LIKE %value%.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string becomes null here, so the LIKE condition receives null.
			return BuildSelectStatement(typeof(DataMigrationTaskExecution), new LikeCondition(columnName, value as string));
		}

		/// <summary>
		/// Builds a SELECT with WHERE columnName = value.
		/// </summary>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(DataMigrationTaskExecution), new EqualCondition(new EqualColumn(columnName), value));
		}

		/// <summary>
		/// Builds a SELECT with WHERE condition.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, (OrderByColumn)null);
		}

		/// <summary>
		/// Builds a SELECT with WHERE condition.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, (string)null);
		}

		/// <summary>
		/// Builds a SELECT with WHERE condition.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A null order column becomes a null list rather than a list holding one null.
			return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		/// <summary>
		/// Builds a SELECT with WHERE condition.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, (string)null);
		}

		/// <summary>
		/// Builds a SELECT with WHERE condition.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, tableNameInSql);
		}
		#endregion
	}
}
