/*
 * Defines the abstract base of a persisted application record: a name, a technical name, a
 * reference to an ApplicationType, two file attributes (icon and PNG image) and two CSS
 * accent-color strings. Each attribute lives in a value holder (the v_ properties) built in the
 * constructor, and the same holders drive change tracking, reinitialisation, loading from
 * persistent dictionaries and the SQL update assignments and parameters. The two file attributes
 * load lazily: when a file is missing and not all columns were read, their getters reread the row
 * with ReadAllColumns set. The two enabled flags come from abstract methods and are cached until
 * RefreshDynamicValues clears them. The static members fix the generic query helpers of the base
 * Object to Application, and the conversion methods map to and from XML and
 * DataObjects.Application.
 */
using System.Data.Common;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Iterators;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Data;
using de.ixvivia.Charis.Objects.Abstract;
using System.Runtime;



namespace de.ixvivia.Charis.Objects.Objects
{

  //
  // Attributes of
  //
  // Core.Application:
  //    Name: Name
  //    TechnicalName: TechnicalName
  //    Type: ApplicationType.Application ref 1:n
  //    WindowsIconFileEnabled: Boolean.WindowsIconFileEnabled
  //    WindowsIconFile: WindowsIconFile file composition [only single-valued]
  //    PngImageFileEnabled: Boolean.PngImageFileEnabled
  //    PngImageFile: PngImageFile file composition [only single-valued]
  //    AccentColor1Css: String.AccentColor1Css
  //    AccentColor2Css: String.AccentColor2Css


  public abstract class ApplicationBase : de.ixvivia.Charis.Objects.Abstract.Object
  {

    /// <summary>
    /// Cache for WindowsIconFileEnabled, where null means not yet computed; a null result from
    /// GetWindowsIconFileEnabled is never kept, so the abstract method then runs again on every
    /// read.
    /// </summary>
    protected bool? windowsIconFileEnabled;
    protected bool? pngImageFileEnabled;
    public override string DbTableName => Application.TableName;

    /// <summary>
    /// Falls back to the base text when Name is null; KeyIdMap and the DeepLoad duration log use
    /// this text.
    /// </summary>
    public override string ToString()
    {
      return Name != null ? Name.ToString() : base.ToString();
    }

    /// <summary>
    /// Declared with new, so it hides the base method instead of overriding it: the result depends
    /// on the static type of the reference used to call it.
    /// </summary>
    public new int GetCompositionObjectsCount()
    {
      var count = 1;
      return count;
    }

    /// <summary>
    /// Reports progress with the source's text first, then lets the base copy its own columns, then
    /// assigns each attribute inside a quiet-mode bracket; the finally block keeps Start and Stop
    /// balanced if a setter throws. With a null source the ?. operators assign null to every
    /// attribute here. The two enabled flags are not copied, because they come from the abstract
    /// getters.
    /// </summary>
    public virtual void DeepCopyFrom(Application source, ProgressObserver progressObserver = null)
    {
      if (progressObserver != null)
        progressObserver.IncrementCountAndUpdateMessage(source?.ToString());
      base.DeepCopyFrom(source);
      StartQuietMode();
      try
      {
        Name = source?.Name;
        TechnicalName = source?.TechnicalName;
        Type = source?.Type;
        // The file setters copy content into a File owned by this object and write it at once, so
        // the target never holds the source's File instance.
        WindowsIconFile = source?.WindowsIconFile;
        PngImageFile = source?.PngImageFile;
        AccentColor1Css = source?.AccentColor1Css;
        AccentColor2Css = source?.AccentColor2Css;
      }
      finally
      {
        StopQuietMode();
      }
    }

