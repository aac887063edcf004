/*
 * Holds a record that links a LanguageConfiguration to a Language and maps it to the
 * LanguageReference table. Two ReferenceByIdValue holders back the two reference properties. The
 * persistence overrides load these holders from row values, write their Ids into update commands
 * and report them in amendment checks. The same two references are read from and written to XML,
 * parsed from JSON and converted to and from the flat DataObjects.LanguageReference, which carries
 * them as Loid Guids. The static members pass queries and SQL building on to the generic Object
 * methods, typed to LanguageReference.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Xml;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
    /// Verweis auf die Sprache der Lerneinheit (wählbar aus Sprache) im Mehrsprachenkonzept
    public abstract class LanguageReferenceBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        public static readonly string TableName = "LanguageReference";

        /// <summary>
        /// Select lists are built from these names by GetColumnNamesAsString, so each entry must
        /// match a column of TableName.
        /// </summary>
        public static readonly string[] ColumnNames = {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "LanguageConfiguration", "Language"
};

public static readonly string[] AllColumnNames = {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "LanguageConfiguration", "Language"
};

public static readonly string[] CompositionPropertyNames = {
};

public static readonly string IdentifyingAttributeName = "";

/// <summary>
/// Returns the static TableName, so instance code and static queries name the same table.
/// </summary>
public override string DbTableName { get { return TableName; } }

        public int GetCompositionObjectsCount()
        {
            return 1;
        }
    
        /// <summary>
        /// The observer, if given, is advanced once per copied object, with the source's string
        /// form as its message. If source is null, the null-conditional reads set both references
        /// to null.
        /// </summary>
        public virtual void DeepCopyFrom(LanguageReference source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage($"{source}");
            base.DeepCopyFrom(source);
            // Only the two references are assigned here. StopQuietMode runs in finally, so an
            // exception thrown by a setter cannot leave the object in quiet mode.
            StartQuietMode();
            try {
                LanguageConfiguration = source?.LanguageConfiguration;
                Language = source?.Language;
            }
            finally {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Reads every mapped property once and discards the result, because each null check runs
        /// that property's getter. The elapsed time since start is logged in finally, so it is
        /// logged even when a getter throws.
        /// </summary>
        public override void DeepLoad()
        {
            var start = System.DateTime.Now;
            base.DeepLoad();

            StartQuietMode();
            try
            {
                if (Id == null) { doNothing(); }
if (Loid == null) { doNothing(); }
if (CreatedOn == null) { doNothing(); }
if (UpdatedOn == null) { doNothing(); }
if (SortKey == null) { doNothing(); }
if (LanguageConfiguration == null) { doNothing(); }
if (Language == null) { doNothing(); }
            }
            finally
            {
                StopQuietMode();
                de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        /// <summary>
        /// Both holders must exist before any property is used, because the getters and setters
        /// below dereference them without a null check. The third argument is false for both.
        /// </summary>
        protected LanguageReferenceBase() {
            v_LanguageConfiguration = new ReferenceByIdValue<LanguageConfiguration>(this, "LanguageConfiguration", false);
v_Language = new ReferenceByIdValue<Language>(this, "Language", false);
        }

        public LanguageConfiguration LanguageConfiguration
        {
            get => v_LanguageConfiguration._Value;
            // Assigns only when Equals reports a change, so setting the current value again leaves
            // the holder untouched. Equals also accepts a null on either side.
            set { if (!Equals(v_LanguageConfiguration._Value, value)) { v_LanguageConfiguration._Value = value; } }
        }
        public ReferenceByIdValue<LanguageConfiguration> v_LanguageConfiguration 
        {  
            get;
        } 

        public Language Language
        {
            get => v_Language._Value;
            set { if (!Equals(v_Language._Value, value)) { v_Language._Value = value; } }
        }
        public ReferenceByIdValue<Language> v_Language 
        {  
            get;
        } 

        /// <summary>
        /// Amendment is passed on to LanguageConfiguration but not to Language. A null
        /// configuration is skipped.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();

            LanguageConfiguration?.OnAmended();
}

public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_LanguageConfiguration.IsAmended()) return true;
            if (v_Language.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Reinitializes both reference holders after the base values, so every mapped value is
        /// reset together.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_LanguageConfiguration.Reinit();
            v_Language.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions() {
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Only the configuration is refreshed. Language is not refreshed here.
            LanguageConfiguration?.Refresh();
}

/// <summary>
/// Assigns only the keys present in the dictionary, each through AssignValueQuietly. A row that
/// lacks "Language" leaves the current Language holder as it is.
/// </summary>
protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            if (value.ContainsKey("LanguageConfiguration")) v_LanguageConfiguration.AssignValueQuietly(value["LanguageConfiguration"], "LanguageConfiguration");
if (value.ContainsKey("Language")) v_Language.AssignValueQuietly(value["Language"], "Language");
        }

        /// <summary>
        /// The assignment names here and the parameter names in AddUpdateCommandParameters must be
        /// the same two column names, in the same order, because they are built separately.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            AddUpdateAssignment(assignments, "LanguageConfiguration");
AddUpdateAssignment(assignments, "Language");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);      

            // The parameters take the holders' Id values, not the referenced objects themselves.
            AddDbParameter(parameters, "LanguageConfiguration", v_LanguageConfiguration.Id);
AddDbParameter(parameters, "Language", v_Language.Id);
        }

        /// <summary>
        /// Children are handled in document order, and unknown element names are ignored. Reference
        /// elements are resolved through their Loid attribute, not their text.
        /// </summary>
        public override void UpdateFromXml(XmlNode node) {
            base.UpdateFromXml(node);

            StartQuietMode();
            try {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var text = childNode.InnerText;
                    var loid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            // An empty Loid text keeps the current Loid, but
                            // UpdateObjectInDatabase is still called either way.
                            if (!String.IsNullOrEmpty(text)) Loid = new System.Guid(text);
                            UpdateObjectInDatabase();
                            break;

                        case "LanguageConfiguration":
                            // A missing or empty Loid attribute clears the reference. A malformed
                            // one makes Guid.Parse throw, and the object then leaves quiet mode
                            // through finally.
                            LanguageConfiguration = String.IsNullOrEmpty(loid) ? default(LanguageConfiguration) : ObjectByValue<LanguageConfiguration>("Loid", Guid.Parse(loid));
                            break;

                        case "Language":
                            // The lookup by Name with the element text is used only when a Loid
                            // attribute is given but no Language has that Loid. With an empty
                            // attribute, Language becomes null whatever the text is.
                            Language = String.IsNullOrEmpty(loid) ? default(Language) : ObjectByValue<Language>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Language>("Name", text);
                            break;

                    }
                }
                // Runs after all children are applied, so the subsequent tasks see the fully
                // updated object.
                ExecuteSubsequentTasks();
            } finally{
                StopQuietMode();
            }
        }

        /// <summary>
        /// Writes the references after the base elements. UpdateFromXml reads them back by element
        /// name, so their order does not matter there.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteElement("LanguageConfiguration", LanguageConfiguration);
writer.WriteElement("Language", Language);
        }

        /// <summary>
        /// The base fields are always copied. Each reference Loid is added only when the form view
        /// needs data for the matching entity attribute. If the form view, the entity or its
        /// attribute list is missing or empty, only the base fields are returned.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.LanguageReference ToLightWeightDataObjectForFormView(System.Guid formViewLoid) {
            var formView = de.ixvivia.Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var dataObject = new de.ixvivia.Share.Objects.DataObjects.LanguageReference() {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            if (formView == null) return dataObject;
            var attributes = de.ixvivia.Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("fef3b535-693f-41d1-b137-2bd856376558"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return dataObject;

            // The first fixed attribute Loid decides whether the LanguageConfiguration Loid is
            // included, and the second does the same for Language. If no attribute matches,
            // NeedsDataFor receives null.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("fd1ee6df-d853-41a3-8724-523670b7a4a2"))))) dataObject.LanguageConfiguration = LanguageConfiguration?.Loid;
if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0a77b9db-eacb-43bd-9aab-eddf7968e853"))))) dataObject.Language = Language?.Loid;
            return dataObject;
        }

/// <summary>
/// Follows the same steps as the form view variant, but decides each reference against the table
/// view.
/// </summary>
public de.ixvivia.Share.Objects.DataObjects.LanguageReference ToLightWeightDataObjectForTableView(System.Guid tableViewLoid) {
            var tableView = de.ixvivia.Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var dataObject = new de.ixvivia.Share.Objects.DataObjects.LanguageReference() {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            if (tableView == null) return dataObject;
            var attributes = de.ixvivia.Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("fef3b535-693f-41d1-b137-2bd856376558"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return dataObject;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("fd1ee6df-d853-41a3-8724-523670b7a4a2"))))) dataObject.LanguageConfiguration = LanguageConfiguration?.Loid;
if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0a77b9db-eacb-43bd-9aab-eddf7968e853"))))) dataObject.Language = Language?.Loid;
            return dataObject;
        }

/// <summary>
/// Copies the base fields only, so both reference Loids stay unset.
/// </summary>
public de.ixvivia.Share.Objects.DataObjects.LanguageReference ToLightWeightDataObject() {
            return new de.ixvivia.Share.Objects.DataObjects.LanguageReference() {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
        }

        /// <summary>
        /// Converts both references to their Loids. A missing reference becomes a null Loid.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.LanguageReference ToDataObject()
        {
            return new de.ixvivia.Share.Objects.DataObjects.LanguageReference()
            {
                
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                LanguageConfiguration = LanguageConfiguration?.Loid,
Language = Language?.Loid,

            };
        }

        public void UpdateFromDataObject(de.ixvivia.Share.Objects.DataObjects.LanguageReference from)
        {
            StartBatchMode();
            try {
                Loid = from.Loid ?? Loid;
CreatedOn = from.CreatedOn ?? CreatedOn;
UpdatedOn = from.UpdatedOn ?? UpdatedOn;
LanguageConfiguration = ObjectByLoid<LanguageConfiguration>(from.LanguageConfiguration);
Language = ObjectByLoid<Language>(from.Language);
} finally {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Returns null for null or empty input. Any exception during parsing or reading a value is
        /// logged with the full JSON text and also returns null.
        /// </summary>
        public static  de.ixvivia.Share.Objects.DataObjects.LanguageReference  Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json)) return null;
            try {
                using var doc = JsonDocument.Parse(json);
                var node = doc.RootElement;
                return new de.ixvivia.Share.Objects.DataObjects.LanguageReference()
                {
                    
                    Loid = node.GetGuidValue("Loid"),
CreatedOn = node.GetInstantValue("CreatedOn"),
UpdatedOn = node.GetInstantValue("UpdatedOn"),
SortKey = node.GetIntegerValue("SortKey"),
LanguageConfiguration = node.GetGuidValue("LanguageConfigurationLoid"),
Language = node.GetGuidValue("LanguageLoid"),

                };
            } catch (Exception e) {

                de.ixvivia.Charis.Conf.Tracing.Log.Error(e, $"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}, json: " + json);

                return null;
            }
        }

        public override string EntityName => "Sprachenverweis (Core)";
        public override string EntityTechnicalName => "LanguageReference";
        public override bool IsModelData => false;

        /// <summary>
        /// Wraps each column name in brackets after the prefix. For example, prefix "x" turns "Id"
        /// into "x.[Id]", and the results are joined with ToCommaSeparatedString.
        /// </summary>
        public static new string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

public static new LanguageReference NewObject() {
            return NewObject<LanguageReference>();
        }

        /// <summary>
        /// Maps a display key to each object's Id and skips objects without an Id. Without an
        /// inverse attribute name, all objects are used. With one, only objects whose column holds
        /// the target's Id are used. A target that is not an Object gives a null id. Two objects
        /// with the same key make ToDictionary throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var id = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects(null) : ObjectsByValue(inverseAttributeName, id)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id);
        }

        public static new IList<LanguageReference> AllObjects(DatabaseSettings settings = null) {
            return Object.AllObjects<LanguageReference>(settings);
        }

        /// <summary>
        /// Returns at most 10 rows, ordered by UpdatedOn and then Id, after the known-up-to
        /// condition. additionalConditions is placed right after "1=1", so it must begin with a
        /// connective such as "and".
        /// </summary>
        public static new IList<LanguageReference> AllObjects(string additionalJoins, string additionalConditions, System.DateTime? knownUpTo, int? knownUpToId) {
            return Object.ObjectsUsingSql<LanguageReference>($@"select top 10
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

public static new LanguageReference ObjectById(int? id, DatabaseSettings settings = null) {
            return Object.ObjectById<LanguageReference>(id, settings);
        }

        public static new LanguageReference ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
            return Object.ObjectByLoid<LanguageReference>(loid, settings);
        }

        public static new LanguageReference OwnObject() {
            return Object.OwnObject<LanguageReference>();
        }

        public static new IList<LanguageReference> ObjectsByValue(string columnName, bool? value) {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }

        public static new IList<LanguageReference> ObjectsByValue(string columnName, System.Guid? value) {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }

        public static new IList<LanguageReference> ObjectsByValue(string columnName, System.DateTime? value) {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }

        public static new IList<LanguageReference> ObjectsByValue(string columnName, int? value) {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }

        public static new IList<LanguageReference> ObjectsByValue(string columnName, decimal? value) {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }

        public static new IList<LanguageReference> ObjectsByValue(string columnName, string value) {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }

        public static new IList<LanguageReference> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
            return Object.ObjectsUsingSql<LanguageReference>(sql, settings);
        }

        /// <summary>
        /// A value that is not a string is turned into null by the "as" cast before it reaches the
        /// LIKE condition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            return Object.BuildSelectStatement(
                typeof(LanguageReference),
                new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value) {
            return Object.BuildSelectStatement(
                typeof(LanguageReference),
                new Charis.Objects.SqlHelper.EqualCondition(new Charis.Objects.SqlHelper.EqualColumn(columnName), value));
        }

        public static new string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition) {
            return Object.BuildSelectStatement(typeof(LanguageReference), condition);
        }

        public static string BuildSelectStatement(
            Charis.Objects.SqlHelper.SqlCondition condition,
            Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns);
        }
        
        /// <summary>
        /// Wraps the single order column in a one-item array, or passes null when there is none.
        /// </summary>
        public static new string BuildSelectStatement(
            Charis.Objects.SqlHelper.SqlCondition condition,
            Charis.Objects.SqlHelper.OrderByColumn orderByColumns,
            string name)
        {
            return Object.BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }
        
        public static new string BuildSelectStatement(
            Charis.Objects.SqlHelper.SqlCondition condition,
            IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns);
        }
        
        public static new string BuildSelectStatement(
            Charis.Objects.SqlHelper.SqlCondition condition,
            IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns,
            string tableNameInSql)
        {
            return Object.BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, tableNameInSql);
        }

}
}
