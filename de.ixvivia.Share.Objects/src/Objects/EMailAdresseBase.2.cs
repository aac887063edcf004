/*
 * Maps a record holding an address (kept in an EmailAddressValue), an Ansprechperson reference, a
 * Verwendungskategorie reference, the nullable BeiEmpfangAusblenden flag and a Bemerkung text onto
 * the EMailAdresse table and onto XML. The constructor creates one typed value holder per
 * property, and the public properties read and write through them. The SupportCompare members
 * report and reset changes through these holders. Persisted rows come in through
 * UpdateObjectFromPersistentValues, and updates go out through AddUpdateAssignments and
 * AddUpdateCommandParameters, which write references by their Id. The static members pass
 * EMailAdresse as the type argument to the generic base queries.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace de.ixvivia.Share.Objects.Objects
{
    public abstract class EMailAdresseBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        #region ObjectHelperCode
        public static readonly string TableName = "EMailAdresse";
        /// <summary>
        /// ColumnNames and AllColumnNames list the same ten columns in the same order: five
        /// inherited from the base and the five this class adds.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Ansprechperson",
            "Adresse",
            "Kategorie",
            "BeiEmpfangAusblenden",
            "Bemerkung",
        };
        public static readonly string[] AllColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Ansprechperson",
            "Adresse",
            "Kategorie",
            "BeiEmpfangAusblenden",
            "Bemerkung",
        };
        /// <summary>
        /// Empty, because this type owns no composition properties; DeleteCompositions and
        /// WriteSingleValueCompositions therefore add nothing to the base.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {
        };
        public static readonly string IdentifyingAttributeName = "";
        public override string DbTableName { get { return TableName; } }
        /// <summary>
        /// Always returns 1, whatever the object holds, since there are no compositions to add to
        /// the count.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int result = 1;
            return result;
        }
        #endregion
        #region ObjectDataCode
        /// <summary>
        /// Copies Adresse, Kategorie, BeiEmpfangAusblenden and Bemerkung after the base copy, and
        /// leaves Ansprechperson as it is. Every read goes through source?., so a null source sets
        /// these four properties to null, and the progress message becomes an empty string.
        /// </summary>
        public virtual void DeepCopyFrom(EMailAdresse source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage("" + source);
            base.DeepCopyFrom(source);
            // The four assignments run while quiet mode is on, and the finally block turns it off
            // again even if a setter throws.
            StartQuietMode();
            try
            {
                this.Adresse = source?.Adresse;
                Kategorie = source?.Kategorie;
                BeiEmpfangAusblenden = source?.BeiEmpfangAusblenden;
                Bemerkung = source?.Bemerkung;
            }
            finally
            {
                StopQuietMode();
            }
        }
        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration also covers the
            // base loading.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue) { }
                if (!Loid.HasValue) { }
                if (!CreatedOn.HasValue) { }
                if (!UpdatedOn.HasValue) { }
                if (!SortKey.HasValue) { }
                if (Ansprechperson == null) { }
                if (Adresse == null) { }
                if (Kategorie == null) { }
                if (BeiEmpfangAusblenden == null) { }
                if (Bemerkung == null) { }
            }
            finally
            {
                StopQuietMode();
                // Runs inside finally, so the duration is logged even when loading throws.
                Logging.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }
        /// <summary>
        /// Each holder gets this object and the column name it stands for; the names match the keys
        /// read in UpdateObjectFromPersistentValues and the columns added in AddUpdateAssignments.
        /// </summary>
        protected EMailAdresseBase()
            : base()
        {
            v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson", false);
            v_Adresse = new EmailAddressValue(this, "Adresse");
            v_Kategorie = new ReferenceByIdValue<Verwendungskategorie>(this, "Kategorie", false);
            v_BeiEmpfangAusblenden = new BooleanValue(this, "BeiEmpfangAusblenden");
            v_Bemerkung = new StringValue(this, "Bemerkung");
        }
        public Ansprechperson Ansprechperson
        {
            get { return v_Ansprechperson._Value; }
            set
            {
                // All setters lock on the instance, so concurrent writes to the same object run
                // one after another.
                lock (this)
                {
                    // The holder is written only when the new reference differs by object.Equals.
                    // Assigning the same object again leaves the holder untouched, which the
                    // Adresse, BeiEmpfangAusblenden and Bemerkung setters do not do.
                    if (!object.Equals(v_Ansprechperson._Value, value)) v_Ansprechperson._Value = value;
                }
            }
        }
        /// <summary>
        /// The getter is public but only the constructor sets it, so the holder stays the same for
        /// the object's lifetime.
        /// </summary>
        public ReferenceByIdValue<Ansprechperson> v_Ansprechperson
        {
            get;
            private set;
        }
        public string Adresse
        {
            get { return v_Adresse._Value; }
            set
            {
                lock (this)
                {
                    v_Adresse._Value = value;
                }
            }
        }
        public EmailAddressValue v_Adresse
        {
            get;
            private set;
        }
        public Verwendungskategorie Kategorie
        {
            get { return v_Kategorie._Value; }
            set
            {
                lock (this)
                {
                    // As with Ansprechperson, the holder is written only when the new reference is
                    // not equal to the current one.
                    if (!object.Equals(v_Kategorie._Value, value)) v_Kategorie._Value = value;
                }
            }
        }
        public ReferenceByIdValue<Verwendungskategorie> v_Kategorie
        {
            get;
            private set;
        }
        public bool? BeiEmpfangAusblenden
        {
            get { return v_BeiEmpfangAusblenden._Value; }
            set
            {
                lock (this)
                {
                    v_BeiEmpfangAusblenden._Value = value;
                }
            }
        }
        public BooleanValue v_BeiEmpfangAusblenden
        {
            get;
            private set;
        }
        public string Bemerkung
        {
            get { return v_Bemerkung._Value; }
            set
            {
                lock (this)
                {
                    v_Bemerkung._Value = value;
                }
            }
        }
        public StringValue v_Bemerkung
        {
            get;
            private set;
        }
        #endregion
        #region SupportCompare
        public override void OnAmended()
        {
            base.OnAmended();
            // Passes the amendment on to the referenced Ansprechperson, if there is one; nothing
            // is passed on to Kategorie.
            Ansprechperson?.OnAmended();
        }
        /// <summary>
        /// Returns true at the first changed part, checking the base first and then each holder in
        /// declaration order; it returns false only when none of them reports a change.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Ansprechperson.IsAmended()) return true;
            if (v_Adresse.IsAmended()) return true;
            if (v_Kategorie.IsAmended()) return true;
            if (v_BeiEmpfangAusblenden.IsAmended()) return true;
            if (v_Bemerkung.IsAmended()) return true;
            return false;
        }
        public override void ReinitValues()
        {
            // The base values are reinitialised first, then each of the five holders in turn.
            base.ReinitValues();
            v_Ansprechperson.Reinit();
            v_Adresse.Reinit();
            v_Kategorie.Reinit();
            v_BeiEmpfangAusblenden.Reinit();
            v_Bemerkung.Reinit();
        }
        #endregion
        #region Date handling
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
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Only the Ansprechperson reference is refreshed; Kategorie is left as loaded.
            Ansprechperson?.Refresh();
        }
        /// <summary>
        /// Only keys present in the dictionary are assigned. A missing key leaves that property
        /// unchanged, while a key present with a null value is still passed to its holder.
        /// AssignValueQuietly is used here instead of the property setters.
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
        /// Must name the same columns as AddUpdateCommandParameters so that each assignment has a
        /// matching parameter.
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
            // References are written by the holder's Id rather than by the object, so a null
            // reference gives whatever Id the holder reports.
            AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
            AddDbParameter(parameters, "Adresse", Adresse);
            AddDbParameter(parameters, "Kategorie", v_Kategorie.Id);
            AddDbParameter(parameters, "BeiEmpfangAusblenden", BeiEmpfangAusblenden);
            AddDbParameter(parameters, "Bemerkung", Bemerkung);
        }
        #endregion
        #region XmlReadWrite
        /// <summary>
        /// Each child element is matched by its name, so order does not matter, and elements with
        /// other names are ignored. Values go through the property setters, not through
        /// AssignValueQuietly.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            foreach (XmlNode child in node.ChildNodes)
            {
                // For reference elements the inner text is used only as a fallback lookup value;
                // for the other elements it is the value itself.
                string name = child.InnerText;
                string loid = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    case "Ansprechperson":
                        // With a non-empty Loid attribute, the reference is looked up by Loid
                        // first and by Anzeige text second. Guid.Parse throws FormatException on a
                        // malformed Loid. Without a Loid attribute the reference becomes null,
                        // even when the element has text.
                        Ansprechperson = !string.IsNullOrEmpty(loid)
                            ? ObjectByValue<Ansprechperson>("Loid", (Guid?)Guid.Parse(loid)) ?? ObjectByValue<Ansprechperson>("Anzeige", name)
                            : null;
                        break;
                    case "Adresse":
                        Adresse = name;
                        break;
                    case "Kategorie":
                        // Same lookup as Ansprechperson, except that the fallback matches the
                        // Bezeichnung column.
                        Kategorie = !string.IsNullOrEmpty(loid)
                            ? ObjectByValue<Verwendungskategorie>("Loid", (Guid?)Guid.Parse(loid)) ?? ObjectByValue<Verwendungskategorie>("Bezeichnung", name)
                            : null;
                        break;
                    case "BeiEmpfangAusblenden":
                        // bool.Parse accepts "True" or "false" in any letter case and throws
                        // FormatException on other text; empty text gives null.
                        BeiEmpfangAusblenden = (!string.IsNullOrEmpty(name)) ? bool.Parse(name) : (bool?)null;
                        break;
                    case "Bemerkung":
                        Bemerkung = name;
                        break;
                }
            }
        }
        /// <summary>
        /// Writes the element names that UpdateFromXml handles, so the output can be read back in.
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
        #endregion
        public override string EntityName
        {
            get { return "E-Mail-Adresse"; }
        }
        #region Creator
        public static EMailAdresse NewObject()
        {
            return NewObject<EMailAdresse>();
        }
        #endregion
        #region Selection
        /// <summary>
        /// Liefert ein Dictionary mit allen Objekten, bei denen der Schlüssel der Name ist, und der Wert die ID.
        /// Mit "inverseElementName" kann eine Rückbeziehung angegeben werden - nützlich wenn eine Liste für einen bestimmten Kontext benötigt wird (Objekte einer Kompositions-Beziehung).
        /// </summary>
        /// <param name="inverseAttributeName">Rückbeziehung im EasyTable-Schema.</param>
        /// <param name="inverseAttributeTarget">Wert der Rückbeziehung.</param>
        /// <returns></returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // If the target is not a de.ixvivia.Charis.Objects.Abstract.Object, inverseId is null
            // and the query filters on a null value.
            int? inverseId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            // Objects without an Id are skipped. Each key is the object's ToString text, a space
            // and the technical form of its Id, so including the Id keeps keys apart when two
            // objects show the same text. ToDictionary throws ArgumentException on a duplicate
            // key.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<EMailAdresse>() : ObjectsByValue<EMailAdresse>(inverseAttributeName, inverseId))
                .Where(x => x.Id != null)
                .ToDictionary(
                    x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()),
                    x => x.Id.GetValueOrDefault()
                    );
        }
        public static IList<EMailAdresse> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<EMailAdresse>(settings: settings);
        }
        public static EMailAdresse ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<EMailAdresse>(id, settings: settings);
        }
        public static EMailAdresse ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<EMailAdresse>(loid, settings: settings);
        }
        public static EMailAdresse OwnObject()
        {
            return OwnObject<EMailAdresse>();
        }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }
        public static IList<EMailAdresse> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }
        public static IList<EMailAdresse> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<EMailAdresse>(sql, settings: settings);
        }
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // value is cast with as string, so any non-string value reaches LikeCondition as null.
            return BuildSelectStatement(typeof(EMailAdresse), new LikeCondition(columnName, value as string));
        }
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(EMailAdresse), new EqualCondition(new EqualColumn(columnName), value));
        }
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(EMailAdresse), condition, (OrderByColumn)null);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns, null);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, while null stays null
            // instead of becoming an empty list.
            return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name );
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns, null);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
}
