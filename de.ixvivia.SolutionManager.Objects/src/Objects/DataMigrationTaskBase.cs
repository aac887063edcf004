/*
 * Maps data migration task records from the table "DataMigrationTask" onto objects, adding
 * instance behaviour for loading, copying, XML import and conversion into detached data objects on
 * top of the inherited persistent class. Most overrides simply pass through to the base class,
 * while DeepLoad, DeepCopyFrom and UpdateFromXml bracket their work between StartQuietMode and
 * StopQuietMode in a try/finally so quiet mode is left even when a step throws. Static members
 * turn column names, values or SQL text into typed lists through the generic helpers of the base
 * class, and named static properties fetch fixed records by their Loid. Every SELECT built here
 * targets this class through typeof(DataMigrationTask).
 */
#pragma warning disable CS0105
using System;
using System.Xml;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;

using de.ixvivia.Charis.Tools;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;

using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.SolutionManager.Objects.Objects {
#region class
// Generating Class/Default
    public abstract class DataMigrationTaskBase : de.ixvivia.Charis.Objects.Objects.DataMigrationTask {      // Generating Class/Default/Abstract
        // ----------------------------------------------------------------
        // Table Name
        // ----------------------------------------------------------------
        public override string DbTableName => "DataMigrationTask";

        // ----------------------------------------------------------------
        // Returns the name which explicitly identifies the object
        // within the class and even within all other classes.
        // Implementation by IInstanceIdentification and IAttributeIdentification
        // ----------------------------------------------------------------
        public override string ToString() {
            // Falls back to the base text when Name is null, so an unnamed record still yields a
            // non-null string; KeyIdMap builds its dictionary keys from this text.
            return Name != null ? Name.ToString() : base.ToString();
        }

        /// <summary>
        /// Returns the constant 1 whatever the object's state; the class declares no composition
        /// properties, as CompositionPropertyNames is empty.
        /// </summary>
        public int GetCompositionObjectsCount() {
            return 1;
        }

        /// <summary>
        /// Copies the inherited values from source; this class adds no members of its own to copy,
        /// so the quiet-mode block stays empty.
        /// </summary>
        public virtual void DeepCopyFrom(DataMigrationTask source, ProgressObserver? progressObserver = null) {
            // Progress is counted once per copied object here, using the source's text, or null
            // when source is null; passing null to the base call keeps the base from counting the
            // same object a second time.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source, progressObserver: null);

            // Quiet mode is entered only after the base copy has finished, so only work inside the
            // try block runs quietly, and the finally block leaves quiet mode again.
            StartQuietMode();
         
            try
            {
            
            } finally {
                StopQuietMode();
            }
        }

        // ----------------------------------------------------------------
        // DeepLoad
        // ----------------------------------------------------------------
		public override void DeepLoad() {
			// The start time is taken before base.DeepLoad so that the logged duration covers the
			// base load as well as the reads below.
			DateTime startTime = DateTime.Now;
			base.DeepLoad(); 
            StartQuietMode();
            try {    
    			// Each persistent property is read once and the value discarded; only the effect
    			// of the getter matters, so these lines must stay even though the variables are
    			// never used.
    			var dummy1 = Id;
	    		var dummy2 = Loid;
		    	var dummy3 = CreatedOn;
			    var dummy4 = UpdatedOn;
			    var dummy5 = SortKey;
            
            } finally {
                // Quiet mode is left before the duration is logged, and both happen in finally, so
                // a failing read still restores the mode and writes the timing entry.
                StopQuietMode();
                // The duration entry is tagged with this method and the object's text from
                // ToString, so it names the record as Name or the base fallback.
                var methodInfo = System.Reflection.MethodInfo.GetCurrentMethod(); if (methodInfo != null)
                if (startTime != null) Charis.Conf.Tracing.Log.LogDuration(methodInfo, (DateTime)startTime, ToString());
            }
		}

        // ------------------------------------------------------
        // Constructor
        // ------------------------------------------------------
        protected DataMigrationTaskBase() {
        }

        // ----------------------------------------------------------------
        // On Amended
        // ----------------------------------------------------------------
        public override void OnAmended() {
            // No attributes beyond the base class exist, so the amendment handling is entirely
            // inherited.
            base.OnAmended(); 
        }

        // ----------------------------------------------------------------
        // Is Amended
        // ----------------------------------------------------------------
        public override bool IsAmended() {
            // Returns exactly the base result, since this class holds no extra state that could be
            // amended.
            if (base.IsAmended()) {
                return true;
            }
            return false;
        }

        // ----------------------------------------------------------------
        // On Reinitialized
        // ----------------------------------------------------------------
        public override void ReinitValues() {
            // Reinitialization is entirely inherited; no values of this class need resetting.
            base.ReinitValues();
        }

        // ----------------------------------------------------------------
        // Reset Transient Cached Values
        // ----------------------------------------------------------------
        public override void ResetTransientValues() {
            // Only the base transient caches are cleared; this class keeps no cached values of its
            // own.
            base.ResetTransientValues();
        }


        // ----------------------------------------------------------------
        // Write Single Valued Compositions 
        // ----------------------------------------------------------------
        protected override void WriteSingleValueCompositions() {
            // With no single-valued compositions here, writing is delegated to the base class
            // unchanged.
            base.WriteSingleValueCompositions();
        }

        // ----------------------------------------------------------------
        // Delete Compositions 
        // ----------------------------------------------------------------
        protected override void DeleteCompositions() {
            // Deleting is delegated unchanged; an empty CompositionPropertyNames means there is
            // nothing more to remove.
            base.DeleteCompositions();
        }

        // ----------------------------------------------------------------
        // Refresh Dynamic Values
        // ----------------------------------------------------------------
        protected override void RefreshDynamicValues() {
            // Dynamic values come only from the base class.
            base.RefreshDynamicValues();      
        }

        // ----------------------------------------------------------------
        // Update transient in memory object from database
        // ----------------------------------------------------------------
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            // The dictionary of persistent values is handed to the base class as is; any column
            // not handled there is not read by this class.
            base.UpdateObjectFromPersistentValues(value);
        }

        // ----------------------------------------------------------------
        // add updating columns
        // ----------------------------------------------------------------
        protected override void AddUpdateAssignments(List<string> assignments) {
            // Adds no SET assignments of its own; whatever the base appends to the list is the
            // full update.
            base.AddUpdateAssignments(assignments);  
        }

        // ----------------------------------------------------------------
        // add updating command parameters
        // ----------------------------------------------------------------
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            // Mirrors AddUpdateAssignments: parameters come only from the base, so the two lists
            // stay in step.
            base.AddUpdateCommandParameters(parameters);   
        }   

        // ----------------------------------------------------------------
        // Update from xml node
        // ----------------------------------------------------------------
        public override void UpdateFromXml(XmlNode node) {
            // The base class reads its part of the node first, and this loop then runs on top of
            // that under quiet mode.
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Only direct child elements are checked; a Loid element nested deeper is not
                // seen.
                foreach (XmlNode childNode in node.ChildNodes) {
                    string nodeValue = childNode.InnerText;
                    // nodeHRef is read for every child but not used by this loop.
                    string? nodeHRef = childNode.Attributes?["Loid"]?.Value;

                    // --------------------------------
                    // Loid
                    // --------------------------------    
                    if (childNode.Name == "Loid") {
                        // Empty or missing text sets Loid to null; otherwise the text must be a
                        // valid GUID, or the Guid constructor throws a FormatException, which
                        // still reaches finally and leaves quiet mode.
                        Loid = !String.IsNullOrEmpty(nodeValue) ? new Guid(nodeValue) : null;
                        // The record is written to the database once per Loid element found, right
                        // after its value is set, so two Loid children lead to two updates with
                        // the last one winning.
                        UpdateObjectInDatabase();
                    }
                }
            } finally {
                StopQuietMode();
            }     
        }

        // ----------------------------------------------------------------
        // Write xml
        // ----------------------------------------------------------------
        public override void WriteXml(XmlWriter writer) {
            // XML output comes entirely from the base class; UpdateFromXml reads the Loid element
            // back in.
            base.WriteXml(writer); 
        }


		// ------------------------------------------------------		
		// Create copy of Class's persistent values without reference to database context
		// Syntax-Template: DataClassBase.get.cs
		public de.ixvivia.SolutionManager.Objects.DataObjects.DataMigrationTask ToLightWeightDataObject() {
			// Builds a detached DataObjects copy that holds only values and no link to the
			// database context.
			var dataObject = new de.ixvivia.SolutionManager.Objects.DataObjects.DataMigrationTask();
			
			// The nine values copied here match ColumnNames one for one, so a new column needs a
			// line here and in ToDataObject.
			dataObject.Id = Id;
			dataObject.Loid = Loid;
			dataObject.CreatedOn = CreatedOn;
			dataObject.UpdatedOn = UpdatedOn;
			dataObject.SortKey = SortKey;
			dataObject.Name = Name;
			dataObject.TechnicalName = TechnicalName;
			dataObject.ClassName = ClassName;
			dataObject.Description = Description;
			
			// Returns the same nine values as ToDataObject, so the two methods give equal results
			// for the same object.
			return dataObject;
		}

		// ------------------------------------------------------		
		// Create copy of Class's persistent values without reference to database context
		// Syntax-Template: DataClassBase.get.cs
		public de.ixvivia.SolutionManager.Objects.DataObjects.DataMigrationTask ToDataObject() {
			// Builds a new detached object on each call; changing it does not change this object.
			var dataObject = new de.ixvivia.SolutionManager.Objects.DataObjects.DataMigrationTask();
			
			// Copies the same columns in the same order as ToLightWeightDataObject.
			dataObject.Id = Id;
			dataObject.Loid = Loid;
			dataObject.CreatedOn = CreatedOn;
			dataObject.UpdatedOn = UpdatedOn;
			dataObject.SortKey = SortKey;
			dataObject.Name = Name;
			dataObject.TechnicalName = TechnicalName;
			dataObject.ClassName = ClassName;
			dataObject.Description = Description;
			
			// The caller owns the returned object; UpdateFromDataObject takes this type back in.
			return dataObject;
		}

		// ------------------------------------------------------
		// update transient in memory object from data object
		// Syntax-Template: DataClassBase.updatefrom.cs
		public void UpdateFromDataObject(de.ixvivia.SolutionManager.Objects.DataObjects.DataMigrationTask from) {
			// The base class takes the values it handles; this method then sets Loid, CreatedOn
			// and UpdatedOn directly and no other values.
			base.UpdateFromDataObject(from);
			// A null from throws a NullReferenceException at the latest here.
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
		}


