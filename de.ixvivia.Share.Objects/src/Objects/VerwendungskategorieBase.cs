/*
 * Maps the Verwendungskategorie table, whose only own attribute is the text Bezeichnung.
 * Telefonnummer refers to it through its Kategorie property. The Bezeichnung value sits in a
 * StringValue holder created by the constructor. That holder feeds loading from database values,
 * update statements and parameters, and XML reading and writing under the single name
 * "Bezeichnung". ToString returns that text, so it also labels progress messages, duration logs
 * and KeyIdMap keys. The static members forward to the generic Object helpers with
 * Verwendungskategorie as the type argument.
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
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Share.Objects.Objects
{	
  /// <summary>
  /// Shared base for the concrete Verwendungskategorie class, which adds only a constructor.
  /// </summary>
  public abstract class VerwendungskategorieBase : de.ixvivia.Charis.Objects.Abstract.Object
  {	
    /// <summary>
    /// Must stay equal to the static TableName declared further down.
    /// </summary>
    public override string DbTableName { get { return @"Verwendungskategorie"; } }
    
    // Do not change anything above this line!


    public override string ToString()
    {
      // A category with Bezeichnung "Privat" prints as "Privat"; without a Bezeichnung, the base
      // text is used.
      return Bezeichnung == null ? base.ToString() : Bezeichnung.ToString();
    } 

    public int GetCompositionObjectsCount()
    {
      // One step for the object itself, since CompositionPropertyNames is empty; DeepCopyFrom
      // reports exactly one step.
      int progressCount = 1;

      return progressCount;
    }

    public virtual void DeepCopyFrom(Verwendungskategorie source, ProgressObserver progressObserver = default(ProgressObserver))
    {
      // The message uses the source's ToString, that is, its Bezeichnung when set.
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

      // Base state is copied before Bezeichnung. A null source leaves Bezeichnung null through the
      // ?. operator.
      base.DeepCopyFrom(source);

      // Quiet mode covers only the attribute assignment and is ended in the finally block even if
      // the setter throws.
      StartQuietMode();

      try
      {
        // Attributes
        Bezeichnung = source?.Bezeichnung;
      }
      finally
      {
        StopQuietMode();
      }
    }

    public override void DeepLoad()
    {
      // The stamp precedes base.DeepLoad, so the duration includes the base load.
      DateTime entry_stamp = DateTime.Now;

      base.DeepLoad();

      StartQuietMode();

      try
      {
        if (Id == null) { }
        if (Loid == null) { }
        if (CreatedOn == null) { }
        if (UpdatedOn == null) { }
        if (SortKey == null) { }

        if (Bezeichnung == null) { }
      }
      finally
      {
        StopQuietMode();

        // Written in the finally block, so a duration is logged even when loading throws; the
        // label is ToString, so the Bezeichnung when set.
        Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), entry_stamp, ToString());
      }
    }
    
    protected VerwendungskategorieBase()
    {
      // The name given here is the key used in UpdateObjectFromPersistentValues,
      // AddUpdateAssignment and AddDbParameter.
      v_Bezeichnung = new StringValue(this, "Bezeichnung");
    }

    public string Bezeichnung
    {
      get { return v_Bezeichnung._Value; }
      set
      {
        // Serializes concurrent writers on this instance; the getter reads without the lock.
        lock(this)
        {
          // Assigned unconditionally, even when the value is unchanged.
          v_Bezeichnung._Value = value;
        }
      }
    }

    public StringValue v_Bezeichnung { get; }


    public override void OnAmended()
    {
      base.OnAmended();

    }
      
    public override bool IsAmended()
    {
      if (base.IsAmended()) return true;
    
      // The base is checked first, so the holder is only asked when the base reports no change.
      if (v_Bezeichnung.IsAmended()) return true;

      return false;
    }

    public override void ReinitValues()
    {
      base.ReinitValues();

      // The only own holder, reset after the base values.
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
      // There are no references here, so only the base refresh runs.
      base.RefreshDynamicValues();
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
      base.UpdateObjectFromPersistentValues(value);

      // Without a "Bezeichnung" key, the current text is kept.
      if(value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
      base.AddUpdateAssignments(assignments);

      // Must name the same column as the parameter added in AddUpdateCommandParameters.
      AddUpdateAssignment(assignments, "Bezeichnung");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
      base.AddUpdateCommandParameters(parameters);

      // Sends the current text; a null Bezeichnung is passed as null.
      AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
    }

    public override void UpdateFromXml(XmlNode node)
    {
      base.UpdateFromXml(node);

      string innerText, loid;

      List<Object> objects;

      // Child elements other than Bezeichnung are ignored, and a missing Bezeichnung element
      // leaves the value unchanged.
      foreach(XmlNode childNode in node.ChildNodes)
      {
        innerText = childNode.InnerText;
        loid = childNode.Attributes?["Loid"]?.Value;

        switch(childNode.Name)
        {
          // An empty element sets an empty string rather than null.
          case "Bezeichnung": Bezeichnung = innerText;
            break;
        }
      }
    }

    public override void WriteXml(XmlWriter writer)
    {
      base.WriteXml(writer);

      // The element name matches the case label in UpdateFromXml, so the output reads back.
      writer.WriteElement("Bezeichnung", Bezeichnung);
    }
    
    // Do not make any changes below this line, these would be overwritten.
    public override string EntityName { get { return "Verwendungskategorie"; } }

    public static new Verwendungskategorie NewObject()
    {
      return Object.NewObject<Verwendungskategorie>();
    }

    public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = default(string), object inverseAttributeTarget = default(object))
    {
      // Null unless the target is an Object with an Id.
      int? inverse_attribute_target_id = (inverseAttributeTarget as Object)?.Id;

      // Keys start with ToString, so with the Bezeichnung, followed by a space and the Id's
      // technical string. Objects without an Id are skipped before the int cast, and coinciding
      // keys make ToDictionary throw ArgumentException.
      return (string.IsNullOrEmpty(inverseAttributeName) ? Verwendungskategorie.AllObjects() : Verwendungskategorie.ObjectsByValue(inverseAttributeName, inverse_attribute_target_id)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id);
    }

    public static new IList<Verwendungskategorie> AllObjects(DatabaseSettings settings = default(DatabaseSettings))
    {
      return Object.AllObjects<Verwendungskategorie>(settings);
    }

    public static new Verwendungskategorie ObjectById(int? id, DatabaseSettings settings = default(DatabaseSettings))
    {
      return Object.ObjectById<Verwendungskategorie>(id, settings);
    }

    public static new Verwendungskategorie ObjectByLoid(Guid? loid, DatabaseSettings settings = default(DatabaseSettings))
    {
      return Object.ObjectByLoid<Verwendungskategorie>(loid, settings);
    }

    public static new Verwendungskategorie OwnObject()
    {
      return Object.OwnObject<Verwendungskategorie>();
    }

    public static new IList<Verwendungskategorie> ObjectsByValue(string columnName, bool? value)
    {
      return Object.ObjectsByValue<Verwendungskategorie>(columnName, value);
    }

    public static new IList<Verwendungskategorie> ObjectsByValue(string columnName, Guid? value)
    {
      return Object.ObjectsByValue<Verwendungskategorie>(columnName, value);
    }

    public static new IList<Verwendungskategorie> ObjectsByValue(string columnName, DateTime? value)
    {
      return Object.ObjectsByValue<Verwendungskategorie>(columnName, value);
    }

    public static new IList<Verwendungskategorie> ObjectsByValue(string columnName, int? value)
    {
      return Object.ObjectsByValue<Verwendungskategorie>(columnName, value);
    }

    public static new IList<Verwendungskategorie> ObjectsByValue(string columnName, decimal? value)
    {
      return Object.ObjectsByValue<Verwendungskategorie>(columnName, value);
    }

    public static new IList<Verwendungskategorie> ObjectsByValue(string columnName, string value)
    {
      return Object.ObjectsByValue<Verwendungskategorie>(columnName, value);
    }

    public static new IList<Verwendungskategorie> ObjectsUsingSql(string sql, DatabaseSettings settings = default(DatabaseSettings))
    {
      return Object.ObjectsUsingSql<Verwendungskategorie>(sql, settings);
    }

    public static new string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // A non-string value becomes null in the LIKE condition.
      return Object.BuildSelectStatement(typeof(Verwendungskategorie), new LikeCondition(columnName, value as string));
    }

    public static new string BuildSelectStatement(string columnName, object value)
    {
      return Object.BuildSelectStatement(typeof(Verwendungskategorie), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static new string BuildSelectStatement(SqlCondition condition)
    {
      return Object.BuildSelectStatement(typeof(Verwendungskategorie), condition, (OrderByColumn)null);
    }

    public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
      return Object.BuildSelectStatement(typeof(Verwendungskategorie), condition, orderByColumns, (string)null);
    }

    public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
      // A lone order column is wrapped in a one-element array, and null passes through as null.
      return Object.BuildSelectStatement(typeof(Verwendungskategorie), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
      return Object.BuildSelectStatement(typeof(Verwendungskategorie), condition, orderByColumns, (string)null);
    }

    public new static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
      return Object.BuildSelectStatement(typeof(Verwendungskategorie), condition, orderByColumns, tableNameInSql);
    }

    /// <summary>
    /// The same string as DbTableName, reachable without an instance.
    /// </summary>
    public static new readonly string TableName = "Verwendungskategorie";

    // Do not change anything below this line!
    public static new readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Bezeichnung" };
    /// <summary>
    /// Identical to ColumnNames. Bezeichnung is the only column beyond the five shared ones.
    /// </summary>
    public static new readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Bezeichnung" };

    public static new readonly string[] CompositionPropertyNames = new string[] {  };
    
    /// <summary>
    /// Bezeichnung is also the text that Telefonnummer.UpdateFromXml uses to find a category when a
    /// given Loid matches nothing.
    /// </summary>
    public static new readonly string IdentifyingAttributeName = "Bezeichnung";
    // End of generated code
    // Do not make any changes above this line, these would be overwritten.
  }
}
