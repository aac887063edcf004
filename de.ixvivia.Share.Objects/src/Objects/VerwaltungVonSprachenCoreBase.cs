/*
 * Implements the persisted model record that manages languages: one row per object in its own
 * table holding an Owner user reference, plus a selected-language reference and a Sprachen list
 * that are not stored in that table. Sprachen is not owned data but a cached list of every
 * Language in the object's database, loaded on first read and dropped again by
 * RefreshDynamicValues. UI actions open, create, delete or reorder entries of that list through an
 * IObjectAdministration. The same state is moved in and out through XML, JSON and the
 * DataObjects.VerwaltungVonSprachenCore transfer type. Static helpers wrap the generic query
 * methods of the base Object for this type.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

using System.Reflection;
using System.Xml;
using System.Data.Common;

using static de.ixvivia.Charis.Objects.Abstract.Object;
using static de.ixvivia.Charis.Objects.JsonExtension;
using System.Text.Json;
using de.ixvivia.Share.Objects.Names;
using System;
using System.Collections.Generic;
using System.Linq;
using FormViews = de.ixvivia.Share.Objects.Names.FormViews;
using Attributes = de.ixvivia.Share.Objects.Names.Attributes;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{

  public abstract class VerwaltungVonSprachenCoreBase : de.ixvivia.Charis.Objects.Abstract.Object
  {
    public override string DbTableName { get => "VerwaltungVonSprachenCore"; }

    /// <summary>
    /// Backing cache for Sprachen; null means not loaded yet, and RefreshDynamicValues sets it back
    /// to null so the next read queries again.
    /// </summary>
    protected IList<Language> sprachen = null;

    /// <summary>
    /// Only the attribute name "Sprachen" yields a new Language; any other name, including a
    /// different casing, yields null.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
      if (attributeName == "Sprachen") return NewObject<Language>();

      return null;
    }

    /// <summary>
    /// Shows the chosen language in the core language form, passing an ObjectList bound to Sprachen
    /// and SelektierteSpracheCore so the form can navigate the list and update the selection; the
    /// return value is always null.
    /// </summary>
    public virtual string SpracheAusSprachenÖffnen(IObjectAdministration admin, Language targetObject)
    {
      admin.ShowObject(targetObject, FormViews.Language.SpracheCoreLanguage, new ObjectList<Language>(admin, this, Attributes.VerwaltungVonSprachenCore.Sprachen, Attributes.VerwaltungVonSprachenCore.SelektierteSpracheCore, FormViews.Language.SpracheCoreLanguage));
      return null;
    }

    /// <summary>
    /// The new Language becomes the selection before the form opens, so the ObjectList passed along
    /// already points at it. The form is named here by a literal view name, not by the FormViews
    /// constant used when opening an existing entry.
    /// </summary>
    public virtual string SpracheInSprachenAnlegen(IObjectAdministration admin)
    {
      var newObject = NewObject<Language>();
      SelektierteSpracheCore = newObject;
      admin.ShowObject(newObject, "Sprache (Core) => language", new ObjectList<Language>(admin, this, Attributes.VerwaltungVonSprachenCore.Sprachen, Attributes.VerwaltungVonSprachenCore.SelektierteSpracheCore, FormViews.Language.SpracheCoreLanguage));
      return null;
    }

    /// <summary>
    /// Deletes the language row when one is given, and returns the same fixed German notice to the
    /// user whether or not anything was deleted. The cached Sprachen list is not cleared here.
    /// </summary>
    public virtual string SpracheAusSprachenLöschen(IObjectAdministration admin, Language targetObject)
    {
      targetObject?.DeleteInDatabase();
      return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
    }

    /// <summary>
    /// Reorders within the cached Sprachen list. Reading Sprachen loads it first if needed, so the
    /// null check only guards against the loader itself returning null.
    /// </summary>
    public virtual string SpracheAusSprachenNachOben(IObjectAdministration admin, Language targetObject)
    {
      Sprachen?.MoveUp(targetObject);
      return null;
    }

    public virtual string SpracheAusSprachenNachUnten(IObjectAdministration admin, Language targetObject)
    {
      Sprachen?.MoveDown(targetObject);
      return null;
    }

    /// <summary>
    /// Returns 1 regardless of state, even though CompositionPropertyNames is empty.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
      return 1;
    }

    /// <summary>
    /// Copies the base values, then assigns Owner and SelektierteSpracheCore from source, so both
    /// objects refer to the same User and Language instances. Quiet mode wraps the assignments and
    /// is always ended in finally. With a null source both references become null, but
    /// base.DeepCopyFrom receives that null too.
    /// </summary>
    public virtual void DeepCopyFrom(VerwaltungVonSprachenCore source, ProgressObserver progressObserver = null)
    {
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

      base.DeepCopyFrom(source);

      StartQuietMode();

      try
      {
        Owner = source?.Owner;
        SelektierteSpracheCore = source?.SelektierteSpracheCore;
      }
      finally
      {
        StopQuietMode();
      }
    }

    /// <summary>
    /// Reads each value inside quiet mode and discards the result; the doNothing calls are empty
    /// branches. The elapsed time since start is logged in finally, so it is recorded even when
    /// loading throws.
    /// </summary>
    public override void DeepLoad()
    {
      var start = DateTime.Now;

      base.DeepLoad();

      StartQuietMode();

      try
      {
        if (!Id.HasValue) doNothing();
        if (!Loid.HasValue) doNothing();
        if (!CreatedOn.HasValue) doNothing();
        if (!UpdatedOn.HasValue) doNothing();
        if (!SortKey.HasValue) doNothing();

        if (Owner == null) doNothing();

        if (SelektierteSpracheCore == null) doNothing();
      }
      finally
      {
        StopQuietMode();
        Log.LogDuration(MethodBase.GetCurrentMethod(), start, this.ToString());
      }
    }

    /// <summary>
    /// Builds the two reference holders that the Owner and SelektierteSpracheCore properties read
    /// and write; both must exist before any property access, which is why they are created in the
    /// constructor.
    /// </summary>
    protected VerwaltungVonSprachenCoreBase()
    {
      v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
      v_SelektierteSpracheCore = new ReferenceByIdValue<Language>(this, "SelektierteSpracheCore", false, true);
    }

    /// <summary>
    /// The setter writes only when object.Equals reports a change, so assigning the current user
    /// again leaves the value holder untouched.
    /// </summary>
    public User Owner
    {
      get => v_Owner._Value;
      set
      {
        if (!object.Equals(v_Owner._Value, value))
        {
          v_Owner._Value = value;
        }
      }
    }
    public ReferenceByIdValue<User> v_Owner { get; }

    /// <summary>
    /// Loads all Language objects of this object's DbSettings on first access and keeps them until
    /// RefreshDynamicValues, so changes in the database after that read are not seen.
    /// </summary>
    public IList<Language> Sprachen
    {
      get => sprachen ??= LanguageBase.AllObjects(DbSettings);
    }

    /// <summary>
    /// Same guarded setter as Owner. The selection is not among ColumnNames and is cleared by
    /// ResetTransientValues, so it is not written to this table.
    /// </summary>
    public Language SelektierteSpracheCore
    {
      get => v_SelektierteSpracheCore._Value;
      set
      {
        if (!object.Equals(v_SelektierteSpracheCore._Value, value))
        {
          v_SelektierteSpracheCore._Value = value;
        }
      }
    }
    public ReferenceByIdValue<Language> v_SelektierteSpracheCore { get; }
    

    #region Value Management
    protected override void WriteSingleValueCompositions()
    {
      base.WriteSingleValueCompositions();
    }

    protected override void DeleteCompositions()
    {
      base.DeleteCompositions();
    }

    public override void OnAmended()
    {
      base.OnAmended();
    }

    /// <summary>
    /// Only Owner is checked besides the base values; a changed SelektierteSpracheCore alone does
    /// not make the object count as amended.
    /// </summary>
    public override bool IsAmended()
    {
      if (base.IsAmended()) return true;
      if (v_Owner.IsAmended()) return true;
      return false;
    }

    public override void ReinitValues()
    {
      base.ReinitValues();

      v_Owner.Reinit();
      v_SelektierteSpracheCore.Reinit();
    }

    /// <summary>
    /// Clears the selected language; Owner is kept.
    /// </summary>
    public override void ResetTransientValues()
    {
      base.ResetTransientValues();

      SelektierteSpracheCore = null;
    }

    protected override void RefreshDynamicValues()
    {
      base.RefreshDynamicValues();

      sprachen = null;
    }

    /// <summary>
    /// Only an "Owner" entry is taken from the persistent values, assigned quietly; a dictionary
    /// without that key leaves the current Owner as it is.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
      base.UpdateObjectFromPersistentValues(value);

      if (value.ContainsKey("Owner"))
        v_Owner.AssignValueQuietly(value["Owner"], "Owner");
    }

    /// <summary>
    /// Adds the Owner column to the UPDATE statement; it pairs with AddUpdateCommandParameters
    /// below, which binds the referenced user's Id under the same name.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
      base.AddUpdateAssignments(assignments);

      AddUpdateAssignment(assignments, "Owner");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
      base.AddUpdateCommandParameters(parameters);

      AddDbParameter(parameters, "Owner", v_Owner.Id);
    }

    #endregion

    #region Transferring data    

    /// <summary>
    /// Reads child elements by name inside quiet mode; unknown elements, including the Sprachen
    /// list written by WriteXml, fall through to default and are ignored. Subsequent tasks run
    /// after all children are read and before quiet mode ends.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
      base.UpdateFromXml(node);

      StartQuietMode();

      try
      {
        foreach (XmlNode childNode in node.ChildNodes)
        {
          var innerText = childNode.InnerText;
          var loidString = childNode.Attributes?["Loid"]?.Value;
          switch (childNode.Name)
          {
            // An empty Loid element sets Loid to null; a non-empty one must be a valid GUID or the
            // constructor throws. The row is updated in the database at once, before the remaining
            // children are read.
            case "Loid":
              Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : null;
              UpdateObjectInDatabase();
              break;

            // The Owner is found only through the element's Loid attribute; a missing or empty
            // attribute clears it, and a malformed one makes Guid.Parse throw.
            case "Owner":
              Owner = string.IsNullOrEmpty(loidString) ? null : ObjectByValue<User>("Loid", Guid.Parse(loidString));
              break;

            // With a Loid attribute present, a lookup by Loid is tried first and by the element's
            // text as Name second; without that attribute the selection is cleared and no Name
            // lookup happens.
            case "SelektierteSpracheCore":
              SelektierteSpracheCore = string.IsNullOrEmpty(loidString)
                                                 ? null
                                                 : ObjectByValue<Language>("Loid", Guid.Parse(loidString)) ?? ObjectByValue<Language>("Name", innerText);
              break;

            default:
              break;
          }
        }

        ExecuteSubsequentTasks();
      }
      finally
      {
        StopQuietMode();
      }
    }

    /// <summary>
    /// Writes Owner, the full cached language list and the selection after the base elements.
    /// Reading Sprachen here loads it if it was not loaded yet.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
      base.WriteXml(writer);

      writer.WriteElement("Owner", Owner);
      writer.WriteElement("Sprachen", Sprachen != null ? (from x in Sprachen select (Object)x).ToArray() : null);

      writer.WriteElement("SelektierteSpracheCore", SelektierteSpracheCore);
    }

    /// <summary>
    /// The base fields are always filled. The form view and the entity's attributes are fetched
    /// from the model database by Loid; if either is missing the result carries only those base
    /// fields. Each further field is filled only if the view needs the attribute matched by its
    /// fixed Loid.
    /// </summary>
    public DataObjects.VerwaltungVonSprachenCore ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
      var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
      var result = new DataObjects.VerwaltungVonSprachenCore
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey
      };

      if (formView == null)
        return result;

      var attributes = EntityBase.ObjectByLoid(new Guid("21763242-fcc7-4f5b-a70c-a3e6ba4bf7e4"), DatabaseSettings.ModelDatabase)?.Attributes;
      if (attributes == null || !attributes.Any())
        return result;

      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("1e816669-5b31-4c89-99cf-8a7bbeaa4133"))))
        result.Owner = Owner?.Loid;

      // Languages without a Loid are dropped, so three cached languages of which one has no Loid
      // give a list of two GUIDs.
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("dbc3582b-301a-463d-902b-73d9fefacb68"))))
        result.Sprachen = Sprachen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("a8d5bcec-96b1-48b3-b227-f12ce684f93b"))))
        result.SelektierteSpracheCore = SelektierteSpracheCore?.Loid;

      return result;
    }

    /// <summary>
    /// Same steps as the form-view variant, but the fields are chosen by a table view looked up in
    /// the model database.
    /// </summary>
    public DataObjects.VerwaltungVonSprachenCore ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
      var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
      var result = new DataObjects.VerwaltungVonSprachenCore
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey
      };

      if (tableView == null)
        return result;

      var attributes = EntityBase.ObjectByLoid(new Guid("21763242-fcc7-4f5b-a70c-a3e6ba4bf7e4"), DatabaseSettings.ModelDatabase)?.Attributes;
      if (attributes == null || !attributes.Any())
        return result;

      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("1e816669-5b31-4c89-99cf-8a7bbeaa4133"))))
        result.Owner = Owner?.Loid;

      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("dbc3582b-301a-463d-902b-73d9fefacb68"))))
        result.Sprachen = Sprachen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("a8d5bcec-96b1-48b3-b227-f12ce684f93b"))))
        result.SelektierteSpracheCore = SelektierteSpracheCore?.Loid;

      return result;
    }

    /// <summary>
    /// Carries only Id, Loid, the two timestamps and SortKey; no references are included.
    /// </summary>
    public DataObjects.VerwaltungVonSprachenCore ToLightWeightDataObject()
    {
      return new DataObjects.VerwaltungVonSprachenCore
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey
      };
    }
    
    public override string EntityName { get => "Verwaltung von Sprachen (Core)"; }

    public override string EntityTechnicalName { get => "VerwaltungVonSprachenCore"; }

    public override bool IsModelData => true;

    /// <summary>
    /// ColumnNames drives GetColumnNamesAsString and the SELECT in AllObjects; both arrays list the
    /// same six columns, and neither holds the selection or the language list.
    /// </summary>
    public static readonly string TableName = "VerwaltungVonSprachenCore";
    public static readonly string[] ColumnNames = {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Owner"
      };
    public static readonly string[] AllColumnNames = {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Owner"
      };

    public static readonly string[] CompositionPropertyNames = {
      };

    public static readonly string IdentifyingAttributeName = "";

    /// <summary>
    /// Prefixes and brackets each column; with prefix "x" the first entries are x.[Id] and
    /// x.[Loid], joined by ToCommaSeparatedString.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
      return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    /// <summary>
    /// Returns null for null or empty text and for any parse or read failure, which is logged with
    /// the JSON. Id and Sprachen are not read; the references come from the keys OwnerLoid and
    /// SelektierteSpracheCoreLoid.
    /// </summary>
    public static DataObjects.VerwaltungVonSprachenCore Deserialize(string json)
    {
      if (string.IsNullOrEmpty(json)) return null;

      try
      {
        using var doc = JsonDocument.Parse(json);
        var jsonElement = doc.RootElement;

        return new DataObjects.VerwaltungVonSprachenCore {
          Loid = jsonElement.GetGuidValue("Loid"),
          CreatedOn = jsonElement.GetInstantValue("CreatedOn"),
          UpdatedOn = jsonElement.GetInstantValue("UpdatedOn"),
          SortKey = jsonElement.GetIntegerValue("SortKey"),

          Owner = jsonElement.GetGuidValue("OwnerLoid"),
          SelektierteSpracheCore = jsonElement.GetGuidValue("SelektierteSpracheCoreLoid")
        };
      }
      catch (Exception exception)
      {
        Log.Error(exception, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
        return null;
      }
    }

    /// <summary>
    /// Batch mode wraps all assignments and always ends in finally. Loid and the timestamps keep
    /// their current values when the source's are null, while Owner and the selection are always
    /// replaced by the lookup result. Id and SortKey are not taken over, and a null argument
    /// throws.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.VerwaltungVonSprachenCore from)
    {
      StartBatchMode();

      try
      {
        Loid = from.Loid ?? Loid;
        CreatedOn = from.CreatedOn ?? CreatedOn;
        UpdatedOn = from.UpdatedOn ?? UpdatedOn;

        Owner = ObjectByLoid<User>(from.Owner);
        SelektierteSpracheCore = ObjectByLoid<Language>(from.SelektierteSpracheCore);
      }
      finally
      {
        StopBatchMode();
      }
    }

    /// <summary>
    /// Unlike the view variants, every reference field is filled; Sprachen again keeps only
    /// languages that have a Loid.
    /// </summary>
    public DataObjects.VerwaltungVonSprachenCore ToDataObject()
    {
      var result = new DataObjects.VerwaltungVonSprachenCore
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey
      };

      result.Owner = Owner?.Loid;
      result.Sprachen = Sprachen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
      result.SelektierteSpracheCore = SelektierteSpracheCore?.Loid;

      return result;
    }

    #endregion

    #region static Methods

    public static VerwaltungVonSprachenCore NewObject()
    {
      return NewObject<VerwaltungVonSprachenCore>();
    }

    /// <summary>
    /// Without an inverse attribute name, every object with an Id is mapped; otherwise only those
    /// whose named column equals the target's Id, which is null when the target is not an Object.
    /// Keys are the object's text plus its technical Id, and ToDictionary throws if two keys are
    /// equal.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
      int? inverseId = (inverseAttributeTarget as Object)?.Id;
      return
           string.IsNullOrEmpty(inverseAttributeName) ? 
           AllObjects<VerwaltungVonSprachenCore>().Where(x => x.Id.HasValue)
             .ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault())
           :
           ObjectsByValue<VerwaltungVonSprachenCore>(inverseAttributeName, inverseId).Where(x => x.Id.HasValue)
             .ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    public static IList<VerwaltungVonSprachenCore> AllObjects(DatabaseSettings settings = null)
    {
      return AllObjects<VerwaltungVonSprachenCore>(settings);
    }

    /// <summary>
    /// Returns at most 10 rows ordered by UpdatedOn then Id, starting after the known-up-to point,
    /// so callers can page by passing the last seen timestamp and Id. The joins and conditions are
    /// pasted into the SQL as given. Because the WHERE clause starts with 1=1, additionalConditions
    /// must begin with a connective such as "and".
    /// </summary>
    public static IList<VerwaltungVonSprachenCore> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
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

      return ObjectsUsingSql<VerwaltungVonSprachenCore>(sql);
    }

    public static VerwaltungVonSprachenCore ObjectById(int? id, DatabaseSettings settings = null)
    {
      return ObjectById<VerwaltungVonSprachenCore>(id, settings);
    }

    public static VerwaltungVonSprachenCore ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
      return ObjectByLoid<VerwaltungVonSprachenCore>(loid, settings);
    }

    public static VerwaltungVonSprachenCore OwnObject()
    {
      return OwnObject<VerwaltungVonSprachenCore>();
    }

    public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, bool? value)
    {
      return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
    }

    public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, Guid? value)
    {
      return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
    }

    public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, DateTime? value)
    {
      return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
    }

    public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, int? value)
    {
      return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
    }

    public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, decimal? value)
    {
      return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
    }

    public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, string value)
    {
      return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
    }

    public static IList<VerwaltungVonSprachenCore> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
      return ObjectsUsingSql<VerwaltungVonSprachenCore>(sql, settings);
    }

    /// <summary>
    /// Casts the value to string, so a non-string value becomes null in the LIKE condition.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore),
        new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore),
        new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, (OrderByColumn)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns);
    }

    /// <summary>
    /// A null order column is passed as no ordering; otherwise it is wrapped in a one-element array
    /// so the named-table overload can be used.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns, tableNameInSql);
    }

    #endregion
  }
}
