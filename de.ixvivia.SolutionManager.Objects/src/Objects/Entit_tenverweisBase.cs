/*
 * Defines the abstract base for a persistent object kept in table "Entitätenverweis" with three
 * stored values: an id reference to a Lösungsverweis, the string Anzeige and an id reference to an
 * Entität. The constructor creates one value holder per attribute, and every other step walks
 * those same three holders in the same order: amendment checks, reinit, loading persisted values,
 * building the SQL update, XML import and export, deep copy, deep load and data-object conversion.
 * MöglicheEntitäten is a cached list that subclasses compute, and RefreshDynamicValues clears it.
 * Bulk assignments run inside StartQuietMode/StopQuietMode pairs closed in finally blocks. The
 * static members supply table metadata and typed query wrappers that pass Entitätenverweis to the
 * generic Abstract.Object helpers.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Humanizer;
using de.ixvivia.Charis.Conf;
using Abstract = de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// Concrete subclasses such as Entitätenverweis must supply GeerbteAttributeSicherstellen and
	/// GetMöglicheEntitäten; the static helpers below construct and query that concrete type, not
	/// the base.
	/// </summary>
	public abstract class EntitätenverweisBase : Abstract.Object
	{
        public override string DbTableName => "Entitätenverweis";

        protected EntitätenverweisBase()
        {
            // The attribute names given to each holder must match the column names used in
            // UpdateObjectFromPersistentValues, AddUpdateAssignments and ColumnNames, or values
            // will not map to their columns.
            v_Lösungsverweis = new ReferenceByIdValue<Objects.Lösungsverweis>(this, "Lösungsverweis", false);
            v_Anzeige = new StringValue(this, "Anzeige");
            v_Entität = new ReferenceByIdValue<Objects.Entität>(this, "Entität", false);
        }

        public Objects.Lösungsverweis Lösungsverweis
        {
            get { return v_Lösungsverweis._Value; }
            set {
                // The holder is only written when the new reference differs, so assigning the
                // current Lösungsverweis again leaves the holder untouched.
                if (!Equals(v_Lösungsverweis._Value, value))
                {
                    v_Lösungsverweis._Value = value;
                }
            }
        }
        public ReferenceByIdValue<Objects.Lösungsverweis> v_Lösungsverweis { get; }

        public string Anzeige
        {
            get { return v_Anzeige._Value; }
            // Unlike the two reference setters, this one writes the holder without comparing to
            // the current value first.
            set { v_Anzeige._Value = value; }
        }
        public StringValue v_Anzeige { get; }

        public Objects.Entität Entität
        {
            get { return v_Entität._Value; }
            set {
                // As with Lösungsverweis, assigning the same Entität again is skipped.
                if (!Equals(v_Entität._Value, value))
                {
                    v_Entität._Value = value;
                }
            }
        }
        public ReferenceByIdValue<Objects.Entität> v_Entität { get; }




        /// <summary>
        /// Cache for MöglicheEntitäten; null means not yet computed. It is protected so subclasses
        /// can clear it as RefreshDynamicValues does.
        /// </summary>
        protected IList<Entität> möglicheEntitäten;
        public IList<Entität> MöglicheEntitäten
        {
            get
            {
                // The first read calls GetMöglicheEntitäten and stores the result; if that call
                // returns null, every later read calls it again.
                return möglicheEntitäten ?? (möglicheEntitäten = GetMöglicheEntitäten());
            }
        }

        

        public abstract string GeerbteAttributeSicherstellen(IObjectAdministration admin);
        public abstract IList<Entität> GetMöglicheEntitäten();


        /// <summary>
        /// Any non-null Anzeige is returned, including an empty string; only a null Anzeige falls
        /// back to the base text.
        /// </summary>
        public override string ToString()
        {
            if (Anzeige != null)
            {
                return Anzeige.ToString();
            }
            else
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Only the exact name "MöglicheEntitäten" yields a new Entität; any other attribute name
        /// returns null.
        /// </summary>
        public override Abstract.Object AddObjectFor(string attributeName)
        {
            if (attributeName == "MöglicheEntitäten")
            {
                return NewObject<Entität>();
            }
            return null;
        }

        public int GetCompositionObjectsCount()
        {
            return 1;
        }


        /// <summary>
        /// Forwards the amendment to the referenced Lösungsverweis when one is set.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            Lösungsverweis?.OnAmended();
        }
        /// <summary>
        /// Returns true as soon as the base or any of the three value holders reports a change,
        /// checking them in declaration order.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
            {
                return true;
            }

            if (v_Lösungsverweis.IsAmended())
            {
                return true;
            }
            if (v_Anzeige.IsAmended())
            {
                return true;
            }
            if (v_Entität.IsAmended())
            {
                return true;
            }

			
            return false;
        }
        public override void ReinitValues()
        {
            base.ReinitValues();

            v_Lösungsverweis.Reinit();
            v_Anzeige.Reinit();
            v_Entität.Reinit();
            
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

        /// <summary>
        /// Clearing the cache makes the next MöglicheEntitäten read call GetMöglicheEntitäten
        /// again; the referenced Lösungsverweis is refreshed too.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();

            möglicheEntitäten = null;
            Lösungsverweis?.Refresh();
        }

        /// <summary>
        /// Only keys present in the dictionary are assigned, so a partial row leaves the other
        /// values as they were; AssignValueQuietly receives the same attribute name as the key.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string,object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            if (value.ContainsKey("Lösungsverweis"))
            {
                v_Lösungsverweis.AssignValueQuietly(value["Lösungsverweis"], "Lösungsverweis");
            }
            if (value.ContainsKey("Anzeige"))
            {
                v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
            }
            if (value.ContainsKey("Entität"))
            {
                v_Entität.AssignValueQuietly(value["Entität"], "Entität");
            }
        }
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            // Each name added here needs a matching parameter in AddUpdateCommandParameters, and
            // both lists are extended in the same order.
            AddUpdateAssignment(assignments, "Lösungsverweis");
            AddUpdateAssignment(assignments, "Anzeige");
            AddUpdateAssignment(assignments, "Entität");
        }
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            // The references are written as their Id values, not as objects, which matches the
            // id-reference holders.
            AddDbParameter(parameters, "Lösungsverweis", v_Lösungsverweis.Id);
            AddDbParameter(parameters, "Anzeige", Anzeige);
            AddDbParameter(parameters, "Entität", v_Entität.Id);
        }
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            // Quiet mode covers the whole loop, and the finally block ends it even when a Guid
            // parse throws partway through.
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var value = childNode.InnerText;
                    // References are resolved from a Loid attribute on the element; the inner text
                    // is used only for Anzeige, Loid and the Entität name fallback.
                    var loidAttribute = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            Loid = !String.IsNullOrEmpty(value) ? new Guid(value) : null;
                            // A Loid element updates the database at once, before the remaining
                            // elements are read.
                            UpdateObjectInDatabase();
                            break;
                        case "Lösungsverweis":
                            // An empty or missing Loid attribute clears the reference; a malformed
                            // one makes Guid.Parse throw.
                            Lösungsverweis = String.IsNullOrEmpty(loidAttribute) ? null : ObjectByValue<Objects.Lösungsverweis>("Loid", Guid.Parse(loidAttribute));
                            break;
                        case "Anzeige":
                            Anzeige = value;
                            break;
                        case "Entität":
                            // The lookup by Loid is tried first and, if it returns null, the
                            // Entität is looked up by Name using the element text; with no Loid
                            // attribute the reference is set to null without trying the name.
                            Entität = String.IsNullOrEmpty(loidAttribute) ? null : ObjectByValue<Objects.Entität>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Objects.Entität>("Name", value);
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
            base.WriteXml(writer);

            writer.WriteElement("Lösungsverweis", Lösungsverweis);
            writer.WriteElement("Anzeige", Anzeige);
            writer.WriteElement("Entität", Entität);
            // Writing MöglicheEntitäten triggers its computation if it is not cached;
            // UpdateFromXml has no case for this element, so it is ignored on import.
            writer.WriteElement("MöglicheEntitäten", MöglicheEntitäten?.Select(x => (Abstract.Object)x).ToArray());
        }

        /// <summary>
        /// The progress message is counted before any copying starts. Only Anzeige and Entität are
        /// assigned here, and the Entität reference is shared with the source rather than copied; a
        /// null source sets both to null through the null-conditional reads.
        /// </summary>
        public virtual void DeepCopyFrom(Entitätenverweis source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            
            base.DeepCopyFrom(source);

            StartQuietMode();
            try
            {
                Anzeige = source?.Anzeige;
                Entität = source?.Entität;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// The duration is logged in the finally block, so it is recorded even if loading throws.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;
            
            base.DeepLoad();

            StartQuietMode();
            try
            {
                // These values are never used; reading each property only forces it to be loaded
                // while quiet mode is on.
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = Lösungsverweis;
                _ = Anzeige;
                _ = Entität;
            }
            finally
            {
                StopQuietMode();
                MethodBase.GetCurrentMethod()?.LogDuration(start, ToString());
            }
        }

        /// <summary>
        /// Unlike ToDataObject, this omits MöglicheEntitäten, so no list is computed; references
        /// become the Loid of the target or null.
        /// </summary>
        public DataObjects.Entitätenverweis ToLightWeightDataObject()
        {
            return new DataObjects.Entitätenverweis()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
				Lösungsverweis = Lösungsverweis?.Loid, 
				Anzeige = Anzeige, 
				Entität = Entität?.Loid
            };
        }
        public DataObjects.Entitätenverweis ToDataObject()
        {
            var result = new DataObjects.Entitätenverweis()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            
            result.Lösungsverweis = Lösungsverweis?.Loid;
            result.Anzeige = Anzeige;
            result.Entität = Entität?.Loid;
            
            // Entities without a Loid are dropped, so the list can be shorter than
            // MöglicheEntitäten; a null list stays null.
            result.MöglicheEntitäten = MöglicheEntitäten?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();

            return result;
        }
        /// <summary>
        /// Id and SortKey are not taken from the data object, and references are resolved again by
        /// Loid; a null argument throws at the first read.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Entitätenverweis from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Lösungsverweis = ObjectByLoid<Objects.Lösungsverweis>(from.Lösungsverweis);
            Anzeige = from.Anzeige;
            Entität = ObjectByLoid<Objects.Entität>(from.Entität);
        }

        public override string EntityName => "Entitätenverweis";


		            public static readonly string TableName = "Entitätenverweis";
            /// <summary>
            /// ColumnNames and AllColumnNames hold the same eight names in the same order;
            /// GetColumnNamesAsString reads ColumnNames.
            /// </summary>
            public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Lösungsverweis", "Anzeige", "Entität" };
            public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Lösungsverweis", "Anzeige", "Entität" };
            public static readonly string[] CompositionPropertyNames = new string[] {  };
            public static readonly string IdentifyingAttributeName = "Anzeige";
            /// <summary>
            /// For prefix "x" each name becomes x.[Id], x.[Loid] and so on, joined by
            /// ToCommaSeparatedString.
            /// </summary>
            public static string GetColumnNamesAsString(string prefix)
            {
                return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
            }

            public static Entitätenverweis NewObject()
            {
                return NewObject<Entitätenverweis>();
            }
			/// <summary>
			/// With an attribute name, rows are filtered where that column equals the target's Id;
			/// the Id is an int?, so the int? overload of ObjectsByValue is chosen, and a target
			/// that is not an Abstract.Object gives a null Id. Without a name all objects are used.
			/// Objects without an Id are dropped, and ToDictionary throws if two objects produce
			/// the same text key.
			/// </summary>
			public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
            {
                var inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;
                return (!String.IsNullOrEmpty(inverseAttributeName) ? ObjectsByValue(inverseAttributeName, inverseAttributeTargetId) : AllObjects())
                    .Where(x => x.Id.HasValue)
                    .ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
            }
            public static IList<Entitätenverweis> AllObjects(Charis.Conf.DatabaseSettings settings = null)
            {
                return Abstract.Object.AllObjects<Entitätenverweis>(settings);
            }
            /// <summary>
            /// Returns at most ten rows ordered by UpdatedOn and then Id. additionalJoins and
            /// additionalConditions are pasted into the SQL text as they are, so each condition
            /// must start with its own connector such as and, because it follows 1=1.
            /// </summary>
            public static IList<Entitätenverweis> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
            {
                return ObjectsUsingSql<Entitätenverweis>(
            $@"select top 10
                {GetColumnNamesAsString("x")} 
            from 
                {TableName} x
                {additionalJoins}
            where
                1=1
                {additionalConditions}
                {Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
            order by
                x.UpdatedOn asc,
                x.Id asc");
            }
            public static Entitätenverweis ObjectById(int? id, DatabaseSettings settings = null)
            {
                return ObjectById<Entitätenverweis>(id, settings);
            }
            public static Entitätenverweis ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
            {
                return ObjectByLoid<Entitätenverweis>(loid, settings);
            }
            public static Entitätenverweis OwnObject()
            {
                return OwnObject<Entitätenverweis>();
            }
			public static IList<Entitätenverweis> ObjectsByValue(string columnName, bool? value)
            {
                return ObjectsByValue<Entitätenverweis>(columnName, value);
            }
            public static IList<Entitätenverweis> ObjectsByValue(string columnName, Guid? value)
            {
                return ObjectsByValue<Entitätenverweis>(columnName, value);
            }
            public static IList<Entitätenverweis> ObjectsByValue(string columnName, DateTime? value)
            {
                return ObjectsByValue<Entitätenverweis>(columnName, value);
            }
            public static IList<Entitätenverweis> ObjectsByValue(string columnName, int? value)
            {
                return ObjectsByValue<Entitätenverweis>(columnName, value);
            }
            public static IList<Entitätenverweis> ObjectsByValue(string columnName, decimal? value)
            {
                return ObjectsByValue<Entitätenverweis>(columnName, value);
            }
            public static IList<Entitätenverweis> ObjectsByValue(string columnName, string value)
            {
                return ObjectsByValue<Entitätenverweis>(columnName, value);
            }
            public static IList<Entitätenverweis> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
            {
                return ObjectsUsingSql<Entitätenverweis>(sql, settings);
            }
			/// <summary>
			/// The value is cast with as string, so a non-string value reaches LikeCondition as
			/// null.
			/// </summary>
			public static string BuildSelectStatementUsingLike(string columnName, object value)
            {
                return Abstract.Object.BuildSelectStatement(typeof(Entitätenverweis), new LikeCondition(columnName, value as string), false);
            }
            public static string BuildSelectStatement(string columnName, object value)
            {
                return Abstract.Object.BuildSelectStatement(typeof(Entitätenverweis), new EqualCondition(new EqualColumn(columnName), value), false);
            }
            public static string BuildSelectStatement(SqlCondition condition)
            {
                return Abstract.Object.BuildSelectStatement(typeof(Entitätenverweis), condition, (OrderByColumn)null, false);
            }
            public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
            {
                return Abstract.Object.BuildSelectStatement(typeof(Entitätenverweis), condition, orderByColumns, null, false);
            }
            public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
            {
                // A single order column is wrapped in a one-element array, while null is passed on
                // unchanged.
                return Abstract.Object.BuildSelectStatement(typeof(Entitätenverweis), condition, orderByColumns != null ? new[] { orderByColumns } : null, name, false);
            }
            public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
            {
                return Abstract.Object.BuildSelectStatement(typeof(Entitätenverweis), condition, orderByColumns, null, false);
            }
            public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
            {
                return Abstract.Object.BuildSelectStatement(typeof(Entitätenverweis), condition, orderByColumns, tableNameInSql, false);
            }

    }

}
