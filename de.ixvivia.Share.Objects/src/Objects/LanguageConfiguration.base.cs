/*
 * Maps one row of the LanguageConfiguration table to an object with a single BaseLanguage
 * reference and a composition of LanguageReference children, and builds two Language lists from
 * those children. Languages, AllowedLanguages and ActiveLanguages load on first access into fields
 * that RefreshDynamicValues sets back to null. Deep copy, deep load, XML import and XML export
 * walk the scalar values first and then the child references, each inside StartQuietMode with
 * StopQuietMode in a finally block. Conversions to and from the flat
 * DataObjects.LanguageConfiguration carry related objects only as Loid lists. Static finders and
 * SQL builders pass LanguageConfiguration as the type argument to the generic helpers of the base
 * Object.
 */
namespace de.ixvivia.Share.Objects.Objects {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Linq;
	using System.Reflection;
	using System.Xml;
	using de.ixvivia.Charis.Conf;
	using de.ixvivia.Charis.Conf.Tracing;
	using de.ixvivia.Charis.Objects;
	using de.ixvivia.Charis.Objects.Abstract;
	using de.ixvivia.Charis.Objects.Mapping;
	using de.ixvivia.Charis.Objects.Objects;
	using de.ixvivia.Charis.Objects.Procedures;
	using de.ixvivia.Charis.Objects.SqlHelper;
	using de.ixvivia.Charis.Objects.Values;
	using de.ixvivia.Charis.Tools;
	using de.ixvivia.Share.Objects.DataObjects;

	/// <summary>
	/// Persistent base type whose only own column is BaseLanguage; the Languages children are
	/// stored apart and found through their LanguageConfiguration column.
	/// </summary>
	public abstract class LanguageConfigurationBase : de.ixvivia.Charis.Objects.Abstract.Object {

		/// <summary>
		/// Model information
		/// </summary>

		public static readonly string TableName = "LanguageConfiguration";
		/// <summary>
		/// Used by GetColumnNamesAsString and so by the top-10 select; the Languages composition
		/// has no column here because it is loaded by owner Id.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "BaseLanguage",  };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "BaseLanguage", };
		public static readonly string[] CompositionPropertyNames = { "Languages", };

		/// <summary>
		/// Lazy caches: null means not yet loaded, and RefreshDynamicValues resets all three so the
		/// next read reloads them.
		/// </summary>
		protected IList<LanguageReference> languages;
		protected IList<Language> allowedLanguages;
		protected IList<Language> activeLanguages;

		public IList<LanguageReference> Languages {
			get {
				// Queries LanguageReference rows whose LanguageConfiguration column equals this
				// object's Id, using this object's DbSettings; a null result is not cached, so
				// each read queries again.
				return this.languages ?? (this.languages = ObjectsByValue<LanguageReference>("LanguageConfiguration", this.Id, this.DbSettings));
			}
		}

		public IList<Language> AllowedLanguages {
			get {
				// Filled from GetAllowedLanguages, which reads the first stored configuration
				// rather than this one.
				return this.allowedLanguages ?? (this.allowedLanguages = this.GetAllowedLanguages());
			}
		}

		/// <summary>
		/// Access to BaseLanguage
		/// </summary>

		public Language BaseLanguage {
			get {
				return this.v_BaseLanguage._Value;
			}
			set {
				// Object.Equals also treats two nulls as equal, so assigning the current value
				// never reaches the wrapper.
				if (!System.Object.Equals(this.v_BaseLanguage._Value, value)) {
					this.v_BaseLanguage._Value = value;
				}
			}
		}

		/// <summary>
		/// Created once in the constructor. It holds the referenced Language and supplies the Id
		/// written to the database, the amended flag and Reinit.
		/// </summary>
		public ReferenceByIdValue<Language> v_BaseLanguage { get; }

		public IList<Language> ActiveLanguages {
			get {
				return this.activeLanguages ?? (this.activeLanguages = this.GetActiveLanguages());
			}
		}

