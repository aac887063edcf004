/*
 * Persistence base for the object that administers e-mail mailboxes. Its only persisted value is
 * an Owner reference to a User. The mailboxes are exposed as a list that is loaded from the
 * database on first access and dropped again in RefreshDynamicValues. Row actions forward to the
 * administration object and name that list. Owner goes through the same load, update, XML and copy
 * paths as other persisted values and is written to the database as the referenced user's Id. The
 * mailbox list is written to XML but ignored when XML is read back.
 */
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects {
    public abstract class VerwaltungVonEMailPostfächerBase : Object {
        /// <summary>
        /// Cache behind EMailPostfächer; null means the list has not been loaded yet or was cleared
        /// by RefreshDynamicValues.
        /// </summary>
        private IList<EMailPostfach> eMailPostfächer;

        public override string DbTableName {
            get { return "VerwaltungVonEMailPostfächer"; }
        }

        /// <summary>
        /// Each of these actions passes the list name "EMailPostfächer" to the administration
        /// object and returns null. AddRow additionally receives true.
        /// </summary>
        public virtual string EMailPostfachÖffnen(IObjectAdministration admin) {
            admin.ActivateSelectedRow("EMailPostfächer");
            return null;
        }

        public virtual string EMailPostfachAnlegen(IObjectAdministration admin) {
            admin.AddRow("EMailPostfächer", true);
            return null;
        }

        public virtual string EMailPostfachLöschen(IObjectAdministration admin) {
            admin.DeleteSelectedRow("EMailPostfächer");
            return null;
        }

        public virtual string EMailPostfachNachOben(IObjectAdministration admin) {
            admin.MoveUpSelectedRow("EMailPostfächer");
            return null;
        }

        public virtual string EMailPostfachNachUnten(IObjectAdministration admin) {
            admin.MoveDownSelectedRow("EMailPostfächer");
            return null;
        }

        public int GetCompositionObjectsCount() {
            var result = 1;

            return result;
        }

        /// <summary>
        /// Copies only Owner besides the base fields; the mailbox list is not copied and is
        /// reloaded from the database on access. With a null source, Owner becomes null.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonEMailPostfächer source, ProgressObserver progressObserver = null) {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try {
                Owner = source?.Owner;
            } finally {
                StopQuietMode();
            }
        }

        /// <summary>
        /// The duration is measured from before base.DeepLoad and logged in finally, so it is
        /// recorded even when loading throws.
        /// </summary>
        public override void DeepLoad() {
            var startTime = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
                if (!Id.HasValue) {
                }

                if (!Loid.HasValue) {
                }

                if (!CreatedOn.HasValue) {
                }

                if (!UpdatedOn.HasValue) {
                }

                if (!SortKey.HasValue) {
                }

                if (Owner == null) {
                }
            } finally {
                StopQuietMode();
                Logging.LogDuration(MethodBase.GetCurrentMethod(), startTime, ToString());
            }
        }

        protected VerwaltungVonEMailPostfächerBase() {
            // Owner is held as a ReferenceByIdValue<User>, which AddUpdateCommandParameters writes
            // as the referenced Id.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
        }

        /// <summary>
        /// Under lock(this) the setter stores the User only if it differs from the current one. It
        /// calls no change hook and raises no PropertyChanged.
        /// </summary>
        public User Owner {
            get { return v_Owner._Value; }
            set {
                lock (this) {
                    if (!Equals(v_Owner._Value, value))
                        v_Owner._Value = value;
                }
            }
        }

        public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        /// On first access, loads every EMailPostfach in DbSettings, not just those of Owner, and
        /// keeps the list until RefreshDynamicValues clears it. Mailboxes added or removed in the
        /// meantime are not reflected. A null result from AllObjects is not cached, so the next
        /// access queries again.
        /// </summary>
        public IList<EMailPostfach> EMailPostfächer {
            get { return eMailPostfächer ?? (eMailPostfächer = Objects.EMailPostfach.AllObjects(DbSettings)); }
        }

        public override void OnAmended() {
            base.OnAmended();
        }

        public override bool IsAmended() {
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;

            return false;
        }

        public override void ReinitValues() {
            base.ReinitValues();
            v_Owner.Reinit();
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
        /// Clearing the cache here makes the next EMailPostfächer access reload from the database.
        /// </summary>
        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
            eMailPostfächer = null;
        }

        /// <summary>
        /// Loads only Owner, quietly and without the setter; the mailbox list has no persisted
        /// column.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Owner"))
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
                        AddUpdateAssignment(assignments, "Owner");
                    }

        /// <summary>
        /// Owner is written as v_Owner.Id, the referenced user's Id, not as the User object.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Owner", v_Owner.Id);

        }

        /// <summary>
        /// Owner is looked up by its Loid attribute first and, if no User has that Loid, by
        /// matching the element text against the AsString column. An element without a Loid
        /// attribute sets Owner to null. A malformed Loid makes new Guid throw a FormatException.
        /// The EMailPostfächer element is matched but not applied, since the list comes from the
        /// database.
        /// </summary>
        public override void UpdateFromXml(XmlNode node) {
            base.UpdateFromXml(node);
            var childNodes = node.ChildNodes;
            string childValue;
            string childLoid;
            foreach (XmlNode childNode in childNodes) {
                childValue = childNode.InnerText;
                childLoid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name) {
                    case "Owner":
                        Owner = !string.IsNullOrEmpty(childLoid)
                            ? ObjectByValue<User>("Loid", new Guid(childLoid))
                              ?? ObjectByValue<User>("AsString", childValue)
                            : null;
                        break;
                    case "EMailPostfächer":
                        break;
                }
            }
        }

        /// <summary>
        /// Writes Owner and the current mailbox list; reading EMailPostfächer here triggers the
        /// lazy database load if it has not happened yet.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("EMailPostfächer", EMailPostfächer?.Select(x => (Object)x).ToArray());
        }

        public override string EntityName {
            get { return "Verwaltung von E-Mail-Postfächer"; }
        }

        public static VerwaltungVonEMailPostfächer NewObject() {
            return NewObject<VerwaltungVonEMailPostfächer>();
        }

        /// <summary>
        /// Same scheme as EMailPostfach.KeyIdMap: all objects, or those whose inverseAttributeName
        /// column equals the target's Id. Objects without an Id are dropped, and duplicate labels
        /// make ToDictionary throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null
            , object inverseAttributeTarget = null) {
            var inverseId = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<VerwaltungVonEMailPostfächer>()
                    : ObjectsByValue<VerwaltungVonEMailPostfächer>(
                        inverseAttributeName, inverseId))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault(0));
        }

        /// <summary>
        /// Typed wrappers around the generic base lookups, with VerwaltungVonEMailPostfächer as the
        /// type argument.
        /// </summary>
        public static IList<VerwaltungVonEMailPostfächer> AllObjects(DatabaseSettings settings = null) {
            return AllObjects<VerwaltungVonEMailPostfächer>(settings);
        }

        public static VerwaltungVonEMailPostfächer ObjectById(int? id, DatabaseSettings settings = null) {
            return ObjectById<VerwaltungVonEMailPostfächer>(id, settings);
        }

        public static VerwaltungVonEMailPostfächer ObjectByLoid(Guid? loid
            , DatabaseSettings settings = null) {
            return ObjectByLoid<VerwaltungVonEMailPostfächer>(loid, settings);
        }

        public static VerwaltungVonEMailPostfächer OwnObject() {
            return OwnObject<VerwaltungVonEMailPostfächer>();
        }

        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, bool? value) {
            return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }

        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, Guid? value) {
            return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }

        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, DateTime? value) {
            return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }

        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, int? value) {
            return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }

        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, decimal? value) {
            return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }

        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, string value) {
            return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }

        public static IList<VerwaltungVonEMailPostfächer> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
            return ObjectsUsingSql<VerwaltungVonEMailPostfächer>(sql, settings);
        }

        /// <summary>
        /// A value that is not a string becomes null through the as cast before the LIKE condition
        /// is built.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer),
                new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value) {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer),
                new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Like the EMailPostfach overloads, these funnel into one typed base call: a single
        /// OrderByColumn is wrapped in an array, and a null one stays null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition) {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition,
                orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns,
            string tableNameInSql) {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns,
                tableNameInSql);
        }

        public static readonly string TableName = "VerwaltungVonEMailPostfächer";

        /// <summary>
        /// The five common object columns plus Owner; the mailbox list has no column of its own.
        /// </summary>
        public static readonly string[] ColumnNames = new[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };

        public static readonly string[] AllColumnNames = new[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };

        public static readonly string[] CompositionPropertyNames = new string[] {
        };

        public static readonly string IdentifyingAttributeName = "";
    }
}
