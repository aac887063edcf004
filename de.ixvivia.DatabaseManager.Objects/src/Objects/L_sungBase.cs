using de.ixvivia.Charis.Conf.Tracing;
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
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    /// <summary>
    /// Represents lösung.
    /// </summary>
    public abstract class LösungBase : Object
    {
        public static readonly string TableName = "Lösung";

        /// <summary>
        /// All columns of lösung.
        /// </summary>
        public static readonly string[] ColumnNames = [
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Organisation",
            "Name",
            "Namensraum",
            "VollständigerName",
        ];

        /// <summary>
        /// All columns of lösung including deactivated and deleted columns.
        /// </summary>
        public static readonly string[] AllColumnNames = [
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Organisation",
            "Name",
            "Namensraum",
            "VollständigerName",
        ];

        /// <summary>
        /// All names of lösung's compositions (the names of all 1:n values).
        /// </summary>
        public static readonly string[] CompositionPropertyNames = [
        ];

        /// <summary>
        /// Name of the first value unique combined object's id is constructed off.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "VollständigerName";

        /// <summary>
        /// Organisationen which may be connected with this Lösung. May be empty if it is not possible to connect lösung with other Organisationen.
        /// </summary>
        protected System.Collections.Generic.IList<Organisation> erlaubteOrgniasationen;

        /// <summary>
        /// Organisationen which may be connected with this Lösung. May be empty if it is not possible to connect lösung with other Organisationen.
        /// </summary>
        public System.Collections.Generic.IList<Organisation> ErlaubteOrgniasationen
        {
            get
            {
                // The list is fetched once and cached in the field. RefreshDynamicValues resets
                // the field to null, so the next read calls GetErlaubteOrgniasationen again. A
                // null returned by the subclass is not cached and causes a fetch on every read.
                return erlaubteOrgniasationen ?? (erlaubteOrgniasationen = GetErlaubteOrgniasationen());
            }
        }

        /// <summary>
        /// Organisationen which may be connected with this Lösung. May be empty if it is not possible to connect lösung with other Organisationen.
        /// </summary>
        public abstract System.Collections.Generic.IList<Organisation> GetErlaubteOrgniasationen();

        /// <summary>
        /// Name of database table to store this object's data in.
        /// </summary>
        public override string DbTableName
        {
            get
            {
                return TableName;
            }
        }

        /// <summary>
        /// Returns a string representation of lösung.
        /// </summary>
        public override string ToString()
        {
            if (VollständigerName != null)
            {
                // The full name is used when it is set. Otherwise the base representation is
                // returned.
                return VollständigerName.ToString();
            }
            return base.ToString();
        }

        /// <summary>
        /// Creates a new object for the given attribute.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "ErlaubteOrgniasationen":
                    return NewObject<Organisation>();
            }

            // Null is returned for every attribute name except ErlaubteOrgniasationen.
            return null;
        }

        /// <summary>
        /// The number of compositions to copy together with this object.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            // The count is fixed at 1, although CompositionPropertyNames is empty.
            return 1;
        }

        /// <summary>
        /// Fills properties of this object with values of source.
        /// </summary>
        public virtual void DeepCopyFrom(Lösung source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // The base copy runs before quiet mode starts, so only this class's fields are copied
            // without notifications. With a null source, every field is set to null.
            base.DeepCopyFrom(source);

            // Quiet mode suppresses change notifications while several fields are assigned
            // together. The finally block ends it even when an assignment throws.
            StartQuietMode();

            try
            {
                // copying single valued reference attributes...
                Organisation = source?.Organisation;

                // copying simple attributes...
                Name = source?.Name;
                Namensraum = source?.Namensraum;
                VollständigerName = source?.VollständigerName;

            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads all object values (deep) as a single select statement.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;

            base.DeepLoad();
            // Reading each property below forces its value to load. The results are discarded, and
            // removing a line would leave that value unloaded.
            StartQuietMode();

            try
            {
                // access all values to trigger loading their contents...
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = Organisation;
                _ = Name;
                _ = Namensraum;
                _ = VollständigerName;

            }
            finally
            {
                StopQuietMode();
                // The duration is logged even when loading throws, measured from the start of the
                // method.
                Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        /// <summary>
        /// Initializes all values.
        /// </summary>
        protected LösungBase() : base()
        {
            v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation");
            v_Name = new StringValue(this, "Name");
            v_Namensraum = new StringValue(this, "Namensraum");
            v_VollständigerName = new StringValue(this, "VollständigerName");
        }

        /// <summary>
        /// Organisation own Lösung belongs to.
        /// </summary>
        public Organisation Organisation
        {
            get
            {
                return v_Organisation._Value;
            }
            set
            {
                // The value object is assigned only on a real change, so setting an equal
                // Organisation does not mark the object as amended.
                if (!Equals(v_Organisation._Value, value))
                {
                    v_Organisation._Value = value;
                }
            }
        }

        /// <summary>
        /// Gets value for Organisation.
        /// </summary>
        public ReferenceByIdValue<Organisation> v_Organisation { get; }

        /// <summary>
        /// Name of Lösung (must be unique)
        /// </summary>
        public string Name
        {
            get
            {
                return v_Name._Value;
            }
            set
            {
                // The setter assigns even when the value is equal, unlike Organisation. Whether
                // this counts as an amendment depends on StringValue.
                v_Name._Value = value;
            }
        }

        /// <summary>
        /// Gets value for Name.
        /// </summary>
        public StringValue v_Name { get; }

        /// <summary>
        /// Namensraum by which this Lösung is known in its Organisation (may be null)
        /// </summary>
        public string Namensraum
        {
            get
            {
                return v_Namensraum._Value;
            }
            set
            {
                v_Namensraum._Value = value;
            }
        }

        /// <summary>
        /// Gets value for Namensraum.
        /// </summary>
        public StringValue v_Namensraum { get; }

        /// <summary>
        /// Vollständiger Name of Lösung incl. his Organisation (dynamically calculated)
        /// </summary>
        public string VollständigerName
        {
            get
            {
                return v_VollständigerName._Value;
            }
            set
            {
                v_VollständigerName._Value = value;
            }
        }

        /// <summary>
        /// Gets value for VollständigerName.
        /// </summary>
        public StringValue v_VollständigerName { get; }

        /// <summary>
        /// Is called when the object was effectively saved after it was created or amended the last time.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Returns whether any value of this object is amended.
        /// </summary>
        public override bool IsAmended()
        {
            // The check stops at the first amended value. Any new value field must be added here
            // and to ReinitValues.
            if (base.IsAmended())
            {
                return true;
            }
            if (v_Organisation.IsAmended())
            {
                return true;
            }
            if (v_Name.IsAmended())
            {
                return true;
            }
            if (v_Namensraum.IsAmended())
            {
                return true;
            }
            if (v_VollständigerName.IsAmended())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reinitializes all amendable values of this object with their current contents.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Organisation.Reinit();
            v_Name.Reinit();
            v_Namensraum.Reinit();
            v_VollständigerName.Reinit();
        }

        /// <summary>
        /// Resets all cached transient values.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        /// <summary>
        /// Writes all values which may be written together with this object.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Deletes all values which may be deleted together with this object.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <summary>
        /// Refreshes all values which are calculated dynamically.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();

            // Dropping the cache makes the next read of ErlaubteOrgniasationen recompute the list
            // from the current state.
            erlaubteOrgniasationen = null;
        }

        /// <summary>
        /// Updates this lösung from dictionary.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // writing single valued reference attributes...
            if (value.ContainsKey("Organisation"))
            {
                // Only keys present in the dictionary are applied, so a partial dictionary leaves
                // the other fields unchanged.
                v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
            }

            // writing simple attributes...
            if (value.ContainsKey("Name"))
            {
                v_Name.AssignValueQuietly(value["Name"], "Name");
            }
            if (value.ContainsKey("Namensraum"))
            {
                v_Namensraum.AssignValueQuietly(value["Namensraum"], "Namensraum");
            }
            if (value.ContainsKey("VollständigerName"))
            {
                v_VollständigerName.AssignValueQuietly(value["VollständigerName"], "VollständigerName");
            }
        }

        /// <summary>
        /// Returns all database command assignments needed to store this data.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            // The column names here must match the parameters added in AddUpdateCommandParameters
            // and the entries in ColumnNames.
            AddUpdateAssignment(assignments, "Organisation");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "Namensraum");
            AddUpdateAssignment(assignments, "VollständigerName");
        }

        /// <summary>
        /// Sets all database command parameters needed to store this data.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            // The reference is stored by its Id, not by the object. It must line up with the
            // "Organisation" assignment added in AddUpdateAssignments, so both lists need to
            // change together.
            AddDbParameter(parameters, "Organisation", v_Organisation.Id);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "Namensraum", Namensraum);
            AddDbParameter(parameters, "VollständigerName", VollständigerName);
        }

        /// <summary>
        /// Updates simple values of the instance from the given xml node.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();

            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    string innerText = childNode.InnerText;
                    string loidAttribute = childNode.Attributes?["Loid"]?.Value;

                    switch (childNode.Name)
                    {
                        case "Loid":
                            {
                                // An empty or missing Loid element clears the Loid to null. A
                                // non-empty value that is not a valid GUID makes the Guid
                                // constructor throw, and the rest of the XML node is not
                                // processed.
                                Loid = String.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                                // The row is written to the database as soon as the Loid is read,
                                // in the middle of the XML import. The fields that follow in the
                                // node are not part of this write.
                                UpdateObjectInDatabase();
                                break;
                            }
                        case "Organisation":
                            {
                                // The Loid attribute is matched first and the displayed text only
                                // as a fallback. Both lookups search only ErlaubteOrgniasationen.
                                // If no candidate matches, or the attribute is missing or empty,
                                // Organisation is set to null. A non-GUID attribute makes
                                // Guid.Parse throw.
                                var referencedObject = String.IsNullOrEmpty(loidAttribute)
                                    ? null
                                    : ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid))
                                      ??
                                      ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(x.Anzeige, innerText));

                                // A null result here clears any Organisation the object already
                                // had. An unresolved reference is not kept as the old value.
                                Organisation = referencedObject;
                                break;
                            }
                        case "Name":
                            {
                                Name = innerText;
                                break;
                            }
                        case "Namensraum":
                            {
                                Namensraum = innerText;
                                break;
                            }
                        case "VollständigerName":
                            {
                                VollständigerName = innerText;
                                break;
                            }
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Adds all values to the given writer.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // write all reference attributes...
            writer.WriteElement("ErlaubteOrgniasationen", ErlaubteOrgniasationen?.Select(x => (Object)x).ToArray());
            writer.WriteElement("Organisation", (Object)Organisation);

            // write all simple attributes...
            writer.WriteElement("Name", Name);
            writer.WriteElement("Namensraum", Namensraum);
            writer.WriteElement("VollständigerName", VollständigerName);
        }

        /// <summary>
        /// Returns a data object for this Lösung.
        /// </summary>
        public DataObjects.Lösung ToDataObject()
        {
            // Organisation becomes its Loid, so an Organisation without a Loid is sent as null.
            // Allowed organisations without a Loid are dropped from the list.
            return new DataObjects.Lösung
                   {
                       // Loids connected via 1:1...
                       Organisation = Organisation?.Loid,

                       // simple attributes...
                       Name = Name,
                       Namensraum = Namensraum,
                       VollständigerName = VollständigerName,

                       // IDs and date...
                       Id = Id,
                       Loid = Loid,
                       CreatedOn = CreatedOn,
                       UpdatedOn = UpdatedOn,
                       SortKey = SortKey,

                       // Loids connected in other directions...
                       ErlaubteOrgniasationen = ErlaubteOrgniasationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),

                   };
        }

        /// <summary>
        /// Updates values of Lösung with contents of LösungData.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Lösung from)
        {
            // Id and SortKey are not taken from the data object, so the local values stay as they
            // are.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;

            // Loids connected via 1:1...
            Organisation = ObjectByLoid<Organisation>(from.Organisation);

            // simple attributes...
            Name = from.Name;
            Namensraum = from.Namensraum;
            VollständigerName = from.VollständigerName;
        }

        /// <summary>
        /// Returns the entity name of this object as a singular.
        /// </summary>
        public override string EntityName
        {
            get
            {
                // return a singular of 'Lösungen'
                return "Lösung";
            }
        }

        /// <summary>
        /// Returns all column names of Lösung formatted in a comma-separated string. 
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x", the result is "x.[Id], x.[Loid], …", one entry per name in
            // ColumnNames.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

        /// <summary>
        /// Allocates space for new Lösung.
        /// </summary>
        public static Lösung NewObject()
        {
            return NewObject<Lösung>();
        }

        /// <summary>
        /// Returns a map of instances of Lösung mapped to their respective id.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A non-Object target, or a null target, gives a null id. Filtering then uses
            // ObjectsByValue with null.
            var inverseId = (inverseAttributeTarget as Object)?.Id;
            var objects = String.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseId);

            // The key is the ToString result plus the technical Id, which keeps keys apart when
            // names repeat. Objects without an Id are skipped.
            return objects
                .Where(x => x.Id.HasValue)
                .ToDictionary(
                    x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id.GetValueOrDefault()
                );
        }

        /// <summary>
        /// Returns all instances of Lösung.
        /// </summary>
        public static IList<Lösung> AllObjects(Charis.Conf.DatabaseSettings settings = null)
        {
            return AllObjects<Lösung>(settings);
        }

        /// <summary>
        /// Returns all instances of Lösung.
        /// </summary>
        public static IList<Lösung> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // At most 10 rows are returned per call, ordered by UpdatedOn and then Id. The
            // knownUpTo condition lets the next call continue after the last row received. The
            // joins and conditions are inserted into the SQL text unchanged.
            return ObjectsUsingSql<Lösung>(
            $"""
             select top 10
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
                 x.Id asc
             """
            );
        }

        /// <summary>
        /// Returns instance of Lösung with given id or null.
        /// </summary>
        public static Lösung ObjectById(int? id, Charis.Conf.DatabaseSettings settings = null)
        {
            return ObjectById<Lösung>(id, settings);
        }

        /// <summary>
        /// Returns instance of Lösung with given Loid or null.
        /// </summary>
        public static Lösung ObjectByLoid(Guid? loid, Charis.Conf.DatabaseSettings settings = null)
        {
            return ObjectByLoid<Lösung>(loid, settings);
        }

        /// <summary>
        /// Returns an own Lösung object.
        /// </summary>
        public static Lösung OwnObject()
        {
            return OwnObject<Lösung>();
        }

        /// <summary>
        /// Finds all Lösung objects where instances which have equal values in the given columns.
        /// </summary>
        public static System.Collections.Generic.IList<Lösung> ObjectsByValue(string columnName, Boolean? value)
        {
            return ObjectsByValue<Lösung>(columnName, value);
        }

        /// <summary>
        /// Finds all Lösung objects where instances have equal values in the given columns.
        /// </summary>
        public static System.Collections.Generic.IList<Lösung> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Lösung>(columnName, value);
        }

        /// <summary>
        /// Finds all Lösung objects where instances have equal values in the given columns.
        /// </summary>
        public static System.Collections.Generic.IList<Lösung> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Lösung>(columnName, value);
        }

        /// <summary>
        /// Finds all Lösung objects where instances have equal values in the given columns.
        /// </summary>
        public static System.Collections.Generic.IList<Lösung> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Lösung>(columnName, value);
        }

        /// <summary>
        /// Finds all Lösung objects where instances have equal values in the given columns.
        /// </summary>
        public static System.Collections.Generic.IList<Lösung> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Lösung>(columnName, value);
        }

        /// <summary>
        /// Finds all Lösung objects where instances have equal values in the given columns.
        /// </summary>
        public static System.Collections.Generic.IList<Lösung> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Lösung>(columnName, value);
        }

        /// <summary>
        /// Returns all instances of Lösung using custom sql.
        /// </summary>
        public static IList<Lösung> ObjectsUsingSql(string sql, Charis.Conf.DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Lösung>(sql, settings);
        }

        /// <summary>
        /// builds a sql statement that selects the instance's row using like operator  
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null in the like condition.
            return BuildSelectStatement(typeof(Lösung), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// builds a sql statement that selects the instance's row using equal operator  
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Lösung), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// builds a sql statement that selects the instance's row using given condition  
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Lösung), condition, (OrderByColumn)null);
        }

        /// <summary>
        /// builds a sql statement that selects the instance's row using given condition and orderByColumns  
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Lösung), condition, orderByColumns, null);
        }

        /// <summary>
        /// builds a sql statement that selects the instance's row using given condition and orderByColumns  
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A null orderByColumns is passed on as null instead of as a one-element array
            // containing null.
            return BuildSelectStatement(typeof(Lösung), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
        }

        /// <summary>
        /// builds a sql statement that selects the instance's row using given condition and orderByColumns  
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Lösung), condition, orderByColumns, null);
        }
        /// <summary>
        /// builds a sql statement that selects the instance's row using given condition and orderByColumns with a given tableNameInSql
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Lösung), condition, orderByColumns, tableNameInSql, false);
        }
    }
}