    public override void DeepLoad()
    {
      // The start time is taken before base.DeepLoad, so the logged duration covers the base load
      // as well.
      var start = DateTime.Now;
      base.DeepLoad();
      StartQuietMode();
      try
      {
        if (!Id.HasValue) { }
        if (!Loid.HasValue) { }
        if (!CreatedOn.HasValue) { }
        if (!UpdatedOn.HasValue) { }
        if (!SortKey.HasValue) { }
        if (Name == null) { }
        if (TechnicalName == null) { }
        if (Type == null) { }
        // Reading WindowsIconFile goes through its lazy getter, which rereads the row with all
        // columns when the file is not loaded yet; the same holds for PngImageFile on the next
        // line.
        if (WindowsIconFile?.Content == null) { }
        if (PngImageFile?.Content == null) { }
        if (AccentColor1Css == null) { }
        if (AccentColor2Css == null) { }
      }
      finally
      {
        StopQuietMode();
        // Runs in finally, so the duration is logged even when loading throws; the method object
        // names DeepLoad in the log entry.
        var bif = System.Reflection.MethodBase.GetCurrentMethod();
        if (bif != null) Log.LogDuration(bif, start, ToString());
      }
    }

    /// <summary>
    /// Every holder is bound to this object and to its property name through nameof, so a renamed
    /// property keeps its holder name in step; all holders must exist before any accessor runs.
    /// </summary>
    protected ApplicationBase()
    {
      v_Name = new StringValue(this, nameof(Name));
      v_TechnicalName = new StringValue(this, nameof(TechnicalName));
      v_Type = new ReferenceByIdValue<ApplicationType>(this, nameof(Type), false);
      v_WindowsIconFile = new FileValue(this, nameof(WindowsIconFile));
      v_PngImageFile = new FileValue(this, nameof(PngImageFile));
      v_AccentColor1Css = new StringValue(this, nameof(AccentColor1Css));
      v_AccentColor2Css = new StringValue(this, nameof(AccentColor2Css));
    }

    public string Name
    {
      get
      {
        return v_Name._Value;
      }
      set
      {
        v_Name._Value = value;
      }
    }

    public StringValue v_Name { get; }

    public string TechnicalName
    {
      get
      {
        return v_TechnicalName._Value;
      }
      set
      {
        v_TechnicalName._Value = value;
      }
    }

    public StringValue v_TechnicalName { get; }

    /// <summary>
    /// The setter skips the holder when the new value Equals the current one, so assigning the same
    /// ApplicationType again leaves the holder untouched.
    /// </summary>
    public ApplicationType Type
    {
      get
      {
        return v_Type._Value;
      }
      set
      {
        if (!Equals(v_Type._Value, value))
          v_Type._Value = value;
      }
    }

    public ReferenceByIdValue<ApplicationType> v_Type { get; }
    /// <summary>
    /// The getter has three cases: a loaded file is returned; a null file with ReadAllColumns
    /// already set is returned as null without another query; otherwise the row is reread with all
    /// columns and OnAmended runs. Example: on a fresh object the first read queries the database,
    /// and a second read that still finds null returns at once.
    /// </summary>
    public File WindowsIconFile
    {
      get
      {
        if (v_WindowsIconFile._Value != null)
          return v_WindowsIconFile._Value;
        else if (ReadAllColumns)
          return v_WindowsIconFile._Value;
        ReadAllColumns = true;
        ReadFromDatabase();
        OnAmended();
        return v_WindowsIconFile._Value;
      }
      // Null clears the holder. An equal file is ignored. Otherwise the held File is reused, or
      // one is created with NewObject, and the value's content is deep-copied into it, so the
      // caller's File is never stored itself.
      set
      {
        if (value == null)
        {
          v_WindowsIconFile._Value = null;
          return;
        }
        else
        {
          if (v_WindowsIconFile._Value != null && Equals(v_WindowsIconFile._Value, value))
          {
            return;
          }
          if (v_WindowsIconFile._Value == null)
            v_WindowsIconFile._Value = NewObject<File>();
          v_WindowsIconFile._Value.DeepCopyFrom(value);
          // The file row is written right away, independent of when this application itself is
          // saved.
          v_WindowsIconFile._Value.WriteToDatabase(true);
        }
      }
    }
    /// <summary>
    /// Write-only; the holder's ValueAsFilePath turns the path into the file value.
    /// </summary>
    public string WindowsIconFile_AsFilePath
    {
      set { v_WindowsIconFile.ValueAsFilePath = value; }
    }

