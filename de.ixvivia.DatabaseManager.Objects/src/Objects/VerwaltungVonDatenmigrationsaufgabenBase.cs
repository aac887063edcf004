namespace de.ixvivia.DatabaseManager.Objects.Objects
{
  using de.ixvivia.DatabaseManager.Objects;
  using de.ixvivia.DatabaseManager.Objects.DataObjects;
  using System;
  using System.Collections.Generic;
  using System.Data.Common;
  using System.Linq;
  using System.Reflection;
  using System.Xml;
    
  using de.ixvivia.Charis.Conf;
  using de.ixvivia.Charis.Conf.Tracing;
  using de.ixvivia.Charis.Objects;
  using de.ixvivia.Charis.Objects.Abstract;
  using de.ixvivia.Charis.Objects.SqlHelper;
  using de.ixvivia.Charis.Objects.Values;
  using de.ixvivia.Charis.Tools;
  using de.ixvivia.Charis.Interfaces;
  using Object = de.ixvivia.Charis.Objects.Abstract.Object;

  public abstract class VerwaltungVonDatenmigrationsaufgabenBase : Object
  {
    public static readonly string TableName = "VerwaltungVonDatenmigrationsaufgaben";
    /// <summary>
    /// GetColumnNamesAsString uses this order, so result readers rely on it.
    /// </summary>
    public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
    public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
    public static readonly string[] CompositionPropertyNames = new string[0];
    public static readonly string IdentifyingAttributeName = "";
    
    public override String DbTableName
    {
      get
      {
        return TableName;
      }
    }


    public override Charis.Objects.Abstract.Object AddObjectFor(String attributeName)
    {
      switch (attributeName)
      {
        case "Datenmigrationsaufgaben":
          {
            // Only "Datenmigrationsaufgaben" yields a new object; every other attribute name
            // returns null.
            return NewObject<DataMigrationTask>();
          }
      }

      return null;
    }

    

    

    #region UI-Methods

    public virtual string DatenmigrationsaufgabeÖffnen(IObjectAdministration admin)
    {
      admin.ActivateSelectedRow("Datenmigrationsaufgaben");
      return null;
    }

    

    

    public virtual string DatenmigrationsaufgabeAnlegen(IObjectAdministration admin)
    {
      admin.AddRow("Datenmigrationsaufgaben", true);
      return null;
    }

    

    

    public virtual string DatenmigrationsaufgabeLöschen(IObjectAdministration admin)
    {
      admin.DeleteSelectedRow("Datenmigrationsaufgaben");
      // The returned text is the message for the user after deleting the row.
      return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
    }

    

    
    

    

    public virtual string DatenmigrationsaufgabeNachOben(IObjectAdministration admin)
    {
      admin.MoveUpSelectedRow("Datenmigrationsaufgaben");
      return null;
    }

    

    

    public virtual string DatenmigrationsaufgabeNachUnten(IObjectAdministration admin)
    {
      admin.MoveDownSelectedRow("Datenmigrationsaufgaben");
      return null;
    }

    

    #endregion


    #region DeepCopyProcess
    //Kopiert alle bearbeitbaren Inhalte in das Zielobjekt.
    public virtual void DeepCopyFrom(VerwaltungVonDatenmigrationsaufgaben source, ProgressObserver progressObserver = null)
    {
      // A null source is tolerated here and in the copy of Owner, which then becomes null.
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
      base.DeepCopyFrom(source);

      // Quiet mode wraps the assignment, and finally guarantees it is switched off again if the
      // assignment throws.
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


    //Lädt alle dynamischen Inhalte vorsorglich, so dass alle proximen Objekte unbedingt denselben Stand haben.
    //Auf diese Weise können sie ohne Sorge synchronisiert werden, ohne eine Reload anstoßen zu müssen.
    public override void DeepLoad()
    {
      var start = DateTime.Now;

      base.DeepLoad();

      StartQuietMode();
      try
      {
        // Each value is read only to force it to load, so copies built afterwards share the same
        // state. Adding a persisted value to this class means adding a line here.
        _ = Id.HasValue;
        _ = Loid.HasValue;
        _ = CreatedOn.HasValue;
        _ = UpdatedOn.HasValue;
        _ = SortKey.HasValue;
        // Reading Owner resolves the reference, so the referenced User is loaded as well.
        _ = Owner;
      }
      finally
      {
        StopQuietMode();

        // Runs in finally, so the duration is logged even when loading throws.
        MethodBase method = MethodBase.GetCurrentMethod();
        if (method != null)
        {
          Log.LogDuration(method, start, ToString());
        }
      }
    }
    #endregion


    //Konstruktor für die Instanzen.
    protected VerwaltungVonDatenmigrationsaufgabenBase()
    {
      v_Owner = new ReferenceByIdValue<User>(this, "Owner");
    }

    
    
    

    //Zugriff auf die Referenz Owner.
    public User Owner
    {
      get
      {
        return v_Owner._Value;
      }
      set
      {
        // Assigning an equal value leaves the reference untouched, so it is not marked as amended.
        if (!Equals(v_Owner._Value, value))
        {
          v_Owner._Value = value;
        }
      }
    }

    //Interner Zugriff auf die Werte.
    public ReferenceByIdValue<User> v_Owner { get; }

    //Zugriff auf die Verkettung Datenmigrationsaufgaben; implementiert Lazy-Loading.
    public IList<DataMigrationTask> Datenmigrationsaufgaben
    {
      get
      {
        // Loads every DataMigrationTask for the current DbSettings, not only tasks tied to this
        // object. The list is cached until RefreshDynamicValues clears it.
        return datenmigrationsaufgaben ?? (datenmigrationsaufgaben = DataMigrationTask.AllObjects(DbSettings));
      }
    }

    protected IList<DataMigrationTask> datenmigrationsaufgaben;


    //Alle Veränderungen wurden persistiert.
    public override void OnAmended()
    {
      base.OnAmended();
    }


    //Meldet, ob das Objekt änderbare Werte mit ungesicherten Veränderungen hat.
    public override bool IsAmended()
    {
      if (base.IsAmended())
      {
        return true;
      }

      // Owner is the only value this class adds, so it is the only extra check for unsaved
      // changes.
      if (v_Owner.IsAmended())
      {
        return true;
      }

      return false;
    }


    //Initialisiert das gesamte Objekt neu.
    public override void ReinitValues()
    {
      base.ReinitValues();

      v_Owner.Reinit();
    }


    //Aktualisiert alle transienten inhaltlichen Ableitungen.
    public override void ResetTransientValues()
    {
      base.ResetTransientValues();
    }


    //Schreibt alle einwertigen Kompositionen.
    protected override void WriteSingleValueCompositions()
    {
      base.WriteSingleValueCompositions();
    }


    //Aktualisiert alle eigenen Kollektionen um Deletes.
    protected override void DeleteCompositions()
    {
      base.DeleteCompositions();
    }


    //Löscht alle abgeleiteten Felder aus dem Speicher, so dass sie bei Zugriff frisch vom Server genommen werden.
    protected override void RefreshDynamicValues()
    {
      base.RefreshDynamicValues();
      // Dropping the cached list forces the next read of Datenmigrationsaufgaben to query the
      // database again.
      datenmigrationsaufgaben = null;
    }


    //Aktualisiert den Inhalt aus einer ReadResult.
    protected override void UpdateObjectFromPersistentValues(IDictionary<String, object> value)
    {
      base.UpdateObjectFromPersistentValues(value);

      if (value.ContainsKey("Owner"))
      {
        // Owner is only overwritten when the read result contains the column, so partial results
        // keep the current value.
        v_Owner.AssignValueQuietly(value["Owner"], "Owner");
      }

    }


    //Fügt UpdateAssignments innerhalb des Update-Befehls ein.
    protected override void AddUpdateAssignments(List<string> assignments)
    {
      base.AddUpdateAssignments(assignments);

      AddUpdateAssignment(assignments, "Owner");
    }


    //Fügt die UpdateAssignment-Parameter innerhalb des Update-Befehls ein.
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
      base.AddUpdateCommandParameters(parameters);

      // Owner is persisted through the referenced user's Id, not its Loid.
      AddDbParameter(parameters, "Owner", v_Owner.Id);
    }


    //Liest das Objekt aus XML.
    public override void UpdateFromXml(XmlNode node)
    {
      base.UpdateFromXml(node);

      StartQuietMode();
      try
      {
        foreach (XmlNode childNode in node.ChildNodes)
        {
          string nodeValue = childNode.InnerText;
          string loidValue = childNode.Attributes?["Loid"]?.Value;
          switch (childNode.Name)
          {
            case "Loid":
              {
                // An empty Loid element clears the Loid. The object is written to the database
                // right away, before the remaining child nodes are read.
                Loid = string.IsNullOrEmpty(nodeValue) ? (Guid?)null : new Guid(nodeValue);
                UpdateObjectInDatabase();
                break;
              }
            case "Owner":
              {
                // The Owner element identifies the user by its Loid attribute, not by its text. A
                // missing or empty attribute clears Owner.
                if (!string.IsNullOrEmpty(loidValue))
                {
                  Owner = ObjectByValue<User>("Loid", Guid.Parse(loidValue), null);
                }
                else
                {
                  Owner = null;
                }
                break;
              }
            case "Datenmigrationsaufgaben":
              {
                // Tasks in the XML are recognised but not imported; only Owner and Loid are taken
                // over.
                break;
              }
          }
        }
      }
      finally
      {
        StopQuietMode();
      }
    }
    
    
    //Schreibt das Objekt in ein XML Dokument.
    public override void WriteXml(XmlWriter writer)
    {
      base.WriteXml(writer);

      XmlWriterExtension.WriteElement(writer, "Owner", Owner);
      // Tasks are exported even though UpdateFromXml does not read them back.
      XmlWriterExtension.WriteElement(writer, "Datenmigrationsaufgaben", Datenmigrationsaufgaben?.Select(x => (Object)x)?.ToArray());
    }


    //Erzeugt ein DataTransferObject (insbesondere für den WCF-Transfer) und füllt es mit Leben.
    public DataObjects.VerwaltungVonDatenmigrationsaufgaben ToDataObject()
    {
      return new DataObjects.VerwaltungVonDatenmigrationsaufgaben
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey,
        Owner = Owner?.Loid,
        Datenmigrationsaufgaben = this.Datenmigrationsaufgaben?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList()
      };
    }


    //Aktualisiert das Objekt mit einem übergebenen DataTransferObject (insbesondere nach einem WCF-Transfer).
    public void UpdateFromDataObject(DataObjects.VerwaltungVonDatenmigrationsaufgaben from)
    {
      // Id and SortKey from the transfer object are not taken over, and the task list is ignored.
      Loid = from.Loid;
      CreatedOn = from.CreatedOn;
      UpdatedOn = from.UpdatedOn;
      // Owner is resolved by Loid, so a user that does not exist locally leaves Owner unset.
      Owner = Charis.Objects.Abstract.Object.ObjectByLoid<User>(from.Owner);
    }


    //Die Bezeichnung dieser Oberklasse als String.
    public override string EntityName
    {
      get
      {
        return "Verwaltung von Datenmigrationsaufgaben";
      }
    }
    
    //Liefert einen String zum Ablegen in Select-Statements.
    public static string GetColumnNamesAsString(String prefix)
    {
      // With prefix "x" this yields x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn], x.[SortKey],
      // x.[Owner], comma separated.
      return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }


    //Statische Erzeugung eines Objekts mit ID.
    public static VerwaltungVonDatenmigrationsaufgaben NewObject()
    {
      return NewObject<VerwaltungVonDatenmigrationsaufgaben>();
    }


    //Statische Bildung eines Dictionary von Keys zu IDs.
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
      var targetId = (inverseAttributeTarget as Object)?.Id;
      // Keys are the object's ToString, a space, then the technical Id, and the values are the Id.
      // Objects without an Id are skipped. Two objects producing the same key make ToDictionary
      // throw. With no inverseAttributeName every object is read and inverseAttributeTarget is
      // ignored.
      return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonDatenmigrationsaufgaben>(null) : ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(inverseAttributeName, targetId)).Where(x => x.Id.HasValue).ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
    }


    //Statisches Erfragen aller Objekte mit Sortierung für die UI.
    public static IList<VerwaltungVonDatenmigrationsaufgaben> AllObjects(DatabaseSettings settings = null)
    {
      return AllObjects<VerwaltungVonDatenmigrationsaufgaben>(settings);
    }


    //Statisches Erfragen aller Objekte (älteste Änderungen zuerst) für die Synchronisation.
    public static IList<VerwaltungVonDatenmigrationsaufgaben> AllObjects(String additionalJoins, String additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
      var sql = @"select top 10
    " + GetColumnNamesAsString("x") + @" 
from 
    " + TableName + @" x
    " + additionalJoins + @"
where
    1=1
    " + additionalConditions + @"
    " + GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x") + @"
