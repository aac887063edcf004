/*
 * Persistence base for an e-mail mailbox record. Each persisted value lives in a typed Value
 * object created in the constructor and is exposed through a property that locks the instance
 * while setting. The same column names drive every path to and from storage: quiet loading from
 * persisted values, the update assignments and their parameters, the XML round trip, and the deep
 * copy between objects. Change tracking asks each Value object in turn. The static members forward
 * to the framework's generic lookup and SQL-building helpers with EMailPostfach as the type
 * argument.
 */
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Interfaces;
using Serilog;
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
    public abstract partial class EMailPostfachBase : Object {
        public override string DbTableName {
            get { return "EMailPostfach"; }
        }

        /// <summary>
        /// These five row actions only forward to the administration object and return null. In the
        /// shown code, EMailPostfach's override of AlleKommunikationenLöschen is the only action
        /// that returns text.
        /// </summary>
        public virtual string Öffnen(IObjectAdministration admin) {
            admin.ActivateSelectedRow();
            return null;
        }

        public virtual string Anlegen(IObjectAdministration admin) {
            admin.AddRow();
            return null;
        }

        public virtual string Löschen(IObjectAdministration admin) {
            admin.DeleteSelectedRow();
            return null;
        }

        public virtual string NachOben(IObjectAdministration admin) {
            admin.MoveUpSelectedRow();
            return null;
        }

        public virtual string NachUnten(IObjectAdministration admin) {
            admin.MoveDownSelectedRow();
            return null;
        }

        /// <summary>
        /// The base version does nothing and returns null. EMailPostfach overrides it to delete the
        /// mailbox's Kommunikation records.
        /// </summary>
        public virtual string AlleKommunikationenLöschen(IObjectAdministration admin) {
            return null;
        }

        /// <summary>
        /// Always returns 1; CompositionPropertyNames is empty for this type.
        /// </summary>
        public int GetCompositionObjectsCount() {
            var result = 1;

            return result;
        }

        /// <summary>
        /// Copies the base fields and then the seven mailbox values between StartQuietMode and
        /// StopQuietMode. StopQuietMode sits in finally, so quiet mode ends even if an assignment
        /// throws. With a null source every value here becomes null. The assignments go through the
        /// property setters, so the change hooks for Bezeichnung, Servername and Benutzername run
        /// whenever a value differs.
        /// </summary>
        public virtual void DeepCopyFrom(EMailPostfach source, ProgressObserver progressObserver = null) {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try {
                Bezeichnung = source?.Bezeichnung;
                Servername = source?.Servername;
                Portnummer = source?.Portnummer;
                Benutzername = source?.Benutzername;
                Passwort = source?.Passwort;
                Aktiv = source?.Aktiv;
                HöchsteBereitsAbgefragteId = source?.HöchsteBereitsAbgefragteId;
            } finally {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Only the key set is consulted: adaptLengthOfStringProperty shortens the values of the
        /// listed properties, and the bool entries are not read here.
        /// </summary>
        private readonly Dictionary<string, bool> maxLengthOfStringProperty = new Dictionary<string, bool> {
            {"Bezeichnung", true},
            {"Servername", true},
            {"Benutzername", true},
            {"Passwort", true}
        };

        private readonly Dictionary<string, bool?> requiredValidationOfStringProperty =
            new Dictionary<string, bool?> {
                {"Bezeichnung", null},
                {"Servername", null},
                {"Benutzername", null},
                {"Passwort", null}
            };

        /// <summary>
        /// Returns null for null input. A listed property whose value is longer than
        /// TRUNCATE_LENGTH gets its first TRUNCATE_LENGTH characters. Any other value is returned
        /// unchanged, including values of property names that are not in the dictionary. A value
        /// exactly TRUNCATE_LENGTH long is kept whole.
        /// </summary>
        protected string adaptLengthOfStringProperty(string propertyName, string value) {
            if (value == null) return null;
            if (maxLengthOfStringProperty.ContainsKey(propertyName)) {
                if (value.Length > TRUNCATE_LENGTH)
                    return value.Substring(0, TRUNCATE_LENGTH);
            }

            return value;
        }

        /// <summary>
        /// startTime is taken before base.DeepLoad, so the logged duration includes the base load.
        /// The duration is logged in finally, after quiet mode has ended, even when loading throws.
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

                if (string.IsNullOrEmpty(Bezeichnung)) {
                }

                if (string.IsNullOrEmpty(Servername)) {
                }

                if (string.IsNullOrEmpty(Benutzername)) {
                }

                if (string.IsNullOrEmpty(Passwort)) {
                }

                if (Aktiv == null) {
                }

                if (HöchsteBereitsAbgefragteId == null) {
                }
            } finally {
                StopQuietMode();
                Logging.LogDuration(MethodBase.GetCurrentMethod(), startTime, ToString(), DbSettings.ContextInfo);
            }
        }

        /// <summary>
        /// Each Value object is bound to this instance and a column name. The same strings serve as
        /// keys in UpdateObjectFromPersistentValues and as names in ColumnNames,
        /// AddUpdateAssignments, AddUpdateCommandParameters and the XML methods.
        /// </summary>
        protected EMailPostfachBase() {
            v_Bezeichnung = new StringValue(this, "Bezeichnung");
            v_Servername = new StringValue(this, "Servername");
            v_Portnummer = new IntegerValue(this, "Portnummer");
            v_Benutzername = new StringValue(this, "Benutzername");
            v_Passwort = new StringValue(this, "Passwort");
            v_Aktiv = new BooleanValue(this, "Aktiv");
            v_HöchsteBereitsAbgefragteId = new IntegerValue(this, "HöchsteBereitsAbgefragteId");
        }

        /// <summary>
        /// Setter pattern for the three properties that affect Anzeige. Under lock(this) an equal
        /// value is ignored. Otherwise the Value object is updated, the matching change hook
        /// receives PreviousValue and the new value, and PropertyChanged is raised. Setting the
        /// same value twice therefore calls the hook only once.
        /// </summary>
        public String Bezeichnung {
            get { return v_Bezeichnung.Value; }
            set {
                lock (this) {
                    if (!Equals(v_Bezeichnung.Value, value)) {
                        v_Bezeichnung.Value = value;
                        BezeichnungChanged(v_Bezeichnung.PreviousValue, v_Bezeichnung.Value);
                        OnPropertyChanged("Bezeichnung");
                    }
                }
            }
        }

        public String Servername {
            get { return v_Servername.Value; }
            set {
                lock (this) {
                    if (!Equals(v_Servername.Value, value)) {
                        v_Servername.Value = value;
                        ServernameChanged(v_Servername.PreviousValue, v_Servername.Value);
                        OnPropertyChanged("Servername");
                    }
                }
            }
        }

        /// <summary>
        /// This setter and the three after it only store a differing value; unlike the three above,
        /// they call no change hook and raise no PropertyChanged. Null is allowed, and
        /// NeueEMailsAbrufen then connects on port 993.
        /// </summary>
        public Int32? Portnummer {
            get { return v_Portnummer.Value; }
            set {
                lock (this) {
                    if (!Equals(v_Portnummer.Value, value))
                        v_Portnummer.Value = value;
                }
            }
        }

        public String Benutzername {
            get { return v_Benutzername.Value; }
            set {
                lock (this) {
                    if (!Equals(v_Benutzername.Value, value)) {
                        v_Benutzername.Value = value;
                        BenutzernameChanged(v_Benutzername.PreviousValue, v_Benutzername.Value);
                        OnPropertyChanged("Benutzername");
                    }
                }
            }
        }

        public String Passwort {
            get { return v_Passwort.Value; }
            set {
                lock (this) {
                    if (!Equals(v_Passwort.Value, value))
                        v_Passwort.Value = value;
                }
            }
        }

        /// <summary>
        /// In VerwaltungVonEMailPostfächer.EmailsAbrufen only Aktiv == true counts as active, so
        /// null behaves like false there.
        /// </summary>
        public Boolean? Aktiv {
            get { return v_Aktiv.Value; }
            set {
                lock (this) {
                    if (!Equals(v_Aktiv.Value, value))
                        v_Aktiv.Value = value;
                }
            }
        }

        /// <summary>
        /// Highest IMAP UID already turned into a Kommunikation. NeueEMailsAbrufen skips UIDs at or
        /// below it, and updateHöchsteBereitsAbgefragteId never lowers it. Null means no UID has
        /// been recorded, so every message is checked.
        /// </summary>
        public Int32? HöchsteBereitsAbgefragteId {
            get { return v_HöchsteBereitsAbgefragteId.Value; }
            set {
                lock (this) {
                    if (!Equals(v_HöchsteBereitsAbgefragteId.Value, value))
                        v_HöchsteBereitsAbgefragteId.Value = value;
                }
            }
        }

        /// <summary>
        /// The Value objects are exposed read-only: each reference is fixed after construction,
        /// while the wrapped value changes through the properties or through quiet assignment on
        /// load.
        /// </summary>
        public IntegerValue v_Portnummer { get; }

        public IntegerValue v_HöchsteBereitsAbgefragteId { get; }

        public BooleanValue v_Aktiv { get; }

        public StringValue v_Passwort { get; }

        public StringValue v_Benutzername { get; }

        public StringValue v_Servername { get; }

        public StringValue v_Bezeichnung { get; }

        public override void OnAmended() {
            base.OnAmended();
        }

        /// <summary>
        /// Returns true as soon as the base or any one of the seven Value objects reports a change,
        /// and stops checking at the first hit.
        /// </summary>
        public override bool IsAmended() {
            if (base.IsAmended()) return true;
            if (v_Bezeichnung.IsAmended()) return true;
            if (v_Servername.IsAmended()) return true;
            if (v_Portnummer.IsAmended()) return true;
            if (v_Benutzername.IsAmended()) return true;
            if (v_Passwort.IsAmended()) return true;
            if (v_Aktiv.IsAmended()) return true;
            if (v_HöchsteBereitsAbgefragteId.IsAmended()) return true;

            return false;
        }

        /// <summary>
        /// Reinitialises the base and then each Value object. For Bezeichnung, a value longer than
        /// TRUNCATE_LENGTH is cut, copied into PreviousValue and reinitialised again, and a warning
        /// is logged.
        /// </summary>
        public override void ReinitValues() {
            base.ReinitValues();
            v_Bezeichnung.Reinit();
            maxLengthOfStringProperty.Keys.ToList().ForEach(key => {
                if (v_Bezeichnung.Value != null && v_Bezeichnung.Value.Length > TRUNCATE_LENGTH) {
                    v_Bezeichnung.Value = v_Bezeichnung.Value.Substring(0, TRUNCATE_LENGTH);
                    v_Bezeichnung.PreviousValue = v_Bezeichnung.Value;
                    v_Bezeichnung.Reinit();
                    Log.Warning(
                        $"Property value is too long - truncating to {TRUNCATE_LENGTH} characters. The full value can be found in ContextInfo");
                }
            });
            v_Servername.Reinit();
            v_Portnummer.Reinit();
            v_Benutzername.Reinit();
            v_Passwort.Reinit();
            v_Aktiv.Reinit();
            v_HöchsteBereitsAbgefragteId.Reinit();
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

        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
        }

        /// <summary>
        /// Writes persisted columns straight into the Value objects through AssignValueQuietly,
        /// bypassing the property setters, so no change hook or PropertyChanged fires. A column
        /// missing from the dictionary leaves its value as it was.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Bezeichnung"))
                v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
            if (value.ContainsKey("Servername"))
                v_Servername.AssignValueQuietly(value["Servername"], "Servername");
            if (value.ContainsKey("Portnummer"))
                v_Portnummer.AssignValueQuietly(value["Portnummer"], "Portnummer");
            if (value.ContainsKey("Benutzername"))
                v_Benutzername.AssignValueQuietly(value["Benutzername"], "Benutzername");
            if (value.ContainsKey("Passwort"))
                v_Passwort.AssignValueQuietly(value["Passwort"], "Passwort");
            if (value.ContainsKey("Aktiv"))
                v_Aktiv.AssignValueQuietly(value["Aktiv"], "Aktiv");
            if (value.ContainsKey("HöchsteBereitsAbgefragteId"))
                v_HöchsteBereitsAbgefragteId.AssignValueQuietly(value["HöchsteBereitsAbgefragteId"],
                                                                "HöchsteBereitsAbgefragteId");
        }

        /// <summary>
        /// Appends one assignment per mailbox column after the base ones. The same seven columns
        /// appear in the same order in AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Bezeichnung");

            AddUpdateAssignment(assignments, "Servername");
            AddUpdateAssignment(assignments, "Portnummer");
            AddUpdateAssignment(assignments, "Benutzername");
            AddUpdateAssignment(assignments, "Passwort");
            AddUpdateAssignment(assignments, "Aktiv");
            AddUpdateAssignment(assignments, "HöchsteBereitsAbgefragteId");
        }

        /// <summary>
        /// Parameters are taken straight from the Value objects, so nulls are passed through as
        /// they are.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Bezeichnung", v_Bezeichnung.Value);

            AddDbParameter(parameters, "Servername", v_Servername.Value);
            AddDbParameter(parameters, "Portnummer", v_Portnummer.Value);
            AddDbParameter(parameters, "Benutzername", v_Benutzername.Value);
            AddDbParameter(parameters, "Passwort", v_Passwort.Value);
            AddDbParameter(parameters, "Aktiv", v_Aktiv.Value);
            AddDbParameter(parameters, "HöchsteBereitsAbgefragteId", v_HöchsteBereitsAbgefragteId.Value);
        }

        /// <summary>
        /// Only child elements whose names match a property are applied; other elements are
        /// ignored, and properties without an element keep their values. Values go through the
        /// setters, so the change hooks run, and strings are first shortened by
        /// adaptLengthOfStringProperty.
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
                    case "Bezeichnung":
                        Bezeichnung = adaptLengthOfStringProperty(childNode.Name, childValue);
                        break;
                    case "Servername":
                        Servername = adaptLengthOfStringProperty(childNode.Name, childValue);
                        break;
                    case "Portnummer":
                        Portnummer = Xml2IntegerValue(childValue);
                        break;
                    case "Benutzername":
                        Benutzername = adaptLengthOfStringProperty(childNode.Name, childValue);
                        break;
                    case "Passwort":
                        Passwort = adaptLengthOfStringProperty(childNode.Name, childValue);
                        break;
                    case "Aktiv":
                        Aktiv = Xml2BooleanValue(childValue);
                        break;
                    case "HöchsteBereitsAbgefragteId":
                        HöchsteBereitsAbgefragteId = Xml2IntegerValue(childValue);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one element per property under the names that UpdateFromXml switches on, so the
        /// output can be read back into another instance. Passwort is included.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteElement("Bezeichnung", Bezeichnung);
            writer.WriteElement("Servername", Servername);
            writer.WriteElement("Portnummer", Portnummer);
            writer.WriteElement("Benutzername", Benutzername);
            writer.WriteElement("Passwort", Passwort);
            writer.WriteElement("Aktiv", Aktiv);
            writer.WriteElement("HöchsteBereitsAbgefragteId", HöchsteBereitsAbgefragteId);
        }

        public override string EntityName {
            get { return "E-Mail-Postfach"; }
        }

        public static EMailPostfach NewObject() {
            return NewObject<EMailPostfach>();
        }

        /// <summary>
        /// Builds a map from label to Id. Without inverseAttributeName all EMailPostfach objects
        /// are used; otherwise only those whose inverseAttributeName column equals the Id of
        /// inverseAttributeTarget, and that Id is null when the target is not an Object. Objects
        /// without an Id are dropped. Each key is the object's ToString followed by its technical
        /// Id string, and a duplicate key makes ToDictionary throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null
            , object inverseAttributeTarget = null) {
            var inverseId = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<EMailPostfach>()
                    : ObjectsByValue<EMailPostfach>(
                        inverseAttributeName, inverseId))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault(0));
        }

        /// <summary>
        /// These static helpers forward to the generic base methods with EMailPostfach as the type
        /// argument, so callers get typed results without casts.
        /// </summary>
        public static IList<EMailPostfach> AllObjects(DatabaseSettings settings = null) {
            return AllObjects<EMailPostfach>(settings);
        }

        public static EMailPostfach ObjectById(int? id, DatabaseSettings settings = null) {
            return ObjectById<EMailPostfach>(id, settings);
        }

        public static EMailPostfach ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
            return ObjectByLoid<EMailPostfach>(loid, settings);
        }

        public static EMailPostfach OwnObject() {
            return OwnObject<EMailPostfach>();
        }

        public static IList<EMailPostfach> ObjectsByValue(string columnName, bool? value) {
            return ObjectsByValue<EMailPostfach>(columnName, value);
        }

        public static IList<EMailPostfach> ObjectsByValue(string columnName, Guid? value) {
            return ObjectsByValue<EMailPostfach>(columnName, value);
        }

        public static IList<EMailPostfach> ObjectsByValue(string columnName, DateTime? value) {
            return ObjectsByValue<EMailPostfach>(columnName, value);
        }

        public static IList<EMailPostfach> ObjectsByValue(string columnName, int? value) {
            return ObjectsByValue<EMailPostfach>(columnName, value);
        }

        public static IList<EMailPostfach> ObjectsByValue(string columnName, decimal? value) {
            return ObjectsByValue<EMailPostfach>(columnName, value);
        }

        public static IList<EMailPostfach> ObjectsByValue(string columnName, string value) {
            return ObjectsByValue<EMailPostfach>(columnName, value);
        }

        public static IList<EMailPostfach> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
            return ObjectsUsingSql<EMailPostfach>(sql, settings);
        }

        /// <summary>
        /// value is used only if it is a string; any other type turns into null through the as cast
        /// before the LIKE condition is built.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            return BuildSelectStatement(typeof(EMailPostfach), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value) {
            return BuildSelectStatement(typeof(EMailPostfach),
                new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// The BuildSelectStatement overloads funnel into the typed base call. A single
        /// OrderByColumn is wrapped in a one-element array, a null one stays null, and a missing
        /// table name is passed as null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition) {
            return BuildSelectStatement(typeof(EMailPostfach), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            return BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            return BuildSelectStatement(typeof(EMailPostfach), condition,
                orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            return BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns,
            string tableNameInSql) {
            return BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, tableNameInSql);
        }

        public static string TableName = "EMailPostfach";

        /// <summary>
        /// The five common object columns followed by the seven mailbox columns. AllColumnNames
        /// holds the same twelve names in the same order.
        /// </summary>
        public static readonly string[] ColumnNames = new[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Bezeichnung",
            "Servername",
            "Portnummer",
            "Benutzername",
            "Passwort",
            "Aktiv",
            "HöchsteBereitsAbgefragteId"
        };

        public static readonly string[] AllColumnNames = new[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Bezeichnung",
            "Servername",
            "Portnummer",
            "Benutzername",
            "Passwort",
            "Aktiv",
            "HöchsteBereitsAbgefragteId"
        };

        public static readonly string[] CompositionPropertyNames = new string[] {
        };

        public static readonly string IdentifyingAttributeName = "Servername";
    }
}