    public FileValue v_WindowsIconFile { get; }
    /// <summary>
    /// Works exactly like WindowsIconFile: lazy reread on first access, and a setter that copies
    /// into an owned File and writes it at once.
    /// </summary>
    public File PngImageFile
    {
      get
      {
        if (v_PngImageFile._Value != null)
          return v_PngImageFile._Value;
        else if (ReadAllColumns)
          return v_PngImageFile._Value;
        ReadAllColumns = true;
        ReadFromDatabase();
        OnAmended();
        return v_PngImageFile._Value;
      }
      set
      {
        if (value == null)
        {
          v_PngImageFile._Value = null;
          return;
        }
        else
        {
          if (v_PngImageFile._Value != null && Equals(v_PngImageFile._Value, value))
          {
            return;
          }
          if (v_PngImageFile._Value == null)
            v_PngImageFile._Value = NewObject<File>();
          v_PngImageFile._Value.DeepCopyFrom(value);
          v_PngImageFile._Value.WriteToDatabase(true);
        }
      }
    }
    public string PngImageFile_AsFilePath
    {
      set { v_PngImageFile.ValueAsFilePath = value; }
    }

    public FileValue v_PngImageFile { get; }
    /// <summary>
    /// Computed once through the abstract method and kept in windowsIconFileEnabled until
    /// RefreshDynamicValues clears it.
    /// </summary>
    public bool? WindowsIconFileEnabled
    {
      get
      {
        if (windowsIconFileEnabled.HasValue)
          return windowsIconFileEnabled;
        windowsIconFileEnabled = GetWindowsIconFileEnabled();
        return windowsIconFileEnabled;
      }
    }
    /// <summary>
    /// Subclasses decide the flag; WriteXml and both data-object conversions read it through the
    /// caching property.
    /// </summary>
    public abstract bool? GetWindowsIconFileEnabled();
    public bool? PngImageFileEnabled
    {
      get
      {
        if (pngImageFileEnabled.HasValue)
          return pngImageFileEnabled;
        // Same caching rule as WindowsIconFileEnabled: a null result is not kept.
        pngImageFileEnabled = GetPngImageFileEnabled();
        return pngImageFileEnabled;
      }
    }
    public abstract bool? GetPngImageFileEnabled();
    public string AccentColor1Css
    {
      get
      {
        return v_AccentColor1Css._Value;
      }
      set
      {
        v_AccentColor1Css._Value = value;
      }
    }

    public StringValue v_AccentColor1Css { get; }

    public string AccentColor2Css
    {
      get
      {
        return v_AccentColor2Css._Value;
      }
      set
      {
        v_AccentColor2Css._Value = value;
      }
    }

    public StringValue v_AccentColor2Css { get; }

    /// <summary>
    /// Adds nothing to the base; the file getters call it after a lazy reread.
    /// </summary>
    public override void OnAmended()
    {
      base.OnAmended();
    }

    /// <summary>
    /// Determines whether some values has been modified and not saved.
    /// </summary>
    /// <returns>True if modified; otherwise false.</returns>
    public override bool IsAmended()
    {
      // Checks the base first, then each holder in declaration order, and stops at the first
      // amended one.
      if (base.IsAmended()) return true;
      else if (v_Name.IsAmended()) return true;
      else if (v_TechnicalName.IsAmended()) return true;
      else if (v_Type.IsAmended()) return true;
      else if (v_WindowsIconFile.IsAmended()) return true;
      else if (v_PngImageFile.IsAmended()) return true;
      else if (v_AccentColor1Css.IsAmended()) return true;
      else if (v_AccentColor2Css.IsAmended()) return true;
      else return false;
    }

    public override void ReinitValues()
    {
      // Each holder of this class must be listed here, in IsAmended,
      // UpdateObjectFromPersistentValues, AddUpdateAssignments and AddUpdateCommandParameters; an
      // attribute missing from any of them drops out of that step.
      base.ReinitValues();
      v_Name.Reinit();
      v_TechnicalName.Reinit();
      v_Type.Reinit();
      v_WindowsIconFile.Reinit();
      v_PngImageFile.Reinit();
      v_AccentColor1Css.Reinit();
      v_AccentColor2Css.Reinit();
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
      // Reading the file getters may first reread the row so that stored files are found; the ?.
      // skips files that do not exist.
      WindowsIconFile?.DeleteInDatabase();
      PngImageFile?.DeleteInDatabase();
    }

