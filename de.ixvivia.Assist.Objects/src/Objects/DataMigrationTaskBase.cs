using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects;

/// <summary>
/// Eine Datenmigrationsaufgabe
/// </summary>
public abstract class DataMigrationTaskBase : de.ixvivia.Charis.Objects.Objects.DataMigrationTask
{
    /// <summary>
    /// A DataMigrationTask is identified in a Sql-Statement by this String
    /// </summary>
    public static readonly string TableName = "DataMigrationTask";

    /// <summary>
    /// The columns of the table of a DataMigrationTask
    /// </summary>
    public static readonly string[] ColumnNames =
    {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Name",
        "TechnicalName",
        "ClassName",
        "Description"
    };

    /// <summary>
    /// The columns of the table of a DataMigrationTask
    /// </summary>
    public static readonly string[] AllColumnNames =
    {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Name",
        "TechnicalName",
        "ClassName",
        "Description"
    };

    /// <summary>
    /// The names of properties in this class which represent a composition
    /// </summary>
    public static readonly string[] CompositionPropertyNames = { };

    /// <summary>
    /// The name of the attribute to identify a DataMigrationTask under a key other than the Id, which is unique on database level.
    /// When building a Mass- or Config-Uploader, the attribute is mapped to the corresponding column in the file.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "Name";

    #region Constructor and Object-Methods

    /// <summary>
    /// </summary>
    public override string DbTableName => TableName;

    /// <summary>
    /// </summary>
    public override string ToString()
    {
        // The display text falls back to the base text while Name is null. KeyIdMap builds its
        // keys from this text.
        return (Name?.ToString()) ?? base.ToString();
    }

