/*
 * Base class for a persisted object stored in the AdministrationOfFormViews table, holding an
 * owner, a search string, an entity, two privilege references and a selected form view. Each
 * reference sits in a v_ value wrapper; the public properties read and write through it. The same
 * fields move between the database row (UpdateObjectFromPersistentValues, AddUpdateAssignments,
 * AddUpdateCommandParameters), XML (WriteXml, UpdateFromXml) and the DataObjects transfer type
 * (ToDataObject, UpdateFromDataObject, Deserialize). Three derived values (allowed privileges,
 * user message, form views) come from abstract methods, are cached in fields, and are cleared by
 * RefreshDynamicValues. Each override calls its base method first, and static helpers wrap the
 * generic queries for this type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

#nullable disable

namespace de.ixvivia.Charis.Objects.Objects {

#pragma warning disable CS0618 // Type or member is obsolete
	public abstract class AdministrationOfFormViewsBase : Object {

		/// <summary>
		/// Cache for AllowedPrivileges; null means not yet computed. RefreshDynamicValues sets it
		/// back to null.
		/// </summary>
		protected IList<Privilege> allowedPrivileges = null;

		/// <summary>
		/// Cache for UserMessage. A null result from GetUserMessage is not cached, so the next read
		/// calls GetUserMessage again.
		/// </summary>
		protected string cachedUserMessage = null;

		/// <summary>
		/// Cache for FormViews. It is filled on first read and cleared by RefreshDynamicValues.
		/// </summary>
		protected IList<FormView> formViews = null;

		public abstract string ExportAsXml(IObjectAdministration admin);

		public abstract string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter);

		public abstract string MigrateToAttributeForFocusedRow(IObjectAdministration admin);

		public abstract IList<Privilege> GetAllowedPrivileges();

		public abstract string GetUserMessage();

		public abstract IList<FormView> GetFormViews();

		public override string DbTableName => "AdministrationOfFormViews";

		/// <summary>
		/// Supplies a new element for the two collection attributes and null for any other name.
		/// For example, "FormViews" yields a fresh FormView, and "Owner" yields null.
		/// </summary>
		public override Object AddObjectFor(string attributeName) {
			switch (attributeName) {
				case "AllowedPrivileges":
					return NewObject<Privilege>();
				case "FormViews":
					return NewObject<FormView>();
				default:
					return null;
			}
		}

		/// <summary>
		/// Shows the given form view with an ObjectList bound to this object's FormViews and
		/// SelectedFormView attributes. Returns null in every case.
		/// </summary>
		public virtual string OpenFormView(IObjectAdministration admin, FormView targetObject) {
			admin.ShowObject(targetObject, Names.FormViews.FormView.FormView_, new ObjectList<FormView>(admin, this, Names.Attributes.AdministrationOfFormViews.FormViews, Names.Attributes.AdministrationOfFormViews.SelectedFormView, Names.FormViews.FormView.FormView_), null);
			return null;
		}

		/// <summary>
		/// Selects the new view before showing it, so the ObjectList starts on it. The new view is
		/// created but not added to FormViews here.
		/// </summary>
		public virtual string CreateFormView(IObjectAdministration admin) {
			FormView formView = NewObject<FormView>();
			SelectedFormView = formView;
			admin.ShowObject(formView, "form view", new ObjectList<FormView>(admin, this, Names.Attributes.AdministrationOfFormViews.FormViews, Names.Attributes.AdministrationOfFormViews.SelectedFormView, Names.FormViews.FormView.FormView_), null);
			return null;
		}

		/// <summary>
		/// A null target is ignored. The cached formViews list is not cleared here.
		/// </summary>
		public virtual string DeleteFormView(IObjectAdministration admin, FormView targetObject) {
			targetObject?.DeleteInDatabase();
			return null;
		}

		/// <summary>
		/// Does nothing when FormViews is null. The abstract GetFormViews decides the list, and
		/// this method reorders that list.
		/// </summary>
		public virtual string MoveUpFormView(IObjectAdministration admin, FormView targetObject) {
			FormViews?.MoveUp(targetObject);
			return null;
		}

		public virtual string MoveDownFormView(IObjectAdministration admin, FormView targetObject) {
			FormViews?.MoveDown(targetObject);
			return null;
		}

		/// <summary>
		/// Returns the constant 1 whatever this object holds.
		/// </summary>
		public int GetCompositionObjectsCount() {
			return 1;
		}

		/// <summary>
		/// Copies the five persisted reference and text fields from source, with the change
		/// notifications suppressed by quiet mode. The cached lists and the user message are not
		/// copied; they are recomputed on demand. A null source sets every copied field to null.
		/// </summary>
		public virtual void DeepCopyFrom(AdministrationOfFormViews source, ProgressObserver progressObserver = null) {
			// Counts the object with the progress observer before any copying, so progress
			// advances even if the copy later throws.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try {
				Owner = source?.Owner;
				SearchString = source?.SearchString;
				Entity = source?.Entity;
				PrivilegeRef = source?.PrivilegeRef;
				SelectedFormView = source?.SelectedFormView;
			}
			finally {
				StopQuietMode();
			}
		}

		/// <summary>
		/// Reads every persisted property once inside quiet mode. The null tests only force the
		/// getters to run; doNothing discards the outcome.
		/// </summary>
		public override void DeepLoad() {
			DateTime start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try {
				if (Id == null) doNothing();
				if (Loid == null) doNothing();
				if (CreatedOn == null) doNothing();
				if (UpdatedOn == null) doNothing();
				if (SortKey == null) doNothing();
				if (Owner == null) doNothing();
				if (SearchString == null) doNothing();
				if (Entity == null) doNothing();
				if (PrivilegeRef == null) doNothing();
				if (SelectedFormView == null) doNothing();
			}
			finally {
				// Logs the elapsed time from start in the finally block, so the duration is
				// recorded even when loading throws.
				StopQuietMode();
				MethodBase method = MethodBase.GetCurrentMethod();
				if (method != null) {
					Tracing.Log.LogDuration(method, start, ToString(), null);
				}
			}
		}

		/// <summary>
		/// Creates one value wrapper per persisted field. Owner, Entity and SelectedFormView are
		/// referenced by Id, and the two privilege fields by Loid. This split matches the Id versus
		/// Loid parameters written in AddUpdateCommandParameters.
		/// </summary>
		protected AdministrationOfFormViewsBase() {
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
			v_SearchString = new StringValue(this, "SearchString", false);
			v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false, false);
			v_Privilege = new ReferenceByLoidValue<Privilege>(this, "Privilege", false, false);
			v_PrivilegeRef = new ReferenceByLoidValue<Privilege>(this, "PrivilegeRef", false, false);
			v_SelectedFormView = new ReferenceByIdValue<FormView>(this, "SelectedFormView", false, true);
		}

		public User Owner {
			get => v_Owner._Value;
			// Assigns only when the value differs by object.Equals, so setting the same user again
			// leaves the wrapper untouched. SearchString below assigns unconditionally.
			set { if (!object.Equals(v_Owner._Value, value)) v_Owner._Value = value; }
		}
		public ReferenceByIdValue<User> v_Owner { get; }

		public string SearchString {
			get => v_SearchString._Value;
			set => v_SearchString._Value = value;
		}
		public StringValue v_SearchString { get; }

		public Entity Entity {
			get => v_Entity._Value;
			set { if (!object.Equals(v_Entity._Value, value)) v_Entity._Value = value; }
		}
		public ReferenceByIdValue<Entity> v_Entity { get; }

		public IList<Privilege> AllowedPrivileges {
			get {
				// Computes the list once through GetAllowedPrivileges and reuses it until
				// RefreshDynamicValues clears the cache. A null result is recomputed on every
				// read.
				return allowedPrivileges ?? (allowedPrivileges = GetAllowedPrivileges());
			}
		}

		/// <summary>
		/// Still persisted, read from XML and copied in data objects alongside PrivilegeRef. Both
		/// are resolved the same way in UpdateFromXml.
		/// </summary>
		[Obsolete("please use PrivilegeRef instead")]
		public Privilege Privilege {
			get => v_Privilege._Value;
			set { if (!object.Equals(v_Privilege._Value, value)) v_Privilege._Value = value; }
		}
		public ReferenceByLoidValue<Privilege> v_Privilege { get; }

		public Privilege PrivilegeRef {
			get => v_PrivilegeRef._Value;
			set { if (!object.Equals(v_PrivilegeRef._Value, value)) v_PrivilegeRef._Value = value; }
		}
		public ReferenceByLoidValue<Privilege> v_PrivilegeRef { get; }

		public string UserMessage {
			get {
				if (cachedUserMessage != null) {
					return cachedUserMessage;
				}
				cachedUserMessage = GetUserMessage();
				return cachedUserMessage;
			}
		}

		public IList<FormView> FormViews {
			get {
				// Same lazy caching as AllowedPrivileges. MoveUpFormView and MoveDownFormView act
				// on this cached list.
				return formViews ?? (formViews = GetFormViews());
			}
		}

		public FormView SelectedFormView {
			get => v_SelectedFormView._Value;
			set { if (!object.Equals(v_SelectedFormView._Value, value)) v_SelectedFormView._Value = value; }
		}
		public ReferenceByIdValue<FormView> v_SelectedFormView { get; }

		public override void OnAmended() {

			base.OnAmended();
		}

		/// <summary>
		/// Checks base state first, then the five persisted wrappers. SelectedFormView is left out,
		/// so changing only the selection does not report the object as amended.
		/// </summary>
		public override bool IsAmended() {
			if (base.IsAmended()) return true;
			if (this.v_Owner.IsAmended()) return true;
			if (this.v_SearchString.IsAmended()) return true;
			if (this.v_Entity.IsAmended()) return true;
			if (this.v_Privilege.IsAmended()) return true;
			if (this.v_PrivilegeRef.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Unlike IsAmended, this also reinitialises SelectedFormView, so all six wrappers return
		/// to their initial state.
		/// </summary>
		public override void ReinitValues() {
			base.ReinitValues();
			this.v_Owner.Reinit();
			this.v_SearchString.Reinit();
			this.v_Entity.Reinit();
			this.v_Privilege.Reinit();
			this.v_PrivilegeRef.Reinit();
			this.v_SelectedFormView.Reinit();
		}

		/// <summary>
		/// SelectedFormView is the only transient value here. It is not among the table columns, so
		/// it is cleared rather than saved.
		/// </summary>
		public override void ResetTransientValues() {
			base.ResetTransientValues();
			this.SelectedFormView = null;
		}

		protected override void WriteSingleValueCompositions() {
			base.WriteSingleValueCompositions();

		}

		protected override void DeleteCompositions() {

			base.DeleteCompositions();
		}

		/// <summary>
		/// Drops all three caches, so the next read of AllowedPrivileges, UserMessage or FormViews
		/// calls the abstract getter again.
		/// </summary>
		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			this.allowedPrivileges = null;
			this.cachedUserMessage = null;
			this.formViews = null;
		}

		/// <summary>
		/// Assigns only the keys present in the row dictionary; a missing key leaves the current
		/// value in place. SelectedFormView is never read from it, since it is not a column.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Owner")) {
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			}
			if (value.ContainsKey("SearchString")) {
				v_SearchString.AssignValueQuietly(value["SearchString"], "SearchString");
			}
			if (value.ContainsKey("Entity")) {
				v_Entity.AssignValueQuietly(value["Entity"], "Entity");
			}
			if (value.ContainsKey("Privilege")) {
				v_Privilege.AssignValueQuietly(value["Privilege"], "Privilege");
			}
			if (value.ContainsKey("PrivilegeRef")) {
				v_PrivilegeRef.AssignValueQuietly(value["PrivilegeRef"], "PrivilegeRef");
			}
		}

		/// <summary>
		/// The five names must match the parameter names added in AddUpdateCommandParameters and
		/// the columns in ColumnNames.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "SearchString");
			AddUpdateAssignment(assignments, "Entity");
			AddUpdateAssignment(assignments, "Privilege");
			AddUpdateAssignment(assignments, "PrivilegeRef");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			// References by Id pass the wrapper's Id, and references by Loid pass its Loid, so the
			// database stores keys rather than objects.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "SearchString", SearchString);
			AddDbParameter(parameters, "Entity", v_Entity.Id);
			AddDbParameter(parameters, "Privilege", v_Privilege.Loid);
			AddDbParameter(parameters, "PrivilegeRef", v_PrivilegeRef.Loid);
		}

		/// <summary>
		/// Applies child elements of node by name and ignores unknown names. WriteXml also writes
		/// AllowedPrivileges, UserMessage and FormViews, but they have no case here and are
		/// skipped. ExecuteSubsequentTasks runs after the loop, still inside quiet mode.
		/// </summary>
		public override void UpdateFromXml(XmlNode node) {
			base.UpdateFromXml(node);
			StartQuietMode();
			try {
				foreach (XmlNode childNode in node.ChildNodes) {
					string innerText = childNode.InnerText;
					string loidAttribute = childNode.Attributes?["Loid"]?.Value;
					switch (childNode.Name) {
						case "Loid":
							// Sets the Loid and writes the object to the database immediately,
							// before the later child elements are applied. An empty element sets
							// Loid to null.
							Loid = string.IsNullOrEmpty(innerText) ? (Guid?)null : new Guid(innerText);
							UpdateObjectInDatabase();
							break;
						case "Owner":
							// References resolve only when the element carries a non-empty Loid
							// attribute. The lookup tries that Loid first and falls back to
							// Fullname from the inner text; with no attribute the owner becomes
							// null. A malformed Loid makes Guid.Parse throw.
							Owner = !string.IsNullOrEmpty(loidAttribute) ? Object.ObjectByValue<User>("Loid", Guid.Parse(loidAttribute)) ?? Object.ObjectByValue<User>("Fullname", innerText) : null;
							break;
						case "SearchString":
							SearchString = innerText;
							break;
						case "Entity":
							Entity = !string.IsNullOrEmpty(loidAttribute) ? Object.ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute)) ?? Object.ObjectByValue<Entity>("Name", innerText) : null;
							break;
						case "Privilege":
							// Privileges are looked up only inside AllowedPrivileges, first by
							// Loid and then by Name. A privilege outside that list, or a null
							// list, yields null.
							Privilege = !string.IsNullOrEmpty(loidAttribute) ? AllowedPrivileges?.FirstOrDefault(x => object.Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedPrivileges?.FirstOrDefault(x => object.Equals(x.Name, innerText)) : null;
							break;
						case "PrivilegeRef":
							PrivilegeRef = !string.IsNullOrEmpty(loidAttribute) ? AllowedPrivileges?.FirstOrDefault(x => object.Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedPrivileges?.FirstOrDefault(x => object.Equals(x.Name, innerText)) : null;
							break;
						case "SelectedFormView":
							SelectedFormView = !string.IsNullOrEmpty(loidAttribute) ? Object.ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute)) ?? Object.ObjectByValue<FormView>("Fullname", innerText) : null;
							break;
					}
				}
				ExecuteSubsequentTasks();
			}
			finally {
				StopQuietMode();
			}
		}

		/// <summary>
		/// Writes the base fields, then every property in declaration order. The derived lists and
		/// the message are included, so reading these properties may trigger their computation.
		/// </summary>
		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("SearchString", SearchString);
			writer.WriteElement("Entity", Entity);
			writer.WriteElement("AllowedPrivileges", AllowedPrivileges?.Select(x => (Object)x)?.ToArray());
			writer.WriteElement("Privilege", Privilege);
			writer.WriteElement("PrivilegeRef", PrivilegeRef);
			writer.WriteElement("UserMessage", UserMessage);
			writer.WriteElement("FormViews", FormViews?.Select(x => (Object)x)?.ToArray());
			writer.WriteElement("SelectedFormView", SelectedFormView);
		}

		/// <summary>
		/// Builds a data object holding the identity fields and, beyond those, only the fields the
		/// given form view needs. The view and the entity metadata are read from the model
		/// database. If the view or the entity is not found, or the entity has no attributes, only
		/// Id, Loid, CreatedOn, UpdatedOn and SortKey are filled.
		/// </summary>
		public DataObjects.AdministrationOfFormViews ToLightWeightDataObjectForFormView(Guid formViewLoid) {
			FormView formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			DataObjects.AdministrationOfFormViews result = new DataObjects.AdministrationOfFormViews {
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};
			if (formView == null) {
				return result;
			}
			Entity entity = EntityBase.ObjectByLoid(new Guid("a5a4d194-f929-4c8a-97e9-798d9207f697"), DatabaseSettings.ModelDatabase);
			IList<Attribute> allAttributes = entity?.Attributes;
			if (allAttributes == null || !allAttributes.Any()) {
				return result;
			}

			// Each check looks up one attribute by a fixed Loid and copies the field that follows
			// only if the view needs data for it. For example, a view needing two of the nine
			// attributes gets the identity fields plus those two values, and the rest stay unset.
			if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("fd14bb5a-a193-492a-9f0c-9c936b1ef7a9")))))
				result.Owner = Owner?.Loid;

			if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("923c15b5-4f8f-4df9-8a14-fb6125af0c0d")))))
				result.SearchString = SearchString;

			if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("9ae685eb-2365-4878-bf7a-70681b483118")))))
				result.Entity = Entity?.Loid;

			// Privileges without a Loid are dropped. Three privileges with one null Loid give a
			// list of two Guids.
			if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("dad49c2e-883a-4d34-9a0b-8d6c0c21cdd8")))))
				result.AllowedPrivileges = AllowedPrivileges?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();

			if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("c056ff20-24a4-4a8c-b957-0ed6f18b5d36")))))
				result.Privilege = Privilege?.Loid;

			if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("39b2d584-4161-4cb3-820d-9703bd446938")))))
				result.PrivilegeRef = PrivilegeRef?.Loid;

			if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("0771cbd9-0cce-4856-a93c-fa6970e9e006")))))
				result.UserMessage = UserMessage;

			if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("9ee794fe-7560-4174-9319-a2cbe828ed96")))))
				result.FormViews = FormViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();

			if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("122dca0c-d883-4e54-a052-eff8f26793c1")))))
				result.SelectedFormView = SelectedFormView?.Loid;
			return result;
		}

		/// <summary>
		/// Same logic as the form-view variant, but the attribute checks go to a table view loaded
		/// by Loid from the model database.
		/// </summary>
		public DataObjects.AdministrationOfFormViews ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
			TableView tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			DataObjects.AdministrationOfFormViews result = new DataObjects.AdministrationOfFormViews {
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};
			if (tableView == null) {
				return result;
			}
			Entity entity = EntityBase.ObjectByLoid(new Guid("a5a4d194-f929-4c8a-97e9-798d9207f697"), DatabaseSettings.ModelDatabase);
			IList<Attribute> allAttributes = entity?.Attributes;
			if (allAttributes == null || !allAttributes.Any()) {
				return result;
			}

			if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("fd14bb5a-a193-492a-9f0c-9c936b1ef7a9")))))
				result.Owner = Owner?.Loid;

			if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("923c15b5-4f8f-4df9-8a14-fb6125af0c0d")))))
				result.SearchString = SearchString;

			if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("9ae685eb-2365-4878-bf7a-70681b483118")))))
				result.Entity = Entity?.Loid;

			if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("dad49c2e-883a-4d34-9a0b-8d6c0c21cdd8")))))
				result.AllowedPrivileges = AllowedPrivileges?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();

			if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("c056ff20-24a4-4a8c-b957-0ed6f18b5d36")))))
				result.Privilege = Privilege?.Loid;

			if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("39b2d584-4161-4cb3-820d-9703bd446938")))))
				result.PrivilegeRef = PrivilegeRef?.Loid;

			if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("0771cbd9-0cce-4856-a93c-fa6970e9e006")))))
				result.UserMessage = UserMessage;

			if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("9ee794fe-7560-4174-9319-a2cbe828ed96")))))
				result.FormViews = FormViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();

			if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("122dca0c-d883-4e54-a052-eff8f26793c1")))))
				result.SelectedFormView = SelectedFormView?.Loid;
			return result;
		}

		/// <summary>
		/// Carries only the identity and timestamp fields, with no references, lists or message.
		/// </summary>
		public DataObjects.AdministrationOfFormViews ToLightWeightDataObject() {
			DataObjects.AdministrationOfFormViews result = new DataObjects.AdministrationOfFormViews {
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};
			return result;
		}

		/// <summary>
		/// Fills every field without consulting any view. This reads AllowedPrivileges, UserMessage
		/// and FormViews, which may compute them.
		/// </summary>
		public DataObjects.AdministrationOfFormViews ToDataObject() {
			DataObjects.AdministrationOfFormViews result = new DataObjects.AdministrationOfFormViews {
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};
			result.Owner = Owner?.Loid;
			result.SearchString = SearchString;
			result.Entity = Entity?.Loid;
			result.AllowedPrivileges = AllowedPrivileges?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			result.Privilege = Privilege?.Loid;
			result.PrivilegeRef = PrivilegeRef?.Loid;
			result.UserMessage = UserMessage;
			result.FormViews = FormViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			result.SelectedFormView = SelectedFormView?.Loid;
			return result;
		}

		/// <summary>
		/// Applies a data object inside batch mode; from must not be null. Loid, CreatedOn and
		/// UpdatedOn keep their current values when the source has null. Every reference and
		/// SearchString is overwritten even when the source value is null. Id, SortKey, the lists
		/// and the message are not taken from the source.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.AdministrationOfFormViews from) {
			StartBatchMode();
			try {
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				Owner = ObjectByLoid<User>(from.Owner);
				SearchString = from.SearchString;
				Entity = ObjectByLoid<Entity>(from.Entity);
				Privilege = ObjectByLoid<Privilege>(from.Privilege);
				PrivilegeRef = ObjectByLoid<Privilege>(from.PrivilegeRef);
				SelectedFormView = ObjectByLoid<FormView>(from.SelectedFormView);
			}
			finally {
				StopBatchMode();
			}
		}

		/// <summary>
		/// Parses JSON into a data object, reading references from keys with a Loid suffix, such as
		/// OwnerLoid. A null or empty input returns null. A parse failure is logged with the JSON
		/// and returns null instead of throwing. Id, the lists and the message are not read.
		/// </summary>
		public static DataObjects.AdministrationOfFormViews Deserialize(string json) {
			if (string.IsNullOrEmpty(json)) {
				return null;
			}
			try {
				using JsonDocument document = JsonDocument.Parse(json);
				JsonElement root = document.RootElement;
				return new DataObjects.AdministrationOfFormViews {
					Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
					SortKey = root.GetIntegerValue("SortKey"),
					Owner = root.GetGuidValue("OwnerLoid"),
					SearchString = root.GetStringValue("SearchString"),
					Entity = root.GetGuidValue("EntityLoid"),
					Privilege = root.GetGuidValue("PrivilegeLoid"),
					PrivilegeRef = root.GetGuidValue("PrivilegeRefLoid"),
					SelectedFormView = root.GetGuidValue("SelectedFormViewLoid")
				};
			}
			catch (Exception exception) {
				Tracing.Log.Error(exception, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
				return null;
			}
		}

		public override string EntityName => "administration of form views";

		public override string EntityTechnicalName => "AdministrationOfFormViews";

		/// <summary>
		/// The object is not model data, though ToLightWeightDataObjectForFormView and
		/// ToLightWeightDataObjectForTableView read their views and entity from the model database.
		/// </summary>
		public override bool IsModelData => false;

		public static readonly string TableName = "AdministrationOfFormViews";
		/// <summary>
		/// SelectedFormView is not a column, which matches its absence from the update and load
		/// methods above.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString", "Entity", "Privilege", "PrivilegeRef" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString", "Entity", "Privilege", "PrivilegeRef" };
		public static readonly string[] CompositionPropertyNames = new string[] { };
		public static readonly string IdentifyingAttributeName = "";

		/// <summary>
		/// Prefixes and brackets each column and joins them with ToCommaSeparatedString. For
		/// example, prefix "x" gives entries such as x.[Id] and x.[Loid].
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) {
			return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
		}

		public static AdministrationOfFormViews NewObject() {
			return NewObject<AdministrationOfFormViews>();
		}

		/// <summary>
		/// Returns a mapping from the key (Fullname + Id), which is unique for inputs to a selection list 
		/// for the AdministrationOfFormViews, to the Id
		/// </summary>
		/// <param name="inverseAttributeName">name of inverse attribute</param>
		/// <param name="inverseAttributeTarget">the target object for the inverse attribute, i.e., the object containing the object to be selected</param>
		/// <returns></returns>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
			// With no attribute name, keys cover all objects. Otherwise they cover only those
			// whose column equals the target's Id, using the int? overload. Objects without an Id
			// are skipped, so the ?? 0 fallback never applies. The key joins ToString with the
			// technical Id; ToDictionary throws if two keys are equal.
			int? inverseAttributeId = (inverseAttributeTarget as Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeId))
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0)
				;
		}

		public static IList<AdministrationOfFormViews> AllObjects(DatabaseSettings settings = null) {
			return AllObjects<AdministrationOfFormViews>(settings);
		}

		public static IList<AdministrationOfFormViews> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
			// Returns at most 10 rows ordered by UpdatedOn then Id, so a caller can page by
			// passing the last seen UpdatedOn and Id. Joins and conditions are inserted verbatim
			// after "where 1=1", so conditions must begin with "and".
			return ObjectsUsingSql<AdministrationOfFormViews>($"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc");
		}

		public static AdministrationOfFormViews ObjectById(int? id, DatabaseSettings settings = null) {
			return ObjectById<AdministrationOfFormViews>(id, settings);
		}

		public static AdministrationOfFormViews ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
			return ObjectByLoid<AdministrationOfFormViews>(loid, settings);
		}

		public static AdministrationOfFormViews OwnObject() {
			return OwnObject<AdministrationOfFormViews>();
		}

		public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, bool? value) {
			return ObjectsByValue<AdministrationOfFormViews>(columnName, value);
		}

		public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, Guid? value) {
			return ObjectsByValue<AdministrationOfFormViews>(columnName, value);
		}

		public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, DateTime? value) {
			return ObjectsByValue<AdministrationOfFormViews>(columnName, value);
		}

		public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, int? value) {
			return ObjectsByValue<AdministrationOfFormViews>(columnName, value);
		}

		public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, decimal? value) {
			return ObjectsByValue<AdministrationOfFormViews>(columnName, value);
		}

		public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, string value) {
			return ObjectsByValue<AdministrationOfFormViews>(columnName, value);
		}

		public static IList<AdministrationOfFormViews> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
			return ObjectsUsingSql<AdministrationOfFormViews>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value) {
			// A value that is not a string becomes null through the as cast.
			return BuildSelectStatement(typeof(AdministrationOfFormViews), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value) {
			return BuildSelectStatement(typeof(AdministrationOfFormViews), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition) {
			return BuildSelectStatement(typeof(AdministrationOfFormViews), condition, (OrderByColumn)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
			return BuildSelectStatement(typeof(AdministrationOfFormViews), condition, orderByColumns, (string)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
			// Wraps a single order column in an array, and passes null through unchanged.
			return BuildSelectStatement(typeof(AdministrationOfFormViews), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
			return BuildSelectStatement(typeof(AdministrationOfFormViews), condition, orderByColumns, (string)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
			return BuildSelectStatement(typeof(AdministrationOfFormViews), condition, orderByColumns, tableNameInSql, false);
		}
	}
#pragma warning restore CS0618 // Type or member is obsolete
}