// Generating Object/Mode/Static/CallBy/CallBy:any
		// ----------------------------------------------------------------
		// Static Singleton Reference 'DatenbankzugangsdatenMigrieren'
		// ----------------------------------------------------------------
		public static DataMigrationTask DatenbankzugangsdatenMigrieren => 
		    ObjectByLoid(new Guid("a2dfab9c-49fb-4293-ad24-11d84feb8b93"));

// Generating Object/Mode/Static/CallBy/CallBy:any
		// ----------------------------------------------------------------
		// Static Singleton Reference 'DatenbankzugangsdatenReparieren'
		// ----------------------------------------------------------------
		public static DataMigrationTask DatenbankzugangsdatenReparieren => 
		    ObjectByLoid(new Guid("f8d1b04e-4f5e-402f-84c3-f0c4ff604a7d"));

// Generating Object/Mode/Static/CallBy/CallBy:any
		// ----------------------------------------------------------------
		// Static Singleton Reference 'StammverzeichnisFürLösungenHostAbhängigMachen'
		// ----------------------------------------------------------------
		public static DataMigrationTask StammverzeichnisFürLösungenHostAbhängigMachen => 
		    ObjectByLoid(new Guid("b6c5089c-c754-4ed7-8a86-dd69a3a9407f"));

// Generating Object/Mode/Static/CallBy/CallBy:any
		// ----------------------------------------------------------------
		// Static Singleton Reference 'OrganisationNamensraumAktualisieren'
		// ----------------------------------------------------------------
		public static DataMigrationTask OrganisationNamensraumAktualisieren => 
		    ObjectByLoid(new Guid("d62b4e31-72d9-4d0f-8fe8-5c85de580634"));

