using VerwaltungVonLösungen_data_object = de.ixvivia.Assist.Objects.DataObjects.VerwaltungVonLösungen;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Assist.Objects.Objects
{
    public abstract class VerwaltungVonLösungenBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// The name of the database table where the <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see> are stored
        /// </summary>
        public static readonly string TableName = "VerwaltungVonLösungen";
        /// <summary>
        /// Names of the table's database columns that store values (excluding such columns that store compositions)
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff" };
        /// <summary>
        /// All names of the database table's columns of any kind, either values or compositions
        /// </summary>
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff" };
        /// <summary>
        /// Names of the columns of the database table that store compositions
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[0];
        /// <summary>
        /// Name of the attribute whose value identifies the object best
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";
        public override string DbTableName { get { return "VerwaltungVonLösungen"; } }

        /// <summary>
        /// Only "Lösungen" yields a new child, a new Lösung. Any other name returns null.
        /// </summary>
        public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "Lösungen":
                    return de.ixvivia.Charis.Objects.Abstract.Object.NewObject<Lösung>();
                default:
                    return null;
            }
        }

        public virtual string LösungAusLösungenÖffnen(IObjectAdministration admin)
        {
            // This acts on whichever row is selected in the Lösungen list that admin shows. The
            // method always returns null.
            admin.ActivateSelectedRow(nameof(Lösungen));
            return default;
        }

        public virtual string LösungAusLösungenLöschen(IObjectAdministration admin)
        {
            // This deletes the row selected in the Lösungen list through admin. The method always
            // returns null.
            admin.DeleteSelectedRow(nameof(Lösungen));
            return default;
        }

        /// <summary>
        /// Returns the number of composition objects which are held by this instance and its children
        /// </summary>
        /// <returns>An integer value</returns>
        public int GetCompositionObjectsCount()
        {
            // This type stores no compositions in its own columns (CompositionPropertyNames is
            // empty), so only the instance itself counts. For example, the result is 1 whatever
            // Lösungen holds.
            var c = 1;//this
            return c;
        }

        public virtual void DeepCopyFrom(VerwaltungVonLösungen source, ProgressObserver progressObserver = null)
        {
            // source may be null. The progress message then gets null, and Owner and Suchbegriff
            // are set to null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode stops the copied values from being reported one by one as changes. It
            // ends in finally even if an assignment throws.
            StartQuietMode();
            try
            {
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
            // The empty conditions only read each property so its lazy value loads from the
            // database now; removing them leaves values unloaded until first access.
            var start = DateTime.Now;
            base.DeepLoad();
            // Quiet mode keeps the reads below from being reported as changes. The finally block
            // always ends it, even when a load throws.
            StartQuietMode();
            try
            {
                //trigger lazy loading of all value properties
                if (Id == null) { }
                if (Loid == null) { }
                if (CreatedOn == null) { }
                if (UpdatedOn == null) { }
                if (SortKey == null) { }
                if (Owner == null) { }
                if (Suchbegriff == null) { }
            }
            finally
            {
                StopQuietMode();
                // The duration is logged in the finally block, so it is recorded even when loading
                // fails.
                Tracing.Log.LogDuration(MethodInfo.GetCurrentMethod(), start, ToString());
            }
        }

        protected VerwaltungVonLösungenBase()
        {
            // The constructor creates both value holders, so v_Owner and v_Suchbegriff are never
            // null after construction.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
            v_Suchbegriff = new StringValue(this, "Suchbegriff");
        }

        /// <summary>
        /// Implement this method in derived classes to tell if this object can be deleted
        /// </summary>
        public abstract bool? GetLöschenMöglich();

        /// <summary>
        /// Implement this method in derived classes to provide the quantity display
        /// </summary>
        public abstract string GetMengenanzeige();

        /// <summary>
        /// Implement this method in derived classes to provide the <see cref="Lösung">Lösungen</see>
        /// </summary>
        public abstract IList<Lösung> GetLösungen();

        /// <summary>
        /// Holds the value of the property "Owner"
        /// </summary>
        public User Owner
        {
            get => v_Owner._Value;
            set
            {
                // The value is assigned only when it differs. Assigning the same owner again
                // leaves the amended state unchanged.
                if (!Equals(v_Owner._Value, value))
                    v_Owner._Value = value;
            }
        }

        /// <summary>
        /// Provides access to the internal value holding the property "Owner".
        /// </summary>
        /// <remarks>
        /// On this special value object you can call methods like <see cref="Charis.Objects.Values.Value.IsAmended()">IsAmended()</see>
        /// This can be useful especially because values are implemented as lazy values in order to not touch the database
        /// when it is not neccessary while manipulating the object.
        /// </remarks>
        public ReferenceByIdValue<User> v_Owner { get; }

        protected bool? löschenMöglich;
        /// <summary>
        /// This value indicates if this object can be deleted
        /// </summary>
        public bool? LöschenMöglich
        {
            // The result is cached in löschenMöglich. If GetLöschenMöglich returns null, nothing
            // is cached and every read calls it again.
            get => löschenMöglich ?? (löschenMöglich = GetLöschenMöglich());
        }

        /// <summary>
        /// Holds the value of the property "Suchbegriff"
        /// </summary>
        public string Suchbegriff
        {
            get => v_Suchbegriff._Value;
            set
            {
                // The value is always assigned, including when it equals the current value.
                v_Suchbegriff._Value = value;
            }
        }

        /// <summary>
        /// Provides access to the internal value holding the property "Suchbegriff".
        /// </summary>
        /// <remarks>
        /// On this special value object you can call methods like <see cref="Charis.Objects.Values.Value.IsAmended()">IsAmended()</see>
        /// This can be useful especially because values are implemented as lazy values in order to not touch the database
        /// when it is not neccessary while manipulating the object.
        /// </remarks>
        public StringValue v_Suchbegriff { get; }

        protected string mengenanzeige;
        /// <summary>
        /// Holds the value of the property "Mengenanzeige"
        /// </summary>
        public string Mengenanzeige
        {
            // The result is cached until RefreshDynamicValues runs. A null result is not cached,
            // so GetMengenanzeige is called on every read.
            get => mengenanzeige ?? (mengenanzeige = GetMengenanzeige());
        }

        protected IList<Lösung> lösungen;
        /// <summary>
        /// These objects of type <see cref="Lösung">Lösung</see> are a composition of this type
        /// </summary>
        public IList<Lösung> Lösungen
        {
            // The list from GetLösungen is cached and shared by every caller until
            // RefreshDynamicValues runs. Changing it in place changes what later reads see.
            get => lösungen ?? (lösungen = GetLösungen());
        }

        #region serialization

        /// <summary>
        /// Provide your own test implementation in yout class <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// in order to customize the amended state
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Returns a value indicating if this instance is amended since the last update in the database.
        /// </summary>
        /// <returns>True or false</returns>
        public override bool IsAmended()
        {
            // The base values are checked first. Any single amended value makes the whole object
            // count as amended.
            if (base.IsAmended())
                return true;
            if (v_Owner.IsAmended())
                return true;
            if (v_Suchbegriff.IsAmended())
                return true;
            return false;
        }

        /// <summary>
        /// Reinits all values of this object.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            // Only Owner and Suchbegriff are reset here. The cached dynamic values are cleared in
            // RefreshDynamicValues.
            v_Owner.Reinit();
            v_Suchbegriff.Reinit();
        }

        /// <summary>
        /// Resets all values that are annotated with the UScript-AnnotationTransient to the new state as required.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        /// <summary>
        /// Reinitializes all transient values and all dynamic values of this object.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing these caches makes the next read of LöschenMöglich, Mengenanzeige or
            // Lösungen call the derived Get method again. A value added to this class with the
            // same caching pattern must be cleared here too, or it stays stale after a refresh.
            löschenMöglich = null;
            mengenanzeige = null;
            lösungen = null;
        }

        /// <summary>
        /// Called to write single value compositions of this object into the database.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <summary>
        /// Set the values of the instance from a dictionary of values
        /// </summary>
        /// <param name="value">
        /// A dictionary holding values that should be assigned to the instance
        /// The keys of the collection equal to the names of the properties and the record values hold the new values
        /// </param>
        protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys in the dictionary are applied, so a partial row leaves the other values
            // unchanged. The assignment is quiet and does not mark the object as changed.
            if (value.ContainsKey(nameof(Owner))) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            if (value.ContainsKey(nameof(Suchbegriff))) v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
        }

        /// <summary>
        /// Add the database columns representing the persistable values of the instance to a list of strings
        /// </summary>
        /// <param name="assignments">
        /// A list of assignments of database columns to command parameters ready to be part of either an insert or update command
        /// that stores the instance's values to the database
        /// </param>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Each column named here needs a parameter with the same name in
            // AddUpdateCommandParameters. Add or remove both together.
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "Suchbegriff");
        }

        /// <summary>
        /// Add the database parameters representing the persistable values of the instance to a list of parameters
        /// </summary>
        /// <param name="parameters">
        /// A list of parameters ready to be part of either an insert or update command that stores the instance's values to the database
        /// </param>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The owner is written by its Id through v_Owner, so the referenced User does not have
            // to be loaded to save this object.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
        }

        /// <summary>
        /// Called to update an <see cref="Type.object">object</see> from an XmlNode (that was created using <see cref="Type.object">object</see>.WriteToXml())
        /// </summary>
        /// <param name="node">The Xml node stored in the portal xml file</param>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Quiet mode covers every assignment in the loop and always ends in the finally block.
            // Elements with names not listed below are ignored.
            StartQuietMode();
            try
            {
                foreach (XmlNode n in node.ChildNodes)
                {
                    string value = n.InnerText;
                    string loid = n.Attributes?["Loid"]?.Value;

                    switch (n.Name)
                    {
                        // Setting Loid stores the object at once, before the remaining child nodes
                        // are read. Child nodes are handled in document order, so elements that
                        // come after Loid are applied only in memory, not in that write.
                        case "Loid":
                            // An empty element sets Loid to null. Text that is not a Guid makes
                            // the Guid constructor throw a FormatException.
                            Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                            WriteToDatabase(true);
                            break;
                        case "Owner":
                            // The owner comes from the element's Loid attribute, not its text, and
                            // is looked up by that Guid. A missing or empty attribute clears the
                            // owner. Guid.Parse throws a FormatException on text that is not a
                            // Guid.
                            Owner = String.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", Guid.Parse(loid));
                            break;
                        case "Suchbegriff":
                            Suchbegriff = value;
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Called to write an <see cref="Type.object">object</see> to an XmlWriter
        /// </summary>
        /// <param name="writer">The Xml writer</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Writing LöschenMöglich, Mengenanzeige and Lösungen reads the lazy properties, so the
            // derived Get methods run if their values are not cached.
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("LöschenMöglich", LöschenMöglich);
            writer.WriteElement("Suchbegriff", Suchbegriff);
            writer.WriteElement("Mengenanzeige", Mengenanzeige);
            // A null list passes null. Otherwise each solution is written as a base Object.
            writer.WriteElement("Lösungen", Lösungen?.Select(x => (Charis.Objects.Abstract.Object)x).ToArray());
        }

        /// <summary>
        /// Create a corresponding data object from this instance
        /// </summary>
        public VerwaltungVonLösungen_data_object ToDataObject()
        {
            var result = new VerwaltungVonLösungen_data_object()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
            // The owner is passed as its Loid, or null when there is no owner.
            result.Owner = Owner?.Loid;
            result.LöschenMöglich = LöschenMöglich;
            result.Suchbegriff = Suchbegriff;
            result.Mengenanzeige = Mengenanzeige;
            // Solutions that have no Loid yet, for example ones never stored, are left out of the
            // list. Reading Lösungen and the other derived values here calls the derived Get
            // methods if they are not cached.
            result.Lösungen = Lösungen?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            return result;
        }

        /// <summary>
        /// Update this instance from a corerresponding data object
        /// </summary>
        public void UpdateFromDataObject(VerwaltungVonLösungen_data_object from)
        {
            // Id and SortKey are not taken from the data object, so this instance keeps its own.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            // The owner is looked up by the Loid in the data object.
            Owner = de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<User>(from.Owner);
            Suchbegriff = from.Suchbegriff;
        }

        #endregion serialization

        #region type info

        /// <summary>
        /// Returns a human readable name for instances of this type e.g. used in dialogs
        /// </summary>
        public override string EntityName => "Verwaltung von Lösungen";

        /// <summary>
        /// Returns a comma separated list of all column names as a string gare to be used in an SQL select statement
        /// All column names are prefixed with the table name/alias
        /// </summary>
        /// <param name="prefix">The table name or alias the colum names are belonging to</param>
        public static string GetColumnNamesAsString(string prefix)
        {
            // For example, the prefix "x" gives "x.[Id], x.[Loid], …, x.[Suchbegriff]". Only value
            // columns are listed.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        #endregion type info

        #region factory functions

        /// <summary>
        /// Create a new instance of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// </summary>
        /// <returns>The new instance</returns>
        public static VerwaltungVonLösungen NewObject()
        {
            return NewObject<VerwaltungVonLösungen>();
        }

        /// <summary>
        /// Provides a map between the Ids of all objects of this type and there respective string representations
        /// </summary>
        /// <param name="inverseAttributeName">Optinal attribute name of an inverse composition for filtering the object to return</param>
        /// <param name="inverseAttributeTarget">Optinal target value of an inverse composition</param>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // The target is reduced to its Id, and the filter value is its Id.
            var targetId = ((inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id);
            // Without an inverse attribute, all objects are used. Otherwise, only objects whose
            // column matches the target's Id are used, and a target that is not an Object matches
            // by null. Objects with no Id are skipped. Two objects with the same key text make
            // ToDictionary throw an ArgumentException.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.GetValueOrDefault());
        }

        /// <summary>
        /// Retrieves all instances of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// </summary>
        /// <param name="settings">Override the default <see cref="DatabaseSettings">settings</see> for retrieving the object</param>
        public static IList<VerwaltungVonLösungen> AllObjects(DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<VerwaltungVonLösungen>(settings);
        }

        /// <summary>
        /// Retrieves all instances of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// limited by additional join and condition clauses if wanted
        /// </summary>
        /// <param name="additionalJoins">Any additional joins to be appended "as is" to the from clause of the query</param>
        /// <param name="additionalConditions">Any additional conditions to be appended "as is" to the where clause of the query</param>
        /// <param name="knownUpTo">Considering UpdatedOn timestamp upper bounds</param>
        /// <param name="knownUpToId">Considering row identities upper bounds</param>
        public static IList<VerwaltungVonLösungen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Only the first 10 rows are returned, ordered by UpdatedOn and then Id. Repeated
            // calls that pass the last UpdatedOn and Id seen as knownUpTo and knownUpToId read the
            // table in batches of 10. "1=1" lets additionalConditions always begin with "and".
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
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonLösungen>(sql);
        }

        /// <summary>
        /// Retrieves or creates and loads an instance of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// by its id.
        /// </summary>
        /// <remarks>
        /// When the object does not exist in the database empty values are returned!
        /// </remarks>
        /// <param name="id">The id identifying the object</param>
        /// <param name="settings">Override the default <see cref="DatabaseSettings">settings</see> for retrieving the object</param>
        public static VerwaltungVonLösungen ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<VerwaltungVonLösungen>(id, settings);
        }

        /// <summary>
        /// Retrieves or creates and loads an instance of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// by its login oriented identifier.
        /// </summary>
        /// <remarks>
        /// When the object does not exist in the database empty values are returned!
        /// </remarks>
        /// <param name="loid">The login oriented identifier identifying the object</param>
        /// <param name="settings">Override the default <see cref="DatabaseSettings">settings</see> for retrieving the object</param>
        public static VerwaltungVonLösungen ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<VerwaltungVonLösungen>(loid, settings);
        }

        /// <summary>
        /// Retrieves or creates and loads an instance of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// that belongs to the current session
        /// </summary>
        public static VerwaltungVonLösungen OwnObject()
        {
            return OwnObject<VerwaltungVonLösungen>();
        }

        /// <summary>
        /// Retrieves all instances of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// holding specific values in their database columns
        /// </summary>
        /// <param name="columnName">The name of the database column to be checked</param>
        /// <param name="value">The filiter value the column must match</param>
        public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<VerwaltungVonLösungen>(columnName, value);
        }

        /// <summary>
        /// Retrieves all instances of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// holding specific values in their database columns
        /// </summary>
        /// <param name="columnName">The name of the database column to be checked</param>
        /// <param name="value">The filiter value the column must match</param>
        public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<VerwaltungVonLösungen>(columnName, value);
        }

        /// <summary>
        /// Retrieves all instances of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// holding specific values in their database columns
        /// </summary>
        /// <param name="columnName">The name of the database column to be checked</param>
        /// <param name="value">The filiter value the column must match</param>
        public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<VerwaltungVonLösungen>(columnName, value);
        }

        /// <summary>
        /// Retrieves all instances of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// holding specific values in their database columns
        /// </summary>
        /// <param name="columnName">The name of the database column to be checked</param>
        /// <param name="value">The filiter value the column must match</param>
        public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<VerwaltungVonLösungen>(columnName, value);
        }

        /// <summary>
        /// Retrieves all instances of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// holding specific values in their database columns
        /// </summary>
        /// <param name="columnName">The name of the database column to be checked</param>
        /// <param name="value">The filiter value the column must match</param>
        public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<VerwaltungVonLösungen>(columnName, value);
        }

        /// <summary>
        /// Retrieves all instances of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see>
        /// holding specific values in their database columns
        /// </summary>
        /// <param name="columnName">The name of the database column to be checked</param>
        /// <param name="value">The filiter value the column must match</param>
        public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<VerwaltungVonLösungen>(columnName, value);
        }

        /// <summary>
        /// Retrieves all instances of <see cref="VerwaltungVonLösungen">VerwaltungVonLösungen</see> using SQL
        /// </summary>
        /// <param name="sql">A select statement</param>
        /// <param name="settings">Override the default <see cref="DatabaseSettings">settings</see> for retrieving the object</param>
        public static IList<VerwaltungVonLösungen> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonLösungen>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null in the LIKE condition.
            return BuildSelectStatement(typeof(VerwaltungVonLösungen), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonLösungen), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            // The cast picks the overload that takes a single order column. No order and no table
            // name are passed.
            return BuildSelectStatement(typeof(VerwaltungVonLösungen), condition, (OrderByColumn)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonLösungen), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array. null stays null, which
            // means no ordering.
            return BuildSelectStatement(typeof(VerwaltungVonLösungen), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonLösungen), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(VerwaltungVonLösungen), condition, orderByColumns, tableNameInSql);
        }

        #endregion factory functions
    }
}
