/*
 * Holds one stored record of a data migration task run: a reference to the task (kept both by Loid
 * and by Id), start and finish instants and a memo message. Each property is backed by a value
 * holder built in the constructor, and the overrides that check amendment, reinitialise, load
 * persisted values and build update statements each walk that same set of holders. Message is left
 * out of ColumnNames, so standard reads skip it and the first get or set of Message fetches all
 * columns from the database. The class also converts to and from lightweight data objects, XML and
 * JSON, and provides static query helpers that call the generic base-class methods typed to
 * DataMigrationTaskExecution.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;

using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Values; 
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <overwritemode>Overwrite</overwritemode>
    public abstract class DataMigrationTaskExecutionBase : de.ixvivia.Charis.Objects.Abstract.Object
    {

        // class extended from this class should redefine this property with 'new' and call base.DbTableName
        public override string DbTableName
        {
            get
            {
                // Returns the same text as the static TableName and EntityTechnicalName, so SQL
                // built from any of them targets one table.
                return "DataMigrationTaskExecution";
            }
        }

        /// <summary>
        /// CompositionPropertyNames is empty, so nothing is added to the one counted for the object
        /// itself and the result is 1.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int result = 1; // counting myself
            return result;
        }

        /// <summary>
        /// Reports progress with the source's text, copies the base values, then copies the four
        /// own values; with a null source each of the four becomes null through the
        /// null-conditional reads. Reading source.Message can fetch the source's columns from the
        /// database, and setting this.Message can fetch this object's columns first.
        /// </summary>
        public virtual void DeepCopyFrom(Objects.DataMigrationTaskExecution source, Tools.ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);
            // The finally block ends quiet mode even when a setter throws, so the object is not
            // left in quiet mode.
            StartQuietMode();
            try
            {
                DataMigrationTaskRef = source?.DataMigrationTaskRef; 
                ExecutionStartedOn = source?.ExecutionStartedOn; 
                ExecutionFinishedOn = source?.ExecutionFinishedOn; 
                Message = source?.Message; 
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // Captured before base.DeepLoad, so the logged duration includes the base load as well
            // as the checks below.
            System.DateTime start = System.DateTime.Now;

            base.DeepLoad();

            StartQuietMode();
            try
            {
                {
                    if (!Id.HasValue)
                    {
                        doNothing();
                    }
                }

                {
                    if (!Loid.HasValue)
                    {
                        doNothing();
                    }
                }
                
                {
                    if (!CreatedOn.HasValue)
                    {
                        doNothing();
                    }
                }
                
                {
                    if (!UpdatedOn.HasValue)
                    {
                        doNothing();
                    }
                }
                
                {
                    if (!SortKey.HasValue)
                    {
                        doNothing();
                    }
                }
                
                {
                    if (DataMigrationTaskRef == null)
                    {
                        doNothing();
                    }
                }
                
                {
                    if (!ExecutionStartedOn.HasValue)
                    {
                        doNothing();
                    }
                }
                
                {
                    if (!ExecutionFinishedOn.HasValue)
                    {
                        doNothing();
                    }
                }
                
                {
                    if (Message == null)
                    {
                        doNothing();
                    }
                }
                
            }
            finally
            {
                StopQuietMode();
                // Logged in the finally block, so a duration is recorded even when loading throws.
                System.Reflection.MethodBase.GetCurrentMethod()?.LogDuration(start, this.ToString());
            } 
        }


        /// <summary>
        /// The holders are created here because their properties are get-only and every other
        /// member dereferences them. Each holder is given this object and its column name, and that
        /// name is the same one used in the persisted dictionary, the update assignments and the
        /// parameters.
        /// </summary>
        protected DataMigrationTaskExecutionBase() : base()
        {
        
            //
            // references
            //
            v_DataMigrationTaskRef = new ReferenceByLoidValue<DataMigrationTask>(this, "DataMigrationTaskRef", false, false);
            // Points at the same target type as DataMigrationTaskRef, but this holder is keyed by
            // Id instead of by Loid and is stored in its own column.
            v_DataMigrationTask = new ReferenceByIdValue<DataMigrationTask>(this, "DataMigrationTask", false, false);


            //
            // changeable columns (attributes used in read/write mode within apps)
            //
            v_ExecutionStartedOn = new InstantValue(this, "ExecutionStartedOn", false);
            // Both instants are nullable, and null means not set; UpdateFromXml and Deserialize
            // produce null from empty input.
            v_ExecutionFinishedOn = new InstantValue(this, "ExecutionFinishedOn", false);
            // A memo holder for the Message column, which is only filled by a read of all columns.
            v_Message = new MemoValue(this, "Message", false);


        }

        //
        // properties
        //
        
        
        public Objects.DataMigrationTask DataMigrationTaskRef
        {
            get
            {
		          return v_DataMigrationTaskRef._Value;
            }
            set
            {
                // When the new value equals the current one by object.Equals, the holder is not
                // touched at all.
                if (!object.Equals(v_DataMigrationTaskRef._Value, value))
                {
                    v_DataMigrationTaskRef._Value = value;
                }
            }

        }
 
        /// <summary>
        /// Exposed so that AddUpdateCommandParameters can take its Loid rather than the referenced
        /// object.
        /// </summary>
        public ReferenceByLoidValue<DataMigrationTask> v_DataMigrationTaskRef { get; } 

        /// <summary>
        /// Written to the database as the holder's Id; the XML, JSON and data-object conversions
        /// below use DataMigrationTaskRef instead.
        /// </summary>
        public Objects.DataMigrationTask DataMigrationTask
        {
            get { return v_DataMigrationTask._Value; }
            set { if (!object.Equals(v_DataMigrationTask._Value, value)) v_DataMigrationTask._Value = value; }
        }

        public ReferenceByIdValue<DataMigrationTask> v_DataMigrationTask { get; }


        public System.DateTime? ExecutionStartedOn
        {
            get
            {
		          return v_ExecutionStartedOn._Value;
            }
            set
            {
                v_ExecutionStartedOn._Value = (System.DateTime?)value;
            }

        }
 
        public InstantValue v_ExecutionStartedOn { get; } 


        public System.DateTime? ExecutionFinishedOn
        {
            get
            {
		          return v_ExecutionFinishedOn._Value;
            }
            set
            {
                v_ExecutionFinishedOn._Value = (System.DateTime?)value;
            }

        }
 
        public InstantValue v_ExecutionFinishedOn { get; } 


        public string Message
        {
            get
            {
                // A non-null value is returned at once, whatever ReadAllColumns says.
                if(v_Message._Value != null)
                {
		            return v_Message._Value;
                }
                else if (ReadAllColumns)
                {
                    // if all columns have been read from DB before, so we will not try to read them again and again
		            return v_Message._Value;
                }
                else // just read from DB, because Message is a transient column and not included in standard reads
                {
                    // The flag is set before the read, so when the stored Message is null, later
                    // gets take the ReadAllColumns branch and return null without querying again.
                    // Example: first get on a freshly loaded row reads once; a second get returns
                    // straight away.
                    ReadAllColumns = true;
                    ReadFromDatabase();
                    OnAmended();
		            return v_Message._Value;
                }
            }
            set
            {
                // The full read runs before the assignment, so what it loads into v_Message is
                // then replaced by value and not the other way round.
                if(!ReadAllColumns)
                {
                    // to reduce memory footprint do not read all columns by default
                    ReadAllColumns = true;
                    ReadFromDatabase();
                    OnAmended();
                }
                v_Message._Value = value;
            }
        }
        public MemoValue v_Message { get; }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Returns true at the first amended holder; the order of the checks does not change the
        /// result. A new holder has to be added here, in ReinitValues,
        /// UpdateObjectFromPersistentValues, AddUpdateAssignments, AddUpdateCommandParameters and
        /// the constructor.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_DataMigrationTaskRef.IsAmended()) return true;
            if (v_DataMigrationTask.IsAmended()) return true;
            if (v_ExecutionStartedOn.IsAmended()) return true;
            if (v_ExecutionFinishedOn.IsAmended()) return true;
            if (v_Message.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            // Base values are reset first, then each of the five holders of this class.
            base.ReinitValues();
            v_DataMigrationTaskRef.Reinit();
            v_DataMigrationTask.Reinit();
            v_ExecutionStartedOn.Reinit();
            v_ExecutionFinishedOn.Reinit();
            v_Message.Reinit();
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

        }

        /// <summary>
        /// Only keys present in the dictionary are assigned; a missing key leaves its holder
        /// unchanged. For example, a row read with ColumnNames has no Message key, so Message keeps
        /// its current value and can still be fetched later.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("DataMigrationTaskRef")) v_DataMigrationTaskRef.AssignValueQuietly(value["DataMigrationTaskRef"], "DataMigrationTaskRef");
            if (value.ContainsKey("DataMigrationTask")) v_DataMigrationTask.AssignValueQuietly(value["DataMigrationTask"], "DataMigrationTask");
            if (value.ContainsKey("ExecutionStartedOn")) v_ExecutionStartedOn.AssignValueQuietly(value["ExecutionStartedOn"], "ExecutionStartedOn");
            if (value.ContainsKey("ExecutionFinishedOn")) v_ExecutionFinishedOn.AssignValueQuietly(value["ExecutionFinishedOn"], "ExecutionFinishedOn");
            if (value.ContainsKey("Message")) v_Message.AssignValueQuietly(value["Message"], "Message");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The column names match those given to AddDbParameter in AddUpdateCommandParameters,
            // one for each of the five columns.
            AddUpdateAssignment(assignments, "DataMigrationTaskRef"); 
            AddUpdateAssignment(assignments, "DataMigrationTask");
            AddUpdateAssignment(assignments, "ExecutionStartedOn"); 
            AddUpdateAssignment(assignments, "ExecutionFinishedOn"); 
            AddUpdateAssignment(assignments, "Message"); 
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // References are written as key values: the Loid for DataMigrationTaskRef and the Id
            // for DataMigrationTask.
            AddDbParameter(parameters, "DataMigrationTaskRef", v_DataMigrationTaskRef.Loid);
            AddDbParameter(parameters, "DataMigrationTask", v_DataMigrationTask.Id);
            AddDbParameter(parameters, "ExecutionStartedOn", ExecutionStartedOn);
            AddDbParameter(parameters, "ExecutionFinishedOn", ExecutionFinishedOn);
            // Reading the Message property here can trigger the full-column read before the
            // parameter is added, so an update never writes an unread Message as null.
            AddDbParameter(parameters, "Message", Message);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();
            try
            {
                // Each child element is matched by name; its inner text is the value and, for
                // references, its Loid attribute is the key. Unknown element names are skipped.
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    string loidOrValue = childNode.InnerText;
                    string xmlNodeLoidAttribute = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid": 
                            // Empty text clears the Loid; other text must be a valid Guid or the
                            // Guid constructor throws a FormatException.
                            Loid = string.IsNullOrEmpty(loidOrValue) ? null : new System.Guid(loidOrValue);
                            UpdateObjectInDatabase();
                            break;
                        case "DataMigrationTaskRef": 
                            // The null-coalescing operator binds tighter than the conditional
                            // operator, so an empty or missing Loid attribute gives null without a
                            // Name lookup. Otherwise the object with that Loid is used, and if
                            // none is found, the one whose Name equals the element text. A
                            // malformed attribute makes Guid.Parse throw.
                            DataMigrationTaskRef = string.IsNullOrEmpty(xmlNodeLoidAttribute) ? null : ObjectByValue<DataMigrationTask>("Loid", (System.Guid?)System.Guid.Parse(xmlNodeLoidAttribute)) ?? ObjectByValue<DataMigrationTask>("Name", loidOrValue);
                            break;
                        case "ExecutionStartedOn": 
                            // Parsed with the invariant culture, so the text does not depend on
                            // the server's regional settings; text that cannot be parsed makes
                            // DateTime.Parse throw.
                            ExecutionStartedOn = string.IsNullOrEmpty(loidOrValue) ? null : System.DateTime.Parse(loidOrValue, System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        case "ExecutionFinishedOn": 
                            ExecutionFinishedOn = string.IsNullOrEmpty(loidOrValue) ? null : System.DateTime.Parse(loidOrValue, System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        case "Message": 
                            // Unlike the other cases, an empty element gives an empty string here
                            // and not null.
                            Message = loidOrValue; // print value as is
                            break;
                        default:
                            // ignore this node
                            break;
                    }
                }
                // Runs once, after all child elements are applied and while quiet mode is still
                // on.
                ExecuteSubsequentTasks(); // if child changes
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The element names match the case labels in UpdateFromXml, so written output can be
            // read back by it; the Message getter may fetch all columns first.
            writer.WriteElement("DataMigrationTaskRef", DataMigrationTaskRef);
            writer.WriteElement("ExecutionStartedOn", ExecutionStartedOn);
            writer.WriteElement("ExecutionFinishedOn", ExecutionFinishedOn);
            writer.WriteElement("Message", Message);
        }

        /// <summary>
        /// The identity fields are always copied. Each other field is copied only when the form
        /// view exists, the entity's attribute list is found and not empty, and the view reports
        /// that it needs the attribute with the Guid given. When the view is not found, only the
        /// five identity fields are filled.
        /// </summary>
        public DataObjects.DataMigrationTaskExecution ToLightWeightDataObjectForFormView(System.Guid formViewLoid)
        {
            var view = FormViewBase.ObjectByLoid(formViewLoid, Conf.DatabaseSettings.ModelDatabase);
            var result = new DataObjects.DataMigrationTaskExecution()
            {
                Id = this.Id, 
                Loid = this.Loid, 
                CreatedOn = this.CreatedOn, 
                UpdatedOn = this.UpdatedOn, 
                SortKey = this.SortKey, 
            };
            if(view!=null)
            {
                // The entity and attribute Guids are fixed; each trailing comment names the model
                // element the Guid is used for.
                var attributes = EntityBase.ObjectByLoid(new System.Guid("119de7b3-b90c-4dff-bfb2-884e0d08701c"), Conf.DatabaseSettings.ModelDatabase)?.Attributes;// Model.DataMigrationTaskExecution
                if(attributes != null && attributes.Any())
                {
                    
                    if(view.NeedsDataFor(attributes.FirstOrDefault(x=>object.Equals(x.Loid, new System.Guid("48ba5e75-3b5f-4c37-ba21-d0be00c6cd07"))))) // Model.DataMigrationTaskExecution.DataMigrationTaskRef
                    {
                        result.DataMigrationTaskRef = this.DataMigrationTaskRef?.Loid;
                    }
                    
                    if(view.NeedsDataFor(attributes.FirstOrDefault(x=>object.Equals(x.Loid, new System.Guid("c555ec13-9761-41d3-ac0b-6544cad73ed1"))))) // Model.DataMigrationTaskExecution.ExecutionStartedOn
                    {
                        result.ExecutionStartedOn = this.ExecutionStartedOn;
                    }
                    
                    if(view.NeedsDataFor(attributes.FirstOrDefault(x=>object.Equals(x.Loid, new System.Guid("9ae29b38-8ebb-49e9-92ee-93362f7e4b25"))))) // Model.DataMigrationTaskExecution.ExecutionFinishedOn
                    {
                        result.ExecutionFinishedOn = this.ExecutionFinishedOn;
                    }
                    
                    // Message is read only when the view needs it, so a view without that field
                    // does not cause the full-column read.
                    if(view.NeedsDataFor(attributes.FirstOrDefault(x=>object.Equals(x.Loid, new System.Guid("7b7143ab-9f82-4ee8-9276-1c1e2ece214e"))))) // Model.DataMigrationTaskExecution.Message
                    {
                        result.Message = this.Message;
                    }
                    
                }
            }
            return result;
        }

        /// <summary>
        /// Follows the same steps as ToLightWeightDataObjectForFormView, but resolves the view
        /// through TableViewBase.
        /// </summary>
        public DataObjects.DataMigrationTaskExecution ToLightWeightDataObjectForTableView(System.Guid tableViewLoid)
        {
            var view = TableViewBase.ObjectByLoid(tableViewLoid, Conf.DatabaseSettings.ModelDatabase);
            var result = new DataObjects.DataMigrationTaskExecution()
            {
                Id = this.Id, 
                Loid = this.Loid, 
                CreatedOn = this.CreatedOn, 
                UpdatedOn = this.UpdatedOn, 
                SortKey = this.SortKey, 
            };
            if(view!=null)
            {
                var attributes = EntityBase.ObjectByLoid(new System.Guid("119de7b3-b90c-4dff-bfb2-884e0d08701c"), Conf.DatabaseSettings.ModelDatabase)?.Attributes;// Model.DataMigrationTaskExecution
                if(attributes != null && attributes.Any())
                {
                    
                    if(view.NeedsDataFor(attributes.FirstOrDefault(x=>object.Equals(x.Loid, new System.Guid("48ba5e75-3b5f-4c37-ba21-d0be00c6cd07"))))) // Model.DataMigrationTaskExecution.DataMigrationTaskRef
                    {
                        result.DataMigrationTaskRef = this.DataMigrationTaskRef?.Loid;
                    }
                    
                    if(view.NeedsDataFor(attributes.FirstOrDefault(x=>object.Equals(x.Loid, new System.Guid("c555ec13-9761-41d3-ac0b-6544cad73ed1"))))) // Model.DataMigrationTaskExecution.ExecutionStartedOn
                    {
                        result.ExecutionStartedOn = this.ExecutionStartedOn;
                    }
                    
                    if(view.NeedsDataFor(attributes.FirstOrDefault(x=>object.Equals(x.Loid, new System.Guid("9ae29b38-8ebb-49e9-92ee-93362f7e4b25"))))) // Model.DataMigrationTaskExecution.ExecutionFinishedOn
                    {
                        result.ExecutionFinishedOn = this.ExecutionFinishedOn;
                    }
                    
                    if(view.NeedsDataFor(attributes.FirstOrDefault(x=>object.Equals(x.Loid, new System.Guid("7b7143ab-9f82-4ee8-9276-1c1e2ece214e"))))) // Model.DataMigrationTaskExecution.Message
                    {
                        result.Message = this.Message;
                    }
                    
                }
            }
            return result;
        }

        /// <summary>
        /// Copies only the identity fields, so no reference is resolved and Message is not read.
        /// </summary>
        public DataObjects.DataMigrationTaskExecution ToLightWeightDataObject()
        {
            var result = new DataObjects.DataMigrationTaskExecution()
            {
                Id = this.Id, 
                Loid = this.Loid, 
                CreatedOn = this.CreatedOn, 
                UpdatedOn = this.UpdatedOn, 
                SortKey = this.SortKey, 
            };

            return result;
        }

        /// <summary>
        /// Copies every field, with the task reference reduced to its Loid; reading Message may
        /// fetch all columns from the database.
        /// </summary>
        public DataObjects.DataMigrationTaskExecution ToDataObject()
        {
            return new DataObjects.DataMigrationTaskExecution()
            {
                Id = this.Id, 
                Loid = this.Loid, 
                CreatedOn = this.CreatedOn, 
                UpdatedOn = this.UpdatedOn, 
                SortKey = this.SortKey, 

                DataMigrationTaskRef = this.DataMigrationTaskRef?.Loid, 
                ExecutionStartedOn = this.ExecutionStartedOn, 
                ExecutionFinishedOn = this.ExecutionFinishedOn, 
                Message = this.Message, 
             };
        }

        /// <summary>
        /// Batch mode wraps all assignments and is ended in the finally block even if one throws.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.DataMigrationTaskExecution from)
        {
            StartBatchMode();
            try
            {
                // The nullable identity fields keep their current values when the data object has
                // null, for example a null Loid leaves this Loid unchanged. The four fields below
                // are overwritten even with null, so a missing ExecutionStartedOn clears it.
                this.Loid = from.Loid ?? this.Loid;
                this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
                this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
                // The reference is looked up from the Loid carried in the data object.
                this.DataMigrationTaskRef = ObjectByLoid<DataMigrationTask>(from.DataMigrationTaskRef);
                this.ExecutionStartedOn = from.ExecutionStartedOn; 
                this.ExecutionFinishedOn = from.ExecutionFinishedOn; 
                this.Message = from.Message; 
            }
            finally
            {
                StopBatchMode();
            }
        }

        public static DataObjects.DataMigrationTaskExecution Deserialize(string json)
        {
            // Null or empty input returns null without parsing.
            if (string.IsNullOrEmpty(json)) return null;
            try
            {
                // The using block disposes the parsed document once the data object has been
                // built, or on an exception.
                using(var document=System.Text.Json.JsonDocument.Parse(json))
                {
                    var root = document.RootElement;

                    // The task reference is read from the key DataMigrationTaskRefLoid rather than
                    // DataMigrationTaskRef.
                    var obj = new DataObjects.DataMigrationTaskExecution()
                    {
                        Loid = JsonExtension.GetGuidValue(root, "Loid"),
                        CreatedOn = JsonExtension.GetInstantValue(root, "CreatedOn"),
                        UpdatedOn = JsonExtension.GetInstantValue(root, "UpdatedOn"),
                        SortKey = JsonExtension.GetIntegerValue(root, "SortKey"), 
                        
                        DataMigrationTaskRef = JsonExtension.GetGuidValue(root, "DataMigrationTaskRefLoid"), 
                        
                        ExecutionStartedOn = JsonExtension.GetInstantValue(root, "ExecutionStartedOn"), 
                        
                        ExecutionFinishedOn = JsonExtension.GetInstantValue(root, "ExecutionFinishedOn"), 
                        
                        Message = JsonExtension.GetMemoValue(root, "Message"), 
                        
                    };

                    return obj;
                }
            }
            catch (System.Exception ex)
            {
                // Any parse or extraction error is logged with the method name and the full JSON
                // text, and null is returned to the caller instead of the exception.
                Log.Error(ex, $"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
                return null;
            }
        }


        public override string EntityName
        {
            get
            {
                // A readable name with spaces, while EntityTechnicalName gives the table-style
                // name.
                return "data migration task execution";
            }
        }
        public override string EntityTechnicalName
        {
            get
            {
                return "DataMigrationTaskExecution";
            }
        }
        public override bool IsModelData
        {
            get
            {
                // Returns false, so the object counts as application data and not model data.
                return false;
            }
        }




        public static readonly string TableName = "DataMigrationTaskExecution";
        /// <summary>
        /// Lacks Message, so reads built from these names leave Message to the lazy read in its
        /// getter; AllColumnNames is the same list plus Message.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "DataMigrationTaskRef", "DataMigrationTask", "ExecutionStartedOn", "ExecutionFinishedOn" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "DataMigrationTaskRef", "DataMigrationTask", "ExecutionStartedOn", "ExecutionFinishedOn", "Message" };
        public static readonly string[] CompositionPropertyNames = new string[] {  };

        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// Writes each standard column as prefix.[Name] and joins them with ToCommaSeparatedString.
        /// For example, prefix x gives x.[Id], then x.[Loid] and so on up to
        /// x.[ExecutionFinishedOn].
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }
        public static Objects.DataMigrationTaskExecution NewObject()
        {
            return NewObject<DataMigrationTaskExecution>();
        }
        public static System.Collections.Generic.IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;
            // Without an attribute name it takes all objects; with one, it takes those whose
            // column equals the target's Id, which is null when the target is not an
            // Abstract.Object. Objects without an Id are skipped. Keys join ToString with the
            // technical Id text, and a duplicate key makes ToDictionary throw an
            // ArgumentException.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x=>x.Id.HasValue).ToDictionary(x=>$"{x.ToString()} {x.v_Id.ToTechnicalString()}", x=>x.Id.GetValueOrDefault());
        }
        public static System.Collections.Generic.IList<Objects.DataMigrationTaskExecution> AllObjects(Conf.DatabaseSettings settings=null)
        {
            return AllObjects<DataMigrationTaskExecution>(settings);
        }
        public static System.Collections.Generic.IList<Objects.DataMigrationTaskExecution> AllObjects(string additionalJoins, string additionalConditions, System.Nullable<System.DateTime> knownUpTo, System.Nullable<int> knownUpToId)
        {
            // Returns at most 10 rows, in UpdatedOn order with Id as the tie-breaker. The joins
            // and conditions are inserted into the SQL as given, and the conditions follow 1=1, so
            // they must begin with a connective such as and.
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
            return ObjectsUsingSql<DataMigrationTaskExecution>(sql);
        }

        public static Objects.DataMigrationTaskExecution ObjectById(System.Nullable<int> id, Conf.DatabaseSettings settings=null)
        {
            return ObjectById<DataMigrationTaskExecution>(id, settings);
        }
        public static Objects.DataMigrationTaskExecution ObjectByLoid(System.Nullable<System.Guid> loid, Conf.DatabaseSettings settings=null)
        {
            return ObjectByLoid<DataMigrationTaskExecution>(loid, settings);
        }
        public static Objects.DataMigrationTaskExecution OwnObject() // singleton
        {
            return OwnObject<DataMigrationTaskExecution>();
        }
        /// <summary>
        /// Each overload fixes the parameter type, so a nullable argument reaches the generic
        /// ObjectsByValue with the matching type.
        /// </summary>
        public static System.Collections.Generic.IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, System.Nullable<bool> value)
        {
            return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
        }
        public static System.Collections.Generic.IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, System.Nullable<System.Guid> value)
        {
            return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
        }
        public static System.Collections.Generic.IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, System.Nullable<System.DateTime> value)
        {
            return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
        }
        public static System.Collections.Generic.IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, System.Nullable<System.Int32> value)
        {
            return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
        }
        public static System.Collections.Generic.IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, System.Nullable<System.Decimal> value)
        {
            return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
        }
        public static System.Collections.Generic.IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
        }
        public static System.Collections.Generic.IList<DataMigrationTaskExecution> ObjectsUsingSql(string sql, Conf.DatabaseSettings settings=null)
        {
            return ObjectsUsingSql<DataMigrationTaskExecution>(sql, settings);
        }
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is passed through as string, so any value that is not a string becomes
            // null in the LIKE condition.
            return BuildSelectStatement(typeof(DataMigrationTaskExecution), new SqlHelper.LikeCondition(columnName, value as string));
        }
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(DataMigrationTaskExecution), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
        }
        public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
        {
            // The null is cast to OrderByColumn to pick the base overload that takes a single
            // order column.
            return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, (SqlHelper.OrderByColumn)null);
        }
        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, (string)null, false);
        }
        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and null stays null instead
            // of becoming an array that holds null.
            return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, (orderByColumns == null ? null : new[] { orderByColumns }), name, false);
        }
        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, System.Collections.Generic.IList<SqlHelper.OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, null, false);
        }
        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, System.Collections.Generic.IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, tableNameInSql, false);
        }
    }
}
