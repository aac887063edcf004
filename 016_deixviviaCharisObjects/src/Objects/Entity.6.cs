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
            var attribute = CreateBooleanAttribute(name, technicalName, true);
            return attribute;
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
            var attribute = CreateStringAttribute(name, technicalName, true);
            return attribute;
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
    }
}
