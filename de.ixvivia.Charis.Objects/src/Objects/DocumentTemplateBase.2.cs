/*
 * Maps rows of the DocumentTemplate table to an object that holds three value holders: an Entity
 * reference, a Name string and an HtmlTemplate file. Amended checks, reinit, SQL update building,
 * XML import and export, and data-object conversion all go through these holders. The file column
 * is left out of the default column list and is read lazily by the HtmlTemplate getter, which sets
 * ReadAllColumns and rereads the row. Bulk assignments in DeepCopyFrom, DeepLoad and UpdateFromXml
 * run between StartQuietMode and StopQuietMode. The static helpers pass DocumentTemplate as the
 * type argument to the generic base-class query methods.
 */
using System;
using System.Linq;
using System.Xml;
using System.Data.Common;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
namespace de.ixvivia.Charis.Objects.Objects
{
	/// <summary>
	///  Can be subclassed if additional document templates are necessary. This entity is built-in into System to enable document template handling.
	/// </summary>
	public abstract class DocumentTemplateBase : de.ixvivia.Charis.Objects.Abstract.Object
	{

				// DB related properties
		public static readonly string TableName = "DocumentTemplate";
		

		/// <summary>
		/// Leaves out HtmlTemplate, so GetColumnNamesAsString and the top-10 query read rows
		/// without the file. AllColumnNames is the same list with the file column added.
		/// </summary>
		public static readonly string[] ColumnNames = new[] {
				"Id",
				"Loid",
				"CreatedOn",
				"UpdatedOn",
				"SortKey",
				"Entity",
				"Name"
		};
		
		public static readonly string[] AllColumnNames = new[] {
				"Id",
				"Loid",
				"CreatedOn",
				"UpdatedOn",
				"SortKey",
				"Entity",
				"Name",
				"HtmlTemplate"
		};
		
		/// <summary>
		/// The list is empty, so GetCompositionObjectsCount counts only the object itself.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {
		};
		
		public static readonly string IdentifyingAttributeName = "Name";
		
		
				public override string DbTableName
		{
			get {
				return "DocumentTemplate";
			}
		}
		
		public override string ToString()
		{
			return (Name == null ? base.ToString() : Name.ToString());
		}

