/*
 * Maps one persisted parameter record, which holds an entity, a source and a target form view, a
 * copy flag and an owned list of selected widget references, onto its database table, XML and
 * data-transfer objects. The scalar and reference attributes live in value holders that track
 * changes and feed the update SQL. The list attributes are loaded lazily and cached until a
 * refresh clears them. Copying, XML import and deletion cascade to the owned widget references,
 * and most bulk updates run in quiet or batch mode, which the matching Stop call in a finally
 * block always ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class ParameterForMoveWidgetsBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        #region Overrides
        public override string DbTableName => "ParameterForMoveWidgets";

        public override string EntityName => "parameter for move widgets";
        public override string EntityTechnicalName => "ParameterForMoveWidgets";
        public override bool IsModelData => false;

        /// <summary>
        /// Gives the element type for a list attribute by name. The two available lists get plain
        /// new objects, while SelectedFormViewWidgets gets a composition tied to the
        /// "ParameterForMoveWidgets" owner column. Any other name, including single-valued
        /// attributes such as Entity, returns null.
        /// </summary>
        public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "AvailableFormViews":
                    {
                        return NewObject<FormView>();
                    }
                case "AvailableFormViewWidgets":
                    {
                        return NewObject<FormViewWidget>();
                    }
                case "SelectedFormViewWidgets":
                    {
                        return NewComposition<FormViewWidgetReference>("ParameterForMoveWidgets");
                    }

                default:
                    return null;
            }
        }

        /// <summary>
        /// Counts this object plus every object reachable through its compositions. For example,
        /// two selected references that each report 1 give 1 + 1 + 1 = 3. Reading
        /// SelectedFormViewWidgets here can load the list from the database, and a null list adds
        /// 0.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1;
            count += SelectedFormViewWidgets?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return count;
        }

        /// <summary>
        /// The progress observer is advanced once per copied object, here and again inside each
        /// child's DeepCopyFrom, which matches the total from GetCompositionObjectsCount. A null
        /// source sets all four attributes to null.
        /// </summary>
        public virtual void DeepCopyFrom(ParameterForMoveWidgets source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Entity              = source         ?.Entity;
                TargetFormView      = source         ?.TargetFormView;
                SourceFormView      = source         ?.SourceFormView;
                CopyWidgets         = source         ?.CopyWidgets;
                // Existing children are deleted before the source's children are copied, so the
                // result holds only copies and never a mix of old and new references.
                DeleteAllSelectedFormViewWidgets();
                CopySelectedFormViewWidgetsFrom(source?.SelectedFormViewWidgets, progressObserver);
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Deletes each current reference row and then drops the cached list, so the next read of
        /// SelectedFormViewWidgets queries the database again instead of returning deleted objects.
        /// </summary>
        public void DeleteAllSelectedFormViewWidgets()
        {
            if (SelectedFormViewWidgets == null)
            {
                return;
            }
            foreach (var comp in SelectedFormViewWidgets)
            {
                comp.DeleteInDatabase();
            }
            selectedFormViewWidgets = null;
        }

        /// <summary>
        /// Each source reference is deep-copied into a new composition, pointed at this object as
        /// its owner and written at once. A null source list copies nothing, and the source objects
        /// themselves stay unchanged.
        /// </summary>
        public void CopySelectedFormViewWidgetsFrom(IList<FormViewWidgetReference> sourceComps, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
        {
            if (sourceComps == null) 
            {
                return;
            }

            foreach (var comp in sourceComps)
            {
                FormViewWidgetReference newComp = this.NewComposition<FormViewWidgetReference>("ParameterForMoveWidgets");
                newComp.DeepCopyFrom(comp, progressObserver);
                // The copy would otherwise keep the owner taken from the source, so the link is
                // reset to this object before writing.
                newComp.ParameterForMoveWidgets = this as ParameterForMoveWidgets;
                newComp.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// Loads this object and its whole composition tree, and logs how long that took.
        /// </summary>
        public override void DeepLoad()
        {
            var timestamp = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each comparison only reads a property so that its getter runs, which may resolve
                // a reference. The null result is ignored.
                if (Id              == null) { doNothing(); }
                if (Loid            == null) { doNothing(); }
                if (CreatedOn       == null) { doNothing(); }
                if (UpdatedOn       == null) { doNothing(); }
                if (SortKey         == null) { doNothing(); }
                if (Entity          == null) { doNothing(); }
                if (TargetFormView  == null) { doNothing(); }
                if (SourceFormView  == null) { doNothing(); }
                if (CopyWidgets     == null) { doNothing(); }
                // Only the owned references are deep-loaded. The available lists are left for
                // their lazy getters.
                if (SelectedFormViewWidgets != null) 
                {
                    foreach (var comp in SelectedFormViewWidgets)
                    {
                        comp.DeepLoad();
                    }
                }
            }
            finally
            {
                // Runs in finally, so quiet mode ends and the duration is logged even when loading
                // throws.
                StopQuietMode();
                var method = MethodBase.GetCurrentMethod();
                if (method != null)
                {
                    Log.LogDuration(method, timestamp, ToString());
                }
            }
        }
        #endregion

        #region Constructor / Destructors
        /// <summary>
        /// Each attribute gets a value holder that knows its owner and column name. The column name
        /// must match the keys used in UpdateObjectFromPersistentValues and AddUpdateAssignment.
        /// </summary>
        protected ParameterForMoveWidgetsBase()
        {
            v_Entity                = new ReferenceByIdValue<Entity>               (this, "Entity"                , false, false);
            v_TargetFormView        = new ReferenceByIdValue<FormView>             (this, "TargetFormView"        , false, false);
            v_SourceFormView        = new ReferenceByIdValue<FormView>             (this, "SourceFormView"        , false, false);
            v_CopyWidgets           = new BooleanValue                             (this, "CopyWidgets"           , false);
        }
        
        #endregion

        #region Attributes
        
        #region Entity

        /// <summary>
        /// The typed property is backed by the holder's _Value. The equality check skips an
        /// assignment when the value is unchanged, so setting the same entity does not touch the
        /// holder.
        /// </summary>
        public Entity Entity
        {
            get => v_Entity._Value;
            set 
            {
                if (Equals(v_Entity._Value, value)) return;
                v_Entity._Value = value;
            }
        }

        /// <summary>
        /// Exposes the raw value holder. Persistence code reads its Id for the SQL parameter, and
        /// change tracking calls IsAmended on it.
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Entity> v_Entity { get; }
        #endregion

        #region readOnly attribute AvailableFormViews

        /// <summary>
        /// Cache for AvailableFormViews. It is null until first read and is reset by
        /// RefreshDynamicValues.
        /// </summary>
        protected IList<FormView> availableFormViews;

        /// <summary>
        /// Subclasses supply the choices for the target form view. The result is cached by
        /// AvailableFormViews, and UpdateFromXml searches it when resolving TargetFormView.
        /// </summary>
        public abstract IList<FormView> GetAvailableFormViews();

        public IList<FormView> AvailableFormViews
        {
            // Computes the list on first read and caches it. When the subclass returns null, the
            // cache stays null and the next read calls it again.
            get => availableFormViews ?? (availableFormViews = GetAvailableFormViews());
        }
        #endregion

        #region TargetFormView

        /// <summary>
        /// Same pattern as Entity: the holder stores a FormView, and the equality check skips
        /// unchanged values.
        /// </summary>
        public FormView TargetFormView
        {
            get => v_TargetFormView._Value;
            set 
            {
                if (Equals(v_TargetFormView._Value, value)) return;
                v_TargetFormView._Value = value;
            }
        }

        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<FormView> v_TargetFormView { get; }
        #endregion

        #region SourceFormView

        /// <summary>
        /// Source form view reference. Unlike the target, XML import resolves it from the whole
        /// database and not from the available list.
        /// </summary>
        public FormView SourceFormView
        {
            get => v_SourceFormView._Value;
            set 
            {
                if (Equals(v_SourceFormView._Value, value)) return;
                v_SourceFormView._Value = value;
            }
        }

        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<FormView> v_SourceFormView { get; }
        #endregion

        #region readOnly attribute AvailableFormViewWidgets

        /// <summary>
        /// Cache for AvailableFormViewWidgets, with the same lifecycle as availableFormViews.
        /// </summary>
        protected IList<FormViewWidget> availableFormViewWidgets;

        public abstract IList<FormViewWidget> GetAvailableFormViewWidgets();

        public IList<FormViewWidget> AvailableFormViewWidgets
        {
            get => availableFormViewWidgets ?? (availableFormViewWidgets = GetAvailableFormViewWidgets());
        }
        #endregion

        #region readOnly composition SelectedFormViewWidgets

        /// <summary>
        /// Cached owned references, loaded by owner Id. The cache is cleared by
        /// DeleteAllSelectedFormViewWidgets and RefreshDynamicValues.
        /// </summary>
        protected IList<FormViewWidgetReference> selectedFormViewWidgets;

        public IList<FormViewWidgetReference> SelectedFormViewWidgets
        {
            // Loads the references whose "ParameterForMoveWidgets" column equals this object's Id,
            // using this object's database settings. The list is read-only in the sense that no
            // setter exists, and changes go through composition methods.
            get => selectedFormViewWidgets ?? (selectedFormViewWidgets = ObjectsByValue<FormViewWidgetReference>("ParameterForMoveWidgets", Id, DbSettings));
        }
        #endregion

        #region CopyWidgets
        /// <summary>
        /// Nullable flag. Unlike the reference setters, this setter writes to the holder even when
        /// the value is unchanged.
        /// </summary>
        public bool? CopyWidgets
        {
            get => v_CopyWidgets._Value;
            set => v_CopyWidgets._Value = value;
        }

        public de.ixvivia.Charis.Objects.Values.BooleanValue v_CopyWidgets { get; }
        #endregion

        #endregion

        #region Serializable
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Reports a change when the base or any of the four value holders reports one, and stops
        /// at the first hit. Composition changes are not considered here.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Entity.IsAmended()) return true;
            if (v_TargetFormView.IsAmended()) return true;
            if (v_SourceFormView.IsAmended()) return true;
            if (v_CopyWidgets.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Resets the base values and then each of the four value holders. New attributes need a
        /// line here as well as in IsAmended.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Entity.Reinit();
            v_TargetFormView.Reinit();
            v_SourceFormView.Reinit();
            v_CopyWidgets.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// After the base deletion, each owned reference row is deleted. Reading
        /// SelectedFormViewWidgets may load the list first, so children are found even when the
        /// list was never accessed.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            if (SelectedFormViewWidgets != null)
            {
                foreach (var composition in SelectedFormViewWidgets)
                {
                    composition.DeleteInDatabase();
                }
            }
        }
        #endregion

        #region Refreshable

        /// <summary>
        /// Drops all three cached lists so that each getter rebuilds it on its next read.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            availableFormViews = null;
            availableFormViewWidgets = null;
            selectedFormViewWidgets = null;
        }

        #endregion

        #region DatabaseAccess

        /// <summary>
        /// Fills the holders from a column-to-value map without raising change notifications.
        /// Missing keys leave the current value as it is, so a partial row only updates the columns
        /// it contains.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Entity") ) v_Entity.AssignValueQuietly(value["Entity"] , "Entity");
            if (value.ContainsKey("TargetFormView") ) v_TargetFormView.AssignValueQuietly(value["TargetFormView"] , "TargetFormView");
            if (value.ContainsKey("SourceFormView") ) v_SourceFormView.AssignValueQuietly(value["SourceFormView"] , "SourceFormView");
            if (value.ContainsKey("CopyWidgets") ) v_CopyWidgets.AssignValueQuietly(value["CopyWidgets"] , "CopyWidgets");
        }

        /// <summary>
        /// Adds the four columns of this type to the UPDATE assignments. The names must match the
        /// parameters added in AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Entity");
            AddUpdateAssignment(assignments, "TargetFormView");
            AddUpdateAssignment(assignments, "SourceFormView");
            AddUpdateAssignment(assignments, "CopyWidgets");
        }

        /// <summary>
        /// References are stored by the target's integer Id, taken from the holder and not from the
        /// object, while CopyWidgets is passed as its nullable bool.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Entity", v_Entity.Id);
            AddDbParameter(parameters, "TargetFormView", v_TargetFormView.Id);
            AddDbParameter(parameters, "SourceFormView", v_SourceFormView.Id);
            AddDbParameter(parameters, "CopyWidgets", CopyWidgets);
        }
        #endregion

        #region xml serialization

        /// <summary>
        /// Applies an XML element to this object. Child elements are matched by name, unknown ones
        /// are skipped, and everything runs in quiet mode, which ends in finally even when parsing
        /// throws.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var valueString = childNode.InnerText;
                    // Reference elements carry the target's Loid as an attribute and a readable
                    // name as inner text. The two are used as the primary key and the fallback
                    // key.
                    var loidAttribute = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {

                        case "Loid":
                            // An empty text clears the Loid, and a malformed GUID throws
                            // FormatException. The object is saved at once, so later children see
                            // the stored Loid.
                            Loid = !String.IsNullOrEmpty(valueString) ? new Guid(valueString) : (Guid?)null;
                            UpdateObjectInDatabase();
                            break;
                            
                        case "Entity":
                            // Without a Loid attribute the entity becomes null even when the text
                            // names one. With a Loid, a miss by Loid falls back to a lookup by
                            // Name.
                            Entity = !String.IsNullOrEmpty(loidAttribute)
                                ? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Entity>("Name", valueString)
                                : null;
                            break;       
                        case "TargetFormView":
                            // Searches only AvailableFormViews. The Fullname fallback runs when
                            // the Loid attribute is missing or matches no entry, and no match at
                            // all sets null.
                            TargetFormView = (!String.IsNullOrEmpty(loidAttribute)
                                ? AvailableFormViews?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid))
                                : null) ?? AvailableFormViews?.FirstOrDefault(x => Equals(x.Fullname, valueString));
                            break;            
                        case "SourceFormView":
                            // Resolved globally by Loid, falling back to Fullname, but only when a
                            // Loid attribute is present. Otherwise the value is null.
                            SourceFormView = (!String.IsNullOrEmpty(loidAttribute)
                                ? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<FormView>("Fullname", valueString)
                                : null);
                            break;
                        case "SelectedFormViewWidgets":
                            // Saves this object before any child is linked to it as owner.
                            UpdateObjectInDatabase();
                            // Starts with all current references. Each one matched by the XML is
                            // removed from this list, and whatever is left afterwards gets
                            // deleted.
                            var unprocessedSelectedFormViewWidgetsChildren = SelectedFormViewWidgets.Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList();
                            foreach (XmlNode selectedFormViewWidgetsChild in childNode.ChildNodes)
                            {
                                var loidValue = selectedFormViewWidgetsChild.GetChildNodeValue("Loid");
                                var asString = selectedFormViewWidgetsChild.GetChildNodeValue("AsString");
                                // Reuses the existing composition with the given Loid, or creates
                                // a new one when the Loid is empty or unknown. For example, with
                                // stored references A and B and XML listing A plus one entry
                                // without Loid, A is updated, one new reference is created and B
                                // is deleted.
                                var selectedFormViewWidgetsChildObject = (String.IsNullOrEmpty(loidValue) 
                                    ? null 
                                    : CompositionByValue<FormViewWidgetReference>("ParameterForMoveWidgets", "Loid", Guid.Parse(loidValue))) ?? NewComposition<FormViewWidgetReference>("ParameterForMoveWidgets");
                                unprocessedSelectedFormViewWidgetsChildren.Remove(selectedFormViewWidgetsChildObject);
                                selectedFormViewWidgetsChildObject.UpdateFromXml(selectedFormViewWidgetsChild);
                                selectedFormViewWidgetsChildObject.ParameterForMoveWidgets = this as ParameterForMoveWidgets;
                                selectedFormViewWidgetsChildObject.UpdateObjectInDatabase();
                            }
                            foreach (de.ixvivia.Charis.Objects.Abstract.Object selectedFormViewWidgetsChildObject in unprocessedSelectedFormViewWidgetsChildren)
                            {
                                selectedFormViewWidgetsChildObject.DeleteInDatabase();
                            }
                            break;
                        case "CopyWidgets":
                            // bool.Parse accepts "True" or "false" in any letter case and throws
                            // on anything else. Empty text clears the flag.
                            CopyWidgets = !String.IsNullOrEmpty(valueString) ? bool.Parse(valueString) : (bool?)null;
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
        /// Writes this object's elements after the base elements. The two available lists are also
        /// written, although UpdateFromXml ignores them on import.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Entity", Entity);
            writer.WriteElement("AvailableFormViews", AvailableFormViews?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x)?.ToArray());
            writer.WriteElement("TargetFormView", TargetFormView);
            writer.WriteElement("SourceFormView", SourceFormView);
            writer.WriteElement("AvailableFormViewWidgets", AvailableFormViewWidgets?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x)?.ToArray());
            writer.IncludeElement("SelectedFormViewWidgets", SelectedFormViewWidgets?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x)?.ToArray());
            writer.WriteElement("CopyWidgets", CopyWidgets);
        }
        #endregion

        #region Model serialization

        /// <summary>
        /// Builds a data object that carries only the attributes the given form view needs. If the
        /// view or the attribute list of the fixed model entity cannot be found, only the five base
        /// fields are set.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets
            { 
                Id = Id,
                Loid = Loid, 
                CreatedOn = CreatedOn, 
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            if (formView == null) return result;
            // The attribute list comes from the model database. Each check below picks one
            // attribute by its fixed Loid and asks the view whether it displays that attribute.
            var attributes = EntityBase.ObjectByLoid(new Guid("13fa5931-5e9e-41b2-b12a-e0e105977085"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return result;

            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("782358b8-b9d0-429d-b2fb-c88505e0b47e")))))        
            {
                result.Entity = Entity?.Loid;
            }   
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("f3c56d44-15b9-4a6a-81a8-110f0104d9d7")))))        
            {
                // List attributes are turned into Loid lists. Entries without a Loid are dropped,
                // so the count can be lower than the source list.
                result.AvailableFormViews = AvailableFormViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }   
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("81470281-0154-4554-8011-4bf4f9f276de")))))        
            {
                result.TargetFormView = TargetFormView?.Loid;
            }    
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("a153896a-a667-42e5-9008-e0496b9d68ef")))))        
            {
                result.SourceFormView = SourceFormView?.Loid;
            }   
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("275686e2-88b4-409c-a779-329da4ca8dd6")))))        
            {
                result.AvailableFormViewWidgets = AvailableFormViewWidgets?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }   
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("6004de62-3b8b-4fdf-b325-45ee5091688c")))))        
            {
                result.SelectedFormViewWidgets = SelectedFormViewWidgets?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }   
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("54cf2ffb-fd71-4349-9c51-3ff501c5cd3a")))))        
            {
                result.CopyWidgets = CopyWidgets;
            }  
            return result;
        }
        /// <summary>
        /// Same as ToLightWeightDataObjectForFormView, but the needed attributes are decided by a
        /// table view.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets
            { 
                Id = Id,
                Loid = Loid, 
                CreatedOn = CreatedOn, 
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            if (tableView == null) return result;
            var attributes = EntityBase.ObjectByLoid(new Guid("13fa5931-5e9e-41b2-b12a-e0e105977085"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return result;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("782358b8-b9d0-429d-b2fb-c88505e0b47e")))))        
            {
                result.Entity = Entity?.Loid;
            }   
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("f3c56d44-15b9-4a6a-81a8-110f0104d9d7")))))        
            {
                result.AvailableFormViews = AvailableFormViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }   
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("81470281-0154-4554-8011-4bf4f9f276de")))))        
            {
                result.TargetFormView = TargetFormView?.Loid;
            }    
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("a153896a-a667-42e5-9008-e0496b9d68ef")))))        
            {
                result.SourceFormView = SourceFormView?.Loid;
            }   
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("275686e2-88b4-409c-a779-329da4ca8dd6")))))        
            {
                result.AvailableFormViewWidgets = AvailableFormViewWidgets?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }   
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("6004de62-3b8b-4fdf-b325-45ee5091688c")))))        
            {
                result.SelectedFormViewWidgets = SelectedFormViewWidgets?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }   
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("54cf2ffb-fd71-4349-9c51-3ff501c5cd3a")))))        
            {
                result.CopyWidgets = CopyWidgets;
            }   
            return result;
        }

        /// <summary>
        /// Fills only the identity and timestamp fields, without reading any attribute or list.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets ToLightWeightDataObject()
        {
            return new de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
        }

        /// <summary>
        /// Fills every attribute regardless of view. Reading the three lists can trigger the
        /// subclass queries and the composition load.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets ToDataObject()
        {
            var result = new de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets
            { 
                Id = Id,
                Loid = Loid, 
                CreatedOn = CreatedOn, 
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            result.Entity = Entity?.Loid;
            result.AvailableFormViews = AvailableFormViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            result.TargetFormView = TargetFormView?.Loid;
            result.SourceFormView = SourceFormView?.Loid;
            result.AvailableFormViewWidgets = AvailableFormViewWidgets?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            result.SelectedFormViewWidgets = SelectedFormViewWidgets?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            result.CopyWidgets = CopyWidgets;
            return result;
        }

        /// <summary>
        /// Applies a data object in batch mode. Loid and the timestamps keep their current values
        /// when the source has null, while the references and the flag are overwritten, so a null
        /// there clears them. Id and SortKey are not taken over.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets from)
        {
            StartBatchMode();
            try
            {
                Loid                        = from.Loid                      ?? Loid                      ;
                CreatedOn                   = from.CreatedOn                 ?? CreatedOn                 ;
                UpdatedOn                   = from.UpdatedOn                 ?? UpdatedOn                 ;
                Entity                      = ObjectByLoid<Entity>(from.Entity                      );
                TargetFormView              = ObjectByLoid<FormView>(from.TargetFormView              );
                SourceFormView              = ObjectByLoid<FormView>(from.SourceFormView              );
                CopyWidgets                 = from.CopyWidgets               ;
            }
            finally
            {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Parses JSON into a data object. Null or empty input and any parse or read error give
        /// null, and errors are logged together with the JSON text.
        /// </summary>
        public static de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets Deserialize(string json)
        {
            if (String.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                using var document = System.Text.Json.JsonDocument.Parse(json);
                var rootElement = document.RootElement;
                // Reference values are read from keys with a "Loid" suffix, such as "EntityLoid".
                // Id and the list attributes are not read.
                return new de.ixvivia.Charis.Objects.DataObjects.ParameterForMoveWidgets
                { 
                    Loid = rootElement.GetGuidValue("Loid"),                        
                    CreatedOn = rootElement.GetInstantValue("CreatedOn"),           
                    UpdatedOn = rootElement.GetInstantValue("UpdatedOn"),           
                    SortKey = rootElement.GetIntegerValue("SortKey"),               
                    Entity = rootElement.GetGuidValue("EntityLoid"),                
                    TargetFormView = rootElement.GetGuidValue("TargetFormViewLoid"),
                    SourceFormView = rootElement.GetGuidValue("SourceFormViewLoid"),
                    CopyWidgets = rootElement.GetBooleanValue("CopyWidgets")        
                };
            }
            catch (Exception e)
            {
                Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }
        #endregion

        public static readonly string   TableName           = "ParameterForMoveWidgets";
        /// <summary>
        /// Both arrays list the same nine columns. The composition has no column here, because its
        /// link is stored on the child rows.
        /// </summary>
        public static readonly string[] ColumnNames         = new []{ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "TargetFormView", "SourceFormView", "CopyWidgets" };
        public static readonly string[] AllColumnNames      = new []{ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "TargetFormView", "SourceFormView", "CopyWidgets" };
        public static readonly string[] CompositionPropertyNames = new []{ "SelectedFormViewWidgets" };
        public static readonly string   IdentifyingAttributeName = "";

        /// <summary>
        /// Qualifies each column with the alias and brackets and joins them with
        /// ToCommaSeparatedString. For example, prefix "x" gives x.[Id], x.[Loid] and so on for all
        /// nine columns.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        #region static getters
        public static ParameterForMoveWidgets NewObject()
        {
            return NewObject<ParameterForMoveWidgets>();
        }

        /// <summary>
        /// Maps a display key of the form "{object} {technical id}" to each object's Id. Without an
        /// inverse attribute all objects are used, otherwise those whose given column equals the
        /// target's Id. Objects without an Id are skipped, and a duplicate key makes ToDictionary
        /// throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            return (string.IsNullOrEmpty(inverseAttributeName)
                ? AllObjects()
                : ObjectsByValue<ParameterForMoveWidgets>(inverseAttributeName, (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id))
                .Where(x => x.Id.HasValue).ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<ParameterForMoveWidgets> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<ParameterForMoveWidgets>(settings);
        }

        /// <summary>
        /// Returns one page of at most 10 rows, ordered by UpdatedOn and then Id. The known-up-to
        /// values are passed to GetKnownUpToSqlCondition along with the alias. additionalJoins and
        /// additionalConditions are inserted as raw SQL, so conditions must begin with "and" to
        /// follow "1=1".
        /// </summary>
        public static IList<ParameterForMoveWidgets> AllObjects(string additionalJoins, string additionalConditions, System.DateTime? knownUpTo, int? knownUpToId)
        {
            return ObjectsUsingSql<ParameterForMoveWidgets>(
$@"select top 10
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

        
        public static ParameterForMoveWidgets ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<ParameterForMoveWidgets>(id, settings);
        }

        public static ParameterForMoveWidgets ObjectByLoid(System.Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<ParameterForMoveWidgets>(loid, settings);
        }

        /// <summary>
        /// Typed wrapper over the generic OwnObject lookup.
        /// </summary>
        public static ParameterForMoveWidgets OwnObject()
        {
            return OwnObject<ParameterForMoveWidgets>();
        }

        /// <summary>
        /// Each overload forwards to the generic query for its value type, so callers get a typed
        /// list without naming the type argument.
        /// </summary>
        public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
        }

        public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, System.Guid? value)
        {
            return ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
        }

        public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, System.DateTime? value)
        {
            return ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
        }

        public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
        }

        public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
        }

        public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
        }

        public static IList<ParameterForMoveWidgets> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<ParameterForMoveWidgets>(sql, settings);
        }

        /// <summary>
        /// A value that is not a string reaches LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof(ParameterForMoveWidgets), new LikeCondition(columnName, value as string), false);
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(ParameterForMoveWidgets), new EqualCondition(new EqualColumn(columnName), value), false);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(ParameterForMoveWidgets), condition, (OrderByColumn)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(ParameterForMoveWidgets), condition, orderByColumns, (string)null, false);
        }

        /// <summary>
        /// A single order column is wrapped in a one-element list, and a null column stays null
        /// instead of becoming a list holding null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            return BuildSelectStatement(typeof(ParameterForMoveWidgets), condition, orderByColumns == null ? null : (IList<OrderByColumn>)new []{orderByColumns}, name, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(ParameterForMoveWidgets), condition, orderByColumns, (string)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(ParameterForMoveWidgets), condition, orderByColumns, tableNameInSql, false);
        }

        #endregion
    }
}
