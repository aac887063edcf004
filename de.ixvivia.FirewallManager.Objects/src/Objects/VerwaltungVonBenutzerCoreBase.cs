/*
 * Persists a record holding an owner reference and a search text, and derives from them a filtered
 * user list and a count string for display. The static helpers forward to the generic base lookups
 * and select builders with the concrete type VerwaltungVonBenutzerCore fixed. Instance state lives
 * in two value wrappers created in the constructor, and the setters, amendment checks, reinit,
 * database update assignments and parameters, XML read/write and data-object conversion all go
 * through them in Owner-then-Suchbegriff order. Benutzer and Anzeige are cached lazily and cleared
 * in RefreshDynamicValues; the Suchbegriff setter itself does not clear the cached list.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Objects;
using Charis = de.ixvivia.Charis.Objects.Values;
using ChObjects = de.ixvivia.Charis.Objects.Values;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using User = de.ixvivia.Charis.Objects.Objects.User;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
    public abstract class VerwaltungVonBenutzerCoreBase : Object
    {
        public static readonly string TableName = "VerwaltungVonBenutzerCore";

        /// <summary>
        /// Both column lists hold the base columns plus Owner and Suchbegriff only; Anzeige and
        /// Benutzer are computed on access and have no column.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff" };

        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff" };

        public static readonly string[] CompositionPropertyNames = { };

        public static readonly string IdentifyingAttributeName = "";



        public static string GetColumnNamesAsString(string prefix)
        {
            // Qualifies each column with the given prefix and brackets, so prefix "x" yields
            // entries such as x.[Id] and x.[Suchbegriff], joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        public override string DbTableName => TableName;

        public static VerwaltungVonBenutzerCore NewObject()
        {
            return NewObject<VerwaltungVonBenutzerCore>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // Only an Object target contributes its Id; any other target, or null, makes the
            // filter compare against null.
            var idTarget = inverseAttributeTarget is Object o ? o.Id : null;

            // With an empty or null attribute name every object is taken; otherwise only objects
            // whose named attribute equals the target id. Objects without an Id are skipped, and
            // the key joins the display string with the technical id, so ToDictionary throws if
            // two objects produce the same key.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonBenutzerCore>() : ObjectsByValue<VerwaltungVonBenutzerCore>(inverseAttributeName, idTarget))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<VerwaltungVonBenutzerCore> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<VerwaltungVonBenutzerCore>(settings);
        }

        public static VerwaltungVonBenutzerCore ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<VerwaltungVonBenutzerCore>(id, settings);
        }
        
        public static VerwaltungVonBenutzerCore ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<VerwaltungVonBenutzerCore>(loid, settings);
        }

        public static VerwaltungVonBenutzerCore OwnObject()
        {
            return OwnObject<VerwaltungVonBenutzerCore>();
        }

        public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        public static IList<VerwaltungVonBenutzerCore> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<VerwaltungVonBenutzerCore>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with as string, so a non-string value reaches LikeCondition as
            // null.
            return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array; null stays null so no
            // ordering is passed on.
            return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, tableNameInSql);
        }

        /////////////////////////////////////////////////////////////////////////////////////////
        // Property Owner

        public User Owner
        {
            get => v_Owner._Value;
            set
            {
                lock (this)
                {
                    // The Owner setter writes only when the new reference differs by Equals, while
                    // the Suchbegriff setter below always writes; both lock on this instance.
                    if (!Equals(v_Owner._Value, value)) v_Owner._Value = value;
                }
            }
        }
        /// <summary>
        /// Stores the owner as a reference by id; AddUpdateCommandParameters writes v_Owner.Id
        /// rather than the User object.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }


        /////////////////////////////////////////////////////////////////////////////////////////
        // Property Suchbegriff

        public string Suchbegriff
        {
            get => v_Suchbegriff._Value;
            set
            {
                lock (this)
                {
                    v_Suchbegriff._Value = value;
                }
            }
        }
        public StringValue v_Suchbegriff { get; }



        /////////////////////////////////////////////////////////////////////////////////////////
        // Contructor, wires values and properties
        protected VerwaltungVonBenutzerCoreBase() :base()
        {
            // Init values
            v_Owner = new ReferenceByIdValue<User>(this, nameof(Owner), false);
            
            // Both wrappers must exist before any property access, since every getter and setter
            // dereferences them; being getter-only, they can be assigned only here.
            v_Suchbegriff = new StringValue(this, nameof(Suchbegriff));
            
        }

        /////////////////////////////////////////////////////////////////////////////////////////
        // Dynamic Compositions and Backreferences

        protected string anzeige;
        public string Anzeige
        {
            get
            {
                // A null field means not yet computed; when GetAnzeige returns null because
                // Benutzer is null, the value is recomputed on every access.
                if (anzeige != null) return anzeige;
                anzeige = GetAnzeige();
                return anzeige;
            }
        }
        public virtual string GetAnzeige()
        {
            // Shows the number of users in the filtered list, formatted by ToDisplayStringDe; for
            // example three matching users give the display form of 3.
            return Benutzer?.Count.ToDisplayStringDe();
        }

        protected IList<User> benutzer;

        public IList<User> Benutzer
        {
            get
            {
                // Loads the list on first access and reuses it until RefreshDynamicValues sets the
                // field back to null.
                return benutzer ?? (benutzer = GetBenutzer());
            }
        }

        public override Object AddObjectFor(string attributeName)
        {
            // Only the "Benutzer" attribute can create a child, a new User; any other name yields
            // null.
            switch (attributeName)
            {
                case "Benutzer":
                    return NewObject<User>();
                default:
                    return null;
            }
        }

        public virtual string BenutzerAusBenutzerÖffnen(IObjectAdministration admin)
        {
            // The three actions below forward to the administration view for the "Benutzer" grid
            // and return null.
            admin.ActivateSelectedRow("Benutzer");
            return null;
        }

        public virtual string BenutzerInBenutzerAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Benutzer", true);
            return null;
        }

        public virtual string BenutzerAusBenutzerLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Benutzer");
            return null;
        }

        public virtual IList<User> GetBenutzer()
        {
            // With a null or empty Suchbegriff there is no where clause and all users come back
            // ordered by first and last name. Otherwise the text, passed through ToSqlString, must
            // occur anywhere in FirstName, LastName or UserName; for Suchbegriff "mai" each test
            // reads like '%mai%'.
            return ObjectsUsingSql<User>($"select x.* from [User] x {(string.IsNullOrEmpty(Suchbegriff) ? "" : "where x.FirstName like '%" + Suchbegriff?.ToSqlString() + "%' or x.LastName like '%" + Suchbegriff?.ToSqlString() + "%' or x.UserName like '%" + Suchbegriff?.ToSqlString() + "%'")}order by x.FirstName, x.LastName");
        }

        /////////////////////////////////////////////////////////////////////////////////////////
        // Methods

        public int GetCompositionObjectsCount()
        {
            // The count is this object alone, matching the empty CompositionPropertyNames, so
            // nothing further is added.
            var count = 1;

            return count;
        }


        public virtual void DeepCopyFrom(VerwaltungVonBenutzerCore source, ProgressObserver progressObserver = null)
        {
            // The progress step is counted before copying, and source may be null here because of
            // the null-conditional access.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();

            try
            {
                // Owner is copied as the same User reference, not duplicated; the finally ends
                // quiet mode even if an assignment throws.
                Owner = source?.Owner;
                Suchbegriff = source?.Suchbegriff;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // Each property below is read only to trigger its lazy load; the results are
            // discarded.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();

            try
            {
                if (!Id.HasValue) { /* Do nothing (only access lazy-loading property) */  }
                if (!Loid.HasValue) { /* Do nothing (only access lazy-loading property) */ }
                if (!CreatedOn.HasValue) { /* Do nothing (only access lazy-loading property) */ }
                if (!UpdatedOn.HasValue) { /* Do nothing (only access lazy-loading property) */ }
                if (!SortKey.HasValue) { /* Do nothing (only access lazy-loading property) */ }
                if (Owner == null) { /* Do nothing (only access lazy-loading property) */ }
                if (Suchbegriff == null) { /* Do nothing (only access lazy-loading property) */ }
                
            }
            finally
            {
                StopQuietMode();
                // The duration is logged in the finally, so it is recorded even when loading
                // throws.
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // Short-circuits on the first amended part: base state, then Owner, then Suchbegriff.
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;
            if (v_Suchbegriff.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            // Both wrappers must be reinitialised alongside the base values, or they would keep
            // their previous state.
            v_Owner.Reinit();
            v_Suchbegriff.Reinit();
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
            // Cannot delete Suchbegriff, is no composition

        }
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing both caches makes the next access rerun GetBenutzer and GetAnzeige, for
            // example after Suchbegriff changed.
            anzeige = null;
            benutzer = null;
        }

        /// <summary>
        /// For performance reasons, loads values into local variables instead of using C# Properties
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // A missing key leaves that value unchanged; the values are assigned quietly rather
            // than through the property setters.
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            if (value.ContainsKey("Suchbegriff")) v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
            
        }
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The assignment names here must match the parameter names added in
            // AddUpdateCommandParameters for the same two columns.
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "Suchbegriff");
            
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Owner is stored as the id of the referenced User, taken from the wrapper so no User
            // load is needed.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
            
        }

        /// <summary>
        /// Updates this object from XmlNode
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            foreach(XmlNode childNode in node.ChildNodes)
            {
                var innerText = childNode.InnerText;
                // The Owner element is identified by its Loid attribute, not by its text; the
                // other elements use their inner text.
                var xmlAttributeLoid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Owner":
                        // A missing or empty Loid clears Owner; a malformed one makes Guid.Parse
                        // throw a FormatException.
                        Owner = string.IsNullOrEmpty(xmlAttributeLoid) ? null : ObjectByValue<User>("Loid", Guid.Parse(xmlAttributeLoid));
                        break;
                    case "Suchbegriff":
                        // Elements with any other name, including Anzeige and Benutzer written by
                        // WriteXml, are ignored when reading.
                        Suchbegriff = innerText;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes complete object as xml to the writer
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("Suchbegriff", Suchbegriff);
            // Writing Anzeige and Benutzer reads the lazy properties, so this can run the user
            // query if the list is not cached yet.
            writer.WriteElement("Anzeige", Anzeige);
            writer.WriteElement("Benutzer", Benutzer?.Select(x => (Object)x).ToArray());
        }

        /// <summary>
        /// Converts this object into it's data two-dimensional data object
        /// </summary>
        public DataObjects.VerwaltungVonBenutzerCore ToDataObject()
        {
            var dataObject = new DataObjects.VerwaltungVonBenutzerCore
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            
            };

            // Owner is exported as the User's Loid, or null when no owner is set.
            dataObject.Owner = Owner?.Loid;
            dataObject.Suchbegriff = Suchbegriff;

            dataObject.Anzeige = Anzeige;
            
            // Users without a Loid are left out of the exported list, so it can be shorter than
            // Benutzer.
            dataObject.Benutzer = Benutzer?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            
            return dataObject;
        }

        public override string EntityName
        {
            // A fixed display name for this entity type, independent of the object's own values.
            get { return "Verwaltung von Benutzer (Core)"; }
        }
    }
}
