using System.Data;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Linq;
using System;
using System.Reflection;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract partial class FormViewWidgetBase : Abstract.Object
{
    /// <summary>
    /// Gets a simple DataObject from this Model object, which only contains the values of the simple primitive values of this object
    /// </summary>
    /// <returns>DataObject.FormViewWidget</returns>
    public DataObjects.FormViewWidget ToLightWeightDataObject()
    {
        // Carries only identity, timestamps, SortKey and DisplayValue. References and all other
        // settings are left at their defaults.
        return new DataObjects.FormViewWidget
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                DisplayValue = DisplayValue
            };
    }

    /// <summary>
    /// Gets a full DataObject from this Model object, which contains all values with all references resolved down to their Loids
    /// </summary>
    /// <returns>DataObject.FormViewWidget</returns>
    public DataObjects.FormViewWidget ToDataObject()
    {
        // Full copy in which each reference is reduced to the referenced object's Loid.
        var result =  new DataObjects.FormViewWidget
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
        // A null reference gives a null Loid here, as does a reference whose Loid is null.
        result.FormView = FormView?.Loid;
        result.Entity = Entity?.Loid;
        result.Attribute = Attribute?.Loid;
        result.AttributeType = AttributeType?.Loid;
        result.WidgetType = WidgetType?.Loid;
        result.ReferencedEntity = ReferencedEntity?.Loid;
        result.FormatString = FormatString;
        result.Name = Name;
        result.Name_de = Name_de;
        result.LabelOnTop = LabelOnTop;
        result.LabelAsTab = LabelAsTab;
        result.Comment = Comment;
        result.Width = Width;
        result.UseAdditionalWidth = UseAdditionalWidth;
        result.Height = Height;
        result.UseAdditionalHeight = UseAdditionalHeight;
        result.Rows = Rows;
        result.AdjacentToPredecessor = AdjacentToPredecessor;
        result.TableView = TableView?.Loid;
        result.AttributeForFocusedRow = AttributeForFocusedRow?.Loid;
        result.AttributeForFilteredList = AttributeForFilteredList?.Loid;
        // A null list stays null. Members without a Loid are dropped, so the result can be shorter
        // than the source: three views of which one has no Loid give two Guids.
        result.AllowedDetailsFormViews = AllowedDetailsFormViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
        result.DetailsFormView = DetailsFormView?.Loid;
        result.AllowedEmbeddedFormViews = AllowedEmbeddedFormViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
        result.EmbeddedFormView = EmbeddedFormView?.Loid;
        result.NameForSingular = NameForSingular;
        result.Mandatory = Mandatory;
        result.ReadOnly = ReadOnly;
        result.ValueInvisible = ValueInvisible;
        result.WidgetClass = WidgetClass;
        result.DisplayValue = DisplayValue;
        result.RunCodeWhenActivated = RunCodeWhenActivated;
        result.ViewBehaviors = ViewBehaviors?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
        result.Behaviors = Behaviors?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
        result.DefaultViewBehavior = DefaultViewBehavior?.Loid;
        result.DefaultBehavior = DefaultBehavior?.Loid;
        result.TargetAttribute = TargetAttribute?.Loid;
        result.AllowedTargetValues = AllowedTargetValues?.Loid;
        result.IsFormatStringEnabled = IsFormatStringEnabled;
        result.IsRowsEnabled = IsRowsEnabled;
        result.IsTableViewEnabled = IsTableViewEnabled;
        result.IsDetailsFormViewEnabled = IsDetailsFormViewEnabled;
        result.IsEmbeddedFormViewEnabled = IsEmbeddedFormViewEnabled;
        result.IsTargetAttributeEnabled = IsTargetAttributeEnabled;
        result.AllowedWidgetTypes = AllowedWidgetTypes?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
        result.AllowedValuesForAttributeForFocusedRow = AllowedValuesForAttributeForFocusedRow?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
        result.AllowedValuesForAttributeForFilteredList = AllowedValuesForAttributeForFilteredList?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
        result.AllowedValuesForTargetAttribute = AllowedValuesForTargetAttribute?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
        result.AllowedValuesForAllowedTargetValues = AllowedValuesForAllowedTargetValues?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
        result.AvailableTableViews = AvailableTableViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
        result.ForeColor = ForeColor;
        result.BackColor = BackColor;
        result.NoBorderEnabled = NoBorderEnabled;
        result.NoBorder = NoBorder;
        result.FilterByContains = FilterByContains;
        result.FilterByContainsEnabled = FilterByContainsEnabled;
        result.NoTrim = NoTrim;
        result.NoTrimEnabled = NoTrimEnabled;
        result.PeriodicallyUpdateValue = PeriodicallyUpdateValue;
        result.AutomaticallyCommitValue = AutomaticallyCommitValue;
        result.FontName = FontName;
        result.FontSize = FontSize;
        result.IsFontNameEnabled = IsFontNameEnabled;
        result.IsFontSizeEnabled = IsFontSizeEnabled;
        result.SelectedBehavior = SelectedBehavior?.Loid;
        result.SelectedViewBehavior = SelectedViewBehavior?.Loid;
        return result;
    }

    /// <summary>
    /// Helper function to set values of a Model object to a concrete DataObject
    /// </summary>
    /// <param name="from">FormViewWidget</param>
    public void UpdateFromDataObject(DataObjects.FormViewWidget from)
    {
        // StopBatchMode sits in finally, so it runs even when an ObjectByLoid lookup throws and
        // the object never stays in batch mode after this call.
        StartBatchMode();
        try
        {
            // Only Loid and the two timestamps keep their current value when the source has none.
            // Every field below is overwritten as given, so a null in the source clears it. A
            // lightweight data object used as the source would therefore wipe the references and
            // settings.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            // Only single references are restored from their Loids. Entity, SortKey and the Loid
            // lists that ToDataObject writes are not read back here.
            this.FormView = ObjectByLoid<FormView>(from.FormView);
            this.Attribute = ObjectByLoid<Attribute>(from.Attribute);
            this.AttributeType = ObjectByLoid<AttributeType>(from.AttributeType);
            this.WidgetType = ObjectByLoid<WidgetType>(from.WidgetType);
            this.ReferencedEntity = ObjectByLoid<Entity>(from.ReferencedEntity);
            this.FormatString = from.FormatString;
            this.Name = from.Name;
            this.Name_de = from.Name_de;
            this.LabelOnTop = from.LabelOnTop;
            this.LabelAsTab = from.LabelAsTab;
            this.Comment = from.Comment;
            this.Width = from.Width;
            this.UseAdditionalWidth = from.UseAdditionalWidth;
            this.Height = from.Height;
            this.UseAdditionalHeight = from.UseAdditionalHeight;
            this.Rows = from.Rows;
            this.AdjacentToPredecessor = from.AdjacentToPredecessor;
            this.TableView = ObjectByLoid<TableView>(from.TableView);
            this.AttributeForFocusedRow = ObjectByLoid<Attribute>(from.AttributeForFocusedRow);
            this.AttributeForFilteredList = ObjectByLoid<Attribute>(from.AttributeForFilteredList);
            this.DetailsFormView = ObjectByLoid<FormView>(from.DetailsFormView);
            this.EmbeddedFormView = ObjectByLoid<FormView>(from.EmbeddedFormView);
            this.NameForSingular = from.NameForSingular;
            this.Mandatory = from.Mandatory;
            this.ReadOnly = from.ReadOnly;
            this.ValueInvisible = from.ValueInvisible;
            this.WidgetClass = from.WidgetClass;
            this.DisplayValue = from.DisplayValue;
            this.RunCodeWhenActivated = from.RunCodeWhenActivated;
            this.DefaultViewBehavior = ObjectByLoid<ViewBehavior>(from.DefaultViewBehavior);
            this.DefaultBehavior = ObjectByLoid<Behavior>(from.DefaultBehavior);
            this.TargetAttribute = ObjectByLoid<Attribute>(from.TargetAttribute);
            this.AllowedTargetValues = ObjectByLoid<Attribute>(from.AllowedTargetValues);
            this.ForeColor = from.ForeColor;
            this.BackColor = from.BackColor;
            this.NoBorderEnabled = from.NoBorderEnabled;
            this.NoBorder = from.NoBorder;
            this.FilterByContains = from.FilterByContains;
            this.FilterByContainsEnabled = from.FilterByContainsEnabled;
            this.NoTrim = from.NoTrim;
            this.NoTrimEnabled = from.NoTrimEnabled;
            this.PeriodicallyUpdateValue = from.PeriodicallyUpdateValue;
            this.AutomaticallyCommitValue = from.AutomaticallyCommitValue;
            this.FontName = from.FontName;
            this.FontSize = from.FontSize;
            this.IsFontNameEnabled = from.IsFontNameEnabled;
            this.IsFontSizeEnabled = from.IsFontSizeEnabled;
            this.SelectedBehavior = ObjectByLoid<Behavior>(from.SelectedBehavior);
            this.SelectedViewBehavior = ObjectByLoid<ViewBehavior>(from.SelectedViewBehavior);
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Helper function to read a number of Model objects from a JSON string
    /// </summary>
    /// <param name="json">JSON to deserialize</param>
    /// <returns>DataObjects.FormViewWidget</returns>
    public static DataObjects.FormViewWidget Deserialize(string json)
    {
        // Null or empty input returns null without logging. Input that fails to parse also returns
        // null, but is logged.
        if (string.IsNullOrEmpty(json)) return null;
        try
        {
            // The using declaration disposes the JsonDocument and returns its pooled buffers
            // before the method exits. The values are copied into the data object first.
            using var doc = System.Text.Json.JsonDocument.Parse(json);
            var root = doc.RootElement;
            // Reference fields are read from keys with a "Loid" suffix, for example "FormViewLoid"
            // for FormView. Scalar fields use their plain property names.
            return
                new DataObjects.FormViewWidget
                {
                    Loid = root.GetGuidValue("Loid"), 
                    CreatedOn = root.GetInstantValue("CreatedOn"), 
                    UpdatedOn = root.GetInstantValue("UpdatedOn"), 
                    SortKey = root.GetIntegerValue("SortKey"), 
                    FormView = root.GetGuidValue("FormViewLoid"), 
                    Attribute = root.GetGuidValue("AttributeLoid"), 
                    AttributeType = root.GetGuidValue("AttributeTypeLoid"), 
                    WidgetType = root.GetGuidValue("WidgetTypeLoid"), 
                    ReferencedEntity = root.GetGuidValue("ReferencedEntityLoid"), 
                    FormatString = root.GetStringValue("FormatString"), 
                    Name = root.GetStringValue("Name"), 
                    Name_de = root.GetStringValue("Name_de"), 
                    LabelOnTop = root.GetBooleanValue("LabelOnTop"), 
                    LabelAsTab = root.GetBooleanValue("LabelAsTab"), 
                    Comment = root.GetStringValue("Comment"), 
                    Width = root.GetIntegerValue("Width"), 
                    UseAdditionalWidth = root.GetBooleanValue("UseAdditionalWidth"), 
                    Height = root.GetIntegerValue("Height"), 
                    UseAdditionalHeight = root.GetBooleanValue("UseAdditionalHeight"), 
                    Rows = root.GetIntegerValue("Rows"), 
                    AdjacentToPredecessor = root.GetBooleanValue("AdjacentToPredecessor"), 
                    TableView = root.GetGuidValue("TableViewLoid"), 
                    AttributeForFocusedRow = root.GetGuidValue("AttributeForFocusedRowLoid"), 
                    AttributeForFilteredList = root.GetGuidValue("AttributeForFilteredListLoid"), 
                    DetailsFormView = root.GetGuidValue("DetailsFormViewLoid"), 
                    EmbeddedFormView = root.GetGuidValue("EmbeddedFormViewLoid"), 
                    NameForSingular = root.GetStringValue("NameForSingular"), 
                    Mandatory = root.GetBooleanValue("Mandatory"), 
                    ReadOnly = root.GetBooleanValue("ReadOnly"), 
                    ValueInvisible = root.GetBooleanValue("ValueInvisible"), 
                    WidgetClass = root.GetStringValue("WidgetClass"), 
                    DisplayValue = root.GetStringValue("DisplayValue"), 
                    RunCodeWhenActivated = root.GetBooleanValue("RunCodeWhenActivated"), 
                    DefaultViewBehavior = root.GetGuidValue("DefaultViewBehaviorLoid"), 
                    DefaultBehavior = root.GetGuidValue("DefaultBehaviorLoid"), 
                    TargetAttribute = root.GetGuidValue("TargetAttributeLoid"), 
                    AllowedTargetValues = root.GetGuidValue("AllowedTargetValuesLoid"), 
                    ForeColor = root.GetStringValue("ForeColor"), 
                    BackColor = root.GetStringValue("BackColor"), 
                    NoBorderEnabled = root.GetBooleanValue("NoBorderEnabled"), 
                    NoBorder = root.GetBooleanValue("NoBorder"), 
                    FilterByContains = root.GetBooleanValue("FilterByContains"), 
                    FilterByContainsEnabled = root.GetBooleanValue("FilterByContainsEnabled"), 
                    NoTrim = root.GetBooleanValue("NoTrim"), 
                    NoTrimEnabled = root.GetBooleanValue("NoTrimEnabled"), 
                    PeriodicallyUpdateValue = root.GetIntegerValue("PeriodicallyUpdateValue"), 
                    AutomaticallyCommitValue = root.GetIntegerValue("AutomaticallyCommitValue"), 
                    FontName = root.GetStringValue("FontName"), 
                    FontSize = root.GetRealValue("FontSize"), 
                    IsFontNameEnabled = root.GetBooleanValue("IsFontNameEnabled"), 
                    IsFontSizeEnabled = root.GetBooleanValue("IsFontSizeEnabled"), 
                    SelectedBehavior = root.GetGuidValue("SelectedBehaviorLoid"), 
                    SelectedViewBehavior = root.GetGuidValue("SelectedViewBehaviorLoid"), 
                };
        }
        catch (Exception e)
        {
            // Any exception raised while parsing or reading a value ends here. The full JSON text
            // is written to the log with the method name, and callers get the same null as for
            // empty input.
            Log.Error(e, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            return null;
        }
    }

    /// <summary>
    /// Human readable name of the entity
    /// </summary>
    public override string EntityName => "form view widget";

    /// <summary>
    /// Technical name of the entity
    /// </summary>
    public override string EntityTechnicalName => "FormViewWidget";

    /// <summary>
    /// Can be used to see if this instance is Model data
    /// </summary>
    public override bool IsModelData => false;

    /// <summary>
    /// Builds a list of comme separated column names of this object table to be used inside SELECT statements
    /// </summary>
    /// <param name="prefix">Prefix, either the own table name or the alias used in the from clause</param>
    /// <returns>A string containing comma separated column names</returns>
    public static string GetColumnNamesAsString(string prefix)
    {
        // The column name is wrapped in brackets, but the prefix is inserted as is, so it must be
        // a valid table name or alias. Prefix "x" with the columns Id and Loid gives x.[Id] and
        // x.[Loid] joined by commas.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    /// <summary>
    /// Creates a new Model instance
    /// </summary>
    /// <returns>The newly created instance</returns>
    public new static FormViewWidget NewObject() => NewObject<FormViewWidget>();

	/// <summary>
	/// Maps a key string to the Id of each widget, optionally limited to the widgets whose
	/// inverseAttributeName column points at inverseAttributeTarget. ToDictionary throws if two
	/// widgets produce the same key.
	/// </summary>
	public static IDictionary<string, int> KeyIdMap(
		string inverseAttributeName = null,
		object inverseAttributeTarget = null)
	{
		// A target that is not an Abstract.Object, or has no Id, is passed to the filter as null.
		var target = (inverseAttributeTarget as Abstract.Object)?.Id;
		
		// A null or empty attribute name selects all widgets. Widgets without an Id are skipped,
		// because the map value is the Id. Each key is the widget's string form, a space and its
		// Id as a technical string.
		return
			(string.IsNullOrEmpty(inverseAttributeName) 
				? AllObjects()
				: ObjectsByValue<FormViewWidget>(inverseAttributeName, target, null))
			.Where(x => x.Id.HasValue)
			.ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id ?? 0);
	}

  /// <summary>
  /// Returns all objects of this type from the database
  /// </summary>
  /// <param name="settings">Settings to be used, or null for default</param>
  /// <returns>List with all details in the given language found in the database</returns>
  public new static IList<FormViewWidget> AllObjects(Conf.DatabaseSettings settings = null) => AllObjects<FormViewWidget>(settings);

    /// <summary>
    /// Erweiterte Funktion
    /// Liefert alle Items aus der DB. Wird benötigt um Bulk-Extracts zu erstellen.
    /// </summary>
    public static IList<FormViewWidget> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // The where clause starts with 1=1 so that additionalConditions and the known-up-to
        // condition can each begin with "and". additionalJoins and additionalConditions are
        // inserted into the SQL text unchanged, so they must be valid SQL fragments that use the
        // alias x. One call returns at most 10 rows, ordered by UpdatedOn and then Id, the same
        // pair of values passed as knownUpTo and knownUpToId.
        var sql = $@"select top 10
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

        return ObjectsUsingSql<FormViewWidget>(sql);
    }

    /// <summary>
    /// Returns a single object of this type by its technical id
    /// </summary>
    /// <param name="id">Primary key</param>
    /// <param name="settings">Settings to be used, or null for default</param>
    /// <returns>Instance with the given Id or null</returns>
    public new static FormViewWidget ObjectById(int? id, Conf.DatabaseSettings settings = null) => ObjectById<FormViewWidget>(id, settings);

  /// <summary>
  /// Returns a single object of this type by its logical id
  /// </summary>
  /// <param name="loid">Logical Id</param>
  /// <param name="settings">Settings to be used, or null for default</param>
  /// <returns>Instance with the given Loid or null</returns>
  public new static FormViewWidget ObjectByLoid(Guid? loid, Conf.DatabaseSettings settings = null) => ObjectByLoid<FormViewWidget>(loid, settings);

    public new static FormViewWidget OwnObject() => OwnObject<FormViewWidget>();

	/// <summary>
/// Finds objects in the database that match the given value
/// </summary>
/// <param name="columnName">Column name</param>
/// <param name="value">Value to be matched</param>
/// <returns>List with all details which are found in the database, or an empty list if none was found</returns>
public static IList<FormViewWidget> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<FormViewWidget>(columnName, value, null);

/// <summary>
/// Finds objects in the database that match the given value
/// </summary>
/// <param name="columnName">Column name</param>
/// <param name="value">Value to be matched</param>
/// <returns>List with all details which are found in the database, or an empty list if none was found</returns>
public static IList<FormViewWidget> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<FormViewWidget>(columnName, value, null);

/// <summary>
/// Finds objects in the database that match the given value
/// </summary>
/// <param name="columnName">Column name</param>
/// <param name="value">Value to be matched</param>
/// <returns>List with all details which are found in the database, or an empty list if none was found</returns>
public static IList<FormViewWidget> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<FormViewWidget>(columnName, value, null);

/// <summary>
/// Finds objects in the database that match the given value
/// </summary>
/// <param name="columnName">Column name</param>
/// <param name="value">Value to be matched</param>
/// <returns>List with all details which are found in the database, or an empty list if none was found</returns>
public static IList<FormViewWidget> ObjectsByValue(string columnName, int? value) => ObjectsByValue<FormViewWidget>(columnName, value, null);

/// <summary>
/// Finds objects in the database that match the given value
/// </summary>
/// <param name="columnName">Column name</param>
/// <param name="value">Value to be matched</param>
/// <returns>List with all details which are found in the database, or an empty list if none was found</returns>
public static IList<FormViewWidget> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<FormViewWidget>(columnName, value, null);

/// <summary>
/// Finds objects in the database that match the given value
/// </summary>
/// <param name="columnName">Column name</param>
/// <param name="value">Value to be matched</param>
/// <returns>List with all details which are found in the database, or an empty list if none was found</returns>
public static IList<FormViewWidget> ObjectsByValue(string columnName, string value) => ObjectsByValue<FormViewWidget>(columnName, value, null);

	/// <summary>
	/// The statement runs exactly as given and each returned row becomes a FormViewWidget.
	/// </summary>
	public static IList<FormViewWidget> ObjectsUsingSql(string sql, Conf.DatabaseSettings settings = null) => ObjectsUsingSql<FormViewWidget>(sql, settings);

	/// <summary>
	/// The value is passed with the as operator, so any value that is not a string reaches the LIKE
	/// condition as null.
	/// </summary>
	public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(FormViewWidget), new LikeCondition(columnName, value as string));

	/// <summary>
	/// Builds select statement that selects all objects of a given type with the given query
	/// </summary>
	/// <param name="columnName">Name of the table column</param>
	/// <param name="value">Value or null if not relevant</param>
	/// <returns>SQL statement to execute</returns>
	public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(
		typeof(FormViewWidget),
		new EqualCondition(new EqualColumn(columnName), value));
		
	/// <summary>
	/// Builds select statement that selects all objects of a given type with the given query
	/// </summary>
	/// <param name="condition">Condition to be used for filtering</param>
	/// <returns>SQL statement to execute</returns>
	public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(FormViewWidget), condition, (OrderByColumn)null);

	/// <summary>
	/// Builds select statement that selects all objects of a given type with the given query
	/// </summary>
	/// <param name="condition">Condition to be used for filtering</param>
	/// <param name="orderByColumns">Columns for order by criterion, or null for none</param>
	/// <returns>SQL statement to execute</returns>
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(FormViewWidget), condition, orderByColumns, null);
		
	/// <summary>
	/// Builds select statement that selects all objects of a given type with the given query
	/// </summary>
	/// <param name="condition">Condition to be used for filtering</param>
	/// <param name="orderByColumns">Columns for order by criterion, or null for none</param>
	/// <param name="name">Alias for main table in SQL statement, or null for none</param>
	/// <returns>SQL statement to execute</returns>
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(FormViewWidget), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		
	/// <summary>
	/// Builds select statement that selects all objects of a given type with the given query
	/// </summary>
	/// <param name="condition">Condition to be used for filtering</param>
	/// <param name="orderByColumns">Columns for order by criterion, or null for none</param>
	/// <returns>SQL statement to execute</returns>
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(FormViewWidget), condition, orderByColumns, null);

	/// <summary>
	/// Builds select statement that selects all objects of a given type with the given query
	/// </summary>
	/// <param name="condition">Condition to be used for filtering</param>
	/// <param name="orderByColumns">Columns for order by criterion, or null for none</param>
	/// <param name="tableNameInSql">Alias for main table in SQL statement, or null for none</param>
	/// <returns>SQL statement to execute</returns>
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(FormViewWidget), condition, orderByColumns, tableNameInSql);
}
