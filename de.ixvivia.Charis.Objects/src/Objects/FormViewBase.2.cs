/*
 * Holds a persisted form-view record: eleven attributes wrapped in value objects, plus seven child
 * lists of widgets, view behaviors and behaviors, each loaded lazily by a back-reference column
 * and cached in a field until RefreshDynamicValues clears it. Data moves between the database
 * (through the persistent-value, update-assignment and parameter hooks), XML (WriteXml out,
 * UpdateFromXml in), and flat data objects that carry child lists as Loids. UpdateFromXml
 * reconciles each child list by Loid, then by display value or name, and otherwise creates a new
 * child, deleting whatever was not matched. Deep copy, deep load and XML import all run in quiet
 * mode, closed by a finally block. Subclasses supply the abstract actions, while the concrete
 * action methods forward list edits to an IObjectAdministration by composition name.
 */
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Interfaces.Meta.Types;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Tools;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Objects.Values;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{

    /// <summary>
    /// Describes the FormView and encapsulates the functionality
    /// </summary>
    public abstract class FormViewBase : Object
    {

        #region Member variables
        /// <summary>
        /// Caches for the lazily loaded child lists; null means not loaded yet, and the matching
        /// property fills the field on first access.
        /// </summary>
        protected IList<FormViewWidget> widgets;
        /// <summary>
        /// The three view-behavior lists share the ViewBehavior type and differ only in the
        /// back-reference column: FormView, AdditionalFormView or AutoStartFormView.
        /// </summary>
        protected IList<ViewBehavior> viewBehaviors;
        protected IList<ViewBehavior> additionalViewBehaviors;
        protected IList<ViewBehavior> autoStartViewBehaviors;
        /// <summary>
        /// The three behavior lists use the same three back-reference columns as the view-behavior
        /// lists, but hold Behavior objects.
        /// </summary>
        protected IList<Behavior> behaviors;
        protected IList<Behavior> additionalBehaviors;
        protected IList<Behavior> autoStartBehaviors;
        /// <summary>
        /// Filled from the abstract GetUserEntryPoints rather than from a database query on this
        /// class.
        /// </summary>
        protected IList<UserEntryPoint> userEntryPoints;
        #endregion Member variables

        #region abstract methods
        /// <summary>
        /// Actions that subclasses must implement; each takes the administration context, and most
        /// return a string.
        /// </summary>
        public abstract string GenerateWidgets(IObjectAdministration admin);
        public abstract string GenerateBehaviors(IObjectAdministration admin);
        public abstract string CreateCopy(IObjectAdministration admin);
        public abstract string MoveToAdditionalBehaviors(IObjectAdministration admin);
        public abstract string MoveToBehaviors(IObjectAdministration admin);
        /// <summary>
        /// Takes a parameter object and returns a bool, so a subclass can check or fill the
        /// parameter before MoveWidgets runs.
        /// </summary>
        public abstract bool MoveWidgets_PrepareParameter(IObjectAdministration admin, ParameterForMoveWidgets parameter);
        public abstract string MoveWidgets(IObjectAdministration admin, ParameterForMoveWidgets parameter);
        public abstract string ShowPreview(IObjectAdministration admin);
        public abstract string ExportAsXml(IObjectAdministration admin);
        public abstract string UpdateFromXml(IObjectAdministration admin, ParameterForFile parameter);
        public abstract IList<UserEntryPoint> GetUserEntryPoints();
        #endregion abstract methods

        #region object specific methods
        /// <summary>
        /// Same value as the static TableName below, so the table used by instance methods matches
        /// the one used by the static SQL helpers.
        /// </summary>
        public override string DbTableName
        {
            get { return "FormView"; }
        }

        /// <summary>
        /// Falls back to the base text when Fullname is null, so an object with no name still has a
        /// readable label.
        /// </summary>
        public override string ToString()
        {
            return Fullname == null ? base.ToString() : Fullname.ToString();
        }

        /// <summary>
        /// Maps an attribute name to a fresh child bound to the right back-reference column; for
        /// example "AdditionalViewBehaviors" gives a ViewBehavior whose AdditionalFormView column
        /// points here. UserEntryPoints gets a plain new object with no back-reference, and any
        /// other name gives null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "Widgets":
                    return NewComposition<FormViewWidget>("FormView");
                case "ViewBehaviors":
                    return NewComposition<ViewBehavior>("FormView");
                case "AdditionalViewBehaviors":
                    return NewComposition<ViewBehavior>("AdditionalFormView");
                case "AutoStartViewBehaviors":
                    return NewComposition<ViewBehavior>("AutoStartFormView");
                case "Behaviors":
                    return NewComposition<Behavior>("FormView");
                case "AdditionalBehaviors":
                    return NewComposition<Behavior>("AdditionalFormView");
                case "AutoStartBehaviors":
                    return NewComposition<Behavior>("AutoStartFormView");
                case "UserEntryPoints":
                    return NewObject<UserEntryPoint>();

            }
            // Reached for any name not listed above, including names that differ only in letter
            // case, since the switch compares strings exactly.
            return null;
        }
        /// <summary>
        /// This method and the ones after it are UI actions that only forward to admin. The string
        /// each passes must match a composition property name such as "Widgets" or
        /// "AdditionalBehaviors", because admin looks up the list by that name. Every one of them
        /// returns null.
        /// </summary>
        public virtual string OpenFormViewWidget(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Widgets");
            return null;
        }
        public virtual string CreateFormViewWidget(IObjectAdministration admin)
        {
            // writeToDatabase: true makes the new row persistent at once, rather than only adding
            // it to the displayed list.
            admin.AddRow("Widgets", writeToDatabase: true);
            return null;
        }
        public virtual string DeleteFormViewWidget(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Widgets");
            return null;
        }
        public virtual string MoveUpFormViewWidget(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Widgets");
            return null;
        }
        public virtual string MoveDownFormViewWidget(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Widgets");
            return null;
        }
        public virtual string OpenBehavior(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Behaviors");
            return null;
        }
        public virtual string CreateBehavior(IObjectAdministration admin)
        {
            admin.AddRow("Behaviors", writeToDatabase: true);
            return null;
        }
        public virtual string DeleteBehavior(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Behaviors");
            return null;
        }
        public virtual string MoveUpBehavior(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Behaviors");
            return null;
        }
        /// <summary>
        /// The AdditionalBehaviors and AutoStartBehaviors actions mirror the Behaviors actions
        /// above and differ only in the list name passed to admin.
        /// </summary>
        public virtual string OpenAdditionalBehavior(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("AdditionalBehaviors");
            return null;
        }
        public virtual string CreateAdditionalBehavior(IObjectAdministration admin)
        {
            admin.AddRow("AdditionalBehaviors", writeToDatabase: true);
            return null;
        }
        public virtual string DeleteAdditionalBehavior(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("AdditionalBehaviors");
            return null;
        }
        public virtual string MoveUpAdditionalBehavior(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("AdditionalBehaviors");
            return null;
        }
        public virtual string MoveDownBehavior(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Behaviors");
            return null;
        }
        public virtual string MoveDownAdditionalBehavior(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("AdditionalBehaviors");
            return null;
        }
        public virtual string OpenAutoStartBehavior(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("AutoStartBehaviors");
            return null;
        }
        public virtual string CreateAutoStartBehavior(IObjectAdministration admin)
        {
            admin.AddRow("AutoStartBehaviors", writeToDatabase: true);
            return null;
        }
        public virtual string DeleteAutoStartBehavior(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("AutoStartBehaviors");
            return null;
        }
        public virtual string MoveUpAutoStartBehavior(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("AutoStartBehaviors");
            return null;
        }
        public virtual string MoveDownAutoStartBehavior(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("AutoStartBehaviors");
            return null;
        }
        /// <summary>
        /// The view-behavior actions follow the same open/create/delete/move pattern, one group for
        /// each of the three view-behavior lists.
        /// </summary>
        public virtual string OpenViewBehaviorFromViewBehaviors(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("ViewBehaviors");
            return null;
        }
        public virtual string CreateViewBehaviorInViewBehaviors(IObjectAdministration admin)
        {
            admin.AddRow("ViewBehaviors", writeToDatabase: true);
            return null;
        }
        public virtual string DeleteViewBehaviorFromViewBehaviors(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("ViewBehaviors");
            return null;
        }
        public virtual string MoveUpViewBehaviorFromViewBehaviors(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("ViewBehaviors");
            return null;
        }
        public virtual string OpenViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("AdditionalViewBehaviors");
            return null;
        }
        public virtual string CreateViewBehaviorInAdditionalViewBehaviors(IObjectAdministration admin)
        {
            admin.AddRow("AdditionalViewBehaviors", writeToDatabase: true);
            return null;
        }
        public virtual string DeleteViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("AdditionalViewBehaviors");
            return null;
        }
        public virtual string MoveUpViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("AdditionalViewBehaviors");
            return null;
        }
        public virtual string OpenViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("AutoStartViewBehaviors");
            return null;
        }
        public virtual string CreateViewBehaviorInAutoStartViewBehaviors(IObjectAdministration admin)
        {
            admin.AddRow("AutoStartViewBehaviors", writeToDatabase: true);
            return null;
        }
        public virtual string DeleteViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("AutoStartViewBehaviors");
            return null;
        }
        public virtual string MoveUpViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("AutoStartViewBehaviors");
            return null;
        }
        public virtual string MoveDownViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("AutoStartViewBehaviors");
            return null;
        }
        public virtual string MoveDownViewBehaviorFromViewBehaviors(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("ViewBehaviors");
            return null;
        }
        public virtual string MoveDownViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("AdditionalViewBehaviors");
            return null;
        }
        /// <summary>
        /// Counts this object as 1, then adds each child's own recursive count. For example, two
        /// widgets each counting 1 and one view behavior counting 3 give 1 + 2 + 3 = 6. Only
        /// Widgets and the three view-behavior lists are summed.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int numberOfObjects = 1;
            // The ?. and ?? 0 treat a null list as contributing nothing instead of throwing.
            numberOfObjects += Widgets?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            numberOfObjects += ViewBehaviors?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            numberOfObjects += AdditionalViewBehaviors?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            numberOfObjects += AutoStartViewBehaviors?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return numberOfObjects;
        }
        /// <summary>
        /// Copies all data except for Id and CreatedOn from the source object
        /// </summary>
        public virtual void DeepCopyFrom(FormView source, ProgressObserver progressObserver = null)
        {
            // The observer is counted once for this form view here, and again by each child,
            // because the same observer is passed into every Copy*From call below.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // Lets the base class copy its own data before the form-view attributes are copied.
            base.DeepCopyFrom(source);
            // Quiet mode covers all the attribute assignments and child rewrites. The finally
            // block below ends it even if a copy throws, so the object never stays in quiet mode.
            StartQuietMode();
            try
            {
                // With a null source, every attribute here becomes null.
                Name = source?.Name;
                Comment = source?.Comment;
                ReadOnly = source?.ReadOnly;
                AutoSave = source?.AutoSave;
                Hidden = source?.Hidden;
                HideTitleBar = source?.HideTitleBar;
                ForeColor = source?.ForeColor;
                BackColor = source?.BackColor;
                NoCodeGeneration = source?.NoCodeGeneration;
                Fullname = source?.Fullname;

                // Each list is cleared in the database before the source's children are copied in,
                // so the result holds only copies and not the old children alongside them. With a
                // null source the lists are deleted and nothing is added.
                DeleteAllWidgets();
                CopyWidgetsFrom(source?.Widgets, progressObserver);
                DeleteAllViewBehaviors();
                CopyViewBehaviorsFrom(source?.ViewBehaviors, progressObserver);
                DeleteAllAdditionalViewBehaviors();
                CopyAdditionalViewBehaviorsFrom(source?.AdditionalViewBehaviors, progressObserver);
                DeleteAllAutoStartViewBehaviors();
                CopyAutoStartViewBehaviorsFrom(source?.AutoStartViewBehaviors, progressObserver);
            }
            finally
            {
                StopQuietMode();
            }
        }
        /// <summary>
        /// Tries to delete all objects in the corresponding composition.
        /// </summary>
        public void DeleteAllWidgets()
        {
            // A null list means there is nothing to delete. Each child is removed through its own
            // DeleteInDatabase, which may cascade to that child's own compositions.
            if (Widgets == null)
                return;
            foreach (var composition in Widgets)
            {
                composition.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Tries to delete all objects in the corresponding composition.
        /// </summary>
        public void DeleteAllViewBehaviors()
        {
            if (ViewBehaviors == null)
                return;
            foreach (var composition in ViewBehaviors)
            {
                composition.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Tries to delete all objects in the corresponding composition.
        /// </summary>
        public void DeleteAllAdditionalViewBehaviors()
        {
            if (AdditionalViewBehaviors == null)
                return;
            foreach (var composition in AdditionalViewBehaviors)
            {
                composition.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Tries to delete all objects in the corresponding composition.
        /// </summary>
        public void DeleteAllAutoStartViewBehaviors()
        {
            if (AutoStartViewBehaviors == null)
                return;
            foreach (var composition in AutoStartViewBehaviors)
            {
                composition.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Tries to delete all objects in the corresponding composition.
        /// </summary>
        public void DeleteAllBehaviors()
        {
            if (Behaviors == null)
                return;
            foreach (var composition in Behaviors)
            {
                composition.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Tries to delete all objects in the corresponding composition.
        /// </summary>
        public void DeleteAllAdditionalBehaviors()
        {
            if (AdditionalBehaviors == null)
                return;
            foreach (var composition in AdditionalBehaviors)
            {
                composition.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Tries to delete all objects in the corresponding composition.
        /// </summary>
        public void DeleteAllAutoStartBehaviors()
        {
            if (AutoStartBehaviors == null)
                return;
            foreach (var composition in AutoStartBehaviors)
            {
                composition.DeleteInDatabase();
            }
        }

        /// <summary>
        /// New objects are copies of those in sourceComps
        /// </summary>
        public void CopyWidgetsFrom(IList<FormViewWidget> sourceComps, ProgressObserver progressObserver = null)
        {
            // A null source list is a no-op. An empty list adds nothing but still returns
            // normally.
            if (sourceComps == null)
                return;
            foreach (var fieldEntry in sourceComps)
            {
                // The string names the child's back-reference column, which must match the column
                // the Widgets property queries; otherwise the copies would not show up in that
                // list.
                var newComposition = NewComposition<FormViewWidget>("FormView");
                // The observer is passed down so that nested copies also advance the progress
                // count.
                newComposition.DeepCopyFrom(fieldEntry, progressObserver);
                // Set after DeepCopyFrom, so the copy points to this form view whatever the source
                // child held. If this instance is not a FormView, the as cast yields null.
                newComposition.FormView = this as FormView;
                // Each copy is written as soon as it is built, so a failure partway leaves the
                // earlier copies already stored.
                newComposition.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// New objects are copies of those in sourceComps
        /// </summary>
        public void CopyViewBehaviorsFrom(IList<ViewBehavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var fieldEntry in sourceComps)
            {
                var newComposition = NewComposition<ViewBehavior>("FormView");
                newComposition.DeepCopyFrom(fieldEntry, progressObserver);
                newComposition.FormView = this as FormView;
                newComposition.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// New objects are copies of those in sourceComps
        /// </summary>
        public void CopyAdditionalViewBehaviorsFrom(IList<ViewBehavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var fieldEntry in sourceComps)
            {
                // Uses the AdditionalFormView column so the copy appears in
                // AdditionalViewBehaviors and not in ViewBehaviors, even though both lists hold
                // ViewBehavior objects.
                var newComposition = NewComposition<ViewBehavior>("AdditionalFormView");
                newComposition.DeepCopyFrom(fieldEntry, progressObserver);
                newComposition.AdditionalFormView = this as FormView;
                newComposition.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// New objects are copies of those in sourceComps
        /// </summary>
        public void CopyAutoStartViewBehaviorsFrom(IList<ViewBehavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var fieldEntry in sourceComps)
            {
                // The AutoStartFormView column places the copy in AutoStartViewBehaviors.
                var newComposition = NewComposition<ViewBehavior>("AutoStartFormView");
                newComposition.DeepCopyFrom(fieldEntry, progressObserver);
                newComposition.AutoStartFormView = this as FormView;
                newComposition.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// New objects are copies of those in sourceComps
        /// </summary>
        public void CopyBehaviorsFrom(IList<Behavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var fieldEntry in sourceComps)
            {
                // Same pattern for the Behavior lists: the back-reference column chooses which of
                // the three behavior lists the copy belongs to.
                var newComposition = NewComposition<Behavior>("FormView");
                newComposition.DeepCopyFrom(fieldEntry, progressObserver);
                newComposition.FormView = this as FormView;
                newComposition.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// New objects are copies of those in sourceComps
        /// </summary>
        public void CopyAdditionalBehaviorsFrom(IList<Behavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var fieldEntry in sourceComps)
            {
                var newComposition = NewComposition<Behavior>("AdditionalFormView");
                newComposition.DeepCopyFrom(fieldEntry, progressObserver);
                newComposition.AdditionalFormView = this as FormView;
                newComposition.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// New objects are copies of those in sourceComps
        /// </summary>
        public void CopyAutoStartBehaviorsFrom(IList<Behavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var fieldEntry in sourceComps)
            {
                var newComposition = NewComposition<Behavior>("AutoStartFormView");
                newComposition.DeepCopyFrom(fieldEntry, progressObserver);
                newComposition.AutoStartFormView = this as FormView;
                newComposition.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// Loads all value attributes (except auto-increment id) and all single value compositions of this object from the database
        /// and invokes this method for every object in multiple value compositions of this object.
        /// The purpose of this method is to load all required attributes at once to reduce the number of database queries.
        /// </summary>
        public override void DeepLoad()
        {
            // The time is taken before base.DeepLoad, so the duration logged in finally covers the
            // base load and every child load.
            var previously = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each discard only reads a getter. The reads force every attribute value to be
                // loaded now, and the comparisons with null are never used.
                _ = Id == null;
                _ = Loid == null;
                _ = CreatedOn == null;
                _ = UpdatedOn == null;
                _ = SortKey == null;
                // Reading Entity resolves the referenced object as part of the same deep load.
                _ = Entity;
                _ = Name == null;
                _ = Comment == null;
                _ = ReadOnly;
                _ = AutoSave;
                _ = Hidden;
                _ = HideTitleBar;
                _ = ForeColor == null;
                _ = BackColor == null;
                _ = NoCodeGeneration;
                _ = Fullname == null;

                // Reading each list property runs its query once and caches the result, and each
                // child then deep-loads recursively. All seven lists are walked, the Behavior
                // lists included.
                foreach (var comp in Widgets)
                {
                    comp.DeepLoad();
                }

                foreach (var comp in ViewBehaviors)
                {
                    comp.DeepLoad();
                }

                foreach (var comp in AdditionalViewBehaviors)
                {
                    comp.DeepLoad();
                }

                foreach (var comp in AutoStartViewBehaviors)
                {
                    comp.DeepLoad();
                }

                foreach (var comp in Behaviors)
                {
                    comp.DeepLoad();
                }

                foreach (var comp in AdditionalBehaviors)
                {
                    comp.DeepLoad();
                }

                foreach (var comp in AutoStartBehaviors)
                {
                    comp.DeepLoad();
                }
            }
            finally
            {
                StopQuietMode();
                // Logged in finally, so a load that throws still records its duration together
                // with this object's ToString text.
                Log.LogDuration(MethodBase.GetCurrentMethod(), previously, ToString());
            }
        }

        #endregion object specific methods

        #region attributes
        /// <summary>
        /// Each value wrapper is given this object and its column name. These names must match
        /// ColumnNames, the keys read in UpdateObjectFromPersistentValues, and the names in
        /// AddUpdateAssignments.
        /// </summary>
        protected FormViewBase()
        {
            v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false);
            v_Name = new StringValue(this, "Name");
            v_Comment = new StringValue(this, "Comment");
            v_ReadOnly = new BooleanValue(this, "ReadOnly");
            v_AutoSave = new BooleanValue(this, "AutoSave");
            v_Hidden = new BooleanValue(this, "Hidden");
            v_HideTitleBar = new BooleanValue(this, "HideTitleBar");
            v_ForeColor = new StringValue(this, "ForeColor");
            v_BackColor = new StringValue(this, "BackColor");
            v_NoCodeGeneration = new BooleanValue(this, "NoCodeGeneration");
            v_Fullname = new StringValue(this, "Fullname");
        }

        /// <summary>
        /// Entity is stored as a reference resolved by id. v_Entity.Id is what
        /// AddUpdateCommandParameters writes to the database.
        /// </summary>
        public Entity Entity
        {
            get { return v_Entity._Value; }
            set
            {
                // Assigns only when the new entity differs, so setting the current value again
                // leaves v_Entity untouched. The other setters always assign.
                if (!Equals(v_Entity._Value, value))
                    v_Entity._Value = value;
            }
        }
        public ReferenceByIdValue<Entity> v_Entity { get; }

        public string Name
        {
            get { return v_Name._Value; }
            set
            {
                v_Name._Value = value;
            }
        }
        public StringValue v_Name { get; }

        public string Comment
        {
            get { return v_Comment._Value; }
            set
            {
                v_Comment._Value = value;
            }
        }
        public StringValue v_Comment { get; }

        /// <summary>
        /// Returns the composited content of this instance. The returned list contains all content where FormView is equal to this instance's Id. If the content changes while using the method, it needs to be refreshed using Refresh().
        /// </summary>
        public IList<FormViewWidget> Widgets => widgets ?? (widgets = ObjectsByValue<FormViewWidget>("FormView", this.Id, DbSettings));

        /// <summary>
        /// Returns the composited content of this instance. The returned list contains all content where FormView is equal to this instance's Id. If the content changes while using the method, it needs to be refreshed using Refresh().
        /// </summary>
        public IList<ViewBehavior> ViewBehaviors => viewBehaviors ?? (viewBehaviors = ObjectsByValue<ViewBehavior>("FormView", this.Id, DbSettings));

        /// <summary>
        /// Returns the composited content of this instance. The returned list contains all content where AdditionalFormView is equal to this instance's Id. If the content changes while using the method, it needs to be refreshed using Refresh().
        /// </summary>
        public IList<ViewBehavior> AdditionalViewBehaviors => additionalViewBehaviors ?? (additionalViewBehaviors = ObjectsByValue<ViewBehavior>("AdditionalFormView", this.Id, DbSettings));

        /// <summary>
        /// Returns the composited content of this instance. The returned list contains all content where AutoStartFormView is equal to this instance's Id. If the content changes while using the method, it needs to be refreshed using Refresh().
        /// </summary>
        public IList<ViewBehavior> AutoStartViewBehaviors => autoStartViewBehaviors ?? (autoStartViewBehaviors = ObjectsByValue<ViewBehavior>("AutoStartFormView", this.Id, DbSettings));

        /// <summary>
        /// Returns the composited content of this instance. The returned list contains all content where FormView is equal to this instance's Id. If the content changes while using the method, it needs to be refreshed using Refresh().
        /// </summary>
        [Obsolete("replaced by attribute using \"view behavior\"")]
        public IList<Behavior> Behaviors => behaviors ?? (behaviors = ObjectsByValue<Behavior>("FormView", this.Id, DbSettings));

        /// <summary>
        /// Returns the composited content of this instance. The returned list contains all content where AdditionalFormView is equal to this instance's Id. If the content changes while using the method, it needs to be refreshed using Refresh().
        /// </summary>
        [Obsolete("replaced by attribute using \"view behavior\"")]
        public IList<Behavior> AdditionalBehaviors => additionalBehaviors ?? (additionalBehaviors = ObjectsByValue<Behavior>("AdditionalFormView", this.Id, DbSettings));

        /// <summary>
        /// Returns the composited content of this instance. The returned list contains all content where AutoStartFormView is equal to this instance's Id. If the content changes while using the method, it needs to be refreshed using Refresh().
        /// </summary>
        [Obsolete("replaced by attribute using \"view behavior\"")]
        public IList<Behavior> AutoStartBehaviors => autoStartBehaviors ?? (autoStartBehaviors = ObjectsByValue<Behavior>("AutoStartFormView", this.Id, DbSettings));

        /// <summary>
        /// The boolean flags are nullable: null stands for a value never set, and the XML and
        /// data-object paths keep that null rather than turning it into false.
        /// </summary>
        public bool? ReadOnly
        {
            get { return v_ReadOnly._Value; }
            set
            {
                v_ReadOnly._Value = value;
            }
        }
        public BooleanValue v_ReadOnly { get; }

        public bool? AutoSave
        {
            get { return v_AutoSave._Value; }
            set
            {
                v_AutoSave._Value = value;
            }
        }
        public BooleanValue v_AutoSave { get; }

        public bool? Hidden
        {
            get { return v_Hidden._Value; }
            set
            {
                v_Hidden._Value = value;
            }
        }
        public BooleanValue v_Hidden { get; }

        public bool? HideTitleBar
        {
            get { return v_HideTitleBar._Value; }
            set
            {
                v_HideTitleBar._Value = value;
            }
        }
        public BooleanValue v_HideTitleBar { get; }

        public string ForeColor
        {
            get { return v_ForeColor._Value; }
            set
            {
                v_ForeColor._Value = value;
            }
        }
        public StringValue v_ForeColor { get; }

        public string BackColor
        {
            get { return v_BackColor._Value; }
            set
            {
                v_BackColor._Value = value;
            }
        }
        public StringValue v_BackColor { get; }

        public bool? NoCodeGeneration
        {
            get { return v_NoCodeGeneration._Value; }
            set
            {
                v_NoCodeGeneration._Value = value;
            }
        }
        public BooleanValue v_NoCodeGeneration { get; }

        /// <summary>
        /// Filled once from the subclass's GetUserEntryPoints and cached until RefreshDynamicValues
        /// clears it.
        /// </summary>
        public IList<UserEntryPoint> UserEntryPoints => userEntryPoints ?? (userEntryPoints = GetUserEntryPoints());

        /// <summary>
        /// Human readable description of this instance.
        /// </summary>
        public string Fullname
        {
            get { return v_Fullname._Value; }
            set
            {
                v_Fullname._Value = value;
            }
        }
        public StringValue v_Fullname { get; }
        #endregion attributes

        #region services

        /// <summary>
        /// Indicates that the object has been amended. This method should only be used by the Object class.
        /// </summary>
        /// <remarks>See also IsAmended</remarks>
        public override void OnAmended()
        {
            // Passes the amended signal on to the referenced Entity when there is one, so that
            // entity also reports itself as amended.
            base.OnAmended();
            Entity?.OnAmended();
        }

        /// <summary>
        /// Indicates if the content has been amended or if it is "original".
        /// Use OnAmended to indicate that content on the index level has been amended; assigning a new value does this automatically.
        /// </summary>
        /// <returns>Returns true if this instance has been amended on this level or below, e.g. if a value attribute content has changed or if an associated object has been changed, otherwise false.</returns>
        public override bool IsAmended()
        {
            // Stops at the first amended value. The order of checks does not change the result,
            // only how many checks run.
            if (base.IsAmended()) return true;
            if (v_Entity.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_Comment.IsAmended()) return true;
            if (v_ReadOnly.IsAmended()) return true;
            if (v_AutoSave.IsAmended()) return true;
            if (v_Hidden.IsAmended()) return true;
            if (v_HideTitleBar.IsAmended()) return true;
            if (v_ForeColor.IsAmended()) return true;
            if (v_BackColor.IsAmended()) return true;
            if (v_NoCodeGeneration.IsAmended()) return true;
            if (v_Fullname.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Resets all value content to ensure amended content is overridden by original content.
        /// </summary>
        public override void ReinitValues()
        {
            // Each wrapper below is reset after the base values, so every attribute of this class
            // returns to its original content.
            base.ReinitValues();
            v_Entity.Reinit();
            v_Name.Reinit();
            v_Comment.Reinit();
            v_ReadOnly.Reinit();
            v_AutoSave.Reinit();
            v_Hidden.Reinit();
            v_HideTitleBar.Reinit();
            v_ForeColor.Reinit();
            v_BackColor.Reinit();
            v_NoCodeGeneration.Reinit();
            v_Fullname.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        /// <summary>
        /// writes all single value types
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            // The base compositions are deleted first, then every child in all seven lists.
            // Reading each list property may first run its query to load the children that are
            // then deleted.
            base.DeleteCompositions();
            if (Widgets != null)
            {
                foreach (var item in Widgets)
                    item.DeleteInDatabase();
            }
            if (ViewBehaviors != null)
            {
                foreach (var item in ViewBehaviors)
                    item.DeleteInDatabase();
            }
            if (AdditionalViewBehaviors != null)
            {
                foreach (var item in AdditionalViewBehaviors)
                    item.DeleteInDatabase();
            }
            if (AutoStartViewBehaviors != null)
            {
                foreach (var item in AutoStartViewBehaviors)
                    item.DeleteInDatabase();
            }
            if (Behaviors != null)
            {
                foreach (var item in Behaviors)
                    item.DeleteInDatabase();
            }
            if (AdditionalBehaviors != null)
            {
                foreach (var item in AdditionalBehaviors)
                    item.DeleteInDatabase();
            }
            if (AutoStartBehaviors != null)
            {
                foreach (var item in AutoStartBehaviors)
                    item.DeleteInDatabase();
            }
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing the caches makes the next access to each list property query again, which
            // picks up children added or removed elsewhere.
            widgets = null;
            viewBehaviors = null;
            additionalViewBehaviors = null;
            autoStartViewBehaviors = null;
            behaviors = null;
            additionalBehaviors = null;
            autoStartBehaviors = null;
            userEntryPoints = null;
            // The referenced Entity is refreshed along with this object.
            Entity?.Refresh();
        }

        protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string, object> value)
        {
            // Only keys present in the dictionary are assigned. A missing column, such as one left
            // out of a partial select, leaves that attribute as it was.
            base.UpdateObjectFromPersistentValues(value);
#pragma warning disable CS0162 // unerreichbarer Code wurde entdeckt
            // The Entity value from the row goes into the reference wrapper, which resolves it by
            // id as the ReferenceByIdValue type suggests.
            if (value.ContainsKey("Entity")) v_Entity.AssignValueQuietly(value["Entity"], "Entity");
            if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
            if (value.ContainsKey("Comment")) v_Comment.AssignValueQuietly(value["Comment"], "Comment");
            if (value.ContainsKey("ReadOnly")) v_ReadOnly.AssignValueQuietly(value["ReadOnly"], "ReadOnly");
            if (value.ContainsKey("AutoSave")) v_AutoSave.AssignValueQuietly(value["AutoSave"], "AutoSave");
            if (value.ContainsKey("Hidden")) v_Hidden.AssignValueQuietly(value["Hidden"], "Hidden");
            if (value.ContainsKey("HideTitleBar")) v_HideTitleBar.AssignValueQuietly(value["HideTitleBar"], "HideTitleBar");
            if (value.ContainsKey("ForeColor")) v_ForeColor.AssignValueQuietly(value["ForeColor"], "ForeColor");
            if (value.ContainsKey("BackColor")) v_BackColor.AssignValueQuietly(value["BackColor"], "BackColor");
            if (value.ContainsKey("NoCodeGeneration")) v_NoCodeGeneration.AssignValueQuietly(value["NoCodeGeneration"], "NoCodeGeneration");
            if (value.ContainsKey("Fullname")) v_Fullname.AssignValueQuietly(value["Fullname"], "Fullname");
#pragma warning restore CS0162 // unerreichbarer Code wurde entdeckt
        }

        protected override void AddUpdateAssignments(System.Collections.Generic.List<string> assignments)
        {
            // Must list the same column names as AddUpdateCommandParameters below, because each
            // assignment needs a parameter of the same name.
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Entity");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "Comment");
            AddUpdateAssignment(assignments, "ReadOnly");
            AddUpdateAssignment(assignments, "AutoSave");
            AddUpdateAssignment(assignments, "Hidden");
            AddUpdateAssignment(assignments, "HideTitleBar");
            AddUpdateAssignment(assignments, "ForeColor");
            AddUpdateAssignment(assignments, "BackColor");
            AddUpdateAssignment(assignments, "NoCodeGeneration");
            AddUpdateAssignment(assignments, "Fullname");
        }

        protected override void AddUpdateCommandParameters(System.Collections.Generic.List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The entity is written as its id taken from v_Entity, not as the Entity object.
            AddDbParameter(parameters, "Entity", v_Entity.Id);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "Comment", Comment);
            AddDbParameter(parameters, "ReadOnly", ReadOnly);
            AddDbParameter(parameters, "AutoSave", AutoSave);
            AddDbParameter(parameters, "Hidden", Hidden);
            AddDbParameter(parameters, "HideTitleBar", HideTitleBar);
            AddDbParameter(parameters, "ForeColor", ForeColor);
            AddDbParameter(parameters, "BackColor", BackColor);
            AddDbParameter(parameters, "NoCodeGeneration", NoCodeGeneration);
            AddDbParameter(parameters, "Fullname", Fullname);
        }
        #endregion services

        #region Xml methods

        public override void UpdateFromXml(XmlNode node)
        {
            // The base reads its own part of the node first. The loop then handles each child
            // element by name and ignores element names it does not know.
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode item in node.ChildNodes)
                {
                    var innerText = item.InnerText;
                    // The Loid attribute is read once per element, but only the Entity case uses
                    // it.
                    var loidAttribute = item.Attributes?["Loid"]?.Value;
                    switch (item.Name)
                    {
                        case "Loid":
                            // An empty Loid element clears the Loid. Any other text must be in
                            // GUID form, or the Guid constructor throws. The object is written
                            // right away, so the new Loid is stored before any child is processed.
                            Loid = string.IsNullOrEmpty(innerText) ? (Guid?)null : new Guid(innerText);
                            UpdateObjectInDatabase();
                            break;
                        case "Entity":
                            // With a Loid attribute, the entity is looked up by Loid, and by the
                            // element text as Name if no entity has that Loid. Without a Loid
                            // attribute, or with an empty one, Entity is set to null even if the
                            // element has text.
                            Entity = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Entity>("Name", innerText) : null;
                            break;
                        case "Name":
                            Name = innerText;
                            break;
                        case "Comment":
                            Comment = innerText;
                            break;
                        case "Widgets":
                            // This object is written first, so it is stored before its children
                            // are matched and linked to it by back-reference.
                            UpdateObjectInDatabase();
                            // Snapshot of the current children. Every child matched below is
                            // removed from it, and whatever remains afterwards is deleted, so the
                            // list ends up mirroring the XML.
                            var existingObjectsWidgets = Widgets.Cast<Object>().ToList();
                            foreach (XmlNode node2 in item.ChildNodes)
                            {
                                var loid = node2.GetChildNodeValue("Loid");
                                var displayValue = node2.GetChildNodeValue("DisplayValue");
                                // Match order: same Loid under this form view, then same
                                // DisplayValue, then a new child. Guid.Parse runs first, so each
                                // child node must hold a Loid in GUID form.
                                var composition = CompositionByValue<FormViewWidget>("FormView", "Loid", Guid.Parse(loid)) ?? CompositionByValue<FormViewWidget>("FormView", "DisplayValue", displayValue) ?? NewComposition<FormViewWidget>("FormView");
                                existingObjectsWidgets.Remove(composition);
                                composition.UpdateFromXml(node2);
                                // Setting the back-reference after UpdateFromXml makes the child
                                // point to this form view whatever the XML said.
                                composition.FormView = this as FormView;
                                composition.UpdateObjectInDatabase();
                            }
                            // For example, with stored children A, B, C and XML holding A and D, A
                            // is updated, D is created, and B and C are deleted.
                            foreach (var toDelete in existingObjectsWidgets)
                                toDelete.DeleteInDatabase();
                            break;
                        case "ViewBehaviors":
                            UpdateObjectInDatabase();
                            var existingObjectsViewBehaviors = ViewBehaviors.Cast<Object>().ToList();
                            foreach (XmlNode node2 in item.ChildNodes)
                            {
                                var loid = node2.GetChildNodeValue("Loid");
                                var name = node2.GetChildNodeValue("Name");
                                // View behaviors are matched by Name rather than DisplayValue when
                                // no child has the given Loid.
                                var composition = CompositionByValue<ViewBehavior>("FormView", "Loid", Guid.Parse(loid)) ?? CompositionByValue<ViewBehavior>("FormView", "Name", name) ?? NewComposition<ViewBehavior>("FormView");
                                existingObjectsViewBehaviors.Remove(composition);
                                composition.UpdateFromXml(node2);
                                composition.FormView = this as FormView;
                                composition.UpdateObjectInDatabase();
                            }
                            foreach (var toDelete in existingObjectsViewBehaviors)
                                toDelete.DeleteInDatabase();
                            break;
                        case "AdditionalViewBehaviors":
                            UpdateObjectInDatabase();
                            var existingObjectsAdditionalViewBehaviors = AdditionalViewBehaviors.Cast<Object>().ToList();
                            foreach (XmlNode node2 in item.ChildNodes)
                            {
                                var loid = node2.GetChildNodeValue("Loid");
                                var name = node2.GetChildNodeValue("Name");
                                // Lookup and creation both use AdditionalFormView, so matching
                                // stays inside this one list and cannot pick up a child from
                                // ViewBehaviors.
                                var composition = CompositionByValue<ViewBehavior>("AdditionalFormView", "Loid", Guid.Parse(loid)) ?? CompositionByValue<ViewBehavior>("AdditionalFormView", "Name", name) ?? NewComposition<ViewBehavior>("AdditionalFormView");
                                existingObjectsAdditionalViewBehaviors.Remove(composition);
                                composition.UpdateFromXml(node2);
                                composition.AdditionalFormView = this as FormView;
                                composition.UpdateObjectInDatabase();
                            }
                            foreach (var toDelete in existingObjectsAdditionalViewBehaviors)
                                toDelete.DeleteInDatabase();
                            break;
                        case "AutoStartViewBehaviors":
                            UpdateObjectInDatabase();
                            var existingObjectsAutoStartViewBehaviors = AutoStartViewBehaviors.Cast<Object>().ToList();
                            foreach (XmlNode node2 in item.ChildNodes)
                            {
                                var loid = node2.GetChildNodeValue("Loid");
                                var name = node2.GetChildNodeValue("Name");
                                var composition = CompositionByValue<ViewBehavior>("AutoStartFormView", "Loid", Guid.Parse(loid)) ?? CompositionByValue<ViewBehavior>("AutoStartFormView", "Name", name) ?? NewComposition<ViewBehavior>("AutoStartFormView");
                                existingObjectsAutoStartViewBehaviors.Remove(composition);
                                composition.UpdateFromXml(node2);
                                composition.AutoStartFormView = this as FormView;
                                composition.UpdateObjectInDatabase();
                            }
                            foreach (var toDelete in existingObjectsAutoStartViewBehaviors)
                                toDelete.DeleteInDatabase();
                            break;
                        case "Behaviors":
                            UpdateObjectInDatabase();
                            // The obsolete Behavior lists are reconciled in the same way as the
                            // view-behavior lists.
                            var existingObjectsBehaviors = Behaviors.Cast<Object>().ToList();
                            foreach (XmlNode node2 in item.ChildNodes)
                            {
                                var loid = node2.GetChildNodeValue("Loid");
                                var name = node2.GetChildNodeValue("Name");
                                var composition = CompositionByValue<Behavior>("FormView", "Loid", Guid.Parse(loid)) ?? CompositionByValue<Behavior>("FormView", "Name", name) ?? NewComposition<Behavior>("FormView");
                                existingObjectsBehaviors.Remove(composition);
                                composition.UpdateFromXml(node2);
                                composition.FormView = this as FormView;
                                composition.UpdateObjectInDatabase();
                            }
                            foreach (var toDelete in existingObjectsBehaviors)
                                toDelete.DeleteInDatabase();
                            break;
                        case "AdditionalBehaviors":
                            UpdateObjectInDatabase();
                            var existingObjectsAdditionalBehaviors = AdditionalBehaviors.Cast<Object>().ToList();
                            foreach (XmlNode node2 in item.ChildNodes)
                            {
                                var loid = node2.GetChildNodeValue("Loid");
                                var name = node2.GetChildNodeValue("Name");
                                var composition = CompositionByValue<Behavior>("AdditionalFormView", "Loid", Guid.Parse(loid)) ?? CompositionByValue<Behavior>("AdditionalFormView", "Name", name) ?? NewComposition<Behavior>("AdditionalFormView");
                                existingObjectsAdditionalBehaviors.Remove(composition);
                                composition.UpdateFromXml(node2);
                                composition.AdditionalFormView = this as FormView;
                                composition.UpdateObjectInDatabase();
                            }
                            foreach (var toDelete in existingObjectsAdditionalBehaviors)
                                toDelete.DeleteInDatabase();
                            break;
                        case "AutoStartBehaviors":
                            UpdateObjectInDatabase();
                            var existingObjectsAutoStartBehaviors = AutoStartBehaviors.Cast<Object>().ToList();
                            foreach (XmlNode node2 in item.ChildNodes)
                            {
                                var loid = node2.GetChildNodeValue("Loid");
                                var name = node2.GetChildNodeValue("Name");
                                var composition = CompositionByValue<Behavior>("AutoStartFormView", "Loid", Guid.Parse(loid)) ?? CompositionByValue<Behavior>("AutoStartFormView", "Name", name) ?? NewComposition<Behavior>("AutoStartFormView");
                                existingObjectsAutoStartBehaviors.Remove(composition);
                                composition.UpdateFromXml(node2);
                                composition.AutoStartFormView = this as FormView;
                                composition.UpdateObjectInDatabase();
                            }
                            foreach (var toDelete in existingObjectsAutoStartBehaviors)
                                toDelete.DeleteInDatabase();
                            break;
                        case "ReadOnly":
                            // Empty text gives null. Otherwise bool.Parse accepts "true" or
                            // "false" in any letter case and throws on any other text.
                            ReadOnly = string.IsNullOrEmpty(innerText) ? (bool?)null : bool.Parse(innerText);
                            break;
                        case "AutoSave":
                            AutoSave = string.IsNullOrEmpty(innerText) ? (bool?)null : bool.Parse(innerText);
                            break;
                        case "Hidden":
                            Hidden = string.IsNullOrEmpty(innerText) ? (bool?)null : bool.Parse(innerText);
                            break;
                        case "HideTitleBar":
                            HideTitleBar = string.IsNullOrEmpty(innerText) ? (bool?)null : bool.Parse(innerText);
                            break;
                        case "ForeColor":
                            // Colour strings are taken as they stand, with no parsing or checking.
                            ForeColor = innerText;
                            break;
                        case "BackColor":
                            BackColor = innerText;
                            break;
                        case "NoCodeGeneration":
                            NoCodeGeneration = string.IsNullOrEmpty(innerText) ? (bool?)null : bool.Parse(innerText);
                            break;
                        case "Fullname":
                            Fullname = innerText;
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Elements are written in a fixed order after the base content. UpdateFromXml matches
            // elements by name, so the order does not matter when reading back.
            base.WriteXml(writer);
#pragma warning disable CS0162 // unerreichbarer Code wurde entdeckt
            writer.WriteElement("Entity", Entity);
            writer.WriteElement("Name", Name);
            writer.WriteElement("Comment", Comment);
            // Each child list is cast to Object for IncludeElement. A null list passes null rather
            // than an empty array.
            writer.IncludeElement("Widgets", Widgets?.Select<FormViewWidget, Object>(x => x).ToArray());
            writer.IncludeElement("ViewBehaviors", ViewBehaviors?.Select<ViewBehavior, Object>(x => x).ToArray());
            writer.IncludeElement("AdditionalViewBehaviors", AdditionalViewBehaviors?.Select<ViewBehavior, Object>(x => x).ToArray());
            writer.IncludeElement("AutoStartViewBehaviors", AutoStartViewBehaviors?.Select<ViewBehavior, Object>(x => x).ToArray());
            writer.IncludeElement("Behaviors", Behaviors?.Select<Behavior, Object>(x => x).ToArray());
            writer.IncludeElement("AdditionalBehaviors", AdditionalBehaviors?.Select<Behavior, Object>(x => x).ToArray());
            writer.IncludeElement("AutoStartBehaviors", AutoStartBehaviors?.Select<Behavior, Object>(x => x).ToArray());
            writer.WriteElement("ReadOnly", ReadOnly);
            writer.WriteElement("AutoSave", AutoSave);
            writer.WriteElement("Hidden", Hidden);
            writer.WriteElement("HideTitleBar", HideTitleBar);
            writer.WriteElement("ForeColor", ForeColor);
            writer.WriteElement("BackColor", BackColor);
            writer.WriteElement("NoCodeGeneration", NoCodeGeneration);
            // UserEntryPoints are written with WriteElement, and UpdateFromXml has no case for
            // them, so they are not read back from XML.
            writer.WriteElement("UserEntryPoints", UserEntryPoints?.Select<UserEntryPoint, Object>(x => x).ToArray());
            writer.WriteElement("Fullname", Fullname);
#pragma warning restore CS0162 // unerreichbarer Code wurde entdeckt
        }
        #endregion Xml methods

        #region transfer methods

        public static readonly string TableName = "FormView";
        /// <summary>
        /// Column order used by GetColumnNamesAsString and therefore by the select in AllObjects.
        /// It holds only value columns, since the child lists live in other tables.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "Name", "Comment", "ReadOnly", "AutoSave", "Hidden", "HideTitleBar", "ForeColor", "BackColor", "NoCodeGeneration", "Fullname" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "Name", "Comment", "ReadOnly", "AutoSave", "Hidden", "HideTitleBar", "ForeColor", "BackColor", "NoCodeGeneration", "Fullname" };
        /// <summary>
        /// Names of the seven child-list properties. They match the names accepted by AddObjectFor
        /// and used as XML element names.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = { "Widgets", "ViewBehaviors", "AdditionalViewBehaviors", "AutoStartViewBehaviors", "Behaviors", "AdditionalBehaviors", "AutoStartBehaviors" };
        /// <summary>
        /// Fullname is the attribute that identifies a form view; ToString shows it as well.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Fullname";

        /// <summary>
        /// Flat copy without the child lists. The entity is carried as its Loid, or null when there
        /// is no entity.
        /// </summary>
        public DataObjects.FormView ToLightWeightDataObject()
        {
            return new DataObjects.FormView()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Entity = Entity?.Loid,
                Name = Name,
                Comment = Comment,
                ReadOnly = ReadOnly,
                AutoSave = AutoSave,
                Hidden = Hidden,
                HideTitleBar = HideTitleBar,
                ForeColor = ForeColor,
                BackColor = BackColor,
                NoCodeGeneration = NoCodeGeneration,
                Fullname = Fullname,
            };
        }

        /// <summary>
        /// Like the lightweight version, but each child list becomes a list of Loids, skipping
        /// children whose Loid is null. For example, three widgets, one of them without a Loid,
        /// give a list of two Guids.
        /// </summary>
        public DataObjects.FormView ToDataObject()
        {
            return new DataObjects.FormView()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Entity = Entity?.Loid,
                Name = Name,
                Comment = Comment,
                Widgets = Widgets?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
                ViewBehaviors = ViewBehaviors?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
                AdditionalViewBehaviors = AdditionalViewBehaviors?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
                AutoStartViewBehaviors = AutoStartViewBehaviors?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
                Behaviors = Behaviors?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
                AdditionalBehaviors = AdditionalBehaviors?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
                AutoStartBehaviors = AutoStartBehaviors?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
                ReadOnly = ReadOnly,
                AutoSave = AutoSave,
                Hidden = Hidden,
                HideTitleBar = HideTitleBar,
                ForeColor = ForeColor,
                BackColor = BackColor,
                NoCodeGeneration = NoCodeGeneration,
                UserEntryPoints = UserEntryPoints?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
                Fullname = Fullname,
            };
        }
        #endregion transfer methods

        #region service methods

        /// <summary>
        /// Copies attributes from a data object. Id, SortKey and the child lists are not touched.
        /// Entity is resolved by Loid, so a Loid with no stored entity gives whatever ObjectByLoid
        /// returns for it.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.FormView from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Entity = ObjectByLoid<Entity>(from.Entity);
            Name = from.Name;
            Comment = from.Comment;
            ReadOnly = from.ReadOnly;
            AutoSave = from.AutoSave;
            Hidden = from.Hidden;
            HideTitleBar = from.HideTitleBar;
            ForeColor = from.ForeColor;
            BackColor = from.BackColor;
            NoCodeGeneration = from.NoCodeGeneration;
            Fullname = from.Fullname;
        }
        #endregion service methods

        /// <summary>
        /// string used to identify an instance of this class in viewer representation
        /// </summary>
        public override string EntityName => "form view";

        /// <summary>
        /// Returns the names of all corresponding db-columns
        /// </summary>
        /// <returns></returns>
        public static string GetColumnNamesAsString(string prefix)
        {
            // For prefix "x", each name becomes "x.[Id]", "x.[Loid]" and so on, joined with
            // ToCommaSeparatedString and listed in ColumnNames order.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        public static FormView NewObject()
        {
            return NewObject<FormView>();
        }

        /// <summary>
        /// Returns a map from display text to id for all objects of this class. "inverseAttributeName" and "inverseAttributeTarget" allow restricting the queried objects by a composition.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object gives a null id. An empty or null attribute name
            // selects all form views instead.
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Objects without an Id are left out. Each key combines ToString with the technical id
            // text, and ToDictionary throws if two objects produce the same key.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<FormView>(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.Value);
        }

        /// <summary>
        /// Returns all objects of this class.
        /// </summary>
        public static IList<FormView> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<FormView>(settings);
        }

        /// <summary>
        /// Collects the objects using the provided SQL condition parts and the precomputed known up to condition.
        /// </summary>
        public static IList<FormView> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows, ordered by UpdatedOn and then Id for a stable order. The
            // known-up-to condition from GetKnownUpToSqlCondition is added after the caller's
            // conditions. The leading 1=1 lets additionalConditions start with "and", and both SQL
            // fragments are inserted as given.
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
            return ObjectsUsingSql<FormView>(sql);
        }

        /// <summary>
        /// Returns the object with the given id.
        /// </summary>
        public static FormView ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<FormView>(id, settings);
        }

        /// <summary>
        /// Returns the object with the given loid. Loids are unique worlwide within all tenants; a record with a loid is supposed to have the same meaning in all tenants.
        /// </summary>
        public static FormView ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<FormView>(loid, settings);
        }

        /// <summary>
        /// Returns the (pseudo) singleton object of this class.
        /// </summary>
        public static FormView OwnObject()
        {
            // Passes null to the generic OwnObject, so the form-view type alone decides which
            // object is returned.
            return OwnObject<FormView>(null);
        }

        /// <summary>
        /// Returns all objects with the given value in the given column.
        /// </summary>
        public static IList<FormView> ObjectsByValue(string columnName, bool? value)
        {
            // These overloads differ only in the value type, so a call binds to the overload
            // matching the column's value type.
            return ObjectsByValue<FormView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects with the given value in the given column.
        /// </summary>
        public static IList<FormView> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects with the given value in the given column.
        /// </summary>
        public static IList<FormView> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects with the given value in the given column.
        /// </summary>
        public static IList<FormView> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects with the given value in the given column.
        /// </summary>
        public static IList<FormView> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects with the given value in the given column.
        /// </summary>
        public static IList<FormView> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }

        /// <summary>
        /// Returns objects of this class selected with the given SQL condition. The condition should be built using 
        /// the constants containing the column names of this class. Build more specialized methods that make the use of this method obsolete to 
        /// increase testability. Use this method only in extraordinary situations and try to remove this method later.
        /// </summary>
        public static IList<FormView> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            // The sql text is passed on as given, so the caller must build it from the column-name
            // constants.
            return ObjectsUsingSql<FormView>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // value as string yields null for any non-string value, so the LIKE condition then
            // gets null.
            return BuildSelectStatement(typeof(FormView), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(FormView), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(FormView), condition, null as OrderByColumn);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(FormView), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and a null order column
            // passes null instead of an array.
            return BuildSelectStatement(typeof(FormView), condition, orderByColumns is null ? null : new[] {orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(FormView), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(FormView), condition, orderByColumns, tableNameInSql);
        }
    }
}