    /// <summary>
    /// Gets the sum of all objects in all compositions
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        var returns = 1;
        return returns;
    }

    /// <summary>
    /// deep copy of a parent object or from a source DataMigrationTask to this object
    /// </summary>
    public virtual void DeepCopyFrom(DataMigrationTask source, ProgressObserver progressObserver = null)
    {
        // The message is taken from the source before copying. With a null source the message is
        // null.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        // The base copy receives no observer, so this object adds exactly one step to the progress
        // count, the one above.
        base.DeepCopyFrom(source, null);

        // Quiet mode is paired with StopQuietMode in the finally block, so the object never stays
        // quiet after this method returns or throws.
        StartQuietMode();

        try
        {
            return;
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// delegate to Object.DeepLoad
    /// </summary>
    public override void DeepLoad()
    {
        // The start time is taken before the base load, so the logged duration covers the whole
        // deep load. The finally block logs it even when loading fails.
        var start = DateTime.Now;

        base.DeepLoad();

        // Quiet mode is ended in the finally block below, so an exception from the checks cannot
        // leave the object quiet.
        StartQuietMode();

        try
        {
            if (!Id.HasValue)
            {
            }

            if (!Loid.HasValue)
            {
            }

            if (!CreatedOn.HasValue)
            {
            }

            if (!UpdatedOn.HasValue)
            {
            }

            if (!SortKey.HasValue)
            {
            }
        }
        finally
        {
            StopQuietMode();

            Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
        }
    }


    /// <summary>
    /// Protected, parameterless constructor to ensure that the compiler does not generate a default parameterless constructor, which would be accessible.
    /// Hence we need to declare this class as abstract to prevent instantiation
    /// </summary>
    protected DataMigrationTaskBase()
    {
    }


    #endregion

    #region Hooks

    /// <summary>
    /// delegates to Object.OnAmended()
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
    }


    #endregion

    #region Überschriebene ABOs für DirtyChecking und Serialisierung/Deserialisierung und Standard-Datenbankoperationen

    /// <summary>
    /// </summary>
    public override bool IsAmended()
    {
        // There are no further attributes of this class to check, so the object counts as amended
        // exactly when the base says so.
        if (base.IsAmended())
            return true;

        return false;
    }

    /// <summary>
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
    }

    /// <summary>
    /// </summary>
    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
    }

    /// <summary>
    /// </summary>
    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }

    /// <summary>
    /// </summary>
    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
    }

    /// <summary>
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
    }

    /// <summary>
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
    }

    /// <summary>
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
    }

    /// <summary>
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
    }

    #endregion

    /// <summary>
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        
        // Quiet mode starts only after the base import, so the base assignments behave as usual
        // and only the Loid handling below runs quietly. The finally block ends quiet mode even
        // when parsing throws.
        StartQuietMode();
        try
        {
            // Only the Loid child is handled here. Every other child node is left to the base
            // import that ran above.
            foreach (XmlNode xmlNode in node.ChildNodes)
            {
                var value = xmlNode.InnerText;
                var type = xmlNode.Attributes?["Loid"]?.Value;

                switch (xmlNode.Name)
                {
                    case "Loid":
                        // A missing or empty text clears Loid. Text that is not a GUID makes the
                        // Guid constructor throw FormatException, and quiet mode is still ended by
                        // the finally block.
                        Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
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
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
    }

    #region Data-Objects

    /// <summary>
    /// Returns the data object for this object.
    /// </summary>
    public DataObjects.DataMigrationTask ToDataObject()
    {
        // Every column in ColumnNames is copied one to one, so a column added to the table must be
        // added here as well.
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
            }
            ;
    }

    /// <summary>
    /// </summary>
    public void UpdateFromDataObject(DataObjects.DataMigrationTask from)
    {
        // The base method handles the shared values. Loid and the two timestamps are taken from
        // the data object here, so a null Loid or timestamp in the data object overwrites the
        // current value.
        base.UpdateFromDataObject(from);

        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
    }

    #endregion

    /// <summary>
    /// </summary>
    public static DataMigrationTask KundenZuOrganisationWechseln => ObjectByLoid(new Guid("1d83476f-bdf6-4773-852a-07efc03a2cc8"));
    
    /// <summary>
    /// </summary>
    public static DataMigrationTask EreignisseAktualisieren => ObjectByLoid(new Guid("7a859098-8265-4fcb-b6da-bb9088c5c766"));
    
    /// <summary>
    /// </summary>
    public static DataMigrationTask StatusfarbeSetzenBeiEreignissen => ObjectByLoid(new Guid("d955edcf-9a2c-4b3e-9895-5a586b0267af"));
    
    /// <summary>
    /// </summary>
    public static DataMigrationTask FarbeFürEreignisseSetzen => ObjectByLoid(new Guid("887af04c-4a18-4f65-811f-13581c6f27a8"));
    
    /// <summary>
    /// </summary>
    public override string EntityName => "Datenmigrationsaufgabe";

    #region ORMapping

    /// <summary>
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        // Each column is qualified with the given table alias and bracketed. With prefix "x" this
        // gives x.[Id], x.[Loid], ... x.[Description], in the order of ColumnNames.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    /// <summary>
    /// </summary>
    public static DataMigrationTask NewObject()
    {
        // The object is created through the generic factory and is not loaded from the database.
        return NewObject<DataMigrationTask>();
    }

    /// <summary>
    /// Returns a dictionary of all objects of this class with their display text and technical id as the dictionary key and the Id as the value.
    /// The attribute inverseAttributeName identifies an optional attribute in the potential elements of the result set,
    /// the attibuteTarget referenced in it must be matched to fit the result set
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // If inverseAttributeTarget is null or not an Object, the value is null, and the lookup
        // filters on a null column value.
        var inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
        // A null or empty inverseAttributeName loads every object. Otherwise only objects whose
        // inverseAttributeName column equals the target's Id are loaded. Objects without an Id are
        // dropped, because they cannot supply a value. The key joins the display text with the
        // technical id, so two tasks with the same Name still get different keys. ToDictionary
        // throws ArgumentException if two keys are still equal.
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
    }

    /// <summary>
    /// Returns all objects of the class DataMigrationTask
    /// </summary>
    public static IList<DataMigrationTask> AllObjects(DatabaseSettings settings = null) => AllObjects<DataMigrationTask>(settings);

    /// <summary>
    /// Returns all objects of the class DataMigrationTask, knownUpto
    /// is the identification of the last loaded object for incremental mass load operations
    /// </summary>
    public static IList<DataMigrationTask> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // The ordering by UpdatedOn and then Id matches the pair knownUpTo/knownUpToId, so an
        // incremental load can resume after the last object it already holds. Ties on UpdatedOn
        // are broken by Id so that no row is skipped or read twice. The "1=1" lets
        // additionalConditions and the known-up-to condition be appended as further clauses, so
        // each of them has to start with its own connective, for example "and x.Name = ...". Both
        // additionalJoins and additionalConditions are pasted into the text as they are and are
        // not turned into parameters.
        var sql = "select top 10\r\n" +
                  $"    {GetColumnNamesAsString("x")} \r\n" +
                  $"from \r\n" +
                  $"    {TableName} x\r\n" +
                  $"    {additionalJoins}\r\n" +
                  $"where\r\n" +
                  $"    1=1\r\n" +
                  $"    {additionalConditions}\r\n" +
                  $"    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\n" +
                  $"order by\r\n" +
                  $"    x.UpdatedOn asc,\r\n" +
                  $"    x.Id asc";

        // The objects are returned in the order of the statement above, oldest UpdatedOn first.
        return ObjectsUsingSql<DataMigrationTask>(sql);
    }

    /// <summary>
    /// Returns a new DataMigrationTask object of the given column Id from database
    /// </summary>
    /// <param name="id">
    /// </param>
    /// <param name="settings">
    /// </param>
    public static DataMigrationTask ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<DataMigrationTask>(id, settings);

    /// <summary>
    /// Returns a new DataMigrationTask object of the given column Loid from database
    /// </summary>
    /// <param name="loid">
    /// </param>
    /// <param name="settings">
    /// </param>
    /// <returns>
    /// </returns>
    public static DataMigrationTask ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<DataMigrationTask>(loid, settings);

    /// <summary>
    /// </summary>
    public static DataMigrationTask OwnObject() => OwnObject<DataMigrationTask>();

    /// <summary>
    /// Returns all DataMigrationTask objects with the given combination of columnName and value from database
    /// </summary>
    public static IList<DataMigrationTask> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<DataMigrationTask>(columnName, value);

    /// <summary>
    /// Returns all DataMigrationTask objects with the given combination of columnName and value from database
    /// </summary>
    public static IList<DataMigrationTask> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<DataMigrationTask>(columnName, value);

    /// <summary>
    /// Returns all DataMigrationTask objects with the given combination of columnName and value from database
    /// </summary>
    public static IList<DataMigrationTask> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<DataMigrationTask>(columnName, value);

    /// <summary>
    /// Returns all DataMigrationTask objects with the given combination of columnName and value from database
    /// </summary>
    public static IList<DataMigrationTask> ObjectsByValue(string columnName, int? value) => ObjectsByValue<DataMigrationTask>(columnName, value);

    /// <summary>
    /// Returns all DataMigrationTask objects with the given combination of columnName and value from database
    /// </summary>
    public static IList<DataMigrationTask> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<DataMigrationTask>(columnName, value);

    /// <summary>
    /// Returns all DataMigrationTask objects with the given combination of columnName and value from database
    /// </summary>
    public static IList<DataMigrationTask> ObjectsByValue(string columnName, string value) => ObjectsByValue<DataMigrationTask>(columnName, value);

    /// <summary>
    /// Returns all DataMigrationTask objects using the given sql command from database
    /// </summary>
    public static IList<DataMigrationTask> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<DataMigrationTask>(sql, settings);

    /// <summary>
    /// Returns the Sql-Statement to get all DataMigrationTask objects searching columnName with value LIKE
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(DataMigrationTask), new LikeCondition(columnName, value as string));

    /// <summary>
    /// Returns the Sql-Statement to get all DataMigrationTask objects using columnName and value
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(DataMigrationTask), new EqualCondition(new EqualColumn(columnName), value));

    /// <summary>
    /// Returns the Sql-Statement to get all DataMigrationTask objects using condition in where clause
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(DataMigrationTask), condition, (OrderByColumn)null);

    /// <summary>
    /// Returns the Sql-Statement to get all DataMigrationTask objects using condition in where clause and order them by orderByColumns
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, null);

    /// <summary>
    /// Returns the Sql-Statement to get all DataMigrationTask objects using condition in where clause, order them by orderByColumns and name the table to name
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(DataMigrationTask), condition, (IList<OrderByColumn>)((orderByColumns == null) ? null : new OrderByColumn[1] { orderByColumns }), name);

    /// <summary>
    /// Returns the Sql-Statement to get all DataMigrationTask objects using condition in where clause and order them by orderByColumns
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, null);

    /// <summary>
    /// Returns the Sql-Statement to get all DataMigrationTask objects using condition in where clause and order them by orderByColumns - name the table to name
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, tableNameInSql);

    #endregion
}