// Generating Object/Mode/Static/CallBy/CallBy:any
		// ----------------------------------------------------------------
		// Static Singleton Reference 'LösungOrganisationÜberKundenSetzen'
		// ----------------------------------------------------------------
		public static DataMigrationTask LösungOrganisationÜberKundenSetzen => 
		    ObjectByLoid(new Guid("84e0ef81-3e16-467b-95bf-c0912e248564"));

// Generating Object/Mode/Static/CallBy/CallBy:any
		// ----------------------------------------------------------------
		// Static Singleton Reference 'AnzahlLösungenBeiOrganisationSetzen'
		// ----------------------------------------------------------------
		public static DataMigrationTask AnzahlLösungenBeiOrganisationSetzen => 
		    ObjectByLoid(new Guid("943c3569-5cd1-4b16-b2c7-9233b9b927db"));

// Generating Object/Mode/Static/CallBy/CallBy:any
		// ----------------------------------------------------------------
		// Static Singleton Reference 'WebAnwendungInAnwendungsbereitstellungUmbenennen'
		// ----------------------------------------------------------------
		public static DataMigrationTask WebAnwendungInAnwendungsbereitstellungUmbenennen => 
		    ObjectByLoid(new Guid("9f9366fe-606d-4910-bb33-14924e8b2666"));

