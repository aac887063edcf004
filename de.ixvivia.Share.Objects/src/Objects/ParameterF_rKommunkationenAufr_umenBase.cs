/*
 * Defines the persisted parameter object with a search term and a deletion-confirmation flag, each
 * wrapped in a value object bound to this instance. The inherited Object base drives loading,
 * amendment tracking, database updates and XML round trips, and each override here adds these two
 * values to that step. The list of communications to delete and its count are computed by abstract
 * getters. They are cached in protected fields and are cleared again by RefreshDynamicValues. The
 * static helpers forward to the generic Object methods, using the concrete subclass as the type
 * argument.
 */
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using System.Xml;
using System.Data;
using System.Data.Common;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects {
	public abstract class ParameterFürKommunkationenAufräumenBase : Object {

        /// <summary>
        /// The names given to the value objects are the same strings used as column names,
        /// persistent-value keys, update assignments and XML element names below.
        /// </summary>
        protected ParameterFürKommunkationenAufräumenBase()
            : base() {
            v_Suchbegriff = new StringValue( this, "Suchbegriff" );
            v_LöschungBestätigt = new BooleanValue( this, "LöschungBestätigt" );
        }

        public override string DbTableName => "ParameterFürKommunkationenAufräumen";

        /// <summary>
        /// Always returns 1, whatever the object's state.
        /// </summary>
        public int GetCompositionObjectsCount() {
            return 1;
        }

        /// <summary>
        /// The base data is copied first, then the two values. The null-conditional reads turn a
        /// null source into null values. The finally block ensures the quiet mode started here is
        /// stopped even if an assignment throws.
        /// </summary>
        public virtual void DeepCopyFrom( ParameterFürKommunkationenAufräumen source, ProgressObserver progressObserver = null ) {
            progressObserver?.IncrementCountAndUpdateMessage( source?.ToString() );
            base.DeepCopyFrom( source );
            StartQuietMode();
            try {
                Suchbegriff = source?.Suchbegriff;
                LöschungBestätigt = source?.LöschungBestätigt;
            }
            finally {
                StopQuietMode();
            }
        }

        /// <summary>
        /// The start time is taken before base.DeepLoad, so the logged duration includes the base
        /// load. Logging happens in finally, so it also runs when loading throws.
        /// </summary>
        public override void DeepLoad() {
            DateTime start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
            }
            finally {
                StopQuietMode();
                Logging.LogDuration( MethodBase.GetCurrentMethod(), start, ToString(), default(bool?) );
            }
        }

        public String Suchbegriff {
            get { return v_Suchbegriff._Value; }
            // The assignment is done under a lock on this instance.
            set { lock( this ) { v_Suchbegriff._Value = value; } }
        }
        public StringValue v_Suchbegriff { get; }

        /// <summary>
        /// Caches the count. Null means it has not been computed, or that it was computed as null.
        /// </summary>
        protected int? anzahlZuLöschendeKommunikationen;

        public abstract Int32? GetAnzahlZuLöschendeKommunikationen();
        public Int32? AnzahlZuLöschendeKommunikationen {
            get {
                // Only a non-null result is cached, so a null count calls
                // GetAnzahlZuLöschendeKommunikationen again on every read.
                if( anzahlZuLöschendeKommunikationen.HasValue )
                    return anzahlZuLöschendeKommunikationen;
                else {
                    anzahlZuLöschendeKommunikationen = GetAnzahlZuLöschendeKommunikationen();
                    return anzahlZuLöschendeKommunikationen;
                }
            }
        }
        /// <summary>
        /// Caches the list. Null means it has not been fetched, or that the fetch returned null.
        /// </summary>
        protected IList<Kommunikation> zuLöschendeKommunikationen;
        public abstract IList<Kommunikation> GetZuLöschendeKommunikationen();
        public IList<Kommunikation> ZuLöschendeKommunikationen {
            get {
                // The ?? assignment stores only non-null results, so a null list is requested
                // again on every read.
                return zuLöschendeKommunikationen ?? ( zuLöschendeKommunikationen = GetZuLöschendeKommunikationen() );
            }
        }

        public Boolean? LöschungBestätigt {
            get { return v_LöschungBestätigt._Value; }
            set { lock( this ) { v_LöschungBestätigt._Value = value; } }
        }
        public BooleanValue v_LöschungBestätigt { get; }

        public override void OnAmended() {
            base.OnAmended();
        }

        /// <summary>
        /// Returns true as soon as the base object or either of the two values reports a change.
        /// </summary>
        public override bool IsAmended() {
            if( base.IsAmended() )
                return true;
            if( v_Suchbegriff.IsAmended() )
                return true;
            if( v_LöschungBestätigt.IsAmended() )
                return true;
            return false;
        }

        /// <summary>
        /// The base values are reinitialised first, then the two value objects.
        /// </summary>
        public override void ReinitValues() {
            base.ReinitValues();
            v_Suchbegriff.Reinit();
            v_LöschungBestätigt.Reinit();
        }

        public override void ResetTransientValues() {
            base.ResetTransientValues();
        }


        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions() {
            base.DeleteCompositions();
        }


        /// <summary>
        /// Clearing both caches forces the next read of the count or the list to call the abstract
        /// getters again.
        /// </summary>
        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
            anzahlZuLöschendeKommunikationen = default;
            zuLöschendeKommunikationen = null;
        }

        /// <summary>
        /// Only keys present in the dictionary are assigned; a missing key leaves the current value
        /// unchanged.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Suchbegriff"))
                v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
            if (value.ContainsKey("LöschungBestätigt"))
                v_LöschungBestätigt.AssignValueQuietly(value["LöschungBestätigt"], "LöschungBestätigt");
        }

        /// <summary>
        /// Adds one update assignment per persisted column, after the base columns.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Suchbegriff");
            AddUpdateAssignment(assignments, "LöschungBestätigt");
        }

        /// <summary>
        /// Supplies the current values as parameters under the same column names as the
        /// assignments.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
            AddDbParameter(parameters, "LöschungBestätigt", LöschungBestätigt);
        }

        public override void UpdateFromXml(System.Xml.XmlNode node) {
            base.UpdateFromXml(node);
            // Child elements are matched by name; any element other than the two persisted values
            // is ignored.
            foreach (XmlNode x in node.ChildNodes) {
                string text = x.InnerText;
                string loid = x.Attributes?["Loid"]?.Value;
                switch (x.Name) {
                    case "Suchbegriff": Suchbegriff = text; break;
                    // Empty text becomes null; otherwise bool.Parse accepts only true or false in
                    // any letter case and throws FormatException for other text.
                    case "LöschungBestätigt": LöschungBestätigt = string.IsNullOrEmpty(text) ? null : (bool?)bool.Parse(text); break;
                }
            }
        }

        /// <summary>
        /// Reading the two derived properties here runs their lazy getters. The count is read
        /// before the list, so with the subclass's getter it is still null unless the list was read
        /// earlier. Neither derived element is read back by UpdateFromXml.
        /// </summary>
        public override void WriteXml(System.Xml.XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteElement("Suchbegriff", Suchbegriff);
            writer.WriteElement("AnzahlZuLöschendeKommunikationen", AnzahlZuLöschendeKommunikationen);
            // The Select upcasts each communication so that WriteElement receives an Object array;
            // a null list stays null.
            writer.WriteElement("ZuLöschendeKommunikationen", ZuLöschendeKommunikationen?.Select<Kommunikation, Object>(x => x).ToArray());
            writer.WriteElement("LöschungBestätigt", LöschungBestätigt);
        }

        public override string EntityName => "Parameter für Kommunkationen aufräumen";
        /// <summary>
        /// Hides the inherited static factory so that callers get the concrete subclass type.
        /// </summary>
        public static new ParameterFürKommunkationenAufräumen NewObject() { return Object.NewObject<ParameterFürKommunkationenAufräumen>(); }
        /// <summary>
        /// Without an attribute name, every stored object is mapped. Otherwise the map holds
        /// objects whose column equals the target's Id, and a target that is not an Object yields a
        /// null Id. Objects without an Id are skipped. Each key is the object's text followed by
        /// its technical Id; ToDictionary throws if two objects produce the same key.
        /// </summary>
        public static IDictionary<string, Int32> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) => (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<ParameterFürKommunkationenAufräumen>() : ObjectsByValue<ParameterFürKommunkationenAufräumen>(inverseAttributeName, ((inverseAttributeTarget as Object)?.Id))).Where( x => x.Id.HasValue ).ToDictionary( x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault() );

        public static new IList<ParameterFürKommunkationenAufräumen> AllObjects(DatabaseSettings settings = null) { return Object.AllObjects<ParameterFürKommunkationenAufräumen>(settings); }
        public static new ParameterFürKommunkationenAufräumen ObjectById(int? id, DatabaseSettings settings = null) { return Object.ObjectById<ParameterFürKommunkationenAufräumen>(id, settings); }
        public static new ParameterFürKommunkationenAufräumen ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return Object.ObjectByLoid<ParameterFürKommunkationenAufräumen>(loid, settings); }
        public static new ParameterFürKommunkationenAufräumen OwnObject() { return Object.OwnObject<ParameterFürKommunkationenAufräumen>(); }

        public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, bool? value) { return Object.ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value); }
        public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, Guid? value) { return Object.ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value); }
        public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, DateTime? value) { return Object.ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value); }
        public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, int? value) { return Object.ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value); }
        public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, decimal? value) { return Object.ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value); }
        public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, string value) { return Object.ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value); }
        public static IList<ParameterFürKommunkationenAufräumen> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return Object.ObjectsUsingSql<ParameterFürKommunkationenAufräumen>(sql, settings); }

        /// <summary>
        /// A value that is not a string is passed to the like condition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) { return Object.BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), new LikeCondition(columnName, value as string)); }
        public static string BuildSelectStatement(string columnName, object value) { return Object.BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), new EqualCondition(new EqualColumn(columnName), value)); }
        public static string BuildSelectStatement(SqlCondition condition) { return Object.BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), condition, default(OrderByColumn)); }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) { return Object.BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), condition, orderByColumns, default(string)); }
        /// <summary>
        /// A single order-by column is wrapped in a one-element array, while null stays null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) { return Object.BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), condition, orderByColumns is null ? null : new[] { orderByColumns }, name); }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) { return Object.BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), condition, orderByColumns, default(string)); }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) { return Object.BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), condition, orderByColumns, tableNameInSql); }

        public static readonly string TableName = "ParameterFürKommunkationenAufräumen";
        /// <summary>
        /// Lists only the persisted columns; the count and the list are derived and have no column.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Suchbegriff", "LöschungBestätigt" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Suchbegriff", "LöschungBestätigt" };
        public static readonly string[] CompositionPropertyNames = new string[0];
        /// <summary>
        /// Empty: no attribute is marked as identifying.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";
	}
}
