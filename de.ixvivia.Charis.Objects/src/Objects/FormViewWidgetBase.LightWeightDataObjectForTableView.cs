/*
 * Builds a reduced transfer object of a form view widget for one table view, copying only the
 * properties that table view says it needs. The identity fields are copied first. Then the table
 * view and a fixed entity's attribute list are loaded from the model database. Each further
 * property is copied only when the table view's NeedsDataFor accepts the attribute matched to it.
 * If either lookup yields nothing, the object is returned with just the identity fields. Object
 * references are reduced to their Loid, and reference collections to lists of Loids.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Charis.Objects.Objects
{
	public abstract partial class FormViewWidgetBase : Object
	{
		/// <summary>
		/// Returns a new DataObjects.FormViewWidget for the table view identified by tableViewLoid,
		/// and changes nothing on this instance. Properties that are not selected keep whatever the
		/// data object's own initialization gives them, so a caller cannot read an unset property
		/// as the widget's real value.
		/// </summary>
		public DataObjects.FormViewWidget ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			// Looked up in the model database on every call, with no caching here, so each export
			// costs one lookup by loid.
			var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

			// Id, Loid, CreatedOn, UpdatedOn and SortKey are set before any check, so they are
			// present even when one of the early returns below is taken.
			var dataObject = new DataObjects.FormViewWidget
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			};
			// An unknown table view loid is not treated as an error: the caller gets back the
			// identity-only object instead of an exception.
			if (tableView == null) return dataObject;

			// The entity is found by a fixed loid, and its Attributes supply the keys passed to
			// NeedsDataFor. The null-conditional handles a missing entity by leaving attributes
			// null instead of throwing.
			var attributes = EntityBase.ObjectByLoid(new Guid("765285fa-3c10-4d32-aefc-bdaa8e38b586"), DatabaseSettings.ModelDatabase)?.Attributes;
			// A missing entity and an entity with no attributes both end here with the
			// identity-only object, so none of the checks below runs against an empty list.
			if (attributes == null || !attributes.Any()) return dataObject;
			// Each check scans attributes for the entry whose Loid equals a fixed Guid. When
			// nothing matches, FirstOrDefault's default is what reaches NeedsDataFor. The scan is
			// repeated for every property, so the list may be walked once per check. The checks
			// are independent and each writes its own property, so their order does not change the
			// result. Single references such as FormView are reduced with ?.Loid, which gives a
			// null loid for an unset reference instead of throwing.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8fa70a1e-4977-4a90-afdd-d8ce5957dc96"))))) dataObject.FormView = FormView?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("186f7fc0-fefe-4b25-8553-fb960aed2168"))))) dataObject.Entity = Entity?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("2046960e-c6bd-4edf-a6ee-cc3ee6ececd5"))))) dataObject.Attribute = Attribute?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("978b9d63-61cc-4286-b94d-bb28b9e38214"))))) dataObject.AttributeType = AttributeType?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("fbee7944-de34-446e-ac84-895b40cc7c5c"))))) dataObject.WidgetType = WidgetType?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("3441ca60-dc0a-4a4e-8706-c5c81540e2bc"))))) dataObject.ReferencedEntity = ReferencedEntity?.Loid;
			// Plain values such as FormatString are copied as they stand, with no conversion or
			// formatting.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("130b7271-7ac2-4252-acb4-05c974e47d50"))))) dataObject.FormatString = FormatString;
			// One attribute check governs both Name and Name_de, so the two names are either both
			// exported or both left unset.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("68cdfc42-4d62-4887-981e-af22d5a34372"))))) { dataObject.Name = Name; dataObject.Name_de = Name_de; }
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("40785308-bdef-48ad-93d9-1830742b32e8"))))) dataObject.LabelOnTop = LabelOnTop;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("425c46d0-918e-40da-8d44-077bf0ec5c20"))))) dataObject.LabelAsTab = LabelAsTab;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("97eafba6-d293-4afc-9a30-437023494496"))))) dataObject.Comment = Comment;
			// Width and UseAdditionalWidth have separate keys, as do Height and
			// UseAdditionalHeight below, so a table view can receive a size without its companion
			// flag.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c6e9c24d-619b-47a1-914b-721117d11180"))))) dataObject.Width = Width;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("831c5ad7-73e1-433b-9a11-f4d2641a6ef4"))))) dataObject.UseAdditionalWidth = UseAdditionalWidth;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("f489a5a6-4d62-4fcd-bae4-6c1de9d61d45"))))) dataObject.Height = Height;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("cda6a780-38e3-4b5d-a7ea-f5afe562c2f1"))))) dataObject.UseAdditionalHeight = UseAdditionalHeight;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("113910e4-847c-46a7-9c46-85d19a68d8b4"))))) dataObject.Rows = Rows;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("ba56494b-47f6-4133-9683-43b3144cad1c"))))) dataObject.AdjacentToPredecessor = AdjacentToPredecessor;
			// TableView here is this widget's own TableView reference. It is distinct from the
			// tableView local, which only decides which properties are exported.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("985d1481-c2ac-46ca-993f-570274f94b74"))))) dataObject.TableView = TableView?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4f3234f5-f07b-4610-9113-7882852a14c1"))))) dataObject.AttributeForFocusedRow = AttributeForFocusedRow?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("de6d7fc3-413d-4710-a5bf-059ee78d51f6"))))) dataObject.AttributeForFilteredList = AttributeForFilteredList?.Loid;
			// Collections become lists of Guids: elements with a null Loid are dropped and the
			// rest are cast to Guid. For example, three allowed details form views where one has
			// no Loid yield a list of two Guids. A null collection leaves the property null, while
			// an empty one gives an empty list. ToList builds a new list, so later changes to the
			// source collection do not show up in the data object.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("be66329c-8b61-49ae-93ea-940b7acacde0"))))) dataObject.AllowedDetailsFormViews = AllowedDetailsFormViews?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList();
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("98c17e72-0cae-4239-872b-88e7bf55ca41"))))) dataObject.DetailsFormView = DetailsFormView?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("eaeae5cd-79b6-4598-bcb1-d28b6ce69de5"))))) dataObject.AllowedEmbeddedFormViews = AllowedEmbeddedFormViews?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList();
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("5b3f5335-9692-4ec0-b227-00f0a316181b"))))) dataObject.EmbeddedFormView = EmbeddedFormView?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("5af3eaf0-20ce-4d74-9cf7-3c764f36719c"))))) dataObject.NameForSingular = NameForSingular;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("6dbb798d-b356-4a02-95bd-76a8a6d77922"))))) dataObject.Mandatory = Mandatory;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("e7b41b2b-24d9-4777-8b4a-585324ae69d0"))))) dataObject.ReadOnly = ReadOnly;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7a6217d2-9769-4faf-97ec-aa82aa1246fa"))))) dataObject.ValueInvisible = ValueInvisible;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("16e2c18f-829b-414b-8b38-f42d2abfd9fb"))))) dataObject.WidgetClass = WidgetClass;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8030cc9e-e2ab-4e93-92fd-2033bbd6102b"))))) dataObject.DisplayValue = DisplayValue;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c2ba2f55-3a52-4618-8c23-609820ba52c2"))))) dataObject.RunCodeWhenActivated = RunCodeWhenActivated;
			// ViewBehaviors and Behaviors are exported under separate attribute checks, so a table
			// view may receive one list without the other.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7740e4ec-d2a6-4f4c-95ff-83b40d9eba48"))))) dataObject.ViewBehaviors = ViewBehaviors?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList();
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("55dfb5b9-8f62-42f9-8817-ba0242e0c100"))))) dataObject.Behaviors = Behaviors?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList();
			// The default behavior references are reduced to nullable loids in the same way as
			// FormView above.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("ced55e3e-aab6-4e14-823c-c7ebefb2146d"))))) dataObject.DefaultViewBehavior = DefaultViewBehavior?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("1ca1b3a3-8edf-4087-8d5e-7e30ddaa75d6"))))) dataObject.DefaultBehavior = DefaultBehavior?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("2f291c96-03ca-49fe-87ea-11a3ed9a94dd"))))) dataObject.TargetAttribute = TargetAttribute?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7421e706-3a97-464c-96a3-9d56c06591f4"))))) dataObject.AllowedTargetValues = AllowedTargetValues?.Loid;
			// Each Is…Enabled flag has its own key, separate from the value it goes with, such as
			// FormatString or Rows. A table view can therefore get the flag without the value, or
			// the value without the flag.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("9bdf1235-0394-4454-9631-44e81cef3b14"))))) dataObject.IsFormatStringEnabled = IsFormatStringEnabled;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("6830a33d-a3d4-4cef-9828-04a61ba58e4d"))))) dataObject.IsRowsEnabled = IsRowsEnabled;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("873f4cbc-0d2b-4515-a99e-63659ebbd096"))))) dataObject.IsTableViewEnabled = IsTableViewEnabled;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d8214b43-7fbc-4fef-ba85-ae9342b0e31a"))))) dataObject.IsDetailsFormViewEnabled = IsDetailsFormViewEnabled;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("9f683f13-c521-46d6-a35c-b2ba762621d6"))))) dataObject.IsEmbeddedFormViewEnabled = IsEmbeddedFormViewEnabled;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("518012ef-2f64-4ee3-ba08-1b15f9972a99"))))) dataObject.IsTargetAttributeEnabled = IsTargetAttributeEnabled;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("e99cc487-bfb0-4c11-b30d-eb61b97abe89"))))) dataObject.AllowedWidgetTypes = AllowedWidgetTypes?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList();
			// These four allowed-values collections use the same Loid filtering and list building
			// as the single-line collections. Only the line layout differs.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("fc170e87-296b-4352-8070-19dfcda3c735")))))
				dataObject.AllowedValuesForAttributeForFocusedRow =
					AllowedValuesForAttributeForFocusedRow?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList();
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("bd68df75-668a-4a4b-a882-6ed12eebbc55")))))
				dataObject.AllowedValuesForAttributeForFilteredList =
					AllowedValuesForAttributeForFilteredList?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList();
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("31cbee6f-c317-4820-b0a6-a659730ed076")))))
				dataObject.AllowedValuesForTargetAttribute =
					AllowedValuesForTargetAttribute?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList();
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8b9a1d5d-743c-482b-a0d8-d67f87f60dfe")))))
				dataObject.AllowedValuesForAllowedTargetValues =
					AllowedValuesForAllowedTargetValues?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList();
			// AvailableTableViews is reduced to a Guid list with the same null-Loid filtering, and
			// is independent of the TableView reference exported above.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("cf8ef78d-5fc0-450f-88af-c2ce73c2dfcc"))))) dataObject.AvailableTableViews = AvailableTableViews?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList();
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("3bea77aa-97c9-4ef3-8c72-0eeb5f1bbaf3"))))) dataObject.ForeColor = ForeColor;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("5697e1df-8dae-49fb-b1ed-89f807da797f"))))) dataObject.BackColor = BackColor;
			// NoBorderEnabled and NoBorder are separate keys, as are the FilterByContains and
			// NoTrim pairs below, so each flag and its setting are exported independently.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7218673c-6ba0-433b-8667-46d1c54e9c0a"))))) dataObject.NoBorderEnabled = NoBorderEnabled;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("e1232ace-b4a7-48e9-8beb-a02ea9878008"))))) dataObject.NoBorder = NoBorder;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("2301b520-19d8-4cc1-91f0-ea4a597e72e5"))))) dataObject.FilterByContains = FilterByContains;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("6e963b93-3d28-4a2c-a648-249ac14a04a4"))))) dataObject.FilterByContainsEnabled = FilterByContainsEnabled;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("ef2ed4ce-12c0-4206-9215-b5ee6557920f"))))) dataObject.NoTrim = NoTrim;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8676311c-5f05-49fe-b804-7ba9744dd290"))))) dataObject.NoTrimEnabled = NoTrimEnabled;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("f4bae8a2-24d3-4f0d-b757-d7f721dc16bb"))))) dataObject.PeriodicallyUpdateValue = PeriodicallyUpdateValue;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("6385a16f-a148-4e56-9eae-015249390807"))))) dataObject.AutomaticallyCommitValue = AutomaticallyCommitValue;
			// FontName and FontSize are copied as they stand, and their Is…Enabled flags are
			// checked separately just below.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("669f1d94-e168-45f9-818e-c2dff40a2178"))))) dataObject.FontName = FontName;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("a61b07aa-19e5-4c0c-b46b-0070d080cadc"))))) dataObject.FontSize = FontSize;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4fb7bf28-1845-44f5-8c7f-af543cb7a4df"))))) dataObject.IsFontNameEnabled = IsFontNameEnabled;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("75ebb2bb-d4cf-4149-940d-4be6b07c06b0"))))) dataObject.IsFontSizeEnabled = IsFontSizeEnabled;
			// SelectedBehavior and SelectedViewBehavior are single references, so an unset one is
			// exported as a null loid.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("22f230d6-5972-418c-8fd5-b4b12eb2ffcd"))))) dataObject.SelectedBehavior = SelectedBehavior?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("34598690-0f15-4eac-a2af-b379a39add3c"))))) dataObject.SelectedViewBehavior = SelectedViewBehavior?.Loid;

			// Reached only when both lookups succeeded. The object holds the identity fields plus
			// every property whose attribute the table view accepted.
			return dataObject;
		}
	}
}
