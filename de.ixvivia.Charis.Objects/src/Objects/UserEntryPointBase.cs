/*
 * Maps one row of the "UserEntryPoint" table to an object and back. Each scalar column lives in a
 * typed value holder (the v_ properties) built in the constructor, and the public properties read
 * and write through these holders. The same column set is walked in several parallel places:
 * persistent-value loading, update assignments and parameters, XML import and export, data-object
 * conversion and JSON deserialization, so adding a column means touching each of them.
 * GrantingPrivileges are compositions owned by this object and are copied, deep-loaded, deleted
 * and synced from XML along with it. Derived lists are cached in fields until RefreshDynamicValues
 * drops them, and the Image column is fetched only when the Image property asks for all columns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.SqlHelper;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
	/// <summary>
	/// Abstract: subclasses supply GetEntityFormViews and GetIntegerAttributes. Several methods
	/// pass "this as UserEntryPoint" to privileges, so the concrete subclass is expected to be
	/// UserEntryPoint, otherwise that cast yields null.
	/// </summary>
	public abstract class UserEntryPointBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		/// <summary>
		/// Resolves to the static TableName, so every instance maps to the same table.
		/// </summary>
		public override string DbTableName {
			get {
				return TableName;
			}
		}



		/// <summary>
		/// Used as the display text in progress messages, duration logs and KeyIdMap keys; with a
		/// null Name it falls back to the base representation.
		/// </summary>
		public override string ToString()
		{
			if (Name != null)
			{
				return Name.ToString();
			}

			return base.ToString();
		}

		/// <summary>
		/// Returns a fresh, unsaved object for the named list attribute; unknown names return null.
		/// Privileges are created as compositions tied through their "UserEntryPoint"
		/// back-reference column, while form views and attributes are plain new objects.
		/// </summary>
		public override Object AddObjectFor(string attributeName) {
			switch(attributeName) {
				case "EntityFormViews":
					return NewObject<FormView>();
				case "GrantingPrivileges":
					return NewComposition<UserEntryPointPrivilege>("UserEntryPoint");
				case "IntegerAttributes":
					return NewObject<Attribute>();
			}

			return null;
		}

		/// <summary>
		/// Counts this object as 1 plus whatever each privilege reports; a null list adds 0.
		/// Example: two privileges that each report 1 give 3, which matches the number of progress
		/// increments a DeepCopyFrom of this object produces when each privilege's copy also
		/// reports once.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int result = 1;
			result += GrantingPrivileges?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
			return result;
		}

		/// <summary>
		/// Copies all columns and privileges from source into this object. Progress is reported
		/// once for this object before anything else, and the base copy runs before quiet mode
		/// starts. A null source sets every column to null and deletes all existing privileges
		/// without adding any. The finally block ends quiet mode even if a privilege copy throws
		/// partway through.
		/// </summary>
		public virtual void DeepCopyFrom(UserEntryPoint source, ProgressObserver progressObserver = null)
		{
			if(progressObserver != null) progressObserver.IncrementCountAndUpdateMessage((source != null ? source.ToString() : null));
			base.DeepCopyFrom(source);
			StartQuietMode();

			try
			{
				Entity = source?.Entity;
				FormView = source?.FormView;
				Name = source?.Name;
				Name_de = source?.Name_de;
				DoNotUseNameInTitle = source?.DoNotUseNameInTitle;
				Comment = source?.Comment;
				ImageName = source?.ImageName;
				ImageIndex = source?.ImageIndex;
				Image = source?.Image;
				ModelData = source?.ModelData;
				Hidden = source?.Hidden;
				QuantityAttribute = source?.QuantityAttribute;
				QuantityCalculationOngoing = source?.QuantityCalculationOngoing;
				Quantity = source?.Quantity;
				AutoStart = source?.AutoStart;
				// Existing privileges are removed before the copies are added, so afterwards this
				// object holds only copies of the source's privileges and not a merge of both
				// sets.
				DeleteAllGrantingPrivileges();
				CopyGrantingPrivilegesFrom(source?.GrantingPrivileges, progressObserver);
			}
			finally
			{
				StopQuietMode();
			}
		}
		/// <summary>
		/// Deletes every current privilege row one by one; a null list is a no-op. It works from
		/// the list as returned by GrantingPrivileges, which may have been loaded earlier.
		/// </summary>
		public void DeleteAllGrantingPrivileges()
		{
			if(GrantingPrivileges == null)
			{
				return;
			}

			foreach(UserEntryPointPrivilege v_Composition in GrantingPrivileges)
			{
				v_Composition.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Creates one new composition per source privilege, deep-copies it (which reports progress
		/// per privilege), re-points it at this object and writes it straight away. A null source
		/// list adds nothing.
		/// </summary>
		public void CopyGrantingPrivilegesFrom(IList<UserEntryPointPrivilege> sourceComps, ProgressObserver progressObserver = null)
		{
			if(sourceComps == null)
			{
				return;
			}

			foreach(UserEntryPointPrivilege sourceComp in sourceComps)
			{
				UserEntryPointPrivilege v_Composition = NewComposition<UserEntryPointPrivilege>("UserEntryPoint");
				v_Composition.DeepCopyFrom(sourceComp, progressObserver);
				// Set after DeepCopyFrom so that any owner reference copied from the source
				// privilege is overwritten and the copy belongs to this object.
				v_Composition.UserEntryPoint = this as UserEntryPoint;
				v_Composition.WriteToDatabase(true);
			}
		}

		/// <summary>
		/// Forces everything reachable from this object into memory: base first, then each property
		/// is read once, then each privilege is deep-loaded recursively. Quiet mode surrounds the
		/// reads, and the elapsed time is logged in the finally block even when loading throws.
		/// </summary>
		public override void DeepLoad()
		{
			DateTime started = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();

			try {
				// Each condition evaluates a property getter; reading it is what resolves lazily
				// held values, and the body does not affect the result.
				if (Id == null) {
					doNothing();
				}
				if (Loid == null) {
					doNothing();
				}
				if (CreatedOn == null) {
					doNothing();
				}
				if (UpdatedOn == null) {
					doNothing();
				}
				if (SortKey == null) {
					doNothing();
				}
				if (Entity == null) {
					doNothing();
				}
				if (FormView == null) {
					doNothing();
				}
				if (Name == null) {
					doNothing();
				}
				if (DoNotUseNameInTitle == null) {
					doNothing();
				}
				if (Comment == null) {
					doNothing();
				}
				if (ImageName == null) {
					doNothing();
				}
				if (ImageIndex == null) {
					doNothing();
				}
				// Reading Image can trigger a full-column reread from the database (see the Image
				// getter), so this line may cost an extra query.
				if (Image?.Content == null) {
					doNothing();
				}
				if (ModelData == null) {
					doNothing();
				}
				if (Hidden == null) {
					doNothing();
				}
				if (QuantityAttribute == null) {
					doNothing();
				}
				if (QuantityCalculationOngoing == null) {
					doNothing();
				}
				if (Quantity == null) {
					doNothing();
				}
				if (AutoStart == null) {
					doNothing();
				}
				// Accessing GrantingPrivileges here also fills the cached list if it was not
				// loaded yet.
				if (GrantingPrivileges != null) {
					foreach (UserEntryPointPrivilege composition in GrantingPrivileges) {
						composition.DeepLoad();
					}
				}
			}
			finally
			{
				StopQuietMode();
				// ToString supplies the Name as context for the logged duration.
				Log.LogDuration(MethodBase.GetCurrentMethod(), started, ToString());
			}
		}




		/// <summary>
		/// Cache for EntityFormViews; null means not fetched yet. RefreshDynamicValues resets it to
		/// null.
		/// </summary>
		protected IList<FormView> entityFormViews;

		public abstract IList<FormView> GetEntityFormViews();

		/// <summary>
		/// Each holder gets this object as owner plus its column name, which must match the names
		/// used in the persistent-value, update and XML code. Only QuantityCalculationOngoing and
		/// Quantity pass the extra true argument; those two are also the ones cleared by
		/// ResetTransientValues and left out of IsAmended, the column lists and the update
		/// statements.
		/// </summary>
		protected UserEntryPointBase()
		{
			v_Entity = new ReferenceByIdValue<Entity>(this, "Entity");
			v_FormView = new ReferenceByIdValue<FormView>(this, "FormView");
			v_Name = new StringValue(this, "Name");
			v_Name_de = new StringValue(this, "Name_de");
			v_DoNotUseNameInTitle = new BooleanValue(this, "DoNotUseNameInTitle");
			v_Comment = new StringValue(this, "Comment");
			v_ImageName = new StringValue(this, "ImageName");
			v_ImageIndex = new IntegerValue(this, "ImageIndex");
			v_Image = new FileValue(this, "Image");
			v_ModelData = new BooleanValue(this, "ModelData");
			v_Hidden = new BooleanValue(this, "Hidden");
			v_QuantityAttribute = new ReferenceByIdValue<Attribute>(this, "QuantityAttribute");
			v_QuantityCalculationOngoing = new BooleanValue(this, "QuantityCalculationOngoing", true);
			v_Quantity = new IntegerValue(this, "Quantity", true);
			v_AutoStart = new BooleanValue(this, "AutoStart");
		}





		
		/// <summary>
		/// Compares with the static Equals before assigning, so two nulls or equal objects never
		/// reach the holder's setter and the holder is not touched.
		/// </summary>
		public Entity Entity
		{
			get
			{
				return v_Entity._Value;
			}
			set
			{
				if(!Object.Equals(v_Entity._Value, value))
				{
					v_Entity._Value = value;
				}
			}
		}

		/// <summary>
		/// The update parameters read this holder's Id rather than the referenced object itself.
		/// </summary>
		public ReferenceByIdValue<Entity> v_Entity { get; }

		/// <summary>
		/// Computed once through the abstract GetEntityFormViews and then served from the cache
		/// field until RefreshDynamicValues clears it.
		/// </summary>
		public IList<FormView> EntityFormViews
		{
			get
			{
				if(entityFormViews == null)
				{
					entityFormViews = GetEntityFormViews();
				}

				return entityFormViews;
			}
		}
		
		public FormView FormView
		{
			get
			{
				return v_FormView._Value;
			}
			set
			{
				if(!Object.Equals(v_FormView._Value, value))
				{
					v_FormView._Value = value;
				}
			}
		}

		public ReferenceByIdValue<FormView> v_FormView { get; }
		
		public string Name
		{
			get
			{
				return v_Name._Value;
			}
			set
			{
				v_Name._Value = value;
			}
		}

		public StringValue v_Name { get; }
		
		public string Name_de
		{
			get
			{
				return v_Name_de._Value;
			}
			set
			{
				v_Name_de._Value = value;
			}
		}

		public StringValue v_Name_de { get; }
		
		public bool? DoNotUseNameInTitle
		{
			get
			{
				return v_DoNotUseNameInTitle._Value;
			}
			set
			{
				v_DoNotUseNameInTitle._Value = value;
			}
		}

		public BooleanValue v_DoNotUseNameInTitle { get; }
		
		public string Comment
		{
			get
			{
				return v_Comment._Value;
			}
			set
			{
				v_Comment._Value = value;
			}
		}

		public StringValue v_Comment { get; }
		
		public string ImageName
		{
			get
			{
				return v_ImageName._Value;
			}
			set
			{
				v_ImageName._Value = value;
			}
		}

		public StringValue v_ImageName { get; }
		
		public int? ImageIndex
		{
			get
			{
				return v_ImageIndex._Value;
			}
			set
			{
				v_ImageIndex._Value = value;
			}
		}

		public IntegerValue v_ImageIndex { get; }
		
		/// <summary>
		/// The Image column is in AllColumnNames but not in ColumnNames, so a normal read leaves it
		/// empty. If the holder is empty and all columns have not been read yet, the getter sets
		/// ReadAllColumns, rereads this row and calls OnAmended. Once ReadAllColumns is set it
		/// returns whatever the holder has, which may still be null.
		/// </summary>
		public File Image
		{ get {
				if(v_Image._Value != null) {
					return v_Image._Value;
				}
				if(ReadAllColumns) {
					return v_Image._Value;
				}
				ReadAllColumns = true;
				ReadFromDatabase();
				OnAmended();
				return v_Image._Value;
			}
			// The setter first makes sure the full row is loaded, so the comparison and copy below
			// see the stored image. Null clears the holder, and an equal file is ignored.
			// Otherwise the content of value is deep-copied into this object's own File, which is
			// created if needed and written at once. The passed File object itself is never
			// stored.
			set
			{
				if(!ReadAllColumns) {
					ReadAllColumns = true;
					ReadFromDatabase();
					OnAmended();
				}
				if(value == null) {
					v_Image._Value = null;
					return;
				}
				if(v_Image._Value != null && Object.Equals(v_Image._Value, value)) {
					return;
				}

				FileValue v_Value = v_Image;
				if(v_Value._Value == null) {
					v_Value._Value = NewObject<File>();
				}
				v_Image._Value.DeepCopyFrom(value);
				v_Image._Value.WriteToDatabase(true);
			}
		}

		/// <summary>
		/// Write-only path setter: the FileValue holder takes the file from the given path.
		/// </summary>
		public string Image_AsFilePath
		{
			set
			{
				v_Image.ValueAsFilePath = value;
			}
		}
		
		/// <summary>
		/// Null or empty base64 clears the image. Otherwise the bytes go into a temporary file
		/// named after fileNameWithExtension, or after the current tick count in hex when it is
		/// null (ticks 255 would give "FF.tmp"). The file is then handed over by path and removed.
		/// Invalid base64 makes Convert.FromBase64String throw a FormatException before any file is
		/// written.
		/// </summary>
		public void UpdateImageAsBase64(string base64String, string fileNameWithExtension) {
			if (String.IsNullOrEmpty(base64String)) {
				Image = null;
				return;
			}
			string fileName = fileNameWithExtension ?? $"{DateTime.Now.Ticks:X}.tmp";
			// A null temp path is turned into an exception here instead of letting WriteAllBytes
			// fail on a null path.
			string filePath = fileName.GetTempFileFromFileNameWithExtension() ?? throw new Exception("temp file can not be crated");
			byte[] imageBytes = Convert.FromBase64String(base64String);
			System.IO.File.WriteAllBytes(filePath, imageBytes);
			Image_AsFilePath = filePath;
			// The temp file is deleted right after the assignment, so the holder must have taken
			// the file content during Image_AsFilePath.
			System.IO.File.Delete(filePath);
		}

		/// <summary>
		/// Null when there is no image; going through Image means this can trigger the full-column
		/// reread.
		/// </summary>
		public System.Drawing.Image Image_Image {
			get {
				return Image?.GetImage(true);
			}
		}

		public FileValue v_Image { get; }
		
		public bool? ModelData
		{
			get
			{
				return v_ModelData._Value;
			}
			set
			{
				v_ModelData._Value = value;
			}
		}

		public BooleanValue v_ModelData { get; }
		
		public bool? Hidden
		{
			get
			{
				return v_Hidden._Value;
			}
			set
			{
				v_Hidden._Value = value;
			}
		}

		public BooleanValue v_Hidden { get; }

		/// <summary>
		/// Cache for privileges. It is filled by querying privilege rows whose "UserEntryPoint"
		/// column equals this object's Id through its DbSettings, so an object not yet saved
		/// queries with a null Id.
		/// </summary>
		protected IList<UserEntryPointPrivilege> grantingPrivileges;

		public IList<UserEntryPointPrivilege> GrantingPrivileges
		{
			get
			{
				if(grantingPrivileges == null)
				{
					grantingPrivileges = ObjectsByValue<UserEntryPointPrivilege>(
							"UserEntryPoint", Id, DbSettings);
				}

				return grantingPrivileges;
			}
		}

		
		/// <summary>
		/// Cache for IntegerAttributes, filled through the abstract GetIntegerAttributes and reset
		/// by RefreshDynamicValues.
		/// </summary>
		protected IList<Attribute> integerAttributes;

		public IList<Attribute> IntegerAttributes
		{
			get
			{
				if(integerAttributes == null)
				{
					integerAttributes = GetIntegerAttributes();
				}

				return integerAttributes;
			}
		}
		public abstract IList<Attribute> GetIntegerAttributes();
		
		/// <summary>
		/// Like Entity, the reference is only replaced when the new value differs by the static
		/// Equals.
		/// </summary>
		public Attribute QuantityAttribute
		{
			get
			{
				return v_QuantityAttribute._Value;
			}
			set
			{
				if(!Object.Equals(v_QuantityAttribute._Value, value))
				{
					v_QuantityAttribute._Value = value;
				}
			}
		}

		public ReferenceByIdValue<Attribute> v_QuantityAttribute { get; }
		
		public bool? QuantityCalculationOngoing
		{
			get
			{
				return v_QuantityCalculationOngoing._Value;
			}
			set
			{
				v_QuantityCalculationOngoing._Value = value;
			}
		}

		public BooleanValue v_QuantityCalculationOngoing { get; }
		
		public int? Quantity
		{
			get
			{
				return v_Quantity._Value;
			}
			set
			{
				v_Quantity._Value = value;
			}
		}

		public IntegerValue v_Quantity { get; }
		
		public bool? AutoStart
		{
			get
			{
				return v_AutoStart._Value;
			}
			set
			{
				v_AutoStart._Value = value;
			}
		}

		public BooleanValue v_AutoStart { get; }
	
		/// <summary>
		/// Adds nothing to the base behaviour. It is called by the Image accessors after they
		/// reread the row.
		/// </summary>
		public override void OnAmended() {
			base.OnAmended();
		}

		/// <summary>
		/// Returns true at the first amended holder. QuantityCalculationOngoing and Quantity are
		/// not checked, so changing only those two does not make the object count as amended.
		/// </summary>
		public override bool IsAmended() {
			if(base.IsAmended()) {
				return true;
			}
			if(v_Entity.IsAmended()) {
				return true;
			}
			if(v_FormView.IsAmended()) {
				return true;
			}
			if(v_Name.IsAmended()) {
				return true;
			}
			if(v_Name_de.IsAmended()) {
				return true;
			}
			if(v_DoNotUseNameInTitle.IsAmended()) {
				return true;
			}
			if(v_Comment.IsAmended()) {
				return true;
			}
			if(v_ImageName.IsAmended()) {
				return true;
			}
			if(v_ImageIndex.IsAmended()) {
				return true;
			}
			if(v_Image.IsAmended()) {
				return true;
			}
			if(v_ModelData.IsAmended()) {
				return true;
			}
			if(v_Hidden.IsAmended()) {
				return true;
			}
			if(v_QuantityAttribute.IsAmended()) {
				return true;
			}
			if(v_AutoStart.IsAmended()) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reinitializes all fifteen holders, including the two transient ones that IsAmended
		/// skips.
		/// </summary>
		public override void ReinitValues() {
			base.ReinitValues();
			v_Entity.Reinit();
			v_FormView.Reinit();
			v_Name.Reinit();
			v_Name_de.Reinit();
			v_DoNotUseNameInTitle.Reinit();
			v_Comment.Reinit();
			v_ImageName.Reinit();
			v_ImageIndex.Reinit();
			v_Image.Reinit();
			v_ModelData.Reinit();
			v_Hidden.Reinit();
			v_QuantityAttribute.Reinit();
			v_QuantityCalculationOngoing.Reinit();
			v_Quantity.Reinit();
			v_AutoStart.Reinit();
		}

		/// <summary>
		/// Clears the two values that are never persisted, leaving the stored columns untouched.
		/// </summary>
		public override void ResetTransientValues() {
			base.ResetTransientValues();
			this.QuantityCalculationOngoing = null;
			this.Quantity = null;
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Deletes dependent rows: the image file first, then each privilege. Reading Image here
		/// may first reread the row to find out whether an image exists.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			Image?.DeleteInDatabase();
			if(GrantingPrivileges != null)
			{
				foreach(UserEntryPointPrivilege v_Composition in GrantingPrivileges)
				{
					v_Composition.DeleteInDatabase();
				}
			}
		}

		/// <summary>
		/// Drops all three cached lists so that the next access queries them again.
		/// </summary>
		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			entityFormViews = null;
			grantingPrivileges = null;
			integerAttributes = null;
		}

		/// <summary>
		/// Applies only the keys present in the dictionary, quietly through each holder; missing
		/// keys leave the current value as is. The keys match the column names, and the two
		/// transient values have no entry.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
			base.UpdateObjectFromPersistentValues(value);
			if(value.ContainsKey("Entity")) {
				v_Entity.AssignValueQuietly(value["Entity"], "Entity");
			}
			if(value.ContainsKey("FormView")) {
				v_FormView.AssignValueQuietly(value["FormView"], "FormView");
			}
			if(value.ContainsKey("Name")) {
				v_Name.AssignValueQuietly(value["Name"], "Name");
			}
			if(value.ContainsKey("Name_de")) {
				v_Name_de.AssignValueQuietly(value["Name_de"], "Name_de");
			}
			if(value.ContainsKey("DoNotUseNameInTitle")) {
				v_DoNotUseNameInTitle.AssignValueQuietly(value["DoNotUseNameInTitle"], "DoNotUseNameInTitle");
			}
			if(value.ContainsKey("Comment")) {
				v_Comment.AssignValueQuietly(value["Comment"], "Comment");
			}
			if(value.ContainsKey("ImageName")) {
				v_ImageName.AssignValueQuietly(value["ImageName"], "ImageName");
			}
			if(value.ContainsKey("ImageIndex")) {
				v_ImageIndex.AssignValueQuietly(value["ImageIndex"], "ImageIndex");
			}
			if(value.ContainsKey("Image")) {
				v_Image.AssignValueQuietly(value["Image"], "Image");
			}
			if(value.ContainsKey("ModelData")) {
				v_ModelData.AssignValueQuietly(value["ModelData"], "ModelData");
			}
			if(value.ContainsKey("Hidden")) {
				v_Hidden.AssignValueQuietly(value["Hidden"], "Hidden");
			}
			if(value.ContainsKey("QuantityAttribute")) {
				v_QuantityAttribute.AssignValueQuietly(value["QuantityAttribute"], "QuantityAttribute");
			}
			if(value.ContainsKey("AutoStart")) {
				v_AutoStart.AssignValueQuietly(value["AutoStart"], "AutoStart");
			}
		}

		/// <summary>
		/// Names the columns this type adds to an UPDATE. Image is included here even though it is
		/// absent from ColumnNames, and the two transient values are left out.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Entity");
			AddUpdateAssignment(assignments, "FormView");
			AddUpdateAssignment(assignments, "Name");
			AddUpdateAssignment(assignments, "Name_de");
			AddUpdateAssignment(assignments, "DoNotUseNameInTitle");
			AddUpdateAssignment(assignments, "Comment");
			AddUpdateAssignment(assignments, "ImageName");
			AddUpdateAssignment(assignments, "ImageIndex");
			AddUpdateAssignment(assignments, "Image");
			AddUpdateAssignment(assignments, "ModelData");
			AddUpdateAssignment(assignments, "Hidden");
			AddUpdateAssignment(assignments, "QuantityAttribute");
			AddUpdateAssignment(assignments, "AutoStart");
		}

		/// <summary>
		/// References are passed as the holder's Id, not as objects. Reading the Image property for
		/// its parameter may trigger the full-column reread first, so the stored image is not
		/// overwritten with an unloaded empty value.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Entity", v_Entity.Id);
			AddDbParameter(parameters, "FormView", v_FormView.Id);
			AddDbParameter(parameters, "Name", Name);
			AddDbParameter(parameters, "Name_de", Name_de);
			AddDbParameter(parameters, "DoNotUseNameInTitle", DoNotUseNameInTitle);
			AddDbParameter(parameters, "Comment", Comment);
			AddDbParameter(parameters, "ImageName", ImageName);
			AddDbParameter(parameters, "ImageIndex", ImageIndex);
			AddDbParameter(parameters, "Image", Image);
			AddDbParameter(parameters, "ModelData", ModelData);
			AddDbParameter(parameters, "Hidden", Hidden);
			AddDbParameter(parameters, "QuantityAttribute", v_QuantityAttribute.Id);
			AddDbParameter(parameters, "AutoStart", AutoStart);
		}

		/// <summary>
		/// Applies child elements by name, in document order, in quiet mode after the base import.
		/// Element names without a case are ignored, and that includes EntityFormViews and
		/// IntegerAttributes, which WriteXml does emit. Parse methods throw on malformed text,
		/// which ends the import with quiet mode still stopped by the finally block.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();

			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					string innerText = childNode.InnerText;
					string loidAttribute = childNode.Attributes?["Loid"]?.Value;

					switch (childNode.Name)
					{
						case "Loid":
							// An empty Loid element clears the Loid, and the change is written to
							// the database right away instead of waiting for the end of the
							// import.
							Loid =
								string.IsNullOrEmpty(innerText)
									? (Guid?)null
									: new Guid(innerText);
							UpdateObjectInDatabase();
							break;
						case "Entity":
							// Without a Loid attribute the reference is cleared even if inner text
							// is present. With one, the Entity is looked up by Loid first and then
							// by the "Name" column (this class's IdentifyingAttributeName) equal
							// to the inner text. Guid.Parse throws on a malformed attribute.
							Entity =
								string.IsNullOrEmpty(loidAttribute)
									? null
									: ObjectByLoid<Entity>(Guid.Parse(loidAttribute))
										?? ObjectByValue<Entity>(IdentifyingAttributeName, innerText);
							break;
						case "Name":
							Name = innerText;
							break;
						case "Name_de":
							Name_de = innerText;
							break;
						case "DoNotUseNameInTitle":
							// bool.Parse accepts "true" or "false" in any letter case; empty text
							// gives null, and any other text throws a FormatException.
							DoNotUseNameInTitle =
									string.IsNullOrEmpty(innerText)
									? (bool?)null
									: bool.Parse(innerText);
							break;
						case "FormView":
							// Only form views from EntityFormViews can be chosen, first by Loid
							// and then by Fullname equal to the inner text. A form view outside
							// that list resolves to null.
							FormView =
								string.IsNullOrEmpty(loidAttribute)
									? null
									: EntityFormViews?.FirstOrDefault(x => Guid.Parse(loidAttribute) == x.Loid) ??
										EntityFormViews?.FirstOrDefault(x => x.Fullname == innerText);
							break;
						case "Comment":
							Comment = innerText;
							break;
						case "ImageName":
							ImageName = innerText;
							break;
						case "ImageIndex":
							// Parsed with the invariant culture, so "1234" reads the same on every
							// locale; empty text gives null.
							ImageIndex =
								string.IsNullOrEmpty(innerText)
									? (int?)null
									: int.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture);
							break;
						case "Image":
							// The parsed file goes through the Image setter, which copies its
							// content into this object's own File record.
							Image = File.FromXmlNode(childNode);
							break;
						case "ModelData":
							ModelData =
									string.IsNullOrEmpty(innerText)
									? (bool?)null
									: bool.Parse(innerText);
							break;
						case "Hidden":
							Hidden =
									string.IsNullOrEmpty(innerText)
									? (bool?)null
									: bool.Parse(innerText);
							break;
						case "GrantingPrivileges":
							// This object is written before the privileges are synced, so the
							// GrantingPrivileges query by Id runs against a stored row.
							UpdateObjectInDatabase();
							// A snapshot of the current privileges. Every privilege matched by the
							// XML is removed from it, and whatever is left at the end is deleted.
							// Example: existing A and B, XML lists A and a new C: A is updated, C
							// is created, B is deleted.
							IList<Object> oldObjects_GrantingPrivileges = GrantingPrivileges.Cast<Object>().ToList();
							foreach(XmlNode container_GrantingPrivileges in childNode.ChildNodes)
							{
								string loidObject_GrantingPrivileges = container_GrantingPrivileges.GetChildNodeValue("Loid");
								container_GrantingPrivileges.GetChildNodeValue("AsString");
				
								// A container with a Loid that matches an existing composition
								// updates that one. An empty Loid, or one with no match, creates a
								// new composition; removing such a new object from the snapshot
								// has no effect.
								UserEntryPointPrivilege obj_GrantingPrivileges =
									(
										string.IsNullOrEmpty(loidObject_GrantingPrivileges)
											? null
											: CompositionByValue<UserEntryPointPrivilege>("UserEntryPoint", 
												"Loid", 
												new Guid(loidObject_GrantingPrivileges))
									)
									?? NewComposition<UserEntryPointPrivilege>("UserEntryPoint");
								oldObjects_GrantingPrivileges.Remove(obj_GrantingPrivileges);

								obj_GrantingPrivileges.UpdateFromXml(container_GrantingPrivileges);
								// The owner is set after the privilege's own XML import, so the
								// XML content cannot leave it pointing elsewhere.
								obj_GrantingPrivileges.UserEntryPoint = this as UserEntryPoint;
								obj_GrantingPrivileges.UpdateObjectInDatabase();
							}

							foreach (Object obj_GrantingPrivileges in oldObjects_GrantingPrivileges)
							{
								obj_GrantingPrivileges.DeleteInDatabase();
							}
							break;
						case "QuantityAttribute":
							// Like FormView, the value is chosen only from IntegerAttributes, by
							// Loid and then by Name equal to the inner text; anything else gives
							// null.
							QuantityAttribute =
								string.IsNullOrEmpty(loidAttribute)
									? null
									: IntegerAttributes?.FirstOrDefault(x => Guid.Parse(loidAttribute) == x.Loid) ??
										IntegerAttributes?.FirstOrDefault(x => x.Name == innerText);
							break;
						case "QuantityCalculationOngoing":
							QuantityCalculationOngoing =
									string.IsNullOrEmpty(innerText)
									? (bool?)null
									: bool.Parse(innerText);
							break;
						case "Quantity":
							Quantity =
									string.IsNullOrEmpty(innerText)
									? (int?)null
									: int.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture);
							break;
						case "AutoStart":
							AutoStart =
									string.IsNullOrEmpty(innerText)
									? (bool?)null
									: bool.Parse(innerText);
							break;
					}
				}

				// Runs once after every child element has been applied, still inside quiet mode.
				ExecuteSubsequentTasks();
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Writes the base content followed by every property, including derived lists and the
		/// transient values. Privileges go through IncludeElement, unlike the other lists; on
		/// import each privilege is expected as a child container with a Loid child node.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			
			writer.WriteElement("Entity", Entity);
			writer.WriteElement("EntityFormViews", EntityFormViews?.Select(x => (Object)x).ToArray());
			writer.WriteElement("FormView", FormView);
			writer.WriteElement("Name", Name);
			writer.WriteElement("Name_de", Name_de);
			writer.WriteElement("DoNotUseNameInTitle", DoNotUseNameInTitle);
			writer.WriteElement("Comment", Comment);
			writer.WriteElement("ImageName", ImageName);
			writer.WriteElement("ImageIndex", ImageIndex);
			writer.WriteElement("Image", Image);
			writer.WriteElement("ModelData", ModelData);
			writer.WriteElement("Hidden", Hidden);
			writer.IncludeElement("GrantingPrivileges", GrantingPrivileges?.Select(x => (Object)x).ToArray());
			writer.WriteElement("IntegerAttributes", IntegerAttributes?.Select(x => (Object)x).ToArray());
			writer.WriteElement("QuantityAttribute", QuantityAttribute);
			writer.WriteElement("QuantityCalculationOngoing", QuantityCalculationOngoing);
			writer.WriteElement("Quantity", Quantity);
			writer.WriteElement("AutoStart", AutoStart);
		}

		/// <summary>
		/// Builds a data object holding only what the given form view needs. The identity fields
		/// are always set. When the form view or the model entity's attribute list cannot be found,
		/// only those identity fields come back. Each block below looks up one attribute by a fixed
		/// Loid and copies the matching property only when NeedsDataFor approves it. If the
		/// attribute is missing, FirstOrDefault passes null to NeedsDataFor.
		/// </summary>
		public DataObjects.UserEntryPoint ToLightWeightDataObjectForFormView(Guid formViewLoid) {
			FormView formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			DataObjects.UserEntryPoint result = new DataObjects.UserEntryPoint() {
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};
			if (formView == null) {
				return result;
			}
			// Both the model entity and the form view are read from the model database, whatever
			// settings this object uses.
			IList<Attribute> attributes =
				EntityBase
					.ObjectByLoid(new Guid("6a6dbdb0-a3f3-4479-b8cc-6eb3fbf9d229"), DatabaseSettings.ModelDatabase)
					?.Attributes;
			if (attributes == null || !attributes.Any()) {
				return result;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("fc57698f-4fd0-41fd-a451-689b2ac97d99"))))) {
				result.Entity = Entity?.Loid;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("2ca131a4-00dc-46cf-ac1d-198db52d324d"))))) {
				result.EntityFormViews = EntityFormViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("a3560a37-9b1e-4d1a-a353-17468f385ee0"))))) {
				result.FormView = FormView?.Loid;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("ee137943-2ee7-470d-bb02-0193add0f9ab"))))) {
				// Name and Name_de travel together under a single attribute check.
				result.Name = Name;
				result.Name_de = Name_de;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("9143f515-5997-40e4-9491-6d44a3545e2a"))))) {
				result.DoNotUseNameInTitle = DoNotUseNameInTitle;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("ffed25b2-4b82-4aa3-8809-ccd259a8bbee"))))) {
				result.Comment = Comment;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("3579d4ff-d1ed-4b6e-bc14-74d28ee206b9"))))) {
				result.ImageName = ImageName;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("2cf919db-9f33-48f2-b40c-7ce1b9f32e9e"))))) {
				result.ImageIndex = ImageIndex;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("c3afff10-2b49-43cd-a0e7-f85042ad19cc"))))) {
				// Image and its file name are filled together. Reading Image may reread the row to
				// load the image column.
				result.Image = Image?.ToBase64();
				result.Image_FileName = Image?.Name + Image?.Extension;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("7b6ecd43-c77f-47c1-940c-b4bd358175b0"))))) {
				result.ModelData = ModelData;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("a067f0a3-10b7-4acf-9b98-e26ea20cc906"))))) {
				result.Hidden = Hidden;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("f9ea9a86-ec48-4aec-9e0b-814c2ddbc174"))))) {
				result.GrantingPrivileges = GrantingPrivileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("3d5250a0-4dd2-455f-b244-8e8ca0ad3dac"))))) {
				result.IntegerAttributes = IntegerAttributes?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("7c9e5121-237d-4524-8898-0aa452f4db4c"))))) {
				result.QuantityAttribute = QuantityAttribute?.Loid;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("89c28dc0-cd05-48ac-b7e8-93bb770001bd"))))) {
				result.QuantityCalculationOngoing = QuantityCalculationOngoing;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("3639f913-4183-4dd8-8ee9-8c109a095e72"))))) {
				result.Quantity = Quantity;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("849f6278-03fe-482a-a798-68de9efe0ef3"))))) {
				result.AutoStart = AutoStart;
			}
			return result;
		}

		/// <summary>
		/// The same selection as the form-view variant, with NeedsDataFor asked of a table view;
		/// any change to one method should be mirrored in the other.
		/// </summary>
		public DataObjects.UserEntryPoint ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
			TableView tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			DataObjects.UserEntryPoint result = new DataObjects.UserEntryPoint() {
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};
			if (tableView == null) {
				return result;
			}
			IList<Attribute> attributes =
				EntityBase
					.ObjectByLoid(new Guid("6a6dbdb0-a3f3-4479-b8cc-6eb3fbf9d229"), DatabaseSettings.ModelDatabase)
					?.Attributes;
			if (attributes == null || !attributes.Any()) {
				return result;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("fc57698f-4fd0-41fd-a451-689b2ac97d99"))))) {
				result.Entity = Entity?.Loid;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("2ca131a4-00dc-46cf-ac1d-198db52d324d"))))) {
				result.EntityFormViews = EntityFormViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("a3560a37-9b1e-4d1a-a353-17468f385ee0"))))) {
				result.FormView = FormView?.Loid;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("ee137943-2ee7-470d-bb02-0193add0f9ab"))))) {
				result.Name = Name;
				result.Name_de = Name_de;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("9143f515-5997-40e4-9491-6d44a3545e2a"))))) {
				result.DoNotUseNameInTitle = DoNotUseNameInTitle;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("ffed25b2-4b82-4aa3-8809-ccd259a8bbee"))))) {
				result.Comment = Comment;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("3579d4ff-d1ed-4b6e-bc14-74d28ee206b9"))))) {
				result.ImageName = ImageName;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("2cf919db-9f33-48f2-b40c-7ce1b9f32e9e"))))) {
				result.ImageIndex = ImageIndex;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("c3afff10-2b49-43cd-a0e7-f85042ad19cc"))))) {
				result.Image = Image?.ToBase64();
				result.Image_FileName = Image?.Name + Image?.Extension;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("7b6ecd43-c77f-47c1-940c-b4bd358175b0"))))) {
				result.ModelData = ModelData;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("a067f0a3-10b7-4acf-9b98-e26ea20cc906"))))) {
				result.Hidden = Hidden;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("f9ea9a86-ec48-4aec-9e0b-814c2ddbc174"))))) {
				result.GrantingPrivileges = GrantingPrivileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("3d5250a0-4dd2-455f-b244-8e8ca0ad3dac"))))) {
				result.IntegerAttributes = IntegerAttributes?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("7c9e5121-237d-4524-8898-0aa452f4db4c"))))) {
				result.QuantityAttribute = QuantityAttribute?.Loid;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("89c28dc0-cd05-48ac-b7e8-93bb770001bd"))))) {
				result.QuantityCalculationOngoing = QuantityCalculationOngoing;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("3639f913-4183-4dd8-8ee9-8c109a095e72"))))) {
				result.Quantity = Quantity;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("849f6278-03fe-482a-a798-68de9efe0ef3"))))) {
				result.AutoStart = AutoStart;
			}
			return result;
		}

		/// <summary>
		/// Only the identity fields and both names are copied; no reference or image is loaded.
		/// </summary>
		public DataObjects.UserEntryPoint ToLightWeightDataObject() {
			return new DataObjects.UserEntryPoint() {
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Name = Name,
				Name_de = Name_de
			};
		}

		/// <summary>
		/// A full copy in which references become Loids and lists become Loid lists. List entries
		/// without a Loid are dropped. With no image, Image is null, while Image_FileName is built
		/// by string concatenation and so becomes an empty string instead of null.
		/// </summary>
		public DataObjects.UserEntryPoint ToDataObject()
		{
			DataObjects.UserEntryPoint result = new DataObjects.UserEntryPoint();
			result.Id = Id;
			result.Loid = Loid;
			result.CreatedOn = CreatedOn;
			result.UpdatedOn = UpdatedOn;
			result.SortKey = SortKey;
			result.Entity = Entity?.Loid;
			result.EntityFormViews = EntityFormViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			result.FormView = FormView?.Loid;
			result.Name = Name;
			result.Name_de = Name_de;
			result.DoNotUseNameInTitle = DoNotUseNameInTitle;
			result.Comment = Comment;
			result.ImageName = ImageName;
			result.ImageIndex = ImageIndex;
			result.Image = Image?.ToBase64();
			result.Image_FileName = Image?.Name + Image?.Extension;
			result.ModelData = ModelData;
			result.Hidden = Hidden;
			result.GrantingPrivileges = GrantingPrivileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			result.IntegerAttributes = IntegerAttributes?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			result.QuantityAttribute = QuantityAttribute?.Loid;
			result.QuantityCalculationOngoing = QuantityCalculationOngoing;
			result.Quantity = Quantity;
			result.AutoStart = AutoStart;
			return result;
		}

		/// <summary>
		/// Loid, CreatedOn and UpdatedOn are only overwritten when the data object provides them.
		/// Every other field is assigned as given, so a null there clears the value. Id, SortKey
		/// and the lists are not taken over. A null or empty Image clears the stored image. Batch
		/// mode is stopped in finally even when a lookup or the base64 decoding throws.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.UserEntryPoint from) {
			StartBatchMode();
			try {
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				Entity = ObjectByLoid<Entity>(from.Entity);
				FormView = ObjectByLoid<FormView>(from.FormView);
				Name = from.Name;
				Name_de = from.Name_de;
				DoNotUseNameInTitle = from.DoNotUseNameInTitle;
				Comment = from.Comment;
				ImageName = from.ImageName;
				ImageIndex = from.ImageIndex;
				UpdateImageAsBase64(from.Image, from.Image_FileName);
				ModelData = from.ModelData;
				Hidden = from.Hidden;
				QuantityAttribute = ObjectByLoid<Attribute>(from.QuantityAttribute);
				QuantityCalculationOngoing = from.QuantityCalculationOngoing;
				Quantity = from.Quantity;
				AutoStart = from.AutoStart;
			} finally {
				StopBatchMode();
			}
		}

		/// <summary>
		/// Returns null for null or empty input and for any parse failure; failures are logged
		/// together with the full JSON text. Reference fields are read from keys with a "Loid"
		/// suffix. Id, Image and the lists are not read.
		/// </summary>
		public static DataObjects.UserEntryPoint Deserialize(string json)
		{
			if(string.IsNullOrEmpty(json))
			{
				return null;
			}

			try {
				using (JsonDocument doc = JsonDocument.Parse(json)) {
					JsonElement root = doc.RootElement;
					return new DataObjects.UserEntryPoint() {
						Loid = root.GetGuidValue("Loid"),
						CreatedOn = root.GetInstantValue("CreatedOn"),
						UpdatedOn = root.GetInstantValue("UpdatedOn"),
						SortKey = root.GetIntegerValue("SortKey"),
						Entity = root.GetGuidValue("EntityLoid"),
						FormView = root.GetGuidValue("FormViewLoid"),
						Name = root.GetStringValue("Name"),
						Name_de = root.GetStringValue("Name_de"),
						DoNotUseNameInTitle = root.GetBooleanValue("DoNotUseNameInTitle"),
						Comment = root.GetStringValue("Comment"),
						ImageName = root.GetStringValue("ImageName"),
						ImageIndex = root.GetIntegerValue("ImageIndex"),
						ModelData = root.GetBooleanValue("ModelData"),
						Hidden = root.GetBooleanValue("Hidden"),
						QuantityAttribute = root.GetGuidValue("QuantityAttributeLoid"),
						QuantityCalculationOngoing = root.GetBooleanValue("QuantityCalculationOngoing"),
						Quantity = root.GetIntegerValue("Quantity"),
						AutoStart = root.GetBooleanValue("AutoStart"),
					};
				}
			} catch (Exception ex) {
				Log.Error(ex, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
				return null;
			}
		}

		/// <summary>
		/// A fixed readable name for this type.
		/// </summary>
		public override string EntityName
		{
			get
			{
				return "user entry point";
			}
		}

		/// <summary>
		/// The same text as TableName.
		/// </summary>
		public override string EntityTechnicalName
		{
			get
			{
				return "UserEntryPoint";
			}
		}

		/// <summary>
		/// Constant false for this type; it does not look at the ModelData column.
		/// </summary>
		public override bool IsModelData
		{
			get
			{
				return false;
			}
		}


		/// <summary>
		/// Prefixes and brackets each column of ColumnNames, e.g. prefix "x" gives x.[Id], x.[Loid]
		/// and so on, comma separated. Because ColumnNames omits Image, queries built this way do
		/// not load the image.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) {
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static UserEntryPoint NewObject()
		{
			return NewObject<UserEntryPoint>();
		}

		/// <summary>
		/// Maps display text plus the technical form of the Id to the Id, skipping objects without
		/// one. When an inverse attribute name is given, only objects whose column holds the
		/// target's Id are included. A target that is not an Abstract.Object filters by a null Id.
		/// ToDictionary throws if two objects produce the same key.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(
			string inverseAttributeName = null,
			object inverseAttributeTarget = null) {
			int? inverseAttributeId = (inverseAttributeTarget as Abstract.Object)?.Id;
			return
				(string.IsNullOrEmpty(inverseAttributeName)
					? AllObjects<UserEntryPoint>(null)
					: ObjectsByValue<UserEntryPoint>(inverseAttributeName, inverseAttributeId)
				)
					.Where(x => x.Id.HasValue)
					.ToDictionary(
						x => $"{x} {x.v_Id.ToTechnicalString()}",
						x => x.Id.GetValueOrDefault());
		}

		public static IList<UserEntryPoint> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<UserEntryPoint>(settings);
		}
		/// <summary>
		/// Shared by DbTableName and the SQL built below.
		/// </summary>
		public static readonly string TableName = "UserEntryPoint";
		/// <summary>
		/// Columns read by default: every stored column except Image, which only the full read
		/// pulls in.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] {
			"Id", 
			"Loid", 
			"CreatedOn", 
			"UpdatedOn", 
			"SortKey", 
			"Entity", 
			"FormView", 
			"Name", 
			"Name_de", 
			"DoNotUseNameInTitle", 
			"Comment", 
			"ImageName", 
			"ImageIndex", 
			"ModelData", 
			"Hidden", 
			"QuantityAttribute", 
			"AutoStart"
		 };
		/// <summary>
		/// The full column list including Image, used once ReadAllColumns is set.
		/// </summary>
		public static readonly string[] AllColumnNames = new string[] {
			"Id", 
			"Loid", 
			"CreatedOn", 
			"UpdatedOn", 
			"SortKey", 
			"Entity", 
			"FormView", 
			"Name", 
			"Name_de", 
			"DoNotUseNameInTitle", 
			"Comment", 
			"ImageName", 
			"ImageIndex", 
			"Image", 
			"ModelData", 
			"Hidden", 
			"QuantityAttribute", 
			"AutoStart"
		 };
		/// <summary>
		/// Names of the owned list properties, here only the privileges.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {
			"GrantingPrivileges"
		 };
		/// <summary>
		/// The XML import uses this column name as the fallback lookup for the referenced Entity.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Name";
		/// <summary>
		/// Returns at most 10 rows, oldest UpdatedOn first, with Id breaking ties. The knownUpTo
		/// pair adds a condition built by GetKnownUpToSqlCondition, so callers can resume after the
		/// last row they have seen. The joins and conditions are inserted as raw SQL text, and
		/// "1=1" lets additionalConditions begin with "and".
		/// </summary>
		public static IList<UserEntryPoint> AllObjects(
			string additionalJoins,
			string additionalConditions,
			DateTime? knownUpTo,
			int? knownUpToId) {
			return ObjectsUsingSql<UserEntryPoint>($@"select top 10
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
		/// Thin typed wrappers over the generic base lookups; the optional settings select the
		/// database, and the generic code decides what null settings mean.
		/// </summary>
		public static UserEntryPoint ObjectById(int? id,
				DatabaseSettings settings = null) {
			return ObjectById<UserEntryPoint>(id, settings);
		}

		public static UserEntryPoint ObjectByLoid(Guid? loid,
				DatabaseSettings settings = null) {
			return ObjectByLoid<UserEntryPoint>(loid, settings);
		}

		public static UserEntryPoint OwnObject() {
			return OwnObject<UserEntryPoint>();
		}

		/// <summary>
		/// One overload per value type, so callers pass typed values through to the generic
		/// ObjectsByValue without boxing them into object.
		/// </summary>
		public static IList<UserEntryPoint> ObjectsByValue(
			string columnName, 
			bool? value) {
			return ObjectsByValue<UserEntryPoint>(columnName, value);
		}
		
		public static IList<UserEntryPoint> ObjectsByValue(
			string columnName, 
			Guid? value) {
			return ObjectsByValue<UserEntryPoint>(columnName, value);
		}
		
		public static IList<UserEntryPoint> ObjectsByValue(
			string columnName, 
			DateTime? value) {
			return ObjectsByValue<UserEntryPoint>(columnName, value);
		}
		
		public static IList<UserEntryPoint> ObjectsByValue(
			string columnName, 
			int? value) {
			return ObjectsByValue<UserEntryPoint>(columnName, value);
		}
		
		public static IList<UserEntryPoint> ObjectsByValue(
			string columnName,
			decimal? value) {
			return ObjectsByValue<UserEntryPoint>(columnName, value);
		}

		public static IList<UserEntryPoint> ObjectsByValue(
			string columnName, 
			string value) {
			return ObjectsByValue<UserEntryPoint>(columnName, value);
		}

		public static IList<UserEntryPoint> ObjectsUsingSql(
			string sql,
			DatabaseSettings settings = null) {
			return ObjectsUsingSql<UserEntryPoint>(sql, settings);
		}

		/// <summary>
		/// The value is cast to string, so any non-string value becomes a null pattern.
		/// </summary>
		public static string BuildSelectStatementUsingLike(
			string columnName, 
			object value) {
			return BuildSelectStatement(typeof(UserEntryPoint),
					new LikeCondition(columnName, value as string), false);
		}

		/// <summary>
		/// Builds a select with a single equality condition on the named column, passing false for
		/// the final flag, as every builder here does.
		/// </summary>
		public static string BuildSelectStatement(
			string columnName, 
			object value) {
			return BuildSelectStatement(typeof(UserEntryPoint),
				new EqualCondition(new EqualColumn(columnName), value), false);
		}


		public static string BuildSelectStatement(
				SqlCondition condition) {
			return BuildSelectStatement(typeof(UserEntryPoint), 
				condition, null, false);
		}

		public static string BuildSelectStatement(
				SqlCondition condition,
				OrderByColumn orderByColumns) {
			return BuildSelectStatement(typeof(UserEntryPoint),
				condition,
				orderByColumns,
				null,
				false);
		}

		/// <summary>
		/// A single order column is wrapped into a one-element array, and null stays null so no
		/// ordering is added.
		/// </summary>
		public static string BuildSelectStatement(
				SqlCondition condition,
				OrderByColumn orderByColumns,
				string name) {
			return BuildSelectStatement(typeof(UserEntryPoint), 
				condition, 
				orderByColumns == null
						? null
					: new OrderByColumn[] { orderByColumns },
				name,
				false);
		}

		public static string BuildSelectStatement(
				SqlCondition condition,
				IList<OrderByColumn> orderByColumns) {
			return BuildSelectStatement(typeof(UserEntryPoint), 
				condition,
				orderByColumns,
				null,
				false);
		}

		public static string BuildSelectStatement(
				SqlCondition condition,
				IList<OrderByColumn> orderByColumns,
				string tableNameInSql) {
			return BuildSelectStatement(typeof(UserEntryPoint), 
				condition, 
				orderByColumns,
				tableNameInSql, 
				false);
		}
    }
}
