/*
 * Defines the shared base for migration task records stored in the MigrationTask table, each
 * carrying four string values: Name, TechnicalName, ClassName and Description. Each of these is
 * held in a StringValue owned by the object, and every per-object routine walks the same four in
 * the same order: amendment checks, reinitialisation, loading from persisted values, SQL update
 * assignments and parameters, XML read and write, and conversion to and from
 * DataObjects.MigrationTask. Static members wrap the generic lookups of Abstract.Object with
 * MigrationTask as the type argument and build SQL from TableName and ColumnNames. A set of static
 * properties returns fixed migration tasks by Loid from the model database.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects
{
   public abstract class MigrationTaskBase : Abstract.Object
   {
      #region Standard methods

      public override string DbTableName { get => "MigrationTask"; }

      public override string ToString()
      {
         // Falls back to the base text only when Name is null; an empty Name is returned as an
         // empty string.
         return Name == null ? base.ToString() : Name.ToString();
      }

      public int GetCompositionObjectsCount()
      {
         // There are no composition properties (CompositionPropertyNames is empty), so the count
         // is always 1, covering only the object itself.
         var result = 1;

         return result;
      }

      public virtual void DeepCopyFrom(MigrationTask? source, ProgressObserver? progressObserver = null)
      {
         // The observer is advanced before any copying, using the source's display text, which is
         // null when source is null.
         progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

         // The base copy runs first and outside quiet mode; only the four string assignments below
         // run inside it.
         base.DeepCopyFrom(source);
         StartQuietMode();

         try
         {
            // With a null source every null-conditional access yields null, so all four values are
            // cleared rather than left unchanged.
            Name          = (source as MigrationTask)?.Name;
            TechnicalName = (source as MigrationTask)?.TechnicalName;
            ClassName     = (source as MigrationTask)?.ClassName;
            Description   = (source as MigrationTask)?.Description;
         }
         finally
         {
            // Placed in finally so quiet mode is ended even if an assignment throws.
            StopQuietMode();
         }
      }

      public override void DeepLoad()
      {
         // Taken before base.DeepLoad so the logged duration includes the base load.
         var start = DateTime.Now;
         base.DeepLoad();
         StartQuietMode();

         // The try block is empty because this type has no compositions to load; only the
         // quiet-mode bracket and the timing remain.
         try
         {
         }
         finally
         {
            StopQuietMode();
            // The property pattern skips logging when GetCurrentMethod returns null; otherwise the
            // elapsed time since start is logged with this object's text.
            if (System.Reflection.MethodBase.GetCurrentMethod() is { } method) Log.LogDuration(method, start, ToString());
         }
      }

      #endregion Standard methods

      #region Constructors

      protected MigrationTaskBase()
      {
         // Each StringValue is given this object and the property name; all four must exist before
         // any property accessor or override below runs, since every one dereferences them.
         v_Name          = new StringValue(this, nameof(Name));
         v_TechnicalName = new StringValue(this, nameof(TechnicalName));
         v_ClassName     = new StringValue(this, nameof(ClassName));
         v_Description   = new StringValue(this, nameof(Description));
      }

      #endregion Constructors

      #region Values

      public string? Name
      {
         // The property is a thin view over the StringValue; reading and writing go through its
         // _Value.
         get => v_Name._Value;
         set => v_Name._Value = value;
      }

      public StringValue v_Name { get; }

      public string? TechnicalName
      {
         get => v_TechnicalName._Value;
         set => v_TechnicalName._Value = value;
      }

      public StringValue v_TechnicalName { get; }

      public string? ClassName
      {
         get => v_ClassName._Value;
         set => v_ClassName._Value = value;
      }

      public StringValue v_ClassName { get; }

      public string? Description
      {
         get => v_Description._Value;
         set => v_Description._Value = value;
      }

      public StringValue v_Description { get; }

      #endregion Values

      #region Methods at whole object

      public override void OnAmended()
      {
         base.OnAmended();
      }

      /// <summary>
      /// Short-circuits: true as soon as the base or any one of the four values reports an
      /// amendment, false only when none does.
      /// </summary>
      public override bool IsAmended()
      {
         if (base.IsAmended()) return true;
         else if (v_Name.IsAmended()) return true;
         else if (v_TechnicalName.IsAmended()) return true;
         else if (v_ClassName.IsAmended()) return true;
         else if (v_Description.IsAmended()) return true;
         return false;
      }

      public override void ReinitValues()
      {
         // The base values are reinitialised before this type's four.
         base.ReinitValues();

         v_Name.Reinit();
         v_TechnicalName.Reinit();
         v_ClassName.Reinit();
         v_Description.Reinit();
      }

      public override void ResetTransientValues()
      {
         // Adds nothing to the base; this type has no transient values of its own.
         base.ResetTransientValues();
      }

      protected override void WriteSingleValueCompositions()
      {
         // Pass-through: with no compositions there is nothing extra to write, delete or refresh
         // here.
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

      protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
      {
         base.UpdateObjectFromPersistentValues(value);

         // Only keys present in the dictionary are applied; for example, a dictionary holding just
         // Name updates Name and leaves TechnicalName, ClassName and Description as they were.
         if (value.ContainsKey(nameof(Name))) v_Name.AssignValueQuietly(value[nameof(Name)], nameof(Name));
         if (value.ContainsKey(nameof(TechnicalName))) v_TechnicalName.AssignValueQuietly(value[nameof(TechnicalName)], nameof(TechnicalName));
         if (value.ContainsKey(nameof(ClassName))) v_ClassName.AssignValueQuietly(value[nameof(ClassName)], nameof(ClassName));
         if (value.ContainsKey(nameof(Description))) v_Description.AssignValueQuietly(value[nameof(Description)], nameof(Description));
      }

      protected override void AddUpdateAssignments(List<string> assignments)
      {
         base.AddUpdateAssignments(assignments);

         // The column names added here must match the parameter names added in
         // AddUpdateCommandParameters, so each assignment has a value.
         AddUpdateAssignment(assignments, nameof(Name));
         AddUpdateAssignment(assignments, nameof(TechnicalName));
         AddUpdateAssignment(assignments, nameof(ClassName));
         AddUpdateAssignment(assignments, nameof(Description));
      }

      protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
      {
         base.AddUpdateCommandParameters(parameters);

         // Current property values are passed, so null values are handed to AddDbParameter as
         // null.
         AddDbParameter(parameters, nameof(Name), Name);
         AddDbParameter(parameters, nameof(TechnicalName), TechnicalName);
         AddDbParameter(parameters, nameof(ClassName), ClassName);
         AddDbParameter(parameters, nameof(Description), Description);
      }

      public override void UpdateFromXml(XmlNode node)
      {
         base.UpdateFromXml(node);
         StartQuietMode();

         try
         {
            // Children are handled in document order; element names not matched by the switch are
            // ignored.
            foreach (XmlNode childNode in node.ChildNodes)
            {
               var strValue = childNode.InnerText;
               var strLoid = childNode.Attributes?["Loid"]?.Value;

               switch (childNode.Name)
               {
                  case "Loid":
                     // Empty or missing text sets Loid to null; any other text must parse as a
                     // Guid, otherwise Guid.Parse throws a FormatException and the remaining
                     // children are not processed, though finally still ends quiet mode.
                     Loid = string.IsNullOrEmpty(strValue) ? null : Guid.Parse(strValue);
                     // Runs at the moment the Loid element is met, so it precedes any value
                     // elements that come after it in the XML.
                     UpdateObjectInDatabase();

                     continue;

                  case "Name":
                     // Assigned through the public property rather than AssignValueQuietly; an
                     // empty element sets an empty string, not null.
                     Name = strValue;

                     continue;

                  case "TechnicalName":
                     TechnicalName = strValue;

                     continue;

                  case "ClassName":
                     ClassName = strValue;

                     continue;

                  case "Description":
                     Description = strValue;

                     continue;
               }
            }
         }
         finally { StopQuietMode(); }
      }

      public override void WriteXml(XmlWriter writer)
      {
         // Base elements are written first; the four element names match those read in
         // UpdateFromXml, so written XML can be read back.
         base.WriteXml(writer);

         writer.WriteElement(nameof(Name), Name);
         writer.WriteElement(nameof(TechnicalName), TechnicalName);
         writer.WriteElement(nameof(ClassName), ClassName);
         writer.WriteElement(nameof(Description), Description);
      }

      public DataObjects.MigrationTask ToLightWeightDataObject()
      {
         // Builds a detached DataObjects.MigrationTask holding the key, timestamps, sort key and
         // the four values.
         var result = new DataObjects.MigrationTask();
         result.Id = Id;
         result.Loid = Loid;
         result.CreatedOn = CreatedOn;
         result.UpdatedOn = UpdatedOn;
         result.SortKey = SortKey;
         result.Name = Name;
         result.TechnicalName = TechnicalName;
         result.ClassName = ClassName;
         result.Description = Description;

         return result;
      }

      public DataObjects.MigrationTask ToDataObject()
      {
         // Copies the same fields as ToLightWeightDataObject, since this type has no compositions
         // to include.
         var result = new DataObjects.MigrationTask();
         result.Id = Id;
         result.Loid = Loid;
         result.CreatedOn = CreatedOn;
         result.UpdatedOn = UpdatedOn;
         result.SortKey = SortKey;
         result.Name = Name;
         result.TechnicalName = TechnicalName;
         result.ClassName = ClassName;
         result.Description = Description;

         return result;
      }

      public void UpdateFromDataObject(DataObjects.MigrationTask from)
      {
         // Id and SortKey are not taken from the data object, so this object keeps its own; Loid,
         // both timestamps and the four values are overwritten, including with nulls.
         Loid = from.Loid;
         CreatedOn = from.CreatedOn;
         UpdatedOn = from.UpdatedOn;
         Name = from.Name;
         TechnicalName = from.TechnicalName;
         ClassName = from.ClassName;
         Description = from.Description;
      }

      /// <summary>
      /// Each of these properties performs a fresh ObjectByLoid lookup against
      /// DatabaseSettings.ModelDatabase on every access; nothing is cached in this class.
      /// </summary>
      public static MigrationTask MakeEntityUserSubclass { get => ObjectByLoid(new Guid("58cf528d-f8a0-4a95-9ce8-c0a62e503635"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AddPasswordAttributesToEntityUser { get => ObjectByLoid(new Guid("d2d44fb9-0257-41a9-8248-685e43f934e3"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask MakeUserAttributesInherited { get => ObjectByLoid(new Guid("e8fc43b1-0b6f-4823-a42d-22e8abbc34c9"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AddAttributeFullnameToEntityUser { get => ObjectByLoid(new Guid("65f51f58-aa0a-4125-849a-0f75695dae94"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask MakeEntityPrivilegeSubclass { get => ObjectByLoid(new Guid("eb2899e1-7fb2-49a1-a42e-761db442596d"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask MakePrivilegeAttributesInherited { get => ObjectByLoid(new Guid("8792d84f-fafd-4c48-ae3e-8db93c4f368c"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask InitializeEnablingFlagsOfAttribute { get => ObjectByLoid(new Guid("e65b07e1-a601-4d6e-a32f-99a42c5e9897"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask InitializeCanHaveSuggestedValues { get => ObjectByLoid(new Guid("a28ea7bd-6d09-4dca-9053-c1ec3e64a6e7"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask InitializeColorAttributesForTableViews { get => ObjectByLoid(new Guid("b120713e-7479-45d1-9748-adb2ba4cfbe8"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask DataMigrationTaskReferenceByLoid { get => ObjectByLoid(new Guid("48dd41d7-20fd-45ce-844c-9e6ba6c74fcf"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask MakeDataMigrationTaskDescriptionMultiline { get => ObjectByLoid(new Guid("b2889b34-6926-466e-8e1c-1e1579ea587d"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask InitializeEnablingFlags { get => ObjectByLoid(new Guid("0ba487bb-0a3f-44e4-9f3c-dc148b591dcb"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask EnabledFontProperties { get => ObjectByLoid(new Guid("95e0d689-13a1-415e-a1ea-e5c04ded54f0"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AlterBehaviorsDeletingModelData { get => ObjectByLoid(new Guid("ba3d74b4-d544-4b17-aa05-5ff7b8bd81a1"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask UpdateMultiValuedInAttributes { get => ObjectByLoid(new Guid("441466b9-c425-43e3-9838-0d24347e0860"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask ReplaceCoreEntities { get => ObjectByLoid(new Guid("ddb52b13-5653-49b4-bdcc-836d88462995"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask UpdateDisplayValueForWidgetTypes { get => ObjectByLoid(new Guid("f6398522-0ef6-44a1-a76e-47dd6e95400d"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AssignBehaviorsToEntities { get => ObjectByLoid(new Guid("2ed0d74e-645c-411e-82c4-af6ff6fb8f26"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask CreateViewBehaviorsFromBehaviors { get => ObjectByLoid(new Guid("8cfba011-10ba-4679-bd0c-d49f6e962063"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask UpdateViewBehaviors { get => ObjectByLoid(new Guid("c0faeaf8-4c09-42d5-89d0-b59a862472df"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AssureEntityColumnConfiguration { get => ObjectByLoid(new Guid("6fdcc271-f629-4e3f-bd2c-df3fca6e81f2"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask UpdatePrivilegeAdministrator { get => ObjectByLoid(new Guid("837bc096-cddc-4c3f-8475-34f354595805"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AssureEntityColumnConfiguration2 { get => ObjectByLoid(new Guid("e3b79bc6-49db-48e4-8590-00bfb804a07c"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AssureEntityColumnConfiguration3 { get => ObjectByLoid(new Guid("0f7f4721-21b3-4a50-b12e-a8ed4213b33e"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask DeleteDuplicatePrivileges { get => ObjectByLoid(new Guid("f7298483-b256-46f9-8fff-a688a5b15aeb"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AddHiddenColumnsToAllTableViews { get => ObjectByLoid(new Guid("fd3cb21d-fb7d-445b-b2f1-acc3f0fea6cb"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AssignDefaultViewBehaviorFromDefaultBehavior { get => ObjectByLoid(new Guid("7e990ee8-d669-4ab3-8ddd-6cbcf56f9608"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AssureAdministratorPrivilege { get => ObjectByLoid(new Guid("9b4d4396-d145-4bcc-899b-825963f3b379"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask DeleteInvalidUserEntryPointPrivileges { get => ObjectByLoid(new Guid("68dd66a0-d074-4e93-a0e6-5a5d676da2cb"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask InitializeFullnameOfFormViews { get => ObjectByLoid(new Guid("dcfefad8-50ff-401f-9920-ef583987201b"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask AssureWidgetType { get => ObjectByLoid(new Guid("26dfb3e4-a961-45ed-900e-286647de68e0"), DatabaseSettings.ModelDatabase); }

      public static MigrationTask UpdateIsFontNameEnabledAndIsFontSizeEnabled { get => ObjectByLoid(new Guid("32f369d4-c91f-41c0-911c-ebc82ef37c5a"), DatabaseSettings.ModelDatabase); }

      /// <summary>
      /// Text used for this type where an entity is named to a reader.
      /// </summary>
      public override string EntityName { get => "migration task"; }

      #endregion Methods at whole object

      #region Constants

      /// <summary>
      /// Matches DbTableName and is the table spliced into the SQL in AllObjects.
      /// </summary>
      public static readonly string TableName = @"MigrationTask";

      /// <summary>
      /// The order here sets the column order of GetColumnNamesAsString and therefore of the select
      /// in AllObjects.
      /// </summary>
      public static readonly string[] ColumnNames = new string[] { @"Id", // 1
                                                                   @"Loid", // 2
                                                                   @"CreatedOn", // 3
                                                                   @"UpdatedOn", // 4
                                                                   @"SortKey", // 5
                                                                   @"Name", // 6
                                                                   @"TechnicalName", // 7
                                                                   @"ClassName", // 8
                                                                   @"Description", // 9
                                                                 };

      /// <summary>
      /// Holds the same nine columns as ColumnNames, as this type adds no further columns.
      /// </summary>
      public static readonly string[] AllColumnNames = new string[] { @"Id", // 1
                                                                      @"Loid", // 2
                                                                      @"CreatedOn", // 3
                                                                      @"UpdatedOn", // 4
                                                                      @"SortKey", // 5
                                                                      @"Name", // 6
                                                                      @"TechnicalName", // 7
                                                                      @"ClassName", // 8
                                                                      @"Description", // 9
                                                                    };

      public static readonly string[] CompositionPropertyNames = new string[] { };

      /// <summary>
      /// Name is the attribute that identifies a task, matching its use in ToString.
      /// </summary>
      public static readonly string IdentifyingAttributeName = @"Name";

      #endregion Constants

      #region Standard methods

      public static string GetColumnNamesAsString(string prefix)
      {
         // Each column is qualified by the prefix and bracketed; with prefix "x" the list starts
         // "x.[Id]", "x.[Loid]" and is joined by ToCommaSeparatedString.
         return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
      }

      public static MigrationTask NewObject()
      {
         return NewObject<MigrationTask>();
      }

      public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
      {
         // A target that is null or not an Abstract.Object gives a null id, which is then used as
         // the filter value.
         var id = (inverseAttributeTarget as Abstract.Object)?.Id;

         // With no attribute name all tasks are taken, otherwise those whose named column equals
         // the target's Id; rows without an Id are dropped, and each key is the task's text
         // followed by its Id's technical string, so two keys that collide make ToDictionary throw
         // an ArgumentException.
         return
            (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects(null) : ObjectsByValue(inverseAttributeName, id))
            .Where(x => x.Id != null)
            .ToDictionary(x => @$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.GetValueOrDefault());
      }

      public static IList<MigrationTask> AllObjects(DatabaseSettings? settings = null)
      {
         return AllObjects<MigrationTask>(settings);
      }

      public static IList<MigrationTask> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
      {
         // Returns at most ten rows, ordered by UpdatedOn and then Id so rows with equal
         // timestamps still come in a fixed order; 1=1 lets additionalConditions and the
         // known-up-to condition each begin with a connective, and additionalJoins and
         // additionalConditions are inserted into the SQL text as given.
         var sql = @$"select top 10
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

         return ObjectsUsingSql<MigrationTask>(sql);
      }

      public static MigrationTask? ObjectById(int? id, DatabaseSettings? settings = null)
      {
         // Delegates to the generic lookup with MigrationTask as the type argument; settings is
         // passed through unchanged.
         return ObjectById<MigrationTask>(id, settings);
      }

      public static MigrationTask? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
      {
         return ObjectByLoid<MigrationTask>(loid, settings);
      }

      public static MigrationTask OwnObject()
      {
         // Delegates to the generic OwnObject with MigrationTask as the type argument.
         return OwnObject<MigrationTask>();
      }

      public static IList<MigrationTask> ObjectsByValue(string columnName, bool? value)
      {
         // One overload per value type lets callers pass a typed value; an untyped null literal
         // would match several nullable overloads and fail to compile, so it needs a cast.
         return ObjectsByValue<MigrationTask>(columnName, value);
      }

      public static IList<MigrationTask> ObjectsByValue(string columnName, Guid? value)
      {
         return ObjectsByValue<MigrationTask>(columnName, value);
      }

      public static IList<MigrationTask> ObjectsByValue(string columnName, DateTime? value)
      {
         return ObjectsByValue<MigrationTask>(columnName, value);
      }

      public static IList<MigrationTask> ObjectsByValue(string columnName, int? value)
      {
         return ObjectsByValue<MigrationTask>(columnName, value);
      }

      public static IList<MigrationTask> ObjectsByValue(string columnName, decimal? value)
      {
         return ObjectsByValue<MigrationTask>(columnName, value);
      }

      public static IList<MigrationTask> ObjectsByValue(string columnName, string? value)
      {
         return ObjectsByValue<MigrationTask>(columnName, value);
      }

      public static IList<MigrationTask> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
      {
         return ObjectsUsingSql<MigrationTask>(sql, settings);
      }

      public static string BuildSelectStatementUsingLike(string columnName, object? value)
      {
         // The value is used only if it is a string; any other type, or null, reaches
         // LikeCondition as null.
         return BuildSelectStatement(typeof(MigrationTask), new LikeCondition(columnName, value as string));
      }

      public static string BuildSelectStatement(string columnName, object value)
      {
         // Builds an equality condition on the named column with the given value.
         return BuildSelectStatement(typeof(MigrationTask), new EqualCondition(new EqualColumn(columnName), value));
      }

      public static string BuildSelectStatement(SqlCondition condition)
      {
         // The cast picks the single-column overload so the null does not match several ordering
         // overloads.
         return BuildSelectStatement(typeof(MigrationTask), condition, (OrderByColumn?)null);
      }

      public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns)
      {
         return BuildSelectStatement(typeof(MigrationTask), condition, orderByColumns, null);
      }

      public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name)
      {
         // A single ordering column is wrapped in a one-element array; null stays null, meaning no
         // ordering columns are given.
         return BuildSelectStatement(typeof(MigrationTask), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
      }

      public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
      {
         // Passes the list of ordering columns straight through with no table name.
         return BuildSelectStatement(typeof(MigrationTask), condition, orderByColumns);
      }

      public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql)
      {
         // Like the overload above, but also passes the table name to use in the SQL.
         return BuildSelectStatement(typeof(MigrationTask), condition, orderByColumns, tableNameInSql);
      }

      #endregion Standard methods
   }
}