// Generating Object/Mode/Static/CallBy/CallBy:any
		// ----------------------------------------------------------------
		// Static Singleton Reference 'SpalteWebAnwendungInAnwendungsbereitstellungUmbenennen'
		// ----------------------------------------------------------------
		public static DataMigrationTask SpalteWebAnwendungInAnwendungsbereitstellungUmbenennen => 
		    ObjectByLoid(new Guid("6f59dc2a-3bbd-4a90-a25b-b41e39a61778"));


		// ------------------------------------------------------
		// Getter if Type is different than Class Name, e.g List<Test>, Test --> List<Test>
		// ------------------------------------------------------
		public override string EntityName { get { return "Datenmigrationsaufgabe"; } }
		
        /// <summary>
        /// Table name used in FROM by the SQL built in AllObjects; it equals DbTableName.
        /// </summary>
        public static readonly string TableName = "DataMigrationTask";

// Generating Object/Attribute/All
        public static readonly string[] ColumnNames = { 
            "Id",
		    "Loid",
		    "CreatedOn",
		    "UpdatedOn",
		    "SortKey",
		    "Name",
		    "TechnicalName",
		    "ClassName",
		    "Description"
		};

// Generating Object/Attribute/All
        public static readonly string[] AllColumnNames = { 
            "Id",
		    "Loid",
		    "CreatedOn",
		    "UpdatedOn",
		    "SortKey",
		    "Name",
		    "TechnicalName",
		    "ClassName",
		    "Description"
		};
		
		/// <summary>
		/// Qualifies and brackets each name in ColumnNames, so the prefix "x" turns "Id" into
		/// x.[Id] and "SortKey" into x.[SortKey] before ToCommaSeparatedString joins all nine.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) {
			return ColumnNames.Select(name => prefix + ".["+ name +"]").ToCommaSeparatedString();
		}


// Generating Object/Composition/Types
        public static readonly string[] CompositionPropertyNames = { 
		};

