/*
 * Persists an Owner reference to a User and exposes every Language as the "Sprachen" list, with
 * list actions that forward to an object administration. The constructor creates the Owner value
 * holder, and the Owner property, the amendment check, reinit, database update and XML and data
 * object conversion all go through that holder. Sprachen is loaded on first read and cached until
 * RefreshDynamicValues clears it. The static members pass the concrete type on to the generic
 * query and SQL building helpers of Object.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;

using de.ixvivia.Assist.Objects.DataObjects;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Language = de.ixvivia.Charis.Objects.Objects.Language;

namespace de.ixvivia.Assist.Objects.Objects
{
  public abstract class VerwaltungVonSprachenCoreBase : de.ixvivia.Charis.Objects.Abstract.Object
  {
    /// <summary>
    /// The holder is created here, so Owner and every method that reads v_Owner can be used as soon
    /// as the constructor has run.
    /// </summary>
    protected VerwaltungVonSprachenCoreBase()
    : base()
    {
      v_Owner = new ReferenceByIdValue<User>(this, "Owner");
    }

    public override string DbTableName
    {
      get { return "VerwaltungVonSprachenCore"; }
    }

    /// <summary>
    /// Only "Sprachen" yields a new Language. Any other name, null included, falls to the default
    /// branch and returns null.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
      switch(attributeName)
      {
        case "Sprachen": return NewObject<Language>();
        default: return null;
      }
    }

    /// <summary>
    /// Each list action works on the "Sprachen" rows of the given administration and returns null,
    /// except the delete action.
    /// </summary>
    public virtual string SpracheAusSprachenÖffnen(IObjectAdministration admin)
    {
      admin.ActivateSelectedRow("Sprachen");
      return null;
    }

    public virtual string SpracheInSprachenAnlegen(IObjectAdministration admin)
    {
      admin.AddRow("Sprachen", true);
      return null;
    }

    public virtual string SpracheAusSprachenLöschen(IObjectAdministration admin)
    {
      admin.DeleteSelectedRow("Sprachen");
      // Unlike the other list actions, delete hands a non-null message text back to the caller
      // after the row has been removed.
      return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
    }

    public virtual string SpracheAusSprachenNachOben(IObjectAdministration admin)
    {
      admin.MoveUpSelectedRow("Sprachen");
      return null;
    }

    public virtual string SpracheAusSprachenNachUnten(IObjectAdministration admin)
    {
      admin.MoveDownSelectedRow("Sprachen");
      return null;
    }

    /// <summary>
    /// Always 1, because this type has no composition objects of its own.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
      return 1;
    }

    /// <summary>
    /// Copies the base values first, then Owner in quiet mode. A null source sets Owner to null
    /// instead of throwing. Sprachen is not copied. The finally block ends quiet mode even if the
    /// assignment throws.
    /// </summary>
    public virtual void DeepCopyFrom(VerwaltungVonSprachenCore source, ProgressObserver progressObserver = null)
    {
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
      base.DeepCopyFrom(source);
      StartQuietMode();
      try
      {
        Owner = source?.Owner;
      }
      finally
      {
        StopQuietMode();
      }
    }

    public override void DeepLoad()
    {
      // The start time is taken before the base load, so the logged duration covers it. The log
      // call is not in a finally block, so a throwing base load logs nothing.
      var start = DateTime.Now;
      base.DeepLoad();
      StartQuietMode();
      StopQuietMode();
      Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString(), null);
    }

    //
    // Properties
    //

    public User Owner
    {
      get { return v_Owner._Value; }
      // Assigning only on change keeps an equal owner from touching the value holder.
      set { if(!object.Equals(v_Owner._Value, value)) v_Owner._Value = value; }
    }

    public ReferenceByIdValue<User> v_Owner
    {
      get;
    }

    //
    // Composition
    //
    protected IList<Language> sprachen;
    public IList<Language> Sprachen
    {
      // Cached until RefreshDynamicValues sets the field to null. It holds every Language that
      // AllObjects returns for DbSettings, with no filter on this object.
      get { return sprachen ?? ( sprachen = Language.AllObjects(DbSettings) ); }
    }

    public override void OnAmended()
    {
      base.OnAmended();
    }

    public override bool IsAmended()
    {
      // The object counts as amended if the base or the Owner holder reports a change.
      if(base.IsAmended()) return true;
      if(v_Owner.IsAmended()) return true;
      return false;
    }

    public override void ReinitValues()
    {
      base.ReinitValues();
      v_Owner.Reinit();
    }

    public override void ResetTransientValues()
    {
      base.ResetTransientValues();
    }

    //
    // Write methods for single valued composition objects
    //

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
      // Dropping the cache makes the next read of Sprachen load the list again.
      sprachen = null;
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string,object> value)
    {
      base.UpdateObjectFromPersistentValues(value);
      // Owner is applied only when the dictionary has that key, so a partial row leaves it as it
      // is.
      if(value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
      base.AddUpdateAssignments(assignments);
      // The column name here must match the parameter name added in AddUpdateCommandParameters.
      AddUpdateAssignment(assignments, "Owner");
    }

    protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
    {
      base.AddUpdateCommandParameters(parameters);
      // The owner is stored by its Id through the reference holder, not as an object.
      AddDbParameter(parameters, "Owner", v_Owner.Id);
    }

    public override void UpdateFromXml(XmlNode node)
    {
      base.UpdateFromXml(node);
      StartQuietMode();
      try
      {
        foreach(XmlNode n in node.ChildNodes)
        {
          var innerText = n.InnerText;
          var loidAttribute = n.Attributes?["Loid"]?.Value;
          // The switch has no default branch, so names other than Loid and Owner are skipped, and
          // Sprachen from an export is never read back.
          switch(n.Name)
          {
            // An empty Loid element clears the Loid. The object is written to the database as soon
            // as Loid is read, so Owner is part of that write only if its element comes before
            // Loid.
            case "Loid": Loid = string.IsNullOrEmpty(innerText)? null : new Guid?( new Guid(innerText) ); WriteToDatabase(); break;
            // The owner is looked up by the element's Loid attribute, not by its text. A missing
            // or empty attribute clears the owner, and a value that is not a Guid makes Guid.Parse
            // throw.
            case "Owner": Owner = string.IsNullOrEmpty(loidAttribute)? null : User.ObjectByValue<User>("Loid", Guid.Parse(loidAttribute)); break;
          }
        }
      }
      finally
      {
        StopQuietMode();
      }
    }

    public override void WriteXml(System.Xml.XmlWriter writer)
    {
      base.WriteXml(writer);
      writer.WriteElement("Owner", Owner);
      writer.WriteElement("Sprachen", Sprachen?.Select(x => (Object)x).ToArray());
    }

    public DataObjects.VerwaltungVonSprachenCore ToDataObject()
    {
      var result = new DataObjects.VerwaltungVonSprachenCore
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey
      }
      ;
      result.Owner = Owner?.Loid;
      // Languages without a Loid are left out, so the list can be shorter than Sprachen.
      result.Sprachen = Sprachen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
      return result;
    }

    /// <summary>
    /// Id, SortKey and Sprachen are not taken over from the data object. The owner is resolved
    /// through its Loid.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.VerwaltungVonSprachenCore from)
    {
      Loid = from.Loid;
      CreatedOn = from.CreatedOn;
      UpdatedOn = from.UpdatedOn;
      Owner = User.ObjectByLoid<User>(from.Owner);
    }

    public override string EntityName
    {
      get { return "Verwaltung von Sprachen (Core)"; }
    }

    /// <summary>
    /// Holds the same text that DbTableName returns, so both must change together.
    /// </summary>
    public static new readonly string TableName = "VerwaltungVonSprachenCore";
    /// <summary>
    /// The order here sets the column order of the select lists built by GetColumnNamesAsString.
    /// </summary>
    public static readonly string[] ColumnNames = new string[]
    {
      "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"
    };

    public static readonly string[] AllColumnNames = new string[]
    {
      "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"
    };

    public static string GetColumnNamesAsString(string prefix)
    {
      // With prefix "x" this gives "x.[Id]", "x.[Loid]" and so on for all six columns, joined by
      // ToCommaSeparatedString.
      return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
    }

    public static readonly string[] CompositionPropertyNames = Array.Empty<string>();
    public static readonly string IdentifyingAttributeName = "";

    public static new VerwaltungVonSprachenCore NewObject()
    {
      return NewObject<VerwaltungVonSprachenCore>();
    }

    public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
      // Null when the target is not an Object, so the lookup then compares the column with null.
      var inverseTarget = ( inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object )?.Id;


      // Without an inverse attribute name, all objects are mapped. With one, only those whose
      // column holds the target's Id are mapped. Objects without an Id are skipped.
      var objects =
        (
          string.IsNullOrEmpty(inverseAttributeName)
          ? AllObjects()
          : ObjectsByValue(inverseAttributeName, inverseTarget)
        )
        .Where(x => x.Id != null)
      ;
      // Each key joins the object's text with its technical id, so two objects that print the same
      // still get separate keys. The 0 fallback is never reached after the Id filter.
      return objects.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
    }

    public static new IList<VerwaltungVonSprachenCore> AllObjects(DatabaseSettings settings = null)
    {
      return Object.AllObjects<VerwaltungVonSprachenCore>(settings);
    }


    public static new IList<VerwaltungVonSprachenCore> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
      // Returns at most ten rows, oldest UpdatedOn first with Id as the tie breaker, so a caller
      // can page by passing the last seen UpdatedOn and Id. additionalJoins and
      // additionalConditions are pasted in as given, so each condition must start with its own
      // "and".
      var sql =
$@"select top 10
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
      // Unlike the settings overload of AllObjects, this query always runs with null settings.
      return Object.ObjectsUsingSql<VerwaltungVonSprachenCore>(sql,default(DatabaseSettings));
    }

    public static new VerwaltungVonSprachenCore ObjectById(int? id, DatabaseSettings settings = null)
    {
      return Object.ObjectById<VerwaltungVonSprachenCore>(id, settings);
    }

    public static new VerwaltungVonSprachenCore ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
      return Object.ObjectByLoid<VerwaltungVonSprachenCore>(loid, settings);
    }

    public static new VerwaltungVonSprachenCore OwnObject()
    {
      return OwnObject<VerwaltungVonSprachenCore>();
    }
    public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, bool? value)
    {
      return Object.ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value, null);
    }
    public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, Guid? value)
    {
      return Object.ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value, null);
    }
    public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, DateTime? value)
    {
      return Object.ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value, null);
    }
    public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, int? value)
    {
      return Object.ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value, null);
    }
    public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, decimal? value)
    {
      return Object.ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value, null);
    }
    public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, string value)
    {
      return Object.ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value, null);
    }
    public static new IList<VerwaltungVonSprachenCore> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
      return Object.ObjectsUsingSql<VerwaltungVonSprachenCore>(sql, settings);
    }
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // A value that is not a string becomes null in the like condition.
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), new LikeCondition(columnName, value as string));
    }
    public static string BuildSelectStatement(string columnName, object value)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, (OrderByColumn)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
      // A null single order column is passed on as no ordering instead of a list holding null.
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
    }
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns, null);
    }
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
      return Object.BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns, tableNameInSql);
    }
  } // class VerwaltungVonSprachenCoreBase
} // namespace
