#nullable enable

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using CsvHelper;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


/* ReSharper disable InconsistentNaming
 * ReSharper disable ArrangeStaticMemberQualifier
 * ReSharper disable ArrangeThisQualifier
 * ReSharper disable PartialMethodWithSinglePart
*/

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    public abstract class DienstkonfigurationBase : Object
    {

        /// <summary>
        /// Theser are the columns of the object in their natural order
        /// </summary>
        public new static readonly string[] ColumnNames =
        {
            "Id"
            ,"Loid"
            ,"CreatedOn"
            ,"UpdatedOn"
            ,"SortKey"
            ,"Anzeige"
            ,"Lösung"
            ,"ApplicationKey"
            ,"Name"
            ,"Verwendungszweck"
            ,"Server"
            ,"IpAdresse"
            ,"Hostname"
        };
        /// <summary>
        /// This is all columns of the table column.
        /// </summary>
        public new static readonly string[] AllColumnNames =
        {
             "Id"
            ,"Loid"
            ,"CreatedOn"
            ,"UpdatedOn"
            ,"SortKey"
            ,"Anzeige"
            ,"Lösung"
            ,"ApplicationKey"
            ,"Name"
            ,"Verwendungszweck"
            ,"Server"
            ,"IpAdresse"
            ,"Hostname"
        };
        /// <summary>
        /// Must match DbTableName and the table used in the paged query.
        /// </summary>
        public new static readonly string TableName = "Dienstkonfiguration";

        /// <summary>
        /// This names are the properties of the object that are compositions (one to many relation).
        /// </summary>
        public new static readonly string[] CompositionPropertyNames =
        {
        };
        /// <summary>
        /// Anzeige also serves as the display text in ToString.
        /// </summary>
        public new static readonly string IdentifyingAttributeName = "Anzeige";

        public override string DbTableName => "Dienstkonfiguration";

        public override string ToString()
        {
            // Falls back to the base text when Anzeige is null. An empty Anzeige is still returned
            // as the empty string.
            return Anzeige != null ? Anzeige.ToString() : base.ToString();
        }

        /// <summary>
        /// Returns the amount of objects to be written when writing a full object.
        /// </summary>
        /// <returns>
        /// Returns the amount of objects to be written when writing a full object.
        /// </returns>
        public int GetCompositionObjectsCount()
        {
            // One object is counted per full write because the class has no compositions.
            return 1;
        }

        /// <summary>
        /// Copys all properties (deeply, means including owned lists) from another instances. This set the initial values to null and instantiates the owned lists. Call this only directly after creation of this instance.
        /// </summary>
        /// <param name="source">The source to copy all properties from</param>
        public virtual void DeepCopyFrom(Dienstkonfiguration? source, ProgressObserver? progressObserver = null)
        {
            
            // Progress is reported before copying, so the observer counts one step per copied
            // record, matching the 1 returned by GetCompositionObjectsCount. With a null source
            // the message is null and every property below is set to null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());            
            base.DeepCopyFrom(source);
            // Quiet mode is held while the properties are assigned and is always released in
            // finally, even if a setter throws.
            StartQuietMode();
            try
            {
                Anzeige = source?.Anzeige;
                Lösung = source?.Lösung;
                ApplicationKey = source?.ApplicationKey;
                Name = source?.Name;
                Verwendungszweck = source?.Verwendungszweck;
                Server = source?.Server;
                IpAdresse = source?.IpAdresse;
                Hostname = source?.Hostname;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Ensures that all values in all inherited classes are fetched from the database (if this instance was loaded with only the loid from above, null otherwise).
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Reading every property forces each value holder to fetch its data. The values
                // are otherwise unused; removing the reads would leave values unloaded.
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = Anzeige;
                _ = Lösung;
                _ = ApplicationKey;
                _ = Name;
                _ = Verwendungszweck;
                _ = Server;
                _ = IpAdresse;
                _ = Hostname;
            }
            finally
            {
                StopQuietMode();
                // Duration is logged in finally, so it is recorded even when loading fails.
                var mb = MethodBase.GetCurrentMethod();
                if (mb != null)
                    Log.LogDuration(mb, start, ToString());
            }
        
        }


        #region Properties

        public string? Anzeige { get => v_Anzeige._Value; set => v_Anzeige._Value = value; }
        public StringValue v_Anzeige { get; }

        /// <summary>
        /// The reference is only assigned when it differs by Equals, so setting the same Lösung
        /// again does not mark the value as amended.
        /// </summary>
        public Lösung? Lösung { get => v_Lösung._Value; set { if (!Equals(v_Lösung._Value, value)) { v_Lösung._Value = value; } } }
        public ReferenceByIdValue<Lösung> v_Lösung { get; }

        public string? ApplicationKey { get => v_ApplicationKey._Value; set => v_ApplicationKey._Value = value; }
        public StringValue v_ApplicationKey { get; }

        public string? Name { get => v_Name._Value; set => v_Name._Value = value; }
        public StringValue v_Name { get; }

        public string? Verwendungszweck { get => v_Verwendungszweck._Value; set => v_Verwendungszweck._Value = value; }
        public StringValue v_Verwendungszweck { get; }

        /// <summary>
        /// Same rule as Lösung: an equal Server is not reassigned.
        /// </summary>
        public Server? Server { get => v_Server._Value; set { if (!Equals(v_Server._Value, value)) { v_Server._Value = value; } } }
        public ReferenceByIdValue<Server> v_Server { get; }

        public string? IpAdresse { get => v_IpAdresse._Value; set => v_IpAdresse._Value = value; }
        public StringValue v_IpAdresse { get; }

        public string? Hostname { get => v_Hostname._Value; set => v_Hostname._Value = value; }
        public StringValue v_Hostname { get; }
        #endregion Properties

        #region Constructors

        protected DienstkonfigurationBase() : base()
        {
            // initialize value properties
            v_Anzeige = new(this, nameof(Anzeige));
            // The false argument is passed only to the two reference values, Lösung and Server.
            v_Lösung = new(this, nameof(Lösung), false);
            v_ApplicationKey = new(this, nameof(ApplicationKey));
            v_Name = new(this, nameof(Name));
            v_Verwendungszweck = new(this, nameof(Verwendungszweck));
            v_Server = new(this, nameof(Server), false);
            v_IpAdresse = new(this, nameof(IpAdresse));
            v_Hostname = new(this, nameof(Hostname));

        }
        #endregion Constructors

        #region basic object overrides

        /// <summary>
        /// Define actions that should be executed when the value indicates this instance has been amended and the first time the instance realy has been amended.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended(); 
        }

        public override bool IsAmended()
        {
            // Returns true on the first amended value. Every value declared in this class must be
            // listed here, or changes to it would go unnoticed.
            if (base.IsAmended()) return true;
            if (v_Anzeige.IsAmended()) return true;
            if (v_Lösung.IsAmended()) return true;
            if (v_ApplicationKey.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_Verwendungszweck.IsAmended()) return true;
            if (v_Server.IsAmended()) return true;
            if (v_IpAdresse.IsAmended()) return true;
            if (v_Hostname.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Replaces the instances of all values in the inheritance path with the original values (without changed flag).
        /// Inheritors may override this method to implement further behavior but shall call the parent method.
        /// </summary>
        public override void ReinitValues()
        {
            // The base values are reinitialised first, then each value of this class. A new
            // property needs its own Reinit call here.
            base.ReinitValues();
            v_Anzeige.Reinit();
            v_Lösung.Reinit();
            v_ApplicationKey.Reinit();
            v_Name.Reinit();
            v_Verwendungszweck.Reinit();
            v_Server.Reinit();
            v_IpAdresse.Reinit();
            v_Hostname.Reinit();
        }

        /// <summary>
        /// Resets the transient property values in the inheritance path.
        /// Inheritors may override this method whenever the implementation has values with the reset attribute defined and shall call the parent method.
        /// </summary>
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
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the dictionary are assigned, so a partial row leaves the other
            // properties unchanged. The assignment is quiet, so loading does not count as an
            // amendment.
            if (value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
            if (value.ContainsKey("Lösung")) v_Lösung.AssignValueQuietly(value["Lösung"], "Lösung");
            if (value.ContainsKey("ApplicationKey")) v_ApplicationKey.AssignValueQuietly(value["ApplicationKey"], "ApplicationKey");
            if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
            if (value.ContainsKey("Verwendungszweck")) v_Verwendungszweck.AssignValueQuietly(value["Verwendungszweck"], "Verwendungszweck");
            if (value.ContainsKey("Server")) v_Server.AssignValueQuietly(value["Server"], "Server");
            if (value.ContainsKey("IpAdresse")) v_IpAdresse.AssignValueQuietly(value["IpAdresse"], "IpAdresse");
            if (value.ContainsKey("Hostname")) v_Hostname.AssignValueQuietly(value["Hostname"], "Hostname");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // These column names must match ColumnNames and the parameter names added in
            // AddUpdateCommandParameters, in the same set.
            AddUpdateAssignment(assignments, "Anzeige");
            AddUpdateAssignment(assignments, "Lösung");
            AddUpdateAssignment(assignments, "ApplicationKey");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "Verwendungszweck");
            AddUpdateAssignment(assignments, "Server");
            AddUpdateAssignment(assignments, "IpAdresse");
            AddUpdateAssignment(assignments, "Hostname");
        }

        /// <summary>
        /// Add all command parameters required to store object to DB (derived from UpdateColumnNames but without Id)
        /// </summary>
        /// <param name="parameters"></param>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Anzeige", Anzeige);
            // Reference columns store the referenced record's Id, not the object. A null reference
            // gives a null Id.
            AddDbParameter(parameters, "Lösung", v_Lösung.Id);
            AddDbParameter(parameters, "ApplicationKey", ApplicationKey);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "Verwendungszweck", Verwendungszweck);
            AddDbParameter(parameters, "Server", v_Server.Id);
            AddDbParameter(parameters, "IpAdresse", IpAdresse);
            AddDbParameter(parameters, "Hostname", Hostname);
        }

        /// <summary>
        /// Updates properties from an xml representation
        /// </summary>
        /// <param name="node"></param>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Elements are applied in document order and unknown element names are ignored. A
                // value element that is absent leaves its property untouched, while an empty
                // element sets string properties to the empty string.
                foreach (XmlNode child in node.ChildNodes)
                {
                    var value = child.InnerText;
                    var valueLoid = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                        case "Loid":
                            // An empty Loid element clears the Loid. A non-empty value that is not
                            // a Guid throws from the Guid constructor. The record is written to
                            // the database right away, inside quiet mode, so the new Loid is
                            // stored before the remaining elements are applied.
                            Loid = string.IsNullOrEmpty(value) ? new Guid? () : new Guid(value);
                            UpdateObjectInDatabase();
                            break;
                        case "Anzeige":
                            Anzeige = value;
                            break;
                        case "Lösung":
                            // Lookup by the Loid attribute takes precedence; only when that
                            // attribute is missing or finds nothing does it fall back to matching
                            // the element text against VollständigerName. A present but malformed
                            // Loid attribute makes Guid.Parse throw instead of falling back.
                            Lösung = (!string.IsNullOrEmpty(valueLoid) ? ObjectByValue<Lösung>("Loid", Guid.Parse(valueLoid)) : null) 
                                     ?? ObjectByValue<Lösung>("VollständigerName", value);
                            break;
                        case "ApplicationKey":
                            ApplicationKey = value;
                            break;
                        case "Name":
                            Name = value;
                            break;
                        case "Verwendungszweck":
                            Verwendungszweck = value;
                            break;
                        case "Server":
                            // Same resolution order as Lösung, but the text fallback matches on
                            // the Server's Anzeige column. If neither lookup finds a record the
                            // reference becomes null.
                            Server = (!string.IsNullOrEmpty(valueLoid) ? ObjectByValue<Server>("Loid", Guid.Parse(valueLoid)) : null) 
                                     ?? ObjectByValue<Server>("Anzeige", value);
                            break;
                        case "IpAdresse":
                            IpAdresse = value;
                            break;
                        case "Hostname":
                            Hostname = value;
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
        /// Write values to a writer as xml.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement ("Anzeige", Anzeige);
            // The references are written as objects, and UpdateFromXml reads them back through the
            // Loid attribute or the element text.
            writer.WriteElement ("Lösung", Lösung);
            writer.WriteElement ("ApplicationKey", ApplicationKey);
            writer.WriteElement ("Name", Name);
            writer.WriteElement ("Verwendungszweck", Verwendungszweck);
            writer.WriteElement ("Server", Server);
            writer.WriteElement ("IpAdresse", IpAdresse);
            writer.WriteElement ("Hostname", Hostname);
        }

        #endregion

        #region Dataobject

        /// <summary>
        /// Identical to ToDataObject because this class has no compositions. References are reduced
        /// to the Loid of the target, or null when unset.
        /// </summary>
        public DataObjects.Dienstkonfiguration ToLightWeightDataObject() => new()
        {
            Id = Id
            ,Loid = Loid
            ,CreatedOn = CreatedOn
            ,UpdatedOn = UpdatedOn
            ,SortKey = SortKey
            ,Anzeige = Anzeige
            ,Lösung = Lösung?.Loid
            ,ApplicationKey = ApplicationKey
            ,Name = Name
            ,Verwendungszweck = Verwendungszweck
            ,Server = Server?.Loid
            ,IpAdresse = IpAdresse
            ,Hostname = Hostname
        };
        
        public DataObjects.Dienstkonfiguration ToDataObject() => new()
        {
            Id = Id
            ,Loid = Loid
            ,CreatedOn = CreatedOn
            ,UpdatedOn = UpdatedOn
            ,SortKey = SortKey
            ,Anzeige = Anzeige
            ,Lösung = Lösung?.Loid
            ,ApplicationKey = ApplicationKey
            ,Name = Name
            ,Verwendungszweck = Verwendungszweck
            ,Server = Server?.Loid
            ,IpAdresse = IpAdresse
            ,Hostname = Hostname
        };

        public void UpdateFromDataObject(DataObjects.Dienstkonfiguration from)
        {
            // Id and SortKey are not taken from the data object, so the local Id stays as it is.
            // References are resolved by Loid, and an unknown or null Loid leaves the reference
            // null.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Anzeige = from.Anzeige;
            Lösung = ObjectByLoid<Lösung>(from.Lösung);
            ApplicationKey = from.ApplicationKey;
            Name = from.Name;
            Verwendungszweck = from.Verwendungszweck;
            Server = ObjectByLoid<Server>(from.Server);
            IpAdresse = from.IpAdresse;
            Hostname = from.Hostname;
        }
        #endregion
        
        #region static helpers

        /// <summary>
        /// Returns an entity name used in entity framework.
        /// </summary>
        public override string EntityName => "Dienstkonfiguration";

        /// <summary>
        /// Returns a formatted sql name list for use in sql statements.
        /// </summary>
        /// <param name="prefix">The sql prefix for the table when joining used for disambiguation.</param>
        /// <returns></returns>
        public static new string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();


        /// <summary>
        /// Creates a new instance of this class and saves it into db.
        /// </summary>
        public new static Dienstkonfiguration NewObject() => Object.NewObject<Dienstkonfiguration>();

        /// <summary>
        /// Returns a dictionary where the string key is the string representation of x and the value is the corresponding value of x.Id.
        /// This is a convenient method for implementing comboboxes or lookups.
        /// </summary>
        /// <param name="inverseAttributeName">The name of a (many-to-one)-relation to object of this class that all returned objects must have (others will be ignored)</param>
        /// <param name="inverseAttributeTarget">The object that the attribute given by inverseAttributeName has to be.</param>
        /// <returns>
        /// dictionary where the string key is the string representation of x and the value is the corresponding value of x.Id
        /// </returns>
        public static new IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
        {
            // A target that is not an Object gives a null Id, which then filters for records whose
            // relation is null. Records without an Id are dropped. Keys combine ToString and the
            // technical Id, so two records sharing a display name still get distinct keys. An
            // identical key would make ToDictionary throw.
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            return ((string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static new IList<Dienstkonfiguration> AllObjects(DatabaseSettings? settings = null) => Object.AllObjects<Dienstkonfiguration>(settings); 
        
        /// <summary>
        /// Paging query: returns at most 10 rows ordered by UpdatedOn then Id, so callers fetch
        /// further pages by passing the last UpdatedOn and Id seen as knownUpTo and knownUpToId.
        /// Both orderings must match the condition from GetKnownUpToSqlCondition, or rows with
        /// equal UpdatedOn could be skipped or repeated. additionalJoins and additionalConditions
        /// are pasted into the SQL text as given, so conditions must begin with "and" to follow the
        /// "1=1" placeholder.
        /// </summary>
        public static new IList<Dienstkonfiguration> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => Object.ObjectsUsingSql<Dienstkonfiguration>(
            $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
        /// <summary>
        /// Returns the object from the persistent store having the unique id or null (this should not happen and may indicate problems in database or type or data structure).
        /// </summary>
        /// <param name="id">The id</param>
        public new static Dienstkonfiguration? ObjectById(int? id, DatabaseSettings? settings = null) =>
            Object.ObjectById<Dienstkonfiguration>(id, settings);

        /// <summary>
        /// Returns the object with the unique loid from persistent store or null if not found or no identity given (this should not happen and may indicate problems in database or type or data structure).
        /// </summary>
        /// <param name="loid">The loid</param>
        public new static Dienstkonfiguration? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) =>
            Object.ObjectByLoid<Dienstkonfiguration>(loid, settings);

        /// <summary>
        /// Returns the user aka owner instance
        /// </summary>
        /// <returns>
        /// The user aka owner instance. Centrally cached, do not dispose.
        /// </returns>
        public new static Dienstkonfiguration OwnObject() => Object.OwnObject<Dienstkonfiguration>();


        /// <summary>
        /// Returns all objecs having the attribute attributeName set to value or null if an error occured.
        /// </summary>
        /// <param name="columnName">must refer to a reference attribute</param>
        /// <param name="value">the object instance value</param>
        /// <returns>
        /// All objecs having the attribute attributeName set to value or null if an error occured.
        /// </returns>
        public new static IList<Dienstkonfiguration> ObjectsByValue(string columnName, bool? value) => Object.ObjectsByValue<Dienstkonfiguration>(columnName, value);

        /// <summary>
        /// Returns all objecs having the attribute attributeName set to value or null if an error occured.
        /// </summary>
        /// <param name="columnName">must refer to a reference attribute</param>
        /// <param name="value">the object instance value</param>
        /// <returns>
        /// All objecs having the attribute attributeName set to value or null if an error occured.
        /// </returns>
        public new static IList<Dienstkonfiguration> ObjectsByValue(string columnName, Guid? value) => Object.ObjectsByValue<Dienstkonfiguration>(columnName, value);

        /// <summary>
        /// Returns all objecs having the attribute attributeName set to value or null if an error occured.
        /// </summary>
        /// <param name="columnName">must refer to a reference attribute</param>
        /// <param name="value">the object instance value</param>
        /// <returns>
        /// All objecs having the attribute attributeName set to value or null if an error occured.
        /// </returns>
        public new static IList<Dienstkonfiguration> ObjectsByValue(string columnName, DateTime? value) => Object.ObjectsByValue<Dienstkonfiguration>(columnName, value);

        /// <summary>
        /// Returns all objecs having the attribute attributeName set to value or null if an error occured.
        /// </summary>
        /// <param name="columnName">must refer to a reference attribute</param>
        /// <param name="value">the object instance value</param>
        /// <returns>
        /// All objecs having the attribute attributeName set to value or null if an error occured.
        /// </returns>
        public new static IList<Dienstkonfiguration> ObjectsByValue(string columnName, int? value) => Object.ObjectsByValue<Dienstkonfiguration>(columnName, value);

        /// <summary>
        /// Returns all objecs having the attribute attributeName set to value or null if an error occured.
        /// </summary>
        /// <param name="columnName">must refer to a reference attribute</param>
        /// <param name="value">the object instance value</param>
        /// <returns>
        /// All objecs having the attribute attributeName set to value or null if an error occured.
        /// </returns>
        public new static IList<Dienstkonfiguration> ObjectsByValue(string columnName, decimal? value) => Object.ObjectsByValue<Dienstkonfiguration>(columnName, value);

        /// <summary>
        /// Returns all objecs having the attribute attributeName set to value or null if an error occured.
        /// </summary>
        /// <param name="columnName">must refer to a reference attribute</param>
        /// <param name="value">the object instance value</param>
        /// <returns>
        /// All objecs having the attribute attributeName set to value or null if an error occured.
        /// </returns>
        public new static IList<Dienstkonfiguration> ObjectsByValue(string columnName, string? value) => Object.ObjectsByValue<Dienstkonfiguration>(columnName, value);

        /// <summary>
        /// Returns all objecs described by the sql where the first column of the returning result corresponds to the unique object id.
        /// </summary>
        /// <param name="sql">The sql</param>
        public new static IList<Dienstkonfiguration> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) => Object.ObjectsUsingSql<Dienstkonfiguration>(sql, settings);


        /// <summary>
        /// A value that is not a string becomes a null pattern through the as cast.
        /// </summary>
        public new static string BuildSelectStatementUsingLike(string columnName, object value) =>
            Object.BuildSelectStatement(typeof(Dienstkonfiguration), new LikeCondition(columnName, value as string));

        public new static string BuildSelectStatement(string columnName, object value) =>
            Object.BuildSelectStatement(typeof(Dienstkonfiguration), new EqualCondition(new EqualColumn(columnName), value));
        public new static string BuildSelectStatement(SqlCondition condition) =>
            Object.BuildSelectStatement(typeof(Dienstkonfiguration), condition, (OrderByColumn?)null);
        public new static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) =>
            Object.BuildSelectStatement(typeof(Dienstkonfiguration), condition, orderByColumns);
        /// <summary>
        /// A null single order column is passed on as no ordering rather than as a list holding
        /// null.
        /// </summary>
        public new static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) =>
            Object.BuildSelectStatement(typeof(Dienstkonfiguration), condition, orderByColumns == null ? null : new[]{ orderByColumns}, name );
        public new static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => 
            Object.BuildSelectStatement(typeof(Dienstkonfiguration), condition, orderByColumns);
        public new static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) =>
            Object.BuildSelectStatement(typeof(Dienstkonfiguration), condition, orderByColumns, tableNameInSql);

        #endregion
    }
}