    protected override void RefreshDynamicValues()
    {
      base.RefreshDynamicValues();
      // Clearing both caches makes the next read of either enabled flag call its abstract method
      // again.
      windowsIconFileEnabled = null;
      pngImageFileEnabled = null;
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
      // Only keys present in the dictionary are assigned, so a dictionary without the file keys
      // leaves those holders as they are.
      base.UpdateObjectFromPersistentValues(value);
      if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
      if (value.ContainsKey("TechnicalName")) v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
      if (value.ContainsKey("Type")) v_Type.AssignValueQuietly(value["Type"], "Type");
      if (value.ContainsKey("WindowsIconFile")) v_WindowsIconFile.AssignValueQuietly(value["WindowsIconFile"], "WindowsIconFile");
      if (value.ContainsKey("PngImageFile")) v_PngImageFile.AssignValueQuietly(value["PngImageFile"], "PngImageFile");
      if (value.ContainsKey("AccentColor1Css")) v_AccentColor1Css.AssignValueQuietly(value["AccentColor1Css"], "AccentColor1Css");
      if (value.ContainsKey("AccentColor2Css")) v_AccentColor2Css.AssignValueQuietly(value["AccentColor2Css"], "AccentColor2Css");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
      // These column names must match the parameter names added in AddUpdateCommandParameters, one
      // for one.
      base.AddUpdateAssignments(assignments);
      AddUpdateAssignment(assignments, "Name");
      AddUpdateAssignment(assignments, "TechnicalName");
      AddUpdateAssignment(assignments, "Type");
      AddUpdateAssignment(assignments, "WindowsIconFile");
      AddUpdateAssignment(assignments, "PngImageFile");
      AddUpdateAssignment(assignments, "AccentColor1Css");
      AddUpdateAssignment(assignments, "AccentColor2Css");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
      base.AddUpdateCommandParameters(parameters);
      AddDbParameter(parameters, "Name", Name);
      AddDbParameter(parameters, "TechnicalName", TechnicalName);
      // Type is stored by the Id held in its reference holder, not as the object.
      AddDbParameter(parameters, "Type", v_Type.Id);
      // Reading the file properties here goes through the lazy getters, so a file not yet loaded
      // is read before the parameters are built.
      AddDbParameter(parameters, "WindowsIconFile", WindowsIconFile);
      AddDbParameter(parameters, "PngImageFile", PngImageFile);
      AddDbParameter(parameters, "AccentColor1Css", AccentColor1Css);
      AddDbParameter(parameters, "AccentColor2Css", AccentColor2Css);
    }

    public override void UpdateFromXml(XmlNode node)
    {
      // The base reads its part first; then each child element is matched by name, and unknown
      // names, including the two enabled flags that WriteXml emits, are ignored.
      base.UpdateFromXml(node);
      StartQuietMode();
      try
      {
        foreach (XmlNode x in node.ChildNodes)
        {
          var innerText = x.InnerText;
          var loid = x.Attributes?["Loid"]?.Value;
          switch (x.Name)
          {
            case "Loid":
              // Empty text sets Loid to null; malformed text makes the Guid constructor throw. The
              // object is updated in the database right after its Loid changes.
              Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : (Guid?)null;
              UpdateObjectInDatabase();
              break;
            case "Name":
              Name = innerText;
              break;
            case "TechnicalName":
              TechnicalName = innerText;
              break;
            case "Type":
              // Looks up by the Loid attribute first and falls back to the element text as a Name.
              // Without a Loid attribute, Type becomes null even when the element has text; a
              // malformed Loid makes Guid.Parse throw.
              Type = !string.IsNullOrEmpty(loid) ?
                ObjectByValue<ApplicationType>("Loid", Guid.Parse(loid)) ?? ObjectByValue<ApplicationType>("Name", innerText) :
                (ApplicationType)null;
              break;
            case "WindowsIconFile":
              // The parsed File goes through the setter, which copies it into an owned File and
              // writes it at once.
              WindowsIconFile = File.FromXmlNode(x);
              break;
            case "PngImageFile":
              PngImageFile = File.FromXmlNode(x);
              break;
            case "AccentColor1Css":
              AccentColor1Css = innerText;
              break;
            case "AccentColor2Css":
              AccentColor2Css = innerText;
              break;
          }
        }
      }
      finally
      {
        StopQuietMode();
      }
    }

