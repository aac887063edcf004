/*
 * Persistent model-data object that administers application types. It exposes the list of all
 * ApplicationType objects, a stored Owner reference and a SelectedApplicationType reference that
 * is neither a column nor part of updates, and it maps these to and from database rows, XML, JSON
 * and lightweight data objects. Form views call the enhanceable methods to open, create, delete
 * and reorder application types; each returns null or a message for the user. Both references live
 * in ReferenceByIdValue holders created in the constructor, which the property accessors and
 * persistence methods rely on. The application type list is loaded lazily into a field, and
 * RefreshDynamicValues clears that field.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;
using FormViews = de.ixvivia.Charis.Objects.Names.FormViews;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// The static members and DeepCopyFrom work on the concrete AdministrationOfApplicationTypes
    /// type rather than on this abstract base, whose constructor is protected.
    /// </summary>
    public abstract class AdministrationOfApplicationTypesBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Same value as the static TableName field further down, so the two must change together.
        /// </summary>
        public override string DbTableName { get { return "AdministrationOfApplicationTypes"; } }

        // signatures of methods being invoked by generic code to avoid using Reflection
        public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            // Only "ApplicationTypes" yields a new object, an ApplicationType; any other attribute
            // name returns null, so generic callers must expect null.
            switch (attributeName)
            {
                case "ApplicationTypes":
                    return NewObject<ApplicationType>();
                default:
                    return null;
            }
        }

        #region enhanceable methods

        // "enhanceable" methods - those methods are being invoked by generic code and therefore can be
        // enhanced in partial classes for or implementations for functional forms without revising all formView
        // implementations as the logic is invoked generically.
        // enhanceable methods cannot have parameters apart from dbSettings
        // methods return null or a string with an error or warning message to be shown to the user.
        public virtual string OpenApplicationTypeFromApplicationTypes(IObjectAdministration admin, ApplicationType targetObject)
        {
            // The ObjectList is bound to this object's ApplicationTypes and
            // SelectedApplicationType attributes and the same form view, giving the opened form
            // its list context; the null result means there is no message to show.
            admin.ShowObject(targetObject, FormViews.ApplicationType.ApplicationType_, new ObjectList<ApplicationType>(admin, this, Attributes.AdministrationOfApplicationTypes.ApplicationTypes, Attributes.AdministrationOfApplicationTypes.SelectedApplicationType, FormViews.ApplicationType.ApplicationType_));
            return null;
        }
        public virtual string CreateApplicationTypeInApplicationTypes(IObjectAdministration admin)
        {
            // The new, unsaved object becomes the selection before the form is shown with the same
            // list context used for opening an existing entry.
            ApplicationType newObject = NewObject<ApplicationType>();
            SelectedApplicationType = newObject;
            admin.ShowObject(newObject, FormViews.ApplicationType.ApplicationType_, new ObjectList<ApplicationType>(admin, this, Attributes.AdministrationOfApplicationTypes.ApplicationTypes, Attributes.AdministrationOfApplicationTypes.SelectedApplicationType, FormViews.ApplicationType.ApplicationType_));
            return null;
        }
        public virtual string DeleteApplicationTypeFromApplicationTypes(IObjectAdministration admin, ApplicationType targetObject)
        {
            // A null target skips the delete, but the message below is still returned.
            if (targetObject != null)
            {
                targetObject.DeleteInDatabase();
            }
            // Returned in every case, including after a successful delete, so the user always sees
            // this hint.
            return "Please use data migration tasks in order to delete model data in target databases.";
        }
        public virtual string MoveUpApplicationTypeFromApplicationTypes(IObjectAdministration admin, ApplicationType targetObject)
        {
            // Reading ApplicationTypes may load every application type from the database on first
            // access; a null list ends the call without a message.
            var list = ApplicationTypes;
            if (list == null)
            {
                return null;
            }
            // Reordering acts on the cached list instance held in the applicationTypes field.
            list.MoveUp(targetObject);
            return null;
        }
        public virtual string MoveDownApplicationTypeFromApplicationTypes(IObjectAdministration admin, ApplicationType targetObject)
        {
            var list = ApplicationTypes;
            if (list == null)
            {
                return null;
            }
            list.MoveDown(targetObject);
            return null;
        }
        #endregion

        // composition objects count
        public int GetCompositionObjectsCount()
        {
            // Constant result; it does not depend on any state of the object.
            return 1;
        }

        // assignments / copy
        public virtual void DeepCopyFrom(AdministrationOfApplicationTypes source, ProgressObserver progressObserver = null)
        {
            // Progress is reported before copying; with no observer nothing is reported, and a
            // null source reports a null message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // Base values are copied first; the own references follow inside quiet mode, and the
            // finally block ends quiet mode even if an assignment throws.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                // The same Owner and SelectedApplicationType objects are assigned, not copies;
                // with a null source both become null, and ApplicationTypes is not copied at all.
                Owner = source?.Owner;
                SelectedApplicationType = source?.SelectedApplicationType;
            }
            finally
            {
                StopQuietMode();
            }
        }

        // deep load
        public override void DeepLoad()
        {
            // Start time for the duration written to the log in the finally block.
            DateTime t0 = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each check below only calls doNothing when a value is missing; ApplicationTypes
                // is not touched here, so it is still loaded lazily on its first read.
                if (!Id.HasValue)
                {
                    doNothing();
                }
                if (!Loid.HasValue)
                {
                    doNothing();
                }
                if (!CreatedOn.HasValue)
                {
                    doNothing();
                }
                if (!UpdatedOn.HasValue)
                {
                    doNothing();
                }
                if (!SortKey.HasValue)
                {
                    doNothing();
                }
                if (Owner == null)
                {
                    doNothing();
                }
                if (SelectedApplicationType == null)
                {
                    doNothing();
                }
            }
            finally
            {
                StopQuietMode();
                // Logged in the finally block so the duration is recorded even when loading
                // throws, with ToString as context.
                Tracing.Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), t0, ToString());
            }
        }

        #region properties definition
        /// <summary>
        /// The holders must exist before any property access, because every getter, setter and
        /// persistence method below dereferences them.
        /// </summary>
        protected AdministrationOfApplicationTypesBase()
        {
            // define ReferenceByIdValues, which provide the actual object for reference properties somewhen also being loids, see setter
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
            // The two holders differ only in their last constructor flag, false for Owner and true
            // for SelectedApplicationType; what the flags do is defined by ReferenceByIdValue.
            v_SelectedApplicationType = new ReferenceByIdValue<ApplicationType>(this, "SelectedApplicationType", false, true);
        }

        // owner
        public User Owner
        {
            get
            {
                return v_Owner._Value;
            }
            set
            {
                // Assigns only when object.Equals reports a difference, so setting the current
                // value again leaves the holder untouched.
                if (!object.Equals(v_Owner._Value, value))
                {
                    v_Owner._Value = value;
                }
            }
        }
        /// <summary>
        /// Holder for Owner; its Id feeds the update parameter, and IsAmended and Reinit are called
        /// on it.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }

        // ApplicationTypes
        protected IList<ApplicationType> applicationTypes;
        public IList<ApplicationType> ApplicationTypes
        {
            get
            {
                // The first read loads all application types for this object's DbSettings and
                // keeps them; later reads return the same list until the field is reset, whatever
                // changes in the database meanwhile.
                return applicationTypes ?? (applicationTypes = ApplicationTypeBase.AllObjects(DbSettings));
            }
        }

        // selectedApplicationType
        public ApplicationType SelectedApplicationType
        {
            get
            {
                return v_SelectedApplicationType._Value;
            }
            set
            {
                // Same equality guard as the Owner setter.
                if (!object.Equals(v_SelectedApplicationType._Value, value))
                {
                    v_SelectedApplicationType._Value = value;
                }
            }
        }
        /// <summary>
        /// Holder for the selection; Reinit is called on it, but it is not included in IsAmended,
        /// the update assignments or the column lists.
        /// </summary>
        public ReferenceByIdValue<ApplicationType> v_SelectedApplicationType { get; }

        // "butler methods"
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Only base values and Owner count as amendments; changing SelectedApplicationType alone
        /// does not make the object amended.
        /// </summary>
        public override bool IsAmended()
        {
            bool amended = base.IsAmended();
            if (amended) return true;
            if (v_Owner.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Both holders are reinitialised after the base values, so Owner and the selection are
        /// reset together.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_SelectedApplicationType.Reinit();
        }
        /// <summary>
        /// The selection is cleared here along with other transient values, matching that it is
        /// never written as a column.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            SelectedApplicationType = null;
        }
        #endregion

        #region persistence
        protected override void WriteSingleValueCompositions()
        {
            // No own single-value compositions; CompositionPropertyNames is empty, so only the
            // base behaviour applies.
            base.WriteSingleValueCompositions();
        }
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }
        /// <summary>
        /// Clearing the cache makes the next ApplicationTypes read query the database again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            applicationTypes = null; // key array could be changed after updating compositions
        }

        /// <summary>
        /// Only Owner is taken from the persistent values; when the dictionary lacks the "Owner"
        /// key, the current Owner stays unchanged.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Owner"))
            {
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            }
        }
        /// <summary>
        /// Adds Owner to the update statement; the parameter added in AddUpdateCommandParameters
        /// must use the same name, so both methods change together.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Owner");
        }
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The parameter carries the referenced object's Id from the holder, not the object
            // itself.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }
        #endregion

        #region xml
        /// <summary>
        /// Child elements are handled in document order, and names without a case, including
        /// "ApplicationTypes", are ignored.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    string content = childNode.InnerText;
                    // Null-conditional access gives null when the element has no attributes or no
                    // Loid attribute.
                    string loid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            // Empty text clears the Loid; other text must be a valid GUID or the
                            // Guid constructor throws, and the exception leaves the method after
                            // quiet mode is stopped. The object is written to the database as soon
                            // as this element is read, before later elements are applied.
                            Loid = !string.IsNullOrEmpty(content) ? new Guid(content) : (Guid?)null;
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            if (!string.IsNullOrEmpty(loid))
                            {
                                // The Loid attribute is tried first and the element text as
                                // Fullname second; without a Loid attribute the Owner is cleared
                                // even if the element has text.
                                Owner = ObjectByValue<User>("Loid", new Guid(loid)) ?? ObjectByValue<User>("Fullname", content);
                            }
                            else
                            {
                                Owner = null;
                            }
                            break;
                        case "SelectedApplicationType":
                            if (!string.IsNullOrEmpty(loid))
                            {
                                // Same lookup order as for Owner, with Name as the fallback
                                // column.
                                SelectedApplicationType = ObjectByValue<ApplicationType>("Loid", new Guid(loid)) ?? ObjectByValue<ApplicationType>("Name", content);
                            }
                            else
                            {
                                SelectedApplicationType = null;
                            }
                            break;
                    }
                }
                // Runs once after all child elements have been applied, still inside quiet mode.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Writes base content, then Owner, the whole application type list cast to the base object
        /// type, and the selection. UpdateFromXml reads Owner and the selection back but skips the
        /// list.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("ApplicationTypes", ApplicationTypes?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());
            writer.WriteElement("SelectedApplicationType", SelectedApplicationType);
        }
        #endregion

        #region model view transformation
        // method only use short names - and works only with model data
        public DataObjects.AdministrationOfApplicationTypes ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // The form view is read from the model database, not from this object's DbSettings.
            var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            DataObjects.AdministrationOfApplicationTypes result = new DataObjects.AdministrationOfApplicationTypes
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            // Without a form view only the basic fields are returned and no reference is filled.
            if (formView == null) return result;
            // The entity and its attribute identifiers are fixed Loids in the model database; each
            // of the three checks below maps one of those attributes to one property. With no
            // entity or no attributes, only basic fields are returned.
            var typeOfForm = EntityBase.ObjectByLoid(new Guid("68b4e748-d536-4731-b275-0452ecb417ae"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (typeOfForm == null || !typeOfForm.Any()) return result;
            // FirstOrDefault gives null when no attribute has that Loid, and NeedsDataFor then
            // decides for a null argument.
            if (formView.NeedsDataFor(typeOfForm.FirstOrDefault(x => object.Equals(x.Loid, new Guid("d6838c85-d234-4039-bdbc-c3d73ee2aad9")))))
            {
                result.Owner = Owner?.Loid;
            }
            if (formView.NeedsDataFor(typeOfForm.FirstOrDefault(x => object.Equals(x.Loid, new Guid("07633b1b-4ad0-4d03-87e9-9e320497b5bd")))))
            {
                // Only application types that already have a Loid are included, so unsaved entries
                // are left out; reading the property may also trigger the full load.
                result.ApplicationTypes = ApplicationTypes?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            }
            if (formView.NeedsDataFor(typeOfForm.FirstOrDefault(x => object.Equals(x.Loid, new Guid("02006aa1-4d57-4f23-ab32-dd6f3ab1ca4d")))))
            {
                result.SelectedApplicationType = SelectedApplicationType?.Loid;
            }

            return result;
        }

        // method only use short names - and works only with model data
        public DataObjects.AdministrationOfApplicationTypes ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            // Same mapping as the form view variant, driven by a table view's needs.
            var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            DataObjects.AdministrationOfApplicationTypes result = new DataObjects.AdministrationOfApplicationTypes
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            if (tableView == null) return result;
            var typeOfForm = EntityBase.ObjectByLoid(new Guid("68b4e748-d536-4731-b275-0452ecb417ae"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (typeOfForm == null || !typeOfForm.Any()) return result;
            if (tableView.NeedsDataFor(typeOfForm.FirstOrDefault(x => object.Equals(x.Loid, new Guid("d6838c85-d234-4039-bdbc-c3d73ee2aad9")))))
            {
                result.Owner = Owner?.Loid;
            }
            if (tableView.NeedsDataFor(typeOfForm.FirstOrDefault(x => object.Equals(x.Loid, new Guid("07633b1b-4ad0-4d03-87e9-9e320497b5bd")))))
            {
                result.ApplicationTypes = ApplicationTypes?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            }
            if (tableView.NeedsDataFor(typeOfForm.FirstOrDefault(x => object.Equals(x.Loid, new Guid("02006aa1-4d57-4f23-ab32-dd6f3ab1ca4d")))))
            {
                result.SelectedApplicationType = SelectedApplicationType?.Loid;
            }

            return result;
        }

        // method to use for client apps which use all attributes with local technical names
        public DataObjects.AdministrationOfApplicationTypes ToLightWeightDataObject()
        {
            // Copies only the basic fields; Owner, the list and the selection stay unset.
            return new DataObjects.AdministrationOfApplicationTypes
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
        }
        // method to use for client apps which use all attributes with local technical names
        public DataObjects.AdministrationOfApplicationTypes ToDataObject()
        {
            // Full mapping in which every reference becomes a Loid; list entries without a Loid
            // are dropped.
            var result = new DataObjects.AdministrationOfApplicationTypes
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };

            result.Owner = Owner?.Loid;
            result.ApplicationTypes = ApplicationTypes?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            result.SelectedApplicationType = SelectedApplicationType?.Loid;
            return result;
        }
        // fill object with data from a data object, which may be partial only - see property flags for that case
        public void UpdateFromDataObject(DataObjects.AdministrationOfApplicationTypes from)
        {
            // All assignments run in batch mode, and the finally block ends it even when a lookup
            // throws.
            StartBatchMode();

            try
            {
                // Null values in the data object keep the current Loid and dates; Id and SortKey
                // are never taken over.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;

                // Unlike the fields above there is no ?? fallback, so Owner and the selection are
                // always replaced by whatever ObjectByLoid returns for the given value.
                Owner = Abstract.Object.ObjectByLoid<User>(from.Owner);
                SelectedApplicationType = Abstract.Object.ObjectByLoid<ApplicationType>(from.SelectedApplicationType);
            }
            finally
            {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Null or empty input yields null without parsing.
        /// </summary>
        public static DataObjects.AdministrationOfApplicationTypes Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json)) return null;
            try
            {
                // The using declaration disposes the parsed document when the method returns.
                using var doc = JsonDocument.Parse(json);
                var root = doc.RootElement;

                // The references come from the keys "OwnerLoid" and "SelectedApplicationTypeLoid",
                // not from "Owner"; Id and the application type list are not read.
                var result = new DataObjects.AdministrationOfApplicationTypes
                {
                    Loid = JsonExtension.GetGuidValue(root, "Loid"),
                    CreatedOn = JsonExtension.GetInstantValue(root, "CreatedOn"),
                    UpdatedOn = JsonExtension.GetInstantValue(root, "UpdatedOn"),
                    SortKey = JsonExtension.GetIntegerValue(root, "SortKey"),
                    Owner = JsonExtension.GetGuidValue(root, "OwnerLoid"),
                    SelectedApplicationType = JsonExtension.GetGuidValue(root, "SelectedApplicationTypeLoid")
                };

                return result;
            }
            catch (Exception ex)
            {
                // Any parse or conversion error is logged with the method name and the full JSON
                // text and becomes null, so callers cannot tell bad input from empty input.
                Tracing.Log.Error(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }
        #endregion

        #region meta information

        public override string EntityName
        {
            get { return "administration of application types"; }
        }

        public override string EntityTechnicalName
        {
            get { return "AdministrationOfApplicationTypes"; }
        }
        // is model data
        public override bool IsModelData
        {
            // Marks the object as model data; the view mappings above also read their metadata
            // from the model database.
            get
            {
                return true;
            }
        }
        #endregion

        #region static
        /// <summary>
        /// Must match DbTableName.
        /// </summary>
        public static readonly string TableName = "AdministrationOfApplicationTypes";
        /// <summary>
        /// Both column arrays are identical and hold only stored columns; ApplicationTypes and
        /// SelectedApplicationType are not among them.
        /// </summary>
        public static readonly string[] ColumnNames = new string[]
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner",
        };
        public static readonly string[] AllColumnNames = new string[]
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner",
        };
        public static readonly string[] CompositionPropertyNames = new string[]
        {
        };

        public static readonly string IdentifyingAttributeName = ""; // attribute name of identifying/key attribute

        /// <summary>
        /// Each column name is wrapped in brackets behind the prefix and the results are joined by
        /// ToCommaSeparatedString; with prefix "x", "Owner" becomes "x.[Owner]".
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        // factory method
        public static AdministrationOfApplicationTypes NewObject()
        {
            return NewObject<AdministrationOfApplicationTypes>();
        }

        /// <summary>
        /// With no inverse attribute name, all objects are used; otherwise objects are filtered on
        /// that column by the target's Id, which is null when the target is not an Abstract.Object.
        /// Objects without an Id are skipped, and each key joins ToString with the technical Id
        /// text, so two objects with equal text still get distinct keys.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseId = (inverseAttributeTarget as Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseId))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
        }
        // retrieve pool of "all" objects
        public static IList<AdministrationOfApplicationTypes> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<AdministrationOfApplicationTypes>(settings);
        }
        /// <summary>
        /// Returns at most ten rows, ordered by UpdatedOn and then Id ascending. The joins and
        /// conditions are inserted as given after "1=1", so extra conditions need their own leading
        /// connector such as "and", and the knownUpTo values shape the condition produced by
        /// GetKnownUpToSqlCondition.
        /// </summary>
        public static IList<AdministrationOfApplicationTypes> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            return ObjectsUsingSql<AdministrationOfApplicationTypes>(
                    $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc"
            );
        }

        // retrieve an object by its primary key value
        public static AdministrationOfApplicationTypes ObjectById(int? id, DatabaseSettings settings = null)
        {
            // A null settings argument is passed on unchanged to the generic lookup.
            return ObjectById<AdministrationOfApplicationTypes>(id, settings);
        }

        // retrieve an object by its persistent id value
        public static AdministrationOfApplicationTypes ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<AdministrationOfApplicationTypes>(loid, settings);
        }

        // retrieve an object representing the API
        public static AdministrationOfApplicationTypes OwnObject()
        {
            // Typed shortcut for the generic OwnObject lookup of this type.
            return OwnObject<AdministrationOfApplicationTypes>();
        }

        #region ObjectsByValue
        /// <summary>
        /// Each overload only fixes the value type for the generic column lookup.
        /// </summary>
        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }
        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }
        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }
        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }
        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }
        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }
        #endregion

        #region ObjectsUsingSql
        /// <summary>
        /// Runs the given SQL as is and materialises the rows as this type.
        /// </summary>
        public static IList<AdministrationOfApplicationTypes> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<AdministrationOfApplicationTypes>(sql, settings);
        }
        #endregion

        #region build select statement
        /// <summary>
        /// The value is cast with "as string", so a non-string value becomes a null pattern.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), new LikeCondition(columnName, value as string));
        }
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), new EqualCondition(new EqualColumn(columnName), value));
        }
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), condition: condition);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), condition: condition, orderByColumns: orderByColumns);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and null stays null.
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), condition: condition, orderByColumns: orderByColumns == null ? null : new[] { orderByColumns }, tableNameInSql: name);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), condition, orderByColumns: orderByColumns);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), condition: condition, orderByColumns: orderByColumns, tableNameInSql: tableNameInSql);
        }
        #endregion
        #endregion
    }
}
