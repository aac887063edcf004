/*
 * Maps the Templateinhalt table to an abstract persistent object with a memo text column Inhalt, a
 * reference to a Template by id, and a cached display string Anzeige that subclasses compute.
 * Inhalt is left out of the default column list and is loaded lazily: the first read of a null
 * value rereads the whole row. Each column travels through its value holder into update
 * assignments and command parameters, and is filled from persistent dictionaries, XML and data
 * objects. Static helpers pass the Templateinhalt type and table name to the generic base queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Assist.Objects.Objects
{
    /// <summary>
    /// Subclasses must supply GetAnzeige, whose result is cached in anzeige and used by ToString,
    /// WriteXml and ToDataObject.
    /// </summary>
    public abstract class TemplateinhaltBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Cache for Anzeige; null means not yet computed, and RefreshDynamicValues clears it so
        /// the next read recomputes.
        /// </summary>
        protected string anzeige;

        #region Diverse

        public override string DbTableName { get { return "Templateinhalt"; } }

        /// <summary>
        /// Reading Anzeige can call GetAnzeige on a cache miss, so ToString may compute the display
        /// text; the base text is used only when GetAnzeige yields null.
        /// </summary>
        public override string ToString()
        {
            // via object members
            if (Anzeige != null)
                return Anzeige.ToString();

            return base.ToString();
        }

        /// <summary>
        /// Counts only this object, since CompositionPropertyNames is empty and there are no
        /// composed children to add.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1; // object itself

            return count;
        }

        #endregion Diverse

        #region Manipulation

        /// <summary>
        /// Copies the base values first, then Inhalt and Template in quiet mode; with a null source
        /// both become null and the progress message is null. Reading source.Inhalt may itself load
        /// the source row.
        /// </summary>
        public virtual void DeepCopyFrom(Templateinhalt source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            // values

            this.DeepCopyFrom((de.ixvivia.Charis.Objects.Abstract.Object)source);

            // own code

            StartQuietMode();

            // The finally block ends quiet mode even if an assignment throws.
            try
            {
                this.Inhalt = source?.Inhalt;
                this.Template = source?.Template;
            }
            finally
            {
                StopQuietMode();
            }
        }

        #endregion Manipulation

        #region MetaData

        /// <summary>
        /// The empty if bodies only make each getter run once, so Inhalt's getter reads all columns
        /// while the memo is still null.
        /// </summary>
        public override void DeepLoad()
        {
            var tracingStart = DateTime.Now;

            // object itself
            base.DeepLoad();

            StartQuietMode();

            try
            {
                if (Id == null) { }
                if (Loid == null) { }
                if (CreatedOn == null) { }
                if (UpdatedOn == null) { }
                if (SortKey == null) { }
                if (Inhalt == null) { }
                if (Template == null) { }
            }
            finally
            {
                StopQuietMode();

                // ToString here may compute Anzeige as part of the logged text.
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), tracingStart, this.ToString());
            }
        }



        #endregion MetaData

        #region Created

        /// <summary>
        /// The column names given to the holders are the keys used by
        /// UpdateObjectFromPersistentValues, AddUpdateAssignment and AddDbParameter.
        /// </summary>
        protected TemplateinhaltBase()
        {
            this.v_Inhalt = new MemoValue(this, "Inhalt");
            this.v_Template = new ReferenceByIdValue<Template>(this, "Template", false);

        }

        #endregion Created

        #region Attributes

        #region Inhalt

        /// <summary>
        /// Inhalt is in AllColumnNames but not in ColumnNames, so ordinary queries leave it null.
        /// The first read of a null value sets ReadAllColumns, rereads the row and calls OnAmended.
        /// Later reads return directly, including when the column is null in the database, because
        /// ReadAllColumns is then true.
        /// </summary>
        public string Inhalt
        {
            get
            {
                // value already there ?
                if (this.v_Inhalt._Value != null)
                    return this.v_Inhalt._Value;

                // all attributes already loaded
                if (ReadAllColumns)
                    return this.v_Inhalt._Value;

                // load all attributes
                ReadAllColumns = true;
                // ReadAllColumns is set before the reread, so a nested read of Inhalt during
                // loading returns the current value instead of reading again.
                base.ReadFromDatabase();
                this.OnAmended();

                return this.v_Inhalt._Value;
            }
            set
            {
                // Unlike Template, the value is assigned even when it is unchanged.
                this.v_Inhalt._Value =  value;
            }
        }

        public MemoValue v_Inhalt { get; }

        #endregion Inhalt

        #region Template

        public Template Template
        {
            get { return this.v_Template._Value; }
            // Assigns only when object.Equals reports a different Template, so setting the same
            // one again leaves the holder untouched.
            set { if (!object.Equals(this.v_Template._Value, value)) this.v_Template._Value = value; }
        }

        public ReferenceByIdValue<Template> v_Template { get; }

        #endregion Template

        #region Anzeige

        /// <summary>
        /// A null result from GetAnzeige is not cached, so GetAnzeige runs on every read until it
        /// returns a value.
        /// </summary>
        public string Anzeige
        {
            get
            {
                if (this.anzeige != null)
                    return this.anzeige;

                this.anzeige = GetAnzeige();
                return this.anzeige;
            }
        }

        public abstract string GetAnzeige();

        #endregion Anzeige

        #endregion Attributes

        #region Manipulation core

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Reports a change if the base or either holder has one; the anzeige cache is not
        /// consulted.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;

            if (this.v_Inhalt.IsAmended()) return true;
            if (this.v_Template.IsAmended()) return true;

            return false;
        }

        /// <summary>
        /// Each holder needs its own Reinit call here; a column added to the class without one
        /// keeps its old state.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();

            this.v_Inhalt.Reinit();
            this.v_Template.Reinit();
        }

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

        /// <summary>
        /// Dropping anzeige makes the next Anzeige read call GetAnzeige again, so the display text
        /// follows changed values.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();

            this.anzeige = null;
        }

        #endregion Manipulation core

        #region Persistence support

        /// <summary>
        /// Only keys present in the dictionary are assigned, so a row read with ColumnNames alone
        /// leaves v_Inhalt as it was.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Inhalt")) this.v_Inhalt.AssignValueQuietly(value["Inhalt"], "Inhalt");
            if (value.ContainsKey("Template")) this.v_Template.AssignValueQuietly(value["Template"], "Template");
        }

        /// <summary>
        /// The column names must match those used in AddUpdateCommandParameters so each assignment
        /// has its parameter.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            base.AddUpdateAssignment(assignments, "Inhalt");
            base.AddUpdateAssignment(assignments, "Template");
        }

        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            // Uses the Inhalt property rather than the raw holder value, so a memo that was never
            // read is loaded first instead of being written back as null.
            base.AddDbParameter(parameters, "Inhalt", Inhalt);
            // The reference is stored by its id, not by Loid.
            base.AddDbParameter(parameters, "Template", this.v_Template.Id);
        }
        #endregion Persistence support

        #region Xml

        /// <summary>
        /// Applies child elements by name in quiet mode; unknown names, including the Anzeige
        /// element that WriteXml emits, are ignored.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();

            try
            {
                foreach (XmlNode element in node.ChildNodes)
                {
                    var value = element.InnerText;
                    var loidAttribute = element.Attributes?["Loid"]?.Value;

                    switch (element.Name)
                    {
                        // Empty text clears Loid, otherwise the text is parsed as a Guid and
                        // throws on a bad format; the object is then written to the database at
                        // once.
                        case "Loid": if (!string.IsNullOrEmpty(value)) Loid = new Guid(value); else Loid = null; WriteToDatabase(true); break; // ggf. Fix falsches Format
                        case "Inhalt": Inhalt = value; break;
                        // Looks up Template by the Loid attribute when one is present; if there is
                        // none or nothing is found, it matches the element text against the
                        // Bezeichnung column, and null results when both fail.
                        case "Template": this.Template = (!string.IsNullOrEmpty(loidAttribute) ? Template.ObjectByValue<Template>("Loid", Guid.Parse(loidAttribute)) : null) ?? Template.ObjectByValue<Template>("Bezeichnung", value); break;

                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Inhalt goes through its getter, so writing XML may load the memo; Anzeige is output only
        /// and is not read back.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteElement("Inhalt", this.Inhalt);
            writer.WriteElement("Template", this.Template);
            writer.WriteElement("Anzeige", this.Anzeige);
        }

        #endregion Xml

        #region DataObject

        /// <summary>
        /// The Template reference becomes its Loid, or null when no Template is set, and Anzeige is
        /// computed if not yet cached.
        /// </summary>
        public Assist.Objects.DataObjects.Templateinhalt ToDataObject()
        {
            var result = new Assist.Objects.DataObjects.Templateinhalt();
            result.Id = Id;
            result.Loid = Loid;
            result.CreatedOn = CreatedOn;
            result.UpdatedOn = UpdatedOn;
            result.SortKey = SortKey;
            result.Inhalt = Inhalt;
            result.Template = Template?.Loid;
            result.Anzeige = Anzeige;

            return result;
        }

        /// <summary>
        /// Id, SortKey and Anzeige are not copied back; Template is resolved through its Loid.
        /// </summary>
        public void UpdateFromDataObject(Assist.Objects.DataObjects.Templateinhalt from)
        {
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            this.Inhalt = from.Inhalt;
            this.Template = Template.ObjectByLoid<Template>(from.Template);
        }
        #endregion DataObject

        #region Static

        public static readonly String TableName = "Templateinhalt";
        /// <summary>
        /// ColumnNames omits Inhalt and feeds GetColumnNamesAsString for ordinary selects;
        /// AllColumnNames includes it.
        /// </summary>
        public static readonly String[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Template" };
        public static readonly String[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Inhalt", "Template" };
        public static readonly String[] CompositionPropertyNames = { };
        /// <summary>
        /// Anzeige is also the text ToString returns, and so the label part of the KeyIdMap keys.
        /// </summary>
        public static readonly String IdentifyingAttributeName = "Anzeige";

        public override string EntityName
        {
            get { return "Templateinhalt"; }
        }

        public static string GetColumnNamesAsString(string prefix)
        {
            // Example: prefix "x" gives x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn],
            // x.[SortKey], x.[Template], joined by commas.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static Templateinhalt NewObject()
        {
            return NewObject<Templateinhalt>();
        }

        /// <summary>
        /// Keys are the object's ToString followed by its technical id text, and values are the Id;
        /// objects without an Id are skipped. With an inverse attribute name, rows are filtered by
        /// the target's Id, and a target that is not such an object filters by null.
        /// </summary>
        public static IDictionary<String, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? inverseAttributeTargetId = ((inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id);

            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Gesamte Tabelle - kann viele Datensätze enthalten !
        /// </summary>
        public static IList<Templateinhalt> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Templateinhalt>(settings);
        }

        public static IList<Templateinhalt> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most ten rows ordered by UpdatedOn then Id, without Inhalt since only
            // ColumnNames are selected. additionalConditions follows the always-true 1=1, so it
            // must begin with its own and; knownUpTo and knownUpToId go to
            // GetKnownUpToSqlCondition for alias x.
            var sql = $@"select top 10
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
    x.Id asc";

            return ObjectsUsingSql(sql);
        }

        public static Templateinhalt ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Templateinhalt>(id, settings);
        }

        public static Templateinhalt ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Templateinhalt>(loid, settings);
        }

        public static Templateinhalt OwnObject()
        {
            return OwnObject<Templateinhalt>();
        }

        /// <summary>
        /// Enthält alle Instanzen für einen ganz bestimmten Wert/Spalte.
        /// </summary>
        public static IList<Templateinhalt> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Templateinhalt>(columnName, value);
        }

        /// <summary>
        /// Enthält alle Instanzen für einen ganz bestimmten Wert/Spalte.
        /// </summary>
        public static IList<Templateinhalt> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Templateinhalt>(columnName, value);
        }

        /// <summary>
        /// Enthält alle Instanzen für einen ganz bestimmten Wert/Spalte.
        /// </summary>
        public static IList<Templateinhalt> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Templateinhalt>(columnName, value);
        }

        /// <summary>
        /// Enthält alle Instanzen für einen ganz bestimmten Wert/Spalte.
        /// </summary>
        public static IList<Templateinhalt> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Templateinhalt>(columnName, value);
        }

        /// <summary>
        /// Enthält alle Instanzen für einen ganz bestimmten Wert/Spalte.
        /// </summary>
        public static IList<Templateinhalt> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Templateinhalt>(columnName, value);
        }

        /// <summary>
        /// Enthält alle Instanzen für einen ganz bestimmten Wert/Spalte.
        /// </summary>
        public static IList<Templateinhalt> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Templateinhalt>(columnName, value);
        }

        public static IList<Templateinhalt> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Templateinhalt>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // value as string turns any value that is not a string into null.
            return BuildSelectStatement(typeof(Templateinhalt), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Templateinhalt), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Templateinhalt), condition);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Templateinhalt), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, String name)
        {
            // A single order column is wrapped in a one-element array, and null stays null.
            return BuildSelectStatement(typeof(Templateinhalt), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Templateinhalt), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, String tableNameInSql)
        {
            return BuildSelectStatement(typeof(Templateinhalt), condition, orderByColumns, tableNameInSql);
        }

        #endregion Static
    }
}
