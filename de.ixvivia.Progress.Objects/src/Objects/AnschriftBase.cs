/*
 * Maps one row of the Anschrift table to an object whose fields are each held in a value object
 * bound to a column, and moves those fields between the database, XML and copies. The constructor
 * binds the ten values, and the properties read and write through them under a lock. IsAmended,
 * ReinitValues and UpdateObjectFromPersistentValues walk the same set, while AddUpdateAssignments
 * and AddUpdateCommandParameters emit matching column names and parameters in one order.
 * References to Organisation, Adresse and Land are stored as Ids, and are resolved by Loid or a
 * text column when read from XML.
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
using Land = de.ixvivia.Share.Objects.Objects.Land;

namespace de.ixvivia.Progress.Objects.Objects
{
    public abstract class AnschriftBase : Object
    {
        public static readonly string TableName = "Anschrift";
        /// <summary>
        /// Lists the five base columns followed by this type's ten columns, in the order the value
        /// objects are created, assigned and written below; GetColumnNamesAsString reads this
        /// array.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Adresse", "Straße", "Hausnummer", "StraßeUndHausnummer", "Postleitzahl", "Ort", "Land", "MehrzeiligerText", "EinzeiligerText" };
        /// <summary>
        /// Holds the same fifteen names, in the same order, as ColumnNames.
        /// </summary>
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Adresse", "Straße", "Hausnummer", "StraßeUndHausnummer", "Postleitzahl", "Ort", "Land", "MehrzeiligerText", "EinzeiligerText" };
        /// <summary>
        /// Empty because an Anschrift owns no compositions, which matches
        /// GetCompositionObjectsCount returning a flat 1 and no composition write or delete being
        /// overridden here.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = { };
        public static readonly string IdentifyingAttributeName = "";

        public override string DbTableName => TableName;

        /// <summary>
        /// Counts only the record itself; AdresseBase adds this 1 to its own, so an Adresse with
        /// its Anschrift totals 2.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            return 1;
        }

        /// <summary>
        /// Reports progress before copying, then lets the base copy its part before the address
        /// fields are assigned.
        /// </summary>
        public virtual void DeepCopyFrom(Anschrift source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // The eight address fields are assigned in quiet mode. Organisation and Adresse are
            // not among them, and when an Adresse copies its Anschrift it sets Adresse afterwards.
            // A null source sets all eight to null.
            StartQuietMode();
            try
            {
                Straße = source?.Straße;
                Hausnummer = source?.Hausnummer;
                // The derived StraßeUndHausnummer and the two texts are taken over as stored
                // values rather than rebuilt from the parts.
                StraßeUndHausnummer = source?.StraßeUndHausnummer;
                Postleitzahl = source?.Postleitzahl;
                Ort = source?.Ort;
                Land = source?.Land;
                MehrzeiligerText = source?.MehrzeiligerText;
                EinzeiligerText = source?.EinzeiligerText;
            }
            finally
            {
                // In finally, so an exception from a setter still ends quiet mode.
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads the base part, then touches the references inside quiet mode and logs how long the
        /// whole call took.
        /// </summary>
        public override void DeepLoad()
        {
            var t0 = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // These checks only read the three reference properties and discard the result;
                // the string fields are not read here.
                if (Organisation == null) {}
                if (Adresse == null) {}
                if (Land == null) {}
            }
            finally
            {
                StopQuietMode();
                // Logged in finally, so a load that throws is timed and logged as well.
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), t0, ToString());
            }
        }

        protected AnschriftBase()
        {
            // Each value object is bound to this owner and to a column name from ColumnNames. The
            // three references pass false as an extra argument, which the string values do not
            // take.
            v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
            v_Adresse = new ReferenceByIdValue<Adresse>(this, "Adresse", false);
            v_Straße = new StringValue(this, "Straße");
            v_Hausnummer = new StringValue(this, "Hausnummer");
            v_StraßeUndHausnummer = new StringValue(this, "StraßeUndHausnummer");
            v_Postleitzahl = new StringValue(this, "Postleitzahl");
            v_Ort = new StringValue(this, "Ort");
            v_Land = new ReferenceByIdValue<Land>(this, "Land", false);
            v_MehrzeiligerText = new StringValue(this, "MehrzeiligerText");
            v_EinzeiligerText = new StringValue(this, "EinzeiligerText");
        }

        /// <summary>
        /// Reference setters assign only when the new object differs by Equals, so setting the same
        /// Organisation, Adresse or Land again leaves its value untouched; all setters lock on this
        /// instance.
        /// </summary>
        public Organisation Organisation { get => v_Organisation._Value; set { lock (this) { if (!Equals(v_Organisation._Value, value)) v_Organisation._Value = value; } } }
        public ReferenceByIdValue<Organisation> v_Organisation { get; }
        /// <summary>
        /// Back-reference to the owning Adresse; AdresseBase finds its Anschrift by this column and
        /// sets it after copying or XML import.
        /// </summary>
        public Adresse Adresse { get => v_Adresse._Value; set { lock (this) { if (!Equals(v_Adresse._Value, value)) v_Adresse._Value = value; } } }
        public ReferenceByIdValue<Adresse> v_Adresse { get; }
        /// <summary>
        /// String setters assign without comparing, so writing an equal string still goes through
        /// the value object.
        /// </summary>
        public string Straße { get => v_Straße._Value; set { lock (this) { v_Straße._Value = value; } } }
        public StringValue v_Straße { get; }
        public string Hausnummer { get => v_Hausnummer._Value; set { lock (this) { v_Hausnummer._Value = value; } } }
        public StringValue v_Hausnummer { get; }
        public string StraßeUndHausnummer { get => v_StraßeUndHausnummer._Value; set { lock (this) { v_StraßeUndHausnummer._Value = value; } } }
        public StringValue v_StraßeUndHausnummer { get; }
        public string Postleitzahl { get => v_Postleitzahl._Value; set { lock (this) { v_Postleitzahl._Value = value; } } }
        public StringValue v_Postleitzahl { get; }
        public string Ort { get => v_Ort._Value; set { lock (this) { v_Ort._Value = value; } } }
        public StringValue v_Ort { get; }
        public Land Land { get => v_Land._Value; set { lock (this) { if (!Equals(v_Land._Value, value)) v_Land._Value = value; } } }
        public ReferenceByIdValue<Land> v_Land { get; }
        public string MehrzeiligerText { get => v_MehrzeiligerText._Value; set { lock (this) { v_MehrzeiligerText._Value = value; } } }
        public StringValue v_MehrzeiligerText { get; }
        public string EinzeiligerText { get => v_EinzeiligerText._Value; set { lock (this) { v_EinzeiligerText._Value = value; } } }
        public StringValue v_EinzeiligerText { get; }

        /// <summary>
        /// Passes the amendment on to the referenced Organisation and Adresse, when set;
        /// AdresseBase.OnAmended in turn passes it to its Ansprechperson.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            Organisation?.OnAmended();
            Adresse?.OnAmended();
        }

        /// <summary>
        /// Short-circuits at the first amended part, checking the base before the ten values in
        /// column order; with no owned compositions there is nothing further to inspect.
        /// </summary>
        public override bool IsAmended()
        {
            return base.IsAmended() || v_Organisation.IsAmended() || v_Adresse.IsAmended() || v_Straße.IsAmended() || v_Hausnummer.IsAmended() || v_StraßeUndHausnummer.IsAmended() || v_Postleitzahl.IsAmended() || v_Ort.IsAmended() || v_Land.IsAmended() || v_MehrzeiligerText.IsAmended() || v_EinzeiligerText.IsAmended();
        }

        /// <summary>
        /// Reinitialises each of the ten values after the base; a value added to the constructor
        /// needs a line here too.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Organisation.Reinit();
            v_Adresse.Reinit();
            v_Straße.Reinit();
            v_Hausnummer.Reinit();
            v_StraßeUndHausnummer.Reinit();
            v_Postleitzahl.Reinit();
            v_Ort.Reinit();
            v_Land.Reinit();
            v_MehrzeiligerText.Reinit();
            v_EinzeiligerText.Reinit();
        }

        /// <summary>
        /// Refreshes the referenced Organisation and Adresse, when set; Land is not refreshed here.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            Organisation?.Refresh();
            Adresse?.Refresh();
        }

        /// <summary>
        /// Applies only keys present in the dictionary, quietly; for example, a dictionary holding
        /// just "Ort" and "Land" changes those two and keeps the other eight as they were.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
            if (value.ContainsKey("Adresse")) v_Adresse.AssignValueQuietly(value["Adresse"], "Adresse");
            if (value.ContainsKey("Straße")) v_Straße.AssignValueQuietly(value["Straße"], "Straße");
            if (value.ContainsKey("Hausnummer")) v_Hausnummer.AssignValueQuietly(value["Hausnummer"], "Hausnummer");
            if (value.ContainsKey("StraßeUndHausnummer")) v_StraßeUndHausnummer.AssignValueQuietly(value["StraßeUndHausnummer"], "StraßeUndHausnummer");
            if (value.ContainsKey("Postleitzahl")) v_Postleitzahl.AssignValueQuietly(value["Postleitzahl"], "Postleitzahl");
            if (value.ContainsKey("Ort")) v_Ort.AssignValueQuietly(value["Ort"], "Ort");
            if (value.ContainsKey("Land")) v_Land.AssignValueQuietly(value["Land"], "Land");
            if (value.ContainsKey("MehrzeiligerText")) v_MehrzeiligerText.AssignValueQuietly(value["MehrzeiligerText"], "MehrzeiligerText");
            if (value.ContainsKey("EinzeiligerText")) v_EinzeiligerText.AssignValueQuietly(value["EinzeiligerText"], "EinzeiligerText");
        }

        /// <summary>
        /// Adds the ten column names after the base ones; AddUpdateCommandParameters adds its
        /// parameters under the same names and in the same order.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Organisation");
            AddUpdateAssignment(assignments, "Adresse");
            AddUpdateAssignment(assignments, "Straße");
            AddUpdateAssignment(assignments, "Hausnummer");
            AddUpdateAssignment(assignments, "StraßeUndHausnummer");
            AddUpdateAssignment(assignments, "Postleitzahl");
            AddUpdateAssignment(assignments, "Ort");
            AddUpdateAssignment(assignments, "Land");
            AddUpdateAssignment(assignments, "MehrzeiligerText");
            AddUpdateAssignment(assignments, "EinzeiligerText");
        }

        /// <summary>
        /// References are written as their Id values, strings as they are.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Organisation", v_Organisation.Id);
            AddDbParameter(parameters, "Adresse", v_Adresse.Id);
            AddDbParameter(parameters, "Straße", Straße);
            AddDbParameter(parameters, "Hausnummer", Hausnummer);
            AddDbParameter(parameters, "StraßeUndHausnummer", StraßeUndHausnummer);
            AddDbParameter(parameters, "Postleitzahl", Postleitzahl);
            AddDbParameter(parameters, "Ort", Ort);
            AddDbParameter(parameters, "Land", v_Land.Id);
            AddDbParameter(parameters, "MehrzeiligerText", MehrzeiligerText);
            AddDbParameter(parameters, "EinzeiligerText", EinzeiligerText);
        }

        /// <summary>
        /// Handles each child element by name and ignores names not listed, so elements may come in
        /// any order and a missing element leaves its field unchanged.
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
                    case "Organisation":
                        // With a Loid, the Organisation is looked up by it and, if none matches,
                        // by the element text against Anzeige. Without a Loid the reference is
                        // cleared whatever the text holds. An unparsable Loid makes Guid.Parse
                        // throw.
                        Organisation = !string.IsNullOrEmpty(loid) ? ObjectByValue<Organisation>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Organisation>("Anzeige", value) : null;
                        break;
                    case "Adresse":
                        // Same lookup order for the owning Adresse.
                        Adresse = !string.IsNullOrEmpty(loid) ? ObjectByValue<Adresse>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Adresse>("Anzeige", value) : null;
                        break;
                    case "Straße":
                        Straße = value;
                        break;
                    case "Hausnummer":
                        Hausnummer = value;
                        break;
                    case "StraßeUndHausnummer":
                        // Taken as given in the element, not rebuilt from Straße and Hausnummer.
                        StraßeUndHausnummer = value;
                        break;
                    case "Postleitzahl":
                        Postleitzahl = value;
                        break;
                    case "Ort":
                        Ort = value;
                        break;
                    case "Land":
                        // Same order as above, but the fallback matches the text against the Name
                        // column of Land.
                        Land = !string.IsNullOrEmpty(loid) ? ObjectByValue<Land>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Land>("Name", value) : null;
                        break;
                    case "MehrzeiligerText":
                        MehrzeiligerText = value;
                        break;
                    case "EinzeiligerText":
                        EinzeiligerText = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the ten fields in column order, under element names that UpdateFromXml reads
        /// back; the three references go through WriteElement rather than being nested.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Organisation", Organisation);
            writer.WriteElement("Adresse", Adresse);
            writer.WriteElement("Straße", Straße);
            writer.WriteElement("Hausnummer", Hausnummer);
            writer.WriteElement("StraßeUndHausnummer", StraßeUndHausnummer);
            writer.WriteElement("Postleitzahl", Postleitzahl);
            writer.WriteElement("Ort", Ort);
            writer.WriteElement("Land", Land);
            writer.WriteElement("MehrzeiligerText", MehrzeiligerText);
            writer.WriteElement("EinzeiligerText", EinzeiligerText);
        }

        public override string EntityName => "Anschrift";

        /// <summary>
        /// Qualifies each name with the prefix, so prefix "s" gives "s.Id", "s.Loid" and so on,
        /// joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => prefix + "." + name).ToCommaSeparatedString(); }
        public static Anschrift NewObject() { return NewObject<Anschrift>(); }
        /// <summary>
        /// Without an attribute name all records are taken, otherwise those whose column holds the
        /// target's Id; a target that is not an Object gives a null Id. Records without an Id are
        /// dropped, and each key joins the display text with the technical Id string.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var targetId = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Anschrift>() : ObjectsByValue<Anschrift>(inverseAttributeName, targetId))
                .Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
        /// <summary>
        /// Typed wrappers over the generic base queries, with the type fixed to Anschrift.
        /// </summary>
        public static IList<Anschrift> AllObjects(DatabaseSettings settings = null) { return AllObjects<Anschrift>(settings); }
        public static Anschrift ObjectById(int? id, DatabaseSettings settings = null) { return ObjectById<Anschrift>(id, settings); }
        public static Anschrift ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return ObjectByLoid<Anschrift>(loid, settings); }
        public static Anschrift OwnObject() { return OwnObject<Anschrift>(); }
        public static IList<Anschrift> ObjectsByValue(string columnName, bool? value) { return ObjectsByValue<Anschrift>(columnName, value); }
        public static IList<Anschrift> ObjectsByValue(string columnName, Guid? value) { return ObjectsByValue<Anschrift>(columnName, value); }
        public static IList<Anschrift> ObjectsByValue(string columnName, DateTime? value) { return ObjectsByValue<Anschrift>(columnName, value); }
        public static IList<Anschrift> ObjectsByValue(string columnName, int? value) { return ObjectsByValue<Anschrift>(columnName, value); }
        public static IList<Anschrift> ObjectsByValue(string columnName, decimal? value) { return ObjectsByValue<Anschrift>(columnName, value); }
        public static IList<Anschrift> ObjectsByValue(string columnName, string value) { return ObjectsByValue<Anschrift>(columnName, value); }
        public static IList<Anschrift> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return ObjectsUsingSql<Anschrift>(sql, settings); }
        /// <summary>
        /// The value is cast with as, so a value that is not a string gives a null pattern.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) { return BuildSelectStatement(typeof(Anschrift), new LikeCondition(columnName, value as string)); }
        public static string BuildSelectStatement(string columnName, object value) { return BuildSelectStatement(typeof(Anschrift), new EqualCondition(new EqualColumn(columnName), value)); }
        /// <summary>
        /// The cast types the null as an OrderByColumn for overload resolution, passing no
        /// ordering.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition) { return BuildSelectStatement(typeof(Anschrift), condition, (OrderByColumn)null); }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) { return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns, null); }
        /// <summary>
        /// A null order column becomes a null list rather than a list holding null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) { return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns == null ? null : new[] { orderByColumns }, name); }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) { return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns, null); }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) { return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns, tableNameInSql); }
    }
}