    public override void WriteXml(XmlWriter writer)
    {
      // Elements are written in this order, but UpdateFromXml matches children by name, so the
      // order does not matter when reading back.
      base.WriteXml(writer);
      writer.WriteElement("Name", Name);
      writer.WriteElement("TechnicalName", TechnicalName);
      writer.WriteElement("Type", Type);
      writer.WriteElement("WindowsIconFile", WindowsIconFile);
      writer.WriteElement("PngImageFile", PngImageFile);
      writer.WriteElement("WindowsIconFileEnabled", WindowsIconFileEnabled);
      writer.WriteElement("PngImageFileEnabled", PngImageFileEnabled);
      writer.WriteElement("AccentColor1Css", AccentColor1Css);
      writer.WriteElement("AccentColor2Css", AccentColor2Css);
    }

    /// <summary>
    /// Leaves out the file contents, so no lazy file load is triggered here; Type is carried as its
    /// Loid.
    /// </summary>
    public DataObjects.Application ToLightWeightDataObject()
    {
      var res = new DataObjects.Application
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey,
        Name = Name,
        TechnicalName = TechnicalName,
        Type = Type?.Loid,
        WindowsIconFileEnabled = WindowsIconFileEnabled,
        PngImageFileEnabled = PngImageFileEnabled,
        AccentColor1Css = AccentColor1Css,
        AccentColor2Css = AccentColor2Css
      };
      return res;
    }

