#pragma warning disable
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Abstract;
using System.Xml;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
namespace de.ixvivia.Charis.Objects.Objects
{
	
	/// <summary>
	/// The Charis object "administration of document templates"<br />
	/// <b>Attributes</b><table><tr style="background-color:lightgray">
	/// <td style="min-width:15em"><b>Name</b></td>
	/// <td><b>Info</b></td>
	/// </tr>
	/// <tr>
	/// <td>Id:numeric read-only</td>
	/// <td>Individual, local ID of the object</td>
	/// </tr>
		/// <tr>
	/// <td>Loid: globally unique ID</td>
	/// <td>Worldwide unique identifier of the object</td>
	/// </tr>
	/// <tr>
	/// <td>CreatedOn: numeric read-only</td>
	/// <td>Timestamp of when the object was created</td>
	/// </tr>
	/// <tr>
	/// <td>UpdatedOn: numeric read-only</td>
	/// <td>Timestamp of the last update on the object</td>
	/// </tr>
	/// <tr>
	/// <td>SortKey: numeric </td>
	/// <td>Default sort criterion for output</td>
	/// </tr>
	/// <tr>
	/// <td>Owner: user dat </td>
	/// <td>The user who is regarded as the initiator of this settings document, who may have made changes.</td>
	/// </tr>
	/// <tr>
	/// <td>DocumentTemplates: document templates.AdministrationOfDocumentTemplates </td>
	/// <td>Objects of the type DocumentTemplates belonging to this object as a list</td>
	/// </tr>
	/// <tr>
	/// <td>HasDocumentTemplates: boolean </td>
	/// <td>States whether the document templates are given in the object or not.</td>
	/// </tr>
	/// </table>
	/// </summary>
	[Serializable]
	public abstract class AdministrationOfDocumentTemplatesBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		// own members
		
		protected IList<DocumentTemplate> documentTemplates;
		

		// properties
		
		public override string DbTableName {
			get { return "AdministrationOfDocumentTemplates"; }
		}

		public override Object AddObjectFor(string attributeName)
		{
			// Only "DocumentTemplates" creates a child object; any other attribute name returns
			// null, and callers must handle that.
			switch (attributeName) {
				case "DocumentTemplates":
					return NewObject<DocumentTemplate>();
										default:
					return null;
			}
		}
			
		
		/// <summary>
		/// Temporarily open the document templatecontrolling this object<br />
		/// For object administration only.
		/// </summary>
		public virtual string OpenDocumentTemplate(IObjectAdministration admin)
		{
			// These administration actions work on the selected row of the DocumentTemplates grid
			// and always return null.
			admin.ActivateSelectedRow("DocumentTemplates");
			return null;
		}

		/// <summary>
		/// Create new document templatecontrolling this object<br />
		/// For object administration only.
		/// </summary>
		public virtual string CreateDocumentTemplate(IObjectAdministration admin)
		{
			admin.AddRow("DocumentTemplates", true);
			return null;
		}

		/// <summary>
		/// Delete document templatecontrolling this object<br />
		/// For object administration only.
		/// </summary>
		public virtual string DeleteDocumentTemplate(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("DocumentTemplates");
			return null;
		}

		/// <summary>
		/// Move up document templatecontrolling this object<br />
		/// For object administration only.
		/// </summary>
		public virtual string MoveUpDocumentTemplate(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("DocumentTemplates");
			return null;
		}

		/// <summary>
		/// Move down document templatecontrolling this object<br />
		/// For object administration only.
		/// </summary>
		public virtual string MoveDownDocumentTemplate(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("DocumentTemplates");
			return null;
		}


		public int GetCompositionObjectsCount()
		{
			// This method always returns 1, whatever the object contains.
			int count = 1;
						return count;
		}
		


		/// <summary>
		/// A deep copy of the object is created, always without its compositions.
		/// </summary>
		public virtual void DeepCopyFrom(
			AdministrationOfDocumentTemplates source,
			// updates the message etc.
			ProgressObserver progressObserver = null)
		{
			// The progress message is updated before any copying, so it names the source even if
			// the copy then fails.
			progressObserver?.IncrementCountAndUpdateMessage(source.ToString());

			// The base class copies the shared values first; the owner is then copied in quiet
			// mode, and the templates are not copied at all.
			base.DeepCopyFrom(source);

			StartQuietMode();
			try {
				Owner = source.Owner;
		
									
			} finally {
				// The finally block ensures quiet mode ends even if the copy throws, so later
				// changes are tracked again.
				StopQuietMode();
			}
		}