order by
    x.UpdatedOn asc,
    x.Id asc";
      return ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgaben>(sql);
    }


    //Statisches Erfragen einer ID.
    public static VerwaltungVonDatenmigrationsaufgaben ObjectById(int? id, DatabaseSettings settings = null)
    {
      return ObjectById<VerwaltungVonDatenmigrationsaufgaben>(id, settings);
    }


    //Statisches Erfragen nach der Loid.
    public static VerwaltungVonDatenmigrationsaufgaben ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
      return ObjectByLoid<VerwaltungVonDatenmigrationsaufgaben>(loid, settings);
    }


    //Statisches Erfragen des eigenen Exemplars. Es muss immer eines geben bzw. wird angelegt, wenn es noch nicht da ist.
    public static VerwaltungVonDatenmigrationsaufgaben OwnObject()
    {
      return OwnObject<VerwaltungVonDatenmigrationsaufgaben>();
    }


    //Statisches Erfragen nach einer Columns-Value.
    public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, bool? value)
    {
      return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
    }


    //Statisches Erfragen nach einer Columns-Value.
    public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, Guid? value)
    {
      return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
    }


    //Statisches Erfragen nach einer Columns-Value.
    public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, DateTime? value)
    {
      return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
    }


    //Statisches Erfragen nach einer Columns-Value.
    public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, int? value)
    {
      return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
    }


    //Statisches Erfragen nach einer Columns-Value.
    public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, decimal? value)
    {
      return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
    }


    //Statisches Erfragen nach einer Columns-Value.
    public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, string value)
    {
      return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
    }


    //Statisches setzen von benutzerdefinierten Where-Klauseln.
    public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
      return ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgaben>(sql, settings);
    }


    //Prüft wieviele referentielle Beziehungen zu anderen Objekten dieses Objekt hat.
    public int GetCompositionObjectsCount()
    {
      // Always returns 1, whatever the object's actual references are.
      return 1;
    }


    //Statisches ableiten eines Selectbefehls mit like innerhalb einer Spalte.
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // A value that is not a string is passed on as null.
      return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), new LikeCondition(columnName, value as string), false);
    }



    //Statisches ableiten eines Selectbefehls mit einem Wert für eine Spalte.
    public static string BuildSelectStatement(String columnName, object value)
    {
      return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), new EqualCondition(new EqualColumn(columnName), value), false);
    }


    //Statisches ableiten eines Selectbefehls mit einer Bedingung.
    public static string BuildSelectStatement(SqlCondition condition)
    {
      return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, (OrderByColumn)null, false);
    }


    //Statisches ableiten eines Selectbefehls mit einer Bedingung.
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
      return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, null, false);
    }


    //Statisches ableiten eines Selectbefehls mit einer Bedingung.
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, String name)
    {
      // A single order column is wrapped in an array; null stays null.
      return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
    }


    //Statisches ableiten eines Selectbefehls mit einer Bedingung.
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
      return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, null, false);
    }


    //Statisches ableiten eines Selectbefehls mit einer Bedingung.
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, String tableNameInSql)
    {
      return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, tableNameInSql, false);
    }



  }
}
