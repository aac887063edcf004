/*
 * Stores a document template (an entity reference, a name and an HTML template file) as a
 * DocumentTemplate row, and converts it to and from XML, JSON and lightweight data objects. Each
 * column lives in a value wrapper created in the constructor. The properties read and write
 * through these wrappers, and the base-object overrides feed them into amendment checks,
 * reinitialisation, update SQL and parameters. The HTML template column loads lazily: touching it
 * while ReadAllColumns is false sets the flag and rereads the row first. Static helpers wrap the
 * generic base queries with the DocumentTemplate type so callers get typed lists and select
 * statements.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using SD = System.Drawing;
using SIO = System.IO;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects
{
	public abstract partial class DocumentTemplateBase
		: Abstract.Object
	{
		/// <summary>
		/// ColumnNames leaves out HtmlTemplate, so selects built from it (see
		/// GetColumnNamesAsString) do not read the file column; AllColumnNames is the same list
		/// plus HtmlTemplate.
		/// </summary>
		public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "Name" };
		public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "Name", "HtmlTemplate" };

		public static readonly string TableName = "DocumentTemplate";

		public override string DbTableName => TableName;

		public override string ToString()
		{
			// Falls back to the base text when no name is set.
			if (Name != null) return Name.ToString();

			return base.ToString();
		}

		/// <summary>
		/// Returns a fixed 1, whether or not an HTML template is present.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			return 1;
		}

		/// <summary>
		/// Base state is copied first, then name and template; with a null source both become null.
		/// Assigning HtmlTemplate goes through its setter, so the file is copied into this object's
		/// own File rather than shared.
		/// </summary>
		public virtual void DeepCopyFrom(DocumentTemplate source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);

			// The finally block guarantees quiet mode ends even if copying or writing the file
			// throws.
			StartQuietMode();
			try
			{
				Name = source?.Name;
				HtmlTemplate = source?.HtmlTemplate;
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			var start = System.DateTime.Now;
			base.DeepLoad();

			StartQuietMode();
			try
			{
				// These statements exist for their reads: each getter runs, and reading
				// HtmlTemplate triggers the lazy full-row read and then touches the file's
				// Content.
				if (!Id.HasValue) doNothing();
				if (!Loid.HasValue) doNothing();
				if (!CreatedOn.HasValue) doNothing();
				if (!UpdatedOn.HasValue) doNothing();
				if (!SortKey.HasValue) doNothing();
				if (Entity == null) doNothing();
				if (Name == null) doNothing();
				if (HtmlTemplate?.Content == null) doNothing();
			}
			finally
			{
				StopQuietMode();
				// Runs in finally, so the duration is logged even when loading throws, provided
				// reflection returns the method.
				var method = MethodBase.GetCurrentMethod();
				if (method != null)
					Tracing.Log.LogDuration(method, start, ToString());
			}
		}


		/// <summary>
		/// The column names given here must match the keys used in UpdateObjectFromPersistentValues
		/// and AddUpdateAssignments.
		/// </summary>
		protected DocumentTemplateBase()
		{
			v_Entity = new ReferenceByIdValue<Entity>(this, "Entity");
			v_Name = new StringValue(this, "Name");
			v_HtmlTemplate = new FileValue(this, "HtmlTemplate");
		}

		public ReferenceByIdValue<Entity> v_Entity { get; }

		public Entity Entity
		{
			get => v_Entity._Value;

			set
			{
				// Leaves the wrapper untouched when the new entity equals the current one.
				if (!Equals(v_Entity._Value, value))
				v_Entity._Value = value;
			}
		}

		public StringValue v_Name { get; }

		public string Name
		{
			get => v_Name._Value;
			set => v_Name._Value = value;
		}

		public FileValue v_HtmlTemplate { get; }

		public File HtmlTemplate
		{
			// Trace: a loaded value is returned at once; if all columns were already read, null is
			// returned without a query; otherwise the flag is set before ReadFromDatabase, so a
			// template that is still null afterwards is not queried again.
			get
			{
				if (v_HtmlTemplate._Value != null) return v_HtmlTemplate._Value;
				if (ReadAllColumns) return v_HtmlTemplate._Value;

				ReadAllColumns = true;
				ReadFromDatabase();
				OnAmended();

				return v_HtmlTemplate._Value;
			}

			set
			{
				// Loads the full row before comparing, so the check below sees the stored file
				// instead of an unloaded null.
				if (!ReadAllColumns)
				{
					ReadAllColumns = true;
					ReadFromDatabase();
					OnAmended();
				}

				// Null only clears the wrapper's value; no delete is issued here, unlike
				// DeleteCompositions.
				if (value == null)
				{
					v_HtmlTemplate._Value = null;
					return;
				}

				if (v_HtmlTemplate._Value != null && Equals(v_HtmlTemplate._Value, value)) return;

				// Reuses the existing File object or creates one, copies the given file into it
				// and writes it, so the caller's File instance is never stored itself.
				v_HtmlTemplate._Value ??= NewObject<File>();
				v_HtmlTemplate._Value.DeepCopyFrom(value);
				v_HtmlTemplate._Value.WriteToDatabase(true);
			}
		}

		public string HtmlTemplate_AsFilePath
		{
			// Write-only; the wrapper's ValueAsFilePath handles reading the file at that path.
			set => v_HtmlTemplate.ValueAsFilePath = value;
		}

		/// <summary>
		/// Empty or null input clears the template. Otherwise the bytes are decoded, written to a
		/// temp file, assigned by path and the temp file deleted; Convert.FromBase64String throws
		/// FormatException on invalid text.
		/// </summary>
		public void UpdateHtmlTemplateAsBase64(string base64String, string fileNameWithExtension)
		{
			if (string.IsNullOrEmpty(base64String))
			{
				HtmlTemplate = null;
			}
			else
			{
				// With no file name, the name becomes the current tick count in hex plus ".tmp".
				var tempFile = PathExtension.GetTempFileFromFileNameWithExtension(fileNameWithExtension ?? $@"{System.DateTime.Now.Ticks:X}.tmp") ?? throw new Exception($"temp file can not be crated");
				var contents = Convert.FromBase64String(base64String);
				SIO.File.WriteAllBytes(tempFile, contents);

				HtmlTemplate_AsFilePath = tempFile;
				SIO.File.Delete(tempFile);
			}
		}

		/// <summary>
		/// Null when there is no template; reading it may trigger the lazy load.
		/// </summary>
		public SD.Image HtmlTemplate_Image => HtmlTemplate?.GetImage(true);

		public override void OnAmended()
		{
			base.OnAmended();
			// Amendment also propagates to the referenced entity.
			Entity?.OnAmended();
		}

		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;

			// The object counts as amended if the base or any one wrapper reports a change.
			if (v_Entity.IsAmended()) return true;
			if (v_Name.IsAmended()) return true;
			if (v_HtmlTemplate.IsAmended()) return true;

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();

			v_Entity.Reinit();
			v_Name.Reinit();
			v_HtmlTemplate.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			// Deleting the template also deletes its File row; the getter may first load it from
			// the database.
			HtmlTemplate?.DeleteInDatabase();
		}

		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			Entity?.Refresh();
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			// Only keys present are assigned, so a row read with ColumnNames (no HtmlTemplate)
			// leaves the template wrapper as it was.
			if (value.ContainsKey("Entity"))
				v_Entity.AssignValueQuietly(value["Entity"], "Entity");
			if (value.ContainsKey("Name"))
				v_Name.AssignValueQuietly(value["Name"], "Name");
			if (value.ContainsKey("HtmlTemplate"))
				v_HtmlTemplate.AssignValueQuietly(value["HtmlTemplate"], "HtmlTemplate");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Entity");
			AddUpdateAssignment(assignments, "Name");
			AddUpdateAssignment(assignments, "HtmlTemplate");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The entity is written as its id from the wrapper; passing HtmlTemplate reads the
			// property and can trigger the lazy load.
			AddDbParameter(parameters, "Entity", v_Entity.Id);
			AddDbParameter(parameters, "Name", Name);
			AddDbParameter(parameters, "HtmlTemplate", HtmlTemplate);
		}

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			StartQuietMode();
			try
			{
				// Children are matched by element name; unknown names are ignored.
				foreach (XmlNode childNode in node.ChildNodes)
				{
					var text = childNode.InnerText;
					var nodeLoid = childNode.Attributes?["Loid"]?.Value;
					switch (childNode.Name)
					{
						case "Loid":
							// Empty text clears the Loid, and the change is written to the
							// database at once rather than waiting for a later save.
							Loid = !string.IsNullOrEmpty(text) ? new Guid(text) : null;
							UpdateObjectInDatabase();
							break;
						case "Entity":
							// Looks up the entity by the Loid attribute, falling back to the
							// element text as a name; Guid.Parse throws on a malformed attribute,
							// and a missing attribute clears the entity.
							if (!string.IsNullOrEmpty(nodeLoid))
								Entity = ObjectByValue<Entity>(nameof(Entity.Loid), Guid.Parse(nodeLoid)) ?? ObjectByValue<Entity>(nameof(Entity.Name), text);
							else
								Entity = null;
							break;
						case "Name":
							Name = text;
							break;
						case "HtmlTemplate":
							HtmlTemplate = File.FromXmlNode(childNode);
							break;
					}
				}

				// Runs only after every child node has been applied.
				ExecuteSubsequentTasks();
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteElement("Entity", Entity);
			writer.WriteElement("Name", Name);
			writer.WriteElement("HtmlTemplate", HtmlTemplate);
		}

		/// <summary>
		/// Identity fields are always filled; entity, name and template are added only when the
		/// form view needs the matching model attribute, found by fixed Loids. Without the view,
		/// the model entity or any attributes, only identity fields come back.
		/// </summary>
		public DataObjects.DocumentTemplate ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			var result = new DataObjects.DocumentTemplate
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};

			if (formView == null) return result;

			var attributes = Entity.ObjectByLoid(new Guid("cc446112-41bf-4eb8-b393-17427bb1f398"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any()) return result;


			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c0e6e1da-360f-48d3-ad42-e0d9b32c79fa")))))
				result.Entity = Entity?.Loid;

			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("56a840e4-f51a-41a5-8669-6218fca4d395")))))
				result.Name = Name;

			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("e17824a4-993b-4a80-9734-1a77fb5b0091")))))
			{
				result.HtmlTemplate = HtmlTemplate?.ToBase64();
				// With no template both parts are null, and C# string concatenation yields an
				// empty string, not null.
				result.HtmlTemplate_FileName = HtmlTemplate?.Name + HtmlTemplate?.Extension;
			}

			return result;
		}

		/// <summary>
		/// Same rules as ToLightWeightDataObjectForFormView, checked against a table view instead.
		/// </summary>
		public DataObjects.DocumentTemplate ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			var result = new DataObjects.DocumentTemplate
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};

			if (tableView == null) return result;

			var attributes = Entity.ObjectByLoid(new Guid("cc446112-41bf-4eb8-b393-17427bb1f398"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any()) return result;


			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c0e6e1da-360f-48d3-ad42-e0d9b32c79fa")))))
				result.Entity = Entity?.Loid;

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("56a840e4-f51a-41a5-8669-6218fca4d395")))))
				result.Name = Name;

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("e17824a4-993b-4a80-9734-1a77fb5b0091")))))
			{
				result.HtmlTemplate = HtmlTemplate?.ToBase64();
				result.HtmlTemplate_FileName = HtmlTemplate?.Name + HtmlTemplate?.Extension;
			}


			return result;
		}

		/// <summary>
		/// Leaves out the entity and the template, so no file is loaded.
		/// </summary>
		public DataObjects.DocumentTemplate ToLightWeightDataObject()
		{
			return new DataObjects.DocumentTemplate
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Name = Name
			};
		}

		/// <summary>
		/// Full form: reading HtmlTemplate can load the row and the whole file is encoded as
		/// base64.
		/// </summary>
		public DataObjects.DocumentTemplate ToDataObject()
		{
			return new DataObjects.DocumentTemplate
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Entity = Entity?.Loid,
				Name = Name,
				HtmlTemplate = HtmlTemplate?.ToBase64(),
				HtmlTemplate_FileName = HtmlTemplate?.Name + HtmlTemplate?.Extension
			};
		}

		/// <summary>
		/// Batch mode wraps all assignments. Loid and both timestamps keep their current values
		/// when the source has null, but entity, name and template are overwritten, so null there
		/// clears them; SortKey is not taken from the source.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.DocumentTemplate from)
		{
			StartBatchMode();
			try
			{
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				Entity = ObjectByLoid<Entity>(from.Entity);
				Name = from.Name;
				UpdateHtmlTemplateAsBase64(from.HtmlTemplate, from.HtmlTemplate_FileName);
			}
			finally
			{
				StopBatchMode();
			}
		}

		/// <summary>
		/// Reads the entity Loid from the "EntityLoid" key and no template. Returns null for empty
		/// input, and logs and returns null when parsing fails.
		/// </summary>
		public static DataObjects.DocumentTemplate Deserialize(string json)
		{
			if (string.IsNullOrEmpty(json)) return null;
			try
			{
				using var doc = JsonDocument.Parse(json);
				var root = doc.RootElement;
				return new DataObjects.DocumentTemplate
				{
					Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
					SortKey = root.GetIntegerValue("SortKey"),
					Entity = root.GetGuidValue("EntityLoid"),
					Name = root.GetStringValue("Name")
				};
			}
			catch (Exception ex)
			{
				Tracing.Log.Error(ex, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
				return null;
			}
		}

		public override string EntityName => "document template";
		public override string EntityTechnicalName => "DocumentTemplate";
		public override bool IsModelData => false;


		/// <summary>
		/// Name is the attribute that identifies a template.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Name";

		public static readonly string[] CompositionPropertyNames = new string[] { };

		/// <summary>
		/// Each column becomes prefix.[name]; prefix "x" gives x.[Id], x.[Loid] and so on through
		/// x.[Name], without HtmlTemplate.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static DocumentTemplate NewObject()
		{
			return Abstract.Object.NewObject<DocumentTemplate>();
		}

		/// <summary>
		/// Keys combine the template text with its technical id; objects without an id are skipped,
		/// and ToDictionary throws if two keys coincide. A target that is not an Abstract.Object
		/// filters by a null id.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;

			var objects = string.IsNullOrEmpty(inverseAttributeName)
				? AllObjects()
				: ObjectsByValue(inverseAttributeName, inverseAttributeTargetId);

			return objects
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
		}

		public static IList<DocumentTemplate> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<DocumentTemplate>(settings);
		}

		public static IList<DocumentTemplate> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most 10 rows ordered by UpdatedOn then Id. additionalJoins and
			// additionalConditions are inserted as given, and conditions need their own leading
			// connective because they follow 1=1.
			var sql = $@"select top 10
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

			return ObjectsUsingSql(sql);
		}

		public static DocumentTemplate ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<DocumentTemplate>(id, settings);
		}

		public static DocumentTemplate ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<DocumentTemplate>(loid, settings);
		}

		public static DocumentTemplate OwnObject()
		{
			return OwnObject<DocumentTemplate>();
		}

		public static IList<DocumentTemplate> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<DocumentTemplate>(columnName, value);
		}

		public static IList<DocumentTemplate> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<DocumentTemplate>(columnName, value);
		}

		public static IList<DocumentTemplate> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<DocumentTemplate>(columnName, value);
		}

		public static IList<DocumentTemplate> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<DocumentTemplate>(columnName, value);
		}

		public static IList<DocumentTemplate> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<DocumentTemplate>(columnName, value);
		}

		public static IList<DocumentTemplate> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<DocumentTemplate>(columnName, value);
		}

		public static IList<DocumentTemplate> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<DocumentTemplate>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string reaches LikeCondition as null.
			return BuildSelectStatement(typeof(DocumentTemplate), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(DocumentTemplate), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(DocumentTemplate), condition, (OrderByColumn)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(DocumentTemplate), condition, orderByColumns, (string)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array; null stays null.
			return BuildSelectStatement(typeof(DocumentTemplate), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(DocumentTemplate), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(DocumentTemplate), condition, orderByColumns, tableNameInSql);
		}
	}
}