		/// <summary>
		/// Loads the object with all its contained values from the database, including compositions.
		/// <br />
		/// </summary>			 
		public override void DeepLoad()
		{
			var start = DateTime.Now;

			base.DeepLoad();

			StartQuietMode();
			try {
				// Each read below only forces its lazy value to load; the empty bodies are
				// intended. Quiet mode keeps these loads from counting as changes.
				if(! Id.HasValue) {} // provoke lazy loading
				if(! Loid.HasValue) {} // provoke lazy loading
				if(! CreatedOn.HasValue) {} // provoke lazy loading
				if(! UpdatedOn.HasValue) {} // provoke lazy loading
				if(! SortKey.HasValue) {} // provoke lazy loading
				if(Owner != null) {} // provoke lazy loading
				} finally {
				// StopQuietMode and the duration log run in the finally block, so they also happen
				// when a lazy load throws.
				StopQuietMode(); Log.LogDuration(MethodBase.GetCurrentMethod(), start, this.ToString()); 
			}
		}

		/// <summary>
		/// This is a barebones parameterless constructor needed for reflection. DO NOT USE THIS!
		/// </summary>
		protected AdministrationOfDocumentTemplatesBase()
		{
			// The owner wrapper must exist before any property access, because Owner reads and
			// writes through it and v_Owner has no setter.
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
		}
		
		public User Owner {
			get => v_Owner._Value;
			// The value is only assigned when it differs, so setting the same user again does not
			// mark the owner as amended.
			set { if(!Equals(v_Owner._Value, value)) v_Owner._Value = value; }
		}
		public ReferenceByIdValue<User> v_Owner { get;  }

		/// <summary>
		/// Composition attribute DocumentTemplates	"AdministrationOfDocumentTemplates"
		/// </summary>		
		public IList<DocumentTemplate> DocumentTemplates {
			// The template list is loaded on first access and cached in documentTemplates; it
			// stays cached until RefreshDynamicValues clears the field, so later database changes
			// are not seen before that.
			get { return documentTemplates ?? (documentTemplates = DocumentTemplateBase.AllObjects(DbSettings)); 
			}
		}

