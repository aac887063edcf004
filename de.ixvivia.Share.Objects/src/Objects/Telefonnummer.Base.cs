/*
 * Maps one row of the Telefonnummer table onto a persistent object with five attributes: a contact
 * reference (Ansprechperson), the number, a category reference (Kategorie), an emergency-only flag
 * and a remark. Each attribute lives in a value holder that the constructor creates, and the typed
 * properties read and write through those holders. Database values come in through
 * UpdateObjectFromPersistentValues and go out through AddUpdateAssignments and
 * AddUpdateCommandParameters. XML comes in through UpdateFromXml and goes out through WriteXml.
 * All four paths use the same attribute names that ColumnNames lists. The static members forward
 * to the generic Object helpers with Telefonnummer as the type argument.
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

namespace de.ixvivia.Share.Objects.Objects
{	
  /// <summary>
  /// Shared base for the concrete Telefonnummer class, which adds only a constructor; every
  /// persistence override for this entity lives here.
  /// </summary>
  public abstract class TelefonnummerBase : de.ixvivia.Charis.Objects.Abstract.Object
  {	
    /// <summary>
    /// Must stay equal to the static TableName further down, which carries the same string for
    /// static callers.
    /// </summary>
    public override string DbTableName { get { return @"Telefonnummer"; } }
    
    // Do not change anything above this line!

    public int GetCompositionObjectsCount()
    {
      // Counts only this object itself, because CompositionPropertyNames is empty and no composed
      // children exist; it matches the single progress step that DeepCopyFrom reports.
      int progressCount = 1;

      return progressCount;
    }

    /// <summary>
    /// Copies the base state first and then the four own attributes. Ansprechperson is not copied
    /// by this method.
    /// </summary>
    public virtual void DeepCopyFrom(Telefonnummer source, ProgressObserver progressObserver = default(ProgressObserver))
    {
      // One progress step per copied object, labelled with the source's ToString; nothing is
      // reported when no observer is passed.
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

      base.DeepCopyFrom(source);

      // The attribute assignments run in quiet mode, and the finally block turns it off again even
      // when a setter throws.
      StartQuietMode();

      try
      {
        // Attributes
        Nummer = source?.Nummer;
        // With a null source every copied attribute becomes null. Kategorie receives the same
        // Verwendungskategorie instance as the source, not a copy.
        Kategorie = source?.Kategorie;
        NurImNotfallBenutzen = source?.NurImNotfallBenutzen;
        Bemerkung = source?.Bemerkung;
      }
      finally
      {
        StopQuietMode();
      }
    }

    public override void DeepLoad()
    {
      // The stamp is taken before base.DeepLoad, so the logged duration covers the base load as
      // well.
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

        if (Ansprechperson == null) { }
        if (Nummer == null) { }
        if (Kategorie == null) { }
        if (NurImNotfallBenutzen == null) { }
        if (Bemerkung == null) { }
      }
      finally
      {
        StopQuietMode();

        // Logging sits in the finally block, so a duration is written even when loading throws.
        Logging.LogDuration(MethodBase.GetCurrentMethod(), entry_stamp, ToString());
      }
    }
    
    protected TelefonnummerBase()
    {
      // The holders must exist before any property is used, since the getters dereference them
      // without a null check. Each name passed here is the key looked up in
      // UpdateObjectFromPersistentValues and written by AddUpdateAssignments.
      v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson");
      v_Nummer = new PhoneNumberValue(this, "Nummer");
      v_Kategorie = new ReferenceByIdValue<Verwendungskategorie>(this, "Kategorie");
      v_NurImNotfallBenutzen = new BooleanValue(this, "NurImNotfallBenutzen");
      v_Bemerkung = new StringValue(this, "Bemerkung");
    }

    public Ansprechperson Ansprechperson
    {
      get { return v_Ansprechperson._Value; }
      set
      {
        // Writers lock on the instance so that concurrent setters on one object run one after
        // another; getters do not lock.
        lock(this)
        {
          // Equal values are skipped, so the holder's setter only runs on a real change. The three
          // scalar properties below assign unconditionally.
          if (!object.Equals(v_Ansprechperson._Value, value))
            v_Ansprechperson._Value = value;
        }
      }
    }

    public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }

    public string Nummer
    {
      get { return v_Nummer._Value; }
      set
      {
        lock(this)
        {
          v_Nummer._Value = value;
        }
      }
    }

    public PhoneNumberValue v_Nummer { get; }

    public Verwendungskategorie Kategorie
    {
      get { return v_Kategorie._Value; }
      set
      {
        lock(this)
        {
          if (!object.Equals(v_Kategorie._Value, value))
            v_Kategorie._Value = value;
        }
      }
    }

    public ReferenceByIdValue<Verwendungskategorie> v_Kategorie { get; }

    /// <summary>
    /// Null stands for "not set"; an empty XML element produces null here rather than false.
    /// </summary>
    public bool? NurImNotfallBenutzen
    {
      get { return v_NurImNotfallBenutzen._Value; }
      set
      {
        lock(this)
        {
          v_NurImNotfallBenutzen._Value = value;
        }
      }
    }

    public BooleanValue v_NurImNotfallBenutzen { get; }

    public string Bemerkung
    {
      get { return v_Bemerkung._Value; }
      set
      {
        lock(this)
        {
          v_Bemerkung._Value = value;
        }
      }
    }

    public StringValue v_Bemerkung { get; }


    public override void OnAmended()
    {
      base.OnAmended();

      // Also notifies the referenced contact, so an amendment of a phone number propagates to its
      // Ansprechperson.
      Ansprechperson?.OnAmended();
    }
      
    public override bool IsAmended()
    {
      // Checks the base first and stops at the first amended holder, so later holders are not
      // queried once one reports a change.
      if (base.IsAmended()) return true;
    
      if (v_Ansprechperson.IsAmended()) return true;

      if (v_Nummer.IsAmended()) return true;

      if (v_Kategorie.IsAmended()) return true;

      if (v_NurImNotfallBenutzen.IsAmended()) return true;

      if (v_Bemerkung.IsAmended()) return true;

      return false;
    }

    public override void ReinitValues()
    {
      base.ReinitValues();

      // Every holder declared in the constructor must be listed here, or its state would survive a
      // reinit.
      v_Ansprechperson.Reinit();
      v_Nummer.Reinit();
      v_Kategorie.Reinit();
      v_NurImNotfallBenutzen.Reinit();
      v_Bemerkung.Reinit();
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

      // Only the contact reference is refreshed; the Kategorie reference is left as it is.
      Ansprechperson?.Refresh();
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
      base.UpdateObjectFromPersistentValues(value);

      // Keys missing from the dictionary leave the current value untouched. For example, a
      // dictionary holding only "Nummer" updates only the number.
      if(value.ContainsKey("Ansprechperson")) v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson");
      if(value.ContainsKey("Nummer")) v_Nummer.AssignValueQuietly(value["Nummer"], "Nummer");
      if(value.ContainsKey("Kategorie")) v_Kategorie.AssignValueQuietly(value["Kategorie"], "Kategorie");
      if(value.ContainsKey("NurImNotfallBenutzen")) v_NurImNotfallBenutzen.AssignValueQuietly(value["NurImNotfallBenutzen"], "NurImNotfallBenutzen");
      if(value.ContainsKey("Bemerkung")) v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
      base.AddUpdateAssignments(assignments);

      // The names and their order correspond to the parameters added in
      // AddUpdateCommandParameters.
      AddUpdateAssignment(assignments, "Ansprechperson");
      AddUpdateAssignment(assignments, "Nummer");
      AddUpdateAssignment(assignments, "Kategorie");
      AddUpdateAssignment(assignments, "NurImNotfallBenutzen");
      AddUpdateAssignment(assignments, "Bemerkung");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
      base.AddUpdateCommandParameters(parameters);

      // References are sent as the holder's Id rather than as the object, while the scalar
      // attributes are sent as their current property values.
      AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
      AddDbParameter(parameters, "Nummer", Nummer);
      AddDbParameter(parameters, "Kategorie", v_Kategorie.Id);
      AddDbParameter(parameters, "NurImNotfallBenutzen", NurImNotfallBenutzen);
      AddDbParameter(parameters, "Bemerkung", Bemerkung);
    }

    public override void UpdateFromXml(XmlNode node)
    {
      base.UpdateFromXml(node);

      string innerText, loid;

      List<Object> objects;

      foreach(XmlNode childNode in node.ChildNodes)
      {
        innerText = childNode.InnerText;
        // Null when the element has no attributes or no Loid attribute.
        loid = childNode.Attributes?["Loid"]?.Value;

        switch(childNode.Name)
        {
          // Because ?: binds weaker than ??, an element without a Loid yields null. When a Loid is
          // present, the lookup by Loid is tried first, and the display text (Anzeige) is used
          // only when nothing is found; a malformed Loid makes Guid.Parse throw.
          case "Ansprechperson": Ansprechperson = 
            string.IsNullOrEmpty(loid) ? null : Object.ObjectByValue<Ansprechperson>("Loid", Guid.Parse(loid)) ?? 
            Object.ObjectByValue<Ansprechperson>("Anzeige", innerText);
            break;
          
          // An empty element sets an empty string, not null.
          case "Nummer": Nummer = innerText;
            break;
          
          case "Kategorie": Kategorie = 
            string.IsNullOrEmpty(loid) ? null : Object.ObjectByValue<Verwendungskategorie>("Loid", Guid.Parse(loid)) ?? 
            Object.ObjectByValue<Verwendungskategorie>("Bezeichnung", innerText);
            break;
          
          // bool.Parse accepts "true" or "False" in any letter case and throws FormatException on
          // anything else, such as "1".
          case "NurImNotfallBenutzen": NurImNotfallBenutzen = string.IsNullOrEmpty(innerText) ? default(bool?) : bool.Parse(innerText);
            break;
          
          case "Bemerkung": Bemerkung = innerText;
            break;
        }
      }
    }

    public override void WriteXml(XmlWriter writer)
    {
      base.WriteXml(writer);

      // The element names equal the case labels in UpdateFromXml, so written XML can be read back
      // by it.
      writer.WriteElement("Ansprechperson", Ansprechperson);
      writer.WriteElement("Nummer", Nummer);
      writer.WriteElement("Kategorie", Kategorie);
      writer.WriteElement("NurImNotfallBenutzen", NurImNotfallBenutzen);
      writer.WriteElement("Bemerkung", Bemerkung);
    }
    
    // Do not make any changes below this line, these would be overwritten.
    public override string EntityName { get { return "Telefonnummer"; } }

    public static new Telefonnummer NewObject()
    {
      return Object.NewObject<Telefonnummer>();
    }

    public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = default(string), object inverseAttributeTarget = default(object))
    {
      // Null when no target is given or the target is not an Object.
      int? inverse_attribute_target_id = (inverseAttributeTarget as Object)?.Id;

      // Without an attribute name, every Telefonnummer is listed; otherwise only those whose
      // column equals the target's Id. Objects without an Id are dropped before the int cast. Each
      // key is ToString, then a space, then the Id's technical string. ToDictionary throws
      // ArgumentException when two keys coincide.
      return (string.IsNullOrEmpty(inverseAttributeName) ? Telefonnummer.AllObjects() : Telefonnummer.ObjectsByValue(inverseAttributeName, inverse_attribute_target_id)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id);
    }

    public static new IList<Telefonnummer> AllObjects(DatabaseSettings settings = default(DatabaseSettings))
    {
      return Object.AllObjects<Telefonnummer>(settings);
    }

    public static new Telefonnummer ObjectById(int? id, DatabaseSettings settings = default(DatabaseSettings))
    {
      return Object.ObjectById<Telefonnummer>(id, settings);
    }

    public static new Telefonnummer ObjectByLoid(Guid? loid, DatabaseSettings settings = default(DatabaseSettings))
    {
      return Object.ObjectByLoid<Telefonnummer>(loid, settings);
    }

    public static new Telefonnummer OwnObject()
    {
      return Object.OwnObject<Telefonnummer>();
    }

    public static new IList<Telefonnummer> ObjectsByValue(string columnName, bool? value)
    {
      return Object.ObjectsByValue<Telefonnummer>(columnName, value);
    }

    public static new IList<Telefonnummer> ObjectsByValue(string columnName, Guid? value)
    {
      return Object.ObjectsByValue<Telefonnummer>(columnName, value);
    }

    public static new IList<Telefonnummer> ObjectsByValue(string columnName, DateTime? value)
    {
      return Object.ObjectsByValue<Telefonnummer>(columnName, value);
    }

    public static new IList<Telefonnummer> ObjectsByValue(string columnName, int? value)
    {
      return Object.ObjectsByValue<Telefonnummer>(columnName, value);
    }

    public static new IList<Telefonnummer> ObjectsByValue(string columnName, decimal? value)
    {
      return Object.ObjectsByValue<Telefonnummer>(columnName, value);
    }

    public static new IList<Telefonnummer> ObjectsByValue(string columnName, string value)
    {
      return Object.ObjectsByValue<Telefonnummer>(columnName, value);
    }

    public static new IList<Telefonnummer> ObjectsUsingSql(string sql, DatabaseSettings settings = default(DatabaseSettings))
    {
      return Object.ObjectsUsingSql<Telefonnummer>(sql, settings);
    }

    public static new string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // A value that is not a string reaches the LIKE condition as null.
      return Object.BuildSelectStatement(typeof(Telefonnummer), new LikeCondition(columnName, value as string));
    }

    public static new string BuildSelectStatement(string columnName, object value)
    {
      return Object.BuildSelectStatement(typeof(Telefonnummer), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static new string BuildSelectStatement(SqlCondition condition)
    {
      return Object.BuildSelectStatement(typeof(Telefonnummer), condition, (OrderByColumn)null);
    }

    public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
      return Object.BuildSelectStatement(typeof(Telefonnummer), condition, orderByColumns, (string)null);
    }

    public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
      // A single order column is wrapped in a one-element array, and null stays null.
      return Object.BuildSelectStatement(typeof(Telefonnummer), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
      return Object.BuildSelectStatement(typeof(Telefonnummer), condition, orderByColumns, (string)null);
    }

    public new static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
      return Object.BuildSelectStatement(typeof(Telefonnummer), condition, orderByColumns, tableNameInSql);
    }

    public static new readonly string TableName = "Telefonnummer";

    // Do not change anything below this line!
    public static new readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Nummer", "Kategorie", "NurImNotfallBenutzen", "Bemerkung" };
    /// <summary>
    /// Identical to ColumnNames. The last five entries are the attribute names used throughout this
    /// class.
    /// </summary>
    public static new readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Nummer", "Kategorie", "NurImNotfallBenutzen", "Bemerkung" };

    public static new readonly string[] CompositionPropertyNames = new string[] {  };
    
    /// <summary>
    /// Left empty here, while Verwendungskategorie names Bezeichnung.
    /// </summary>
    public static new readonly string IdentifyingAttributeName = "";
    // End of generated code
    // Do not make any changes above this line, these would be overwritten.
  }
}
