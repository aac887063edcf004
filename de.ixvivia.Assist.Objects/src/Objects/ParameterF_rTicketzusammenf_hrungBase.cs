/*
 * Maps the ParameterFürTicketzusammenführung table to an abstract base object that holds two
 * ticket references, TicketA and TicketB, and a cached list of allowed tickets that a subclass
 * supplies through GetErlaubteTickets. Each reference is kept in a ReferenceByIdValue holder
 * created in the constructor, and the property setters, amendment checks and reinit all go through
 * those holders. Copying, loading and XML import wrap their assignments in StartQuietMode and
 * StopQuietMode, with the stop in a finally block. Data moves in and out through XML and through
 * REST data objects that carry Loids instead of objects. Static factories and SQL builders pass
 * the concrete subclass type to the generic base helpers.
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
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Log = de.ixvivia.Charis.Conf.Tracing.Log;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
    public abstract class ParameterFürTicketzusammenführungBase : Object
    {
        public static readonly string TableName = "ParameterFürTicketzusammenführung";

        /// <summary>
        /// Hides the base column list with this table's five columns; GetColumnNamesAsString builds
        /// the select list of AllObjects from it.
        /// </summary>
        new public static readonly string[] ColumnNames = new[]
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
        };

        new public static readonly string[] AllColumnNames = new[]
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
        };

        new public static readonly string[] CompositionPropertyNames = new string[] {
        };

        new public static readonly string IdentifyingAttributeName = "";
        #region protected "lists"

        /// <summary>
        /// Backing cache for ErlaubteTickets; null means not yet fetched, and RefreshDynamicValues
        /// sets it back to null.
        /// </summary>
        protected IList<Ticket> erlaubteTickets;
        #endregion
        #region public "lists" accessor

        public abstract IList<Ticket> GetErlaubteTickets();

        /// <summary>
        /// Calls GetErlaubteTickets only while the cache is null and then keeps its result; if the
        /// subclass returns null, every later access calls it again.
        /// </summary>
        public IList<Ticket> ErlaubteTickets => erlaubteTickets ??= GetErlaubteTickets();
        #endregion

        public override string DbTableName => TableName;

        /// <summary>
        /// The holders must exist before any property access, because TicketA and TicketB read and
        /// write through them with no null check.
        /// </summary>
        protected ParameterFürTicketzusammenführungBase()
        {
            v_TicketA = new ReferenceByIdValue<Ticket>(this, "TicketA", false);
            v_TicketB = new ReferenceByIdValue<Ticket>(this, "TicketB", false);
        }

        /// <summary>
        /// Only "ErlaubteTickets" yields a new Ticket; any other attribute name returns null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "ErlaubteTickets": return NewObject<Ticket>();
                default: return null;
            }
        }

        public int GetCompositionObjectsCount()
        {
            var count = 1;
            return count;
        }

        /// <summary>
        /// base.DeepCopyFrom copies the inherited values first, then the two references are copied;
        /// with a null source both references become null.
        /// </summary>
        public virtual void DeepCopyFrom(
            ParameterFürTicketzusammenführung source,
            ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);

            // The try/finally makes sure quiet mode is ended even when a setter throws.
            StartQuietMode();
            try
            {
                TicketA = source?.TicketA;
                TicketB = source?.TicketB;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// The duration is logged in the finally block from t0, so it is recorded even when
        /// base.DeepLoad or the body throws.
        /// </summary>
        public override void DeepLoad()
        {
            var t0 = DateTime.Now;
            base.DeepLoad();

            StartQuietMode();
            try
            {
                if (Id.HasValue) {}
                if (Loid.HasValue) {}
                if (CreatedOn.HasValue) {}
                if (UpdatedOn.HasValue) {}
                if (SortKey.HasValue) {}
                if (TicketA is not null) {}
                if (TicketB is not null) {}
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(MethodBase.GetCurrentMethod(), t0, ToString());
            }
        }
        #region properties

        #region TicketA

        public ReferenceByIdValue<Ticket> v_TicketA { get; }

        /// <summary>
        /// Reads and writes go through v_TicketA._Value; an assignment equal to the current value
        /// leaves the holder untouched.
        /// </summary>
        public Ticket TicketA
        {
            get => v_TicketA._Value;
            set
            {
                if (!Equals(v_TicketA._Value, value))
                    v_TicketA._Value = value;
            }
        }
        #endregion
        #region TicketB

        public ReferenceByIdValue<Ticket> v_TicketB { get; }

        /// <summary>
        /// Same pattern as TicketA, backed by v_TicketB.
        /// </summary>
        public Ticket TicketB
        {
            get => v_TicketB._Value;
            set
            {
                if (!Equals(v_TicketB._Value, value))
                    v_TicketB._Value = value;
            }
        }
        #endregion
        #endregion

        #region init

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Returns true as soon as the base object or either reference holder reports a change;
        /// false only when none of the three does.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;

            if (v_TicketA.IsAmended()) return true;
            if (v_TicketB.IsAmended()) return true;

            return false;
        }

        /// <summary>
        /// Resets the inherited values and then both reference holders through Reinit.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();

            v_TicketA.Reinit();
            v_TicketB.Reinit();
        }

        /// <summary>
        /// Clears both references through the setters, so the equality check applies and
        /// already-null references are not assigned again.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            TicketA = null;
            TicketB = null;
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
        /// Dropping the cache makes the next ErlaubteTickets access call GetErlaubteTickets again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            erlaubteTickets = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
        }
        #endregion

        #region read/write - ADO.NET

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
        }
        #endregion
        #region read/write - XML

        /// <summary>
        /// Child elements with other names are ignored; the base handles its own part of the node
        /// before this loop runs.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();
            try
            {
                foreach (XmlNode inner in node.ChildNodes)
                {
                    string innerText = inner.InnerText;
                    // Null when the element has no attributes or no Loid attribute; the ticket
                    // cases then set their reference to null.
                    var loidAttribute = inner.Attributes?["Loid"]?.Value;
                    switch (inner.Name)
                    {
                        case "Loid":
                            // An empty element clears the Loid; otherwise new Guid throws on text
                            // that is not a GUID.
                            Loid = String.IsNullOrEmpty(innerText)
                                       ? null
                                       : new Guid(innerText);
                            // The object is written to the database right after its Loid is set,
                            // inside quiet mode.
                            WriteToDatabase(true);
                            break;
                        case "TicketA":
                            // Looks only among ErlaubteTickets, first by the Loid attribute and
                            // then by matching Nummer to the element text; with no match, or no
                            // list, TicketA becomes null, and Guid.Parse throws on a malformed
                            // attribute.
                            TicketA = String.IsNullOrEmpty(loidAttribute)
                                          ? null
                                          : ErlaubteTickets?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid))
                                            ?? ErlaubteTickets?.FirstOrDefault(x => Equals(x.Nummer, innerText));
                            break;
                        case "TicketB":
                            // Unlike TicketA, this looks up through ObjectByValue by "Loid" and
                            // then by "Nummer", so it is not limited to ErlaubteTickets.
                            TicketB = String.IsNullOrEmpty(loidAttribute)
                                          ? null
                                          : ObjectByValue<Ticket>("Loid", Guid.Parse(loidAttribute))
                                            ?? ObjectByValue<Ticket>("Nummer", innerText);
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Writes the allowed ticket list before the two references; the list is cast to the base
        /// Object type for WriteElement, and a null list is passed as null.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("ErlaubteTickets", ErlaubteTickets?.Select<Ticket, Object>(x => x).ToArray());
            writer.WriteElement("TicketA", TicketA);
            writer.WriteElement("TicketB", TicketB);
        }
        #endregion

        #region reference to data object for restful APIs

        /// <summary>
        /// Copies the scalar base columns and replaces each ticket object with its Loid.
        /// </summary>
        public DataObjects.ParameterFürTicketzusammenführung ToDataObject()
        {
            var dataObject = new DataObjects.ParameterFürTicketzusammenführung
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            // Tickets without a Loid are left out of the list, so it can be shorter than
            // ErlaubteTickets; with no list the property stays null.
            dataObject.ErlaubteTickets = ErlaubteTickets?.Where(x => x.Loid.HasValue)
                .Select(x => x.Loid!.Value)
                .ToList();
            dataObject.TicketA = TicketA?.Loid;
            dataObject.TicketB = TicketB?.Loid;
            return dataObject;
        }

        /// <summary>
        /// Takes Loid, timestamps and both references but not Id or SortKey; a ticket Loid that
        /// resolves to no object sets that reference to whatever ObjectByLoid returns.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.ParameterFürTicketzusammenführung from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            TicketA = ObjectByLoid<Ticket>(from.TicketA);
            TicketB = ObjectByLoid<Ticket>(from.TicketB);
        }
        #endregion

        public override String EntityName => "Parameter für Ticketzusammenführung";
        #region SQL helper

        /// <summary>
        /// With prefix "x" each column becomes x.[Id], x.[Loid] and so on, joined by
        /// ToCommaSeparatedString; AllObjects uses it to build its select list.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => $"{prefix}.[{name}]")
                .ToCommaSeparatedString();
        }
        #endregion

        #region factories

        public static ParameterFürTicketzusammenführung NewObject()
        {
            return NewObject<ParameterFürTicketzusammenführung>();
        }

        #region KeyIdMap

        /// <summary>
        /// Objects without an Id are skipped, and each key joins the object's ToString with the
        /// technical string of its Id; ToDictionary throws if two keys are equal.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(
            string inverseAttributeName = null, 
            object inverseAttributeTarget = null)
        {
            // A target that is not an Object gives a null Id, so the filter compares against null.
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // With no inverse attribute name, every object is mapped; otherwise only the objects
            // whose inverse attribute holds the target's Id.
            var objects = String.IsNullOrEmpty(inverseAttributeName)
                              ? AllObjects<ParameterFürTicketzusammenführung>()
                              : ObjectsByValue<ParameterFürTicketzusammenführung>(inverseAttributeName, inverseAttributeTargetId);
            return objects
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
        #endregion

        public static IList<ParameterFürTicketzusammenführung> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<ParameterFürTicketzusammenführung>(settings);
        }

        /// <summary>
        /// Reads at most ten rows per call, ordered by UpdatedOn and then Id, which are the two
        /// values given as knownUpTo and knownUpToId.
        /// </summary>
        public static IList<ParameterFürTicketzusammenführung> AllObjects(
            string additionalJoins,
            string additionalConditions,
            DateTime? knownUpTo,
            int? knownUpToId)
        {
            // Because the where clause starts with 1=1, additionalConditions must begin with its
            // own "and"; additionalJoins and additionalConditions are put into the SQL text
            // unchanged.
            var sql = $"""
                       select top 10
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
                           x.Id asc
                       """;
            return ObjectsUsingSql<ParameterFürTicketzusammenführung>(sql);
        }

        public static ParameterFürTicketzusammenführung ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<ParameterFürTicketzusammenführung>(id, settings);
        }

        public static ParameterFürTicketzusammenführung ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<ParameterFürTicketzusammenführung>(loid, settings);
        }

        public static ParameterFürTicketzusammenführung OwnObject()
        {
            return OwnObject<ParameterFürTicketzusammenführung>();
        }

        public static IList<ParameterFürTicketzusammenführung> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<ParameterFürTicketzusammenführung>(columnName, value);
        }

        public static IList<ParameterFürTicketzusammenführung> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<ParameterFürTicketzusammenführung>(columnName, value);
        }

        public static IList<ParameterFürTicketzusammenführung> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<ParameterFürTicketzusammenführung>(columnName, value);
        }

        public static IList<ParameterFürTicketzusammenführung> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<ParameterFürTicketzusammenführung>(columnName, value);
        }

        public static IList<ParameterFürTicketzusammenführung> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<ParameterFürTicketzusammenführung>(columnName, value);
        }

        public static IList<ParameterFürTicketzusammenführung> ObjectsByValue(string columnName, String value)
        {
            return ObjectsByValue<ParameterFürTicketzusammenführung>(columnName, value);
        }

        public static IList<ParameterFürTicketzusammenführung> ObjectsUsingSql(
            string sql,
            DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<ParameterFürTicketzusammenführung>(sql, settings);
        }
        #endregion

        /// <summary>
        /// A value that is not a string becomes null in the LikeCondition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(
                type: typeof(ParameterFürTicketzusammenführung),
                condition: new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds an equality filter on one column for the concrete subclass type.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(
                type: typeof(ParameterFürTicketzusammenführung),
                condition: new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(ParameterFürTicketzusammenführung), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(ParameterFürTicketzusammenführung),
                                        condition,
                                        orderByColumns,
                                        null);
        }

        /// <summary>
        /// A single order column is wrapped in a one-element array; null stays null, so no ordering
        /// list is passed on.
        /// </summary>
        public static string BuildSelectStatement(
            SqlCondition condition,
            OrderByColumn orderByColumns,
            string name)
        {
            return BuildSelectStatement(typeof(ParameterFürTicketzusammenführung),
                                        condition,
                                        orderByColumns == null ? null : new[] { orderByColumns },
                                        name);
        }

        public static string BuildSelectStatement(
            SqlCondition condition,
            IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(ParameterFürTicketzusammenführung), condition, orderByColumns);
        }

        public static string BuildSelectStatement(
            SqlCondition condition,
            IList<OrderByColumn> orderByColumns,
            string tableNameInSql)
        {
            return BuildSelectStatement(typeof(ParameterFürTicketzusammenführung),
                                        condition,
                                        orderByColumns,
                                        tableNameInSql);
        }
    }
}
