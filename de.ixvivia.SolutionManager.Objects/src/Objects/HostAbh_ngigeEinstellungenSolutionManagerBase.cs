using de.ixvivia.SolutionManager.Objects.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Tools;
using System.Reflection;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Conf.Tracing;
using System.Data.Common;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
  public abstract class HostAbhängigeEinstellungenSolutionManagerBase : de.ixvivia.Charis.Objects.Abstract.Object
  {




    public override string DbTableName
    {
      get { return TableName; }
    }

    #region Anzahl der Kompositionsobjekte bestimmen

    public int GetCompositionObjectsCount()
    {
      // The record has no compositions of its own, so the count is always one, for the object
      // itself.
      int count = 1;

      return count;
    }

    #endregion

    #region DeepCopyFrom

    /// <summary>
    /// Übernimmt per Kopie die für das Composite relevanten Daten aus einem anderen Composite.
    /// </summary>
    /// <param name="source">Das zu kopierende Composite.</param>
    /// <param name="progressObserver">Ein ProgressObserver, mit dem der Fortschritt dieser Aktion überwacht werden kann.</param>
    public virtual void DeepCopyFrom(HostAbhängigeEinstellungenSolutionManager source, ProgressObserver progressObserver = null)
    {

      // The progress message uses the source's text form, and a null source produces a null
      // message rather than an exception.
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

      base.DeepCopyFrom(source);

      // The field copies run in quiet mode and are closed in the finally block, so a failed copy
      // never leaves the object stuck in quiet mode.
      StartQuietMode();

      try
      {


        // With a null source both fields become null instead of throwing; the reference to the
        // personal settings is not copied here.
        Hostname = source?.Hostname;
        StammverzeichnisFürLösungen = source?.StammverzeichnisFürLösungen;

      }
      finally
      {
        StopQuietMode();
      }
    }
    #endregion

    #region DeepLoad


    public override void DeepLoad()
    {
			DateTime methodStart = DateTime.Now;

      base.DeepLoad();

      // Quiet mode wraps the loading reads so that fetching values does not raise change
      // notifications; the finally block always ends it, even when a read throws.
      StartQuietMode();

      try
      {
        // Each property is read once so the base class loads its value; the discards keep the
        // reads while the values themselves are not needed.
        _ = Id;
        _ = Loid;
        _ = CreatedOn;
        _ = UpdatedOn;
        _ = SortKey;
        // Reading the reference resolves the linked personal settings object, so after DeepLoad
        // the record no longer depends on lazy loading for it.
        _ = PersönlicheEinstellungenSolutionManager;
        _ = Hostname;
        _ = StammverzeichnisFürLösungen;
      }
      finally
      {
				StopQuietMode();

        // The duration is logged only when the running method can be determined; otherwise the
        // timing taken at the start is dropped.
        MethodBase? runningMethod = MethodBase.GetCurrentMethod();

	      if (runningMethod != null)

				Log.LogDuration(runningMethod, methodStart, ToString());
			}
    }

    #endregion



    #region Konstruktor

    protected HostAbhängigeEinstellungenSolutionManagerBase()
    {


      // The three value holders are created once and never replaced, since their properties have
      // only getters; the string names are the same ones used as column and XML element names.
      v_PersönlicheEinstellungenSolutionManager = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<PersönlicheEinstellungenSolutionManager>(this, "PersönlicheEinstellungenSolutionManager", false);
      v_Hostname = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Hostname");
      v_StammverzeichnisFürLösungen = new de.ixvivia.Charis.Objects.Values.StringValue(this, "StammverzeichnisFürLösungen");

    }
    #endregion

    #region Eigenschaften

    #region Einfache Eigenschaften

    /// <summary>
    /// The reference is only assigned when it differs, so setting the same object again does not
    /// mark the record as changed.
    /// </summary>
    public PersönlicheEinstellungenSolutionManager PersönlicheEinstellungenSolutionManager { get { return v_PersönlicheEinstellungenSolutionManager._Value; } set { if (!object.Equals(v_PersönlicheEinstellungenSolutionManager._Value, value)) { v_PersönlicheEinstellungenSolutionManager._Value = value; } } }
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<PersönlicheEinstellungenSolutionManager> v_PersönlicheEinstellungenSolutionManager { get; }

    public string Hostname { get { return v_Hostname._Value; } set { v_Hostname._Value = value; } }
    public de.ixvivia.Charis.Objects.Values.StringValue v_Hostname { get; }

    public string StammverzeichnisFürLösungen { get { return v_StammverzeichnisFürLösungen._Value; } set { v_StammverzeichnisFürLösungen._Value = value; } }
    public de.ixvivia.Charis.Objects.Values.StringValue v_StammverzeichnisFürLösungen { get; }
		#endregion

		#endregion

		#region OnAmended

		public override void OnAmended()
    {
			base.OnAmended();


      // Marking this record as changed also marks the owning personal settings, when one is set.
      PersönlicheEinstellungenSolutionManager?.OnAmended();
    }


    #endregion

    #region IsAmended

    public override bool IsAmended()
    {
      bool superResult = base.IsAmended();

      if (superResult) return true;
			// Each value is checked after the base result, and the first changed value ends the
			// check; the order does not change the result.
			if (v_PersönlicheEinstellungenSolutionManager.IsAmended()) return true;
			if (v_Hostname.IsAmended()) return true;
			if (v_StammverzeichnisFürLösungen.IsAmended()) return true;

			return false;
    }

    #endregion

    #region ReinitValues

    public override void ReinitValues()
    {
			base.ReinitValues();

			// Every value added in the constructor must be reset here as well, or it keeps its old
			// state after a reinit.
			v_PersönlicheEinstellungenSolutionManager.Reinit();
			v_Hostname.Reinit();
			v_StammverzeichnisFürLösungen.Reinit();
		}

    #endregion

    #region ResetTransientValues

    public override void ResetTransientValues()
    {
      base.ResetTransientValues();
      
    }
    #endregion

    #region WriteSingleValueCompositions


    protected override void WriteSingleValueCompositions()
    {
      base.WriteSingleValueCompositions();
    }
    #endregion

    #region DeleteCompositions


    protected override void DeleteCompositions()
    {
      base.DeleteCompositions();
    }
    #endregion

    #region RefreshDynamicValues

    protected override void RefreshDynamicValues()
    {
      base.RefreshDynamicValues();
      // A refresh also refreshes the owning personal settings object when one is linked.
      PersönlicheEinstellungenSolutionManager?.Refresh();
    }
    #endregion

    #region UpdateObjectFromPersistentValues


    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
      base.UpdateObjectFromPersistentValues(value);

			// Only keys present in the dictionary are assigned, so a partial row leaves the other
			// values untouched; the assignment is quiet, so it is not marked as a change.
			if (value.ContainsKey("PersönlicheEinstellungenSolutionManager")) v_PersönlicheEinstellungenSolutionManager.AssignValueQuietly(value["PersönlicheEinstellungenSolutionManager"], "PersönlicheEinstellungenSolutionManager");
			if (value.ContainsKey("Hostname")) v_Hostname.AssignValueQuietly(value["Hostname"], "Hostname");
			if (value.ContainsKey("StammverzeichnisFürLösungen")) v_StammverzeichnisFürLösungen.AssignValueQuietly(value["StammverzeichnisFürLösungen"], "StammverzeichnisFürLösungen");
		}
		#endregion

		#region AddUpdateAssignments

		protected override void AddUpdateAssignments(List<string> assignments)
    {
      base.AddUpdateAssignments(assignments);

      // The column names here must match the names in ColumnNames and the parameter names added in
      // AddUpdateCommandParameters, or the update statement will not bind.
      AddUpdateAssignment(assignments, "PersönlicheEinstellungenSolutionManager");
      AddUpdateAssignment(assignments, "Hostname");
      AddUpdateAssignment(assignments, "StammverzeichnisFürLösungen");
    }
    #endregion

    #region AddUpdateCommandParameters

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
      base.AddUpdateCommandParameters(parameters);

      // The reference is stored by the Id of the linked object, while the XML and data objects
      // exchange it by Loid.
      AddDbParameter(parameters, "PersönlicheEinstellungenSolutionManager", v_PersönlicheEinstellungenSolutionManager.Id);
      AddDbParameter(parameters, "Hostname", Hostname);
      AddDbParameter(parameters, "StammverzeichnisFürLösungen", StammverzeichnisFürLösungen);
    }
    #endregion

    #region UpdateFromXml

    public override void UpdateFromXml(XmlNode node)
    {
      base.UpdateFromXml(node);

      // Quiet mode keeps the assignments made while reading the XML from raising change
      // notifications and is always ended in the finally block.
      StartQuietMode();

      try
      {
        // Elements with unknown names are skipped, and an element that is absent leaves the
        // current value as it is.
        foreach (XmlNode element in node.ChildNodes)
        {
          string value = element.InnerText;
          string valueLoid = element.Attributes?["Loid"]?.Value;

          switch (element.Name)
          {
            // The Loid element sets the Loid only when its text is not empty, but the database
            // update runs either way, once for each Loid element in the node.
            case "Loid": if (!string.IsNullOrEmpty(value)) Loid = new Guid(value); UpdateObjectInDatabase(); break;
            // The reference is resolved through the element's Loid attribute, not its text; a
            // missing or empty attribute clears the reference, and a malformed one makes
            // Guid.Parse throw.
            case "PersönlicheEinstellungenSolutionManager": PersönlicheEinstellungenSolutionManager = string.IsNullOrEmpty(valueLoid) ? null : ObjectByLoid<PersönlicheEinstellungenSolutionManager>(Guid.Parse(valueLoid), null); break;
            case "Hostname": Hostname = value; break;
            case "StammverzeichnisFürLösungen": StammverzeichnisFürLösungen = value; break;

          }
        }
      }
      finally
      {
        StopQuietMode();
      }
    }
    #endregion

    #region WriteXml

    public override void WriteXml(XmlWriter writer)
    {
      base.WriteXml(writer);

      writer.WriteElement("PersönlicheEinstellungenSolutionManager", PersönlicheEinstellungenSolutionManager);
      writer.WriteElement("Hostname", Hostname);
      writer.WriteElement("StammverzeichnisFürLösungen", StammverzeichnisFürLösungen);

    }
    #endregion

    #region ToLightWeightDataObject

    /// <summary>
    /// This returns the same content as ToDataObject; the reference is passed as the Loid of the
    /// linked object, or null when none is set.
    /// </summary>
    public DataObjects.HostAbhängigeEinstellungenSolutionManager ToLightWeightDataObject()
    {
      return new DataObjects.HostAbhängigeEinstellungenSolutionManager()
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey,

        PersönlicheEinstellungenSolutionManager = PersönlicheEinstellungenSolutionManager?.Loid,
        Hostname = Hostname,
        StammverzeichnisFürLösungen = StammverzeichnisFürLösungen,

      };
    }
    #endregion

    #region ToDataObject

    public DataObjects.HostAbhängigeEinstellungenSolutionManager ToDataObject()
    {
      return new DataObjects.HostAbhängigeEinstellungenSolutionManager()
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey,

        PersönlicheEinstellungenSolutionManager = PersönlicheEinstellungenSolutionManager?.Loid,
        Hostname = Hostname,
        StammverzeichnisFürLösungen = StammverzeichnisFürLösungen,

      };
    }
    #endregion

    #region UpdateFromDataObject

    /// <summary>
    /// Id and SortKey are not taken from the data object; Loid, dates, reference and both strings
    /// are overwritten, and a reference Loid that finds no object leaves the reference unset.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.HostAbhängigeEinstellungenSolutionManager from)
    {
      Loid = from.Loid;
      CreatedOn = from.CreatedOn;
      UpdatedOn = from.UpdatedOn;

      PersönlicheEinstellungenSolutionManager = ObjectByLoid<PersönlicheEinstellungenSolutionManager>(from.PersönlicheEinstellungenSolutionManager);
      Hostname = from.Hostname;
      StammverzeichnisFürLösungen = from.StammverzeichnisFürLösungen;

    }
    #endregion

    #region EntityName und GetColumnNamesAsString

    public override string EntityName
    {
      get { return "Host-abhängige Einstellungen SolutionManager"; }
    }

    /// <summary>
    /// Liefert einen String mit den Spaltennamen.
    /// </summary>
    /// <param name="prefix">Das Tabellenalias, das vor die Spaltennamen gestellt wird.</param> 
    /// <returns>Der String mit den Spaltennamen.</returns>
    public static string GetColumnNamesAsString(string prefix)
    {
      // Each column is bracketed and prefixed with the alias, for example the prefix "x" yields
      // "x.[Id], x.[Loid], ..." for all eight columns.
      return ColumnNames.Select((name) => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }
    #endregion

    #region NewObject

    /// <summary>
    /// Liefert ein neues Objekt vom Typ HostAbhängigeEinstellungenSolutionManager 
    /// </summary>
    /// <returns>Das neue Objekt</returns>
    public new static HostAbhängigeEinstellungenSolutionManager NewObject()
    {
      return NewObject<HostAbhängigeEinstellungenSolutionManager>();
    }
    #endregion

    #region Schlüssel-ID-Map



    /// <summary>
    /// Liefert eine Map mit den Objekt-Namen als Key, deren technischem ID als Value.
    /// </summary>
    /// <param name="inverseAttributeName">Das eventuelle inverse Attribut an objekt.</param>
    /// <param name="inverseAttributeTarget">Das eventuell inverse Attribut des Objektes.</param>
    /// <returns>Die gefundene Map.</returns>
    public new static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
      // A target that is not a persistent object gives a null Id, which is then used as the filter
      // value.
      int? inverseTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
      // Objects without an Id are left out; the key joins the text form of the object with its
      // technical Id, so two objects with the same text still get distinct keys.
      return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<HostAbhängigeEinstellungenSolutionManager>() : ObjectsByValue<HostAbhängigeEinstellungenSolutionManager>(inverseAttributeName, inverseTargetId)).Where(x => x.Id != null).ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => (int)x.Id);
		}
    #endregion

    #region AllObjects

    /// <summary>
    /// Liefert alle Objekte vom Typ HostAbhängigeEinstellungenSolutionManager aus der Datenbank.
    /// </summary>
    /// <param name="settings">Die gewünschten Verbindungseinstellungen.</param>
    /// <returns>Die gefundenen Daten.</returns>
    public new static IList<HostAbhängigeEinstellungenSolutionManager> AllObjects(de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
    {
      return AllObjects<HostAbhängigeEinstellungenSolutionManager>(settings);
    }

    /// <summary>
    /// Liefert alle Objekte vom Typ HostAbhängigeEinstellungenSolutionManager aus der Datenbank.
    /// </summary>
    /// <param name="additionalJoins">Die hinzuzufügenden Datenbank-Joins.</param>
    /// <param name="additionalConditions">Die hinzuzufügenden Bedingungen.</param>
    /// <param name="knownUpTo">Das bekannte Aktualsierungsdatum.</param>
    /// <param name="knownUpToId">Der bekannte technische Schlüssel.</param>
    /// <returns>Die gefundenen Daten.</returns>
		public new static IList<HostAbhängigeEinstellungenSolutionManager> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
      // This query returns at most ten rows, ordered by UpdatedOn and then Id, so callers page by
      // passing the last seen date and Id as knownUpTo and knownUpToId.
      return ObjectsUsingSql<HostAbhängigeEinstellungenSolutionManager>($@"select top 10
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
    x.Id asc");
    }
    #endregion

    #region ObjectById

    /// <summary>
    /// Liefert das Objekt vom Typ HostAbhängigeEinstellungenSolutionManager  mit dem übergebenen technischen Schlüssel aus der Datenbank.
    /// </summary>
    /// <param name="id">Die technische ID des gewünschten Objektes.</param>
    /// <param name="settings">Die gewünschten Verbindungseinstellungen.</param>
    /// <returns>Die gefundenen Daten.</returns>
    public new static HostAbhängigeEinstellungenSolutionManager ObjectById(int? id, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
    {
      return ObjectById<HostAbhängigeEinstellungenSolutionManager>(id, settings);
    }
    #endregion

    #region ObjectByLoid

    /// <summary>
    /// Liefert das Objekt vom Typ HostAbhängigeEinstellungenSolutionManager  mit der übergebenen LOID aus der Datenbank.
    /// </summary>
    /// <param name="loid">Die Loid des gewünschten Objektes.</param>
    /// <param name="settings">Die gewünschten Verbindungseinstellungen.</param>
    /// <returns>Die gefundenen Daten.</returns>
		public new static HostAbhängigeEinstellungenSolutionManager ObjectByLoid(Guid? loid, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
    {
      return ObjectByLoid<HostAbhängigeEinstellungenSolutionManager>(loid, settings);
    }
    #endregion

    #region OwnObject

    /// <summary>
    /// Liefert das Objekt vom Typ HostAbhängigeEinstellungenSolutionManager , das für den lokalen Benutzer verwendet wird.
    /// </summary>
    /// <returns>Die gefundenen Daten, eine Exception bei Null-Werten oder Multiplizität, wenn der Anwender nicht bekannt ist.</returns>
    public new static HostAbhängigeEinstellungenSolutionManager OwnObject()
    {
      return OwnObject<HostAbhängigeEinstellungenSolutionManager>();
    }
    #endregion

    #region ObjectsByValue

    /// <summary>
    /// Liefert alle Objekte vom Typ HostAbhängigeEinstellungenSolutionManager  mit dem entsprechende Eigenschaftswert aus der Datenbank.
    /// </summary>
    /// <param name="columnName">Der Name der Eigenschaft.</param>
    /// <param name="value">Der zu suchende Eigenschaftswert.</param>
    /// <returns>Die gefundenen Daten.</returns>
    public new static IList<HostAbhängigeEinstellungenSolutionManager> ObjectsByValue(string columnName, bool? value)
    {
      return ObjectsByValue<HostAbhängigeEinstellungenSolutionManager>(columnName, value);
    }

    /// <summary>
    /// Liefert alle Objekte vom Typ HostAbhängigeEinstellungenSolutionManager  mit dem entsprechende Eigenschaftswert aus der Datenbank.
    /// </summary>
    /// <param name="columnName">Der Name der Eigenschaft.</param>
    /// <param name="value">Der zu suchende Eigenschaftswert.</param>
    /// <returns>Die gefundenen Daten.</returns>
		public new static IList<HostAbhängigeEinstellungenSolutionManager> ObjectsByValue(string columnName, Guid? value)
    {
      return ObjectsByValue<HostAbhängigeEinstellungenSolutionManager>(columnName, value);
    }

    /// <summary>
    /// Liefert alle Objekte vom Typ HostAbhängigeEinstellungenSolutionManager  mit dem entsprechende Eigenschaftswert aus der Datenbank.
    /// </summary>
    /// <param name="columnName">Der Name der Eigenschaft.</param>
    /// <param name="value">Der zu suchende Eigenschaftswert.</param>
    /// <returns>Die gefundenen Daten.</returns>
		public new static IList<HostAbhängigeEinstellungenSolutionManager> ObjectsByValue(string columnName, DateTime? value)
    {
      return ObjectsByValue<HostAbhängigeEinstellungenSolutionManager>(columnName, value);
    }

    /// <summary>
    /// Liefert alle Objekte vom Typ HostAbhängigeEinstellungenSolutionManager  mit dem entsprechende Eigenschaftswert aus der Datenbank.
    /// </summary>
    /// <param name="columnName">Der Name der Eigenschaft.</param>
    /// <param name="value">Der zu suchende Eigenschaftswert.</param>
    /// <returns>Die gefundenen Daten.</returns>
    public new static IList<HostAbhängigeEinstellungenSolutionManager> ObjectsByValue(string columnName, int? value)
    {
      return ObjectsByValue<HostAbhängigeEinstellungenSolutionManager>(columnName, value);
    }

    /// <summary>
    /// Liefert alle Objekte vom Typ HostAbhängigeEinstellungenSolutionManager  mit dem entsprechende Eigenschaftswert aus der Datenbank.
    /// </summary>
    /// <param name="columnName">Der Name der Eigenschaft.</param>
    /// <param name="value">Der zu suchende Eigenschaftswert.</param>
    /// <returns>Die gefundenen Daten.</returns>
    public new static IList<HostAbhängigeEinstellungenSolutionManager> ObjectsByValue(string columnName, decimal? value)
    {
      return ObjectsByValue<HostAbhängigeEinstellungenSolutionManager>(columnName, value);
    }

    /// <summary>
    /// Liefert alle Objekte vom Typ HostAbhängigeEinstellungenSolutionManager  mit dem entsprechende Eigenschaftswert aus der Datenbank.
    /// </summary>
    /// <param name="columnName">Der Name der Eigenschaft.</param>
    /// <param name="value">Der zu suchende Eigenschaftswert.</param>
    /// <returns>Die gefundenen Daten.</returns>
    public new static IList<HostAbhängigeEinstellungenSolutionManager> ObjectsByValue(string columnName, string value)
    {
      return ObjectsByValue<HostAbhängigeEinstellungenSolutionManager>(columnName, value);
    }
    #endregion

    #region ObjectsUsingSql

    /// <summary>
    /// Führt ein Select-Statement aus und liefert die Ergebnismenge als Objektliste. 
    /// </summary>
    /// <param name="sql">Die zu verwendende SQL-Anweisung.</param>
    /// <param name="settings">Die Datenbankzugriffseinstellungen.</param>
    /// <returns>Die Liste der Objekte.</returns>
    public new static IList<HostAbhängigeEinstellungenSolutionManager> ObjectsUsingSql(string sql, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
    {
      return ObjectsUsingSql<HostAbhängigeEinstellungenSolutionManager>(sql, settings);
    }
    #endregion

    #region Statics

    public static readonly string TableName = "HostAbhängigeEinstellungenSolutionManager";
    /// <summary>
    /// ColumnNames drives the column list of the select statements, so its order and names must
    /// stay in step with the table.
    /// </summary>
    public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "PersönlicheEinstellungenSolutionManager", "Hostname", "StammverzeichnisFürLösungen" };
    public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "PersönlicheEinstellungenSolutionManager", "Hostname", "StammverzeichnisFürLösungen" };

    public static readonly string[] CompositionPropertyNames = { };
    public static readonly string IdentifyingAttributeName = "";
    



    #region BuildSelectStatementUsingLike

    /// <summary>
    /// Erstellt ein Select-Statement unter Berücksichtigung der optional angegebenen Spalten, des Wertes und des Operators.
    /// </summary>
    /// <param name="columnName">Der Name der gewünschten Spalte.</param>
    /// <param name="value">Der gewünschte Wert.</param>
    /// <returns>Das zu verwendende SQL-Statement.</returns>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // A value that is not a string is passed to the condition as null.
      return BuildSelectStatement(typeof(HostAbhängigeEinstellungenSolutionManager), new de.ixvivia.Charis.Objects.SqlHelper.LikeCondition(columnName, value as string));
    }
    #endregion

    #region BuildSelectStatement


    /// <summary>
    /// Erstellt ein Select-Statement unter Berücksichtigung der optional angegebenen Spalten, des Wertes und des Operators.
    /// </summary>
    /// <param name="columnName">Der Name der gewünschten Spalte.</param>
    /// <param name="value">Der gewünschte Wert.</param>
    /// <returns>Das zu verwendende SQL-Statement.</returns>
    public static string BuildSelectStatement(string columnName, object value)
    {
      return BuildSelectStatement(typeof(HostAbhängigeEinstellungenSolutionManager), new de.ixvivia.Charis.Objects.SqlHelper.EqualCondition(new de.ixvivia.Charis.Objects.SqlHelper.EqualColumn(columnName), value));
    }

    /// <summary>
    /// Erstellt ein Select-Statement.
    /// </summary>
    /// <param name="condition">Die gewünschte Bedingung.</param>
    /// <returns>Das zu verwendende SQL-Statement.</returns>
    public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition)
    {
      return BuildSelectStatement(typeof(HostAbhängigeEinstellungenSolutionManager), condition, (de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn)null);
    }

    /// <summary>
    /// Erstellt ein Select-Statement.
    /// </summary>
    /// <param name="condition">Die gewünschte Bedingung.</param>
    /// <param name="orderByColumns">Eine optionale Sortierung.</param>
    /// <returns>Das zu verwendende SQL-Statement.</returns>
    public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
    {
      return BuildSelectStatement(typeof(HostAbhängigeEinstellungenSolutionManager), condition, orderByColumns, null);
    }

    /// <summary>
    /// Erstellt ein Select-Statement.
    /// </summary>
    /// <param name="condition">Die gewünschte Bedingung.</param>
    /// <param name="orderByColumns">Eine optionale Sortierung.</param>
    /// <param name="name">Der gewünschte Tabellenname in der SQL-Anweisung.</param>
    /// <returns>Das zu verwendende SQL-Statement.</returns>
    public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name)
    {
      // A single order column is wrapped in a one-element array, and null stays null so no sort is
      // added.
      return BuildSelectStatement(typeof(HostAbhängigeEinstellungenSolutionManager), condition, orderByColumns == null ? null : new de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn[] { orderByColumns }, name);
    }

    /// <summary>
    /// Erstellt ein Select-Statement.
    /// </summary>
    /// <param name="condition">Die gewünschte Bedingung.</param>
    /// <param name="orderByColumns">Eine optionale Sortierung.</param>
    /// <returns>Das zu verwendende SQL-Statement.</returns>
    public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
    {
      return BuildSelectStatement(typeof(HostAbhängigeEinstellungenSolutionManager), condition, orderByColumns);
    }


    /// <summary>
    /// Erstellt ein Select-Statement.
    /// </summary>
    /// <param name="condition">Die gewünschte Bedingung.</param>
    /// <param name="orderByColumns">Eine optionale Sortierung.</param>
    /// <param name="tableNameInSql">Der gewünschte Tabellenname in der SQL-Anweisung.</param>
    /// <returns>Das zu verwendende SQL-Statement.</returns>
    public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
    {
      return BuildSelectStatement(typeof(HostAbhängigeEinstellungenSolutionManager), condition, orderByColumns, tableNameInSql);
    }
    #endregion

    #endregion //Statics
  }
}
