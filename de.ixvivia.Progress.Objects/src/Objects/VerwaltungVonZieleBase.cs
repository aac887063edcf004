/*
 * Holds an Owner, a User reference stored by its Id, and offers UI actions that work on a grid
 * named "Ziele" through an IObjectAdministration. The state for Owner lives in v_Owner, which the
 * constructor creates. Loading, update building, change tracking, deep copying and XML handling
 * each call the base first and then handle Owner. Ziele is not a column: it is loaded lazily with
 * every Ziel for the object's DbSettings, cached in a private field and cleared by
 * RefreshDynamicValues. The static members forward queries and SELECT building to generic base
 * helpers typed to VerwaltungVonZiele.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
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
    /// Abstract, so VerwaltungVonZiele is the concrete type used as the type argument throughout.
    /// </summary>
    public abstract class VerwaltungVonZieleBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        public static readonly string TableName = "VerwaltungVonZiele";

        /// <summary>
        /// Each action below makes one call on admin for the grid named "Ziele" and returns null in
        /// every case; a null admin throws NullReferenceException.
        /// </summary>
        public virtual string ZielAusZieleÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Ziele");
            return null;
        }
        public virtual string ZielInZieleAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Ziele", true);
            return null;
        }
        public virtual string ZielAusZieleLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Ziele");
            return null;
        }

        public virtual string ZielAusZieleNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Ziele");
            return null;
        }

        public virtual string ZielAusZieleNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Ziele");
            return null;
        }

        public override string DbTableName
        {
            get { return TableName; }
        }

        /// <summary>
        /// Always returns 1; the Ziele list is not counted.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var result = 1;
            return result;
        }

        /// <summary>
        /// Owner is copied as the same User reference, not as a copy of the user; if an observer is
        /// given, it is advanced once before copying.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonZiele source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // StopQuietMode in finally ends the mode even if the assignment throws.
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
            }
            finally
            {
                StopQuietMode();
            }
        }
        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration includes it;
            // Ziele is not loaded by this method.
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
                if (Owner == null) { } // forces loading if not loaded
            }
            finally
            {
                StopQuietMode();
                // Logged in finally, so a duration is recorded even when loading throws.
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        protected VerwaltungVonZieleBase() : base()
        {
            // The reference is kept by Id; AddUpdateCommandParameters writes v_Owner.Id rather
            // than the User object.
            v_Owner = new ReferenceByIdValue<User>(this, nameof(Owner));
        }

        public User Owner
        {
            get { return v_Owner._Value; }
            set
            {
                lock (this)
                {
                    // Assigns only when the new User differs by object.Equals, so setting the
                    // current owner again leaves v_Owner untouched; null replaces a non-null
                    // owner.
                    if (!object.Equals(v_Owner._Value, value))
                        v_Owner._Value = value;
                }
            }
        }
        public ReferenceByIdValue<User> v_Owner { get; }


        //2nd party aggregated ends
        private IList<Ziel> ziele = null;
        /// <summary>
        /// Loaded on first read with ZielBase.AllObjects(DbSettings), which returns every Ziel for
        /// these settings, not only those tied to this object; the list stays cached until
        /// RefreshDynamicValues clears it.
        /// </summary>
        public IList<Ziel> Ziele
        {
            get
            {
                return ziele ?? (ziele = ZielBase.AllObjects(DbSettings));
            }
        }

        public override void OnAmended()
        {
            // delegate to composition objects
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // True if the base or v_Owner reports a change; changes in Ziele are not considered.
            if (base.IsAmended())
                return true;
            else if (v_Owner.IsAmended())
                return true;
            else
                return false;
        }

        public override void ReinitValues()
        {
            // reinit own values
            base.ReinitValues();
            // Reinitialised after the base values; the cached Ziele list is not reset here, only
            // in RefreshDynamicValues.
            v_Owner.Reinit();
        }

        public override void ResetTransientValues()
        {
            // reset own values
            base.ResetTransientValues();
        }

        /// <summary>
        /// There are no own compositions, so writing and deleting them is left to the base.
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
            // Dropping the cache makes the next read of Ziele query again, which picks up Ziel
            // objects added or removed since the last load.
            ziele = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            // update own values
            base.UpdateObjectFromPersistentValues(value);
            // Only applied when the key is present, so a partial row leaves Owner as it was.
            if (value.ContainsKey("Owner"))
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Appended after the base columns under the same name that AddUpdateCommandParameters
            // uses.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The parameter is the referenced Id, so the column stores the user's Id rather than
            // the object.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            // update own XML attributes
            base.UpdateFromXml(node);
            // Owner is resolved from each matching element; elements named Ziele and any other
            // names change nothing.
            foreach (XmlNode attrNode in node.ChildNodes)
            {
                var text = attrNode.InnerText;
                var loidText = attrNode.Attributes?["Loid"]?.Value;
                switch (attrNode.Name)
                {
                    case "Owner":
                        // Looks up by Loid first and, if no User has that Loid, by AsString equal
                        // to the inner text. A missing or empty Loid attribute sets Owner to null
                        // even when the element has text. A Loid that is not a valid GUID makes
                        // Guid.Parse throw FormatException.
                        Owner = !string.IsNullOrEmpty(loidText) ? ObjectByValue<User>("Loid", Guid.Parse(loidText)) ?? ObjectByValue<User>("AsString", text) : null;
                        break;
                    // read-only compositions: no update
                    case "Ziele":
                        break;
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // write own XML attributes
            base.WriteXml(writer);
            // Owner is written first and then Ziele; reading Ziele triggers its lazy load, and
            // each Ziel is cast to Object to fit the array form of WriteElement.
            writer.WriteElement("Owner", Owner);
            // read-only compositions: inplicit writing
            writer.WriteElement("Ziele", Ziele?.Select(x => (Object)x).ToArray());
        }

        public override string EntityName
        {
            // Display text with spaces, unlike TableName and the class name.
            get { return "Verwaltung von Ziele"; }
        }

        // class methods
        public static string GetColumnNamesAsString(string prefix)
        {
            // Prefix "v" gives v.Id, v.Loid, v.CreatedOn, v.UpdatedOn, v.SortKey and v.Owner,
            // comma-separated; Ziele has no column, so it is absent.
            return ColumnNames.Select(name => $"{prefix}.{name}").ToCommaSeparatedString();
        }
        /// <summary>
        /// Owner is the only column beyond the shared five; AllColumnNames lists the same six.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner",
        };
        public static readonly string[] AllColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner",
        };

        public static readonly string[] CompositionPropertyNames = new string[] {
        };

        public static readonly string IdentifyingAttributeName = "";

        public static VerwaltungVonZiele NewObject()
        {
            return NewObject<VerwaltungVonZiele>();
        }

        /// <summary>
        /// Without inverseAttributeName it maps all objects; otherwise it maps those whose named
        /// column equals the target's Id, and a target that is not an Object gives a null Id.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Objects without an Id are dropped, so the Int32.MinValue fallback never applies.
            // Each key is ToString(), a space and the technical Id text, and duplicate keys make
            // ToDictionary throw.
            return
                (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonZiele>() : ObjectsByValue<VerwaltungVonZiele>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? Int32.MinValue);
        }

        public static IList<VerwaltungVonZiele> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<VerwaltungVonZiele>(settings);
        }

        public static VerwaltungVonZiele ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<VerwaltungVonZiele>(id, settings);
        }

        public static VerwaltungVonZiele ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<VerwaltungVonZiele>(loid, settings);
        }

        public static VerwaltungVonZiele OwnObject() // does not save it
        {
            return OwnObject<VerwaltungVonZiele>();    // no condition given => use singleton pattern
        }

        /// <summary>
        /// Each overload only fixes the value's type and passes null as the third argument.
        /// </summary>
        public static IList<VerwaltungVonZiele> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<VerwaltungVonZiele>(columnName, value, null);
        }
        public static IList<VerwaltungVonZiele> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<VerwaltungVonZiele>(columnName, value, null);
        }
        public static IList<VerwaltungVonZiele> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<VerwaltungVonZiele>(columnName, value, null);
        }
        public static IList<VerwaltungVonZiele> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<VerwaltungVonZiele>(columnName, value, null);
        }
        public static IList<VerwaltungVonZiele> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<VerwaltungVonZiele>(columnName, value, null);
        }
        public static IList<VerwaltungVonZiele> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<VerwaltungVonZiele>(columnName, value, null);
        }

        public static IList<VerwaltungVonZiele> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<VerwaltungVonZiele>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null through the as cast.
            return BuildSelectStatement(typeof(VerwaltungVonZiele), new SqlHelper.LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonZiele), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
        {
            // The cast to a single OrderByColumn selects the base overload that takes one column
            // rather than a list, here with no ordering.
            return BuildSelectStatement(typeof(VerwaltungVonZiele), condition, (SqlHelper.OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonZiele), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // Wraps one ordering column into a one-element array, or passes null when none is
            // given.
            return BuildSelectStatement(typeof(VerwaltungVonZiele), condition, orderByColumns == null ? null : new []{orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonZiele), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(VerwaltungVonZiele), condition, orderByColumns, tableNameInSql);
        }
    }
}
