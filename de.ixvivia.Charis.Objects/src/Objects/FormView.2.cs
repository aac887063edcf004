/*
 * Holds the behaviour of a stored form view, which defines how an entity's objects are laid out as
 * widgets and which behaviors they offer. Admin-facing actions such as generating widgets,
 * copying, moving widgets or importing XML first put their inputs into private fields and then
 * pass a private worker method to admin.Await, so each field must be set before that call. Static
 * helpers build SQL text: GetObjects filters form views by a privilege through a table-variable
 * closure, and getPrivilege finds the privilege that reaches a form view to build its Fullname.
 * Widgets are created or reused per attribute through assureWidget, which always persists what it
 * touches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using Attribute = de.ixvivia.Charis.Objects.Attribute;
using ReflectionException = de.ixvivia.Charis.Tools.ReflectionException;
using Names = de.ixvivia.Charis.Objects.Names;
// ReSharper disable SuspiciousTypeConversion.Global

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Implementation of class FormView.
    /// </summary>
    public class FormView : FormViewBase, IFormView
    {
        #region Properties

        #endregion
        #region Functions

        /// <summary>
        /// Recomputes Fullname from the privilege, entity and name; nothing is written to the
        /// database here.
        /// </summary>
        public void Update()
        {
            updateFullname();
        }

        public static IList<FormView> GetObjects(string searchString, Entity entity, Privilege privilege)
        {
            var sql = $$"""
            {{getIdsBasedOnPrivilege(privilege)}}

            select
                {{FormViewBase.GetColumnNamesAsString("x")}}
            from
                {{FormViewBase.TableName}} x
            where
                1=1
                {{getSearchStringCondition(searchString)}}
                {{getEntityCondition(entity)}}
                {{getPrivilegeCondition(privilege)}}
            order by
                x.{{de.ixvivia.Charis.Objects.Names.Attributes.FormView.Fullname}}
            """;

            return ObjectsUsingSql<FormView>(sql);
        }

        /// <summary>
        /// Reports progress at 0 with the type name and quoted form view name, then lets each
        /// non-null widget add its own strings; worker may be null.
        /// </summary>
        public void AddLanguageSpecificStrings(IList<LanguageSpecificString> result, BackgroundWorker worker)
        {
            worker?.ReportProgress(0, GetType().Name + " \"" + Name + "\"");
            if (Widgets == null || !Widgets.Any()) return;
            foreach (var formViewWidget in Widgets)
            {
                formViewWidget?.AddLanguageSpecificStrings(result, worker);
            }
        }

        #endregion Functions

        public FormView()
        {
        }

        /// <summary>
        /// Gives each form view built this way a negative id from the shared static counter (-1,
        /// then -2, and so on) and loads its entity from the model database by technical name.
        /// </summary>
        public FormView(string entityName)
        {
            Id = nextVirtualId--;
            DbSettings = DatabaseSettings.ModelDatabase;
            var sql = $"select x.* from [{Names.DatabaseTables.Entity}] x " +
                      $"where x.{Names.Attributes.Entity.TechnicalName}='{entityName?.ToSqlString()}'";
            Entity = ObjectUsingSql<Entity>(sql, DatabaseSettings.ModelDatabase);
        }

        /// <summary>
        /// Builds a form view for the object's table with one widget copied from the base widget
        /// per active data language. The base-language copy keeps the base attribute; every other
        /// language gets the entity's language-specific attribute. Nothing is written to the
        /// database in this method.
        /// </summary>
        public static FormView CreateTranslationFormView(Abstract.Object obj, FormViewWidget baseFormViewWidget)
        {
            var formView = new FormView(obj?.DbTableName);
            var newWidget = new FormViewWidget(formView);
            newWidget.DeepCopyFrom(baseFormViewWidget, null);
            newWidget.Name = LanguageConfiguration.GetDataBaseLanguage().Name;
            foreach (var language in LanguageConfiguration.GetDataActiveLanguages())
            {
                // The base language is already covered by newWidget, so it must not get a second
                // copy.
                if (Equals(language, LanguageConfiguration.GetDataBaseLanguage()))
                {
                    continue;
                }

                var churisText = new FormViewWidget(formView);
                churisText.DeepCopyFrom(baseFormViewWidget, null);
                churisText.Attribute = formView.Entity.GetLanguageSpecificAttribute(baseFormViewWidget?.Attribute, language);
                churisText.Name = language.Name;
                // When the base widget is null, the widget type falls back to the type of the
                // first copy.
                churisText.WidgetType = baseFormViewWidget?.WidgetType ?? newWidget.WidgetType;
            }
            return formView;
        }

        public FormViewWidget AssureWidget(Attribute attribute)
        {
            return assureWidget(attribute);
        }

        /// <summary>
        /// Emits one C# property line for a names class. When the technical name equals the
        /// entity's, an underscore is appended ("Customer" becomes "Customer_") to keep the two
        /// names apart. Quotes in Fullname are escaped; an empty name yields null.
        /// </summary>
        public string SourceCodeForFormViewNames()
        {
            var name = Fullname?.TechnicalName();
            if (string.IsNullOrEmpty(name)) return null;

            var variableName = Equals(name, Entity?.TechnicalName) ? name + "_" : name;
            return $"         public static string {variableName} => \"{Fullname?.Replace("\"", "\\\"")}\";";
        }

        /// <summary>
        /// Only direct children of the loaded document named FormView are processed, each matched
        /// to an existing record or a new one, updated from the node and saved. The method always
        /// returns null.
        /// </summary>
        public static string ImportFromCharisExport(string filePath, BackgroundWorker worker)
        {
            var xmlDocument = new System.Xml.XmlDocument();
            xmlDocument.Load(filePath);
            foreach (System.Xml.XmlNode xmlNode in xmlDocument.ChildNodes)
            {
                if(xmlNode is null)
                {
                    continue;
                }
                if (!Equals(xmlNode.Name, nameof(FormView)))
                {
                    continue;
                }
                var loid = xmlNode.GetChildNodeValue("Loid");
                var legacyLoid = xmlNode.GetChildNodeValue("LegacyLoid");
                var name = xmlNode.GetChildNodeValue("Name");
                // Matching tries Loid, then LegacyLoid, then Name, and only then creates a new
                // form view; empty values skip their step.
                var formView = findFormViewByGuidValue("Loid", loid)
                               ?? findFormViewByGuidValue("LegacyLoid", legacyLoid)
                               ?? findFormViewByStringValue("Name", name)
                               ?? NewObject<FormView>();
                formView.UpdateFromXml(xmlNode);
                formView.WriteToDatabase(true);
            }
            return null;
        }

        public static FormView GetFormView(int formViewId)
        {
            return ObjectById(formViewId, DatabaseSettings.ModelDatabase);
        }
        /// <summary>
        /// Any invalid widget turns the form white on red; setting both colors to null clears that
        /// highlight. Widgets must not be null here.
        /// </summary>
        public void UpdateColor()
        {
            if (Widgets.Any(x => x.IsInvalid()))
            {
                ForeColor = "White";
                BackColor = "Red";
            }
            else
            {
                ForeColor = null;
                BackColor = null;
            }
        }

        /// <summary>
        /// Calls the static ObjectById of the entity's code type through reflection against the
        /// user database; the result is null when there is no code type or the result is not an
        /// Abstract.Object.
        /// </summary>
        public Abstract.Object GetObject(int? objectId)
        {
            var type = Entity.CodeType;
            return (type is not null ? Reflection.InvokeStaticMethod(type, "ObjectById", objectId, DatabaseSettings.UserDatabase) : null) as Abstract.Object;
        }
        public bool HasBehaviors()
        {
            return ViewBehaviors != null && ViewBehaviors.Any();
        }
        public bool HasUserEntryPoints()
        {
            return UserEntryPoints != null && UserEntryPoints.Any();
        }

        /// <summary>
        /// Keeps Name equal to the current entity's name; both parameters are ignored.
        /// </summary>
        public void EntityChanged(Abstract.Object oldValue, Abstract.Object newValue)
        {
            Name = Entity?.Name;
        }

        /// <summary>
        /// Mirrors SortKey around int.MaxValue, so 5 becomes 2147483642 and a second toggle
        /// restores 5; a null SortKey stays null.
        /// </summary>
        public void HiddenChanged(bool? previousValue, bool? newValue)
        {
            SortKey = SortKey.HasValue ? (int?)(int.MaxValue - SortKey) : null;
        }

        /// <summary>
        /// Runs after the base post-save tasks so Fullname reflects saved values, then touches the
        /// entity administration for this form view's database settings.
        /// </summary>
        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            updateFullname();
            AdministrationOfEntities.TouchOwn(DbSettings);
        }

        public override void ExecuteTasksAfterDeleting()
        {
            base.ExecuteTasksAfterDeleting();
            AdministrationOfEntities.TouchOwn(DbSettings);
        }

        /// <summary>
        /// Runs widget generation with progress through the admin, then signals the amendment;
        /// always returns null.
        /// </summary>
        public override string GenerateWidgets(IObjectAdministration admin)
        {
            admin.Await(generateWidgets);
            OnAmended();
            return null;
        }

        /// <summary>
        /// Returns the skip report collected by generateWidgetViewBehaviors, or null when no widget
        /// was skipped.
        /// </summary>
        public override string GenerateBehaviors(IObjectAdministration admin)
        {
            admin.Await(generateWidgetViewBehaviors);
            OnAmended();
            return generateWidgetViewBehaviorsResult;
        }

        /// <summary>
        /// newCopy is cleared first so a copy from an earlier run is never shown if createCopy
        /// fails to produce one.
        /// </summary>
        public override string CreateCopy(IObjectAdministration admin)
        {
            newCopy = null;
            admin.Await(createCopy);
            if(newCopy is not null)
            {
                admin.ShowObject(newCopy, "form view");
            }
            return null;
        }

        /// <summary>
        /// Presets the parameter with this form view and its entity and saves it before the move
        /// dialog uses it.
        /// </summary>
        public override bool MoveWidgets_PrepareParameter(IObjectAdministration admin, ParameterForMoveWidgets parameter)
        {
            parameter.Entity = Entity;
            parameter.SourceFormView = this;
            parameter.WriteToDatabase(true);
            return true;
        }

        /// <summary>
        /// Stores the target, the selected widgets and the copy flag in fields read by moveWidgets.
        /// The message counts the widgets, e.g. three copied widgets give "3 widgets copied".
        /// </summary>
        public override string MoveWidgets(IObjectAdministration admin, ParameterForMoveWidgets parameter)
        {
            targetFormView = parameter?.TargetFormView;
            if (targetFormView == null) return "no target form view selected";
            selectedFormViewWidgets = parameter.SelectedFormViewWidgets.Select(x => x.FormViewWidget).ToList();
            if (!selectedFormViewWidgets.Any()) return "no widgets selected - nothing copied";
            copyWidgets = parameter.CopyWidgets.ValueAsBoolean();
            admin.Await(moveWidgets);
            var action = copyWidgets ? "copied" : "moved";
            return selectedFormViewWidgets.Count == 1 ? "one widget " + action : $"{selectedFormViewWidgets.Count} widgets {action}";
        }

        /// <summary>
        /// Creates a deep copy of each selected widget on the target form view and deletes the
        /// original unless copying. Progress uses the count before incrementing, so the first
        /// report is 0%. Both form views are saved at the end.
        /// </summary>
        private void moveWidgets(BackgroundWorker worker)
        {
            var total = selectedFormViewWidgets.Count;
            var count = 0;
            foreach (var formViewWidget in selectedFormViewWidgets)
            {
                worker.ReportProgress(count++.PercentageFrom(total), formViewWidget.ToString());
                var newFormViewWidget = NewObject<FormViewWidget>();
                newFormViewWidget.DeepCopyFrom(formViewWidget, null);
                newFormViewWidget.FormView = targetFormView;
                newFormViewWidget.WriteToDatabase(true);
                if (copyWidgets) continue;
                formViewWidget.DeleteInDatabase();
            }
            targetFormView.WriteToDatabase(true);
            WriteToDatabase(true);
        }

        public override string ShowPreview(IObjectAdministration admin)
        {
            admin.ShowPreview(this);
            return null;
        }

        public override string ExportAsXml(IObjectAdministration admin)
        {
            admin.Await(exportAsXml);
            return null;
        }

        public override string UpdateFromXml(IObjectAdministration admin, ParameterForFile parameter)
        {
            currentFile = parameter?.File;
            if (currentFile == null) return "no file selected";
            admin.Await(updateFromXml);
            return null;
        }

        public override IList<UserEntryPoint> GetUserEntryPoints()
        {
            return UserEntryPoint.GetObjects(this);
        }

        /// <summary>
        /// Moves the behavior selected in the Behaviors grid to this form view's additional
        /// behaviors by swapping its two references.
        /// </summary>
        public override string MoveToAdditionalBehaviors(IObjectAdministration admin)
        {
            var behavior = admin.SelectedRow("Behaviors") as Behavior;
            if (behavior == null) return null;
            behavior.FormView = null;
            behavior.AdditionalFormView = this;
            behavior.WriteToDatabase(true);
            return null;
        }

        /// <summary>
        /// Reverse of MoveToAdditionalBehaviors: the row selected in AdditionalBehaviors becomes a
        /// regular behavior of this form view.
        /// </summary>
        public override string MoveToBehaviors(IObjectAdministration admin)
        {
            var behavior = admin.SelectedRow("AdditionalBehaviors") as Behavior;
            if (behavior == null) return null;
            behavior.AdditionalFormView = null;
            behavior.FormView = this;
            behavior.WriteToDatabase(true);
            return null;
        }
        #region private

        /// <summary>
        /// Shared by all instances; each call of the entity-name constructor takes the current
        /// value and decrements it.
        /// </summary>
        private static int nextVirtualId = -1;
        /// <summary>
        /// Synchronous entry point without progress reporting.
        /// </summary>
        public void GenerateWidgets()
        {
            generateWidgets(null);
        }

        private void exportAsXml(BackgroundWorker worker)
        {
            OpenXmlFile(worker);
        }

        /// <summary>
        /// Gets a local copy of the file chosen in UpdateFromXml synchronously before reading it;
        /// currentFile must already be set.
        /// </summary>
        private void updateFromXml(BackgroundWorker worker)
        {
            var localFile = currentFile.GetLocalCopySync();
            FromXml(localFile);
        }

        /// <summary>
        /// Total counts all attributes, hidden ones included, so progress can end below 100%: with
        /// 10 attributes of which 2 are hidden the last report is 80%. Owner references and
        /// multi-valued attributes that are not compositions get no widget.
        /// </summary>
        private void generateWidgets(BackgroundWorker worker)
        {
            var count = 0;
            var total = Entity?.Attributes.Count ?? 0;
            var attributes = Entity?.Attributes.Where(x => !x.Hidden.GetValueOrDefault()).ToList();
            if (attributes == null || !attributes.Any()) return;
            foreach (var attribute in attributes)
            {
                count++;
                worker?.ReportProgress(count.PercentageFrom(total), $"attribute {attribute}");
                if (Entity.OwnerReferenceAttributes.Contains(attribute)) continue;
                if (attribute.IsMultiValue() && !attribute.IsComposition()) 
                    continue;
                assureWidget(attribute);
            }
        }
        
        /// <summary>
        /// Set by createCopy and read by CreateCopy after admin.Await returns.
        /// </summary>
        private FormView newCopy;
        /// <summary>
        /// Deep-copies this form view, keeps the same entity, appends " - copy" to the name and
        /// saves the copy.
        /// </summary>
        private void createCopy(BackgroundWorker worker)
        {
            newCopy = NewObject<FormView>();
            newCopy.DeepCopyFrom(this, null);
            newCopy.Entity = Entity;
            newCopy.Name += " - copy";
            newCopy.WriteToDatabase(true);
        }
        /// <summary>
        /// Adds a ViewBehavior for each of the entity's behaviors with a blank Implementation,
        /// unless the regular, additional or auto-start list already refers to it.
        /// </summary>
        public void GenerateViewBehaviors()
        {
            var missingBehaviors = Entity?.Behaviors.Where(x => string.IsNullOrWhiteSpace(x.Implementation)).ToList();
            if (missingBehaviors == null) return;
            foreach (var behavior in missingBehaviors)
            {
                if(ViewBehaviors?.Any(x => Equals(behavior, x.Behavior)) ?? false) continue;
                if(AdditionalViewBehaviors?.Any(x=>Equals(behavior, x.Behavior)) ?? false) continue;
                if(AutoStartViewBehaviors?.Any(x=>Equals(behavior, x.Behavior)) ?? false) continue;
                var newViewBehavior = NewComposition<ViewBehavior>(Names.Attributes.ViewBehavior.FormView);
                newViewBehavior.Behavior = behavior;
                newViewBehavior.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// Skip report of the last behavior generation; reset to null at the start of each run.
        /// </summary>
        private string generateWidgetViewBehaviorsResult;
        public void GenerateWidgetViewBehaviors()
        {
            generateWidgetViewBehaviors(null);
        }

        /// <summary>
        /// With privilege "Admin", entity "Customer" and name "Edit" the result is "[Admin]
        /// Customer =&gt; Edit"; an empty name or one equal to the entity name drops the arrow
        /// part, and without a privilege the bracket prefix is omitted.
        /// </summary>
        private void updateFullname()
        {
            var privilege = getPrivilege(this, new List<FormViewBase>());
            var privilegePrefix = privilege == null ? null : "[" + privilege.Name + "] ";
            var entityName = Entity?.Name;
            var nameIfDifferent = string.IsNullOrWhiteSpace(Name) || Equals(Name, entityName) ? null : " => " + Name;
            Fullname = privilegePrefix + entityName + nameIfDifferent;
        }
        
        /// <summary>
        /// Searches for the privilege that reaches a form view. Its own user entry points are used
        /// first, and the first privilege found there is returned; if it has entry points but none
        /// has a privilege, the result is null. Otherwise each form view that embeds it or uses it
        /// as details form view is searched recursively. The processed list stops cycles.
        /// </summary>
        private static Privilege getPrivilege(FormViewBase formView, ICollection<FormViewBase> processedFormViews)
        {
            if (formView == null) return null;
            if (processedFormViews.Contains(formView)) return null;
            processedFormViews.Add(formView);
            if (formView.UserEntryPoints?.Any() ?? false)
            {
                return formView.UserEntryPoints.Where(x => x.FirstPrivilege != null).Select(x=>x.FirstPrivilege).FirstOrDefault();
            }

            var sql = $"""
                       declare @formViewId int = {formView.Id}
                       select
                       	uepp.Privilege PrivilegeId,
                       	fv.Id NextFormViewId
                       from
                       	FormViewWidget x
                       	inner join FormView fv on fv.Id=x.FormView
                       	left outer join UserEntryPoint uep on uep.FormView=fv.Id
                       	left outer join UserEntryPointPrivilege uepp on uepp.UserEntryPoint=uep.Id
                       where
                       	x.DetailsFormView=@formViewId
                       	or x.EmbeddedFormView=@formViewId
                       """;
            // A row without a privilege still names the parent form view, which is then searched
            // in turn.
            var rows = Database.FetchAllRows(sql);
            foreach (var row in rows)
            {
                if (row["PrivilegeId"] is int privilegeId)
                {
                    return ObjectById<Privilege>(privilegeId);
                }
                if (row["NextFormViewId"] is not int nextformViewId) continue;
                var privilege = getPrivilege(ObjectById<FormView>(nextformViewId), processedFormViews);
                if (privilege is not null)
                {
                    return privilege;
                }
            }

            return null;
        }

        private static string getIdsBasedOnPrivilege(PrivilegeBase privilege)
        {
            if (privilege == null) return null;
            return $$"""
            declare @privilegeId int = {{privilege.Id}}

            declare @ids table(Id int)

            insert into @ids
            select
            	x.Id
            from
            	FormView x
            	left outer join UserEntryPoint uep on uep.FormView=x.Id
            	left outer join UserEntryPointPrivilege uepp on uepp.UserEntryPoint=uep.Id
            	left outer join Privilege p on p.Id=uepp.Privilege
            where
            	p.Id=@privilegeId

            declare @countBefore int = 0
            declare @countAfter int = (select count(1) from @ids)

            while @countAfter>@countBefore
            begin
            	set @countBefore = (select count(1) from @ids)

            	insert into @ids
            	select
            		fvw.DetailsFormView
            	from
            		FormViewWidget fvw
            	where
            		fvw.DetailsFormView is not null
            		and fvw.DetailsFormView not in (
            			select Id from @ids
            		)
            		and fvw.FormView in (
            			select Id from @ids
            		)

            	insert into @ids
            	select
            		fvw.EmbeddedFormView
            	from
            		FormViewWidget fvw
            	where
            		fvw.EmbeddedFormView is not null
            		and fvw.EmbeddedFormView not in (
            			select Id from @ids
            		)
            		and fvw.FormView in (
            			select Id from @ids
            		)

            	set @countAfter = (select count(1) from @ids)
            end
            """;
        }

        private static string getPrivilegeCondition(PrivilegeBase privilege)
        {
            return privilege == null ? null : """
                and x.Id in (
                        select y.Id from @ids y
                    )
                """;
        }

        private static string getEntityCondition(EntityBase entity)
        {
            return entity == null ? null : $"and x.{Names.Attributes.FormView.Entity}={entity.Id}";
        }

        /// <summary>
        /// The value is passed through ToSqlString and wrapped in % on both sides for a contains
        /// match; null or whitespace gives no filter.
        /// </summary>
        private static string getSearchStringCondition(string searchString)
        {
            searchString = searchString?.ToSqlString();
            return string.IsNullOrWhiteSpace(searchString) ? null : $"and x.{Names.Attributes.FormView.Name} like '%{searchString}%'";
        }

        /// <summary>
        /// Widgets without a table view or a details form view are skipped and listed one per line
        /// in the report. A widget without NameForSingular throws and aborts the remaining widgets.
        /// The form view's language picks the English or German behavior set.
        /// </summary>
        private void generateWidgetViewBehaviors(BackgroundWorker worker)
        {
            generateWidgetViewBehaviorsResult = null;

            var determineStringBuilder = new StringBuilder();
            var count = 0;
            var total = Widgets.Count;
            foreach (var widget in Widgets)
            {
                count++;
                worker?.ReportProgress(count.PercentageFrom(total), $"widget {widget}");
                var displayValue = widget.DisplayValue;
                if (widget.TableView is null)
                {
                    if (determineStringBuilder.Length > 0) determineStringBuilder.AppendLine();
                    determineStringBuilder.Append($"skipping widget {displayValue}: no table view");
                    continue;
                }
                if (widget.DetailsFormView is null)
                {
                    if (determineStringBuilder.Length > 0) determineStringBuilder.AppendLine();
                    determineStringBuilder.Append($"skipping widget {displayValue}: no details form view");
                    continue;
                }

                if (string.IsNullOrEmpty(widget.NameForSingular)) throw new MissingNameForSingularException(widget.Name);
                if (IsEnglish())
                    widget.AssureBehaviorsEn();
                else
                    widget.AssureBehaviorsDe();
            }

            if (determineStringBuilder.Length > 0)
                generateWidgetViewBehaviorsResult = determineStringBuilder.ToString();
        }
        /// <summary>
        /// Refreshes first so Widgets reflects the database, then reuses the widget for the
        /// attribute or creates one. Multi-valued references also get the referenced entity's first
        /// table and form view and their behaviors. The finally block saves the widget even after
        /// the early return or an exception.
        /// </summary>
        private FormViewWidget assureWidget(Attribute attribute)
        {
            Refresh();
            var widget = Widgets.FirstOrDefault(x => attribute.Equals(x.Attribute));
            var isNewWidget = false;
            if (widget == null)
            {
                widget = NewObject<FormViewWidget>();
                isNewWidget = true;
            }

            widget.FormView = this;
            widget.Attribute = attribute;
            try
            {
                // Returning here still runs the finally block, so plain attributes are saved as
                // well.
                if (attribute.AttributeType?.IsReference != true || attribute.MaximumCardinality <= 1) 
                    return widget;
                var referencedEntity = attribute.ReferencedEntity;
                referencedEntity?.AssureFormView();
                referencedEntity?.AssureTableView();
                widget.TableView = firstTableView(referencedEntity);
                widget.DetailsFormView = firstFormView(referencedEntity);
                widget.GenerateBehaviors();
            }
            finally
            {
                widget.WriteToDatabase(true);
                // Only a newly created widget gets a companion widget next to it showing the unit,
                // so repeated calls do not add more.
                if (isNewWidget && hasUnitComment(attribute))
                {
                    var unitWidget = NewComposition<FormViewWidget>(Names.Attributes.FormViewWidget.FormView);
                    unitWidget.AdjacentToPredecessor = true;
                    // The attribute is set in quiet mode, and the finally ensures quiet mode ends
                    // even if the assignment throws.
                    unitWidget.StartQuietMode();
                    try
                    {
                        unitWidget.Attribute = attribute;
                    }
                    finally
                    {
                        unitWidget.StopQuietMode();
                    }

                    unitWidget.Comment = getUnit(attribute);
                    unitWidget.WriteToDatabase(true);
                }
            }
            return widget;
        }

        /// <summary>
        /// "unit: kg" splits into "unit" and " kg" and returns "kg"; "unit:" alone or "unit: m:s"
        /// gives other than two parts and returns null.
        /// </summary>
        string getUnit(AttributeBase attribute)
        {
            var split = attribute.Comment?.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            return split?.Length != 2 ? null : split[1].Trim();
        }

        /// <summary>
        /// The prefix test is case-sensitive and also passes for a null attribute without throwing.
        /// </summary>
        private static bool hasUnitComment(AttributeBase attribute)
        {
            return attribute?.Comment?.StartsWith("unit:") == true;
        }

        private static TableView firstTableView(Entity referencedEntity)
        {
            return ObjectsByValue<TableView>(nameof(TableView.Entity), referencedEntity.Id).FirstOrDefault();
        }

        private static FormView firstFormView(Entity referencedEntity)
        {
            return ObjectsByValue<FormView>(nameof(FormView.Entity), referencedEntity.Id).FirstOrDefault();
        }

        private static FormView findFormViewByStringValue(string name, string value)
        {
            return string.IsNullOrEmpty(value) ? null : ObjectByValue<FormView>(name, value);
        }

        /// <summary>
        /// new Guid throws on a non-empty value that is not a valid GUID.
        /// </summary>
        private static FormView findFormViewByGuidValue(string name, string value)
        {
            return string.IsNullOrEmpty(value) ? null : ObjectByValue<FormView>(name, new Guid(value));
        }
        /// <summary>
        /// These fields carry the inputs of MoveWidgets to moveWidgets across admin.Await.
        /// </summary>
        private List<FormViewWidget> selectedFormViewWidgets;
        private FormView targetFormView;
        private bool copyWidgets;
        /// <summary>
        /// Hidden administration created on the first IsValid call and reused for later
        /// validations.
        /// </summary>
        private IObjectAdministration validationForm;
        private File currentFile;

        #endregion        //private 

        /// <summary>
        /// Displays the object in a 'flat' IObjectAdministration.
        /// </summary>
        /// <param name="obj">Object which should be displayed.</param>
        /// <param name="name">Name to be shown at the top of the ObjectAdministration.</param>
        public void Show(Abstract.Object obj, string name = null)
        {
            // The start time feeds the duration log in finally, which also runs on the early
            // return for a null object.
            var start = DateTime.Now;
            try
            {
                if (obj is null) return;
                // Reuses an existing administration for this form view when the factory finds one.
                var admin = Factories.ObjectAdministration?.FindOrCreateObjectAdministration(this);
                admin?.ShowObject(obj, null, name);
            }
            finally
            {
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod()!, start);
            }
        }

        /// <summary>
        /// Displays the object in an IObject administration, accompanied by the 'flat' IObjectList.
        /// </summary>
        /// <param name="obj">Object which should be displayed.</param>
        /// <param name="list">List to be shown at the left.</param>
        /// <param name="name">Name to be shown at the top of the ObjectAdministration.</param>
        /// <param name="originatedFrom">Object in list from which the object admin originated.</param>
        public void Show(Abstract.Object obj, IObjectList list, string name = null, IFocusable originatedFrom = null)
        {
            var start = DateTime.Now;
            try
            {
                if (obj is null) return;
                var admin = Factories.ObjectAdministration?.FindOrCreateObjectAdministration(this);
                admin?.ShowObject(obj, list, name, originatedFrom);
            }
            finally
            {
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod()!, start);
            }
        }

        public void ShowInNewForm(Abstract.Object obj, IObjectList list, string name = null, IFocusable originatedFrom = null)
        {
            var start = DateTime.Now;
            try
            {
                if (obj is null) return;
                // Unlike Show, always creates a new administration instead of reusing one.
                var admin = Factories.ObjectAdministration?.CreateObjectAdministration(this);
                admin?.ShowObject(obj, list, name, originatedFrom);
            }
            finally
            {
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod()!, start);
            }
        }

        /// <summary>
        /// A null object counts as valid; without an object-administration factory the result is
        /// false.
        /// </summary>
        public bool IsValid(Abstract.Object obj)
        {
            var start = DateTime.Now;
            try
            {
                if (obj is null) return true;
                validationForm ??= Factories.ObjectAdministration?.CreateObjectAdministrationHidden(this);
                return validationForm?.ValidateObject(obj) == true;
            }
            finally
            {
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod()!, start);
            }
        }
    }
}
