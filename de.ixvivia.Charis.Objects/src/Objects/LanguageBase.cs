/*
 * Maps a language record between the Language database table, XML, JSON and lightweight data
 * objects, and offers typed lookups and SELECT builders for it. Name and IsoCode are held in
 * StringValue wrappers, and every persistence path reads or writes them by the keys "Name" and
 * "IsoCode": loading from persistent values, update assignments, command parameters, XML and data
 * objects. IsoCodeSuffix is not a column; it is computed by the abstract GetIsoCodeSuffix, cached,
 * and cleared by RefreshDynamicValues. The static helpers pass the concrete Language type to the
 * generic Object methods, so every query returns Language instances.
 */
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class LanguageBase : Object
    {
        /// <summary>
        /// Cache behind IsoCodeSuffix; null means not yet computed.
        /// </summary>
        protected string isoCodeSuffix;

        /// <summary>
        /// Supplies the computed suffix. The result is cached until RefreshDynamicValues clears the
        /// cache.
        /// </summary>
        public abstract string GetIsoCodeSuffix();

        public override string DbTableName { get; } = "Language";

        /// <summary>
        /// Falls back to the base text when Name is null, so a language without a name still prints
        /// something.
        /// </summary>
        public override string ToString()
        {
            if (Name != null)
                return Name.ToString();
            return base.ToString();
        }

        /// <summary>
        /// Always returns 1. No composition members add to the count.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var count = 1;
            return count;
        }

        /// <summary>
        /// The observer is told about the copy before any work starts, with source's text as the
        /// message. A null source leaves Name and IsoCode null.
        /// </summary>
        public virtual void DeepCopyFrom(Language source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // The finally block ends quiet mode even if an assignment throws, so the object never
            // stays quiet.
            StartQuietMode();
            try
            {
        
                Name = source?.Name;
                IsoCode = source?.IsoCode;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// The start time is taken before base.DeepLoad, so the logged duration includes the base
        /// load.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now; 
            base.DeepLoad();
            StartQuietMode();
            try
            {
        
                if (!Id.HasValue) doNothing();
                if (!Loid.HasValue) doNothing();
                if (!CreatedOn.HasValue) doNothing();
                if (!UpdatedOn.HasValue) doNothing();
                if (!SortKey.HasValue) doNothing();
                if (Name == null) doNothing();
                if (IsoCode == null) doNothing();

            }
            finally
            {
                StopQuietMode();
                // Runs in the finally block, so the duration is logged even when loading throws.
                Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), start, ToString());
            }
        }

        /// <summary>
        /// The names given to each StringValue are the same keys used by
        /// UpdateObjectFromPersistentValues, AddUpdateAssignment and AddDbParameter, so they must
        /// stay in step.
        /// </summary>
        protected LanguageBase()
        {
            v_Name = new StringValue(this, "Name");
			v_IsoCode = new StringValue(this, "IsoCode");
			
        }

        public string Name
        {
            get { return v_Name._Value; }
            set { v_Name._Value = value; } 
        }
        public StringValue v_Name { get; }
				        
        public string IsoCode
        {
            get { return v_IsoCode._Value; }
            set { v_IsoCode._Value = value; } 
        }
        public StringValue v_IsoCode { get; }
				        



        /// <summary>
        /// Lazily computed. If GetIsoCodeSuffix returns null, nothing is cached and it is called
        /// again on the next read.
        /// </summary>
        public string IsoCodeSuffix
        {
            get
            {
                if (isoCodeSuffix != null) return isoCodeSuffix;
                isoCodeSuffix = GetIsoCodeSuffix();
                return isoCodeSuffix;
            }
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Short-circuits: base state is checked first, then Name, then IsoCode. The first amended
        /// one returns true.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
						if (v_Name.IsAmended()) return true;				if (v_IsoCode.IsAmended()) return true;				
            return false;
        }

        /// <summary>
        /// Resets the base values and then both string values, so the next IsAmended call is false
        /// unless values change again.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
						v_Name.Reinit();			v_IsoCode.Reinit();			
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
            // Clearing the cache makes the next IsoCodeSuffix read call GetIsoCodeSuffix again.
            isoCodeSuffix = null;
        }

        /// <summary>
        /// Only keys present in the dictionary are assigned. A missing "Name" or "IsoCode" key
        /// leaves the current value unchanged rather than setting it to null.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string,object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
		
			if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
			if (value.ContainsKey("IsoCode")) v_IsoCode.AssignValueQuietly(value["IsoCode"], "IsoCode");
			
        }
 
        /// <summary>
        /// Adds one assignment per stored column. This must list the same names, in step, as
        /// AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Name");			AddUpdateAssignment(assignments, "IsoCode");
        }
        
        /// <summary>
        /// Parameter names match the assignment names above. IsoCodeSuffix is not sent because it
        /// has no column.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Name", Name); 
			AddDbParameter(parameters, "IsoCode", IsoCode); 
			
        }
                   
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();
            try
            {
                // Each child element is matched by name. Unknown elements fall through to default
                // and are ignored, including the IsoCodeSuffix element that WriteXml emits.
                foreach (XmlNode child in node.ChildNodes)
                {
                    var value = child.InnerText;
                    var loidValue = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
        					// Empty text clears Loid. Non-empty text must parse as a Guid,
        					// otherwise the Guid constructor throws a FormatException before the
        					// database update runs.
        					case "Loid":
        						if (!string.IsNullOrEmpty(value))
        							Loid = new Guid(value);
        						else
        							Loid = null;
        						// Writes the object to the database immediately after the Loid
        						// changes, while later children are still being read.
        						UpdateObjectInDatabase();
        						break;
                            case "Name":
                                Name = value;
                                break;
        					case "IsoCode":
        						IsoCode = value;
        						break;
                            default:
                                break;
                    }
                }

                // Runs after all children are applied, still inside quiet mode.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }
        
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // IsoCodeSuffix is written as computed output. Reading it calls GetIsoCodeSuffix if
            // the cache is empty.
            writer.WriteElement("Name", Name);
			writer.WriteElement("IsoCode", IsoCode);
			writer.WriteElement("IsoCodeSuffix", IsoCodeSuffix);
			
        }
        
        /// <summary>
        /// Identity and timestamp fields are always copied. A property is added only when the form
        /// view needs data for the attribute matching its fixed Loid. If the view or the entity's
        /// attributes cannot be found, only the identity fields are returned.
        /// </summary>
        public DataObjects.Language ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var dataObject = new DataObjects.Language
                            {
                                Id = Id,
                                Loid = Loid,
                                CreatedOn = CreatedOn,
                                UpdatedOn = UpdatedOn,
                                SortKey = SortKey,
                                
                            };
            if (formView == null) return dataObject;


            //*****************
            //Attributes

            var attributes = EntityBase.ObjectByLoid(new Guid("a6ac7491-b177-41bc-b7f8-2f53f010333c"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return dataObject;

            // FirstOrDefault yields null when no attribute has this Loid, and that null is passed
            // to NeedsDataFor.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Guid.Equals(x.Loid, new Guid("b577cf89-34d4-4d1b-9d4c-44c7d28c035e")))))
                dataObject.Name = Name;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Guid.Equals(x.Loid, new Guid("252e4519-8857-45df-a84e-35f54ea20f58")))))
                dataObject.IsoCode = IsoCode;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Guid.Equals(x.Loid, new Guid("66480176-3cc1-4cff-8f08-d32fd13361f3")))))
                dataObject.IsoCodeSuffix = IsoCodeSuffix;

            return dataObject;
        }
        
        /// <summary>
        /// Same steps as the form view variant, driven by a table view: base fields always, and
        /// each of the three properties only if the view needs it.
        /// </summary>
        public DataObjects.Language ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var dataObject = new DataObjects.Language
                            {
                                Id = Id,
                                Loid = Loid,
                                CreatedOn = CreatedOn,
                                UpdatedOn = UpdatedOn,
                                SortKey = SortKey,
                                
                            };
            if (tableView == null) return dataObject;


            //*****************
            //Attributes

            var attributes = EntityBase.ObjectByLoid(new Guid("a6ac7491-b177-41bc-b7f8-2f53f010333c"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return dataObject;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Guid.Equals(x.Loid, new Guid("b577cf89-34d4-4d1b-9d4c-44c7d28c035e")))))
                dataObject.Name = Name;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Guid.Equals(x.Loid, new Guid("252e4519-8857-45df-a84e-35f54ea20f58")))))
                dataObject.IsoCode = IsoCode;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Guid.Equals(x.Loid, new Guid("66480176-3cc1-4cff-8f08-d32fd13361f3")))))
                dataObject.IsoCodeSuffix = IsoCodeSuffix;

            return dataObject;
        }
        
        /// <summary>
        /// Copies Name as the only property; IsoCode and IsoCodeSuffix are left unset.
        /// </summary>
        public DataObjects.Language ToLightWeightDataObject()
        {
            return new DataObjects.Language
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name,
            };
        }
        
        /// <summary>
        /// Full copy, including the computed IsoCodeSuffix, which may call GetIsoCodeSuffix.
        /// </summary>
        public DataObjects.Language ToDataObject()
        {
            return new DataObjects.Language
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name,
                IsoCode = IsoCode,
                IsoCodeSuffix = IsoCodeSuffix,
            };
        }

        /// <summary>
        /// Batch mode is stopped in finally even if an assignment throws. Id and SortKey are never
        /// taken from the incoming object.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Language from)
        {
            StartBatchMode();
            try
            {
                // A null incoming Loid or timestamp keeps the current value, but Name and IsoCode
                // are overwritten even with null.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                Name = from.Name;
                IsoCode = from.IsoCode;
            }
            finally
            {
                StopBatchMode();
            } 
        }

        /// <summary>
        /// Null or empty input returns default without parsing. Id and IsoCodeSuffix are not read
        /// from the JSON.
        /// </summary>
        public static DataObjects.Language Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json)) return default;
            try
            {
                using var doc = System.Text.Json.JsonDocument.Parse(json);
                var root = doc.RootElement;
                return new DataObjects.Language         
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Name = root.GetStringValue("Name"),
                    IsoCode = root.GetStringValue("IsoCode"),
                };
            }
            catch (Exception e)
            {
                // Parse or read errors are logged with the full JSON text, and default is returned
                // instead of throwing.
                Log.Error(e, $"{System.Reflection.MethodInfo.GetCurrentMethod()?.Fullname()}, json: {json}");
                return default;
            }
        }

        /// <summary>
        /// Each of these properties performs a fresh lookup by a fixed Loid in the model database
        /// on every access. It returns whatever ObjectByLoid yields when no row matches.
        /// </summary>
        public static Language English => Language.ObjectByLoid(new Guid("6d5c2083-b84b-4d64-8e08-ebc91ec9910f"), DatabaseSettings.ModelDatabase);
        public static Language Spanish => Language.ObjectByLoid(new Guid("e1eb1587-0a65-4199-aba5-2b4de7f47082"), DatabaseSettings.ModelDatabase);
        public static Language French => Language.ObjectByLoid(new Guid("9a6f8aba-4def-4baa-a03e-604ba4029497"), DatabaseSettings.ModelDatabase);
        public static Language Portuguese => Language.ObjectByLoid(new Guid("7674bc2d-afcf-4c5e-b025-ede7914d5d91"), DatabaseSettings.ModelDatabase);
        public static Language German => Language.ObjectByLoid(new Guid("555caedc-9dd6-4c29-83dc-c3e962e5b0f6"), DatabaseSettings.ModelDatabase);
        public static Language Italian => Language.ObjectByLoid(new Guid("d2743689-681d-4716-ad4d-5c056041498a"), DatabaseSettings.ModelDatabase);
        public override string EntityName => "language";

        public override string EntityTechnicalName => "Language";

        public override bool IsModelData => true;

        public static readonly string TableName = "Language";
        /// <summary>
        /// IsoCodeSuffix is absent because it is computed, not stored.
        /// </summary>
        public static readonly string[] ColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "IsoCode"};
        public static readonly string[] AllColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "IsoCode"};
        public static readonly string[] CompositionPropertyNames = {};
        public static readonly string IdentifyingAttributeName = "Name";

        /// <summary>
        /// For prefix "x" this yields each column as x.[Id], x.[Loid] and so on, joined by
        /// ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        public static new Language NewObject()
        {
            return Object.NewObject<Language>();
        }

        /// <summary>
        /// With no attribute name, all languages are used; otherwise it filters by that column
        /// against the target's Id. A target that is not an Object gives a null Id. Objects without
        /// an Id are skipped, and ToDictionary throws if two objects produce the same key.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id; 
            var allObjects = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId);
            return allObjects.Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        } 
        public static new IList<Language> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<Language>(settings);
        }

        /// <summary>
        /// Returns at most ten rows, ordered by UpdatedOn then Id. The 1=1 lets
        /// additionalConditions and the known-up-to condition each begin with their own connective.
        /// Both strings are inserted into the SQL text as given.
        /// </summary>
        public static IList<Language> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            return ObjectsUsingSql($@"select top 10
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
    x.Id asc");
        }

        public static new Language ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<Language>(id, settings);
        }

        public static new Language ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<Language>(loid, settings);
        }

        public static new Language OwnObject()
        {
            return Object.OwnObject<Language>();
        }


        public static IList<Language> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<Language>(columnName, value);
        }
        public static IList<Language> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<Language>(columnName, value);
        }
        public static IList<Language> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<Language>(columnName, value);
        }
        public static IList<Language> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<Language>(columnName, value);
        }
        public static IList<Language> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<Language>(columnName, value);
        }
        public static IList<Language> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<Language>(columnName, value);
        }
        
        public static IList<Language> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<Language>(sql, settings);
        }

        /// <summary>
        /// A value that is not a string becomes null through the as cast before reaching
        /// LikeCondition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(Language), condition: new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(Language), condition: new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Object.BuildSelectStatement(typeof(Language), condition);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(Language), condition, orderByColumns);
        }

        /// <summary>
        /// A single order column is wrapped in a one-element array; null stays null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            return Object.BuildSelectStatement(typeof(Language), condition, orderByColumns == null ? null : new []{orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(Language), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Object.BuildSelectStatement(typeof(Language), condition, orderByColumns, tableNameInSql);
        }
    }
}
