/*
 * Base class for a persisted database record that lives in the "Datenbank" table. The record
 * refers to an Organisation and a Lösung, holds a Verwendungszweck string, and owns one
 * Datenbankzugangsdaten composition, which is linked back through that composition's "Datenbank"
 * column. The constructor creates the value wrappers, and each persistence hook reads or writes
 * them under the same property names that ColumnNames lists. The list of allowed organisations and
 * the list of possible purposes come from abstract getters and are cached until
 * RefreshDynamicValues clears them. The class can copy, load, save, delete and convert the record
 * to and from XML and a DataObjects.Datenbank; its static members pass the query helpers of the
 * base class through with Datenbank as the type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

using de.ixvivia.DatabaseManager.Objects.DataObjects;
using de.ixvivia.DatabaseManager.Objects.Objects;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public abstract class DatenbankBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Cache for the allowed organisations. Null means not loaded yet. The property below fills
        /// it, and RefreshDynamicValues sets it back to null.
        /// </summary>
        protected IList<Organisation> erlaubteOrgniasationen;
        /// <summary>
        /// The ??= operator calls the getter only while the cache is null, so a getter that returns
        /// null is called again on the next read.
        /// </summary>
        public IList<Organisation> ErlaubteOrgniasationen { get { return erlaubteOrgniasationen ??= GetErlaubteOrgniasationen(); } }
        /// <summary>
        /// Supplied by the subclass. UpdateFromXml uses this list to resolve Organisation, and
        /// WriteXml and ToDataObject export it.
        /// </summary>
        public abstract IList<Organisation> GetErlaubteOrgniasationen();
        #region Organisation

        public Organisation Organisation
        {
            get { return v_Organisation._Value; }
            // Skips the assignment when the new value equals the current one by object.Equals, so
            // the wrapper's setter runs only on a real change.
            set { if (!object.Equals(v_Organisation._Value, value)) v_Organisation._Value = value; }
        }

        /// <summary>
        /// Holds the Organisation reference. AddUpdateCommandParameters writes its Id, not the
        /// Loid, to the Organisation column.
        /// </summary>
        public ReferenceByIdValue<Organisation> v_Organisation { get; }

        #endregion Organisation
        #region Lösung

        public Lösung Lösung
        {
            get { return v_Lösung._Value; }
            // Uses the same equality guard as Organisation.
            set { if (!object.Equals(v_Lösung._Value, value)) v_Lösung._Value = value; }
        }

        public ReferenceByIdValue<Lösung> v_Lösung { get; }

        #endregion Lösung
        /// <summary>
        /// Cache for the possible purposes, cleared by RefreshDynamicValues in the same way as
        /// erlaubteOrgniasationen.
        /// </summary>
        protected IList<string> möglicheVerwendungszwecke;
        public IList<string> MöglicheVerwendungszwecke
        {
            get
            {
                // A null result from the getter is not cached, so the getter is called again on
                // the next read.
                if (möglicheVerwendungszwecke != null)
                    return möglicheVerwendungszwecke;
                möglicheVerwendungszwecke = GetMöglicheVerwendungszwecke();
                return möglicheVerwendungszwecke;
            }
        }
        public abstract IList<string> GetMöglicheVerwendungszwecke();
        #region Verwendungszweck

        public string Verwendungszweck
        {
            get { return v_Verwendungszweck._Value; }
            // Unlike the Organisation and Lösung setters, there is no equality guard here, so
            // every assignment reaches the wrapper.
            set { v_Verwendungszweck._Value = value; }
        }

        public StringValue v_Verwendungszweck { get; }

        #endregion Verwendungszweck
        #region Zugangsdaten

        /// <summary>
        /// Stays null until v_Zugangsdaten is first read. IsAmended reads it through ?. so that
        /// checking for changes never creates the composition.
        /// </summary>
        protected ReferenceByIdValue<Datenbankzugangsdaten> zugangsdaten;

        /// <summary>
        /// No setter. Every read goes through v_Zugangsdaten and can therefore load or create the
        /// composition.
        /// </summary>
        public Datenbankzugangsdaten Zugangsdaten
        {
            get { return v_Zugangsdaten._Value; }
        }

        public ReferenceByIdValue<Datenbankzugangsdaten> v_Zugangsdaten
        {
            get
            {
                if (zugangsdaten == null)
                    zugangsdaten = new ReferenceByIdValue<Datenbankzugangsdaten>(this, "Zugangsdaten");

                // When the wrapper is empty, it first looks for a credentials row whose Datenbank
                // column equals this Id, and only then creates a new composition keyed by
                // "Datenbank". The result is assigned through AssignValueQuietly rather than
                // through _Value.
                if (zugangsdaten._Value == null)
                {
                    var composition = ObjectByValueDeleteOthers<Datenbankzugangsdaten>("Datenbank", Id) ?? NewComposition<Datenbankzugangsdaten>("Datenbank");
                    zugangsdaten.AssignValueQuietly(composition);
                }

                // Runs on every access, so callers always get a composition that AssureUptoDate
                // has refreshed.
                zugangsdaten._Value?.AssureUptoDate();
                return zugangsdaten;
            }
        }

        #endregion Zugangsdaten

        #region Composition handling

        /// <summary>
        /// Creates a new element for a collection attribute given by name. Only
        /// ErlaubteOrgniasationen produces an object, a new Organisation; any other name returns
        /// null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case nameof(Datenbank.ErlaubteOrgniasationen): return NewObject<Organisation>();
                default: return null;
            }
        }

        public int GetCompositionObjectsCount()
        {
            int result = 0;
            // Counts the composition itself as 1 plus whatever it reports as nested. For example,
            // 0 nested objects gives 1. Reading Zugangsdaten can create the composition first.
            result += 1 + Zugangsdaten.GetCompositionObjectsCount();
            return result;
        }

        /// <summary>
        /// Every read of source uses ?., so a null source sets Organisation, Lösung and
        /// Verwendungszweck to null and passes null on to CopyZugangsdatenFrom.
        /// </summary>
        public virtual void DeepCopyFrom(Datenbank source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage("" + source);
            base.DeepCopyFrom(source);

            // The assignments run in quiet mode. The finally block ends quiet mode even when a
            // copy step throws.
            StartQuietMode();
            try
            {
                Organisation = source?.Organisation;
                Lösung = source?.Lösung;
                Verwendungszweck = source?.Verwendungszweck;

                CopyZugangsdatenFrom(source?.Zugangsdaten, progressObserver);
            }
            finally
            {
                StopQuietMode();
            }
        }

		#region Zugangsdaten_Copy

		/// <summary>
		/// Copies into this record's own composition, which the Zugangsdaten getter creates if
		/// needed. After the copy it sets the back-reference to this record (null if this is not a
		/// Datenbank) and saves the composition straight away.
		/// </summary>
		public void CopyZugangsdatenFrom(Datenbankzugangsdaten sourceComp, ProgressObserver progressObserver = null)
		{
			Zugangsdaten.DeepCopyFrom(sourceComp, progressObserver);

            Zugangsdaten.Datenbank = this as Datenbank;
            Zugangsdaten.WriteToDatabase();
        }

		#endregion Zugangsdaten_Copy

        #endregion Composition handling

        /// <summary>
        /// Forces every property to load by reading it and discarding the result, then deep-loads
        /// the composition. The finally block logs the time taken since start, even on failure.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = Organisation;
                _ = Lösung;
                _ = Verwendungszweck;
                // Goes through the Zugangsdaten getter, so a record without credentials gets a new
                // composition here.
                Zugangsdaten.DeepLoad();
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), start, "" + this);
            }
        }

        #region Values

        /// <summary>
        /// Each wrapper is bound to this object and to its property name. The same name appears in
        /// ColumnNames and serves as the dictionary key in UpdateObjectFromPersistentValues.
        /// Zugangsdaten is not created here; it is created lazily in v_Zugangsdaten.
        /// </summary>
        protected DatenbankBase()
        {
            v_Organisation = new ReferenceByIdValue<Organisation>(this, nameof(Organisation));
            v_Lösung = new ReferenceByIdValue<Lösung>(this, nameof(Lösung));
            v_Verwendungszweck = new StringValue(this, nameof(Verwendungszweck));
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Returns true at the first change it finds. It checks the base first, then the three
        /// values, then the composition, and the composition only if it is already loaded.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended() == true)
                return true;
            if (v_Organisation.IsAmended() == true)
                return true;
            if (v_Lösung.IsAmended() == true)
                return true;
            if (v_Verwendungszweck.IsAmended() == true)
                return true;
            if (zugangsdaten?._Value?.IsAmended() == true)
                return true;

            return false;
        }

        /// <summary>
        /// Resets only the three value wrappers. The composition and the two list caches are left
        /// as they are.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Organisation.Reinit();
            v_Lösung.Reinit();
            v_Verwendungszweck.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
            // Saves the owned credentials together with this record.
            Zugangsdaten?.WriteToDatabase(false);
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            // Deletes the owned credentials together with this record.
            Zugangsdaten?.DeleteInDatabase();
        }

        #endregion Values

        #region Methods

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing both caches makes the next read of each property call its abstract getter
            // again.
            erlaubteOrgniasationen = null;

            möglicheVerwendungszwecke = null;

        }

        #region Value Update

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // Only keys that are present get applied. For example, a dictionary holding only
            // "Verwendungszweck" leaves Organisation and Lösung unchanged.
            if (value.ContainsKey(nameof(Organisation)))
                v_Organisation.AssignValueQuietly(value[nameof(Organisation)], nameof(Organisation));

            if (value.ContainsKey(nameof(Lösung)))
                v_Lösung.AssignValueQuietly(value[nameof(Lösung)], nameof(Lösung));

            if (value.ContainsKey(nameof(Verwendungszweck)))
                v_Verwendungszweck.AssignValueQuietly(value[nameof(Verwendungszweck)], nameof(Verwendungszweck));

        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            // These names must stay matched with the parameters added in
            // AddUpdateCommandParameters, one per column.
            AddUpdateAssignment(assignments, nameof(Organisation));
            AddUpdateAssignment(assignments, nameof(Lösung));
            AddUpdateAssignment(assignments, nameof(Verwendungszweck));
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            // References are stored as the Id of the referenced row, and Verwendungszweck as plain
            // text.
            AddDbParameter(parameters, nameof(Organisation), v_Organisation.Id);
            AddDbParameter(parameters, nameof(Lösung), v_Lösung.Id);
            AddDbParameter(parameters, nameof(Verwendungszweck), Verwendungszweck);

        }

        #endregion Value Update

        #region XML serializing

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Child elements with names not handled below are ignored. This includes the list
                // elements that WriteXml emits.
                foreach (XmlNode child in node.ChildNodes)
                {
                    string innerText = child.InnerText;
                    var loidAttribute = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                        case "Loid":
                            // Empty text clears Loid. Text that is not a valid Guid makes the Guid
                            // constructor throw.
                            Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                            break;
                        case nameof(Organisation):
                            // Tries a match by the Loid attribute among the allowed organisations,
                            // then falls back to Anzeige equal to the element text; the result is
                            // null if neither matches. A malformed Loid attribute makes Guid.Parse
                            // throw.
                            Organisation = (!string.IsNullOrEmpty(loidAttribute) ? ErlaubteOrgniasationen?.FirstOrDefault(x => object.Equals(Guid.Parse(loidAttribute), x.Loid)) : null) ?? ErlaubteOrgniasationen?.FirstOrDefault(x => object.Equals(x.Anzeige, innerText));
                            break;
                        case nameof(Lösung):
                            // Unlike Organisation, this searches all Lösung objects: first by the
                            // Loid column, then by VollständigerName equal to the element text.
                            Lösung = (!string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Lösung>("Loid", Guid.Parse(loidAttribute)) : null) ?? ObjectByValue<Lösung>("VollständigerName", innerText);
                            break;
                        case nameof(Verwendungszweck):
                            Verwendungszweck = innerText;
                            break;
                        case "Zugangsdaten":
                            foreach (XmlNode compositionChild in child.ChildNodes)
                            {
                                // The lookup runs again for each child element, and each child
                                // then updates and saves whichever composition is found or created
                                // at that moment.
                                var composition = ObjectByValue<Datenbankzugangsdaten>("Datenbank", Id) ?? NewComposition<Datenbankzugangsdaten>("Datenbank");
                                composition.UpdateFromXml(compositionChild);
                                composition.Datenbank = this as Datenbank;
                                composition.UpdateObjectInDatabase();
                            }
                            break;
                    }
                }
                // The record itself is saved once, after all children have been applied, while
                // still in quiet mode.
                UpdateObjectInDatabase();
            }
            finally { StopQuietMode();}
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // The allowed organisations and the possible purposes are written for reading only;
            // UpdateFromXml has no case for them.
            writer.WriteElement(nameof(ErlaubteOrgniasationen), ErlaubteOrgniasationen?.Select(x => x as Object).ToArray());
            writer.WriteElement(nameof(Organisation), Organisation);
            writer.WriteElement(nameof(Lösung), Lösung);
			// Null entries are dropped and the rest joined by ToCommaSeparatedString.
			writer.WriteElement(nameof(MöglicheVerwendungszwecke), MöglicheVerwendungszwecke?.Where(x => x != null).Select(x => x.ToString()).ToCommaSeparatedString());
			writer.WriteElement(nameof(Verwendungszweck), Verwendungszweck);
            // Written as a nested element, which matches the "Zugangsdaten" case in UpdateFromXml.
            writer.IncludeElement(nameof(Zugangsdaten), Zugangsdaten);
        }

        #endregion XML serializing of Datenbank

        #region Value conversions

        public DataObjects.Datenbank ToDataObject()
        {
            var result = new DataObjects.Datenbank()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            }
;
            // References are exported by Loid. Organisations without a Loid are left out of the
            // list.
            result.ErlaubteOrgniasationen = ErlaubteOrgniasationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            result.Organisation = Organisation?.Loid;
            result.Lösung = Lösung?.Loid;
            result.MöglicheVerwendungszwecke = MöglicheVerwendungszwecke?.Where(x => x != null).Select(x => x).ToList();
            result.Verwendungszweck = Verwendungszweck;
            // Reading Zugangsdaten can create the composition before its Loid is taken.
            result.Zugangsdaten = Zugangsdaten?.Loid;

            return result;
        }

        /// <summary>
        /// Id and SortKey are not taken over. Organisation and Lösung are resolved by Loid, and the
        /// lists and Zugangsdaten in the data object are ignored. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Datenbank from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Organisation = ObjectByLoid<Organisation>(from.Organisation);
            Lösung = ObjectByLoid<Lösung>(from.Lösung);
            Verwendungszweck = from.Verwendungszweck;

        }

        #endregion Value conversions

        #endregion Methods

        #region Generated object infrastructure

        public override string EntityName { get { return "Datenbank"; } }
        public static readonly string TableName = "Datenbank";
        /// <summary>
        /// Each entry must match a wrapper name. Zugangsdaten is not a column; it appears only in
        /// CompositionPropertyNames.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Lösung", "Verwendungszweck" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Lösung", "Verwendungszweck" };
		public override string DbTableName { get { return "Datenbank"; } }
		public static readonly string[] CompositionPropertyNames = new string[] { "Zugangsdaten" };

        /// <summary>
        /// With prefix "x" it produces entries such as x.[Id] and x.[Loid], joined by
        /// ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            var columnNames = ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();

            return columnNames;
        }

        public static Datenbank NewObject()
        {
            return NewObject<Datenbank>();
        }
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? inverseAttributeId = (inverseAttributeTarget as Object)?.Id;
            // Without an attribute name, all records are used; otherwise only records whose
            // attribute equals the Id of the target, which is null when the target is not an
            // Object. Records without an Id are skipped, and keys combine the display text with
            // the technical Id. ToDictionary throws if two keys are the same.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<Datenbank>(inverseAttributeName, inverseAttributeId)).Where(x => x.Id.HasValue).ToDictionary(x => "" + x + " " + x.v_Id.ToTechnicalString(), x => x.Id ?? 0);
        }

		public static readonly string IdentifyingAttributeName = "";

		public static IList<Datenbank> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<Datenbank>(settings);
		}
        public static IList<Datenbank> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows ordered by UpdatedOn and then Id, after the point given by
            // knownUpTo and knownUpToId. additionalConditions follows 1=1, so it must start with a
            // connective such as and.
            return ObjectsUsingSql<Datenbank>($@"select top 10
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
        public static Datenbank ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Datenbank>(id, settings);
        }

        public static Datenbank ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Datenbank>(loid, settings);
        }

        public static Datenbank OwnObject()
        {
            return OwnObject<Datenbank>();
        }

        public static IList<Datenbank> ObjectsByValue(string columnName, bool? value)
        {
			return ObjectsByValue<Datenbank>(columnName, value);
        }

        public static IList<Datenbank> ObjectsByValue(string columnName, Guid? value)
        {
			return ObjectsByValue<Datenbank>(columnName, value);
        }

        public static IList<Datenbank> ObjectsByValue(string columnName, DateTime? value)
        {
			return ObjectsByValue<Datenbank>(columnName, value);
        }

        public static IList<Datenbank> ObjectsByValue(string columnName, int? value)
        {
			return ObjectsByValue<Datenbank>(columnName, value);
        }

        public static IList<Datenbank> ObjectsByValue(string columnName, decimal? value)
        {
			return ObjectsByValue<Datenbank>(columnName, value);
        }

        public static IList<Datenbank> ObjectsByValue(string columnName, string value)
        {
			return ObjectsByValue<Datenbank>(columnName, value);
        }

        public static IList<Datenbank> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Datenbank>(sql, settings);
        }

        #region Query Statements

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null through the as cast.
            return BuildSelectStatement(typeof(Datenbank), new LikeCondition(columnName, value as string), distinct: false);
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Datenbank), new EqualCondition(new EqualColumn(columnName), value), distinct: false);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Datenbank), condition, (OrderByColumn)null, distinct: false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Datenbank), condition, orderByColumns, null, distinct: false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in an array, and null stays null.
            return BuildSelectStatement(typeof(Datenbank), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, distinct: false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Datenbank), condition, orderByColumns, null, distinct: false);
        }


        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Datenbank), condition, orderByColumns, tableNameInSql, distinct: false);
        }

        #endregion Query Statements

        #endregion Generated object infrastructure
    }
}