    /// <summary>
    /// Unlike the lightweight form, this one reads both files, which may reload the row, and
    /// carries their content as Base64.
    /// </summary>
    public DataObjects.Application ToDataObject()
    {
      var res = new DataObjects.Application
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey,
        Name = Name,
        TechnicalName = TechnicalName,
        Type = Type?.Loid,
        WindowsIconFile = WindowsIconFile?.ToBase64(),
        PngImageFile = PngImageFile?.ToBase64(),
        WindowsIconFileEnabled = WindowsIconFileEnabled,
        PngImageFileEnabled = PngImageFileEnabled,
        AccentColor1Css = AccentColor1Css,
        AccentColor2Css = AccentColor2Css
      };
      return res;
    }

    public void UpdateFromDataObject(DataObjects.Application from)
    {
      // Id and SortKey are not taken from the data object; only Loid and the two timestamps are.
      Loid = from.Loid;
      CreatedOn = from.CreatedOn;
      UpdatedOn = from.UpdatedOn;

      Name = from.Name;
      TechnicalName = from.TechnicalName;
      // Resolves the type by Loid in the data object.
      Type = ObjectByLoid<ApplicationType>(from.Type, null);
      // With a file already held, the result of its UpdateFromBase64 is assigned back through the
      // setter; otherwise File.FromBase64String builds one, and the setter copies it into a new
      // owned File and writes it.
      WindowsIconFile = WindowsIconFile != null ? WindowsIconFile?.UpdateFromBase64(from.WindowsIconFile) : File.FromBase64String(from.WindowsIconFile);
      PngImageFile = PngImageFile != null ? PngImageFile?.UpdateFromBase64(from.PngImageFile) : File.FromBase64String(from.PngImageFile);
      AccentColor1Css = from.AccentColor1Css;
      AccentColor2Css = from.AccentColor2Css;
    }

    public override string EntityName => "application";

    // static columns information and methods

    public static readonly string TableName = "Application";
    /// <summary>
    /// ColumnNames differs from AllColumnNames only by the two file columns.
    /// </summary>
    public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "Type", "AccentColor1Css", "AccentColor2Css" };
    public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "Type", "WindowsIconFile", "PngImageFile", "AccentColor1Css", "AccentColor2Css" };
    public static readonly string[] CompositionPropertyNames = new string[0];

    /// <summary>
    /// Qualifies each entry of ColumnNames with the prefix and brackets and joins them with
    /// ToCommaSeparatedString; prefix "x" gives entries such as x.[Id] and x.[Name].
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
      return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    public static Application NewObject()
    {
      return NewObject<Application>();
    }

    /// <summary>
    /// Retrieves all known objects of this type, optionally filtered by an inverse attribute and its target,
    /// and maps their display text (including the technical id) to their Id. Objects without an Id are skipped.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
      // refId is null when the target is not an Object, and then the value lookup filters by null.
      var refId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
      var objects = string.IsNullOrEmpty(inverseAttributeName) ?
        AllObjects<Application>() : ObjectsByValue<Application>(inverseAttributeName, refId);

      // The key joins the display text with the Id's technical string, so two records with the
      // same name still get different keys; ToDictionary throws if two keys come out equal.
      var d = objects.Where(x => x.Id.HasValue)
        .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default(int));

      return d;
    }

    /// <summary>
    /// Retrieve a List of all known objects of this type.
    /// </summary>
    public static IList<Application> AllObjects(DatabaseSettings settings = null)
    {
      return AllObjects<Application>(settings);
    }

    /// <summary>
    /// Optional SQL for joins with other tables, optional SQL conditions which will be 'anded' with all others, optional
    /// condition 'knownUpTo' for retrieving only those objects updated after the given point.
    /// </summary>
    public static IList<Application> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
      // order by UpdatedOn and Id keeps the returned order stable from one invocation to the next.
      // optional knownUpTo and knownUpToId may be null
      var sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
      // The statement above inserts additionalJoins and additionalConditions as given, right after
      // "where 1=1", so each condition must begin with a connective such as "and". With top 10,
      // each call returns at most ten rows, ordered by UpdatedOn, then Id.
      return ObjectsUsingSql<Application>(sql);
    }

    /// <summary>
    /// This and the following static wrappers only fix the generic type to Application and pass
    /// their arguments through.
    /// </summary>
    public static Application ObjectById(int? id, DatabaseSettings settings = null)
    {
      return ObjectById<Application>(id, settings);
    }

    public static Application ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
      return ObjectByLoid<Application>(loid, settings);
    }

    /// <summary>
    /// only for tables with single row
    /// </summary>
    public static Application OwnObject()
    {
      // The summary's rule applies: use this only on a table that holds a single row.
      return OwnObject<Application>();
    }

    /// <summary>
    /// One overload per value type, so the call binds to the typed generic lookup; columnName
    /// should be one of the column names above.
    /// </summary>
    public static IList<Application> ObjectsByValue(string columnName, bool? value)
    {
      return ObjectsByValue<Application>(columnName, value);
    }

    public static IList<Application> ObjectsByValue(string columnName, Guid? value)
    {
      return ObjectsByValue<Application>(columnName, value);
    }

    public static IList<Application> ObjectsByValue(string columnName, DateTime? value)
    {
      return ObjectsByValue<Application>(columnName, value);
    }

    public static IList<Application> ObjectsByValue(string columnName, int? value)
    {
      return ObjectsByValue<Application>(columnName, value);
    }

    public static IList<Application> ObjectsByValue(string columnName, decimal? value)
    {
      return ObjectsByValue<Application>(columnName, value);
    }

    public static IList<Application> ObjectsByValue(string columnName, string value)
    {
      return ObjectsByValue<Application>(columnName, value);
    }

    public static IList<Application> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
      return ObjectsUsingSql<Application>(sql, settings);
    }

    /// <summary>
    /// Name is also the attribute ToString shows.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "Name";

    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // Any value that is not a string becomes null through the as cast.
      return BuildSelectStatement(typeof(Application), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
      return BuildSelectStatement(typeof(Application), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
      return BuildSelectStatement(typeof(Application), condition, (OrderByColumn)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
      return BuildSelectStatement(typeof(Application), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
      // A single order column is wrapped in a one-element array, and null stays null.
      return BuildSelectStatement(typeof(Application), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
      return BuildSelectStatement(typeof(Application), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns,
                                              string tableNameInSql)
    {
      return BuildSelectStatement(typeof(Application), condition, orderByColumns, tableNameInSql);
    }

  }

}
