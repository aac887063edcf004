/*
 * Maps one Aufgabenbereich record with a single text column, Bezeichnung, onto the shared
 * persistence base class. The instance members fit Bezeichnung into the base's life cycle: loading
 * from persisted values, building update assignments and their parameters, change tracking,
 * reinitialising, deep copying, and XML reading and writing. Each of these calls the base first
 * and then handles Bezeichnung. All state for Bezeichnung lives in v_Bezeichnung, which the
 * constructor creates, and the property reads and writes through it. The static members fix the
 * table and column names and forward queries, lookups and SELECT building to generic base helpers
 * with Aufgabenbereich as the type argument.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using SqlHelper = de.ixvivia.Charis.Objects.SqlHelper;

namespace de.ixvivia.Progress.Objects.Objects
{
    /// <summary>
    /// Abstract, so instances come from the concrete Aufgabenbereich class, which is the type
    /// argument of every generic call below.
    /// </summary>
    public abstract class AufgabenbereichBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// DbTableName returns this value, so the base class is handed this table name for this
        /// type.
        /// </summary>
        public static readonly string TableName = "Aufgabenbereich";

        public override string DbTableName
        {
            get { return TableName; }
        }

        public override string ToString()
        {
            // Falls back to base.ToString() only when Bezeichnung is null; a Bezeichnung of
            // "Lager" returns "Lager", and KeyIdMap builds its keys from this text.
            return Bezeichnung == null ? base.ToString() : Bezeichnung.ToString();
        }

        /// <summary>
        /// Always returns 1 regardless of state; nothing here counts composed objects, and
        /// CompositionPropertyNames is empty.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var result = 1;
            return result;
        }

        /// <summary>
        /// Copies the base values first and then Bezeichnung; if an observer is given, it is
        /// advanced once and shown the source's text before any copying.
        /// </summary>
        public virtual void DeepCopyFrom(Aufgabenbereich source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // StopQuietMode sits in the finally block, so the mode is ended even if the assignment
            // throws.
            StartQuietMode();
            try
            {
                // The null-conditional access leaves Bezeichnung null when source is null.
                Bezeichnung = source?.Bezeichnung;
            }
            finally
            {
                StopQuietMode();
            }
        }
        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration covers both the
            // base and own values.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue) { } // forces loading if not loaded
                if (!Loid.HasValue) { } // forces loading if not loaded
                if (!CreatedOn.HasValue) { } // forces loading if not loaded
                if (!UpdatedOn.HasValue) { } // forces loading if not loaded
                if (!SortKey.HasValue) { } // forces loading if not loaded
                if (Bezeichnung == null) { } // forces loading if not loaded
            }
            finally
            {
                StopQuietMode();
                // Logged in finally, so a duration entry is written even when loading throws,
                // labelled with ToString().
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        protected AufgabenbereichBase() : base()
        {
            // Each object owns its StringValue, which holds Bezeichnung's current value and
            // answers IsAmended; it must exist before any accessor runs.
            v_Bezeichnung = new StringValue(this, nameof(Bezeichnung));
        }

        public string Bezeichnung
        {
            get { return v_Bezeichnung._Value; }
            set
            {
                // Writes lock the instance while reads through the getter take no lock; unlike
                // Owner in VerwaltungVonZieleBase, the value is assigned even when it is
                // unchanged.
                lock (this)
                {
                       v_Bezeichnung._Value = value;
                }
            }
        }
        public StringValue v_Bezeichnung { get; }

        public override void OnAmended()
        {
            // delegate to composition objects
            base.OnAmended();
        }

        /// <summary>
        /// True if the base reports a change or v_Bezeichnung does; the base is asked first, and
        /// its true result ends the check.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
                return true;
            else if (v_Bezeichnung.IsAmended())
                return true;
            else
                return false;
        }

        public override void ReinitValues()
        {
            // reinit own values
            base.ReinitValues();
            // Reinitialised after the base values, so both levels are reset in one call.
            v_Bezeichnung.Reinit();
        }

        public override void ResetTransientValues()
        {
            // reset own values
            base.ResetTransientValues();
        }

        /// <summary>
        /// There are no own compositions, so writing and deleting compositions are left entirely to
        /// the base.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();    // delegate to base
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();    // delegate to base
        }

        protected override void RefreshDynamicValues()
        {
            // refresh own values
            base.RefreshDynamicValues();
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            // update own values
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the dictionary are applied, so a partial row leaves Bezeichnung
            // unchanged instead of clearing it.
            if (value.ContainsKey("Bezeichnung"))
                v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Appended after the base columns; AddUpdateCommandParameters adds its parameter under
            // the same name "Bezeichnung", and the two must stay in step when a column is added.
            AddUpdateAssignment(assignments, "Bezeichnung");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Passes the current text, which may be null.
            AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            // update own XML attributes
            base.UpdateFromXml(node);
            // Looks at every child element, but only one named Bezeichnung is applied; other names
            // fall through the switch, and if several Bezeichnung elements appear, the last one
            // wins.
            foreach (XmlNode attrNode in node.ChildNodes)
            {
                var text = attrNode.InnerText;
                var loidText = attrNode.Attributes?["Loid"]?.Value;
                switch (attrNode.Name)
                {
                    case "Bezeichnung":
                        // Goes through the locking setter; an empty element yields an empty inner
                        // text, not null.
                        Bezeichnung = text;
                        break;
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // write own XML attributes
            base.WriteXml(writer);
            // Written after the base elements under the same name that UpdateFromXml reads back.
            writer.WriteElement("Bezeichnung", Bezeichnung);
        }

        public override string EntityName
        {
            get { return "Aufgabenbereich"; }
        }

        // class methods
        public static string GetColumnNamesAsString(string prefix)
        {
            // Prefixes each entry of ColumnNames and joins them; prefix "a" gives a.Id, a.Loid,
            // a.CreatedOn, a.UpdatedOn, a.SortKey and a.Bezeichnung, in that order and
            // comma-separated.
            return ColumnNames.Select(name => $"{prefix}.{name}").ToCommaSeparatedString();
        }
        /// <summary>
        /// The five shared columns come first and Bezeichnung last; AllColumnNames holds the same
        /// six names.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Bezeichnung",
        };
        public static readonly string[] AllColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Bezeichnung",
        };

        public static readonly string[] CompositionPropertyNames = new string[] {
        };

        /// <summary>
        /// Marks Bezeichnung as the identifying attribute, which is also the text that ToString
        /// returns when set.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Bezeichnung";

        public static Aufgabenbereich NewObject()
        {
            return NewObject<Aufgabenbereich>();
        }

        /// <summary>
        /// Builds a map from display key to Id. Without inverseAttributeName it uses all objects;
        /// otherwise it uses those whose column of that name equals the target's Id. A target that
        /// is not an Object yields a null Id for that filter.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Objects without an Id are dropped first, so the Int32.MinValue fallback is never
            // reached. A key is ToString(), then a space, then the technical Id text, and
            // ToDictionary throws if two objects produce the same key.
            return
                (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Aufgabenbereich>() : ObjectsByValue<Aufgabenbereich>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? Int32.MinValue);
        }

        public static IList<Aufgabenbereich> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Aufgabenbereich>(settings);
        }

        public static Aufgabenbereich ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Aufgabenbereich>(id, settings);
        }

        public static Aufgabenbereich ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Aufgabenbereich>(loid, settings);
        }

        public static Aufgabenbereich OwnObject() // does not save it
        {
            return OwnObject<Aufgabenbereich>();    // no condition given => use singleton pattern
        }

        /// <summary>
        /// Each overload only fixes the value's type and passes null as the third argument to the
        /// generic query.
        /// </summary>
        public static IList<Aufgabenbereich> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Aufgabenbereich>(columnName, value, null);
        }
        public static IList<Aufgabenbereich> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Aufgabenbereich>(columnName, value, null);
        }
        public static IList<Aufgabenbereich> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Aufgabenbereich>(columnName, value, null);
        }
        public static IList<Aufgabenbereich> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Aufgabenbereich>(columnName, value, null);
        }
        public static IList<Aufgabenbereich> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Aufgabenbereich>(columnName, value, null);
        }
        public static IList<Aufgabenbereich> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Aufgabenbereich>(columnName, value, null);
        }

        public static IList<Aufgabenbereich> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Aufgabenbereich>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null through the as cast before it reaches the
            // LIKE condition.
            return BuildSelectStatement(typeof(Aufgabenbereich), new SqlHelper.LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            // Selects rows where columnName equals value.
            return BuildSelectStatement(typeof(Aufgabenbereich), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
        {
            // The cast to a single OrderByColumn picks the base overload that takes one column
            // rather than a list, here with no ordering.
            return BuildSelectStatement(typeof(Aufgabenbereich), condition, (SqlHelper.OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Aufgabenbereich), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // Wraps one ordering column into a one-element array, or passes null when there is
            // none; name goes in the position that the overload with tableNameInSql uses.
            return BuildSelectStatement(typeof(Aufgabenbereich), condition, orderByColumns == null ? null : new []{orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Aufgabenbereich), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Aufgabenbereich), condition, orderByColumns, tableNameInSql);
        }
    }
}