		/// <summary>
		/// Technical attributes
		/// </summary>

		public override string DbTableName {
			get {
				return "LanguageConfiguration";
			}
		}

		/// <summary>
		/// Behaviour
		/// </summary>

		public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName) {
			// Returns a fresh object for an attribute name. Languages gets a composition bound to
			// this owner, both derived lists get a plain Language, and any other name yields null.
			switch (attributeName) {
				case "Languages":
					return this.NewComposition<LanguageReference>("LanguageConfiguration");
				case "AllowedLanguages":
					return NewObject<Language>();
				case "ActiveLanguages":
					return NewObject<Language>();
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns null when no configuration exists. Otherwise it returns that configuration's
		/// referenced languages without the null ones; references to A, null and B give [A, B].
		/// </summary>
		public virtual IList<Language> GetAllowedLanguages() {
			var configuration = FirstObject<LanguageConfiguration>();
			if (configuration == null) return null;
			return configuration.Languages.Where(x => x.Language != null).Select(x => x.Language).ToList();
		}

		/// <summary>
		/// Unlike GetAllowedLanguages, this uses this object's own references and returns null, not
		/// an empty list, when there are none.
		/// </summary>
		public virtual IList<Language> GetActiveLanguages() {
			if (this.Languages == null || !this.Languages.Any()) return null;
			return this.Languages.Where(x => x.Language != null).Select(x => x.Language).ToList();
		}

		/// <summary>
		/// Counts this object as 1 plus whatever each reference reports; two references that each
		/// return 1 give 3. A null Languages adds 0.
		/// </summary>
		public int GetCompositionObjectsCount() {
			var count = 1;
			count += this.Languages?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
			return count;
		}

		/// <summary>
		/// Order matters: base values are copied first, then BaseLanguage, then the children. With
		/// a null source, BaseLanguage becomes null and this object's references are deleted, and
		/// none are copied.
		/// </summary>
		public virtual void DeepCopyFrom(LanguageConfiguration source, ProgressObserver progressObserver = null) {
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom((de.ixvivia.Charis.Objects.Abstract.Object)source);

			StartQuietMode();

			try {
				this.BaseLanguage = source?.BaseLanguage;

				// Deleting before copying makes the result hold exactly the source's references
				// rather than a union with the old ones.
				this.DeleteAllLanguages();
				this.CopyLanguagesFrom(source?.Languages, progressObserver);
			} finally {
				StopQuietMode();
			}
		}

		/// <summary>
		/// Deletes each reference in the database. This method does not reset the cached languages
		/// field, which still lists the deleted items until RefreshDynamicValues runs.
		/// </summary>
		public void DeleteAllLanguages() {
			if (this.Languages == null) return;
			foreach (var current in this.Languages) {
				current.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Each source reference becomes a new composition that is deep-copied, pointed at this
		/// object and written at once. Setting the owner after the copy makes this object the owner
		/// whatever the copy carried over. A null list copies nothing.
		/// </summary>
		public void CopyLanguagesFrom(IList<LanguageReference> sourceComps, ProgressObserver progressObserver = null) {
			if (sourceComps == null) return;

			foreach (var source in sourceComps) {
				var newComp = this.NewComposition<LanguageReference>("LanguageConfiguration");
				newComp.DeepCopyFrom(source, progressObserver);
				newComp.LanguageConfiguration = this as LanguageConfiguration;
				newComp.WriteToDatabase(true);
			}
		}

		/// <summary>
		/// Reads every property so each value is loaded, then recurses into each reference. The
		/// duration is logged in the finally block, so it is logged even when loading throws.
		/// </summary>
		public override void DeepLoad() {
			var start = DateTime.Now;
			base.DeepLoad();

			StartQuietMode();

			try {
				// Discards force each getter, and so each lazy load, to run.
				_ = this.Id;
				_ = this.Loid;
				_ = this.CreatedOn;
				_ = this.UpdatedOn;
				_ = this.SortKey;

				_ = this.BaseLanguage;

				if (this.Languages != null) {
					foreach (var current in this.Languages) {
						current.DeepLoad();
					}
				}

			} finally {
				StopQuietMode();
				Log.LogDuration(MethodBase.GetCurrentMethod(), start, this.ToString());
			}
		}

		/// <summary>
		/// Constructors
		/// </summary>

		protected LanguageConfigurationBase() {
			// The name "BaseLanguage" must match the key used in UpdateObjectFromPersistentValues,
			// AddUpdateAssignments and AddUpdateCommandParameters.
			this.v_BaseLanguage = new ReferenceByIdValue<Language>(this, "BaseLanguage");
		}

		/// <summary>
		/// Events
		/// </summary>

		public override void OnAmended() {
			base.OnAmended();
		}

		/// <summary>
		/// Only BaseLanguage adds to the base check; changes inside the Languages children are not
		/// looked at here.
		/// </summary>
		public override bool IsAmended() {
			if (base.IsAmended()) return true;
			if (v_BaseLanguage.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues() {
			base.ReinitValues();
			// Resets the wrapper alongside the base values so both follow the same
			// reinitialisation.
			v_BaseLanguage.Reinit();
		}

		public override void ResetTransientValues() {
			base.ResetTransientValues();
		}

		protected override void WriteSingleValueCompositions() {
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// After the base deletion, every child reference is deleted too, so no reference row is
		/// left pointing at a deleted owner.
		/// </summary>
		protected override void DeleteCompositions() {
			base.DeleteCompositions();

			if (Languages != null) {
				foreach (var current in Languages) {
					current.DeleteInDatabase();
				}
			}
		}

		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();

			// Clearing AllowedLanguages as well means it is read again from the first
			// configuration on next access.
			this.languages = null;
			this.allowedLanguages = null;
			this.activeLanguages = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
			base.UpdateObjectFromPersistentValues(value);
			// A row without a BaseLanguage key leaves the current reference unchanged; the value
			// is assigned quietly.
			if (value.ContainsKey("BaseLanguage")) v_BaseLanguage.AssignValueQuietly(value["BaseLanguage"], "BaseLanguage");
		}

		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			// This assignment pairs with the parameter of the same name added in
			// AddUpdateCommandParameters; the two must stay in step.
			this.AddUpdateAssignment(assignments, "BaseLanguage");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			// Writes the wrapper's Id, not the Language object, as the column value.
			this.AddDbParameter(parameters, "BaseLanguage", v_BaseLanguage.Id);
		}

		/// <summary>
		/// Handles the Loid, Languages and BaseLanguage child elements and ignores every other
		/// element name here, including AllowedLanguages and ActiveLanguages, which WriteXml does
		/// emit. ExecuteSubsequentTasks runs once after all elements.
		/// </summary>
		public override void UpdateFromXml(XmlNode node) {
			base.UpdateFromXml(node);

			StartQuietMode();

			try {
				foreach (XmlNode current in node.ChildNodes) {
					var innerText = current.InnerText;
					var loidAttribute = current.Attributes?["Loid"]?.Value;

					switch (current.Name) {
						case "Loid":
							// Empty text clears the Loid; text that is not a GUID makes the Guid
							// constructor throw, and the finally block still stops quiet mode.
							this.Loid = string.IsNullOrEmpty(innerText) ? null : new System.Guid(innerText);
							UpdateObjectInDatabase();
							break;
						case "Languages":
							UpdateObjectInDatabase();

							// Keeps a snapshot of the current references. Each one matched by an
							// XML entry is removed from it, and whatever is left is deleted. With
							// existing R1 and R2 and XML listing R1 plus an entry without Loid, R1
							// is updated, a new reference is created and R2 is deleted.
							var allComps = Languages.Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList();

							foreach (XmlNode current2 in current.ChildNodes) {
								var compLoid = current2.GetChildNodeValue("Loid");
								var compAsString = current2.GetChildNodeValue("AsString");

								// A missing Loid, or one that matches no reference of this owner,
								// leads to a new composition.
								var comp = string.IsNullOrEmpty(compLoid) ? null : this.CompositionByValue<LanguageReference>("LanguageConfiguration", "Loid", System.Guid.Parse(compLoid));

								if (comp == null) {
									comp = this.NewComposition<LanguageReference>("LanguageConfiguration");
								}

								allComps.Remove(comp);

								comp.UpdateFromXml(current2);
								comp.LanguageConfiguration = this as LanguageConfiguration;
								comp.UpdateObjectInDatabase();
							}

							foreach (var comp in allComps) {
								comp.DeleteInDatabase();
							}
							break;
						case "BaseLanguage":
							// Matches among AllowedLanguages by the Loid attribute first, then by
							// Name equal to the element text. Without a Loid attribute the result
							// is null even when text is present, and a malformed attribute makes
							// Guid.Parse throw.
							this.BaseLanguage = string.IsNullOrEmpty(loidAttribute) ? null : (AllowedLanguages?.FirstOrDefault(x => object.Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedLanguages?.FirstOrDefault(x => object.Equals(x.Name, innerText)));
							break;
					}
				}
				this.ExecuteSubsequentTasks();
			} finally {
				StopQuietMode();
			}
		}

		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);

			// Languages goes through IncludeElement, while the other lists and BaseLanguage use
			// WriteElement.
			writer.IncludeElement("Languages", Languages?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());

			writer.WriteElement("AllowedLanguages", AllowedLanguages?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());


			writer.WriteElement("BaseLanguage", BaseLanguage);

			writer.WriteElement("ActiveLanguages", ActiveLanguages?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());
		}

		/// <summary>
		/// Convenience methods
		/// </summary>

		public DataObjects.LanguageConfiguration ToLightWeightDataObjectForFormView(Guid formViewLoid) {
			// With no such form view, or no attributes on the fixed entity, only the scalar fields
			// are returned. Each later block fills one list only when the form view needs the
			// attribute with the paired Loid.
			var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

			var result = new DataObjects.LanguageConfiguration {
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};

			if (formView == null) {
				return result;
			}

			var attributesOfEntity = EntityBase.ObjectByLoid(loid: new Guid("18540361-405c-4d89-8df4-67f6c17f0961"), DatabaseSettings.ModelDatabase)?.Attributes;

			if ((attributesOfEntity == null) || (!attributesOfEntity.Any())) {
				return result;
			}

			if (formView.NeedsDataFor(attributesOfEntity.FirstOrDefault(x => object.Equals(x.Loid, new Guid("52bfb51f-076c-4c77-89b9-59bde58a1895"))))) {
				// References without a Loid are left out of the Loid list.
				result.Languages = this.Languages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			}

			if (formView.NeedsDataFor(attributesOfEntity.FirstOrDefault(x => object.Equals(x.Loid, new Guid("36ce2b8e-cb1d-4ad6-a070-2b5fa8cbbea4"))))) {
				result.AllowedLanguages = this.AllowedLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			}

			if (formView.NeedsDataFor(attributesOfEntity.FirstOrDefault(x => object.Equals(x.Loid, new Guid("dc7f791f-578e-4a30-81fb-d181c96d9e62"))))) {
				result.BaseLanguage = this.BaseLanguage?.Loid;
			}

			if (formView.NeedsDataFor(attributesOfEntity.FirstOrDefault(x => object.Equals(x.Loid, new Guid("b19a66e4-80b4-4d66-8b83-a29290908208"))))) {
				result.ActiveLanguages = this.ActiveLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			}

			return result;
		}

		/// <summary>
		/// Same selection as the form-view variant, driven by the table view's NeedsDataFor.
		/// </summary>
		public DataObjects.LanguageConfiguration ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
			var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

			var result = new DataObjects.LanguageConfiguration {
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};

			if (tableView == null) {
				return result;
			}

			var attributesOfEntity = EntityBase.ObjectByLoid(loid: new Guid("18540361-405c-4d89-8df4-67f6c17f0961"), DatabaseSettings.ModelDatabase)?.Attributes;

			if ((attributesOfEntity == null) || (!attributesOfEntity.Any())) {
				return result;
			}

			if (tableView.NeedsDataFor(attributesOfEntity.FirstOrDefault(x => object.Equals(x.Loid, new Guid("52bfb51f-076c-4c77-89b9-59bde58a1895"))))) {
				result.Languages = this.Languages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			}

			if (tableView.NeedsDataFor(attributesOfEntity.FirstOrDefault(x => object.Equals(x.Loid, new Guid("36ce2b8e-cb1d-4ad6-a070-2b5fa8cbbea4"))))) {
				result.AllowedLanguages = this.AllowedLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			}

			if (tableView.NeedsDataFor(attributesOfEntity.FirstOrDefault(x => object.Equals(x.Loid, new Guid("dc7f791f-578e-4a30-81fb-d181c96d9e62"))))) {
				result.BaseLanguage = this.BaseLanguage?.Loid;
			}

			if (tableView.NeedsDataFor(attributesOfEntity.FirstOrDefault(x => object.Equals(x.Loid, new Guid("b19a66e4-80b4-4d66-8b83-a29290908208"))))) {
				result.ActiveLanguages = this.ActiveLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			}

			return result;
		}

		/// <summary>
		/// Carries only the scalar fields and runs no lazy load.
		/// </summary>
		public DataObjects.LanguageConfiguration ToLightWeightDataObject() {
			return new DataObjects.LanguageConfiguration {
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};
		}

		/// <summary>
		/// Conversion methods
		/// </summary>

		public DataObjects.LanguageConfiguration ToDataObject() {
			// Fills every list, which triggers all lazy loads; AllowedLanguages comes from the
			// first stored configuration.
			var result = new DataObjects.LanguageConfiguration {
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};

			result.Languages = this.Languages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();

			result.AllowedLanguages = this.AllowedLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();

			result.BaseLanguage = this.BaseLanguage?.Loid;

			result.ActiveLanguages = this.ActiveLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();

			return result;
		}

		/// <summary>
		/// Loid, CreatedOn and UpdatedOn fall back to the current values when the data object
		/// leaves them null. Id, SortKey and the Loid lists are not applied. BaseLanguage takes
		/// whatever the lookup returns, with no fallback.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.LanguageConfiguration from) {
			StartBatchMode();

			try {

				this.Loid = from.Loid ?? this.Loid;
				this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
				this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
				this.BaseLanguage = ObjectByLoid<Language>(from.BaseLanguage);

			} finally {
				StopBatchMode();
			}
		}

		/// <summary>
		/// Serialization methods
		/// </summary>

		public static DataObjects.LanguageConfiguration Deserialize(string json) {
			// Null or empty input returns null. Parse or read errors are logged together with the
			// JSON and also return null. The base language is read from the key BaseLanguageLoid,
			// and Id and the lists are not read.
			if (string.IsNullOrEmpty(json)) {
				return null;
			}

			try {
				using var document = System.Text.Json.JsonDocument.Parse(json);
				var root = document.RootElement;

				return new DataObjects.LanguageConfiguration {
					Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
					SortKey = root.GetIntegerValue("SortKey"),
					BaseLanguage = root.GetGuidValue("BaseLanguageLoid"),
				};
			} catch (Exception ex) {
				Log.Error(ex, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
				return null;
			}
		}

		/// <summary>
		/// Column selections
		/// </summary>

		public static string GetColumnNamesAsString(string prefix) {
			// For prefix "x" this yields x.[Id], x.[Loid] and so on through x.[BaseLanguage],
			// joined by ToCommaSeparatedString.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		/// <summary>
		/// Properties of overridden methods
		/// </summary>

		public override string EntityName {
			get {
				return "Konfiguration Sprachen (Core)";
			}
		}

		public override string EntityTechnicalName {
			get {
				return "LanguageConfiguration";
			}
		}

		public override bool IsModelData {
			get {
				return false;
			}
		}

		public static readonly string IdentifyingAttributeName = "";

		/// <summary>
		/// Object creation
		/// </summary>

		public static LanguageConfiguration NewObject() {
			return NewObject<LanguageConfiguration>();
		}

		/// <summary>
		/// Create dictionary for all LanguageConfiguration, which maps the key to Id, whereby the key will be created from the object's ToString() and its Id
		/// </summary>

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
			// A target that is not an Object gives a null Id for the filter.
			var targetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			// Without an inverse name all objects are mapped, otherwise those whose named column
			// equals the target's Id. Objects without an Id are skipped, and each key joins
			// ToString() and the technical Id.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<LanguageConfiguration>() : ObjectsByValue<LanguageConfiguration>(inverseAttributeName, targetId)).Where(x => x.Id.HasValue).ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		/// Static finder methods
		/// </summary>

		public static IList<LanguageConfiguration> AllObjects(DatabaseSettings settings = null) {
			return AllObjects<LanguageConfiguration>(settings);
		}

		public static IList<LanguageConfiguration> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
			// Returns at most 10 rows, oldest UpdatedOn first with Id as tiebreak, after the
			// known-up-to condition. Because of 1=1, additionalConditions must begin with "and".
			// The joins and conditions are inserted as raw SQL text.
			return ObjectsUsingSql<LanguageConfiguration>($@"select top 10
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

		public static LanguageConfiguration ObjectById(int? id, DatabaseSettings settings = null) {
			return ObjectById<LanguageConfiguration>(id, settings);
		}

		public static LanguageConfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
			return ObjectByLoid<LanguageConfiguration>(loid, settings);
		}

		public static LanguageConfiguration OwnObject() {
			return OwnObject<LanguageConfiguration>();
		}

		public static IList<LanguageConfiguration> ObjectsByValue(string columnName, bool? value) {
			return ObjectsByValue<LanguageConfiguration>(columnName, value);
		}

		public static IList<LanguageConfiguration> ObjectsByValue(string columnName, Guid? value) {
			return ObjectsByValue<LanguageConfiguration>(columnName, value);
		}

		public static IList<LanguageConfiguration> ObjectsByValue(string columnName, DateTime? value) {
			return ObjectsByValue<LanguageConfiguration>(columnName, value);
		}

		public static IList<LanguageConfiguration> ObjectsByValue(string columnName, int? value) {
			return ObjectsByValue<LanguageConfiguration>(columnName, value);
		}

		public static IList<LanguageConfiguration> ObjectsByValue(string columnName, decimal? value) {
			return ObjectsByValue<LanguageConfiguration>(columnName, value);
		}

		public static IList<LanguageConfiguration> ObjectsByValue(string columnName, string value) {
			return ObjectsByValue<LanguageConfiguration>(columnName, value);
		}

		public static IList<LanguageConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
			return ObjectsUsingSql<LanguageConfiguration>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value) {
			// A value that is not a string becomes null through the as cast.
			return BuildSelectStatement(typeof(LanguageConfiguration), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value) {
			return BuildSelectStatement(typeof(LanguageConfiguration), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition) {
			return BuildSelectStatement(typeof(LanguageConfiguration), condition, default(OrderByColumn));
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
			return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
			// A null order column is passed on as a null list instead of a one-element array.
			return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns is null ? null : new [] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
			return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
			return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, tableNameInSql);
		}

	} // LanguageConfigurationBase

} // de.ixvivia.Share.Objects.Objects
