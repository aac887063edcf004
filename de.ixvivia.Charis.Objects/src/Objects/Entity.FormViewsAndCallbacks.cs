using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Properties;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.Objects
{
    public partial class Entity : EntityBase, IEntity
    {
        private static readonly string indentationLevel2 = SourceCodeSettings.IndentationLevel2;
        private static readonly string indentationLevel3 = SourceCodeSettings.IndentationLevel3;
        private static readonly string indentationLevel4 = SourceCodeSettings.IndentationLevel4;
        private static readonly string indentationLevel5 = SourceCodeSettings.IndentationLevel5;

        /// <summary>
        /// Returns the FormView already stored for this entity's Id; a new one is built and
        /// persisted only when none exists, so repeated calls reuse the first result.
        /// </summary>
        public FormView AssureFormView()
        {
            var formView = ObjectByValue<FormView>("Entity", Id);
            if (formView != null) return formView;

            // "== true" turns a null Attributes list into false, so an entity without attributes
            // gets the plain single form.
            var hasTabbedWidgets = Attributes?.Where(x => !string.IsNullOrWhiteSpace(x.Group)).Any() == true;
            if (hasTabbedWidgets)
            {
                formView = generateTabbedFormView();
                return formView;
            }
            // The form is written to the database before GenerateWidgets and the behavior
            // generators run on it.
            formView = NewObject<FormView>();
            formView.Entity = this;
            formView.Hidden = Hidden;
            formView.WriteToDatabase();
            formView.GenerateWidgets();
            formView.GenerateWidgetViewBehaviors();
            formView.GenerateViewBehaviors();
            return formView;
        }

        /// <summary>
        /// Builds one FormView per attribute group plus a main FormView. The main form holds the
        /// ungrouped attributes first, then one tab widget per group.
        /// </summary>
        private FormView generateTabbedFormView()
        {
            // Distinct keeps the first occurrence, so tabs follow the order in which each group
            // first appears among the attributes. Group names are compared ordinally, so "Address"
            // and "address" become two tabs.
            var groups=Attributes?.Where(x => !string.IsNullOrWhiteSpace(x.Group)).Select(x => x.Group).Distinct().ToList();


            var subFormViews = new List<FormView>();
            if (groups != null)
            {
                foreach (var group in groups)
                {
                    // Each sub form takes its group name, which the tab widget later copies as its
                    // label.
                    var subFormView = NewObject<FormView>();
                    subFormView.Entity = this;
                    subFormView.Hidden = Hidden;
                    subFormView.Name = group;
                    subFormView.WriteToDatabase();

                    addWidgets(group, subFormView);

                    subFormViews.Add(subFormView);
                }
            }

            var formView = NewObject<FormView>();
            formView.Entity = this;
            formView.Hidden = Hidden;
            formView.WriteToDatabase();
            // Unlike the plain path, GenerateWidgets is not called here; addWidgets below adds
            // only the attributes with a null Group.
            formView.GenerateWidgetViewBehaviors();
            formView.GenerateViewBehaviors();

            addWidgets(null, formView);

            // Tab widgets are added after the ungrouped widgets, so they come after them on the
            // main form.
            addEmbeddedFormViewWidgets(formView, subFormViews);
            return formView;
        }

        private void addEmbeddedFormViewWidgets(FormView formView, List<FormView> subFormViews)
        {
            if (subFormViews == null || !subFormViews.Any()) return;

            // Only the first tab gets AdjacentToPredecessor = false; every later one gets true.
            // With three groups the values are false, true, true.
            var adjacentToPredecessor = true;
            foreach (var subFormView in subFormViews)
            {
                var formViewWidget = formView.NewComposition<FormViewWidget>(de.ixvivia.Charis.Objects.Names.Attributes.FormViewWidget.FormView);
                formViewWidget.EmbeddedFormView = subFormView;
                formViewWidget.Name = subFormView.Name;
                formViewWidget.LabelAsTab = true;
                formViewWidget.AdjacentToPredecessor = !adjacentToPredecessor;
                formViewWidget.WriteToDatabase();
                adjacentToPredecessor = false;
            }
        }

        /// <summary>
        /// A null group selects attributes whose Group is null. Equals is the static, null-safe
        /// object.Equals, with ordinal comparison for strings.
        /// </summary>
        private void addWidgets(string group, FormView formView)
        {
            var attributesInGroup = Attributes?.Where(x => Equals(group,x.Group)).ToList();
            if (attributesInGroup==null||!attributesInGroup.Any()) return;
            foreach (var attribute in attributesInGroup)
            {
                // Hidden attributes, attributes listed in OwnerReferenceAttributes of this
                // entity, and multi-valued non-composition attributes get no widget. A null list
                // skips nothing.
                if (attribute.Hidden.GetValueOrDefault()) continue;
                if ((OwnerReferenceAttributes?.Contains(attribute)).GetValueOrDefault())
                {
                    continue;
                }
                if (attribute.IsMultiValue() && !attribute.IsComposition()) continue;
                formView.AssureWidget(attribute);
            }
        }


        private byte[] generateHtmlTemplate(string indentation)
        {
            // {0} is TechnicalName and {1} the generated rows. string.Format throws
            // FormatException if basicXslt holds literal braces that are not doubled.
            var content = string.Format(Resources.basicXslt, TechnicalName, generateHtmlTemplateVerticalTableRows(indentation));
            return Encoding.UTF8.GetBytes(content);
        }

        /// <summary>
        /// Rows are joined with line breaks, with no leading or trailing break; attributes that
        /// return an empty row are skipped.
        /// </summary>
        private string generateHtmlTemplateVerticalTableRows(string indentation)
        {
            var sb = new StringBuilder();
            if (Attributes != null)
                foreach (var attribute in Attributes)
                {
                    var row = attribute.GenerateHtmlTemplateVerticalTableRow(indentation);
                    if (!string.IsNullOrEmpty(row))
                    {
                        if (sb.Length > 0) sb.AppendLine();
                        sb.Append(row);
                    }
                }
            return sb.ToString();
        }

        public Attribute GetLanguageSpecificAttribute(Attribute baseAttribute, Language language)
        {
            if (baseAttribute == null) return null;
            if (language == null) return null;
            // The language variant is found by appending the language's IsoCodeSuffix to the base
            // TechnicalName, compared ordinally.
            var attributeTechnicalName = baseAttribute.TechnicalName + language.IsoCodeSuffix;
            var attribute = Attributes?.FirstOrDefault(x => Equals(x.TechnicalName, attributeTechnicalName));
            if (attribute != null) return attribute;
            // When no variant exists, an in-memory copy of the base attribute is returned; it is
            // not written to the database here. LanguageSpecific is cleared on the copy.
            attribute = new Attribute(this) {DbSettings = DatabaseSettings.ModelDatabase};
            attribute.DeepCopyFrom(baseAttribute);
            attribute.TechnicalName = attributeTechnicalName;
            attribute.LanguageSpecific = null;
            return attribute;
        }

        private readonly HashSet<string> behaviorNames = new HashSet<string>();

        /// <summary>
        /// Returns null when the widget, Attributes or the widget's referenced entity is missing,
        /// and an empty list when nothing matches.
        /// </summary>
        public IList<Attribute> GetCandidateAttributesForFocusedRow(FormViewWidget formViewWidget)
        {
            if (formViewWidget == null) return null;
            if (Attributes == null) return null;
            var referencedEntity = formViewWidget.Attribute?.ReferencedEntity;
            if (referencedEntity == null) return null;
            var candidateAttributesForFocusedRow=new List<Attribute>();
            // A null MaximumCardinality counts as 0, so only attributes explicitly limited to one
            // value qualify.
            candidateAttributesForFocusedRow.AddRange(Attributes
                .Where(x => Equals(x.ReferencedEntity, referencedEntity) && x.MaximumCardinality.GetValueOrDefault() == 1));
            return candidateAttributesForFocusedRow;
        }


        public Attribute CreateTransientReferenceAttribute(
            string name, Entity referencedEntity, AttributeType attributeType)
        {
            // Both checks throw before any attribute is created. The attribute is persisted even
            // though it is marked Transient.
            if (string.IsNullOrEmpty(name)) throw new Exception($@"name is empty");
            if (referencedEntity == null) throw new Exception($@"no referenced entity defined");

            var attribute = NewComposition<Attribute>(de.ixvivia.Charis.Objects.Names.Attributes.Attribute.Entity);
            attribute.Name = name;
            attribute.AttributeType = attributeType;
            attribute.ReferencedEntity = referencedEntity;
            attribute.Transient = true;
            attribute.WriteToDatabase();
            return attribute;
        }

        public Attribute CreateReferenceByLoidAttribute(
            string name, string technicalName, Entity referencedEntity, int? maximumCardinality,
            bool? asComposition = default, bool? inherited = default)
        {
            // If no attribute type has this technical name, the attribute is still created with a
            // null AttributeType.
            var attributeType = AttributeType.AllObjects()?.FirstOrDefault(x => "ReferenceByLoid".Equals(x.TechnicalName));
            return CreateReferenceAttribute(attributeType, name, technicalName, referencedEntity, maximumCardinality, asComposition, inherited);
        }

        public Attribute CreateReferenceByIdAttribute(
            string name, string technicalName, Entity referencedEntity, int? maximumCardinality,
            bool? asComposition = default, bool? inherited = default)
        {
            var attributeType = AttributeType.AllObjects()?.FirstOrDefault(x => "ReferenceById".Equals(x.TechnicalName));
            return CreateReferenceAttribute(attributeType, name, technicalName, referencedEntity, maximumCardinality, asComposition, inherited);
        }

    /// <summary>
    /// Reference attributes are always mandatory (MinimumCardinality 1); a null maximumCardinality
    /// is stored as given.
    /// </summary>
    public Attribute CreateReferenceAttribute(
            AttributeType attributeType,
            string name, string technicalName, Entity referencedEntity, int? maximumCardinality,
            bool? asComposition = default, bool? inherited = default)
        {
            var attribute = NewComposition<Attribute>("Entity");
            attribute.Name = name;
            attribute.TechnicalName = technicalName;
            attribute.AttributeType = attributeType;
            attribute.MinimumCardinality = 1;
            attribute.MaximumCardinality = maximumCardinality;
            attribute.ReferencedEntity = referencedEntity;
            if (asComposition.GetValueOrDefault())
            {
                // The inverse is the first single-valued attribute of the same type on the
                // referenced entity that points back at this entity. If none matches, or
                // referencedEntity is null, InverseAttribute stays null.
                attribute.InverseAttribute = referencedEntity?.Attributes
                    .FirstOrDefault(x => Equals(attributeType, x.AttributeType)
                                         && (x.MaximumCardinality).GetValueOrDefault() == 1 && Equals(x.ReferencedEntity));
            }

            attribute.Inherited = inherited;
            attribute.WriteToDatabase();
            return attribute;
        }
        public Attribute CreateInheritedBooleanAttribute(string name, string technicalName)
        {
            return CreateBooleanAttribute(name, technicalName, true);
        }
        /// <summary>
        /// Boolean, Instant and String attributes are created single-valued and mandatory
        /// (cardinality 1..1). The Inherited variants only pass true.
        /// </summary>
        public Attribute CreateBooleanAttribute(string name, string technicalName, bool? inherited = default)
        {
            var attributeType = AttributeType.AllObjects()?.FirstOrDefault(x => "Boolean".Equals(x.TechnicalName));

            var attribute = NewComposition<Attribute>("Entity");
            attribute.Name = name;
            attribute.TechnicalName = technicalName;
            attribute.AttributeType = attributeType;
            attribute.MinimumCardinality = 1;
            attribute.MaximumCardinality = 1;
            attribute.Inherited = inherited;
            attribute.WriteToDatabase();
            return attribute;
        }

        public Attribute CreateInheritedStringAttribute(string name, string technicalName)
        {
            return CreateStringAttribute(name, technicalName, true);
        }
        public Attribute CreateInstantAttribute(string name, string technicalName, bool? inherited = default)
        {
            var attributeType = AttributeType.AllObjects()?.FirstOrDefault(x => "Instant".Equals(x.TechnicalName));

            var attribute = NewComposition<Attribute>("Entity");
            attribute.Name = name;
            attribute.TechnicalName = technicalName;
            attribute.AttributeType = attributeType;
            attribute.MinimumCardinality = 1;
            attribute.MaximumCardinality = 1;
            attribute.Inherited = inherited;
            attribute.WriteToDatabase();
            return attribute;
        }
        public Attribute CreateStringAttribute(string name, string technicalName, bool? inherited = default)
        {
            var attributeType = AttributeType.AllObjects()?.FirstOrDefault(x => "String".Equals(x.TechnicalName));

            var attribute = NewComposition<Attribute>("Entity");
            attribute.Name = name;
            attribute.TechnicalName = technicalName;
            attribute.AttributeType = attributeType;
            attribute.MinimumCardinality = 1;
            attribute.MaximumCardinality = 1;
            attribute.Inherited = inherited;
            attribute.WriteToDatabase();
            return attribute;
        }

        #region callbacks

        /// <summary>
        /// The technical name follows the name until it is given by hand, as for attributes.
        /// </summary>
        public void NameChanged(string previousValue, string newValue)
        {
            TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
        }

        /// <summary>
        /// The plural name is display text only; nothing is derived from it.
        /// </summary>
        public void NameForPluralChanged(string previousValue, string newValue)
        {
        }

        /// <summary>
        /// A technical name cleared to empty is rebuilt from Name. The table name follows the
        /// technical name while it is empty or still equal to the previous technical name.
        /// </summary>
        public void TechnicalNameChanged(string previousValue, string newValue)
        {
            if (string.IsNullOrEmpty(newValue)) TechnicalName = Name?.TechnicalName();
            if (string.IsNullOrEmpty(DatabaseTableName) || DatabaseTableName == previousValue) DatabaseTableName = TechnicalName;
        }

        /// <summary>
        /// Only model data is copied into the user databases, so copying follows the flag.
        /// </summary>
        public void ModelDataChanged(bool? previousValue, bool? newValue)
        {
            CopyModelData = newValue;
        }

        /// <summary>
        /// Mirrors SortKey like the views do, so hidden entities sort after the others, and greys
        /// the entity out.
        /// </summary>
        public void HiddenChanged(bool? previousValue, bool? newValue)
        {
            SortKey = SortKey == null ? null : int.MaxValue - SortKey;
            UpdateColor();
        }

        /// <summary>
        /// The filtered lists and their display strings are computed again on the next read.
        /// </summary>
        public void AttributeSearchStringChanged(string previousValue, string newValue)
        {
            RefreshDynamicValues();
        }

        /// <summary>
        /// Hidden entities are grey; an entity with an invalid attribute is white on red, like the
        /// attribute itself.
        /// </summary>
        public void UpdateColor()
        {
            if (Hidden == true)
            {
                ForeColor = "DarkGray";
                BackColor = null;
            }
            else if (Attributes?.Any(x => x.IsInvalid()) == true)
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

        #endregion

        #region lists

        /// <summary>
        /// A search string keeps the attributes whose name or technical name contains it.
        /// </summary>
        public override IList<Attribute> GetFilteredAttributes()
        {
            var searchString = AttributeSearchString;
            return Attributes?.Where(x => string.IsNullOrWhiteSpace(searchString) || contains(x.Name, searchString) || contains(x.TechnicalName, searchString)).ToList();
        }

        public override string GetFilteredAttributesDisplayString()
        {
            return FilteredAttributes?.Count.ToDisplayStringEn();
        }

        /// <summary>
        /// Behaviors with an implementation are left out unless IncludeBehaviorsWithImplementation
        /// is set; a search string works as for attributes.
        /// </summary>
        public override IList<Behavior> GetFilteredBehaviors()
        {
            var searchString = BehaviorSearchString;
            return Behaviors?.Where(x => IncludeBehaviorsWithImplementation == true || string.IsNullOrWhiteSpace(x.Implementation))
                .Where(x => string.IsNullOrWhiteSpace(searchString) || contains(x.Name, searchString) || contains(x.TechnicalName, searchString)).ToList();
        }

        public override string GetFilteredBehaviorsDisplayString()
        {
            return FilteredBehaviors?.Count.ToDisplayStringEn();
        }

        private static bool contains(string text, string searchString)
        {
            return text?.Contains(searchString, StringComparison.CurrentCultureIgnoreCase) == true;
        }

        /// <summary>
        /// The identifying attribute gives the object's text, so it must hold a single value.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForIdentifyingAttribute()
        {
            return Attributes?.Where(x => x.IsSingleValue()).ToList();
        }

        public IList<Attribute> StringAttributes => Attributes?.Where(x => Equals(x.AttributeType, AttributeTypeBase.String)).ToList();
        public IList<Attribute> ReferenceAttributes => Attributes?.Where(x => x.IsReference == true).ToList();
        public IList<Attribute> SingleValueReferenceAttributes => Attributes?.Where(x => x.IsSingleValueReference()).ToList();

        /// <summary>
        /// The back references of a composed child to its owner.
        /// </summary>
        public IList<Attribute> OwnerReferenceAttributes => Attributes?.Where(x => x.IsOwnerReference()).ToList();

        #endregion

        /// <summary>
        /// Two entities with one technical name would give two classes and files of one name.
        /// </summary>
        public override string GetErrorMessageForTechnicalName()
        {
            if (string.IsNullOrEmpty(TechnicalName)) return null;
            return ObjectsByValue<Entity>("TechnicalName", TechnicalName, DbSettings).Any(x => !Equals(x, this))
                ? "This technical name has already been used for another entity."
                : null;
        }

        public static bool ExistsWithTechnicalName(string technicalName)
        {
            return !string.IsNullOrEmpty(technicalName) && ObjectByValue<Entity>("TechnicalName", technicalName) != null;
        }

        /// <summary>
        /// The class of this entity in the objects assembly of the database holding the entity.
        /// </summary>
        public Type CodeType => TechnicalName?.CodeType(DbName);

        /// <summary>
        /// Objects of user entities belong to a user through an Owner attribute referencing User;
        /// OwnObject and UserObject look them up by it.
        /// </summary>
        public bool IsUserObject()
        {
            return Attributes?.Any(x => x.TechnicalName == "Owner" && x.ReferencedEntity?.TechnicalName == "User") == true;
        }

        /// <summary>
        /// An entity is usable once it can be shown: it has a form view and a table view.
        /// </summary>
        public override string AssureUsable(IObjectAdministration admin)
        {
            AssureFormView();
            AssureTableView();
            RefreshDynamicValues();
            return null;
        }

        /// <summary>
        /// Like AssureFormView: the stored table view is reused, a new one gets the columns of
        /// the attributes.
        /// </summary>
        public TableView AssureTableView()
        {
            var tableView = ObjectByValue<TableView>("Entity", Id);
            if (tableView != null) return tableView;
            tableView = NewObject<TableView>();
            tableView.Entity = this;
            tableView.Hidden = Hidden;
            tableView.WriteToDatabase();
            tableView.GenerateColumns();
            return tableView;
        }

        #region html template

        /// <summary>
        /// Writes the XSLT template to the temp folder as TechnicalName.xslt and returns its path.
        /// The rows are indented to sit inside the template's table.
        /// </summary>
        public string GenerateHtmlTemplateFile()
        {
            var path = (TechnicalName + ".xslt").GetTempFileFromFileNameWithExtension();
            System.IO.File.WriteAllBytes(path, generateHtmlTemplate("          "));
            return path;
        }

        /// <summary>
        /// An embedded reference of ownerEntity shown as a table of this entity's values, one row
        /// per object: a multi-valued reference's element holds one child element per object.
        /// Back references to the owner are left out.
        /// </summary>
        public string GenerateHtmlTemplateHorizontalTable(Entity ownerEntity, string attributeName)
        {
            var attribute = ownerEntity?.Attributes?.FirstOrDefault(x => x.TechnicalName == attributeName);
            var rows = attribute?.IsSingleValue() == true ? attributeName : attributeName + "/*";
            var columns = Attributes?.Where(x => !x.IsIncomplete() && !x.IsInherited() && !x.IsOwnerReference()).ToList() ?? new List<Attribute>();
            var header = string.Concat(columns.Select(x => $"<th>{x.Name}</th>"));
            var cells = string.Concat(columns.Select(x => $"<td><xsl:value-of select=\"{x.TechnicalName}\"/></td>"));
            return $"<table><tr>{header}</tr><xsl:for-each select=\"{rows}\"><tr>{cells}</tr></xsl:for-each></table>";
        }

        /// <summary>
        /// Entities whose template is missing or older than one of their attributes.
        /// </summary>
        public static IList<Entity> GetWithOutdatedHtmlTemplate()
        {
            return AllObjects<Entity>().Where(x => !x.IsIncomplete())
                .Where(x => x.HtmlTemplate == null || x.Attributes?.Any(y => y.UpdatedOn > x.HtmlTemplate.UpdatedOn) == true).ToList();
        }

        public void AssureHtmlTemplate(int step, int max, BackgroundWorker worker)
        {
            worker?.ReportProgress(step.PercentageFrom(max), $"HTML template for {this}");
            HtmlTemplate_AsFilePath = GenerateHtmlTemplateFile();
            WriteToDatabase();
        }

        #endregion

        #region xml

        /// <summary>
        /// Writes the entity to the model folder as TechnicalName.xml, in the form
        /// AdministrationOfEntities exports and imports.
        /// </summary>
        public override string ExportAsXml(IObjectAdministration admin)
        {
            message = null;
            admin.Await(exportAsXml);
            return message;
        }

        private void exportAsXml(BackgroundWorker worker)
        {
            var path = System.IO.Path.Combine(SourceCodeSettings.ModelFolder, TechnicalName + ".xml");
            System.IO.Directory.CreateDirectory(SourceCodeSettings.ModelFolder);
            using (var writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement(nameof(Entity));
                WriteXml(writer);
                writer.WriteEndElement();
            }
            message = $"exported to {path}";
        }

        /// <summary>
        /// Reads an entity file as ExportAsXml writes it, the entity being the root element.
        /// </summary>
        public override string UpdateFromXml(IObjectAdministration admin, ParameterForFile parameter)
        {
            currentFile = parameter?.File;
            if (currentFile == null) return "no file selected";
            admin.Await(updateFromXml);
            RefreshDynamicValues();
            return null;
        }

        private void updateFromXml(BackgroundWorker worker)
        {
            var document = new XmlDocument();
            document.Load(currentFile.GetLocalCopySync());
            UpdateFromXml(document.DocumentElement);
            WriteToDatabase(true);
        }

        /// <summary>
        /// Adds the attributes of an entity file in the legacy model format as new attributes.
        /// </summary>
        public override string AddAttributesFromXml(IObjectAdministration admin, ParameterForFile parameter)
        {
            currentFile = parameter?.File;
            if (currentFile == null) return "no file selected";
            message = null;
            admin.Await(addAttributesFromXml);
            RefreshDynamicValues();
            return message;
        }

        /// <summary>
        /// Elements that only name a referenced attribute by its Loid carry no TechnicalName and
        /// are skipped.
        /// </summary>
        private void addAttributesFromXml(BackgroundWorker worker)
        {
            var document = new XmlDocument();
            document.Load(currentFile.GetLocalCopySync());
            var count = 0;
            foreach (XmlNode node in document.GetElementsByTagName("Attribute"))
            {
                if (node.GetChildNodeValue("TechnicalName") == null) continue;
                NewComposition<Attribute>("Entity").UpdateFromCanotisBosAttributeNode(node);
                count++;
            }
            message = $"{count} attributes added";
        }

        #endregion
    }
}
