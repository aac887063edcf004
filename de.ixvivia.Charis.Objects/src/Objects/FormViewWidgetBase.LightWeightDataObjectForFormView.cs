/*
 * Builds a lightweight data object from a form view widget, and which properties it fills depends
 * on a chosen form view. The identity, timestamp and sort fields are always copied. Every other
 * property is copied only when the form view's NeedsDataFor says it needs data for the matching
 * model attribute. Those attributes belong to one entity, loaded from the model database by a
 * fixed GUID, and each property is tied to its attribute by its own fixed GUID. References to
 * other objects are reduced to their Loid and collections to lists of Loids, so the result holds
 * identifiers rather than objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract partial class FormViewWidgetBase : Abstract.Object
    {
        /// <summary>
        /// Returns a partly filled FormViewWidget data object. Properties whose attribute the form
        /// view does not need are left unset by this method, so on those properties "not needed"
        /// and "empty" look the same to the caller.
        /// </summary>
        public DataObjects.FormViewWidget ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // The form view is read from the model database. The lookup result is nullable, and
            // the code below handles the null case.
            FormView? formView = FormViewBase.ObjectByLoid(formViewLoid, Conf.DatabaseSettings.ModelDatabase);
            // These five fields are set before any check, so even the early returns below give an
            // object that identifies the widget and carries its sort key.
            DataObjects.FormViewWidget result = new()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
            // Without a form view there is nothing to ask NeedsDataFor, so only the base fields
            // are returned.
            if (formView == null)
                return result;

            // The attribute list of this one fixed entity is the catalogue used by every check
            // below. The null-conditional makes a missing entity behave the same as an entity with
            // no attributes.
            IList<Attribute>? attributes = EntityBase.ObjectByLoid(new("765285fa-3c10-4d32-aefc-bdaa8e38b586"), Conf.DatabaseSettings.ModelDatabase)?.Attributes;
            // A missing or empty list also ends with the base-only result, because no property
            // could be matched to an attribute.
            if (attributes == null || !attributes.Any())
                return result;
            // Each check scans the attribute list for the attribute with a fixed Loid. When none
            // matches, FirstOrDefault yields null and that null is passed to NeedsDataFor as it
            // is. The value copied here is the widget's own FormView property, not the local
            // formView used for the check.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8fa70a1e-4977-4a90-afdd-d8ce5957dc96")))))
                result.FormView = FormView?.Loid;
            // Reference properties are stored as their Loid only. A null reference gives a null
            // Loid, so an unset reference and a needed but empty one both appear as null in the
            // result.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("186f7fc0-fefe-4b25-8553-fb960aed2168")))))
                result.Entity = Entity?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("2046960e-c6bd-4edf-a6ee-cc3ee6ececd5")))))
                result.Attribute = Attribute?.Loid;
            // Like Attribute above, AttributeType is copied only as an identifier, and only if its
            // own attribute is needed; one being needed does not pull in the other.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("978b9d63-61cc-4286-b94d-bb28b9e38214")))))
                result.AttributeType = AttributeType?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("fbee7944-de34-446e-ac84-895b40cc7c5c")))))
                result.WidgetType = WidgetType?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("3441ca60-dc0a-4a4e-8706-c5c81540e2bc")))))
                result.ReferencedEntity = ReferencedEntity?.Loid;
            // Scalar values such as this format string are copied directly, without conversion.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("130b7271-7ac2-4252-acb4-05c974e47d50")))))
                result.FormatString = FormatString;
            // One attribute governs two properties here. When it is needed, Name and Name_de are
            // copied together, so the result never holds one without the other.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("68cdfc42-4d62-4887-981e-af22d5a34372")))))
            {
                result.Name = Name;
                result.Name_de = Name_de;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("40785308-bdef-48ad-93d9-1830742b32e8")))))
                result.LabelOnTop = LabelOnTop;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("425c46d0-918e-40da-8d44-077bf0ec5c20")))))
                result.LabelAsTab = LabelAsTab;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("97eafba6-d293-4afc-9a30-437023494496")))))
                result.Comment = Comment;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c6e9c24d-619b-47a1-914b-721117d11180")))))
                result.Width = Width;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("831c5ad7-73e1-433b-9a11-f4d2641a6ef4")))))
                result.UseAdditionalWidth = UseAdditionalWidth;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("f489a5a6-4d62-4fcd-bae4-6c1de9d61d45")))))
                result.Height = Height;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("cda6a780-38e3-4b5d-a7ea-f5afe562c2f1")))))
                result.UseAdditionalHeight = UseAdditionalHeight;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("113910e4-847c-46a7-9c46-85d19a68d8b4")))))
                result.Rows = Rows;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("ba56494b-47f6-4133-9683-43b3144cad1c")))))
                result.AdjacentToPredecessor = AdjacentToPredecessor;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("985d1481-c2ac-46ca-993f-570274f94b74")))))
                result.TableView = TableView?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4f3234f5-f07b-4610-9113-7882852a14c1")))))
                result.AttributeForFocusedRow = AttributeForFocusedRow?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("de6d7fc3-413d-4710-a5bf-059ee78d51f6")))))
                result.AttributeForFilteredList = AttributeForFilteredList?.Loid;
            // Collections become lists of Loids, and elements whose Loid has no value are dropped.
            // For example, three allowed form views where one has no Loid give a two-item list. A
            // null collection gives null rather than an empty list.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("be66329c-8b61-49ae-93ea-940b7acacde0")))))
                result.AllowedDetailsFormViews = AllowedDetailsFormViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            // DetailsFormView is a single reference, distinct from the AllowedDetailsFormViews
            // list above, and is reduced to one Loid.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("98c17e72-0cae-4239-872b-88e7bf55ca41")))))
                result.DetailsFormView = DetailsFormView?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("eaeae5cd-79b6-4598-bcb1-d28b6ce69de5")))))
                result.AllowedEmbeddedFormViews = AllowedEmbeddedFormViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("5b3f5335-9692-4ec0-b227-00f0a316181b")))))
                result.EmbeddedFormView = EmbeddedFormView?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("5af3eaf0-20ce-4d74-9cf7-3c764f36719c")))))
                result.NameForSingular = NameForSingular;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("6dbb798d-b356-4a02-95bd-76a8a6d77922")))))
                result.Mandatory = Mandatory;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("e7b41b2b-24d9-4777-8b4a-585324ae69d0")))))
                result.ReadOnly = ReadOnly;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7a6217d2-9769-4faf-97ec-aa82aa1246fa")))))
                result.ValueInvisible = ValueInvisible;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("16e2c18f-829b-414b-8b38-f42d2abfd9fb")))))
                result.WidgetClass = WidgetClass;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8030cc9e-e2ab-4e93-92fd-2033bbd6102b")))))
                result.DisplayValue = DisplayValue;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c2ba2f55-3a52-4618-8c23-609820ba52c2")))))
                result.RunCodeWhenActivated = RunCodeWhenActivated;
            // ViewBehaviors and Behaviors follow the same Loid-list rule, including the dropping
            // of elements without a Loid.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7740e4ec-d2a6-4f4c-95ff-83b40d9eba48")))))
                result.ViewBehaviors = ViewBehaviors?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("55dfb5b9-8f62-42f9-8817-ba0242e0c100")))))
                result.Behaviors = Behaviors?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            // The default behaviors are single references and are checked separately from the
            // behavior lists, so a default may be sent without the list it comes from.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("ced55e3e-aab6-4e14-823c-c7ebefb2146d")))))
                result.DefaultViewBehavior = DefaultViewBehavior?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("1ca1b3a3-8edf-4087-8d5e-7e30ddaa75d6")))))
                result.DefaultBehavior = DefaultBehavior?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("2f291c96-03ca-49fe-87ea-11a3ed9a94dd")))))
                result.TargetAttribute = TargetAttribute?.Loid;
            // AllowedTargetValues is a single reference here, reduced to one Loid.
            // AllowedValuesForAllowedTargetValues further down is a collection and becomes a list.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7421e706-3a97-464c-96a3-9d56c06591f4")))))
                result.AllowedTargetValues = AllowedTargetValues?.Loid;
            // The Is...Enabled flags have their own attributes, separate from those of the paired
            // value properties. A form view may request a flag without the paired value, or the
            // value without the flag.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("9bdf1235-0394-4454-9631-44e81cef3b14")))))
                result.IsFormatStringEnabled = IsFormatStringEnabled;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("6830a33d-a3d4-4cef-9828-04a61ba58e4d")))))
                result.IsRowsEnabled = IsRowsEnabled;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("873f4cbc-0d2b-4515-a99e-63659ebbd096")))))
                result.IsTableViewEnabled = IsTableViewEnabled;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d8214b43-7fbc-4fef-ba85-ae9342b0e31a")))))
                result.IsDetailsFormViewEnabled = IsDetailsFormViewEnabled;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("9f683f13-c521-46d6-a35c-b2ba762621d6")))))
                result.IsEmbeddedFormViewEnabled = IsEmbeddedFormViewEnabled;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("518012ef-2f64-4ee3-ba08-1b15f9972a99")))))
                result.IsTargetAttributeEnabled = IsTargetAttributeEnabled;
            // The AllowedWidgetTypes and AllowedValuesFor... collections below are all reduced the
            // same way: non-null Loids in source order, or null when the collection itself is
            // null.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("e99cc487-bfb0-4c11-b30d-eb61b97abe89")))))
                result.AllowedWidgetTypes = AllowedWidgetTypes?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("fc170e87-296b-4352-8070-19dfcda3c735")))))
                result.AllowedValuesForAttributeForFocusedRow = AllowedValuesForAttributeForFocusedRow?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("bd68df75-668a-4a4b-a882-6ed12eebbc55")))))
                result.AllowedValuesForAttributeForFilteredList = AllowedValuesForAttributeForFilteredList?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("31cbee6f-c317-4820-b0a6-a659730ed076")))))
                result.AllowedValuesForTargetAttribute = AllowedValuesForTargetAttribute?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8b9a1d5d-743c-482b-a0d8-d67f87f60dfe")))))
                result.AllowedValuesForAllowedTargetValues = AllowedValuesForAllowedTargetValues?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("cf8ef78d-5fc0-450f-88af-c2ce73c2dfcc")))))
                result.AvailableTableViews = AvailableTableViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            // Colors are copied as they are held on the widget, with no conversion.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("3bea77aa-97c9-4ef3-8c72-0eeb5f1bbaf3")))))
                result.ForeColor = ForeColor;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("5697e1df-8dae-49fb-b1ed-89f807da797f")))))
                result.BackColor = BackColor;
            // NoBorderEnabled and NoBorder, like the FilterByContains and NoTrim pairs below, are
            // each checked against their own attribute even though they sit next to each other.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7218673c-6ba0-433b-8667-46d1c54e9c0a")))))
                result.NoBorderEnabled = NoBorderEnabled;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("e1232ace-b4a7-48e9-8beb-a02ea9878008")))))
                result.NoBorder = NoBorder;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("2301b520-19d8-4cc1-91f0-ea4a597e72e5")))))
                result.FilterByContains = FilterByContains;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("6e963b93-3d28-4a2c-a648-249ac14a04a4")))))
                result.FilterByContainsEnabled = FilterByContainsEnabled;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("ef2ed4ce-12c0-4206-9215-b5ee6557920f")))))
                result.NoTrim = NoTrim;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8676311c-5f05-49fe-b804-7ba9744dd290")))))
                result.NoTrimEnabled = NoTrimEnabled;
            // PeriodicallyUpdateValue and AutomaticallyCommitValue are plain values copied
            // directly when needed.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("f4bae8a2-24d3-4f0d-b757-d7f721dc16bb")))))
                result.PeriodicallyUpdateValue = PeriodicallyUpdateValue;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("6385a16f-a148-4e56-9eae-015249390807")))))
                result.AutomaticallyCommitValue = AutomaticallyCommitValue;
            // FontName and FontSize each have an IsEnabled flag with its own attribute, so the
            // same independence as the other Enabled pairs applies.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("669f1d94-e168-45f9-818e-c2dff40a2178")))))
                result.FontName = FontName;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("a61b07aa-19e5-4c0c-b46b-0070d080cadc")))))
                result.FontSize = FontSize;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4fb7bf28-1845-44f5-8c7f-af543cb7a4df")))))
                result.IsFontNameEnabled = IsFontNameEnabled;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("75ebb2bb-d4cf-4149-940d-4be6b07c06b0")))))
                result.IsFontSizeEnabled = IsFontSizeEnabled;
            // The selected behaviors are single references and, like the other references, are
            // sent only as a Loid.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("22f230d6-5972-418c-8fd5-b4b12eb2ffcd")))))
                result.SelectedBehavior = SelectedBehavior?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("34598690-0f15-4eac-a2af-b379a39add3c")))))
                result.SelectedViewBehavior = SelectedViewBehavior?.Loid;

            // The checks do not depend on one another, and their order does not change the result.
            // Any number of them, from none to all, may apply, depending only on what the form
            // view reports through NeedsDataFor.
            return result;
        }
    }
}
