using System;
using System.Data;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.Data.Common;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Assist.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
	/// <summary>
	///Generated Object of the table ColumnConfiguration, representing entity 'Spaltenkonfiguration'(technical name: ColumnConfiguration). 
	///
	///It is an abstract class offering set- and get-methods for all available attributes, as well as methods to delete and save the object
	///to the database. In case you wish to overwrite the 'Base'-methods, do this in the corresponding class ColumnConfiguration. 
	///
	///It inherits from Object and thus offers all methods specified to Object.
	///
	///The modelled attributes are the following. Their meaning can be extracted from the description column. 
	///<table>
	///<tr><td><b>Attribute name in code/OCL</b></td><td><b>Attribute name in the editor</b></td>
	///<td><b>Type in code</b></td><td><b>Description</b></tr>
	/// <tr><td><see cref="ColumnConfiguration.UserLoid"/> | <see cref="ColumnConfiguration.v_UserLoid"/></td><td>userLoid</td><td>nullable System.Guid</td><td></td></tr>
/// <tr><td><see cref="ColumnConfiguration.TableLoid"/> | <see cref="ColumnConfiguration.v_TableLoid"/></td><td>tableLoid</td><td>nullable System.Guid</td><td></td></tr>
/// <tr><td><see cref="ColumnConfiguration.Fieldname"/> | <see cref="ColumnConfiguration.v_Fieldname"/></td><td>fieldname</td><td>System.String</td><td></td></tr>
/// <tr><td><see cref="ColumnConfiguration.Width"/> | <see cref="ColumnConfiguration.v_Width"/></td><td>width</td><td>nullable System.Int32</td><td></td></tr>
/// <tr><td><see cref="ColumnConfiguration.UserName"/> | <see cref="ColumnConfiguration.v_UserName"/></td><td>userName</td><td>System.String</td><td></td></tr>
/// <tr><td><see cref="ColumnConfiguration.EntityNameOfTableView"/> | <see cref="ColumnConfiguration.v_EntityNameOfTableView"/></td><td>entityNameOfTableView</td><td>System.String</td><td></td></tr>
/// <tr><td><see cref="ColumnConfiguration.TableViewName"/> | <see cref="ColumnConfiguration.v_TableViewName"/></td><td>tableViewName</td><td>System.String</td><td></td></tr>
	///</table>
	///
	/// <remarks><b>This code is generated and shouldn't by changed manually.</b>
	/// For the latest changes to the Logicalview and Code Generation please consider the release notes.</remarks>
	/// <generated>at 22.04.2025 19:32:10 UTC</generated>
	/// </summary>
	public abstract class ColumnConfigurationBase : Object
	{
		/// <summary>
		/// Table name used for persistence. ColumnNames below drives every generated SELECT, so a
		/// column added to the table but not to ColumnNames is never loaded.
		/// </summary>
		public override string DbTableName { get { return @"ColumnConfiguration"; } }
		public static readonly string TableName = @"ColumnConfiguration";
		/// <summary>
		/// Order matters: GetColumnNamesAsString emits the columns in this order for the select
		/// list, and UpdateObjectFromPersistentValues reads them back by name. The first five
		/// entries are the columns shared by every Object, the rest are the attributes of this
		/// entity.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] {@"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"UserLoid", @"TableLoid", @"Fieldname", @"Width", @"UserName", @"EntityNameOfTableView", @"TableViewName"};
		public static readonly string[] AllColumnNames = new string[] {@"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"UserLoid", @"TableLoid", @"Fieldname", @"Width", @"UserName", @"EntityNameOfTableView", @"TableViewName"};
		public static readonly string[] CompositionPropertyNames = new string[] {};
		/// <summary>
		/// Empty, so this entity has no single attribute that identifies an instance apart from Id
		/// and Loid.
		/// </summary>
		public static readonly string IdentifyingAttributeName = @"";
		#pragma warning disable 0109
		
		/// <summary>
		/// Retrieves the number of composition objects that this object has.
		/// That refers to all objects that are referenced via another attribute that refers to the
		/// primary key of this object. Such referenced objects are part of the composition organized by this object.
		/// See <see cref="ColumnConfiguration.DeleteCompositions()"/>.
		///
		/// CAUTION: You should unload the object after count queries.
		/// <see cref="Object.Unload()"/>
		/// </summary>
		/// <returns>the number of composition objects</returns>
		public Int32 GetCompositionObjectsCount ()
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateCountQueriesForCompositionObjects"}
			Int32 count = 1;
			// The value is the constant 1 and no composition table is queried, because
			// CompositionPropertyNames is empty.
			return count;
		}
		
		/// <summary>
		/// The 'DeepCopy' method makes a deep copy from the given object into this object.
		/// All attribute values and referenced objects are copied by value.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="progressObserver">its count is incremented and a message according to the current entity is written</param>
		/// <returns></returns>
		public virtual void DeepCopyFrom (ColumnConfiguration source, ProgressObserver progressObserver = null)
		{
			// The null-conditional calls let a null source pass through here. The copy lines below
			// then set every attribute to null instead of throwing, unless base.DeepCopyFrom
			// rejects null first.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			// The base copy runs first so the shared columns are set before this entity's
			// attributes.
			base.DeepCopyFrom (source);
			
			// Quiet mode wraps the attribute assignments, and the finally block always ends it
			// even if a setter throws. Otherwise the object could stay quiet and later changes
			// would go unnoticed.
			StartQuietMode ();
			try
			{
				UserLoid = source?.UserLoid;
				TableLoid = source?.TableLoid;
				Fieldname = source?.Fieldname;
				Width = source?.Width;
				UserName = source?.UserName;
				EntityNameOfTableView = source?.EntityNameOfTableView;
				TableViewName = source?.TableViewName;
			} finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Retrieves all the information of the referenced objects into the collections of this object. 
		/// </summary>
		public override void DeepLoad ()
		{
			// JSON output: {"javaMethod" : "ObjectGeneration.CreateDeepLoadMethodContent"}
			
			// Readout the execution time of this method.
			var start = DateTime.Now;
			// The base load runs before quiet mode starts. The null checks inside the try block
			// have empty bodies, so they read each property and have no other effect.
			base.DeepLoad();
			
			StartQuietMode ();
			
		      try
		      {
				// Check the existence of all generated Integer objects.
				if (Id == null) {};
				// Check the existence of all generated Text objects.
				if (Loid == null) {};
				// Check the existence of all generated DateTime objects.
				if (CreatedOn == null) {};
				// Check the existence of all generated DateTime objects.
				if (UpdatedOn == null) {};
				// Check the existence of all generated Integer objects.
				if (SortKey == null) {};
				// Check the existence of all generated Text objects.
				if (UserLoid == null) {}; 
				// Check the existence of all generated Text objects.
				if (TableLoid == null) {}; 
				// Check the existence of all generated Text objects.
				if (Fieldname == null) {}; 
				// Check the existence of all generated Integer objects.
				if (Width == null) {}; 
				// Check the existence of all generated Text objects.
				if (UserName == null) {}; 
				// Check the existence of all generated Text objects.
				if (EntityNameOfTableView == null) {}; 
				// Check the existence of all generated Text objects.
				if (TableViewName == null) {}; 
		   	}
			finally 
			{
				StopQuietMode ();
				
				// This sits in the finally block, so the duration is logged even when loading
				// throws. start is taken from DateTime.Now, local wall-clock time, so the logged
				// value can be off when the clock changes during the call.
				Log.LogDuration (MethodInfo.GetCurrentMethod(), start, ToString (), null);
			} 
		}
		#pragma warning restore 0109
		
		/// <summary>
		/// Every value holder is created here, before any property can be used. Each property
		/// getter and setter dereferences its holder, so an attribute without a line here throws a
		/// NullReferenceException on first access.
		/// </summary>
		protected ColumnConfigurationBase() 
		{
			// The string passed in must match the column name in ColumnNames, because persistence
			// looks values up by that name.
			v_UserLoid = new GuidValue(this, "UserLoid");
			v_TableLoid = new GuidValue(this, "TableLoid");
			v_Fieldname = new StringValue(this, "Fieldname");
			v_Width = new IntegerValue(this, "Width");
			v_UserName = new StringValue(this, "UserName");
			v_EntityNameOfTableView = new StringValue(this, "EntityNameOfTableView");
			v_TableViewName = new StringValue(this, "TableViewName");
		}
		/// <summary>
		///  ( userLoid())
		///  // JSON output: {"javaMethod" : "ObjectGeneration.CreateMemberOfAttribute"}
		/// </summary>
		public Nullable<System.Guid> UserLoid { get => v_UserLoid._Value; set => v_UserLoid._Value = value; }
		/// <summary>
		/// Getter-only, so the holder is fixed for the object's lifetime. Code that keeps a
		/// reference to it always sees the current value.
		/// </summary>
		public GuidValue v_UserLoid { get; }
		/// <summary>
		///  ( tableLoid())
		///  // JSON output: {"javaMethod" : "ObjectGeneration.CreateMemberOfAttribute"}
		/// </summary>
		public Nullable<System.Guid> TableLoid { get => v_TableLoid._Value; set => v_TableLoid._Value = value; }
		public GuidValue v_TableLoid { get; }
		/// <summary>
		///  ( fieldname())
		///  // JSON output: {"javaMethod" : "ObjectGeneration.CreateMemberOfAttribute"}
		/// </summary>
		public string Fieldname { get => v_Fieldname._Value; set => v_Fieldname._Value = value; }
		public StringValue v_Fieldname { get; }
		/// <summary>
		///  ( width())
		///  // JSON output: {"javaMethod" : "ObjectGeneration.CreateMemberOfAttribute"}
		/// </summary>
		public Nullable<int> Width { get => v_Width._Value; set => v_Width._Value = value; }
		public IntegerValue v_Width { get; }
		/// <summary>
		///  ( userName())
		///  // JSON output: {"javaMethod" : "ObjectGeneration.CreateMemberOfAttribute"}
		/// </summary>
		public string UserName { get => v_UserName._Value; set => v_UserName._Value = value; }
		public StringValue v_UserName { get; }
		/// <summary>
		///  ( entityNameOfTableView())
		///  // JSON output: {"javaMethod" : "ObjectGeneration.CreateMemberOfAttribute"}
		/// </summary>
		public string EntityNameOfTableView { get => v_EntityNameOfTableView._Value; set => v_EntityNameOfTableView._Value = value; }
		public StringValue v_EntityNameOfTableView { get; }
		/// <summary>
		///  ( tableViewName())
		///  // JSON output: {"javaMethod" : "ObjectGeneration.CreateMemberOfAttribute"}
		/// </summary>
		public string TableViewName { get => v_TableViewName._Value; set => v_TableViewName._Value = value; }
		public StringValue v_TableViewName { get; }


		public override void OnAmended ()
		{
			base.OnAmended ();
		}

		/// <summary>
		/// Returns true as soon as any holder reports a change. A new attribute must be added to
		/// this chain, or changes to it alone won't mark the object as amended.
		/// </summary>
		public override bool IsAmended ()
		{
			if (base.IsAmended ()) return true;
			else if (v_UserLoid.IsAmended()) return true;
			else if (v_TableLoid.IsAmended()) return true;
			else if (v_Fieldname.IsAmended()) return true;
			else if (v_Width.IsAmended()) return true;
			else if (v_UserName.IsAmended()) return true;
			else if (v_EntityNameOfTableView.IsAmended()) return true;
			else if (v_TableViewName.IsAmended()) return true;
			else return false;
		}

		/// <summary>
		/// Every attribute holder must be reinitialised here next to the base values, or a stale
		/// value survives a reload.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_UserLoid.Reinit();
			v_TableLoid.Reinit();
			v_Fieldname.Reinit();
			v_Width.Reinit();
			v_UserName.Reinit();
			v_EntityNameOfTableView.Reinit();
			v_TableViewName.Reinit();
		}
		
		public override void ResetTransientValues ()
		{
			base.ResetTransientValues ();
		}
		
		protected override void WriteSingleValueCompositions ()
		{
			base.WriteSingleValueCompositions ();
		}
		
		protected override void DeleteCompositions ()
		{
			base.DeleteCompositions ();
		}
		
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}

		/// <summary>
		/// Only keys present in the dictionary are assigned, so a partial row leaves the other
		/// attributes untouched and does not null them. Assignment is quiet, so a load does not
		/// mark the object as amended.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues (IDictionary<string, object> value)
		{
			// JSON output: {"javaMethod" : "ObjectGeneration.CreateUpdateObjectFromPersistentValuesMethodContent" }

			base.UpdateObjectFromPersistentValues (value);
			if (value.ContainsKey("UserLoid")) v_UserLoid.AssignValueQuietly(value["UserLoid"], "UserLoid");
			if (value.ContainsKey("TableLoid")) v_TableLoid.AssignValueQuietly(value["TableLoid"], "TableLoid");
			if (value.ContainsKey("Fieldname")) v_Fieldname.AssignValueQuietly(value["Fieldname"], "Fieldname");
			if (value.ContainsKey("Width")) v_Width.AssignValueQuietly(value["Width"], "Width");
			if (value.ContainsKey("UserName")) v_UserName.AssignValueQuietly(value["UserName"], "UserName");
			if (value.ContainsKey("EntityNameOfTableView")) v_EntityNameOfTableView.AssignValueQuietly(value["EntityNameOfTableView"], "EntityNameOfTableView");
			if (value.ContainsKey("TableViewName")) v_TableViewName.AssignValueQuietly(value["TableViewName"], "TableViewName");
		}

		/// <summary>
		/// method AddUpdateAssignments: Adds all generated Database Columns and their static strings for the UPDATE sql into the list.
		/// </summary>
		protected override void AddUpdateAssignments (List<string> assignments)
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateDatabaseColumnsFieldsMethodContent", "methodName" : "AddUpdateAssignments"}

			base.AddUpdateAssignments (assignments);
			// Each name must match a column, and each assignment pairs with the parameter of the
			// same name added in AddUpdateCommandParameters. Adding an attribute to one method but
			// not the other breaks the UPDATE.
			AddUpdateAssignment(assignments, "UserLoid"); 
			AddUpdateAssignment(assignments, "TableLoid"); 
			AddUpdateAssignment(assignments, "Fieldname"); 
			AddUpdateAssignment(assignments, "Width"); 
			AddUpdateAssignment(assignments, "UserName"); 
			AddUpdateAssignment(assignments, "EntityNameOfTableView"); 
			AddUpdateAssignment(assignments, "TableViewName"); 
		}

		/// <summary>
		/// method AddUpdateCommandParameters: Adds all generated Database Columns and their parameters for the UPDATE sql into the list.
		/// </summary>
		protected override void AddUpdateCommandParameters (List<DbParameter> parameters)
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateDatabaseColumnsFieldsMethodContent", "methodName" : "AddUpdateCommandParameters"}

			base.AddUpdateCommandParameters (parameters);
			// Values are passed as parameters, not spliced into the SQL. A null value such as
			// Width == null is passed as a null parameter.
			AddDbParameter(parameters, "UserLoid", UserLoid); 
			AddDbParameter(parameters, "TableLoid", TableLoid); 
			AddDbParameter(parameters, "Fieldname", Fieldname); 
			AddDbParameter(parameters, "Width", Width); 
			AddDbParameter(parameters, "UserName", UserName); 
			AddDbParameter(parameters, "EntityNameOfTableView", EntityNameOfTableView); 
			AddDbParameter(parameters, "TableViewName", TableViewName); 
		}

		/// <summary>
		/// method UpdateFromXml: Update the values of this object from the XmlNode given.
		/// </summary>
		public override void UpdateFromXml (System.Xml.XmlNode node)
		{
			// The base handles the shared elements first. The Loid case below is handled again
			// here because it has to write to the database.
			base.UpdateFromXml (node);

			StartQuietMode ();
			try 
			{

				// JSON output: {"javaMethod"  : "ObjectGeneration.CreateUpdateFromXmlMethodContent"}
				foreach (XmlNode childNode in node.ChildNodes)
				{
					// JSON output: {"javaMethod"  : "ObjectGeneration.FillTemporaryStrings"}
					String value = childNode.InnerText;
					// Read but not used in any case of this switch.
					String loid = childNode.Attributes?["Loid"]?.Value;
				
					// Element names outside the cases are ignored, so unknown XML elements don't
					// fail the import.
					switch (childNode.Name)
					{
						// JSON output: {"javaMethod"  : "ObjectGeneration.CreateSwitchCaseForNodesInUpdateFromXML"} 
						case "Loid": 
							// An empty or missing element gives null. A non-empty value that is
							// not a valid GUID throws FormatException from new Guid and stops the
							// import partway, with quiet mode ended by the finally block.
							Loid = !string.IsNullOrEmpty(value) ? new Guid(value) : (Guid? )null;
							// This saves the row as soon as the Loid is read, before the remaining
							// elements are applied. Later elements then update a row that already
							// exists under that Loid.
							WriteToDatabase(true); /*write loid so it exists in further updates*/
							break; 
						case "UserLoid": 
							UserLoid = !string.IsNullOrEmpty(value) ? new Guid(value) : (Guid? )null;
							break; 
						case "TableLoid": 
							TableLoid = !string.IsNullOrEmpty(value) ? new Guid(value) : (Guid? )null;
							break; 
						case "Fieldname": 
							Fieldname = value; 
							break; 
						case "Width": 
							// Parsing uses the invariant culture so the text written by WriteXml
							// reads back the same on any machine. Text like "12.5" or a number
							// beyond Int32 range throws.
							Width = !string.IsNullOrEmpty(value) ? int.Parse(value, CultureInfo.InvariantCulture) : (int? )null;
							break; 
						case "UserName": 
							UserName = value; 
							break; 
						case "EntityNameOfTableView": 
							EntityNameOfTableView = value; 
							break; 
						case "TableViewName": 
							TableViewName = value; 
							break; 
					}
				}
			}
			finally
			{
				StopQuietMode ();
			}
		}

		/// <summary>
		/// method WriteXml: Writes the XML elements of this object
		/// </summary>
		/// <param name="writer">the writer to add elements to</param>
		public override void WriteXml (XmlWriter writer)
		{
			// The element order here, after the base elements, is the order UpdateFromXml
			// encounters them. Loid is written by the base, so it arrives before these attributes.
			base.WriteXml (writer);
			writer.WriteElement("UserLoid", UserLoid);
			writer.WriteElement("TableLoid", TableLoid);
			writer.WriteElement("Fieldname", Fieldname);
			writer.WriteElement("Width", Width);
			writer.WriteElement("UserName", UserName);
			writer.WriteElement("EntityNameOfTableView", EntityNameOfTableView);
			writer.WriteElement("TableViewName", TableViewName);
		}
		
		/// <summary>
		/// Copies all twelve columns, including Id and SortKey, into a plain object with no tie to
		/// the database.
		/// </summary>
		public DataObjects.ColumnConfiguration ToDataObject()
		{
			return new DataObjects.ColumnConfiguration
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				UserLoid = this.UserLoid,
				TableLoid = this.TableLoid,
				Fieldname = this.Fieldname,
				Width = this.Width,
				UserName = this.UserName,
				EntityNameOfTableView = this.EntityNameOfTableView,
				TableViewName = this.TableViewName
			};
		}
		
		/// <summary>
		/// Id and SortKey are never copied back, so a data object cannot change the identity or
		/// sort position of this object. The object is not saved here.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.ColumnConfiguration from)
		{
			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
			this.UserLoid = from.UserLoid;
			this.TableLoid = from.TableLoid;
			this.Fieldname = from.Fieldname;
			this.Width = from.Width;
			this.UserName = from.UserName;
			this.EntityNameOfTableView = from.EntityNameOfTableView;
			this.TableViewName = from.TableViewName;
		}
		
		public override string EntityName { get { return "Spaltenkonfiguration (Core)"; } }

		/// <summary>
		/// Retrieves the temporary string containing all modelled attribute names.
		/// It is used in the queries and prepends the parameter with the prefix given. (if not empty)
		/// </summary>
		public static string GetColumnNamesAsString (string prefix)
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateColumnNamesSqlToString"}
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		/// <summary>
		/// Creates a new persistent object.
		/// The newly created object is immediately persistent stored meaning that a new row is inserted into the database.
		/// </summary>
		/// <returns>the newly created object</returns>
		public static ColumnConfiguration NewObject()
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateNewObjectForOneIDAttribute"}
			return NewObject<ColumnConfiguration>();
		}
		
		/// <summary>
		/// Returns all of the objects in a Dictionary with their ids and related composition titles as keys.
		/// The inverseAttributeName can be definied for a specific inverse relation. 
		/// </summary>
		public static IDictionary<string, int> KeyIdMap (string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateKeyIdMapMethod"}

			int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
			// Objects without an Id are skipped. The key is the object's text plus its technical
			// Id, so two objects whose text is the same still get different keys, e.g. "Foo 3" and
			// "Foo 4".
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id != null).ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id);
		}
		
		public static IList<ColumnConfiguration> AllObjects(DatabaseSettings settings = null)
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateObjectsObjectsMethodFromIdContent", "methodName" : "AllObjects"}
			return AllObjects<ColumnConfiguration>(settings);
		}

		/// <summary>
		/// Returns at most 10 rows, ordered by UpdatedOn and then Id. The Id tie-break keeps the
		/// order stable when several rows share the same UpdatedOn, so paging with knownUpTo and
		/// knownUpToId neither skips nor repeats rows. additionalJoins and additionalConditions are
		/// inserted into the SQL text as given, and each condition has to start with its own "and"
		/// after the "1=1".
		/// </summary>
		public static IList<ColumnConfiguration> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateModifyObjectsObjectsMethodContent"}
		
			string sql = $@"select top 10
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
    
			return ObjectsUsingSql<ColumnConfiguration>(sql);
		}
		
		/// <summary>
		/// Retrieves an instance object by the given id.
		/// if the <paramref name="id" /> is null then <c>null</c> will be returned
		/// </summary>
		/// <param name="id">the identifer of the object to retrieve</param>
		/// <returns>the object retrieved or <c>null</c> no corresponding object could be found in the database</returns>
		public static ColumnConfiguration ObjectById(int? id, DatabaseSettings settings = null)
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateObjectByIdMethodContent", "methodName" :"ObjectById"}
			return ObjectById<ColumnConfiguration>(id, settings);
		}

		/// <summary>
		/// Retrieves an instance object by the given loid.
		/// if the <paramref name="loid" /> is null then <c>null</c> will be returned
		/// </summary>
		/// <param name="loid">the loid of the object to retrieve</param>
		/// <returns>the object retrieved or <c>null</c> no corresponding object could be found in the database</returns>
		public static ColumnConfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateObjectByLoidMethodContent", "methodName" :"ObjectByLoid"}
			return ObjectByLoid<ColumnConfiguration>(loid, settings);
		}

		/// <summary>
		/// This method creates an empty dummy object that has no ties to the database.
		/// It can be used to simplify user interfaces. 
		///
		/// In most cases you should use ObjectById, don't forget to unload objects
		/// by calling Unload... methods to save resources.
		/// </summary>
		/// <returns>the dummy object</returns>
		public static ColumnConfiguration OwnObject()
		{
			// JSON output: {"javaMethod"  : "ObjectGeneration.CreateOwnObjectForOneIDAttributeMethodContent"}
			return OwnObject<ColumnConfiguration>();
		}

		public static IList<ColumnConfiguration> ObjectsByValue (string columnName, bool? value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}

		public static IList<ColumnConfiguration> ObjectsByValue (string columnName, Guid? value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}

		public static IList<ColumnConfiguration> ObjectsByValue (string columnName, DateTime? value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}

		public static IList<ColumnConfiguration> ObjectsByValue (string columnName, int? value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}

		public static IList<ColumnConfiguration> ObjectsByValue (string columnName, decimal? value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}

		public static IList<ColumnConfiguration> ObjectsByValue (string columnName, string value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}

		public static IList<ColumnConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<ColumnConfiguration>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// Values that are not strings become null through the as-cast, so the LIKE condition
			// then gets null rather than the value's text.
			return BuildSelectStatement(typeof(ColumnConfiguration), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(ColumnConfiguration), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(ColumnConfiguration), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns,null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A null order column is passed on as null, not as a list holding a null entry.
			return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns == null ? null : new[] {orderByColumns},name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns, tableNameInSql);
		}
	}
}
