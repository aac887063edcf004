/*
 * Persistent e-mail address record that refers to a contact person (Ansprechperson) and a usage
 * category (Verwendungskategorie), and keeps its five own fields in value objects bound by column
 * name. The constructor creates those value objects, and every property reads or writes through
 * them. Database rows fill them quietly through UpdateObjectFromPersistentValues, and updates are
 * written through AddUpdateAssignments and AddUpdateCommandParameters, which use the same column
 * names in the same order. The XML methods map each field to an element named after its column.
 * The static helpers pass EMailAdresse as the type to the generic query and statement builders of
 * the base Object.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Verwendungskategorie = de.ixvivia.Share.Objects.Objects.Verwendungskategorie;

namespace de.ixvivia.Progress.Objects.Objects
{
    public abstract class EMailAdresseBase : Object
    {
        public static readonly string TableName = "EMailAdresse";
        /// <summary>
        /// Stored columns in select order. The first five are not declared in this class; the rest
        /// match the value objects made in the constructor.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Adresse", "Kategorie", "BeiEmpfangAusblenden", "Bemerkung" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Adresse", "Kategorie", "BeiEmpfangAusblenden", "Bemerkung" };
        /// <summary>
        /// Empty because this record owns no composition collections, which is why
        /// GetCompositionObjectsCount counts only the record itself.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = { };
        public static readonly string IdentifyingAttributeName = "";

        public override string DbTableName => TableName;

        public int GetCompositionObjectsCount()
        {
            return 1;
        }

        /// <summary>
        /// Progress is reported before the copy, so the message names the source. A null source
        /// sets the four copied fields to null. Ansprechperson is not copied, so the target keeps
        /// its own contact person reference.
        /// </summary>
        public virtual void DeepCopyFrom(EMailAdresse source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode keeps per-field change handling from firing during the bulk overwrite.
            // The finally block ends it even if a setter throws.
            StartQuietMode();
            try
            {
                Adresse = source?.Adresse;
                Kategorie = source?.Kategorie;
                BeiEmpfangAusblenden = source?.BeiEmpfangAusblenden;
                Bemerkung = source?.Bemerkung;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// The elapsed time is logged in finally, so it is recorded even when loading throws.
        /// Because t0 is taken before base.DeepLoad, the logged time includes the base load.
        /// </summary>
        public override void DeepLoad()
        {
            var t0 = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // These checks do nothing; reading the two references is their only effect.
                if (Ansprechperson == null) {}
                if (Kategorie == null) {}
            }
            finally
            {
                StopQuietMode();
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), t0, ToString());
            }
        }

        /// <summary>
        /// Each value object is registered under its column name. That name is the key used by the
        /// row mapping, the update statement, the XML code and change detection.
        /// </summary>
        protected EMailAdresseBase()
        {
            v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson", false);
            v_Adresse = new EmailAddressValue(this, "Adresse");
            v_Kategorie = new ReferenceByIdValue<Verwendungskategorie>(this, "Kategorie", false);
            v_BeiEmpfangAusblenden = new BooleanValue(this, "BeiEmpfangAusblenden");
            v_Bemerkung = new StringValue(this, "Bemerkung");
        }

        /// <summary>
        /// The two reference setters assign only when Equals reports a difference, so setting the
        /// same object again is not a change. The other setters always assign. All setters lock on
        /// this instance.
        /// </summary>
        public Ansprechperson Ansprechperson { get => v_Ansprechperson._Value; set { lock (this) { if (!Equals(v_Ansprechperson._Value, value)) v_Ansprechperson._Value = value; } } }
        public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }
        public string Adresse { get => v_Adresse._Value; set { lock (this) { v_Adresse._Value = value; } } }
        public EmailAddressValue v_Adresse { get; }
        public Verwendungskategorie Kategorie { get => v_Kategorie._Value; set { lock (this) { if (!Equals(v_Kategorie._Value, value)) v_Kategorie._Value = value; } } }
        public ReferenceByIdValue<Verwendungskategorie> v_Kategorie { get; }
        public bool? BeiEmpfangAusblenden { get => v_BeiEmpfangAusblenden._Value; set { lock (this) { v_BeiEmpfangAusblenden._Value = value; } } }
        public BooleanValue v_BeiEmpfangAusblenden { get; }
        public string Bemerkung { get => v_Bemerkung._Value; set { lock (this) { v_Bemerkung._Value = value; } } }
        public StringValue v_Bemerkung { get; }

        /// <summary>
        /// Also calls OnAmended on the referenced contact person, so amending an address reaches
        /// its owner. Nothing happens if no person is set.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            Ansprechperson?.OnAmended();
        }

        /// <summary>
        /// True as soon as the base part or any one field reports a change; later fields are not
        /// checked once one does.
        /// </summary>
        public override bool IsAmended()
        {
            return base.IsAmended() || v_Ansprechperson.IsAmended() || v_Adresse.IsAmended() || v_Kategorie.IsAmended() || v_BeiEmpfangAusblenden.IsAmended() || v_Bemerkung.IsAmended();
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Ansprechperson.Reinit();
            v_Adresse.Reinit();
            v_Kategorie.Reinit();
            v_BeiEmpfangAusblenden.Reinit();
            v_Bemerkung.Reinit();
        }

        /// <summary>
        /// Refreshes the referenced contact person when one is set. The category reference is left
        /// alone.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            Ansprechperson?.Refresh();
        }

        /// <summary>
        /// Only keys present in the row are assigned, so a partial row leaves the other fields as
        /// they were. Quiet assignment does not count as a change.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Ansprechperson")) v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson");
            if (value.ContainsKey("Adresse")) v_Adresse.AssignValueQuietly(value["Adresse"], "Adresse");
            if (value.ContainsKey("Kategorie")) v_Kategorie.AssignValueQuietly(value["Kategorie"], "Kategorie");
            if (value.ContainsKey("BeiEmpfangAusblenden")) v_BeiEmpfangAusblenden.AssignValueQuietly(value["BeiEmpfangAusblenden"], "BeiEmpfangAusblenden");
            if (value.ContainsKey("Bemerkung")) v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
        }

        /// <summary>
        /// These column names must match AddUpdateCommandParameters one for one and in the same
        /// order.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Ansprechperson");
            AddUpdateAssignment(assignments, "Adresse");
            AddUpdateAssignment(assignments, "Kategorie");
            AddUpdateAssignment(assignments, "BeiEmpfangAusblenden");
            AddUpdateAssignment(assignments, "Bemerkung");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Both references are written as the ids held by their value objects, not as objects.
            AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
            AddDbParameter(parameters, "Adresse", Adresse);
            AddDbParameter(parameters, "Kategorie", v_Kategorie.Id);
            AddDbParameter(parameters, "BeiEmpfangAusblenden", BeiEmpfangAusblenden);
            AddDbParameter(parameters, "Bemerkung", Bemerkung);
        }

        /// <summary>
        /// Child elements with other names are ignored, and fields without an element keep their
        /// current value.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var value = childNode.InnerText;
                var loid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Ansprechperson":
                        // The person is looked up by the Loid attribute first, then by its Anzeige
                        // text. With no Loid attribute the reference is cleared, even if text is
                        // present. A malformed Loid makes Guid.Parse throw before the text
                        // fallback runs.
                        Ansprechperson = !string.IsNullOrEmpty(loid) ? ObjectByValue<Ansprechperson>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Ansprechperson>("Anzeige", value) : null;
                        break;
                    case "Adresse":
                        Adresse = value;
                        break;
                    case "Kategorie":
                        // Same scheme as Ansprechperson, but the fallback matches the category's
                        // Bezeichnung.
                        Kategorie = !string.IsNullOrEmpty(loid) ? ObjectByValue<Verwendungskategorie>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Verwendungskategorie>("Bezeichnung", value) : null;
                        break;
                    case "BeiEmpfangAusblenden":
                        // Empty text clears the flag. bool.Parse accepts "true" or "False" in any
                        // case, and any other text throws FormatException.
                        BeiEmpfangAusblenden = !string.IsNullOrEmpty(value) ? bool.Parse(value) : (bool?)null;
                        break;
                    case "Bemerkung":
                        Bemerkung = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Element names equal the column names that UpdateFromXml switches on, so written XML can
        /// be read back.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Ansprechperson", Ansprechperson);
            writer.WriteElement("Adresse", Adresse);
            writer.WriteElement("Kategorie", Kategorie);
            writer.WriteElement("BeiEmpfangAusblenden", BeiEmpfangAusblenden);
            writer.WriteElement("Bemerkung", Bemerkung);
        }

        public override string EntityName => "EMailAdresse";

        /// <summary>
        /// Prefixes each column with the given alias, e.g. prefix "e" gives "e.Id", "e.Loid" and so
        /// on, joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => prefix + "." + name).ToCommaSeparatedString(); }
        public static EMailAdresse NewObject() { return NewObject<EMailAdresse>(); }
        /// <summary>
        /// Without an attribute name, every record is listed. With one, records are filtered by the
        /// target's Id, and a target that is not an Object filters by null. Records without an Id
        /// are skipped. Each key is the display text plus the technical id.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var targetId = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<EMailAdresse>() : ObjectsByValue<EMailAdresse>(inverseAttributeName, targetId))
                .Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
        public static IList<EMailAdresse> AllObjects(DatabaseSettings settings = null) { return AllObjects<EMailAdresse>(settings); }
        public static EMailAdresse ObjectById(int? id, DatabaseSettings settings = null) { return ObjectById<EMailAdresse>(id, settings); }
        public static EMailAdresse ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return ObjectByLoid<EMailAdresse>(loid, settings); }
        public static EMailAdresse OwnObject() { return OwnObject<EMailAdresse>(); }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, bool? value) { return ObjectsByValue<EMailAdresse>(columnName, value); }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, Guid? value) { return ObjectsByValue<EMailAdresse>(columnName, value); }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, DateTime? value) { return ObjectsByValue<EMailAdresse>(columnName, value); }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, int? value) { return ObjectsByValue<EMailAdresse>(columnName, value); }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, decimal? value) { return ObjectsByValue<EMailAdresse>(columnName, value); }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, string value) { return ObjectsByValue<EMailAdresse>(columnName, value); }
        public static IList<EMailAdresse> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return ObjectsUsingSql<EMailAdresse>(sql, settings); }
        /// <summary>
        /// A value that is not a string becomes null in the LIKE condition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) { return BuildSelectStatement(typeof(EMailAdresse), new LikeCondition(columnName, value as string)); }
        public static string BuildSelectStatement(string columnName, object value) { return BuildSelectStatement(typeof(EMailAdresse), new EqualCondition(new EqualColumn(columnName), value)); }
        /// <summary>
        /// The cast selects the overload that takes a single order column.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition) { return BuildSelectStatement(typeof(EMailAdresse), condition, (OrderByColumn)null); }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) { return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns, null); }
        /// <summary>
        /// A single order column is wrapped in an array, while a null one stays null instead of
        /// becoming an array holding null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) { return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns == null ? null : new[] { orderByColumns }, name); }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) { return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns, null); }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) { return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns, tableNameInSql); }
    }
}
