/*
 * Persists a table view as a row of the TableView table. Each stored attribute sits in a value
 * wrapper (the v_ properties) that tracks changes and, for references, the target's Id. Columns
 * and colour attributes are loaded lazily into caches that RefreshDynamicValues clears. The same
 * values travel through database reads and writes, XML import and export, data objects and JSON.
 * Bulk changes run inside quiet or batch mode, which each method always leaves again in a finally
 * block. Static helpers at the end build queries typed to TableView.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.GermanGrammar;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;
using FormViews = de.ixvivia.Charis.Objects.Names.FormViews;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract class TableViewBase : Abstract.Object {

	/// <summary>
	/// Cache behind Columns; null means not loaded yet. The first read of Columns fills it from the
	/// database, and RefreshDynamicValues sets it back to null so the next read reloads.
	/// </summary>
	protected IList<TableViewColumn> columns = null;
	/// <summary>
	/// Cache behind ColorAttributes, filled from the subclass's GetColorAttributes on first read
	/// and cleared by RefreshDynamicValues.
	/// </summary>
	protected IList<Attribute> colorAttributes = null;

	/// <summary>
	/// Supplied by subclasses; GetColorAttributes feeds the ColorAttributes cache, which XML import
	/// also searches to resolve ForegroundColor and BackgroundColor.
	/// </summary>
	public abstract string GenerateColumns(IObjectAdministration admin);
	public abstract string DeleteAllColumns(IObjectAdministration admin);
	public abstract IList<Attribute> GetColorAttributes();

	/// <summary>
	/// Same value as the static TableName below.
	/// </summary>
	public override string DbTableName { get { return "TableView"; } }

	/// <summary>
	/// With no name the base text is used; this string also labels progress messages and the
	/// duration log in DeepLoad.
	/// </summary>
	public override string ToString() {
		if (Name != null) {
			return Name.ToString();
		}
		return base.ToString();
	}

	/// <summary>
	/// Creates an empty item for a list-valued attribute named by the caller. Columns entries are
	/// created as compositions linked through "TableView", colour attributes as free objects, and
	/// any other name returns null.
	/// </summary>
	public override 	Abstract.Object AddObjectFor(string attributeName)
	{
		switch(attributeName)
		{
			case "ColorAttributes": return NewObject<Attribute>();
			case "Columns":  return NewComposition<TableViewColumn>("TableView");
			default: return null;
		}
	}

	/// <summary>
	/// The ObjectList ties the form to Columns and SelectedTableViewColumn so the form can move
	/// between sibling columns. This and the other column actions below always return null.
	/// </summary>
	public virtual 	string OpenColumn(IObjectAdministration admin, TableViewColumn targetObject)
	{
		admin.ShowObject(targetObject, FormViews.TableViewColumn.TableViewColumn_, new ObjectList<TableViewColumn>(admin, this, Attributes.TableView.Columns, Attributes.TableView.SelectedTableViewColumn, FormViews.TableViewColumn.TableViewColumn_));
		return null;
	}

	public virtual 	string CreateColumn(IObjectAdministration admin)
	{
		// The new column is selected before the form opens, so the list context starts on it.
		var newObject = NewComposition<TableViewColumn>("TableView");
		SelectedTableViewColumn = newObject;
		admin.ShowObject(newObject, FormViews.TableViewColumn.TableViewColumn_, new ObjectList<TableViewColumn>(admin, this, Attributes.TableView.Columns, Attributes.TableView.SelectedTableViewColumn, FormViews.TableViewColumn.TableViewColumn_));
		return null;
	}

	/// <summary>
	/// A null target is ignored; otherwise only the column's database row is deleted here.
	/// </summary>
	public virtual 	string DeleteColumn(IObjectAdministration admin, TableViewColumn targetObject)
	{
		if(targetObject != null)
		{
			targetObject.DeleteInDatabase();
		}
		return null;
	}

	/// <summary>
	/// When Columns is null nothing is moved; otherwise the list's own MoveUp reorders it.
	/// </summary>
	public virtual 	string MoveUpColumn(IObjectAdministration admin, TableViewColumn targetObject)
	{
		Columns?.MoveUp(targetObject);
		return null;
	}

	public virtual 	string MoveDownColumn(IObjectAdministration admin, TableViewColumn targetObject)
	{
		Columns?.MoveDown(targetObject);
		return null;
	}

	/// <summary>
	/// Counts this object plus each column's own count. With three columns that each report 1, the
	/// result is 1 + 3 = 4.
	/// </summary>
	public int GetCompositionObjectsCount() {
		var n = 1;
		n += Columns?.Sum(x=>x.GetCompositionObjectsCount()) ?? 0;
		return n;
	}

	/// <summary>
	/// Copies every attribute value from source and replaces this object's columns with fresh
	/// copies. The observer counts this object once, and each column copy reports to it through its
	/// own DeepCopyFrom. With a null source every value becomes null and no columns are copied.
	/// </summary>
	public virtual 	void DeepCopyFrom(TableView source, ProgressObserver progressObserver = null)
	{
		progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
		base.DeepCopyFrom(source);
		StartQuietMode();
		try
		{
			Name = source?.Name;
			ForegroundColor = source?.ForegroundColor;
			BackgroundColor = source?.BackgroundColor;
			Comment = source?.Comment;
			DynamicRowHeight = source?.DynamicRowHeight;
			AlwaysShowSearchField = source?.AlwaysShowSearchField;
			Hidden = source?.Hidden;
			// Takes over the same column object the source has selected, not one of the copies
			// made below.
			SelectedTableViewColumn = source?.SelectedTableViewColumn;

			// Existing columns are deleted first, so afterwards only copies of the source's
			// columns remain.
			DeleteAllColumns();
			CopyColumnsFrom(source?.Columns, progressObserver);
		} finally {
			StopQuietMode();
		}
	}

	/// <summary>
	/// Deletes the row of each column currently in the Columns list; the cached list object itself
	/// is kept as it is.
	/// </summary>
	public 	void DeleteAllColumns()
	{
		if(Columns == null) {
			return;
		}
		foreach(var obj in Columns) {
			obj.DeleteInDatabase();
		}
	}

	/// <summary>
	/// A null list copies nothing. Each source column becomes a new composition that is
	/// deep-copied, linked back to this object and written at once. The "as" cast yields null if
	/// this object is not a TableView.
	/// </summary>
	public 	void CopyColumnsFrom(IList<TableViewColumn> sourceComps, ProgressObserver progressObserver = null)
	{
		if(sourceComps == null) {
			return;
		}
		foreach(var sourceComp in sourceComps) {
			var newObj = NewComposition<TableViewColumn>("TableView");
			newObj.DeepCopyFrom(sourceComp, progressObserver);
			newObj.TableView = this as TableView;
			newObj.WriteToDatabase(true);
		}
	}

	/// <summary>
	/// Loads the base values and then deep-loads every column. The duration from t0 is logged in
	/// the finally block, labelled with ToString, even when a column throws.
	/// </summary>
	public override void DeepLoad()
	{
		var t0 = DateTime.Now;
		base.DeepLoad();
		StartQuietMode();
		try
		{
			// Attribute values
			if(Id == null) {
				doNothing();
			}
			if(Loid == null) {
				doNothing();
			}
			if(CreatedOn == null) {
				doNothing();
			}
			if(UpdatedOn == null) {
				doNothing();
			}
			if(SortKey == null) {
				doNothing();
			}
			if(Entity == null) {
				doNothing();
			}
			if(Name == null) {
				doNothing();
			}
			if(ForegroundColor == null) {
				doNothing();
			}
			if(BackgroundColor == null) {
				doNothing();
			}
			if(Comment == null) {
				doNothing();
			}
			if(DynamicRowHeight == null) {
				doNothing();
			}
			if(AlwaysShowSearchField == null) {
				doNothing();
			}
			if(Hidden == null) {
				doNothing();
			}
			if(SelectedTableViewColumn == null) {
				doNothing();
			}
			// Compositions
			if(Columns != null) {
				foreach(var composition in Columns) {
					composition.DeepLoad();
				}
			}
		} finally {
			StopQuietMode();
			var method = System.Reflection.MethodBase.GetCurrentMethod();
			if(method != null) {
				Tracing.Log.LogDuration(method, t0, ToString());
			}
		}
	}

	/// <summary>
	/// One wrapper per stored attribute, each named after its database column. The selection
	/// wrapper is the only one built with true as its last argument. It is also the only one that
	/// the database read and write methods below leave out and that ResetTransientValues clears.
	/// </summary>
	protected TableViewBase()
	{
		v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false, false);
		v_Name = new StringValue(this, "Name", false);
		v_ForegroundColor = new ReferenceByIdValue<Attribute>(this, "ForegroundColor", false, false);
		v_BackgroundColor = new ReferenceByIdValue<Attribute>(this, "BackgroundColor", false, false);
		v_Comment = new StringValue(this, "Comment", false);
		v_DynamicRowHeight = new BooleanValue(this, "DynamicRowHeight", false);
		v_AlwaysShowSearchField = new BooleanValue(this, "AlwaysShowSearchField", false);
		v_Hidden = new BooleanValue(this, "Hidden", false);
		v_SelectedTableViewColumn = new ReferenceByIdValue<TableViewColumn>(this, "SelectedTableViewColumn", false, true);
	}

	// Entity
	public Entity Entity { get { return v_Entity._Value; } set { if(!Equals(v_Entity._Value, value)) { v_Entity._Value = value; } } }
	/// <summary>
	/// Reference setters such as Entity's assign only when Equals reports a different object, so
	/// setting the same object again leaves the wrapper untouched.
	/// </summary>
	public ReferenceByIdValue<Entity> v_Entity { get ; } = null!;

	// Name
	public string Name { get { return v_Name._Value; } set { v_Name._Value = value; } }
	/// <summary>
	/// String and boolean setters assign unconditionally, unlike the reference setters.
	/// </summary>
	public StringValue v_Name { get ; } = null!;

	// ColorAttributes
	public IList<Attribute> ColorAttributes { get {
			// Because ??= stores whatever GetColorAttributes returns, a null result leaves the
			// cache empty and the next read calls it again.
			return colorAttributes ??= GetColorAttributes(); 
	} }

	// ForegroundColor
	public Attribute ForegroundColor { get { return v_ForegroundColor._Value; } set { if(!Equals(v_ForegroundColor._Value, value)) { v_ForegroundColor._Value = value; } } }
	public ReferenceByIdValue<Attribute> v_ForegroundColor { get ; } = null!;

	// BackgroundColor
	public Attribute BackgroundColor { get { return v_BackgroundColor._Value; } set { if(!Equals(v_BackgroundColor._Value, value)) { v_BackgroundColor._Value = value; } } }
	public ReferenceByIdValue<Attribute> v_BackgroundColor { get ; } = null!;

	// Comment
	public string Comment { get { return v_Comment._Value; } set { v_Comment._Value = value; } }
	public StringValue v_Comment { get ; } = null!;

	// Columns
	public IList<TableViewColumn> Columns { get {
			// Loads the columns whose "TableView" column equals this object's Id, using this
			// object's DbSettings. A null result is not cached, so the query runs again on the
			// next read.
			return columns ??= ObjectsByValue<TableViewColumn>("TableView", this.Id, DbSettings);
	} }

	// DynamicRowHeight
	public bool? DynamicRowHeight { get { return v_DynamicRowHeight._Value; } set { v_DynamicRowHeight._Value = value; } }
	public BooleanValue v_DynamicRowHeight { get ; } = null!;

	// AlwaysShowSearchField
	public bool? AlwaysShowSearchField { get { return v_AlwaysShowSearchField._Value; } set { v_AlwaysShowSearchField._Value = value; } }
	public BooleanValue v_AlwaysShowSearchField { get ; } = null!;

	// Hidden
	public bool? Hidden { get { return v_Hidden._Value; } set { v_Hidden._Value = value; } }
	public BooleanValue v_Hidden { get ; } = null!;

	// SelectedTableViewColumn
	public TableViewColumn SelectedTableViewColumn { get { return v_SelectedTableViewColumn._Value; } set { if(!Equals(v_SelectedTableViewColumn._Value, value)) { v_SelectedTableViewColumn._Value = value; } } }
	/// <summary>
	/// Transient selection state: it is not saved to the database and ResetTransientValues clears
	/// it.
	/// </summary>
	public ReferenceByIdValue<TableViewColumn> v_SelectedTableViewColumn { get ; } = null!;

	/// <summary>
	/// A change here is also reported to the owning entity, if one is set.
	/// </summary>
	public override void OnAmended()
	{
		base.OnAmended();
		Entity?.OnAmended();
	}

	/// <summary>
	/// Returns on the first changed wrapper. Only the eight stored attributes and the base are
	/// checked; the selection wrapper is not consulted.
	/// </summary>
	public override bool IsAmended()
	{
		if(base.IsAmended()) {
			return true;
		}
		if(v_Entity.IsAmended()) {
			return true;
		}
		if(v_Name.IsAmended()) {
			return true;
		}
		if(v_ForegroundColor.IsAmended()) {
			return true;
		}
		if(v_BackgroundColor.IsAmended()) {
			return true;
		}
		if(v_Comment.IsAmended()) {
			return true;
		}
		if(v_DynamicRowHeight.IsAmended()) {
			return true;
		}
		if(v_AlwaysShowSearchField.IsAmended()) {
			return true;
		}
		if(v_Hidden.IsAmended()) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Every wrapper, including the selection, is reinitialised after the base values.
	/// </summary>
	public override void ReinitValues()
	{
		base.ReinitValues();
		v_Entity.Reinit();
		v_Name.Reinit();
		v_ForegroundColor.Reinit();
		v_BackgroundColor.Reinit();
		v_Comment.Reinit();
		v_DynamicRowHeight.Reinit();
		v_AlwaysShowSearchField.Reinit();
		v_Hidden.Reinit();
		v_SelectedTableViewColumn.Reinit();
	}

	/// <summary>
	/// The selection is the only transient value this class adds.
	/// </summary>
	public override void ResetTransientValues()
	{
		base.ResetTransientValues();
		SelectedTableViewColumn = null;
	}

	protected override void WriteSingleValueCompositions() {
		base.WriteSingleValueCompositions();
	}

	/// <summary>
	/// Deleting this object also deletes every column's database row, after the base compositions.
	/// </summary>
	protected override void DeleteCompositions() {
		base.DeleteCompositions();
		if(Columns != null) {
			foreach(var obj in Columns) {
				obj.DeleteInDatabase();
			}
		}
	}

	/// <summary>
	/// Dropping both caches makes the next read of Columns or ColorAttributes query again; the
	/// referenced entity is refreshed as well.
	/// </summary>
	protected override void RefreshDynamicValues()
	{
		base.RefreshDynamicValues();
		colorAttributes = null;
		columns = null;
		Entity?.Refresh();
	}

	/// <summary>
	/// Only keys present in the row are assigned, so a partial dictionary leaves the other values
	/// as they are. Assignments are quiet, and the selection has no column, so it is never read
	/// here.
	/// </summary>
	protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
	{
		base.UpdateObjectFromPersistentValues(value);
		if(value.ContainsKey("Entity")) { v_Entity.AssignValueQuietly(value["Entity"], "Entity"); }
		if(value.ContainsKey("Name")) { v_Name.AssignValueQuietly(value["Name"], "Name"); }
		if(value.ContainsKey("ForegroundColor")) { v_ForegroundColor.AssignValueQuietly(value["ForegroundColor"], "ForegroundColor"); }
		if(value.ContainsKey("BackgroundColor")) { v_BackgroundColor.AssignValueQuietly(value["BackgroundColor"], "BackgroundColor"); }
		if(value.ContainsKey("Comment")) { v_Comment.AssignValueQuietly(value["Comment"], "Comment"); }
		if(value.ContainsKey("DynamicRowHeight")) { v_DynamicRowHeight.AssignValueQuietly(value["DynamicRowHeight"], "DynamicRowHeight"); }
		if(value.ContainsKey("AlwaysShowSearchField")) { v_AlwaysShowSearchField.AssignValueQuietly(value["AlwaysShowSearchField"], "AlwaysShowSearchField"); }
		if(value.ContainsKey("Hidden")) { v_Hidden.AssignValueQuietly(value["Hidden"], "Hidden"); }
	}

	/// <summary>
	/// These names must match the parameter names added in AddUpdateCommandParameters, so that each
	/// assignment finds its value.
	/// </summary>
	protected override void AddUpdateAssignments(List<string> assignments)
	{
		base.AddUpdateAssignments(assignments);
		AddUpdateAssignment(assignments, "Entity");
		AddUpdateAssignment(assignments, "Name");
		AddUpdateAssignment(assignments, "ForegroundColor");
		AddUpdateAssignment(assignments, "BackgroundColor");
		AddUpdateAssignment(assignments, "Comment");
		AddUpdateAssignment(assignments, "DynamicRowHeight");
		AddUpdateAssignment(assignments, "AlwaysShowSearchField");
		AddUpdateAssignment(assignments, "Hidden");
	}

	/// <summary>
	/// References are stored by the wrapper's Id, not by Loid or by the object.
	/// </summary>
	protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
	{
		base.AddUpdateCommandParameters(parameters);
		AddDbParameter(parameters, "Entity", v_Entity.Id);
		AddDbParameter(parameters, "Name", Name);
		AddDbParameter(parameters, "ForegroundColor", v_ForegroundColor.Id);
		AddDbParameter(parameters, "BackgroundColor", v_BackgroundColor.Id);
		AddDbParameter(parameters, "Comment", Comment);
		AddDbParameter(parameters, "DynamicRowHeight", DynamicRowHeight);
		AddDbParameter(parameters, "AlwaysShowSearchField", AlwaysShowSearchField);
		AddDbParameter(parameters, "Hidden", Hidden);
	}

	/// <summary>
	/// Applies child elements by tag name in document order; unknown tags are ignored. Everything
	/// runs in quiet mode, and ExecuteSubsequentTasks runs once after all children.
	/// </summary>
	public override void UpdateFromXml(XmlNode node)
	{
		base.UpdateFromXml(node);
		StartQuietMode();
		try
		{
			foreach (XmlNode childNode in node.ChildNodes)
			{
				// References prefer the element's Loid attribute and fall back to matching its
				// text as a name. For example, an Entity element with a Loid that matches no row
				// is looked up by its inner text. If the Loid attribute is missing or empty, the
				// reference becomes null whatever the text says.
				var loidAttribute = childNode.Attributes?["Loid"]?.Value;
				var innerText = childNode.InnerText;
				switch (childNode.Name)
				{
					// An empty text clears the Loid; the object is updated in the database
					// immediately afterwards.
					case "Loid": Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText); UpdateObjectInDatabase(); break;
					case "Entity": Entity = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute)) 
							?? ObjectByValue<Entity>("Name", innerText) : null; break;
					case "Name": Name = innerText; break;
					// Colours are resolved only among this view's ColorAttributes, first by Loid
					// and then by name, never across the whole database.
					case "ForegroundColor": ForegroundColor = !string.IsNullOrEmpty(loidAttribute) ? ColorAttributes?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) 
							?? ColorAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)) : null; break;
					case "BackgroundColor": BackgroundColor = !string.IsNullOrEmpty(loidAttribute) ? ColorAttributes?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) 
							?? ColorAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)) : null; break;
					case "Comment": Comment = innerText; break;
					case "Columns":
					{
						// This object is updated in the database before its columns are matched,
						// and the columns are then linked back to it.
						UpdateObjectInDatabase();
						// Every existing column starts as a deletion candidate, and each matched
						// node takes its column off the list. Example: existing columns A, B and C
						// with nodes for A and D; A is updated, D is created, and B and C are
						// deleted.
						var deletionCandidates = Columns.Cast<Abstract.Object>().ToList();
						foreach (XmlNode compositionNode in childNode.ChildNodes) {
							var loid = compositionNode.GetChildNodeValue("Loid");
							var name = compositionNode.GetChildNodeValue("Name");
							// A column is matched by Loid, then by Name, and otherwise a new
							// composition is created.
							var comp = (!string.IsNullOrEmpty(loid) ? base.CompositionByValue<TableViewColumn>("TableView", "Loid", Guid.Parse(loid)) : null)
							?? base.CompositionByValue<TableViewColumn>("TableView", "Name", name) ?? NewComposition<TableViewColumn>("TableView");
							deletionCandidates.Remove(comp);
							comp.UpdateFromXml(compositionNode);
							comp.TableView = this as TableView;
							comp.UpdateObjectInDatabase();
						}
						foreach (var candidate in deletionCandidates) {
							candidate.DeleteInDatabase();
						}
						break;
					}
					// An empty text gives null. Otherwise bool.Parse accepts "true" or "false" in
					// any letter case, and any other text throws.
					case "DynamicRowHeight": DynamicRowHeight = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : null; break;
					case "AlwaysShowSearchField": AlwaysShowSearchField = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : null; break;
					case "Hidden": Hidden = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : null; break;
					case "SelectedTableViewColumn": SelectedTableViewColumn = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<TableViewColumn>("Loid", Guid.Parse(loidAttribute)) 
							?? ObjectByValue<TableViewColumn>("Name", innerText) : null; break;
				}
			}
			ExecuteSubsequentTasks();
		} finally {
			StopQuietMode();
		}
	}

	/// <summary>
	/// ColorAttributes is written out even though UpdateFromXml has no case for it. Columns go
	/// through IncludeElement, unlike the other elements.
	/// </summary>
	public override void WriteXml(XmlWriter writer)
	{
		base.WriteXml(writer);
		writer.WriteElement("Entity", Entity);
		writer.WriteElement("Name", Name);
		writer.WriteElement("ColorAttributes", ColorAttributes?.Select(x => (Abstract.Object)x)?.ToArray());
		writer.WriteElement("ForegroundColor", ForegroundColor);
		writer.WriteElement("BackgroundColor", BackgroundColor);
		writer.WriteElement("Comment", Comment);
		writer.IncludeElement("Columns", Columns?.Select(x => (Abstract.Object)x)?.ToArray());
		writer.WriteElement("DynamicRowHeight", DynamicRowHeight);
		writer.WriteElement("AlwaysShowSearchField", AlwaysShowSearchField);
		writer.WriteElement("Hidden", Hidden);
		writer.WriteElement("SelectedTableViewColumn", SelectedTableViewColumn);
	}

	#nullable enable
	/// <summary>
	/// The identity fields are always filled. Every other field is filled only when the form view
	/// reports that it needs the attribute, which is found by a fixed Loid on an entity also
	/// fetched by a fixed Loid. If the form view or the entity is missing, or the entity has no
	/// attributes, only the identity fields are set. An attribute Loid that matches nothing passes
	/// null to NeedsDataFor.
	/// </summary>
	public DataObjects.TableView ToLightWeightDataObjectForFormView(Guid formViewLoid)
	{
		var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
		var obj = new DataObjects.TableView();
		obj.Id = Id;
		obj.Loid = Loid;
		obj.CreatedOn = CreatedOn;
		obj.UpdatedOn = UpdatedOn;
		obj.SortKey = SortKey;
		if(formView == null) {
			return obj;
		}
		var entity = EntityBase.ObjectByLoid(new Guid("89749375-22e5-46d2-ba15-7494b7eb962d"), DatabaseSettings.ModelDatabase);
		if(entity?.Attributes == null || !entity.Attributes.Any()) {
			return obj;
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("4c9cc161-bd78-4aea-ad37-5c2ea717ff70"))))) {
			obj.Entity = Entity?.Loid;
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("69b67c2f-0fdf-42ba-b1d6-d9785506e355"))))) {
			obj.Name = Name;
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("6e2d477e-f92f-4149-a3fe-94f8600d6f28"))))) {
			// List references are reduced to their Loids, and items without a Loid are skipped.
			obj.ColorAttributes = ColorAttributes?.Where(x=>x.Loid != null).Select(x=>x.Loid.Value).ToList();
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("597a0f1d-da80-4537-8946-88dd50eb37b2"))))) {
			obj.ForegroundColor = ForegroundColor?.Loid;
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("05079f1c-d88c-4cdf-8a30-322ed31afe11"))))) {
			obj.BackgroundColor = BackgroundColor?.Loid;
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("a7393a4e-ec53-49cb-b802-c7047f8594a4"))))) {
			obj.Comment = Comment;
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("676875ba-03bd-420d-8e1c-33cb6d3a55e7"))))) {
			obj.Columns = Columns?.Where(x=>x.Loid != null).Select(x=>x.Loid.Value).ToList();
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("560ae4e6-11c0-4a5b-9aa8-6a45ba6eaa21"))))) {
			obj.DynamicRowHeight = DynamicRowHeight;
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("4f97e71e-7377-4c9f-a9b9-ed81c3278919"))))) {
			obj.AlwaysShowSearchField = AlwaysShowSearchField;
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("ab536ce2-9ae0-4b8e-aaeb-e412a313b477"))))) {
			obj.Hidden = Hidden;
		}
		if(formView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("0b8d8796-0d6e-4822-b031-966143a9f6ae"))))) {
			obj.SelectedTableViewColumn = SelectedTableViewColumn?.Loid;
		}
		return obj;
	}
	#nullable disable

	#nullable enable
	/// <summary>
	/// Works like the form-view variant, but the choice of fields comes from the table view found
	/// by tableViewLoid.
	/// </summary>
	public DataObjects.TableView ToLightWeightDataObjectForTableView(Guid tableViewLoid)
	{
		var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
		var obj = new DataObjects.TableView();
		obj.Id = Id;
		obj.Loid = Loid;
		obj.CreatedOn = CreatedOn;
		obj.UpdatedOn = UpdatedOn;
		obj.SortKey = SortKey;
		if(tableView == null) {
			return obj;
		}
		var entity = EntityBase.ObjectByLoid(new Guid("89749375-22e5-46d2-ba15-7494b7eb962d"), DatabaseSettings.ModelDatabase);
		if(entity?.Attributes == null || !entity.Attributes.Any()) {
			return obj;
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("4c9cc161-bd78-4aea-ad37-5c2ea717ff70"))))) {
			obj.Entity = Entity?.Loid;
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("69b67c2f-0fdf-42ba-b1d6-d9785506e355"))))) {
			obj.Name = Name;
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("6e2d477e-f92f-4149-a3fe-94f8600d6f28"))))) {
			obj.ColorAttributes = ColorAttributes?.Where(x=>x.Loid != null).Select(x=>x.Loid.Value).ToList();
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("597a0f1d-da80-4537-8946-88dd50eb37b2"))))) {
			obj.ForegroundColor = ForegroundColor?.Loid;
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("05079f1c-d88c-4cdf-8a30-322ed31afe11"))))) {
			obj.BackgroundColor = BackgroundColor?.Loid;
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("a7393a4e-ec53-49cb-b802-c7047f8594a4"))))) {
			obj.Comment = Comment;
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("676875ba-03bd-420d-8e1c-33cb6d3a55e7"))))) {
			obj.Columns = Columns?.Where(x=>x.Loid != null).Select(x=>x.Loid.Value).ToList();
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("560ae4e6-11c0-4a5b-9aa8-6a45ba6eaa21"))))) {
			obj.DynamicRowHeight = DynamicRowHeight;
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("4f97e71e-7377-4c9f-a9b9-ed81c3278919"))))) {
			obj.AlwaysShowSearchField = AlwaysShowSearchField;
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("ab536ce2-9ae0-4b8e-aaeb-e412a313b477"))))) {
			obj.Hidden = Hidden;
		}
		if(tableView.NeedsDataFor(entity.Attributes.FirstOrDefault(x=>Equals(x.Loid, new Guid("0b8d8796-0d6e-4822-b031-966143a9f6ae"))))) {
			obj.SelectedTableViewColumn = SelectedTableViewColumn?.Loid;
		}
		return obj;
	}
	#nullable disable

	/// <summary>
	/// Carries only the identity fields and Name, with no references or lists.
	/// </summary>
	public DataObjects.TableView ToLightWeightDataObject()
	{
		var obj = new DataObjects.TableView();
		obj.Id = Id;
		obj.Loid = Loid;
		obj.CreatedOn = CreatedOn;
		obj.UpdatedOn = UpdatedOn;
		obj.SortKey = SortKey;
		obj.Name = Name;
		return obj;
	}

	/// <summary>
	/// A full copy in which references and lists become Loids; list items without a Loid are
	/// dropped.
	/// </summary>
	public DataObjects.TableView ToDataObject()
	{
		var obj = new DataObjects.TableView();
		obj.Id = Id;
		obj.Loid = Loid;
		obj.CreatedOn = CreatedOn;
		obj.UpdatedOn = UpdatedOn;
		obj.SortKey = SortKey;
		obj.Entity = Entity == null ? null : Entity.Loid;
		obj.Name = Name;
		obj.ColorAttributes = ColorAttributes?.Where(x=>x.Loid != null).Select(x=>x.Loid.Value).ToList() ;
		obj.ForegroundColor = ForegroundColor == null ? null : ForegroundColor.Loid;
		obj.BackgroundColor = BackgroundColor == null ? null : BackgroundColor.Loid;
		obj.Comment = Comment;
		obj.Columns = Columns?.Where(x=>x.Loid != null).Select(x=>x.Loid.Value).ToList() ;
		obj.DynamicRowHeight = DynamicRowHeight;
		obj.AlwaysShowSearchField = AlwaysShowSearchField;
		obj.Hidden = Hidden;
		obj.SelectedTableViewColumn = SelectedTableViewColumn == null ? null : SelectedTableViewColumn.Loid;
		return obj;
	}

	/// <summary>
	/// A null in Loid, CreatedOn or UpdatedOn keeps the current value. Every other field is
	/// overwritten, so a null there clears it, and references are resolved by Loid. Batch mode
	/// groups the changes and is always left in the finally block.
	/// </summary>
	public void UpdateFromDataObject(DataObjects.TableView from)
	{
		StartBatchMode();
		try
		{
			Loid = from.Loid ?? Loid;
			CreatedOn = from.CreatedOn ?? CreatedOn;
			UpdatedOn = from.UpdatedOn ?? UpdatedOn;
			Entity = ObjectByLoid<Entity>(from.Entity);
			Name = from.Name;
			ForegroundColor = ObjectByLoid<Attribute>(from.ForegroundColor);
			BackgroundColor = ObjectByLoid<Attribute>(from.BackgroundColor);
			Comment = from.Comment;
			DynamicRowHeight = from.DynamicRowHeight;
			AlwaysShowSearchField = from.AlwaysShowSearchField;
			Hidden = from.Hidden;
			SelectedTableViewColumn = ObjectByLoid<TableViewColumn>(from.SelectedTableViewColumn);
		} finally {
			StopBatchMode();
		}
	}

	/// <summary>
	/// A null or empty string returns null. Reference Loids come from keys with a "Loid" suffix,
	/// and Id is not read. Any exception, such as malformed JSON, is logged together with the input
	/// and null is returned.
	/// </summary>
	public static new DataObjects.TableView Deserialize(string json)
	{
		if (string.IsNullOrEmpty(json))
			return null;

		try {
			using JsonDocument document = JsonDocument.Parse(json);
			var rootElement = document.RootElement;
			return new DataObjects.TableView {
				Loid = rootElement.GetGuidValue("Loid"),
				CreatedOn = rootElement.GetInstantValue("CreatedOn"),
				UpdatedOn = rootElement.GetInstantValue("UpdatedOn"),
				SortKey = rootElement.GetIntegerValue("SortKey"),
				Entity = rootElement.GetGuidValue("EntityLoid"),
				Name = rootElement.GetStringValue("Name"),
				ForegroundColor = rootElement.GetGuidValue("ForegroundColorLoid"),
				BackgroundColor = rootElement.GetGuidValue("BackgroundColorLoid"),
				Comment = rootElement.GetStringValue("Comment"),
				DynamicRowHeight = rootElement.GetBooleanValue("DynamicRowHeight"),
				AlwaysShowSearchField = rootElement.GetBooleanValue("AlwaysShowSearchField"),
				Hidden = rootElement.GetBooleanValue("Hidden"),
				SelectedTableViewColumn = rootElement.GetGuidValue("SelectedTableViewColumnLoid") };
		}
		catch (Exception e) {
			Tracing.Log.Error(e, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
			return null;
		}
	}

	#region Static members
	/// <summary>
	/// The constants below describe the persistent layout. ColumnNames feeds
	/// GetColumnNamesAsString, and the selection is not among the columns.
	/// </summary>
	public static readonly string TableName = "TableView";
	public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "Name", "ForegroundColor", "BackgroundColor", "Comment", "DynamicRowHeight", "AlwaysShowSearchField", "Hidden" };
	public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "Name", "ForegroundColor", "BackgroundColor", "Comment", "DynamicRowHeight", "AlwaysShowSearchField", "Hidden" };
				public static readonly string[] CompositionPropertyNames = { "Columns" };
			/// <summary>
			/// Name matches the fallback lookups that XML import uses when a Loid finds nothing.
			/// </summary>
			public static readonly string IdentifyingAttributeName = "Name";

		public override string EntityName { get { return "table view"; } }
	public override string EntityTechnicalName { get { return "TableView"; } }
	public override bool IsModelData { get { return false; } }
	/// <summary>
	/// Prefix "x" turns each column into a form like x.[Id], and the parts are joined by
	/// ToCommaSeparatedString.
	/// </summary>
	public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
	public static new TableView NewObject() => NewObject<TableView>();
	/// <summary>
	/// Maps "display text plus technical Id" to Id. It covers all objects, or only those whose
	/// inverse attribute column equals the target's Id; a target that is not an object gives a null
	/// Id. Objects without an Id are skipped, and duplicate keys make ToDictionary throw.
	/// </summary>
	public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) => (string.IsNullOrEmpty(inverseAttributeName)
		? AllObjects()
		: ObjectsByValue<TableView>(inverseAttributeName, (inverseAttributeTarget as Abstract.Object)?.Id))
		.Where(x=>x.Id != null)
		.ToDictionary(x=>$"{x} {x.v_Id.ToTechnicalString()}", x=>x.Id ?? default);
	public static new IList<TableView> AllObjects(DatabaseSettings settings = null) => AllObjects<TableView>(settings);
	/// <summary>
	/// Returns at most ten rows, ordered by UpdatedOn and then Id. The joins and conditions are
	/// inserted as given, and "1=1" lets each condition begin with "and". The known-up-to values go
	/// to the base helper, which adds its own condition.
	/// </summary>
	public static IList<TableView> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => ObjectsUsingSql<TableView>($@"select top 10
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
	public static new TableView ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<TableView>(id, settings);
	public static new TableView ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<TableView>(loid, settings);
	public static new TableView OwnObject() => OwnObject<TableView>();

	// The BuildSelectStatement base class methods are overridden in order to make them
	// visible within the TableView class without the need to specify the class name.

	public static new IList<TableView> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<TableView>(columnName, value);
	public static new IList<TableView> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<TableView>(columnName, value);
	public static new IList<TableView> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<TableView>(columnName, value);
	public static new IList<TableView> ObjectsByValue(string columnName, int? value) => ObjectsByValue<TableView>(columnName, value);
	public static new IList<TableView> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<TableView>(columnName, value);
	public static new IList<TableView> ObjectsByValue(string columnName, string value) => ObjectsByValue<TableView>(columnName, value);
	public static new IList<TableView> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<TableView>(sql, settings);

	/// <summary>
	/// The value is cast with "as string", so a non-string value becomes null.
	/// </summary>
	public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(TableView), new LikeCondition(columnName, value as string));
	public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(TableView), new EqualCondition(new EqualColumn(columnName), value));
	public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(TableView), condition);
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(TableView), condition, orderByColumns);
	/// <summary>
	/// A single order column is wrapped in a one-element array, and a null order column stays null.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(TableView), condition, orderByColumns == null ? null : new OrderByColumn[]{orderByColumns}, name);
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(TableView), condition, orderByColumns);
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(TableView), condition, orderByColumns, tableNameInSql);

	#endregion
}