		/// <summary>
		/// Returns 1 for this object alone, because no composition property is listed.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var total = 1;
			return total;
		}

		/// <summary>
		/// Progress is reported before anything is copied, using the source's display name. Entity
		/// is not copied here. With quiet mode on, the HtmlTemplate setter copies the source file's
		/// content into a File owned by this template and writes that File to the database.
		/// </summary>
		public virtual void DeepCopyFrom(global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			
			base.DeepCopyFrom(source);
			
			StartQuietMode();
			try
			{
				this.Name = source?.Name;
				this.HtmlTemplate = source?.HtmlTemplate;
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			var start = DateTime.Now;
			
			base.DeepLoad();
			
			StartQuietMode();
			try
			{
				// Each property is read and the result thrown away, only to force loading. The
				// HtmlTemplate read triggers the lazy reread of the row, and Content forces the
				// file's data.
				_ = this.Id;
				_ = this.Loid;
				_ = this.CreatedOn;
				_ = this.UpdatedOn;
				_ = this.SortKey;
				_ = this.Entity;
				_ = this.Name;
				_ = this.HtmlTemplate?.Content;
			}
			finally
			{
				StopQuietMode();
				// This sits in the finally block, so the duration is logged from start even when
				// loading throws.
				var method = System.Reflection.MethodBase.GetCurrentMethod();
				if (method != null)
					Tracing.Log.LogDuration(method, start, ToString());
			}
		}

		protected DocumentTemplateBase()
		{
			// The v_ properties are get-only, so the holders must be created here. Each one is
			// bound to this object and to its column name.
			this.v_Entity = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<global::de.ixvivia.Charis.Objects.Objects.Entity>(this, "Entity");
			this.v_Name = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Name");
			this.v_HtmlTemplate = new de.ixvivia.Charis.Objects.Values.FileValue(this, "HtmlTemplate");
		}

				/// <summary>
		/// The entity for which this template can be used
		/// </summary>
		public global::de.ixvivia.Charis.Objects.Objects.Entity Entity
		{
			get {
				return this.v_Entity._Value;
			}
			set {
				// Assigns only when the reference differs, so setting the same Entity again leaves
				// the holder untouched. The Name setter assigns unconditionally.
				if(!Equals(this.v_Entity._Value, value))
					this.v_Entity._Value = value;
			}
		}
		public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<global::de.ixvivia.Charis.Objects.Objects.Entity> v_Entity { get; }

		/// <summary>
		/// Name of the template
		/// </summary>
		public string Name
		{
			get {
				return this.v_Name._Value;
			}
			set {
				this.v_Name._Value = value;
			}
		}
		public de.ixvivia.Charis.Objects.Values.StringValue v_Name { get; }

		/// <summary>
		/// The HTML template
		/// </summary>
		public global::de.ixvivia.Charis.Objects.Values.File HtmlTemplate
		{
			get {
				// A loaded file is returned at once. If ReadAllColumns is already true, the row
				// was read with every column, so null means there is no file.
				if (this.v_HtmlTemplate._Value != null)
					return this.v_HtmlTemplate._Value;
				if (this.ReadAllColumns)
					return this.v_HtmlTemplate._Value;
				// The flag is set before the reread. A second access that still finds no file then
				// returns at once and does not read the row again.
				this.ReadAllColumns = true;
				ReadFromDatabase();
				OnAmended();
				return this.v_HtmlTemplate._Value;
			}
			set {
				if(value == null)
					this.v_HtmlTemplate._Value = null;
				else
				{
					// The assigned File is never stored itself. For example, assigning file A
					// while the holder is empty creates a new File B, copies A into B and writes B
					// to the database. Assigning a file equal to the current one does nothing.
					if(this.v_HtmlTemplate._Value != null && Equals(this.v_HtmlTemplate._Value, value))
						return;
					if(this.v_HtmlTemplate._Value == null)
						this.v_HtmlTemplate._Value = NewObject<File>();
					this.v_HtmlTemplate._Value.DeepCopyFrom(value);
					this.v_HtmlTemplate._Value.WriteToDatabase();
				}
			}
		}
		public string HtmlTemplate_AsFilePath
		{
			set {
				// A write-only property that hands the path to the holder, which sets the file
				// from that path.
				this.v_HtmlTemplate.ValueAsFilePath = value;
			}
		}
		public de.ixvivia.Charis.Objects.Values.FileValue v_HtmlTemplate { get; }

		public override void OnAmended()
		{
			// Marks the referenced Entity as amended too, so a template change also reaches its
			// entity.
			base.OnAmended();
			this.Entity?.OnAmended();
		}
		
		public override bool IsAmended()
		{
			// The object counts as amended if the base fields or any of its three holders have
			// changed.
			if (base.IsAmended()) return true;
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
			// Reading HtmlTemplate may first reread the row, so the owned file is found and
			// deleted even when it was never loaded.
			HtmlTemplate?.DeleteInDatabase();
		}
		
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			this.Entity?.Refresh();
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys that are present are assigned. A row read with ColumnNames carries no
			// HtmlTemplate key, so a file that is already loaded stays as it is.
			if (value.ContainsKey("Entity")) this.v_Entity.AssignValueQuietly(value["Entity"], "Entity");
			if (value.ContainsKey("Name")) this.v_Name.AssignValueQuietly(value["Name"], "Name");
			if (value.ContainsKey("HtmlTemplate")) this.v_HtmlTemplate.AssignValueQuietly(value["HtmlTemplate"], "HtmlTemplate");
		}
		
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// Adds one assignment per column. These column names match the parameter names added
			// in AddUpdateCommandParameters.
			AddUpdateAssignment(assignments, "Entity");
			AddUpdateAssignment(assignments, "Name");
			AddUpdateAssignment(assignments, "HtmlTemplate");
		}
		
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Entity is stored as its Id taken from the holder. Reading HtmlTemplate here can
			// trigger the lazy reread before the update runs.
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
				foreach (XmlNode child in node.ChildNodes)
				{
					var nodeValue = child.InnerText;
					// Reference elements identify their target through a Loid attribute, and
					// InnerText serves as a fallback name. Element names that no case handles are
					// ignored.
					var nodeReferenceLoid = child.Attributes?["Loid"]?.Value;
					switch (child.Name)
					{
						case "Loid":
							// An empty element clears the Loid. A non-empty one must be a valid
							// Guid, or the constructor throws. The row is written to the database
							// at once.
							Loid = string.IsNullOrEmpty(nodeValue) ? (Guid?)null : new Guid(nodeValue);
							UpdateObjectInDatabase();
							break;
						case "Entity":
							// The entity is looked up by Loid first and then by the element text
							// as its Name. Without a Loid attribute the Entity becomes null, even
							// if the text holds a name. A malformed Loid makes Guid.Parse throw.
							this.Entity = string.IsNullOrEmpty(nodeReferenceLoid) ? null : ObjectByValue<global::de.ixvivia.Charis.Objects.Objects.Entity>("Loid", Guid.Parse(nodeReferenceLoid)) ?? ObjectByValue<global::de.ixvivia.Charis.Objects.Objects.Entity>("Name", nodeValue);
							break;
						case "Name":
							this.Name = nodeValue;
							break;
						case "HtmlTemplate":
							// Passes through the HtmlTemplate setter, so the file is copied into
							// the owned File and written to the database.
							this.HtmlTemplate = File.FromXmlNode(child);
							break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}
		
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			// Writes the three elements that UpdateFromXml reads back.
			writer.WriteElement("Entity", this.Entity);
			writer.WriteElement("Name", this.Name);
			writer.WriteElement("HtmlTemplate", this.HtmlTemplate);
		}

		/// <summary>
		/// Leaves out HtmlTemplate, so building this object never triggers the lazy file read.
		/// </summary>
		public global::de.ixvivia.Charis.Objects.DataObjects.DocumentTemplate ToLightWeightDataObject()
		{
			return new global::de.ixvivia.Charis.Objects.DataObjects.DocumentTemplate
						{
							Id = Id,
							Loid = Loid,
							CreatedOn = CreatedOn,
							UpdatedOn = UpdatedOn,
							SortKey = SortKey,
							Entity = this.Entity?.Loid,
							Name = Name,
						};
		}
		/// <summary>
		/// Reading HtmlTemplate here can reread the row. The file is then embedded as Base64.
		/// </summary>
		public global::de.ixvivia.Charis.Objects.DataObjects.DocumentTemplate ToDataObject()
		{
			return new global::de.ixvivia.Charis.Objects.DataObjects.DocumentTemplate
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Entity = this.Entity?.Loid,
				Name = Name,
				HtmlTemplate = HtmlTemplate?.ToBase64()
			};
		}

		/// <summary>
		/// Id and SortKey are not taken from the data object, and the entity is resolved by Loid.
		/// </summary>
		public void UpdateFromDataObject(global::de.ixvivia.Charis.Objects.DataObjects.DocumentTemplate from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			this.Entity = ObjectByLoid<global::de.ixvivia.Charis.Objects.Objects.Entity>(from.Entity);
			Name = from.Name;
			// An existing file is updated from the Base64 text. Otherwise a new File is built from
			// it. Either result passes through the setter, which copies it into the owned File and
			// writes that File.
			HtmlTemplate = HtmlTemplate != null ? HtmlTemplate?.UpdateFromBase64(from.HtmlTemplate) : File.FromBase64String(from.HtmlTemplate);
		}

		public override string EntityName
		{
			get {
				return "document template";
			}
		}
		
		public static string GetColumnNamesAsString(string prefix)
		{
			// For the prefix "x" the names become x.[Id], x.[Loid] and so on up to x.[Name],
			// joined by the list helper.
			return StringListExtension.ToCommaSeparatedString(ColumnNames.Select(name => prefix + ".[" + name + "]"));
		}

		/// <summary>
		/// Creates a new instance of DocumentTemplate
		/// </summary>
		/// <returns>the newly created instance</returns>
		public static de.ixvivia.Charis.Objects.Objects.DocumentTemplate NewObject()
		{
			return NewObject<de.ixvivia.Charis.Objects.Objects.DocumentTemplate>();
		}

		/// <summary>
		/// </summary>
		/// <returns>a dictionary mapping unique key into Id (key-Id-pairs)</returns>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not an Object gives a null Id. With no attribute name, every
			// template is used.
			var inverseTargetId = (inverseAttributeTarget as global::de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			// Templates without an Id are skipped. Each key joins the display name with the
			// technical Id, so two templates with the same Name still get different keys.
			// ToDictionary throws if two keys are equal.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>() : ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(inverseAttributeName, inverseTargetId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		/// </summary>
		/// <returns> all objects of type DocumentTemplate found in the database</returns>
		public static IList<de.ixvivia.Charis.Objects.Objects.DocumentTemplate> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(settings);
		}
		
		public static IList<de.ixvivia.Charis.Objects.Objects.DocumentTemplate> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most 10 rows, sorted by UpdatedOn and then by Id, which gives a fixed
			// order for the knownUpTo and knownUpToId arguments. additionalJoins and
			// additionalConditions are inserted as they are. Because conditions follow "1=1", each
			// one must begin with "and".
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
			return ObjectsUsingSql<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(sql);
		}

		/// <summary>
		/// </summary>
		/// <returns>the object identified by its Id or null if it could not be found</returns>
		public static de.ixvivia.Charis.Objects.Objects.DocumentTemplate ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(id, settings);
		}
		
		/// <summary>
		/// </summary>
		/// <returns>the object identified by its Loid or null if it could not be found</returns>
		public static de.ixvivia.Charis.Objects.Objects.DocumentTemplate ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(loid, settings);
		}
	
		/// <summary>
		/// </summary>
		/// <returns>a new object of type DocumentTemplate, found in the database or newly created</returns>
		public static DocumentTemplate OwnObject()
		{
			// Passes null straight to the generic OwnObject.
			return OwnObject<de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(null);
		}

		public static IList<de.ixvivia.Charis.Objects.Objects.DocumentTemplate> ObjectsByValue(string columnName, Boolean? value)
		{
			return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(columnName, value);
		}
		
		public static IList<de.ixvivia.Charis.Objects.Objects.DocumentTemplate> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(columnName, value);
		}
		
		public static IList<de.ixvivia.Charis.Objects.Objects.DocumentTemplate> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(columnName, value);
		}
		
		public static IList<de.ixvivia.Charis.Objects.Objects.DocumentTemplate> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(columnName, value);
		}
		
		public static IList<de.ixvivia.Charis.Objects.Objects.DocumentTemplate> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(columnName, value);
		}
		
		public static IList<de.ixvivia.Charis.Objects.Objects.DocumentTemplate> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(columnName, value);
		}
		
		/// <summary>
		/// </summary>
		/// <returns>objects of type DocumentTemplate found with a sql statement</returns>
		public static IList<de.ixvivia.Charis.Objects.Objects.DocumentTemplate> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<global::de.ixvivia.Charis.Objects.Objects.DocumentTemplate>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, Object value)
		{
			// A value that is not a string becomes null in the LIKE condition.
			return BuildSelectStatement(typeof(DocumentTemplate), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, Object value)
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
			// A single order column is wrapped in an array, and null stays null.
			return BuildSelectStatement(typeof(DocumentTemplate), condition, orderByColumns == null ? null as IList<OrderByColumn> : new [] { orderByColumns }, name, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(DocumentTemplate), condition, orderByColumns, (string)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(DocumentTemplate), condition, orderByColumns, tableNameInSql, false);
		}
	}
}