		/// <summary>
		/// Changes a lazy value into an eager one
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
		
		
						

		}
		
		/// <summary>
		/// Receives a value if any of the object's values have changed.
		/// </summary>
		/// <returns></returns>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
											// Only the owner reference counts as a change at this
											// level; adding, removing or reordering templates does
											// not make this method return true.
											if (v_Owner.IsAmended()) return true;
				return false;
		}

		/// <summary>
		/// Puts the object back into the state it had after construction
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
							
						// The owner reference is reset together with the base values, so the
						// object looks freshly constructed again.
						v_Owner.Reinit();
						
		}
		
		/// <summary>
		/// Puts the transient object back into the state it had after construction
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
										
		}

		/// <summary>
		/// Is called by WriteValues(), this is to store the single value compositions into the database.
		/// Call of the super method is mandatory.
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			#pragma warning disable CS0612
			#pragma warning disable CS0618
			base.WriteSingleValueCompositions();
			#pragma warning restore CS0618
			#pragma warning restore CS0612
																					
			#pragma warning restore CS0612
			#pragma warning restore CS0618

		}

		/// <summary>
		/// Is called by Delete methods before the object is deleted. Should have class-specific implementation
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		/// <summary>
		/// Triggers a new loading of lazy values the next time the value is requested
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// Clearing the cached list makes the next read of DocumentTemplates query the database
			// again instead of returning the stale list.
			documentTemplates = null;
		}

		/// <summary>
		/// Populates an object with values taken from a map.
		/// Keys in the map are taken from the database
		/// </summary>
		/// <param name="value">A map of keys and values with the results of a relational database query</param>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// The owner is only touched when the row contains the column. The value is assigned
			// quietly, so loading does not mark the object as amended.
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}

		/// <summary>
		/// Compiles the part of a SQL update statement, describing attribute values.
		/// </summary>
		/// <param name="assignments">A list of strings. Each string holds one assignment "column name" &lt;&gt; "new value".</param>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// The column names used here and in UpdateObjectFromPersistentValues must match the
			// entries in ColumnNames.
			AddUpdateAssignment(assignments, "Owner");
		}

		/// <summary>
		/// Compiles the part of a SQL update statement, describing attribute values.
		/// </summary>
		/// <param name="parameters">A list of parameters. Each parameter item holds one column name and its new value.</param>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The owner is stored as the Id of the referenced user, not as the user object.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}
		
		/// <summary>
		/// This is for parsing an XML document and assign all the read values to their respective objects
		/// </summary>
		/// <param name="node">an xml node</param>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			StartQuietMode();
			try {

				foreach (XmlNode xmlNode in node.ChildNodes) {
					string value = xmlNode.InnerText;
					string loid = xmlNode.Attributes?["Loid"]?.Value;
					switch (xmlNode.Name) {
						case "Loid":
							// An empty or missing Loid text yields a null Loid; any other text
							// that is not a valid Guid makes the Guid constructor throw.
							Loid = string.IsNullOrEmpty(value) ? (Guid?) null : new Guid(value);
							// The object is written to the database as soon as the Loid element is
							// read, so elements that come after Loid in the XML are applied only
							// in memory by this method.
							UpdateObjectInDatabase();
							break;
						case "Owner":
							// Owner is resolved only when the element carries a Loid attribute:
							// first by that Loid, then by matching the element text against
							// Fullname. Without the attribute the owner becomes null even if the
							// element has text. A Loid attribute that is not a valid Guid makes
							// Guid.Parse throw a FormatException, which leaves the loop; quiet
							// mode is still stopped by the finally block.
							Owner = string.IsNullOrEmpty(loid) ? null : (ObjectByValue<User>("Loid", Guid.Parse(loid)) ?? ObjectByValue<User>("Fullname", value));
							break;
						case "DocumentTemplates":
										 			// Template elements are read past without effect, so
										 			// an import never restores the list that WriteXml
										 			// exports.
										 			break;
					}
				}
			} finally {
				StopQuietMode();
			}	
		}

		/// <summary>
		/// writes the attribute values of the object into an XML stream
		/// </summary>
		/// <param name="writer"> can be retrieved using de.ixvivia.Charis.console.Tools.writerFromPath </param>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("DocumentTemplates", DocumentTemplates?.Select(x => (Object)x).ToArray());
		}
		
		/// <summary>
		/// Create a lightweight DataObject representing this object
		/// </summary>
		/// <returns>A new DataObject</returns>
		public DataObjects.AdministrationOfDocumentTemplates ToLightWeightDataObject()
		{
			// The lightweight form carries no template list; use ToDataObject when the Loids of
			// the templates are needed.
			return new DataObjects.AdministrationOfDocumentTemplates(){
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Owner = Owner?.Loid,
											};
		}

		/// <summary>
		/// Create a DataObject representing this object
		/// </summary>
		/// <returns>A new DataObject</returns>
		public DataObjects.AdministrationOfDocumentTemplates ToDataObject()
		{
			return new DataObjects.AdministrationOfDocumentTemplates(){
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				
				Owner = Owner?.Loid,
				
				DocumentTemplates = DocumentTemplates?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList()};
		}
		
		
		/// <summary>
		/// Updates the object from the values of a DataObject
		/// </summary>
		/// <param name="from">the DataObject this object is updated from</param>
		public void UpdateFromDataObject(DataObjects.AdministrationOfDocumentTemplates from)
		{
			// Id and SortKey are not taken over from the data object. Owner is looked up by its
			// Loid, so an unknown or null Loid yields a null owner.
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Owner = ObjectByLoid<User>(from.Owner);
		}

		/// <summary>
		/// A name that describes this object for display etc.
		/// </summary>
		public override string EntityName {
			get { return "administration of document templates"; }
		}
			
		public static readonly string TableName = "AdministrationOfDocumentTemplates";
		/// <summary>
		/// ColumnNames and AllColumnNames list the same columns and have to be changed together
		/// with the persistence methods above.
		/// </summary>
		public static readonly string[] ColumnNames =
		{
			"Id"
			
			,
			"Loid"
			,
			"CreatedOn"
			,
			"UpdatedOn"
			,
			"SortKey"
			,
			"Owner"
		};
		
				public static string GetColumnNamesAsString(string prefix)
		{
			// Each column is qualified with the prefix and bracketed. For example, the prefix "x"
			// gives "x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn], x.[SortKey], x.[Owner]".
			return (from name in ColumnNames select prefix + ".[" + name + "]").ToCommaSeparatedString();
		}		

		public static readonly string[] AllColumnNames =
		{
			"Id"
			,
			"Loid"
			,
			"CreatedOn"
			,
			"UpdatedOn"
			,
			"SortKey"
			,
			"Owner"
		};		
		
		/// <summary>
		/// No composition property names are listed; the template list is not included here.
		/// </summary>
		public static readonly string[] CompositionPropertyNames =
		{
			
		};

				/// <summary>
				/// The identifying attribute name is empty, so this type names no attribute for
				/// identifying its records.
				/// </summary>
				public static readonly string IdentifyingAttributeName = "";		
		/// <summary>
		/// Creates a new AdministrationOfDocumentTemplates object
		/// </summary>
		/// <returns>The new object</returns>
		public static new AdministrationOfDocumentTemplates NewObject()
		{
			return Object.NewObject<AdministrationOfDocumentTemplates>();
		}
		
		/// <summary>
		/// Builds a dictionary which for use as lookup, since objects can then be queried by a string.
		/// </summary>
		/// <param name="inverseAttributeName">Specify this, in case you want only those objects that have a certain other object as attribute</param>
		/// <param name="inverseAttributeTarget">the target object of an attribute name</param>
		/// <returns></returns>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// attribute values are allowed to be null
			var targetId = (inverseAttributeTarget as Object)?.Id;
			// Without an inverse attribute name every record is loaded; otherwise only records
			// whose attribute points at the target's Id are loaded, and a target that is not an
			// Object, or has no Id, searches for null. Records without an Id are skipped. Each key
			// joins the display text and the technical Id, so two records with the same display
			// text still get distinct keys. ToDictionary throws if two keys are ever equal.
			return (string.IsNullOrEmpty(inverseAttributeName) 
				? AllObjects()
				: ObjectsByValue(inverseAttributeName, targetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(
					x => $"{x} {x.v_Id.ToTechnicalString()}",
					x => x.Id.GetValueOrDefault());
		}
		

		/// <summary>
		/// get all objects of the database
		/// </summary>
		/// <returns>A IList of AdministrationOfDocumentTemplates objects</returns>
		public static new IList<AdministrationOfDocumentTemplates> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<AdministrationOfDocumentTemplates>(settings);
		}
		
		
		
		
		/// <summary>
		/// get all objects of the database using joins and with a limited number
		/// </summary>
		/// <param name="additionalJoins">for instance a sql join narragement</param>
		/// <param name="additionalConditions">for instance a sql where clause </param>
		/// <returns>A IList of AdministrationOfDocumentTemplates objects</returns>
		public static IList<AdministrationOfDocumentTemplates> AllObjects(
					
			string additionalJoins, 
			string additionalConditions, 
			DateTime? knownUpTo, int? knownUpToId
		)
		{
			// At most 10 rows are returned per call, ordered by UpdatedOn and then Id, so a caller
			// can page by passing the UpdatedOn and Id of the last row it got as knownUpTo and
			// knownUpToId. The "1=1" lets every appended condition start with "and".
			// additionalJoins and additionalConditions are inserted into the statement text as
			// they are, so they must be complete SQL fragments that refer to the main table by the
			// alias x.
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
			return ObjectsUsingSql<AdministrationOfDocumentTemplates>(sql);
		}		
				
		/// <summary>
		/// loads an administration of document templates object by its individual id
		/// </summary>
		/// <param name="id">the id</param>
		/// <param name="settings">the database setting, pass this to overcome database pool limitations</param>
		/// <returns>the administration of document templates object</returns>
		public static new AdministrationOfDocumentTemplates ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<AdministrationOfDocumentTemplates>(id, settings);
		}
			
		/// <summary>
		/// loads an administration of document templates object by its loid
		/// </summary>
		/// <param name="loid">the loid</param>
		/// <param name="settings">the database setting, pass this to overcome database pool limitations</param>
		/// <returns>the administration of document templates object</returns>
		public static new AdministrationOfDocumentTemplates ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<AdministrationOfDocumentTemplates>(loid, settings);
		}
		


		public static AdministrationOfDocumentTemplates OwnObject()
		{
			return Object.OwnObject<AdministrationOfDocumentTemplates>();
		}

		/// <summary>
		/// Loads a list of administration of document templates objects where <paramref name="columnName"/> has value <paramref name="value"/>
		/// </summary>
		/// <param name="columnName">the column name of the attribute to search</param>
		/// <param name="value">the value to search for</param>
		/// <returns>a list containing all AdministrationOfDocumentTemplates objects for which the attribute columnName has value value</returns> 
		public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
		}
		
		/// <summary>
		/// Loads a list of administration of document templates objects where <paramref name="columnName"/> has value <paramref name="value"/>
		/// </summary>
		/// <param name="columnName">the column name of the attribute to search</param>
		/// <param name="value">the value to search for</param>
		/// <returns>a list containing all AdministrationOfDocumentTemplates objects for which the attribute columnName has value value</returns> 
		public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
		}
		
		/// <summary>
		/// Loads a list of administration of document templates objects where <paramref name="columnName"/> has value <paramref name="value"/>
		/// </summary>
		/// <param name="columnName">the column name of the attribute to search</param>
		/// <param name="value">the value to search for</param>
		/// <returns>a list containing all AdministrationOfDocumentTemplates objects for which the attribute columnName has value value</returns> 
		public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
		}
		
		/// <summary>
		/// Loads a list of administration of document templates objects where <paramref name="columnName"/> has value <paramref name="value"/>
		/// </summary>
		/// <param name="columnName">the column name of the attribute to search</param>
		/// <param name="value">the value to search for</param>
		/// <returns>a list containing all AdministrationOfDocumentTemplates objects for which the attribute columnName has value value</returns> 
		public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
		}
		
		/// <summary>
		/// Loads a list of administration of document templates objects where <paramref name="columnName"/> has value <paramref name="value"/>
		/// </summary>
		/// <param name="columnName">the column name of the attribute to search</param>
		/// <param name="value">the value to search for</param>
		/// <returns>a list containing all AdministrationOfDocumentTemplates objects for which the attribute columnName has value value</returns> 
		public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
		}
		
		/// <summary>
		/// Loads a list of administration of document templates objects where <paramref name="columnName"/> has value <paramref name="value"/>
		/// </summary>
		/// <param name="columnName">the column name of the attribute to search</param>
		/// <param name="value">the value to search for</param>
		/// <returns>a list containing all AdministrationOfDocumentTemplates objects for which the attribute columnName has value value</returns> 
		public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
		}

		/// <summary>
		/// Finds all objects using plain SQL
		/// </summary>
		/// <param name="sql">A SQL select statement. It must return the values for all object attributes.</param>
		/// <param name="settings">the database setting, pass this to overcome database pool limitations</param>
		/// <returns>A list of objects</returns>
		public static new IList<AdministrationOfDocumentTemplates> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<AdministrationOfDocumentTemplates>(sql, settings);
		}
		
		

		/// <summary>
		/// Builds a SQL select statement for objects of which attribute <paramref name="columnName"/> has character <paramref name="value"/>.<br />
		/// The wild card character %s searches for arbitrary text, e.g. 'L%s' searches all objects for which the attribute begins with an L<br />
		/// </summary>
		/// <param name="columnName">the column name that will be used for search</param>
		/// <param name="value">the value to search for</param>
		/// <returns>a select statement</returns>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string is passed on as null to the like condition.
			return Object.BuildSelectStatement(typeof (AdministrationOfDocumentTemplates), new LikeCondition(columnName, value as string ), false);
		}
		/// <summary>
		/// Builds an SQL Select Statement for objects of which attribute <paramref name="columnName"/> is <paramref name="value"/>.
		/// </summary>
		/// <param name="columnName">the column name for the attribute</param>
		/// <param name="value">the value to search for</param>
		/// <returns>the select statement</returns>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof (AdministrationOfDocumentTemplates), new EqualCondition(new EqualColumn(columnName), value), false);
		}
				
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), condition, (OrderByColumn)null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), condition, orderByColumns, (string)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A null order column is passed on as null rather than as an array holding null.
			return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), condition, orderByColumns==null ? null : new[]{orderByColumns}, name, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(condition, orderByColumns, null);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), condition, orderByColumns, tableNameInSql, false);
		}



	}
}
