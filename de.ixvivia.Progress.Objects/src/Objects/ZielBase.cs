/*
 * Persistent base part of Ziel, stored in table "Ziel", with one string value, Bezeichnung, on top
 * of the base columns Id, Loid, CreatedOn, UpdatedOn and SortKey. Every override calls the base
 * implementation first and then handles Bezeichnung. This covers reading database rows, update
 * assignments and parameters, reading and writing XML, and change tracking. The static members fix
 * the type argument to Ziel and forward to the generic lookup and SELECT builders of the base
 * class. Ziel has no compositions, so the composition hooks only delegate to the base.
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
    /// Goal that tasks serve (Aufgabe.ÜbergeordnetesZiel). Its only own value is Bezeichnung, which also
    /// serves as its display text and identifying attribute.
    /// </summary>
    public abstract class ZielBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Used both by the DbTableName override and by static SQL that needs the table name
        /// without an instance.
        /// </summary>
        public static readonly string TableName = "Ziel";

        public override string DbTableName
        {
            get { return TableName; }
        }

        public override string ToString()
        {
            // Falls back to the base text while Bezeichnung is null.
            return Bezeichnung == null ? base.ToString() : Bezeichnung.ToString();
        }

        public int GetCompositionObjectsCount()
        {
            // Counts only this object itself, because Ziel has no compositions; this matches the
            // empty CompositionPropertyNames.
            var result = 1;
            return result;
        }

        public virtual void DeepCopyFrom(Ziel source, ProgressObserver progressObserver = null)
        {
            // Progress is reported before copying, using the source's display text; a null source
            // reports a null message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // StopQuietMode runs in finally, so quiet mode is also left when the assignment
            // throws.
            StartQuietMode();
            try
            {
                // A null source sets Bezeichnung to null.
                Bezeichnung = source?.Bezeichnung;
            }
            finally
            {
                StopQuietMode();
            }
        }
        public override void DeepLoad()
        {
            // The duration is logged in finally, so it is also recorded when loading throws.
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
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        protected ZielBase() : base()
        {
            // The value is bound to this object and the property name once; v_Bezeichnung has only
            // a getter, so it is never replaced.
            v_Bezeichnung = new StringValue(this, nameof(Bezeichnung));
        }

        public string Bezeichnung
        {
            get { return v_Bezeichnung._Value; }
            set
            {
                // Only the setter locks on this; the getter reads without the lock.
                lock (this)
                {
                       v_Bezeichnung._Value = value;
                }
            }
        }
        public StringValue v_Bezeichnung { get; }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // The object counts as changed if any base value or Bezeichnung has changed.
            if (base.IsAmended())
                return true;
            else if (v_Bezeichnung.IsAmended())
                return true;
            else
                return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Bezeichnung.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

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
            base.RefreshDynamicValues();
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // A row without the key leaves the current value as it is; the value is assigned
            // quietly rather than through the locking setter.
            if (value.ContainsKey("Bezeichnung"))
                v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The name must match the column in ColumnNames and the parameter added in
            // AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "Bezeichnung");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Each child element is named after a property; children with other names are ignored,
            // and a missing element leaves Bezeichnung unchanged.
            foreach (XmlNode attrNode in node.ChildNodes)
            {
                var text = attrNode.InnerText;
                var loidText = attrNode.Attributes?["Loid"]?.Value;
                switch (attrNode.Name)
                {
                    case "Bezeichnung":
                        // Goes through the property setter, so the lock applies here, unlike
                        // loading from the database.
                        Bezeichnung = text;
                        break;
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Bezeichnung", Bezeichnung);
        }

        public override string EntityName
        {
            get { return "Ziel"; }
        }

        public static string GetColumnNamesAsString(string prefix)
        {
            // Prefixes every column, for example "z.Id" with prefix "z", and joins them with
            // ToCommaSeparatedString.
            return ColumnNames.Select(name => $"{prefix}.{name}").ToCommaSeparatedString();
        }
        /// <summary>
        /// ColumnNames and AllColumnNames currently list the same columns in the same order.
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

        public static readonly string IdentifyingAttributeName = "Bezeichnung";

        public static Ziel NewObject()
        {
            return NewObject<Ziel>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object yields a null id.
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Without an inverse attribute name, all Ziel objects are used; otherwise, those whose
            // column holds the target's id. Objects without an Id are dropped, so the
            // Int32.MinValue fallback is never reached. The key combines the display text and the
            // technical id, so two goals with the same Bezeichnung get different keys.
            return
                (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Ziel>() : ObjectsByValue<Ziel>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? Int32.MinValue);
        }

        public static IList<Ziel> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Ziel>(settings);
        }

        public static Ziel ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Ziel>(id, settings);
        }

        public static Ziel ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Ziel>(loid, settings);
        }

        public static Ziel OwnObject() // does not save it
        {
            return OwnObject<Ziel>();    // no condition given => use singleton pattern
        }

        /// <summary>
        /// The typed overloads only choose how the value is passed; all of them give null as the
        /// third argument.
        /// </summary>
        public static IList<Ziel> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Ziel>(columnName, value, null);
        }
        public static IList<Ziel> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Ziel>(columnName, value, null);
        }
        public static IList<Ziel> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Ziel>(columnName, value, null);
        }
        public static IList<Ziel> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Ziel>(columnName, value, null);
        }
        public static IList<Ziel> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Ziel>(columnName, value, null);
        }
        public static IList<Ziel> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Ziel>(columnName, value, null);
        }

        public static IList<Ziel> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Ziel>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string reaches LikeCondition as null.
            return BuildSelectStatement(typeof(Ziel), new SqlHelper.LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Ziel), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Ziel), condition, (SqlHelper.OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Ziel), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in an array; null stays null, which means no
            // ordering.
            return BuildSelectStatement(typeof(Ziel), condition, orderByColumns == null ? null : new []{orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Ziel), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Ziel), condition, orderByColumns, tableNameInSql);
        }
    }
}
