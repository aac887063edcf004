/*
 * Holds the shared stored state and editor commands of a form view row in the FormView table. It
 * keeps eleven scalar and reference columns in value holders, five selection references, and seven
 * child lists that are loaded lazily by querying the child's back-reference column with this
 * object's Id. The editor commands create, show, delete and reorder children through
 * IObjectAdministration and return null. Copying, deep loading, deletion, XML import and export,
 * data-object conversion and JSON parsing each go through these fields in turn. The list caches
 * are filled on first read and cleared together by RefreshDynamicValues, and static helpers wrap
 * the generic base queries with the type fixed to FormView.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
    ///<CodeGenerationInfo>MANUALLY</CodeGenerationInfo>
    public abstract class FormViewBase : Object
    {
        

        #region overriding base implementation

        /// <summary>
        /// Holds the same text as the static TableName field near the end of the class, so both
        /// name the one table this type is read from and written to.
        /// </summary>
        public override string DbTableName { get { return "FormView"; } }

        /// <summary>
        /// Uses Fullname, which IdentifyingAttributeName names as the identifying attribute, as the
        /// display text, and falls back to the base text only when Fullname is null; an empty
        /// Fullname is returned as it is. KeyIdMap keys and the progress messages in DeepCopyFrom
        /// are built from this text.
        /// </summary>
        public override string ToString()
        {
            if (Fullname != null)
                return Fullname.ToString();

            return base.ToString();
        }

        /// <summary>
        /// has to be overwritten in inherited class if inherited class contains more composition attributes
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            // The string given to NewComposition names the back-reference column on the new child.
            // That is why Behaviors, AdditionalBehaviors and AutoStartBehaviors all create a
            // Behavior but link it through FormView, AdditionalFormView or AutoStartFormView, and
            // the lazy getter for each list queries the same column. UserEntryPoints gets a plain
            // new object with no back-reference, and any other name, including one that differs
            // only in case, falls through to null.
            switch (attributeName)
            {
                case "Widgets": return NewComposition<FormViewWidget>("FormView");
                case "ViewBehaviors": return NewComposition<ViewBehavior>("FormView");
                case "AdditionalViewBehaviors": return NewComposition<ViewBehavior>("AdditionalFormView");
                case "AutoStartViewBehaviors": return NewComposition<ViewBehavior>("AutoStartFormView");
                case "Behaviors": return NewComposition<Behavior>("FormView");
                case "AdditionalBehaviors": return NewComposition<Behavior>("AdditionalFormView");
                case "AutoStartBehaviors": return NewComposition<Behavior>("AutoStartFormView");
                case "UserEntryPoints": return NewObject<UserEntryPoint>();
                    
            }

            return null;
        }

        #endregion

        #region protected fields used for lazy loading
        /// <summary>
        /// Caches behind the list properties below. Null means not loaded yet: the getter fills the
        /// field on first read, and RefreshDynamicValues sets all eight back to null so that the
        /// next read queries again.
        /// </summary>
        protected IList<FormViewWidget> widgets;
        protected IList<ViewBehavior> viewBehaviors;
        protected IList<ViewBehavior> additionalViewBehaviors;
        protected IList<ViewBehavior> autoStartViewBehaviors;
        protected IList<Behavior> behaviors;
        protected IList<Behavior> additionalBehaviors;
        protected IList<Behavior> autoStartBehaviors;
        protected IList<UserEntryPoint> userEntryPoints;

        #endregion

        #region common (editable) attribute related methods and structures (command helper)

        /// <summary>
        /// Commands whose bodies a subclass supplies. Each takes the administration object, and
        /// most return a string. MoveWidgets_PrepareParameter returns a bool instead, and
        /// GetUserEntryPoints feeds the UserEntryPoints cache.
        /// </summary>
        public abstract string GenerateWidgets(IObjectAdministration admin);
        public abstract string GenerateBehaviors(IObjectAdministration admin);
        public abstract string CreateCopy(IObjectAdministration admin);
        public abstract string MoveToAdditionalBehaviors(IObjectAdministration admin);
        public abstract string MoveToBehaviors(IObjectAdministration admin);
        public abstract bool MoveWidgets_PrepareParameter(IObjectAdministration admin, ParameterForMoveWidgets parameter);
        public abstract string MoveWidgets(IObjectAdministration admin, ParameterForMoveWidgets parameter);
        public abstract string ShowPreview(IObjectAdministration admin);
        public abstract string ExportAsXml(IObjectAdministration admin);
        public abstract string UpdateFromXml(IObjectAdministration admin, ParameterForFile parameter);
        public abstract IList<UserEntryPoint> GetUserEntryPoints();
        
        
        #endregion

        #region 'widgets' related methods and structures, such as open, move, delete, create,...



        /// <summary>
        /// Shows an existing widget in the widget form. The ObjectList passes this owner together
        /// with the Widgets list attribute and the SelectedFormViewWidget attribute, so the shown
        /// object is tied to the list it belongs to and to the attribute that holds its selection.
        /// </summary>
        public virtual string OpenFormViewWidget(IObjectAdministration admin, FormViewWidget targetObject)
        {
            admin.ShowObject(targetObject, Names.FormViews.FormViewWidget.FormViewWidget_, new ObjectList<FormViewWidget>(admin, this, Names.Attributes.FormView.Widgets, Names.Attributes.FormView.SelectedFormViewWidget, Names.FormViews.FormViewWidget.FormViewWidget_));
            return null;
        }

        public virtual string CreateFormViewWidget(IObjectAdministration admin)
        {
            // The widget is linked through the FormView column, which is the column the Widgets
            // getter queries. It is stored as SelectedFormViewWidget before ShowObject runs, so
            // the selection attribute named in the ObjectList already refers to the new widget.
            var one = NewComposition<FormViewWidget>("FormView");
            SelectedFormViewWidget = one;
            admin.ShowObject(one, "form view widget", new ObjectList<FormViewWidget>(admin, this, Names.Attributes.FormView.Widgets, Names.Attributes.FormView.SelectedFormViewWidget, Names.FormViews.FormViewWidget.FormViewWidget_));
            return null;

        }

        public virtual string DeleteFormViewWidget(IObjectAdministration admin, FormViewWidget targetObject)
        {
            // A null target is ignored. Otherwise the widget deletes its own database row, and the
            // command returns null like every other command in this class.
            targetObject?.DeleteInDatabase();
            return null;
        }
        public virtual string MoveUpFormViewWidget(IObjectAdministration admin, FormViewWidget targetObject)
        {
            // Reading Widgets loads the list on first use, and the null-conditional skips the move
            // when that lookup returned null. How MoveUp and MoveDown treat the first or last
            // item, or an item not in the list, is decided inside those methods.
            Widgets?.MoveUp(targetObject);
            return null;
        }
        public virtual string MoveDownFormViewWidget(IObjectAdministration admin, FormViewWidget targetObject)
        {
            Widgets?.MoveDown(targetObject);
            return null;
        }


        #endregion

        #region 'behaviors' related methods and structures, such as open, move, delete, create,...

        public virtual string OpenBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            // All three behavior lists, plain, additional and auto-start, use SelectedBehavior as
            // their selection attribute. Only the list attribute passed to ObjectList tells them
            // apart.
            admin.ShowObject(targetObject, Names.FormViews.Behavior.Behavior_, new ObjectList<Behavior>(admin, this, Names.Attributes.FormView.Behaviors, Names.Attributes.FormView.SelectedBehavior, Names.FormViews.Behavior.Behavior_));
            return null;
        }

        public virtual string CreateBehavior(IObjectAdministration admin)
        {
            // Behaviors created here hang off the FormView column, which puts them in the
            // Behaviors list once that list is read from the database.
            var one = NewComposition<Behavior>("FormView");
            SelectedBehavior = one;
            admin.ShowObject(one, "behavior", new ObjectList<Behavior>(admin, this, Names.Attributes.FormView.Behaviors, Names.Attributes.FormView.SelectedBehavior, Names.FormViews.Behavior.Behavior_));
            return null;

        }

        public virtual string DeleteBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            targetObject?.DeleteInDatabase();
            return null;
        }
        public virtual string MoveUpBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            Behaviors?.MoveUp(targetObject);
            return null;
        }

        #region Additional Behavior

        public virtual string OpenAdditionalBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            // Differs from OpenBehavior only in the list attribute, AdditionalBehaviors. The
            // selection is still the shared SelectedBehavior.
            admin.ShowObject(targetObject, Names.FormViews.Behavior.Behavior_, new ObjectList<Behavior>(admin, this, Names.Attributes.FormView.AdditionalBehaviors, Names.Attributes.FormView.SelectedBehavior, Names.FormViews.Behavior.Behavior_));
            return null;
        }

        public virtual string CreateAdditionalBehavior(IObjectAdministration admin)
        {
            // The AdditionalFormView column is what places the new behavior in AdditionalBehaviors
            // and not in Behaviors.
            var one = NewComposition<Behavior>("AdditionalFormView");
            // Overwrites the same SelectedBehavior that the plain and auto-start commands set, so
            // the earlier selection in any of the three behavior lists is replaced.
            SelectedBehavior = one;
            admin.ShowObject(one, "behavior", new ObjectList<Behavior>(admin, this, Names.Attributes.FormView.AdditionalBehaviors, Names.Attributes.FormView.SelectedBehavior, Names.FormViews.Behavior.Behavior_));
            return null;

        }

        /// <summary>
        /// Ignores a null target, the same as the other delete commands, and removes only the given
        /// behavior's row.
        /// </summary>
        public virtual string DeleteAdditionalBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            targetObject?.DeleteInDatabase();
            return null;
        }
        public virtual string MoveUpAdditionalBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            AdditionalBehaviors?.MoveUp(targetObject);
            return null;
        }
        /// <summary>
        /// Although it sits among the additional-behavior commands, this command reorders the plain
        /// Behaviors list.
        /// </summary>
        public virtual string MoveDownBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            Behaviors?.MoveDown(targetObject);
            return null;
        }
        public virtual string MoveDownAdditionalBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            AdditionalBehaviors?.MoveDown(targetObject);
            return null;
        }
        #endregion

        #region AutoStart Behavior

        public virtual string OpenAutoStartBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            // Uses the AutoStartBehaviors list attribute with the shared SelectedBehavior
            // selection.
            admin.ShowObject(targetObject, Names.FormViews.Behavior.Behavior_, new ObjectList<Behavior>(admin, this, Names.Attributes.FormView.AutoStartBehaviors, Names.Attributes.FormView.SelectedBehavior, Names.FormViews.Behavior.Behavior_));
            return null;
        }

        public virtual string CreateAutoStartBehavior(IObjectAdministration admin)
        {
            // Linking through AutoStartFormView puts the behavior in AutoStartBehaviors, whose
            // getter filters on that column. Setting SelectedBehavior again replaces whatever the
            // other two behavior lists had selected.
            var one = NewComposition<Behavior>("AutoStartFormView");
            SelectedBehavior = one;
            admin.ShowObject(one, "behavior", new ObjectList<Behavior>(admin, this, Names.Attributes.FormView.AutoStartBehaviors, Names.Attributes.FormView.SelectedBehavior, Names.FormViews.Behavior.Behavior_));
            return null;

        }

        public virtual string DeleteAutoStartBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            targetObject?.DeleteInDatabase();
            return null;
        }
        public virtual string MoveUpAutoStartBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            AutoStartBehaviors?.MoveUp(targetObject);
            return null;
        }
        public virtual string MoveDownAutoStartBehavior(IObjectAdministration admin, Behavior targetObject)
        {
            AutoStartBehaviors?.MoveDown(targetObject);
            return null;
        }
        #endregion


        #endregion

        #region 'viewBehaviors' related methods and structures, such as open, move, delete, create,...



        #region View Behavior

        public virtual string OpenViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            // Unlike behaviors, each view-behavior list has its own selection attribute:
            // SelectedViewBehavior here, and separate attributes for the additional and auto-start
            // lists further down.
            admin.ShowObject(targetObject, Names.FormViews.ViewBehavior.ViewBehavior_, new ObjectList<ViewBehavior>(admin, this, Names.Attributes.FormView.ViewBehaviors, Names.Attributes.FormView.SelectedViewBehavior, Names.FormViews.ViewBehavior.ViewBehavior_));
            return null;
        }

        public virtual string CreateViewBehaviorInViewBehaviors(IObjectAdministration admin)
        {
            var one = NewComposition<ViewBehavior>("FormView");
            // The new view behavior becomes SelectedViewBehavior before it is shown, so the
            // selection attribute passed to ObjectList refers to it.
            SelectedViewBehavior = one;
            admin.ShowObject(one, "view behavior", new ObjectList<ViewBehavior>(admin, this, Names.Attributes.FormView.ViewBehaviors, Names.Attributes.FormView.SelectedViewBehavior, Names.FormViews.ViewBehavior.ViewBehavior_));
            return null;

        }

        public virtual string DeleteViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            targetObject?.DeleteInDatabase();
            return null;
        }
        public virtual string MoveUpViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            ViewBehaviors?.MoveUp(targetObject);
            return null;
        }
        #endregion

        #region Additional View Behavior

        public virtual string OpenViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            // Pairs the AdditionalViewBehaviors list with its own selection attribute,
            // SelectedViewBehaviorInAdditionalViewBehaviors.
            admin.ShowObject(targetObject, Names.FormViews.ViewBehavior.ViewBehavior_, new ObjectList<ViewBehavior>(admin, this, Names.Attributes.FormView.AdditionalViewBehaviors, Names.Attributes.FormView.SelectedViewBehaviorInAdditionalViewBehaviors, Names.FormViews.ViewBehavior.ViewBehavior_));
            return null;
        }

        public virtual string CreateViewBehaviorInAdditionalViewBehaviors(IObjectAdministration admin)
        {
            var one = NewComposition<ViewBehavior>("AdditionalFormView");
            // Only the additional list's own selection changes here. SelectedViewBehavior and the
            // auto-start selection keep their values.
            SelectedViewBehaviorInAdditionalViewBehaviors = one;
            admin.ShowObject(one, "view behavior", new ObjectList<ViewBehavior>(admin, this, Names.Attributes.FormView.AdditionalViewBehaviors, Names.Attributes.FormView.SelectedViewBehaviorInAdditionalViewBehaviors, Names.FormViews.ViewBehavior.ViewBehavior_));
            return null;

        }

        public virtual string DeleteViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            targetObject?.DeleteInDatabase();
            return null;
        }
        public virtual string MoveUpViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            AdditionalViewBehaviors?.MoveUp(targetObject);
            return null;
        }
        #endregion

        #region AutoStart View Behavior

        public virtual string OpenViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            // Pairs the AutoStartViewBehaviors list with
            // SelectedViewBehaviorInAutoStartViewBehaviors.
            admin.ShowObject(targetObject, Names.FormViews.ViewBehavior.ViewBehavior_, new ObjectList<ViewBehavior>(admin, this, Names.Attributes.FormView.AutoStartViewBehaviors, Names.Attributes.FormView.SelectedViewBehaviorInAutoStartViewBehaviors, Names.FormViews.ViewBehavior.ViewBehavior_));
            return null;
        }

        public virtual string CreateViewBehaviorInAutoStartViewBehaviors(IObjectAdministration admin)
        {
            var one = NewComposition<ViewBehavior>("AutoStartFormView");
            // The AutoStartFormView column places the new item in AutoStartViewBehaviors, and only
            // that list's selection is replaced.
            SelectedViewBehaviorInAutoStartViewBehaviors = one;
            admin.ShowObject(one, "view behavior", new ObjectList<ViewBehavior>(admin, this, Names.Attributes.FormView.AutoStartViewBehaviors, Names.Attributes.FormView.SelectedViewBehaviorInAutoStartViewBehaviors, Names.FormViews.ViewBehavior.ViewBehavior_));
            return null;

        }

        public virtual string DeleteViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            targetObject?.DeleteInDatabase();
            return null;
        }
        public virtual string MoveUpViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            AutoStartViewBehaviors?.MoveUp(targetObject);
            return null;
        }
        public virtual string MoveDownViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            AutoStartViewBehaviors?.MoveDown(targetObject);
            return null;
        }
        #endregion


        /// <summary>
        /// The move-down commands for the plain and additional view-behavior lists sit after the
        /// regions but work the same way: the lazily loaded list, skipped when null.
        /// </summary>
        public virtual string MoveDownViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            ViewBehaviors?.MoveDown(targetObject);
            return null;
        }
        public virtual string MoveDownViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
        {
            AdditionalViewBehaviors?.MoveDown(targetObject);
            return null;
        }


        #endregion

        public int GetCompositionObjectsCount()
        {
            // Counts this object as 1 and adds each child's own count, walking the tree
            // recursively. Only widgets and the three view-behavior lists add to the total, and a
            // null list adds 0. Example: two widgets counting 1 each and one view behavior
            // counting 3 give 1 + 2 + 3 = 6.
            return 1
                   + (Widgets?.Sum(x => x.GetCompositionObjectsCount()) ?? 0)
                   + (ViewBehaviors?.Sum(x => x.GetCompositionObjectsCount()) ?? 0)
                   + (AdditionalViewBehaviors?.Sum(x => x.GetCompositionObjectsCount()) ?? 0)
                   + (AutoStartViewBehaviors?.Sum(x => x.GetCompositionObjectsCount()) ?? 0);
        }

        #region common methods related to copy

        /// <summary>
        /// copy all atributes values and compositions recursively
        /// </summary>
        public virtual void DeepCopyFrom(FormView source, ProgressObserver progressObserver = null)
        {
            // Progress is reported once for each object copied, using the source's display text.
            // The null-conditionals let a null observer or a null source pass this step.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // Base attributes are copied before quiet mode starts. The try/finally makes sure
            // StopQuietMode runs even when copying a child throws.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                // With a null source every assignment below sets null and the delete calls still
                // run, so in this method's own steps a null source clears the scalar fields, the
                // selections and the four replaced child lists. Entity is not copied here.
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

                // The selections are copied as references to the objects the source selects, and
                // those objects belong to the source's lists. The new copies created below do not
                // take their place.
                SelectedFormViewWidget = source?.SelectedFormViewWidget;
                SelectedBehavior = source?.SelectedBehavior;
                SelectedViewBehavior = source?.SelectedViewBehavior;
                SelectedViewBehaviorInAdditionalViewBehaviors = source?.SelectedViewBehaviorInAdditionalViewBehaviors;
                SelectedViewBehaviorInAutoStartViewBehaviors = source?.SelectedViewBehaviorInAutoStartViewBehaviors;

                // Each list is emptied in the database before the source's children are copied in,
                // so copying twice does not leave two sets of children. Only widgets and the three
                // view-behavior lists are replaced here. The Behavior lists have their own Copy
                // methods further down.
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

        public void DeleteAllWidgets()
        {
            // A null list means the lookup gave nothing and there is nothing to delete. Otherwise
            // each widget deletes its own row while the cached list is being iterated. The six
            // DeleteAll methods that follow work the same way on their own lists.
            if (Widgets == null)
                return;
            foreach (var one in Widgets)
            {
                one.DeleteInDatabase();
            }
        }
        public void DeleteAllViewBehaviors()
        {
            if (ViewBehaviors == null)
                return;
            foreach (var one in ViewBehaviors)
            {
                one.DeleteInDatabase();
            }
        }
        public void DeleteAllAdditionalViewBehaviors()
        {
            if (AdditionalViewBehaviors == null)
                return;
            foreach (var one in AdditionalViewBehaviors)
            {
                one.DeleteInDatabase();
            }
        }
        public void DeleteAllAutoStartViewBehaviors()
        {
            if (AutoStartViewBehaviors == null)
                return;
            foreach (var one in AutoStartViewBehaviors)
            {
                one.DeleteInDatabase();
            }
        }
        public void DeleteAllBehaviors()
        {
            if (Behaviors == null)
                return;
            foreach (var one in Behaviors)
            {
                one.DeleteInDatabase();
            }
        }
        public void DeleteAllAdditionalBehaviors()
        {
            if (AdditionalBehaviors == null)
                return;
            foreach (var one in AdditionalBehaviors)
            {
                one.DeleteInDatabase();
            }
        }
        public void DeleteAllAutoStartBehaviors()
        {
            if (AutoStartBehaviors == null)
                return;
            foreach (var one in AutoStartBehaviors)
            {
                one.DeleteInDatabase();
            }
        }
        public void CopyWidgetsFrom(IList<FormViewWidget> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            // Each source widget becomes a new composition. It is deep copied first, then its
            // FormView back-reference is pointed at this object, and only then written, so the
            // stored row belongs to this form view. If this object is not a FormView, the as-cast
            // gives a null back-reference. A null source list does nothing.
            foreach (var one in sourceComps)
            {
                var newComp = NewComposition<FormViewWidget>("FormView");
                newComp.DeepCopyFrom(one, progressObserver);
                newComp.FormView = this as FormView;
                newComp.WriteToDatabase(true);
            }
        }
        public void CopyViewBehaviorsFrom(IList<ViewBehavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var one in sourceComps)
            {
                // Follows the same order as CopyWidgetsFrom. The column given to NewComposition
                // and the back-reference property set afterwards both name the FormView link.
                var newComp = NewComposition<ViewBehavior>("FormView");
                newComp.DeepCopyFrom(one, progressObserver);
                newComp.FormView = this as FormView;
                newComp.WriteToDatabase(true);
            }
        }
        public void CopyAdditionalViewBehaviorsFrom(IList<ViewBehavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var one in sourceComps)
            {
                // Additional copies set AdditionalFormView, the same column given to
                // NewComposition. Because the list getters filter by column, setting FormView
                // instead would make the copy show up in ViewBehaviors when it is next loaded.
                var newComp = NewComposition<ViewBehavior>("AdditionalFormView");
                newComp.DeepCopyFrom(one, progressObserver);
                newComp.AdditionalFormView = this as FormView;
                newComp.WriteToDatabase(true);
            }
        }
        public void CopyAutoStartViewBehaviorsFrom(IList<ViewBehavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var one in sourceComps)
            {
                // Auto-start copies are linked through AutoStartFormView, both when created and
                // when assigned.
                var newComp = NewComposition<ViewBehavior>("AutoStartFormView");
                newComp.DeepCopyFrom(one, progressObserver);
                newComp.AutoStartFormView = this as FormView;
                newComp.WriteToDatabase(true);
            }
        }

        public void CopyBehaviorsFrom(IList<Behavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var one in sourceComps)
            {
                // The behavior copy helpers mirror the view-behavior ones and use the same three
                // back-reference columns, FormView, AdditionalFormView and AutoStartFormView.
                var newComp = NewComposition<Behavior>("FormView");
                newComp.DeepCopyFrom(one, progressObserver);
                newComp.FormView = this as FormView;
                newComp.WriteToDatabase(true);
            }
        }
        public void CopyAdditionalBehaviorsFrom(IList<Behavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var one in sourceComps)
            {
                var newComp = NewComposition<Behavior>("AdditionalFormView");
                newComp.DeepCopyFrom(one, progressObserver);
                newComp.AdditionalFormView = this as FormView;
                newComp.WriteToDatabase(true);
            }
        }
        public void CopyAutoStartBehaviorsFrom(IList<Behavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var one in sourceComps)
            {
                var newComp = NewComposition<Behavior>("AutoStartFormView");
                newComp.DeepCopyFrom(one, progressObserver);
                newComp.AutoStartFormView = this as FormView;
                newComp.WriteToDatabase(true);
            }
        }


        #endregion

        #region common structure and methods related to load


        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the duration logged in the finally
            // block covers the base part too, and it is logged even when loading throws.
            var t1 = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each test only reads a property so that its getter runs. The result decides
                // nothing except whether doNothing is called, and no value is kept.
                if (Id == null) doNothing();
                if (Loid == null) doNothing();
                if (CreatedOn == null) doNothing();
                if (UpdatedOn == null) doNothing();
                if (SortKey == null) doNothing();

                if (Entity == null) doNothing();
                if (Name == null) doNothing();
                if (Comment == null) doNothing();
                if (ReadOnly == null) doNothing();
                if (AutoSave == null) doNothing();
                if (Hidden == null) doNothing();
                if (HideTitleBar == null) doNothing();
                if (ForeColor == null) doNothing();
                if (BackColor == null) doNothing();
                if (NoCodeGeneration == null) doNothing();
                if (Fullname == null) doNothing();
                if (SelectedFormViewWidget == null) doNothing();
                if (SelectedBehavior == null) doNothing();
                if (SelectedViewBehavior == null) doNothing();
                if (SelectedViewBehaviorInAdditionalViewBehaviors == null) doNothing();
                if (SelectedViewBehaviorInAutoStartViewBehaviors == null) doNothing();

                // Each child list is read through its getter and every child is deep loaded in
                // turn, so the whole tree below this form view is read. A null list is skipped.
                if (Widgets != null)
                    foreach (var one in Widgets) one.DeepLoad();
                if (ViewBehaviors != null)
                    foreach (var one in ViewBehaviors) one.DeepLoad();
                if (AdditionalViewBehaviors != null)
                    foreach (var one in AdditionalViewBehaviors) one.DeepLoad();
                if (AutoStartViewBehaviors != null)
                    foreach (var one in AutoStartViewBehaviors) one.DeepLoad();
                if (Behaviors != null)
                    foreach (var one in Behaviors) one.DeepLoad();
                if (AdditionalBehaviors != null)
                    foreach (var one in AdditionalBehaviors) one.DeepLoad();
                if (AutoStartBehaviors != null)
                    foreach (var one in AutoStartBehaviors) one.DeepLoad();
            }
            finally
            {
                StopQuietMode();
                Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), t1, ToString());
            }
        }

        #endregion







        #region partial attributes

        protected FormViewBase()
        {
            // Every holder is bound to this object and to its property name, which matches the
            // column and XML element names used elsewhere. The five selection holders are the ones
            // built with a final true. They are also the ones ResetTransientValues clears and the
            // ones missing from ColumnNames, AddUpdateAssignments and IsAmended.
            v_Entity = new ReferenceByIdValue<Entity>(this, nameof(Entity), false, false);
            v_Name = new StringValue(this, nameof(Name), false);
            v_Comment = new StringValue(this, nameof(Comment), false);
            v_ReadOnly = new BooleanValue(this, nameof(ReadOnly), false);
            v_AutoSave = new BooleanValue(this, nameof(AutoSave), false);
            v_Hidden = new BooleanValue(this, nameof(Hidden), false);
            v_HideTitleBar = new BooleanValue(this, nameof(HideTitleBar), false);
            v_ForeColor = new StringValue(this, nameof(ForeColor), false);
            v_BackColor = new StringValue(this, nameof(BackColor), false);
            v_NoCodeGeneration = new BooleanValue(this, nameof(NoCodeGeneration), false);
            v_Fullname = new StringValue(this, nameof(Fullname), false);
            v_SelectedFormViewWidget = new ReferenceByIdValue<FormViewWidget>(this, nameof(SelectedFormViewWidget), false, true);
            v_SelectedBehavior = new ReferenceByIdValue<Behavior>(this, nameof(SelectedBehavior), false, true);
            v_SelectedViewBehavior = new ReferenceByIdValue<ViewBehavior>(this, nameof(SelectedViewBehavior), false, true);
            v_SelectedViewBehaviorInAdditionalViewBehaviors = new ReferenceByIdValue<ViewBehavior>(this, nameof(SelectedViewBehaviorInAdditionalViewBehaviors), false, true);
            v_SelectedViewBehaviorInAutoStartViewBehaviors = new ReferenceByIdValue<ViewBehavior>(this, nameof(SelectedViewBehaviorInAutoStartViewBehaviors), false, true);
        }

        public Entity Entity
        {
            get { return v_Entity._Value; }
            // Reference setters compare with object.Equals and leave the holder untouched when the
            // value is equal. The scalar setters below always assign and leave any such check to
            // the holder.
            set { if(!object.Equals(v_Entity._Value, value)) { v_Entity._Value = value; } }
        }
        /// <summary>
        /// The holder is exposed so that persistence code can reach its Id, its amended state and
        /// its quiet assignment, as AddUpdateCommandParameters, IsAmended and
        /// UpdateObjectFromPersistentValues do.
        /// </summary>
        public ReferenceByIdValue<Entity> v_Entity { get; }

        public string Name
        {
            get { return v_Name._Value; }
            set { v_Name._Value = value; }
        }
        public StringValue v_Name { get; }

        public string Comment
        {
            get { return v_Comment._Value; }
            set { v_Comment._Value = value; }
        }
        public StringValue v_Comment { get; }

        public IList<FormViewWidget> Widgets
        {
            // Loads the widgets whose FormView column equals this object's Id, using this object's
            // DbSettings. An empty list is cached, but a null result is not, so each read queries
            // again until a list comes back.
            get { return widgets ?? (widgets = ObjectsByValue<FormViewWidget>("FormView", Id, DbSettings)); }
        }

        public IList<ViewBehavior> ViewBehaviors
        {
            // The three view-behavior lists differ only in the column they filter on, so the
            // back-reference a child carries decides which list it appears in.
            get { return viewBehaviors ?? (viewBehaviors = ObjectsByValue<ViewBehavior>("FormView", Id, DbSettings)); }
        }
        public IList<ViewBehavior> AdditionalViewBehaviors
        {
            get { return additionalViewBehaviors ?? (additionalViewBehaviors = ObjectsByValue<ViewBehavior>("AdditionalFormView", Id, DbSettings)); }
        }
        public IList<ViewBehavior> AutoStartViewBehaviors
        {
            get { return autoStartViewBehaviors ?? (autoStartViewBehaviors = ObjectsByValue<ViewBehavior>("AutoStartFormView", Id, DbSettings)); }
        }

        /// <summary>
        /// Marked obsolete, yet deletion, deep loading, XML import and export and both data-object
        /// conversions still read these lists through their getters.
        /// </summary>
        [Obsolete("replaced by attribute using \"view behavior\"")]
        public IList<Behavior> Behaviors
        {
            get { return behaviors ?? (behaviors = ObjectsByValue<Behavior>("FormView", Id, DbSettings)); }
        }
        [Obsolete("replaced by attribute using \"view behavior\"")]
        public IList<Behavior> AdditionalBehaviors
        {
            get { return additionalBehaviors ?? (additionalBehaviors = ObjectsByValue<Behavior>("AdditionalFormView", Id, DbSettings)); }
        }
        [Obsolete("replaced by attribute using \"view behavior\"")]
        public IList<Behavior> AutoStartBehaviors
        {
            get { return autoStartBehaviors ?? (autoStartBehaviors = ObjectsByValue<Behavior>("AutoStartFormView", Id, DbSettings)); }
        }

        public bool? ReadOnly
        {
            get { return v_ReadOnly._Value; }
            set { v_ReadOnly._Value = value; }
        }
        public BooleanValue v_ReadOnly { get; }

        public bool? AutoSave
        {
            get { return v_AutoSave._Value; }
            set { v_AutoSave._Value = value; }
        }
        public BooleanValue v_AutoSave { get; }

        public bool? Hidden
        {
            get { return v_Hidden._Value; }
            set { v_Hidden._Value = value; }
        }
        public BooleanValue v_Hidden { get; }

        public bool? HideTitleBar
        {
            get { return v_HideTitleBar._Value; }
            set { v_HideTitleBar._Value = value; }
        }
        public BooleanValue v_HideTitleBar { get; }

        public string ForeColor
        {
            get { return v_ForeColor._Value; }
            set { v_ForeColor._Value = value; }
        }
        public StringValue v_ForeColor { get; }

        public string BackColor
        {
            get { return v_BackColor._Value; }
            set { v_BackColor._Value = value; }
        }
        public StringValue v_BackColor { get; }

        public bool? NoCodeGeneration
        {
            get { return v_NoCodeGeneration._Value; }
            set { v_NoCodeGeneration._Value = value; }
        }
        public BooleanValue v_NoCodeGeneration { get; }

        public IList<UserEntryPoint> UserEntryPoints
        {
            // Filled from the subclass's GetUserEntryPoints on first read and cleared by
            // RefreshDynamicValues. Unlike the child lists, it is not looked up by a column in
            // this class.
            get { return userEntryPoints ?? (userEntryPoints = GetUserEntryPoints()); }
        }

        public string Fullname
        {
            get { return v_Fullname._Value; }
            set { v_Fullname._Value = value; }
        }
        public StringValue v_Fullname { get; }

        /// <summary>
        /// The five selection references share the equality-guarded setter. ReinitValues resets
        /// their holders and ResetTransientValues clears them, but they are never written by the
        /// update statement.
        /// </summary>
        public FormViewWidget SelectedFormViewWidget
        {
            get { return v_SelectedFormViewWidget._Value; }
            set { if(!object.Equals(v_SelectedFormViewWidget._Value, value)) { v_SelectedFormViewWidget._Value = value; } }
        }
        public ReferenceByIdValue<FormViewWidget> v_SelectedFormViewWidget { get; }

        public Behavior SelectedBehavior
        {
            get { return v_SelectedBehavior._Value; }
            set { if(!object.Equals(v_SelectedBehavior._Value, value)) { v_SelectedBehavior._Value = value; } }
        }
        public ReferenceByIdValue<Behavior> v_SelectedBehavior { get; }

        public ViewBehavior SelectedViewBehavior
        {
            get { return v_SelectedViewBehavior._Value; }
            set { if(!object.Equals(v_SelectedViewBehavior._Value, value)) { v_SelectedViewBehavior._Value = value; } }
        }
        public ReferenceByIdValue<ViewBehavior> v_SelectedViewBehavior { get; }

        public ViewBehavior SelectedViewBehaviorInAdditionalViewBehaviors
        {
            get { return v_SelectedViewBehaviorInAdditionalViewBehaviors._Value; }
            set { if(!object.Equals(v_SelectedViewBehaviorInAdditionalViewBehaviors._Value, value)) { v_SelectedViewBehaviorInAdditionalViewBehaviors._Value = value; } }
        }
        public ReferenceByIdValue<ViewBehavior> v_SelectedViewBehaviorInAdditionalViewBehaviors { get; }

        public ViewBehavior SelectedViewBehaviorInAutoStartViewBehaviors
        {
            get { return v_SelectedViewBehaviorInAutoStartViewBehaviors._Value; }
            set { if(!object.Equals(v_SelectedViewBehaviorInAutoStartViewBehaviors._Value, value)) { v_SelectedViewBehaviorInAutoStartViewBehaviors._Value = value; } }
        }
        public ReferenceByIdValue<ViewBehavior> v_SelectedViewBehaviorInAutoStartViewBehaviors { get; }



        #endregion

        #region state information

        public override void OnAmended()
        {
            base.OnAmended();
            // Passes the amended notice on to the referenced Entity when one is set. With no
            // Entity, only the base step runs.
            Entity?.OnAmended();
        }

        public override bool IsAmended()
        {
            // Returns true at the first holder that reports a change, base values first. The
            // selection holders are not checked, so changing only a selection leaves the result
            // false.
            if (base.IsAmended())
                return true;
            if (v_Entity.IsAmended())
                return true;
            if (v_Name.IsAmended())
                return true;
            if (v_Comment.IsAmended())
                return true;
            if (v_ReadOnly.IsAmended())
                return true;
            if (v_AutoSave.IsAmended())
                return true;
            if (v_Hidden.IsAmended())
                return true;
            if (v_HideTitleBar.IsAmended())
                return true;
            if (v_ForeColor.IsAmended())
                return true;
            if (v_BackColor.IsAmended())
                return true;
            if (v_NoCodeGeneration.IsAmended())
                return true;
            if (v_Fullname.IsAmended())
                return true;
            return false;
        }

        public override void ReinitValues()
        {
            // Reinitializes all sixteen holders after the base values, the five selections
            // included.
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
            v_SelectedFormViewWidget.Reinit();
            v_SelectedBehavior.Reinit();
            v_SelectedViewBehavior.Reinit();
            v_SelectedViewBehaviorInAdditionalViewBehaviors.Reinit();
            v_SelectedViewBehaviorInAutoStartViewBehaviors.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            // Clearing goes through the property setters, and their equality check skips any
            // holder that is already null.
            SelectedFormViewWidget = null;
            SelectedBehavior = null;
            SelectedViewBehavior = null;
            SelectedViewBehaviorInAdditionalViewBehaviors = null;
            SelectedViewBehaviorInAutoStartViewBehaviors = null;
        }

        #endregion



        #region writing to database

        protected override void WriteSingleValueCompositions()
        {
            // Adds nothing to the base step.
            base.WriteSingleValueCompositions();
        }

        #endregion

        #region deleting from database

        protected override void DeleteCompositions()
        {
            // After the base compositions, every child in all seven lists is deleted. Reading a
            // list property may query the database first when its cache is empty.
            base.DeleteCompositions();
            if (Widgets != null)
            {
                foreach (var one in Widgets)
                {
                    one.DeleteInDatabase();
                }
            }
            if (ViewBehaviors != null)
            {
                foreach (var one in ViewBehaviors)
                {
                    one.DeleteInDatabase();
                }
            }
            if (AdditionalViewBehaviors != null)
            {
                foreach (var one in AdditionalViewBehaviors)
                {
                    one.DeleteInDatabase();
                }
            }
            if (AutoStartViewBehaviors != null)
            {
                foreach (var one in AutoStartViewBehaviors)
                {
                    one.DeleteInDatabase();
                }
            }
            if (Behaviors != null)
            {
                foreach (var one in Behaviors)
                {
                    one.DeleteInDatabase();
                }
            }
            if (AdditionalBehaviors != null)
            {
                foreach (var one in AdditionalBehaviors)
                {
                    one.DeleteInDatabase();
                }
            }
            if (AutoStartBehaviors != null)
            {
                foreach (var one in AutoStartBehaviors)
                {
                    one.DeleteInDatabase();
                }
            }
        }

        #endregion

        #region refreshing

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();

            // Dropping the caches makes the next read query again with the current Id. The
            // referenced Entity is refreshed as well.
            widgets = null;
            viewBehaviors = null;
            additionalViewBehaviors = null;
            autoStartViewBehaviors = null;
            behaviors = null;
            additionalBehaviors = null;
            autoStartBehaviors = null;
            userEntryPoints = null;
            Entity?.Refresh();
        }

        #endregion

        #region updating from dictionary

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the dictionary are applied, and they are assigned quietly; a
            // missing key keeps the current value. The selection references are never read from
            // this dictionary.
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
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Adds the eleven column names specific to this type. AddUpdateCommandParameters adds
            // a parameter under each of the same names.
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

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Entity is stored through its holder's Id, so the column receives the referenced
            // row's id, not the object. The other parameters take the property value as it is,
            // null included.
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

        #endregion



        #region XML utilities

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Each child element sets one field or reconciles one child list, in document
                // order, all inside quiet mode. Element names not handled by the switch,
                // UserEntryPoints among them, are skipped.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var value = childNode.InnerText;
                    // The value is the element text. The loid is the element's Loid attribute, and
                    // it is null when the element has no attributes or no Loid attribute.
                    var loid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            // An empty Loid element clears the Loid. Otherwise the text must be a
                            // valid Guid, or the constructor throws. The object is written at
                            // once, so the new Loid is stored before later elements are handled.
                            Loid = !string.IsNullOrEmpty(value) ? new Guid(value) : null as Guid?;
                            UpdateObjectInDatabase();
                            break;
                        case "Entity":
                            // The conditional operator binds more loosely than ??, so without a
                            // Loid attribute the result is null even when the element has text.
                            // With the attribute, the lookup by Loid is tried first and then the
                            // lookup by Name using the element text. For example, an Entity
                            // element whose Loid matches nothing but whose text is Orders still
                            // finds the entity named Orders.
                            Entity = !string.IsNullOrEmpty(loid) ? ObjectByValue<Entity>("Loid", Guid.Parse(loid))
                                     ?? ObjectByValue<Entity>("Name", value) : null;
                            break;
                        case "Name":
                            Name = value;
                            break;
                        case "Comment":
                            Comment = value;
                            break;
                        case "Widgets":
                            // The owner is written before any child is matched, because the
                            // children are then linked to it and written themselves.
                            UpdateObjectInDatabase();
                            // A snapshot of the current widgets. Each widget matched below is
                            // struck from it, and whatever is left afterwards is deleted. Example:
                            // existing A, B and C with an XML list of A and D leaves A updated, D
                            // created, and B and C deleted.
                            var removeWidgetIds = Widgets.Cast<Object>().ToList();
                            foreach (XmlNode widgetNode in childNode.ChildNodes)
                            {
                                var id = widgetNode.GetChildNodeValue("Loid");
                                var displayValue = widgetNode.GetChildNodeValue("DisplayValue");
                                // Matching falls back from Loid to DisplayValue to a new widget;
                                // the behavior lists below use Name as the second key. Removing a
                                // new widget from the snapshot simply finds nothing. A malformed
                                // Loid makes Guid.Parse throw, and the finally block still ends
                                // quiet mode.
                                var widget = (!string.IsNullOrEmpty(id) ? CompositionByValue<FormViewWidget>("FormView", "Loid", Guid.Parse(id)) : null)
                                             ?? CompositionByValue<FormViewWidget>("FormView", "DisplayValue", displayValue)
                                             ?? NewComposition<FormViewWidget>("FormView");
                                removeWidgetIds.Remove(widget);
                                widget.UpdateFromXml(widgetNode);
                                // The back-reference is set after the child has read its own
                                // element, so it points at this form view whatever that element
                                // held.
                                widget.FormView = this as FormView;
                                widget.UpdateObjectInDatabase();
                            }
                            foreach (var one in removeWidgetIds)
                            {
                                one.DeleteInDatabase();
                            }
                            break;
                        case "ViewBehaviors":
                            UpdateObjectInDatabase();
                            // Reconciles the same way as the Widgets case. The first argument of
                            // each lookup is the same back-reference column used when creating
                            // items for this list.
                            var removeViewBehaviorIds = ViewBehaviors.Cast<Object>().ToList();
                            foreach (XmlNode oneNode in childNode.ChildNodes)
                            {
                                var id = oneNode.GetChildNodeValue("Loid");
                                var name = oneNode.GetChildNodeValue("Name");
                                var one = (!string.IsNullOrEmpty(id) ? CompositionByValue<ViewBehavior>("FormView", "Loid", Guid.Parse(id)) : null)
                                             ?? CompositionByValue<ViewBehavior>("FormView", "Name", name)
                                             ?? NewComposition<ViewBehavior>("FormView");
                                removeViewBehaviorIds.Remove(one);
                                one.UpdateFromXml(oneNode);
                                one.FormView = this as FormView;
                                one.UpdateObjectInDatabase();
                            }
                            foreach (var one in removeViewBehaviorIds)
                            {
                                one.DeleteInDatabase();
                            }
                            break;
                        case "AdditionalViewBehaviors":
                            UpdateObjectInDatabase();
                            // Both the lookups and any new item use AdditionalFormView, so only
                            // items already in the additional list can be matched here.
                            var removeAdditionalViewBehaviorIds = AdditionalViewBehaviors.Cast<Object>().ToList();
                            foreach (XmlNode oneNode in childNode.ChildNodes)
                            {
                                var id = oneNode.GetChildNodeValue("Loid");
                                var name = oneNode.GetChildNodeValue("Name");
                                var one = (!string.IsNullOrEmpty(id) ? CompositionByValue<ViewBehavior>("AdditionalFormView", "Loid", Guid.Parse(id)) : null)
                                             ?? CompositionByValue<ViewBehavior>("AdditionalFormView", "Name", name)
                                             ?? NewComposition<ViewBehavior>("AdditionalFormView");
                                removeAdditionalViewBehaviorIds.Remove(one);
                                one.UpdateFromXml(oneNode);
                                one.AdditionalFormView = this as FormView;
                                one.UpdateObjectInDatabase();
                            }
                            foreach (var one in removeAdditionalViewBehaviorIds)
                            {
                                one.DeleteInDatabase();
                            }
                            break;
                        case "AutoStartViewBehaviors":
                            UpdateObjectInDatabase();
                            // Reconciles against AutoStartFormView. Items left unmatched in the
                            // snapshot are deleted.
                            var removeAutoStartViewBehaviorIds = AutoStartViewBehaviors.Cast<Object>().ToList();
                            foreach (XmlNode oneNode in childNode.ChildNodes)
                            {
                                var id = oneNode.GetChildNodeValue("Loid");
                                var name = oneNode.GetChildNodeValue("Name");
                                var one = (!string.IsNullOrEmpty(id) ? CompositionByValue<ViewBehavior>("AutoStartFormView", "Loid", Guid.Parse(id)) : null)
                                             ?? CompositionByValue<ViewBehavior>("AutoStartFormView", "Name", name)
                                             ?? NewComposition<ViewBehavior>("AutoStartFormView");
                                removeAutoStartViewBehaviorIds.Remove(one);
                                one.UpdateFromXml(oneNode);
                                one.AutoStartFormView = this as FormView;
                                one.UpdateObjectInDatabase();
                            }
                            foreach (var one in removeAutoStartViewBehaviorIds)
                            {
                                one.DeleteInDatabase();
                            }
                            break;
                        case "Behaviors":
                            UpdateObjectInDatabase();
                            // The obsolete Behavior lists are still reconciled from XML, with the
                            // same Loid, then Name, then new order of matching.
                            var removeBehaviorIds = Behaviors.Cast<Object>().ToList();
                            foreach (XmlNode oneNode in childNode.ChildNodes)
                            {
                                var id = oneNode.GetChildNodeValue("Loid");
                                var name = oneNode.GetChildNodeValue("Name");
                                var one = (!string.IsNullOrEmpty(id) ? CompositionByValue<Behavior>("FormView", "Loid", Guid.Parse(id)) : null)
                                             ?? CompositionByValue<Behavior>("FormView", "Name", name)
                                             ?? NewComposition<Behavior>("FormView");
                                removeBehaviorIds.Remove(one);
                                one.UpdateFromXml(oneNode);
                                one.FormView = this as FormView;
                                one.UpdateObjectInDatabase();
                            }
                            foreach (var one in removeBehaviorIds)
                            {
                                one.DeleteInDatabase();
                            }
                            break;
                        case "AdditionalBehaviors":
                            UpdateObjectInDatabase();
                            var removeAdditionalBehaviorIds = AdditionalBehaviors.Cast<Object>().ToList();
                            foreach (XmlNode oneNode in childNode.ChildNodes)
                            {
                                var id = oneNode.GetChildNodeValue("Loid");
                                var name = oneNode.GetChildNodeValue("Name");
                                var one = (!string.IsNullOrEmpty(id) ? CompositionByValue<Behavior>("AdditionalFormView", "Loid", Guid.Parse(id)) : null)
                                             ?? CompositionByValue<Behavior>("AdditionalFormView", "Name", name)
                                             ?? NewComposition<Behavior>("AdditionalFormView");
                                removeAdditionalBehaviorIds.Remove(one);
                                one.UpdateFromXml(oneNode);
                                one.AdditionalFormView = this as FormView;
                                one.UpdateObjectInDatabase();
                            }
                            foreach (var one in removeAdditionalBehaviorIds)
                            {
                                one.DeleteInDatabase();
                            }
                            break;
                        case "AutoStartBehaviors":
                            UpdateObjectInDatabase();
                            var removeAutoStartBehaviorIds = AutoStartBehaviors.Cast<Object>().ToList();
                            foreach (XmlNode oneNode in childNode.ChildNodes)
                            {
                                var id = oneNode.GetChildNodeValue("Loid");
                                var name = oneNode.GetChildNodeValue("Name");
                                var one = (!string.IsNullOrEmpty(id) ? CompositionByValue<Behavior>("AutoStartFormView", "Loid", Guid.Parse(id)) : null)
                                             ?? CompositionByValue<Behavior>("AutoStartFormView", "Name", name)
                                             ?? NewComposition<Behavior>("AutoStartFormView");
                                removeAutoStartBehaviorIds.Remove(one);
                                one.UpdateFromXml(oneNode);
                                one.AutoStartFormView = this as FormView;
                                one.UpdateObjectInDatabase();
                            }
                            foreach (var one in removeAutoStartBehaviorIds)
                            {
                                one.DeleteInDatabase();
                            }
                            break;
                        case "ReadOnly":
                            // Empty text gives null. Otherwise bool.Parse accepts True or False in
                            // any letter case, with surrounding whitespace ignored, and throws on
                            // anything else, such as 1 or yes.
                            ReadOnly = !string.IsNullOrEmpty(value) ? bool.Parse(value) : null as bool?;
                            break;
                        case "AutoSave":
                            AutoSave = !string.IsNullOrEmpty(value) ? bool.Parse(value) : null as bool?;
                            break;
                        case "Hidden":
                            Hidden = !string.IsNullOrEmpty(value) ? bool.Parse(value) : null as bool?;
                            break;
                        case "HideTitleBar":
                            HideTitleBar = !string.IsNullOrEmpty(value) ? bool.Parse(value) : null as bool?;
                            break;
                        case "ForeColor":
                            ForeColor = value;
                            break;
                        case "BackColor":
                            BackColor = value;
                            break;
                        case "NoCodeGeneration":
                            NoCodeGeneration = !string.IsNullOrEmpty(value) ? bool.Parse(value) : null as bool?;
                            break;
                        case "Fullname":
                            Fullname = value;
                            break;
                        case "SelectedFormViewWidget":
                            // Uses the same binding as Entity, so a missing Loid attribute gives
                            // null. The fallback matches by DisplayValue for a widget, and by Name
                            // for behaviors and view behaviors.
                            SelectedFormViewWidget = !string.IsNullOrEmpty(loid) ? ObjectByValue<FormViewWidget>("Loid", Guid.Parse(loid))
                                                     ?? ObjectByValue<FormViewWidget>("DisplayValue", value) : null;
                            break;
                        case "SelectedBehavior":
                            SelectedBehavior = !string.IsNullOrEmpty(loid) ? ObjectByValue<Behavior>("Loid", Guid.Parse(loid))
                                                     ?? ObjectByValue<Behavior>("Name", value) : null;
                            break;
                        case "SelectedViewBehavior":
                            SelectedViewBehavior = !string.IsNullOrEmpty(loid) ? ObjectByValue<ViewBehavior>("Loid", Guid.Parse(loid))
                                                     ?? ObjectByValue<ViewBehavior>("Name", value) : null;
                            break;
                        case "SelectedViewBehaviorInAdditionalViewBehaviors":
                            SelectedViewBehaviorInAdditionalViewBehaviors = !string.IsNullOrEmpty(loid) ? ObjectByValue<ViewBehavior>("Loid", Guid.Parse(loid))
                                                     ?? ObjectByValue<ViewBehavior>("Name", value) : null;
                            break;
                        case "SelectedViewBehaviorInAutoStartViewBehaviors":
                            SelectedViewBehaviorInAutoStartViewBehaviors = !string.IsNullOrEmpty(loid) ? ObjectByValue<ViewBehavior>("Loid", Guid.Parse(loid))
                                                     ?? ObjectByValue<ViewBehavior>("Name", value) : null;
                            break;
                    }
                }
                // Runs once, after every element, while still in quiet mode. An exception in any
                // element skips it.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Writes the elements in a fixed order, base values first. Child lists go through
            // IncludeElement, while UserEntryPoints is written with WriteElement and has no
            // matching case on import. A null list passes null instead of an empty array.
            base.WriteXml(writer);
            writer.WriteElement("Entity", Entity);
            writer.WriteElement("Name", Name);
            writer.WriteElement("Comment", Comment);
            writer.IncludeElement("Widgets", Widgets?.Select(x => x as Object).ToArray());
            writer.IncludeElement("ViewBehaviors", ViewBehaviors?.Select(x => x as Object).ToArray());
            writer.IncludeElement("AdditionalViewBehaviors", AdditionalViewBehaviors?.Select(x => x as Object).ToArray());
            writer.IncludeElement("AutoStartViewBehaviors", AutoStartViewBehaviors?.Select(x => x as Object).ToArray());
            writer.IncludeElement("Behaviors", Behaviors?.Select(x => x as Object).ToArray());
            writer.IncludeElement("AdditionalBehaviors", AdditionalBehaviors?.Select(x => x as Object).ToArray());
            writer.IncludeElement("AutoStartBehaviors", AutoStartBehaviors?.Select(x => x as Object).ToArray());
            writer.WriteElement("ReadOnly", ReadOnly);
            writer.WriteElement("AutoSave", AutoSave);
            writer.WriteElement("Hidden", Hidden);
            writer.WriteElement("HideTitleBar", HideTitleBar);
            writer.WriteElement("ForeColor", ForeColor);
            writer.WriteElement("BackColor", BackColor);
            writer.WriteElement("NoCodeGeneration", NoCodeGeneration);
            writer.WriteElement("UserEntryPoints", UserEntryPoints?.Select(x => x as Object).ToArray());
            writer.WriteElement("Fullname", Fullname);
            writer.WriteElement("SelectedFormViewWidget", SelectedFormViewWidget);
            writer.WriteElement("SelectedBehavior", SelectedBehavior);
            writer.WriteElement("SelectedViewBehavior", SelectedViewBehavior);
            writer.WriteElement("SelectedViewBehaviorInAdditionalViewBehaviors", SelectedViewBehaviorInAdditionalViewBehaviors);
            writer.WriteElement("SelectedViewBehaviorInAutoStartViewBehaviors", SelectedViewBehaviorInAutoStartViewBehaviors);
        }

        #endregion

        #region data objects

        public DataObjects.FormView ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // Looks up the requesting form view in the model database and lets its NeedsDataFor
            // choose the fields. When no form view is found, a null predicate means only the
            // identity fields come back.
            var formView = ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            return ToLightWeightDataObjectUsing(formView == null ? null : new Func<Attribute, bool>(x => formView.NeedsDataFor(x)));
        }

        public DataObjects.FormView ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            // Works the same way, but the request comes from a table view looked up by its own
            // Loid.
            var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            return ToLightWeightDataObjectUsing(tableView == null ? null : new Func<Attribute, bool>(x => tableView.NeedsDataFor(x)));
        }

        private DataObjects.FormView ToLightWeightDataObjectUsing(Func<Attribute, bool> needsDataFor)
        {
            // The identity fields are always filled. Every other field keeps its default unless
            // the predicate asks for it.
            var result = new DataObjects.FormView { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
            if (needsDataFor == null)
                return result;
            // The attribute definitions come from one fixed entity record in the model database.
            // If that record is missing or has no attributes, nothing beyond the identity fields
            // is filled.
            var attributes = EntityBase.ObjectByLoid(new Guid("15f7afac-3e34-40f9-97fd-ccec8d16ac69"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any())
                return result;

            // Finds the attribute definition with the given loid and asks the predicate about it.
            // When no definition matches, the predicate receives null and decides for itself.
            bool Needs(string attributeLoid)
            {
                var loid = new Guid(attributeLoid);
                return needsDataFor(attributes.FirstOrDefault(x => x.Loid == loid));
            }

            // Each line tests one fixed attribute loid and copies the field paired with it. Lists
            // are reduced to Loids, and references to the Loid of the object they point at.
            if (Needs("588589c6-2adb-4eb1-b106-8498ad114ffd")) result.Entity = Entity?.Loid;
            if (Needs("dff69d98-a17b-4a08-8acc-14b3c984cdb9")) result.Name = Name;
            if (Needs("0c6a9dd7-1486-4be8-9586-150ec6d6942e")) result.Comment = Comment;
            if (Needs("9726d6c7-61b2-4934-8bd2-fd08afe91f50")) result.Widgets = LoidsOf(Widgets);
            if (Needs("207e9673-fad1-4e46-b1fa-66f1b1a336f7")) result.ViewBehaviors = LoidsOf(ViewBehaviors);
            if (Needs("5e48a739-f864-41f5-8231-1c96e90eb714")) result.AdditionalViewBehaviors = LoidsOf(AdditionalViewBehaviors);
            if (Needs("bec476d7-1ba7-4bed-be95-7cfb9889f88f")) result.AutoStartViewBehaviors = LoidsOf(AutoStartViewBehaviors);
            if (Needs("1f3a3eae-c275-4215-a70f-25f0ddd8e4ad")) result.Behaviors = LoidsOf(Behaviors);
            if (Needs("d89c1577-527d-4c26-8928-48b508093bd9")) result.AdditionalBehaviors = LoidsOf(AdditionalBehaviors);
            if (Needs("07b55d3d-fd44-4c15-a3c1-20f4ab81c008")) result.AutoStartBehaviors = LoidsOf(AutoStartBehaviors);
            if (Needs("630c1f55-bd71-4540-bdc4-6c07f6fa5221")) result.ReadOnly = ReadOnly;
            if (Needs("76728c93-e235-41bd-bb6d-d61e4a8537a9")) result.AutoSave = AutoSave;
            if (Needs("5e6eefd5-e8e0-4985-b6bd-eed37bd7b037")) result.Hidden = Hidden;
            if (Needs("20ffd765-5103-43fb-a27d-1ba2e7079114")) result.HideTitleBar = HideTitleBar;
            if (Needs("0e9e52df-7b8e-4c33-90fc-054a73ce7f5b")) result.ForeColor = ForeColor;
            if (Needs("3d5a1c7b-f37e-4dc3-bfa1-0b8c32f8df31")) result.BackColor = BackColor;
            if (Needs("71cb11ef-0292-4faf-ad3e-282cb3522c15")) result.NoCodeGeneration = NoCodeGeneration;
            if (Needs("6577435f-590c-45fb-9823-016bef49869a")) result.UserEntryPoints = LoidsOf(UserEntryPoints);
            if (Needs("221f6d1d-4bae-4779-a832-251300024a90")) result.Fullname = Fullname;
            if (Needs("317ec7d8-5e3a-4926-ab28-0760aff669e0")) result.SelectedFormViewWidget = SelectedFormViewWidget?.Loid;
            if (Needs("a2cd097b-96a2-4028-952d-bb24d5f0a0af")) result.SelectedBehavior = SelectedBehavior?.Loid;
            if (Needs("0925df1d-61ec-4b11-b9e4-ef814563b7ca")) result.SelectedViewBehavior = SelectedViewBehavior?.Loid;
            if (Needs("4a787767-b727-42be-8f11-122511f377ef")) result.SelectedViewBehaviorInAdditionalViewBehaviors = SelectedViewBehaviorInAdditionalViewBehaviors?.Loid;
            if (Needs("ccaf7217-6c12-4e97-8f9e-63b9762d092b")) result.SelectedViewBehaviorInAutoStartViewBehaviors = SelectedViewBehaviorInAutoStartViewBehaviors?.Loid;
            return result;
        }

        private static List<Guid> LoidsOf<T>(IList<T> objects) where T : Object
        {
            // Keeps the Loid of each object that has one, in list order. A null list gives null,
            // not an empty list. Example: three widgets, one of them without a Loid, give a list
            // of two Guids.
            return objects?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
        }

        public DataObjects.FormView ToLightWeightDataObject()
        {
            // Carries the identity fields plus Fullname, the identifying attribute, which is
            // enough to show the object in a list.
            return new DataObjects.FormView { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, Fullname = Fullname };
        }

        public DataObjects.FormView ToDataObject()
        {
            // A full snapshot with references replaced by Loids. Every list getter runs here, so
            // each child list not yet cached is queried.
            return new DataObjects.FormView
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Entity = Entity?.Loid,
                Name = Name,
                Comment = Comment,
                Widgets = LoidsOf(Widgets),
                ViewBehaviors = LoidsOf(ViewBehaviors),
                AdditionalViewBehaviors = LoidsOf(AdditionalViewBehaviors),
                AutoStartViewBehaviors = LoidsOf(AutoStartViewBehaviors),
                Behaviors = LoidsOf(Behaviors),
                AdditionalBehaviors = LoidsOf(AdditionalBehaviors),
                AutoStartBehaviors = LoidsOf(AutoStartBehaviors),
                ReadOnly = ReadOnly,
                AutoSave = AutoSave,
                Hidden = Hidden,
                HideTitleBar = HideTitleBar,
                ForeColor = ForeColor,
                BackColor = BackColor,
                NoCodeGeneration = NoCodeGeneration,
                UserEntryPoints = LoidsOf(UserEntryPoints),
                Fullname = Fullname,
                SelectedFormViewWidget = SelectedFormViewWidget?.Loid,
                SelectedBehavior = SelectedBehavior?.Loid,
                SelectedViewBehavior = SelectedViewBehavior?.Loid,
                SelectedViewBehaviorInAdditionalViewBehaviors = SelectedViewBehaviorInAdditionalViewBehaviors?.Loid,
                SelectedViewBehaviorInAutoStartViewBehaviors = SelectedViewBehaviorInAutoStartViewBehaviors?.Loid
            };
        }

        public void UpdateFromDataObject(DataObjects.FormView from)
        {
            // Applies a data object in batch mode, which is stopped in the finally block. Loid,
            // CreatedOn and UpdatedOn keep their current values when the incoming ones are null.
            // Every other field is overwritten, so a null there clears it. Id, SortKey and the
            // child lists are not taken over.
            StartBatchMode();
            try
            {
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                // Each reference is resolved from its Loid through ObjectByLoid, so the receiving
                // side needs the referenced objects to already exist.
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
                SelectedFormViewWidget = ObjectByLoid<FormViewWidget>(from.SelectedFormViewWidget);
                SelectedBehavior = ObjectByLoid<Behavior>(from.SelectedBehavior);
                SelectedViewBehavior = ObjectByLoid<ViewBehavior>(from.SelectedViewBehavior);
                SelectedViewBehaviorInAdditionalViewBehaviors = ObjectByLoid<ViewBehavior>(from.SelectedViewBehaviorInAdditionalViewBehaviors);
                SelectedViewBehaviorInAutoStartViewBehaviors = ObjectByLoid<ViewBehavior>(from.SelectedViewBehaviorInAutoStartViewBehaviors);
            }
            finally
            {
                StopBatchMode();
            }
        }

        public static DataObjects.FormView Deserialize(string json)
        {
            // Null or empty text gives null before any parsing. Reference fields are read from
            // keys with a Loid suffix, such as EntityLoid, while plain fields use their own names.
            // Id and the child lists are not read.
            if (string.IsNullOrEmpty(json))
                return null;
            try
            {
                using (var document = JsonDocument.Parse(json))
                {
                    var root = document.RootElement;
                    return new DataObjects.FormView
                    {
                        Loid = JsonExtension.GetGuidValue(root, "Loid"),
                        CreatedOn = JsonExtension.GetInstantValue(root, "CreatedOn"),
                        UpdatedOn = JsonExtension.GetInstantValue(root, "UpdatedOn"),
                        SortKey = JsonExtension.GetIntegerValue(root, "SortKey"),
                        Entity = JsonExtension.GetGuidValue(root, "EntityLoid"),
                        Name = JsonExtension.GetStringValue(root, "Name"),
                        Comment = JsonExtension.GetStringValue(root, "Comment"),
                        ReadOnly = JsonExtension.GetBooleanValue(root, "ReadOnly"),
                        AutoSave = JsonExtension.GetBooleanValue(root, "AutoSave"),
                        Hidden = JsonExtension.GetBooleanValue(root, "Hidden"),
                        HideTitleBar = JsonExtension.GetBooleanValue(root, "HideTitleBar"),
                        ForeColor = JsonExtension.GetStringValue(root, "ForeColor"),
                        BackColor = JsonExtension.GetStringValue(root, "BackColor"),
                        NoCodeGeneration = JsonExtension.GetBooleanValue(root, "NoCodeGeneration"),
                        Fullname = JsonExtension.GetStringValue(root, "Fullname"),
                        SelectedFormViewWidget = JsonExtension.GetGuidValue(root, "SelectedFormViewWidgetLoid"),
                        SelectedBehavior = JsonExtension.GetGuidValue(root, "SelectedBehaviorLoid"),
                        SelectedViewBehavior = JsonExtension.GetGuidValue(root, "SelectedViewBehaviorLoid"),
                        SelectedViewBehaviorInAdditionalViewBehaviors = JsonExtension.GetGuidValue(root, "SelectedViewBehaviorInAdditionalViewBehaviorsLoid"),
                        SelectedViewBehaviorInAutoStartViewBehaviors = JsonExtension.GetGuidValue(root, "SelectedViewBehaviorInAutoStartViewBehaviorsLoid")
                    };
                }
            }
            catch (Exception e)
            {
                // Any failure while parsing or converting is logged with the method's full name
                // and the raw JSON, and null is returned instead of the exception.
                var method = MethodBase.GetCurrentMethod();
                Conf.Tracing.Log.Error(e, (method == null ? null : MethodBaseExtension.Fullname(method)) + ", json: " + json);
                return null;
            }
        }

        #endregion




        #region entity object meta methods

        /// <summary>
        /// The display name of the type; the technical name below equals the table name.
        /// </summary>
        public override string EntityName => "form view";

        public override string EntityTechnicalName => "FormView";

        public override bool IsModelData => false;

        
        
                public static string GetColumnNamesAsString(string prefix)
        {
            // Qualifies each column with the given alias and brackets. Example: prefix x gives
            // x.[Id], x.[Loid] and so on through x.[Fullname], joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static FormView NewObject() { return NewObject<FormView>(); }

        public static readonly string TableName = "FormView";

        /// <summary>
        /// Both arrays hold the same sixteen columns in the same order: the five identity columns
        /// followed by the eleven written by AddUpdateAssignments.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "Name", "Comment", "ReadOnly", "AutoSave", "Hidden", "HideTitleBar", "ForeColor", "BackColor", "NoCodeGeneration", "Fullname"
         };
        public static readonly string[] AllColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Entity","Name","Comment","ReadOnly","AutoSave","Hidden","HideTitleBar","ForeColor","BackColor","NoCodeGeneration","Fullname"
         };
        /// <summary>
        /// The seven list properties backed by back-reference columns. UserEntryPoints is not among
        /// them.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = { "Widgets", "ViewBehaviors"
, "AdditionalViewBehaviors", "AutoStartViewBehaviors", "Behaviors", "AdditionalBehaviors", "AutoStartBehaviors" };
        public static readonly string IdentifyingAttributeName = "Fullname";

        /// <summary>
        /// argument for inverseAttributeName: the used name for the attribute or the attribute's technical name
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // With no attribute name, every form view is listed. Otherwise only those whose named
            // column equals the target's Id are listed, and a target that is not an Object gives a
            // null Id. Objects without an Id are skipped. Each key is ToString, a space and the
            // technical text of the Id, and two equal keys make ToDictionary throw.
            var targetId = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects()
                    : ObjectsByValue(inverseAttributeName, targetId)).Where(x => x.Id.HasValue)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<FormView> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<FormView>(settings);
        }
        public static IList<FormView> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most ten rows, ordered by UpdatedOn and then Id, both ascending.
            // additionalJoins and additionalConditions are inserted into the SQL text exactly as
            // given. The 1=1 lets each appended condition begin with and.
            return ObjectsUsingSql<FormView>($@"select top 10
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
        /// <summary>
        /// Typed wrappers over the generic base queries that fix the type to FormView and pass the
        /// other arguments through unchanged.
        /// </summary>
        public static FormView ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<FormView>(id, settings);
        }
        public static FormView ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<FormView>(loid, settings);
        }
        public static FormView OwnObject()
        {
            return OwnObject<FormView>();
        }
        public static IList<FormView> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }
        public static IList<FormView> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }
        public static IList<FormView> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }
        public static IList<FormView> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }
        public static IList<FormView> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }
        public static IList<FormView> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<FormView>(columnName, value);
        }
        public static IList<FormView> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<FormView>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is used only when it is a string; any other value reaches LikeCondition as
            // null.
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
            // A single order column is wrapped in a one-element array, and a null one passes no
            // ordering.
            return BuildSelectStatement(typeof(FormView), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(FormView), condition, orderByColumns, null);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(FormView), condition, orderByColumns, tableNameInSql);
        }


        #endregion






    }
}