// Replace Comments
        public static readonly string IdentifyingAttributeName = "Name";


        // ----------------------------------------------------------------
        // New object
        // ----------------------------------------------------------------
        public static DataMigrationTask NewObject() {
            // Creates the object through the generic base factory, typed as DataMigrationTask.
            return NewObject<DataMigrationTask>();
        }


        // ----------------------------------------------------------------
        // Key/Id hash
        // ----------------------------------------------------------------
        public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null) {
            // A target that is not an Abstract.Object becomes null, so targetId is null and the
            // filter looks for a null value.
            var target = inverseAttributeTarget as Abstract.Object;
            var targetId = target?.Id;
            // With no attribute name, every record is loaded and the target is ignored; otherwise
            // only records whose named column equals targetId are used.
            var objects = (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId));
            // Records without an Id are skipped; each key joins the object's text with
            // v_Id.ToTechnicalString(), and two records giving the same key make ToDictionary
            // throw an ArgumentException.
            return objects
                .Where(x => x.Id.HasValue)
                .ToDictionary(
                    x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id.GetValueOrDefault());
        }

        // ----------------------------------------------------------------
        // All Objects
        // ----------------------------------------------------------------
        public static IList<DataMigrationTask> AllObjects(DatabaseSettings? settings = null) {
            // Loads every record through the generic base helper, using settings when they are
            // given.
            return AllObjects<DataMigrationTask>(settings);
        }

        // ----------------------------------------------------------------
        // All Objects with Knownupto using sql
        // ----------------------------------------------------------------
        public static IList<DataMigrationTask> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
            // Returns at most ten rows, oldest UpdatedOn first and Id breaking ties, so a caller
            // can page through records by passing the last seen time and Id as knownUpTo and
            // knownUpToId; additionalJoins and additionalConditions are inserted into the text as
            // given, and the 1=1 lets each condition begin with "and".
            return ObjectsUsingSql<DataMigrationTask>(
                $"""
                select top 10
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
                    x.Id asc
                """);
        }

        // ----------------------------------------------------------------
        // Object By Id
        // ----------------------------------------------------------------
        public static DataMigrationTask? ObjectById(int? id, DatabaseSettings? settings = null) {
            // Looks up one record by its numeric Id through the generic helper.
            return ObjectById<DataMigrationTask>(id, settings);
        }
   
        // ----------------------------------------------------------------
        // Object By Global Id
        // ----------------------------------------------------------------
        public static DataMigrationTask? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) {
            // Looks up one record by its global Loid; the static task properties of this class all
            // use this method.
            return ObjectByLoid<DataMigrationTask>(loid, settings);
        }

        // ----------------------------------------------------------------
        // Own Object
        // ----------------------------------------------------------------
        public static DataMigrationTask? OwnObject() {
            // Returns the class's own object as the generic base helper defines it.
            return OwnObject<DataMigrationTask>();
        }

        // ----------------------------------------------------------------
        // Objects By Value
        // ----------------------------------------------------------------
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, bool? value) {
            // Filters on a boolean column; each overload only picks the value type passed to the
            // generic helper.
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }

        // ----------------------------------------------------------------
        // Objects By Value
        // ----------------------------------------------------------------
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, Guid? value) {
            // Guid overload, used when filtering on Loid or a reference column.
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }

        // ----------------------------------------------------------------
        // Objects By Value
        // ----------------------------------------------------------------
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, DateTime? value) {
            // DateTime overload, for columns such as CreatedOn and UpdatedOn.
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }

        // ----------------------------------------------------------------
        // Objects By Value
        // ----------------------------------------------------------------
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, int? value) {
            // int overload; KeyIdMap relies on an overload like this one when it filters by the
            // target's Id.
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }

        // ----------------------------------------------------------------
        // Objects By Value
        // ----------------------------------------------------------------
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, decimal? value) {
            // decimal overload of the same generic filter.
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }

        // ----------------------------------------------------------------
        // Objects By Value
        // ----------------------------------------------------------------
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, string? value) {
            // string overload, for text columns such as Name or TechnicalName.
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }
   
        // ----------------------------------------------------------------
        // Objects By SQL Query
        // ----------------------------------------------------------------
        public static IList<DataMigrationTask> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) {
            // Runs caller-supplied SQL and maps the rows to DataMigrationTask objects.
            return ObjectsUsingSql<DataMigrationTask>(sql, settings);
        }

        // ----------------------------------------------------------------
        // Build a sql 'SELECT ... FROM ... WHERE' statement where the given
        // column is compared using operator like agains the given value 
        // ----------------------------------------------------------------
        public static string BuildSelectStatementUsingLike(string columnName, object? value) {
            // A value that is not a string is passed on as null, because of the as-cast.
            return BuildSelectStatement(typeof(DataMigrationTask), new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string));
        } 

        // ----------------------------------------------------------------
        // Build a sql 'SELECT ... FROM ... WHERE' statement where the given 
        // column has the given value 
        // ----------------------------------------------------------------
        public static string BuildSelectStatement(string columnName, object? value) {
            // Builds an equality condition on a single column with the given value.
            return BuildSelectStatement(typeof(DataMigrationTask), new Charis.Objects.SqlHelper.EqualCondition(new Charis.Objects.SqlHelper.EqualColumn(columnName), value));
        } 

        // ----------------------------------------------------------------
        // Build a sql 'SELECT ... FROM ... WHERE' statement using
        // the given 'where'-condition
        // ----------------------------------------------------------------
        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition? condition) {
            // The explicit cast on null selects the overload that takes a single order-by column.
            return BuildSelectStatement(typeof(DataMigrationTask), condition, (Charis.Objects.SqlHelper.OrderByColumn?)null);
		}

        /// <summary>
        /// Single ordering column, without a table name in the SQL.
        /// </summary>
        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition? condition, Charis.Objects.SqlHelper.OrderByColumn? orderByColumns) {
            // Passes null as the fourth argument, leaving the name unset.
            return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, null);
        }

        /// <summary>
        /// A single column is wrapped in a one-element array; null stays null, so no array is
        /// created without an ordering.
        /// </summary>
        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition? condition, Charis.Objects.SqlHelper.OrderByColumn? orderByColumns, string? name) {
            return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns != null ? new Charis.Objects.SqlHelper.OrderByColumn[] { orderByColumns } : null, name);
        }

        /// <summary>
        /// List form of the ordering, without a table name.
        /// </summary>
        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition? condition, IList<Charis.Objects.SqlHelper.OrderByColumn>? orderByColumns) {
            return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, null);
        }

        /// <summary>
        /// The same list form, with the name to use for the table in the SQL passed through.
        /// </summary>
        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition? condition, IList<Charis.Objects.SqlHelper.OrderByColumn>? orderByColumns, string? tableNameInSql) {
            return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, tableNameInSql);
        }

    }
#endregion
} // namespace
