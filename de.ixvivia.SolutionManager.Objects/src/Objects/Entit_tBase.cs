/*
 * Maps rows of the Entität table to objects that hold a Lösung reference and two string fields,
 * each kept in a value wrapper the constructor creates. The inherited persistence hooks are
 * extended field by field: database rows arrive through UpdateObjectFromPersistentValues, and
 * AddUpdateAssignments and AddUpdateCommandParameters add the same three columns to updates. XML
 * import, deep copy and deep load assign or read fields between StartQuietMode and StopQuietMode.
 * The static members hide the base class ones with `new` and forward to the generic Object helpers
 * with Entität as the type argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data.Common;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using de.ixvivia.SolutionManager.Objects.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.SolutionManager.Objects.Objects
{

    public abstract class EntitätBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        public static new readonly string TableName = "Entität";

        /// <summary>
        /// GetColumnNamesAsString builds select lists from this array: the five base columns Id
        /// through SortKey, then this type's own three.
        /// </summary>
        public static new readonly string[] ColumnNames =
        {
            "Id",
            "Loid", 
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Lösung",
            "Name",
            "TechnischerName"
        };

        public static new readonly string[] AllColumnNames =
        {
            "Id",
            "Loid", 
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Lösung",
            "Name",
            "TechnischerName"
        };

        /// <summary>
        /// Empty, so this type declares no composed child objects and the composition hooks below
        /// add nothing to the base.
        /// </summary>
        public static new readonly string[] CompositionPropertyNames = {  };

        public static new readonly string IdentifyingAttributeName = "Name";

        public override string DbTableName => "Entität";

        /// <summary>
        /// Falls back to the base text only when Name is null; an empty Name yields an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            if(Name != null)
            {
                return Name.ToString();
            }
            else
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Returns a fixed 1, whatever the object's state.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            return 1;
        }

        /// <summary>
        /// The observer is told about the source before copying. Only Name and TechnischerName are
        /// assigned here, and a null source sets both to null through the null-conditional access.
        /// </summary>
        public virtual void DeepCopyFrom(
            Entität source,
            ProgressObserver? progressObserver = null
            )
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            this.StartQuietMode();
            // The finally block ends quiet mode even if an assignment throws.
            try
            {
                Name = source?.Name;
                TechnischerName = source?.TechnischerName;
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        /// <summary>
        /// Reads every property once and throws the result away, so whatever the getters do happens
        /// inside quiet mode. The duration is logged in the finally block, so failed loads are
        /// timed too.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;
            base.DeepLoad();
            this.StartQuietMode();
            try
            {
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = Lösung;
                _ = Name;
                _ = TechnischerName;
            }
            finally
            {
                this.StopQuietMode();
                var method = System.Reflection.MethodBase.GetCurrentMethod();
                if (method != null)
                {
                    Log.LogDuration(
                        method,
                        start,
                        ToString());
                }
            }
        }

        /// <summary>
        /// The wrappers get this object and the property name; every getter and setter dereferences
        /// them, so they must exist before any property is touched.
        /// </summary>
        protected EntitätBase() : base()
        {
            v_Lösung = new ReferenceByIdValue<Lösung>(this, nameof(Lösung));
            v_Name = new StringValue(this, nameof(Name));
            v_TechnischerName = new StringValue(this, nameof(TechnischerName));
        }

        public Lösung? Lösung
        {
            get => v_Lösung._Value;

            set
            {
                // Assigns only when the new reference differs by Equals, unlike the Name and
                // TechnischerName setters, which assign every time.
                if(!Equals(v_Lösung._Value, value))
                {
                    v_Lösung._Value = value;
                }
            }
        }

        /// <summary>
        /// Keeps the reference by id; AddUpdateCommandParameters writes v_Lösung.Id rather than the
        /// object.
        /// </summary>
        public ReferenceByIdValue<Lösung> v_Lösung { get; }

        public string? Name
        {
            get => v_Name._Value;

            set => v_Name._Value = value;
        }

        public StringValue v_Name { get; }

        public string? TechnischerName
        {
            get => v_TechnischerName._Value;

            set => v_TechnischerName._Value = value;
        }

        public StringValue v_TechnischerName { get; }


        /// <summary>
        /// Passes the amendment on to the referenced Lösung, if there is one.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            Lösung?.OnAmended();
        }

        /// <summary>
        /// Checks the base first, then each wrapper, and stops at the first one that reports a
        /// change.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Lösung.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_TechnischerName.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Lösung.Reinit();
            v_Name.Reinit();
            v_TechnischerName.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }


        /// <summary>
        /// With no compositions, this override and DeleteCompositions only call the base.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <summary>
        /// Refreshes the referenced Lösung as well, if there is one.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            Lösung?.Refresh();
        }

        /// <summary>
        /// Only keys present in the row are assigned; a missing key leaves the current value in
        /// place.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            if(value.ContainsKey("Lösung"))
            {
                v_Lösung.AssignValueQuietly(value["Lösung"], "Lösung");
            }

            if(value.ContainsKey("Name"))
            {
                v_Name.AssignValueQuietly(value["Name"], "Name");
            }

            if(value.ContainsKey("TechnischerName"))
            {
                v_TechnischerName.AssignValueQuietly(value["TechnischerName"], "TechnischerName");
            }
        }

        /// <summary>
        /// Adds the same three column names that AddUpdateCommandParameters supplies values for.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Lösung");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "TechnischerName");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The Lösung column receives the referenced row's id, not the object.
            AddDbParameter(parameters, "Lösung", v_Lösung.Id);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "TechnischerName", TechnischerName);
        }





        /// <summary>
        /// Child nodes are matched by element name; unknown names fall through to default and are
        /// ignored.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (System.Xml.XmlNode propertyNode in node.ChildNodes)
                {
                    var innerText = propertyNode.InnerText;
                    var loid = propertyNode.Attributes?["Loid"]?.Value;
                    switch (propertyNode.Name)
                    {
                        // The inner text must be a valid Guid, or the constructor throws.
                        // UpdateObjectInDatabase runs even when the text is empty, because only
                        // the assignment depends on the check.
                        case "Loid": if (!String.IsNullOrEmpty(innerText)) Loid = new Guid(innerText); UpdateObjectInDatabase(); break;
                        // With a non-empty Loid attribute, looks Lösung up by that Guid and falls
                        // back to matching VollständigerName against the inner text. Without the
                        // attribute, Lösung becomes null even if inner text is present. A
                        // malformed attribute makes Guid.Parse throw.
                        case "Lösung": Lösung = !String.IsNullOrEmpty(loid) ? Object.ObjectByValue<Lösung>("Loid", Guid.Parse(loid)) ?? Object.ObjectByValue<Lösung>("VollständigerName", innerText) : null; break;
                        case "Name": Name = innerText; break;
                        case "TechnischerName": TechnischerName = innerText; break;
                        default: break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }


        /// <summary>
        /// Writes the three fields after the base content, in the same order as the columns.
        /// </summary>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteElement("Lösung", this.Lösung);
            writer.WriteElement("Name", Name);
            writer.WriteElement("TechnischerName", TechnischerName);
        }

        /// <summary>
        /// Lösung is reduced to its Loid; a missing reference stays null.
        /// </summary>
        public de.ixvivia.SolutionManager.Objects.DataObjects.Entität ToLightWeightDataObject()
        {
            return new de.ixvivia.SolutionManager.Objects.DataObjects.Entität()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Lösung = Lösung?.Loid,
                Name = Name,
                TechnischerName = TechnischerName
            };
        }

        public de.ixvivia.SolutionManager.Objects.DataObjects.Entität ToDataObject()
        {
            return new de.ixvivia.SolutionManager.Objects.DataObjects.Entität()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Lösung = Lösung?.Loid,
                Name = Name,
                TechnischerName = TechnischerName
            };
        }

        /// <summary>
        /// Id and SortKey are not taken from the data object, and unlike the XML import this runs
        /// outside quiet mode. Lösung is resolved by looking up the given Loid.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.SolutionManager.Objects.DataObjects.Entität from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Lösung = Object.ObjectByLoid<Lösung>(from.Lösung);
            Name = from.Name;
            TechnischerName = from.TechnischerName;
        }


        public override string EntityName => "Entität";

        /// <summary>
        /// With prefix "x" this produces x.[Id], x.[Loid] and so on for each column, joined by
        /// ToCommaSeparatedString.
        /// </summary>
        public static new string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static new Entität NewObject()
        {
            return Object.NewObject<Entität>();
        }

        /// <summary>
        /// Without an inverse attribute name every object is taken; otherwise only objects whose
        /// column equals the target's Id, which is null if the target is not an Object. Objects
        /// without an Id are skipped. A Name "Kunde" with Id 5 becomes key "Kunde " plus the
        /// technical id text, mapped to 5. ToDictionary throws if two objects produce the same key.
        /// </summary>
        public static new IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
        {
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, (inverseAttributeTarget as Object)?.Id))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.Value);
        }



        public static new IList<Entität> AllObjects(de.ixvivia.Charis.Conf.DatabaseSettings? settings = null)
        {
            return Object.AllObjects<Entität>(settings);
        }

        /// <summary>
        /// Returns at most 10 rows. Joins and conditions are inserted as raw text, and conditions
        /// follow "1=1", so they must start with a connective such as "and". Rows are sorted by
        /// UpdatedOn and then Id, the same pair passed in as knownUpTo and knownUpToId.
        /// </summary>
        public static new IList<Entität> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            return ObjectsUsingSql<Entität>($@"select top 10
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

        public static new Entität? ObjectById(int? id, de.ixvivia.Charis.Conf.DatabaseSettings? settings = null)
        {
            return Object.ObjectById<Entität>(id, settings);
        }

        public static new Entität? ObjectByLoid(Guid? loid, de.ixvivia.Charis.Conf.DatabaseSettings? settings = null)
        {
            return Object.ObjectByLoid<Entität>(loid, settings);
        }

        public static new Entität OwnObject()
        {
            return Object.OwnObject<Entität>();
        }

        public static new IList<Entität> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<Entität>(columnName, value);
        }

        public static new IList<Entität> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<Entität>(columnName, value);
        }

        public static new IList<Entität> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<Entität>(columnName, value);
        }

        public static new IList<Entität> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<Entität>(columnName, value);
        }

        public static new IList<Entität> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<Entität>(columnName, value);
        }

        public static new IList<Entität> ObjectsByValue(string columnName, string? value)
        {
            return Object.ObjectsByValue<Entität>(columnName, value);
        }

        public static new IList<Entität> ObjectsUsingSql(string sql, de.ixvivia.Charis.Conf.DatabaseSettings? settings = null)
        {
            return Object.ObjectsUsingSql<Entität>(sql, settings);
        }

        /// <summary>
        /// Non-string values become null through the as cast before the like condition is built.
        /// </summary>
        public static new string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(Entität), new LikeCondition(columnName, value as string));
        }

        public static new string BuildSelectStatement(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(Entität), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// The cast to OrderByColumn? picks the base overload that takes a single order column.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition)
        {
            return Object.BuildSelectStatement(typeof(Entität), condition, (OrderByColumn?)null);
        }

        public static new string BuildSelectStatement(
            SqlCondition condition,
            OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(
                typeof(Entität),
                condition,
                orderByColumns,
                null);
        }

        /// <summary>
        /// A single order column is wrapped in a one-element array; null passes through as no
        /// ordering.
        /// </summary>
        public static new string BuildSelectStatement(
            SqlCondition condition,
            OrderByColumn orderByColumns,
            string name)
        {
            return Object.BuildSelectStatement(
                typeof(Entität),
                condition,
                orderByColumns == null ? null : new OrderByColumn[] { orderByColumns },
                name);
        }

        public static new string BuildSelectStatement(
            SqlCondition condition,
            IList<OrderByColumn>? orderByColumns)
        {
            return Object.BuildSelectStatement(
                typeof(Entität),
                condition,
                orderByColumns,
                null);
        }

        public static new string BuildSelectStatement(
            SqlCondition condition,
            IList<OrderByColumn>? orderByColumns,
            string tableNameInSql)
        {
            return Object.BuildSelectStatement(
                typeof(Entität),
                condition,
                orderByColumns,
                tableNameInSql);
        }
    }
}
