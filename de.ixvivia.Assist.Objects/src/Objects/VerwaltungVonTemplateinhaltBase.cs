/*
 * Persists and serializes a management record whose only own data is a reference to the owning
 * User, and exposes the Templateinhalt objects as a list loaded on demand. Owner lives in the
 * v_Owner value holder, and every persistence path goes through that holder: loading from a row
 * dictionary, building UPDATE assignments with their parameters, XML import and export,
 * data-object mapping and deep copy. The Templateinhalt list is cached in a field after the first
 * read and dropped again by RefreshDynamicValues. Static helpers forward to the generic base-class
 * queries with the concrete type filled in, plus one paged SQL query built here.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using DO = de.ixvivia.Assist.Objects.DataObjects;
using IO = de.ixvivia.Charis.Interfaces;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
    public abstract class VerwaltungVonTemplateinhaltBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        // --- class constant and/or static part -------------------------------------------
        
        #region Constants
        public static readonly string TableName = "VerwaltungVonTemplateinhalt";

        /// <summary>
        /// Used by GetColumnNamesAsString, so this order is the column order of the paged select in
        /// AllObjects.
        /// </summary>
        public static readonly string[] ColumnNames = { 
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };

        public static readonly string[] AllColumnNames = {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };

        public static readonly string[] CompositionPropertyNames = {
        };

        public static readonly string IdentifyingAttributeName = "";

        #endregion // --- constants -------------
        
        #region CREATE TABLE statement
        
        /// <summary>
        /// Returns the same text as TableName; changing one without the other makes the paged query
        /// and the base-class persistence use different tables.
        /// </summary>
        public override string DbTableName
        {
            get { return "VerwaltungVonTemplateinhalt"; }
        }

        #endregion --- CREATE TABLE ---------
        
        // --- method(s) ---------------------------------------------------------
        
        #region AddObjectFor
        
        public override Object AddObjectFor(string attributeName)
        {
            // Only "Templateinhalt" produces a new child object; any other attribute name,
            // including null, gets null.
            switch (attributeName)
            {
                case "Templateinhalt":
                    return NewObject<Templateinhalt>();
                default:
                    return null;
            }
        }
        
        #endregion --- AddObjectFor ---
        
        #region transfer actions
        
        /// <summary>
        /// Each transfer action passes the attribute name "Templateinhalt" to the administration
        /// object and always returns null.
        /// </summary>
        public virtual string TemplateinhaltAusTemplateinhaltÖffnen(IO.IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Templateinhalt");

            return (null);
        }

        public virtual string TemplateinhaltInTemplateinhaltAnlegen(IO.IObjectAdministration admin)
        {
            admin.AddRow("Templateinhalt", true);

            return (null);
        }

        public virtual string TemplateinhaltAusTemplateinhaltLöschen(IO.IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Templateinhalt");

            return (null);
        }

        public virtual string TemplateinhaltAusTemplateinhaltNachOben(IO.IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Templateinhalt");

            return (null);
        }

        public virtual string TemplateinhaltAusTemplateinhaltNachUnten(IO.IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Templateinhalt");

            return (null);
        }
        #endregion --- the transfer actions -----
        
        /// <summary>
        /// Always returns 1, whatever the object's state.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1;
            return (count);
        }

        public virtual void DeepCopyFrom(VerwaltungVonTemplateinhalt source, ProgressObserver progressObserver = null)
        {
            // The progress message is built before anything is copied; a null source gives a null
            // message rather than an exception here.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);

            StartQuietMode();
            try
            {
                // Assigns the same User instance the source holds, not a copy; a null source
                // leaves Owner null.
                Owner = source?.Owner;
            }
            finally
            {
                // In finally so quiet mode is ended even if the assignment throws.
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // Taken before base.DeepLoad so the logged duration includes the base-class load.
            DateTime start = DateTime.Now;
            base.DeepLoad();

            StartQuietMode();
            try
            {
                if (!Id.HasValue) { }
                if (!Loid.HasValue) { } // Guid
                if (!CreatedOn.HasValue) { } // DateTime
                if (!UpdatedOn.HasValue) { } // DateTime
                if (!SortKey.HasValue) { }
                if (Owner == null) { }
            }
            finally
            {
                StopQuietMode();
                // Logged in finally, so a duration is written even when loading fails.
                Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        protected VerwaltungVonTemplateinhaltBase()
        {
            // The holder must exist before any Owner access, because the property reads and writes
            // through it.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
        }

        #region Attribute / Properties

        /// <summary>
        /// Cache behind the Templateinhalt property; null means not yet loaded or cleared by
        /// RefreshDynamicValues.
        /// </summary>
        protected IList<Templateinhalt> templateinhalt;

        public User Owner
        {
            get { return v_Owner._Value; }
            // Writes only when the new value differs by Object.Equals, so assigning the current
            // user again leaves the holder untouched.
            set { if (!Object.Equals(v_Owner._Value, value)) v_Owner._Value = value; }
        }

        public ReferenceByIdValue<User> v_Owner
        {
            get;
        }

        /// <summary>
        /// The first read loads every Templateinhalt object for this object's DbSettings, without
        /// filtering by this record, and keeps the list until RefreshDynamicValues clears it.
        /// </summary>
        public IList<Templateinhalt> Templateinhalt => templateinhalt ??= TemplateinhaltBase.AllObjects(DbSettings);
        #endregion --- attributes ---

        // --- override methods --------------------------------------------------

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // True as soon as either the base values or the Owner reference report a change.
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;

            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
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

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();

            // Clearing the cache makes the next Templateinhalt read query the database again.
            templateinhalt = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // Only assigns when the key is present, so a partial value dictionary leaves the
            // current Owner unchanged.
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Must stay in step with AddUpdateCommandParameters, which supplies the value for this
            // "Owner" assignment.
            this.AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The parameter carries the referenced user's Id from the holder, not the User object.
            this.AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();
            try
            {
                // Child elements are handled in document order, and unknown element names are
                // ignored.
                foreach (XmlNode subNode in node.ChildNodes)
                {
                    string innerText = subNode.InnerText;
                    string attributeValueAsString = subNode.Attributes?["Loid"]?.Value;

                    switch (subNode.Name)
                    {
                        case "Owner":
                            // Owner is resolved by the "Loid" attribute of the element, not by its
                            // text; a missing or empty attribute sets Owner to null, and a
                            // malformed Guid makes Guid.Parse throw.
                            Owner = !String.IsNullOrEmpty(attributeValueAsString) ? ObjectByValue<User>("Loid", Guid.Parse(attributeValueAsString)) : null;
                            break;
                        case "Loid":
                            Loid = !String.IsNullOrEmpty(innerText) ? new Guid(innerText) : (Guid?)null;
                            // Writes as soon as the Loid element is reached, so an Owner element
                            // that comes after it is assigned only after this write.
                            WriteToDatabase(true);
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteElement("Owner", Owner);
            // Reading Templateinhalt here triggers the lazy load if the list is not cached yet.
            writer.WriteElement("Templateinhalt", Templateinhalt?.Select(x => (Object)x).ToArray());
        }

        public DO.VerwaltungVonTemplateinhalt ToDataObject()
        {
            DO.VerwaltungVonTemplateinhalt result = new DO.VerwaltungVonTemplateinhalt();
            result.Id = Id;
            result.Loid = Loid;
            result.CreatedOn = CreatedOn;
            result.UpdatedOn = UpdatedOn;
            result.SortKey = SortKey;

            // References are exported as Loids: the owner's Loid, or null when there is no owner.
            result.Owner = Owner?.Loid;
            // Children without a Loid are left out, so the list can be shorter than
            // Templateinhalt.
            result.Templateinhalt = Templateinhalt?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            return (result);
        }

        public void UpdateFromDataObject(DO.VerwaltungVonTemplateinhalt from)
        {
            // Only Loid, CreatedOn, UpdatedOn and Owner are taken over; Id, SortKey and the
            // Templateinhalt list of the data object are not read.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;

            Owner = ObjectByLoid<User>(from.Owner);
        }

        public override string EntityName => "Verwaltung von Templateinhalt";

        #region static helper methods

        public static string GetColumnNamesAsString(string prefix)
        {
            // For prefix "x" this yields the six columns as "x.[Id]", "x.[Loid]" and so on, joined
            // by commas, in ColumnNames order.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

        public static VerwaltungVonTemplateinhalt NewObject()
        {
            return NewObject<VerwaltungVonTemplateinhalt>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object, or is null, gives a null id for the value lookup.
            int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Without an inverse attribute name all objects are used, otherwise those whose column
            // equals the target's Id; objects without an Id are skipped, and each key is the
            // object's text plus its technical id, so two objects with the same key make
            // ToDictionary throw.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonTemplateinhalt>() : ObjectsByValue<VerwaltungVonTemplateinhalt>(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<VerwaltungVonTemplateinhalt> AllObjects(DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<VerwaltungVonTemplateinhalt>(settings);
        }

        public static IList<VerwaltungVonTemplateinhalt> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Uses the alias "x", which must match the table alias in the statement below.
            string knownUpToSqlCondition = de.ixvivia.Charis.Objects.Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x");

            // top 10
            string sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {knownUpToSqlCondition}
order by
    x.UpdatedOn asc,
    x.Id asc";

            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonTemplateinhalt>(sql);
        }

        public static VerwaltungVonTemplateinhalt ObjectById(int? id, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<VerwaltungVonTemplateinhalt>(id, settings);
        }

        public static VerwaltungVonTemplateinhalt ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<VerwaltungVonTemplateinhalt>(loid, settings);
        }

        public static VerwaltungVonTemplateinhalt OwnObject()
        {
            return OwnObject<VerwaltungVonTemplateinhalt>();
        }

        public static IList<VerwaltungVonTemplateinhalt> ObjectsByValue(string columnName, bool? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonTemplateinhalt>(columnName, value);
        }

        public static IList<VerwaltungVonTemplateinhalt> ObjectsByValue(string columnName, Guid? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonTemplateinhalt>(columnName, value);
        }

        public static IList<VerwaltungVonTemplateinhalt> ObjectsByValue(string columnName, DateTime? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonTemplateinhalt>(columnName, value);
        }

        public static IList<VerwaltungVonTemplateinhalt> ObjectsByValue(string columnName, int? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonTemplateinhalt>(columnName, value);
        }

        public static IList<VerwaltungVonTemplateinhalt> ObjectsByValue(string columnName, decimal? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonTemplateinhalt>(columnName, value);
        }

        public static IList<VerwaltungVonTemplateinhalt> ObjectsByValue(string columnName, string value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonTemplateinhalt>(columnName, value);
        }

        public static IList<VerwaltungVonTemplateinhalt> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonTemplateinhalt>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null through the "as" cast before the LIKE
            // condition is built.
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonTemplateinhalt), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonTemplateinhalt), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonTemplateinhalt), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonTemplateinhalt), condition, orderByColumns, (string)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped into a one-element array; null stays null instead
            // of becoming an empty array.
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonTemplateinhalt), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonTemplateinhalt), condition, orderByColumns, (string)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonTemplateinhalt), condition, orderByColumns, tableNameInSql);
        }
        #endregion // static helper methods
    }
}
