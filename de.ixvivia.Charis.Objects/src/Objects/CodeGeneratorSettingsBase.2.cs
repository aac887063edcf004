/*
 * Stores the settings for one code generator run as an abstract persisted entity. It has eleven
 * values of its own: an owner reference, nine nullable flags and a target folder, each held in a
 * value object that the constructor creates and a typed property exposes. The same field list
 * appears in every channel: database load, the database update assignments and parameters, XML
 * read and write, conversion to and from data objects, and ColumnNames. Adding a field therefore
 * means changing each of them. Amendment checks and reinitialisation run the base class first,
 * then every value object, and static helpers build queries bound to this table.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Newtonsoft.Json.Linq;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
namespace de.ixvivia.Charis.Objects.Objects
{
	/// <summary>
	/// Derived classes supply Init and Generate. This class holds only state, persistence and query
	/// plumbing for the eleven setting values, on top of the columns the base Object handles (Id,
	/// Loid, CreatedOn, UpdatedOn, SortKey).
	/// </summary>
	public abstract class CodeGeneratorSettingsBase : Object
	{
		#region <Constructor>

		/// <summary>
		/// Every value object must be built here because the v_ properties are get-only. Each gets
		/// this instance and its property name, the same name used as the database column and XML
		/// element below.
		/// </summary>
		protected CodeGeneratorSettingsBase()
		{
			// Owner is the one reference-typed value; the other ten are plain boolean or string
			// values.
			v_Owner = new ReferenceByIdValue<User>(this, nameof(Owner), false);
			v_ValidateModel = new BooleanValue(this, nameof(ValidateModel));
			v_AssureObjectsProjectIsPublished = new BooleanValue(this, nameof(AssureObjectsProjectIsPublished));
			v_ReGenerateAllEntities = new BooleanValue(this, nameof(ReGenerateAllEntities));
			v_IncrementVersion = new BooleanValue(this, nameof(IncrementVersion));
			v_UpdatePackageReferences = new BooleanValue(this, nameof(UpdatePackageReferences));
			v_GenerateApplicationProjects = new BooleanValue(this, nameof(GenerateApplicationProjects));
			v_GenerateServiceProjects = new BooleanValue(this, nameof(GenerateServiceProjects));
			v_GenerateDatabaseFile = new BooleanValue(this, nameof(GenerateDatabaseFile));
			v_GenerateDatabaseBackup = new BooleanValue(this, nameof(GenerateDatabaseBackup));
			v_TargetFolder = new StringValue(this, nameof(TargetFolder));
		}
		#endregion <Constructor>

		#region <AbstractMethods>
		/// <summary>
		/// Derived types provide these; both take the object administration and return a string.
		/// </summary>
		public abstract string Init(IObjectAdministration admin);
		public abstract string Generate(IObjectAdministration admin);
		#endregion <AbstractMethods>

		#region <TableInformation>
		/// <summary>
		/// Routes the instance-level table name to the static TableName, so instance SQL and the
		/// static query helpers use the same table.
		/// </summary>
		public override string DbTableName => TableName;
		#endregion <TableInformation>

		#region <Methods>

		#region <MapFromParent>
		#endregion <MapFromParent>

		#region <Children>
		#endregion <Children>

		/*
		 ########### Composition Metrics ###########
		 */
		public int GetCompositionObjectsCount()
		{
			// CompositionPropertyNames is empty, so the object has no composed children and the
			// count is just this object itself, giving 1.
			int compositionEntitiesCount = 1;
			return compositionEntitiesCount;
		}
		/// <summary>
		/// Copies base state first, then every own value from source. A null source yields null in
		/// every own property, and the progress observer is given a null message.
		/// </summary>
		public virtual void DeepCopyFrom(CodeGeneratorSettings source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);
			// The try/finally pairs StartQuietMode with StopQuietMode, so an exception thrown by a
			// setter still ends quiet mode.
			StartQuietMode();
			try
			{
				// Owner is copied as the same referenced User instance, not a deep copy of the
				// user.
				Owner = source?.Owner;
				ValidateModel = source?.ValidateModel;
				AssureObjectsProjectIsPublished = source?.AssureObjectsProjectIsPublished;
				ReGenerateAllEntities = source?.ReGenerateAllEntities;
				IncrementVersion = source?.IncrementVersion;
				UpdatePackageReferences = source?.UpdatePackageReferences;
				GenerateApplicationProjects = source?.GenerateApplicationProjects;
				GenerateServiceProjects = source?.GenerateServiceProjects;
				GenerateDatabaseFile = source?.GenerateDatabaseFile;
				GenerateDatabaseBackup = source?.GenerateDatabaseBackup;
				TargetFolder = source?.TargetFolder;
			}
			finally
			{
				StopQuietMode();
			}
		}
		/// <summary>
		/// Loads base data, then checks each own value inside quiet mode, and logs a duration entry
		/// in the finally block even when loading throws.
		/// </summary>
		public override void DeepLoad()
		{
			// Captured before base.DeepLoad so the logged entry covers the base load as well.
			var _measureTimeStart = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (Id==null){}

				if (Loid==null){}

				if (CreatedOn==null){}

				if (UpdatedOn==null){}

				if (SortKey==null){}

				if (Owner==null){}

				if (!ValidateModel.HasValue){}

				if (!AssureObjectsProjectIsPublished.HasValue){}

				if (!ReGenerateAllEntities.HasValue){}

				if (!IncrementVersion.HasValue){}

				if (!UpdatePackageReferences.HasValue){}

				if (!GenerateApplicationProjects.HasValue){}

				if (!GenerateServiceProjects.HasValue){}

				if (!GenerateDatabaseFile.HasValue){}

				if (!GenerateDatabaseBackup.HasValue){}

				if (TargetFolder==null){}

			}
			finally
			{
				StopQuietMode();
				
				// The log call is made only when reflection returns a method; the timestamp passed
				// is the start time taken at entry, together with this object's ToString text.
				var _methodBase = MethodBase.GetCurrentMethod();
				if (_methodBase != null)
				{
				
				var _measureTimeEnd = _measureTimeStart;
				var _obj = ToString();
				Conf.Tracing.Log.LogDuration(_methodBase, _measureTimeEnd, _obj);
				}
			}
		}
		#endregion <Methods>
		/// <summary>
		/// Unlike the other properties, the setter writes only when the new user differs by Equals,
		/// so assigning the current owner again leaves the value object untouched.
		/// </summary>
		public User Owner
		{
			get { return v_Owner._Value; }
			set { if (!Equals(v_Owner._Value, value)) v_Owner._Value=value; }
		}
		/// <summary>
		/// Integrates a bidirectional 1:n association of the targeted entity <see cref="User"/>.
		/// </summary>
		public ReferenceByIdValue<User> v_Owner { get; }
		/// <summary>
		/// Nullable, so null means the flag was never set, separately from false; UpdateFromXml
		/// maps an empty element to null.
		/// </summary>
		public bool? ValidateModel
		{
			get { return v_ValidateModel._Value; }
			set { v_ValidateModel._Value=value; }
		}
		
		/// <summary>
		/// Backing value object for ValidateModel; IsAmended, ReinitValues and the persistence
		/// methods work on it directly.
		/// </summary>
		public BooleanValue v_ValidateModel { get; }
		public bool? AssureObjectsProjectIsPublished
		{
			get { return v_AssureObjectsProjectIsPublished._Value; }
			set { v_AssureObjectsProjectIsPublished._Value=value; }
		}
		
		public BooleanValue v_AssureObjectsProjectIsPublished { get; }
		public bool? ReGenerateAllEntities
		{
			get { return v_ReGenerateAllEntities._Value; }
			set { v_ReGenerateAllEntities._Value=value; }
		}
		
		public BooleanValue v_ReGenerateAllEntities { get; }
		public bool? IncrementVersion
		{
			get { return v_IncrementVersion._Value; }
			set { v_IncrementVersion._Value=value; }
		}
		
		public BooleanValue v_IncrementVersion { get; }
		public bool? UpdatePackageReferences
		{
			get { return v_UpdatePackageReferences._Value; }
			set { v_UpdatePackageReferences._Value=value; }
		}
		
		public BooleanValue v_UpdatePackageReferences { get; }
		public bool? GenerateApplicationProjects
		{
			get { return v_GenerateApplicationProjects._Value; }
			set { v_GenerateApplicationProjects._Value=value; }
		}
		
		public BooleanValue v_GenerateApplicationProjects { get; }
		public bool? GenerateServiceProjects
		{
			get { return v_GenerateServiceProjects._Value; }
			set { v_GenerateServiceProjects._Value=value; }
		}
		
		public BooleanValue v_GenerateServiceProjects { get; }
		public bool? GenerateDatabaseFile
		{
			get { return v_GenerateDatabaseFile._Value; }
			set { v_GenerateDatabaseFile._Value=value; }
		}
		
		public BooleanValue v_GenerateDatabaseFile { get; }
		public bool? GenerateDatabaseBackup
		{
			get { return v_GenerateDatabaseBackup._Value; }
			set { v_GenerateDatabaseBackup._Value=value; }
		}
		
		public BooleanValue v_GenerateDatabaseBackup { get; }
		/// <summary>
		/// Unlike the boolean flags, XML reading assigns the element text as is, so an empty
		/// element gives an empty string rather than null.
		/// </summary>
		public string TargetFolder
		{
			get { return v_TargetFolder._Value; }
			set { v_TargetFolder._Value=value; }
		}
		
		public StringValue v_TargetFolder { get; }
		#region <AmendedInteractions>

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Stops at the first value that reports a change, base class first. For example, if only
		/// TargetFolder changed, every earlier check returns false and the last one returns true.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_Owner.IsAmended()) return true;
			if (v_ValidateModel.IsAmended()) return true;
			if (v_AssureObjectsProjectIsPublished.IsAmended()) return true;
			if (v_ReGenerateAllEntities.IsAmended()) return true;
			if (v_IncrementVersion.IsAmended()) return true;
			if (v_UpdatePackageReferences.IsAmended()) return true;
			if (v_GenerateApplicationProjects.IsAmended()) return true;
			if (v_GenerateServiceProjects.IsAmended()) return true;
			if (v_GenerateDatabaseFile.IsAmended()) return true;
			if (v_GenerateDatabaseBackup.IsAmended()) return true;
			if (v_TargetFolder.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Reinitialises base values first, then each of the eleven value objects; a value object
		/// left out here would keep its old state.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();

			v_Owner.Reinit();
			v_ValidateModel.Reinit();
			v_AssureObjectsProjectIsPublished.Reinit();
			v_ReGenerateAllEntities.Reinit();
			v_IncrementVersion.Reinit();
			v_UpdatePackageReferences.Reinit();
			v_GenerateApplicationProjects.Reinit();
			v_GenerateServiceProjects.Reinit();
			v_GenerateDatabaseFile.Reinit();
			v_GenerateDatabaseBackup.Reinit();
			v_TargetFolder.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}
		#endregion <AmendedInteractions>

		#region <DatabaseInteractions>
		#region <CreateDatabaseChange>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}
		#endregion <CreateDatabaseChange>

		#region <DeleteDatabaseChange>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}
		#endregion <DeleteDatabaseChange>

		#region <RefreshDatabaseChange>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}
		#endregion <RefreshDatabaseChange>

		#region <LoadDatabaseChange>

		/// <summary>
		/// Updates the object model with the persisted values.
		/// </summary>
		/// <param name="value"></param>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			#region <Route1ReferenceHandling>

			// The raw Owner column value is handed to the reference value object, which resolves
			// it.
			if (value.ContainsKey("Owner"))
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			#endregion <Route1ReferenceHandling>
			
			if (value.ContainsKey("ValidateModel"))
				v_ValidateModel.AssignValueQuietly(value["ValidateModel"], "ValidateModel");
			
			if (value.ContainsKey("AssureObjectsProjectIsPublished"))
				v_AssureObjectsProjectIsPublished.AssignValueQuietly(value["AssureObjectsProjectIsPublished"], "AssureObjectsProjectIsPublished");
			
			if (value.ContainsKey("ReGenerateAllEntities"))
				v_ReGenerateAllEntities.AssignValueQuietly(value["ReGenerateAllEntities"], "ReGenerateAllEntities");
			
			if (value.ContainsKey("IncrementVersion"))
				v_IncrementVersion.AssignValueQuietly(value["IncrementVersion"], "IncrementVersion");
			
			if (value.ContainsKey("UpdatePackageReferences"))
				v_UpdatePackageReferences.AssignValueQuietly(value["UpdatePackageReferences"], "UpdatePackageReferences");
			
			if (value.ContainsKey("GenerateApplicationProjects"))
				v_GenerateApplicationProjects.AssignValueQuietly(value["GenerateApplicationProjects"], "GenerateApplicationProjects");
			
			if (value.ContainsKey("GenerateServiceProjects"))
				v_GenerateServiceProjects.AssignValueQuietly(value["GenerateServiceProjects"], "GenerateServiceProjects");
			
			if (value.ContainsKey("GenerateDatabaseFile"))
				v_GenerateDatabaseFile.AssignValueQuietly(value["GenerateDatabaseFile"], "GenerateDatabaseFile");
			
			if (value.ContainsKey("GenerateDatabaseBackup"))
				v_GenerateDatabaseBackup.AssignValueQuietly(value["GenerateDatabaseBackup"], "GenerateDatabaseBackup");
			
			if (value.ContainsKey("TargetFolder"))
				v_TargetFolder.AssignValueQuietly(value["TargetFolder"], "TargetFolder");
			
		}
		#endregion <LoadDatabaseChange>

		#region <ChangeDatabaseChange>
		/// <summary>
		/// Adds one assignment per own column, after the base columns. The names must match
		/// AddUpdateCommandParameters and ColumnNames so every assignment has a parameter of the
		/// same name.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "ValidateModel");
			AddUpdateAssignment(assignments, "AssureObjectsProjectIsPublished");
			AddUpdateAssignment(assignments, "ReGenerateAllEntities");
			AddUpdateAssignment(assignments, "IncrementVersion");
			AddUpdateAssignment(assignments, "UpdatePackageReferences");
			AddUpdateAssignment(assignments, "GenerateApplicationProjects");
			AddUpdateAssignment(assignments, "GenerateServiceProjects");
			AddUpdateAssignment(assignments, "GenerateDatabaseFile");
			AddUpdateAssignment(assignments, "GenerateDatabaseBackup");
			AddUpdateAssignment(assignments, "TargetFolder");
		}
		/// <summary>
		/// Owner is written as the referenced object's id taken from v_Owner, not as the User
		/// object. The ten other values are passed as their current property values, null included.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "ValidateModel", ValidateModel);
			AddDbParameter(parameters, "AssureObjectsProjectIsPublished", AssureObjectsProjectIsPublished);
			AddDbParameter(parameters, "ReGenerateAllEntities", ReGenerateAllEntities);
			AddDbParameter(parameters, "IncrementVersion", IncrementVersion);
			AddDbParameter(parameters, "UpdatePackageReferences", UpdatePackageReferences);
			AddDbParameter(parameters, "GenerateApplicationProjects", GenerateApplicationProjects);
			AddDbParameter(parameters, "GenerateServiceProjects", GenerateServiceProjects);
			AddDbParameter(parameters, "GenerateDatabaseFile", GenerateDatabaseFile);
			AddDbParameter(parameters, "GenerateDatabaseBackup", GenerateDatabaseBackup);
			AddDbParameter(parameters, "TargetFolder", TargetFolder);
		}
		#endregion <ChangeDatabaseChange>
		#endregion <DatabaseInteractions>

		#region <XmlInteractions>

		/// <summary>
		/// Reads each child element of node by name inside quiet mode, with StopQuietMode
		/// guaranteed by the finally block. Elements with unknown names are skipped.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					var value = child.InnerText;
					// The Loid attribute is read only for reference elements such as Owner; it is
					// null when the element has no attributes or no such attribute.
					var referenceId = child.Attributes?["Loid"]?.Value;
					switch (child.Name)
					{
						case "Loid":
							// An empty Loid element clears the Loid. Any other text must be a
							// valid Guid, otherwise the Guid constructor throws, and the database
							// update runs at once rather than at the end of the loop.
							Loid = string.IsNullOrEmpty(value) ? (Guid?) null : new Guid(value);
							UpdateObjectInDatabase();
							break;
						case "Owner":
							// Owner is looked up by its Loid attribute first, then by Fullname
							// using the element text. With no Loid attribute the owner becomes
							// null, even when the element has text.
							Owner = !string.IsNullOrEmpty(referenceId) ? Object.ObjectByValue<User>("Loid", Guid.Parse(referenceId)) ?? Object.ObjectByValue<User>("Fullname", value) : null;
							break;
						case "ValidateModel":
							// An empty element gives null. Otherwise bool.Parse accepts "true" or
							// "false" in any case, so "True" sets true, and any other text such as
							// "1" throws FormatException.
							ValidateModel = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);
							break;
						case "AssureObjectsProjectIsPublished":
							AssureObjectsProjectIsPublished = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);
							break;
						case "ReGenerateAllEntities":
							ReGenerateAllEntities = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);
							break;
						case "IncrementVersion":
							IncrementVersion = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);
							break;
						case "UpdatePackageReferences":
							UpdatePackageReferences = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);
							break;
						case "GenerateApplicationProjects":
							GenerateApplicationProjects = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);
							break;
						case "GenerateServiceProjects":
							GenerateServiceProjects = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);
							break;
						case "GenerateDatabaseFile":
							GenerateDatabaseFile = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);
							break;
						case "GenerateDatabaseBackup":
							GenerateDatabaseBackup = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);
							break;
						case "TargetFolder":
							TargetFolder = value;
							break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Writes base elements first, then one element per own value in a fixed order. The element
		/// names match the case labels in UpdateFromXml, so written output can be read back.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("ValidateModel", ValidateModel);
			writer.WriteElement("AssureObjectsProjectIsPublished", AssureObjectsProjectIsPublished);
			writer.WriteElement("ReGenerateAllEntities", ReGenerateAllEntities);
			writer.WriteElement("IncrementVersion", IncrementVersion);
			writer.WriteElement("UpdatePackageReferences", UpdatePackageReferences);
			writer.WriteElement("GenerateApplicationProjects", GenerateApplicationProjects);
			writer.WriteElement("GenerateServiceProjects", GenerateServiceProjects);
			writer.WriteElement("GenerateDatabaseFile", GenerateDatabaseFile);
			writer.WriteElement("GenerateDatabaseBackup", GenerateDatabaseBackup);
			writer.WriteElement("TargetFolder", TargetFolder);
		}
		#endregion <XmlInteractions>

		#region <DataObjects>

		/// <summary>
		/// Builds a flat data object with the base identity columns and every own value. Owner
		/// becomes the referenced user's Loid, or null when there is no owner.
		/// </summary>
		public DataObjects.CodeGeneratorSettings ToLightWeightDataObject()
		{
			return new DataObjects.CodeGeneratorSettings
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				Owner = this.Owner?.Loid,
				ValidateModel = this.ValidateModel,
				AssureObjectsProjectIsPublished = this.AssureObjectsProjectIsPublished,
				ReGenerateAllEntities = this.ReGenerateAllEntities,
				IncrementVersion = this.IncrementVersion,
				UpdatePackageReferences = this.UpdatePackageReferences,
				GenerateApplicationProjects = this.GenerateApplicationProjects,
				GenerateServiceProjects = this.GenerateServiceProjects,
				GenerateDatabaseFile = this.GenerateDatabaseFile,
				GenerateDatabaseBackup = this.GenerateDatabaseBackup,
				TargetFolder = this.TargetFolder,
			};
		}
		/// <summary>
		/// No composed children exist, so the full data object is the same as the lightweight one.
		/// </summary>
		public DataObjects.CodeGeneratorSettings ToDataObject()
		{
			var _dataObject = ToLightWeightDataObject();
			return _dataObject;
		}

		/// <summary>
		/// Id and SortKey are not copied, so the target keeps its own. Owner is resolved again from
		/// the Loid through ObjectByLoid&lt;User&gt;.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.CodeGeneratorSettings from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Owner = ObjectByLoid<User>(from.Owner);
			ValidateModel = from.ValidateModel;
			AssureObjectsProjectIsPublished = from.AssureObjectsProjectIsPublished;
			ReGenerateAllEntities = from.ReGenerateAllEntities;
			IncrementVersion = from.IncrementVersion;
			UpdatePackageReferences = from.UpdatePackageReferences;
			GenerateApplicationProjects = from.GenerateApplicationProjects;
			GenerateServiceProjects = from.GenerateServiceProjects;
			GenerateDatabaseFile = from.GenerateDatabaseFile;
			GenerateDatabaseBackup = from.GenerateDatabaseBackup;
			TargetFolder = from.TargetFolder;
		}

		#endregion <DataObjects>
		
		#region 
		/// <summary>
		/// Represents the name of the entity to manage.
		/// </summary>
		public override string EntityName => "code generator settings";

		/// <summary>
		/// Prefixes every name in ColumnNames with the alias and brackets it, joined by
		/// ToCommaSeparatedString; prefix "x" turns Id into x.[Id].
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		public static readonly string TableName = "CodeGeneratorSettings";
		/// <summary>
		/// Holds the sixteen columns in table order: the five base columns, then the eleven own
		/// values.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "ValidateModel", "AssureObjectsProjectIsPublished", "ReGenerateAllEntities", "IncrementVersion", "UpdatePackageReferences", "GenerateApplicationProjects", "GenerateServiceProjects", "GenerateDatabaseFile", "GenerateDatabaseBackup", "TargetFolder" };
		/// <summary>
		/// Lists the same sixteen names as ColumnNames.
		/// </summary>
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "ValidateModel", "AssureObjectsProjectIsPublished", "ReGenerateAllEntities", "IncrementVersion", "UpdatePackageReferences", "GenerateApplicationProjects", "GenerateServiceProjects", "GenerateDatabaseFile", "GenerateDatabaseBackup", "TargetFolder" };
		public static readonly string[] CompositionPropertyNames = {  };
		/// <summary>
		/// The name of the attribute that values are to be supplied for a type-based unique identification.
		/// </summary>
		public static readonly string IdentifyingAttributeName = ""; 
		public static CodeGeneratorSettings NewObject() => NewObject<CodeGeneratorSettings>();
		/*
		 ############ Cache management for this object type
		 */
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName=null, object inverseAttributeTarget = null)
		{
			// The is var pattern binds the target's Id, which may be null. With no attribute name
			// every object is listed; otherwise objects whose inverseAttributeName column equals
			// that id are listed. Objects without an Id are dropped. Keys combine ToString and the
			// technical id, so two objects must never produce the same key or ToDictionary throws.
			return (inverseAttributeTarget as Object)?.Id is var CodeGeneratorSettingsId
				? (String.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, CodeGeneratorSettingsId))
					.Where(x => x.Id.HasValue)
					.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.GetValueOrDefault()) 
				: new Dictionary<string, int>();
		}
		/// <summary>
		/// Returns a list of objects of type <see cref="CodeGeneratorSettings"/>.
		/// </summary>
		/// <param name="settings">The database connection that is to be used.<c>null</c> uses the default one.</param>
		public static IList<CodeGeneratorSettings> AllObjects(DatabaseSettings settings=null) 
		{
			return AllObjects<CodeGeneratorSettings>(settings);
		}
		public static IList<CodeGeneratorSettings> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
			// Fetches at most ten rows, ordered by UpdatedOn and then Id for a fixed order. The
			// 1=1 lets additionalConditions and the known-up-to condition each start with a
			// conjunction, and all extra text refers to the table through alias x.
			var _sql = $@"select top 10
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
			return ObjectsUsingSql<CodeGeneratorSettings>(_sql);
		}
		

		/// <summary>
		/// Returns the object of type <see cref="CodeGeneratorSettings"/> that the given <paramref name="id"/> refers to. 
		/// </summary>
		/// <param name="id">The <c>Id</c> to get the referred object for. Can be <c>null</c>.</param>
		/// <param name="settings">The database connection that is to be used. <c>null</c> uses the default one.</param>
		public static CodeGeneratorSettings ObjectById(int? id, DatabaseSettings settings=null) 
		{
			return ObjectById<CodeGeneratorSettings>(id, settings);
		}
		

		/// <summary>
		/// Returns the == CodeGeneratorSettings ==  that the given <paramref name="loid"/> refers to. 
		/// </summary>
		/// <param name="loid">The <c>Loid</c> to get the referred object for. Can be <c>null</c>.</param>
		/// <param name="settings">The database connection that is to be used. <c>null</c> uses the default one.</param>
		public static CodeGeneratorSettings ObjectByLoid(Guid? loid, DatabaseSettings settings = null) 
		{
			return ObjectByLoid<CodeGeneratorSettings>(loid, settings);
		}
		/// <summary>
		/// Returns the observing/editing == CodeGeneratorSettings ==  the for current application that this application belongs to. 
		/// </summary>
		/// <returns></returns>
		public static CodeGeneratorSettings OwnObject() {
		    return OwnObject<CodeGeneratorSettings>();
		}
		/// <summary>
		/// Returns a list of objects of type <see cref="CodeGeneratorSettings"/>  with a column that is equal to the given value.
		/// </summary>
		/// <param name="columnName">The name of the table column to filter on.</param>
		/// <param name="value">The value to test for being equal with.</param>
		/// <returns></returns>
		public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, bool? value) 
		{
			return ObjectsByValue<CodeGeneratorSettings>(columnName, value);
		}
		public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, Guid? value) 
		{
			return ObjectsByValue<CodeGeneratorSettings>(columnName, value);
		}
		public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, DateTime? value) 
		{
			return ObjectsByValue<CodeGeneratorSettings>(columnName, value);
		}
		public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, int? value) 
		{
			return ObjectsByValue<CodeGeneratorSettings>(columnName, value);
		}
		public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, decimal? value) 
		{
			return ObjectsByValue<CodeGeneratorSettings>(columnName, value);
		}
		public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, string value) 
		{
			return ObjectsByValue<CodeGeneratorSettings>(columnName, value);
		}
		public static IList<CodeGeneratorSettings> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<CodeGeneratorSettings>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// Only string values are used for the LIKE condition; any other value type becomes
			// null through the as cast.
			var _result = BuildSelectStatement(typeof(CodeGeneratorSettings), new LikeCondition(columnName, value as string));
			return _result;
		}
		public static string BuildSelectStatement(string columnName, object value)
		{
			// Builds an equality select on one column against the given value.
			var _result = BuildSelectStatement(typeof(CodeGeneratorSettings), new EqualCondition(new EqualColumn(columnName), value));
			return _result;
		}
		public static string BuildSelectStatement(
			SqlCondition condition)
		{
			var selectStatement = BuildSelectStatement(typeof(CodeGeneratorSettings), condition);
			return selectStatement;
		}
		public static string BuildSelectStatement(
			SqlCondition condition,
			OrderByColumn orderByColumns)
		{
			var selectStatement = BuildSelectStatement(typeof(CodeGeneratorSettings), condition, orderByColumns);
			return selectStatement;
		}
		public static string BuildSelectStatement(
			SqlCondition condition,
			OrderByColumn orderByColumns,
			string name)
		{
			// Wraps the single order column in a one-element array, while a null order column
			// stays null.
			var selectStatement = BuildSelectStatement(typeof(CodeGeneratorSettings), condition, orderByColumns == null ? null : new []{orderByColumns}, name);
			return selectStatement;
		}
		public static string BuildSelectStatement(
			SqlCondition condition,
			IList<OrderByColumn> orderByColumns)
		{
			var selectStatement = BuildSelectStatement(typeof(CodeGeneratorSettings), condition, orderByColumns);
			return selectStatement;
		}
		public static string BuildSelectStatement(
			SqlCondition condition,
			IList<OrderByColumn> orderByColumns,
			string tableNameInSql)
		{
			var selectStatement = BuildSelectStatement(typeof(CodeGeneratorSettings), condition, orderByColumns, tableNameInSql);
			return selectStatement;
		}
		#endregion
	}
}
