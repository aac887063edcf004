/*
 * Base persistence class for the administration-of-applications object, stored in the
 * AdministrationOfApplications table with Owner as its only column beyond the base fields. It also
 * holds a SelectedApplication reference that is outside the column list, and a lazily loaded list
 * of all Application objects. Overrides of the Abstract.Object hooks feed Owner into database
 * reads and updates. XML, JSON and data-object conversions copy the same members in and out. The
 * list actions hand the form an ObjectList bound to Applications and SelectedApplication, and
 * setters run inside quiet or batch mode that a finally block ends.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using de.ixvivia.Charis.Conf;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Interfaces;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;
using FormViews = de.ixvivia.Charis.Objects.Names.FormViews;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class AdministrationOfApplicationsBase : Abstract.Object
    {
        /// <summary>
        /// Cache behind Applications: null until the first read, and RefreshDynamicValues sets it
        /// back to null so the next read queries again.
        /// </summary>
        protected IList<Application> applications;

        public override string DbTableName => "AdministrationOfApplications";

        /// <summary>
        /// Returns a new Application only for the attribute name "Applications"; any other name,
        /// including null, falls through the switch and yields null.
        /// </summary>
        public override Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "Applications":
                        return Abstract.Object.NewObject<Application>();

            }
            return null;
        }

        /// <summary>
        /// The ObjectList passed to ShowObject ties the shown application to this object's
        /// Applications list and SelectedApplication reference, both using the Application_ form
        /// view.
        /// </summary>
        public virtual string OpenApplicationFromApplications(IObjectAdministration admin, Application targetObject)
        {
            admin.ShowObject(targetObject, FormViews.Application.Application_, new ObjectList<Application>(admin, this, Attributes.AdministrationOfApplications.Applications, Attributes.AdministrationOfApplications.SelectedApplication, FormViews.Application.Application_));
            return null;
        }

        public virtual string CreateApplicationInApplications(IObjectAdministration admin)
        {
            // SelectedApplication is set to the new object before the form opens, so the list
            // context starts on it; the view name passed here is the literal "application".
            Application newApplication = NewObject<Application>();
            SelectedApplication = newApplication;
            admin.ShowObject(newApplication, "application", new ObjectList<Application>(admin, this, Attributes.AdministrationOfApplications.Applications, Attributes.AdministrationOfApplications.SelectedApplication, FormViews.Application.Application_));
            return null;
        }

        public virtual string DeleteApplicationFromApplications(IObjectAdministration admin, Application targetObject)
        {
            // A null target is ignored. Only the database row is deleted; the cached applications
            // list keeps the object until RefreshDynamicValues clears it.
            if (targetObject != null) { targetObject.DeleteInDatabase(); };
            return null;
        }

        public virtual string MoveUpApplicationFromApplications(IObjectAdministration admin, Application targetObject)
        {
            // Reading Applications loads the list on first use; a null list returns without
            // action, otherwise reordering of targetObject is left to the list's MoveUp.
            var list = Applications;
            if (list == null) return null;
            list.MoveUp(targetObject);
            return null;
        }

        public virtual string MoveDownApplicationFromApplications(IObjectAdministration admin, Application targetObject)
        {
            // Same pattern as MoveUpApplicationFromApplications, delegating to the list's
            // MoveDown.
            var list = Applications;
            if (list == null) return null;
            list.MoveDown(targetObject);
            return null;
        }


        /// <summary>
        /// Returns the fixed count 1 regardless of the object's state.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            return 1;
        }


        /// <summary>
        /// Base state is copied first, then both references under quiet mode; with a null source
        /// the ?. operators make Owner and SelectedApplication null. A given progress observer is
        /// advanced once, with the source's text as message.
        /// </summary>
        public virtual void DeepCopyFrom(AdministrationOfApplications source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            
            StartQuietMode();
            try
            {
            
                Owner = source?.Owner;
                SelectedApplication = source?.SelectedApplication;

            }
            finally
            {
                StopQuietMode();
            }
        }
        
        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad so the logged duration covers the base
            // load as well.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            
            StartQuietMode();
            try
            {
                // These checks only read each member through its getter and call doNothing when a
                // value is missing; no member is assigned here.
                if (!Id.HasValue) { doNothing(); }
                if (!Loid.HasValue) { doNothing(); }
                if (!CreatedOn.HasValue) { doNothing(); }
                if (!UpdatedOn.HasValue) { doNothing(); }
                if (!SortKey.HasValue) { doNothing(); }

                if (Owner == null) { doNothing(); }
                if (SelectedApplication == null) { doNothing(); }
            }
            finally
            {
                StopQuietMode();
                
                // Runs in the finally block, so the duration is logged even when a load step
                // throws; logging is skipped if the current method can't be resolved.
                MethodBase method = MethodBase.GetCurrentMethod();
                if (method != null)
                Log.LogDuration(method, start, this.ToString());
            }
        }

        #region attributes

        protected AdministrationOfApplicationsBase() : base()
        {
            // Both references are wrapped in ReferenceByIdValue holders registered on this object
            // under their attribute names; the two differ only in the last constructor flag, false
            // for Owner and true for SelectedApplication.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
            v_SelectedApplication = new ReferenceByIdValue<Application>(this, "SelectedApplication", false, true);
        }

        // Owner
        public User Owner
        {
            get { return v_Owner._Value; }
            set
            {
                // The holder is written only when the new value differs by object Equals, so
                // reassigning the same user leaves it untouched.
                if (!Equals(v_Owner._Value, value))
                {
                    v_Owner._Value = value;
                }
            }
        }
        /// <summary>
        /// Holder for the owner; its Id is the value AddUpdateCommandParameters writes into the
        /// Owner column.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }
        
        // Applications
        public IList<Application> Applications
        {
            // Loads every Application from this object's DbSettings on first access and caches it;
            // the list is not filtered by Owner or by any link to this object.
            get { return applications ??= ApplicationBase.AllObjects(DbSettings); }
        }

        // SelectedApplication
        public Application SelectedApplication
        {
            get { return v_SelectedApplication._Value; }
            set
            {
                // Same Equals guard as the Owner setter.
                if (!Equals(v_SelectedApplication._Value, value))
                {
                    v_SelectedApplication._Value = value;
                }
            }
        }
        /// <summary>
        /// Holder for the selected application; it is not in ColumnNames or the update assignments,
        /// so this class does not write it to the table.
        /// </summary>
        public ReferenceByIdValue<Application> v_SelectedApplication { get; }
        
        #endregion


        public override void OnAmended()
        {
            base.OnAmended();

        }

        public override bool IsAmended()
        {
            // Reports a change when the base or the Owner holder reports one; SelectedApplication
            // is not consulted.
            if (base.IsAmended()) return true;
            



            if (v_Owner.IsAmended()) return true;
                        

            
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            

            // Both holders are reset after the base values.
            v_Owner.Reinit();
            v_SelectedApplication.Reinit();
            
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            
            // Goes through the setter, so the Equals guard applies and a reference that is already
            // null is not rewritten.
            SelectedApplication = null;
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
            
            // Dropping the cache makes the next Applications read query the database again.
            applications = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            

            // Only the Owner key is read; when the dictionary lacks it, Owner keeps its current
            // value.
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            

            // The column name here must match the parameter name "Owner" used in
            // AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            

            // Writes the holder's id rather than the User object itself.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }
        
        public override void UpdateFromXml(XmlNode node)
        {
            // Child elements are applied after the base update; element names not matched by the
            // switch are ignored. ExecuteSubsequentTasks runs once after all children, still
            // inside quiet mode.
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    switch (childNode.Name)
                    {
                        case "Loid":
                            String loidText = childNode.InnerText;
                            // An empty Loid element clears Loid; any other text must be a valid
                            // GUID or the Guid constructor throws. The object is written to the
                            // database as soon as this element is met, before later elements are
                            // applied.
                            Loid = string.IsNullOrEmpty(loidText) ? null : new Guid(loidText);
                            UpdateObjectInDatabase();
                            break;

                        case "Owner":
                            string ownerText = childNode.InnerText;
                            // The reference is looked up by the Loid attribute first and falls
                            // back to matching Fullname against the element text. A missing or
                            // empty Loid attribute sets Owner to null even when text is present,
                            // e.g. an Owner element with text but no Loid attribute gives null; a
                            // malformed Loid makes Guid.Parse throw.
                            string ownerLoidText = childNode.Attributes?["Loid"]?.Value;
                            Owner = string.IsNullOrEmpty(ownerLoidText) ? null :
                                ObjectByValue<User>("Loid", Guid.Parse(ownerLoidText)) ?? ObjectByValue<User>("Fullname", ownerText);
                            break;


                        case "SelectedApplication":
                            string selectedApplicationText = childNode.InnerText;
                            // Same resolution as Owner, but the fallback matches the application's
                            // Name against the element text.
                            string selectedApplicationLoidText = childNode.Attributes?["Loid"]?.Value;
                            SelectedApplication = string.IsNullOrEmpty(selectedApplicationLoidText) ? null :
                                ObjectByValue<Application>("Loid", Guid.Parse(selectedApplicationLoidText)) ?? ObjectByValue<Application>("Name", selectedApplicationText);
                            break;


                    }
                }
                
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
            

            writer.WriteElement("Owner", Owner);
            // Reading Applications here loads the list if it isn't cached yet, so every loaded
            // application is written, cast to Abstract.Object.
            writer.WriteElement("Applications", Applications?.Select(x => (Abstract.Object)x).ToArray());
            writer.WriteElement("SelectedApplication", SelectedApplication);
        }

        public DataObjects.AdministrationOfApplications ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // The five base fields are always filled; the result carries only these when the form
            // view or the entity's attributes can't be found in the model database.
            FormView formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            
            DataObjects.AdministrationOfApplications result = new DataObjects.AdministrationOfApplications
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            
            if (formView == null)
            {
                return result;
            }

            // Fixed Loid of this entity in the model database; the attribute Loids below are
            // matched against the attribute list it returns.
            Guid administrationOfApplicationsLoid = new Guid("445c35aa-62db-4ced-9895-410b309007d0");
            IList<Attribute> attributes = Entity.ObjectByLoid(administrationOfApplicationsLoid, DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return result;

            Guid attributeOwnerLoid = new Guid("3d86f7cd-7d76-4296-8528-3d9080e32e84");
            // FirstOrDefault gives null when no attribute has this Loid, and that null is what
            // NeedsDataFor then receives.
            Attribute attributeOwner = attributes.FirstOrDefault(x => Equals(x.Loid, attributeOwnerLoid));
            if (formView.NeedsDataFor(attributeOwner))
            {
                result.Owner = Owner?.Loid;
            }
            Guid attributeApplicationsLoid = new Guid("bc4269c6-23cd-47b6-9508-48bc2864a70b");
            Attribute attributeApplications = attributes.FirstOrDefault(x => Equals(x.Loid, attributeApplicationsLoid));
            if (formView.NeedsDataFor(attributeApplications))
            {
                // Applications without a Loid are dropped, so the list can be shorter than the
                // loaded one: three loaded applications, one of them without a Loid, give a list
                // of two Loids.
                result.Applications = Applications?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            }
            Guid attributeSelectedApplicationLoid = new Guid("426fdec2-bab8-477e-a7af-e7a2c56e9fd3");
            Attribute attributeSelectedApplication = attributes.FirstOrDefault(x => Equals(x.Loid, attributeSelectedApplicationLoid));
            if (formView.NeedsDataFor(attributeSelectedApplication))
            {
                result.SelectedApplication = SelectedApplication?.Loid;
            }
            return result;
        }
        
        /// <summary>
        /// Works like ToLightWeightDataObjectForFormView, but the members filled are chosen by the
        /// table view's NeedsDataFor.
        /// </summary>
        public DataObjects.AdministrationOfApplications ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            TableView tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            
            DataObjects.AdministrationOfApplications result = new DataObjects.AdministrationOfApplications
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            
            if (tableView == null)
            {
                return result;
            }

            Guid administrationOfApplicationsLoid = new Guid("445c35aa-62db-4ced-9895-410b309007d0");
            IList<Attribute> attributes = Entity.ObjectByLoid(administrationOfApplicationsLoid, DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return result;

            Guid attributeOwnerLoid = new Guid("3d86f7cd-7d76-4296-8528-3d9080e32e84");
            Attribute attributeOwner = attributes.FirstOrDefault(x => Equals(x.Loid, attributeOwnerLoid));
            if (tableView.NeedsDataFor(attributeOwner))
            {
                result.Owner = Owner?.Loid;
            }
            Guid attributeApplicationsLoid = new Guid("bc4269c6-23cd-47b6-9508-48bc2864a70b");
            Attribute attributeApplications = attributes.FirstOrDefault(x => Equals(x.Loid, attributeApplicationsLoid));
            if (tableView.NeedsDataFor(attributeApplications))
            {
                result.Applications = Applications?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            }
            Guid attributeSelectedApplicationLoid = new Guid("426fdec2-bab8-477e-a7af-e7a2c56e9fd3");
            Attribute attributeSelectedApplication = attributes.FirstOrDefault(x => Equals(x.Loid, attributeSelectedApplicationLoid));
            if (tableView.NeedsDataFor(attributeSelectedApplication))
            {
                result.SelectedApplication = SelectedApplication?.Loid;
            }
            return result;
        }
        
        /// <summary>
        /// Carries only the base fields; no reference or list members are set.
        /// </summary>
        public DataObjects.AdministrationOfApplications ToLightWeightDataObject()
        {
            return new DataObjects.AdministrationOfApplications
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey

            };
        }

        /// <summary>
        /// Fills every member; references become Loids, and reading Applications loads the list if
        /// needed, skipping items without a Loid.
        /// </summary>
        public DataObjects.AdministrationOfApplications ToDataObject()
        {
            return new DataObjects.AdministrationOfApplications
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,

                Owner = Owner?.Loid, 
                Applications = Applications?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(), 
                SelectedApplication = SelectedApplication?.Loid
            };
        }

        public void UpdateFromDataObject(DataObjects.AdministrationOfApplications from)
        {
            // Assignments run in batch mode, which the finally block ends even when a lookup
            // throws.
            StartBatchMode();
            try
            {
                Guid? loid = from.Loid;
                // Loid, CreatedOn and UpdatedOn keep their current values when the source's are
                // null; Id and SortKey are not copied.
                this.Loid = loid ?? this.Loid;
                
                DateTime? createdOn = from.CreatedOn;
                this.CreatedOn = createdOn ?? this.CreatedOn;
                DateTime? updatedOn = from.UpdatedOn;
                this.UpdatedOn = updatedOn ?? this.UpdatedOn;

                // Unlike the fields above, Owner and SelectedApplication get no ?? fallback: they
                // take whatever ObjectByLoid returns for the source's Loid.
                Owner = Abstract.Object.ObjectByLoid<User>(from.Owner);
                SelectedApplication = Abstract.Object.ObjectByLoid<Application>(from.SelectedApplication);

            }
            finally
            {
                StopBatchMode();
            }
        }
        
        public static DataObjects.AdministrationOfApplications Deserialize(string json)
        {
            // Null or empty input returns null before parsing.
            if (string.IsNullOrEmpty(json)) return null;
            try
            {
                using var document = System.Text.Json.JsonDocument.Parse(json);
                var root = document.RootElement;
            
                // The references are read from the keys "OwnerLoid" and "SelectedApplicationLoid",
                // not "Owner" and "SelectedApplication"; Id and Applications are not read.
                var result = new DataObjects.AdministrationOfApplications
                {
                    Loid = JsonExtension.GetGuidValue(root, "Loid"),
                    CreatedOn = JsonExtension.GetInstantValue(root, "CreatedOn"),
                    UpdatedOn = JsonExtension.GetInstantValue(root, "UpdatedOn"),
                    SortKey = JsonExtension.GetIntegerValue(root, "SortKey"),

                    Owner = JsonExtension.GetGuidValue(root, "OwnerLoid"),
                    SelectedApplication = JsonExtension.GetGuidValue(root, "SelectedApplicationLoid")
                };
                return result;
            }
            catch (Exception e)
            {
                // Any parse or read failure is logged together with the full JSON text and turned
                // into a null result.
                Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }
        
        #region model
        
        public override string EntityName => "administration of applications";
        
        public override string EntityTechnicalName => "AdministrationOfApplications";

        public override bool IsModelData => false;
        
        public static readonly string TableName = "AdministrationOfApplications";

        /// <summary>
        /// Columns read and written for this table, in the order GetColumnNamesAsString emits them;
        /// SelectedApplication and Applications are not among them.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {
            "Id", 
            "Loid", 
            "CreatedOn", 
            "UpdatedOn", 
            "SortKey", 
            "Owner"
        };

        public static readonly string[] AllColumnNames = new string[] {
            "Id", 
            "Loid", 
            "CreatedOn", 
            "UpdatedOn", 
            "SortKey", 
            "Owner"
        };

        /// <summary>
        /// Empty, so no member is treated as a composition.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {
        };
        
        public static readonly string IdentifyingAttributeName = "";
        #endregion

        public static string GetColumnNamesAsString(string prefix)
        {
            // Each column is wrapped in brackets behind the prefix, e.g. prefix "x" gives entries
            // like x.[Id] and x.[Loid], joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        
        public new static AdministrationOfApplications NewObject()
        {
            return NewObject<AdministrationOfApplications>();
        }
        
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // Without an inverse name every object is taken; otherwise objects whose
            // inverseAttributeName column equals the target's Id, which is null when the target
            // isn't an Abstract.Object. Objects without Id are skipped, and ToDictionary throws if
            // two objects yield the same text-plus-id key.
            int? id = (inverseAttributeTarget as Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id))
                .Where(x => x.Id != null)
                .ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
        }
        
        public static IList<AdministrationOfApplications> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<AdministrationOfApplications>(settings);
        }

        public new static IList<AdministrationOfApplications> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // additionalJoins and additionalConditions are inserted verbatim, and conditions
            // follow "where 1=1", so each needs its own leading "and". At most 10 rows return,
            // ordered by UpdatedOn then Id, after the condition GetKnownUpToSqlCondition builds
            // from knownUpTo and knownUpToId.
            return ObjectsUsingSql<AdministrationOfApplications>($"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc");
        }

        public static AdministrationOfApplications ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<AdministrationOfApplications>(id, settings);
        }

        public static AdministrationOfApplications ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<AdministrationOfApplications>(loid, settings);
        }
        
        public static AdministrationOfApplications OwnObject()
        {
            return OwnObject<AdministrationOfApplications>();
        }

        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }

        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }

        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }
        
        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }

        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }

        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }
        
        public static IList<AdministrationOfApplications> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<AdministrationOfApplications>(sql, settings);
        }
        
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that isn't a string becomes null through the as cast before it reaches the
            // LikeCondition.
            return BuildSelectStatement(typeof(AdministrationOfApplications), new LikeCondition(columnName, value as string));
        }
        
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplications), new EqualCondition(new EqualColumn(columnName), value));
        }
        
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplications), condition, (OrderByColumn) null);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplications), condition, orderByColumns, null);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array; null stays null rather than
            // becoming an empty array.
            return BuildSelectStatement(typeof(AdministrationOfApplications), condition, (orderByColumns == null) ? null : new OrderByColumn[] { orderByColumns }, name);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplications), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplications), condition, orderByColumns, tableNameInSql);
        }

    }
}
