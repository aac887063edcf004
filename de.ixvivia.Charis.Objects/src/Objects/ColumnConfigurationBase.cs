/*
 * Maps column-configuration records to and from the "ColumnConfiguration" database table, XML,
 * JSON and lightweight data objects, keeping each of the seven own fields in a typed value holder.
 * The constructor creates one holder per field, keyed by the same column name that the
 * persistence, amendment and update-statement methods use, so these names must stay consistent
 * across the class. Database rows flow in through UpdateObjectFromPersistentValues, and changes
 * flow out through AddUpdateAssignments and AddUpdateCommandParameters, which list the fields in
 * the same order. XML, data-object and deep-copy updates run inside quiet or batch mode, which
 * each method ends in a finally block. The static members wrap the generic base-class queries with
 * the concrete ColumnConfiguration type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.Common;
using System.Linq;
using System.Security;
using System.Text.Json;
using System.Xml;
using System.Reflection;
using System.Data;
using static System.FormattableString;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
	public abstract class ColumnConfigurationBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		public override string DbTableName 
		{ 
			get { return "ColumnConfiguration"; } 
		}

		/// Returns the number of composition/children objects. This is used for progress calculation.
		public int GetCompositionObjectsCount()
		{
			// The count is always 1 because CompositionPropertyNames is empty, so only the
			// instance itself counts toward progress.
			int result = 1;
			
			return result;
		}

		/// Deep copies the passed source into this instance.
		public virtual void DeepCopyFrom(ColumnConfiguration source, ProgressObserver progressObserver = null)
		{
			// The ?. operator lets the observer receive a null message instead of throwing when
			// source is null.
			if (progressObserver != null) progressObserver.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);

			// Quiet mode covers only the field assignments, and the finally block ends it even if
			// a setter throws.
			this.StartQuietMode();
			try
			{
				// With a null source, each of these ?. assignments yields null, so every own field
				// is cleared.
				this.UserLoid = source?.UserLoid;
				this.TableLoid = source?.TableLoid;
				this.Fieldname = source?.Fieldname;
				this.Width = source?.Width;
				this.UserName = source?.UserName;
				this.EntityNameOfTableView = source?.EntityNameOfTableView;
				this.TableViewName = source?.TableViewName;
			}
			finally
			{
				this.StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			// The start time is taken before base.DeepLoad so the duration logged in the finally
			// block includes the base work.
			var t0 = System.DateTime.Now;
			
			base.DeepLoad();
			
			this.StartQuietMode();
			try
			{
				if (!this.Id.HasValue) { doNothing(); }

				if (!this.Loid.HasValue) { doNothing(); }

				if (!this.CreatedOn.HasValue) { doNothing(); }

				if (!this.UpdatedOn.HasValue) { doNothing(); }

				if (!this.SortKey.HasValue) { doNothing(); }

				if (this.UserLoid == null) { doNothing(); }

				if (!this.TableLoid.HasValue) { doNothing(); }

				if (this.Fieldname == null) { doNothing(); }

				if (!this.Width.HasValue) { doNothing(); }

				if (this.UserName == null) { doNothing(); }

				if (this.EntityNameOfTableView == null) { doNothing(); }

				if (this.TableViewName == null) { doNothing(); }
			}
			finally
			{
				this.StopQuietMode();
				// GetCurrentMethod can return null, and the duration is only logged when it does
				// not.
				var currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
				if (currentMethod != null) Log.LogDuration(currentMethod, t0, this.ToString());
			}
		}	
		
		protected ColumnConfigurationBase(): base()
		{
			// Each holder receives this instance and its column name, and that name is the key
			// later matched in UpdateObjectFromPersistentValues, AddUpdateAssignment and
			// ColumnNames.
			this.v_UserLoid = new ReferenceByLoidValue<de.ixvivia.Charis.Objects.Objects.User>(this, "UserLoid");
			this.v_TableLoid = new GuidValue(this, "TableLoid");
			this.v_Fieldname = new StringValue(this, "Fieldname");
			this.v_Width = new IntegerValue(this, "Width");
			this.v_UserName = new StringValue(this, "UserName");
			this.v_EntityNameOfTableView = new StringValue(this, "EntityNameOfTableView");
			this.v_TableViewName = new StringValue(this, "TableViewName");
		}		
		public de.ixvivia.Charis.Objects.Objects.User UserLoid
		{ 
			get
			{ 
				return this.v_UserLoid._Value; 
			}
			set
			{ 
				// The holder is written only when Equals reports a different User, so assigning
				// the same reference or two equal values leaves the holder untouched.
				if (!Equals(this.v_UserLoid._Value, value))
				{ 
					this.v_UserLoid._Value = (User) value; 
				}
			}
		}
		/// <summary>
		/// Holds the referenced User; AddUpdateCommandParameters reads its Loid, not the object,
		/// for the database column.
		/// </summary>
		public ReferenceByLoidValue<de.ixvivia.Charis.Objects.Objects.User> v_UserLoid { get; }

		public System.Guid? TableLoid
		{ 
			get
			{ 
				return this.v_TableLoid._Value; 
			}
			set
			{ 
				this.v_TableLoid._Value = value; 
			}
		}
		public GuidValue v_TableLoid { get; }

		public String Fieldname
		{ 
			get
			{ 
				return this.v_Fieldname._Value; 
			}
			set
			{ 
				this.v_Fieldname._Value = value; 
			}
		}
		public StringValue v_Fieldname { get; }

		public int? Width
		{ 
			get
			{ 
				return this.v_Width._Value; 
			}
			set
			{ 
				this.v_Width._Value = value; 
			}
		}
		public IntegerValue v_Width { get; }

		public String UserName
		{ 
			get
			{ 
				return this.v_UserName._Value; 
			}
			set
			{ 
				this.v_UserName._Value = value; 
			}
		}
		public StringValue v_UserName { get; }

		public String EntityNameOfTableView
		{ 
			get
			{ 
				return this.v_EntityNameOfTableView._Value; 
			}
			set
			{ 
				this.v_EntityNameOfTableView._Value = value; 
			}
		}
		public StringValue v_EntityNameOfTableView { get; }

		public String TableViewName
		{ 
			get
			{ 
				return this.v_TableViewName._Value; 
			}
			set
			{ 
				this.v_TableViewName._Value = value; 
			}
		}
		public StringValue v_TableViewName { get; }

		public override void OnAmended()
		{
			base.OnAmended();

		}

		public override bool IsAmended()
		{
			// Returns true as soon as the base or any one of the seven holders reports a change,
			// evaluating no further holders after the first true.
			if(base.IsAmended()) return true; 
			return false
				|| this.v_UserLoid.IsAmended()
				|| this.v_TableLoid.IsAmended()
				|| this.v_Fieldname.IsAmended()
				|| this.v_Width.IsAmended()
				|| this.v_UserName.IsAmended()
				|| this.v_EntityNameOfTableView.IsAmended()
				|| this.v_TableViewName.IsAmended()
				|| false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();

			// Each own holder is reinitialised after the base values, in the same order as the
			// constructor creates them.
			this.v_UserLoid.Reinit();
			this.v_TableLoid.Reinit();
			this.v_Fieldname.Reinit();
			this.v_Width.Reinit();
			this.v_UserName.Reinit();
			this.v_EntityNameOfTableView.Reinit();
			this.v_TableViewName.Reinit();
		}
		
		/// Resets transient, i.e. cached values. Only, value components should need to cache their state.
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
			
		}
		/// <summary>
		/// Write single value compositions, and might be used for other special kinds of compositions. Subclasses may override this method.
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Deletes compositions owned by this instance. It is expected that the deletion is done physically if possible.
		/// Subclasses may override this method.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		/// <summary>
		/// Refreshes dynamically calculated values in the context of this instance. Subclasses may override this method.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<String, object> value) 
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the dictionary are applied, so a partial row leaves the other
			// fields at their current values; for example, a dictionary holding just "Width"
			// changes Width alone.
			if (value.ContainsKey("UserLoid")) { this.v_UserLoid.AssignValueQuietly(value["UserLoid"], "UserLoid");}
			if (value.ContainsKey("TableLoid")) { this.v_TableLoid.AssignValueQuietly(value["TableLoid"], "TableLoid");}
			if (value.ContainsKey("Fieldname")) { this.v_Fieldname.AssignValueQuietly(value["Fieldname"], "Fieldname");}
			if (value.ContainsKey("Width")) { this.v_Width.AssignValueQuietly(value["Width"], "Width");}
			if (value.ContainsKey("UserName")) { this.v_UserName.AssignValueQuietly(value["UserName"], "UserName");}
			if (value.ContainsKey("EntityNameOfTableView")) { this.v_EntityNameOfTableView.AssignValueQuietly(value["EntityNameOfTableView"], "EntityNameOfTableView");}
			if (value.ContainsKey("TableViewName")) { this.v_TableViewName.AssignValueQuietly(value["TableViewName"], "TableViewName");}
			
		}

		protected override void AddUpdateAssignments(List<String> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// These column names must match those passed to AddDbParameter in
			// AddUpdateCommandParameters, since one supplies the assignments and the other their
			// parameter values.
			this.AddUpdateAssignment(assignments, "UserLoid");
			this.AddUpdateAssignment(assignments, "TableLoid");
			this.AddUpdateAssignment(assignments, "Fieldname");
			this.AddUpdateAssignment(assignments, "Width");
			this.AddUpdateAssignment(assignments, "UserName");
			this.AddUpdateAssignment(assignments, "EntityNameOfTableView");
			this.AddUpdateAssignment(assignments, "TableViewName");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The User reference is stored as its Loid taken from the holder, so the column holds
			// a Guid rather than the object.
			this.AddDbParameter(parameters, "UserLoid", this.v_UserLoid.Loid);
			this.AddDbParameter(parameters, "TableLoid", this.TableLoid);
			this.AddDbParameter(parameters, "Fieldname", this.Fieldname);
			this.AddDbParameter(parameters, "Width", this.Width);
			this.AddDbParameter(parameters, "UserName", this.UserName);
			this.AddDbParameter(parameters, "EntityNameOfTableView", this.EntityNameOfTableView);
			this.AddDbParameter(parameters, "TableViewName", this.TableViewName);
		}		
	
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			
			this.StartQuietMode();
			try
			{
				// Child elements are applied in document order, and element names not listed in
				// the switch are ignored.
				foreach(XmlNode childNode in node.ChildNodes) 	
				{
					var text = childNode.InnerText;
					// The reference Loid comes from the child's "Loid" attribute; a missing
					// attribute collection or attribute gives null here.
					var refLoid = childNode.Attributes?["Loid"]?.Value;
				
					switch(childNode.Name) 
					{	
						// Setting Loid also calls UpdateObjectInDatabase at once, before the
						// elements that follow it are applied; an empty text gives a null Loid,
						// and malformed text makes the Guid constructor throw.
						case "Loid": this.Loid = text.IsNotEmpty() ? new System.Guid(text) : (System.Guid?)null; this.UpdateObjectInDatabase(); break;
						// With a non-empty attribute, the User is first looked up by Loid and, if
						// none is found, by Fullname equal to the element text; an empty or
						// missing attribute clears the reference. Guid.Parse throws on a malformed
						// attribute.
						case "UserLoid": this.UserLoid = refLoid.IsNotEmpty() ? ObjectByValue<User>("Loid", System.Guid.Parse(refLoid)) ?? ObjectByValue<User>("Fullname", text) : null ; break;
						case "TableLoid": this.TableLoid = text.IsNotEmpty() ? new System.Guid(text) : (System.Guid?)null; break;
						case "Fieldname": this.Fieldname = text; break;
						// Width is parsed with the invariant culture, so "120" gives 120 on any
						// system locale; empty text gives null and non-numeric text throws
						// FormatException.
						case "Width": this.Width = text.IsNotEmpty() ? int.Parse(text, System.Globalization.CultureInfo.InvariantCulture) : (int?)null; break;
						case "UserName": this.UserName = text; break;
						case "EntityNameOfTableView": this.EntityNameOfTableView = text; break;
						case "TableViewName": this.TableViewName = text; break;
					}}
				
				// Runs once after all child elements are applied, still inside quiet mode.
				this.ExecuteSubsequentTasks();		
			}
			finally
			{
				this.StopQuietMode();
			}
		}			
	
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			
			// The element names match the cases read by UpdateFromXml; UserLoid is written from
			// the User object itself.
			writer.WriteElement("UserLoid", this.UserLoid);
			writer.WriteElement("TableLoid", this.TableLoid);
			writer.WriteElement("Fieldname", this.Fieldname);
			writer.WriteElement("Width", this.Width);
			writer.WriteElement("UserName", this.UserName);
			writer.WriteElement("EntityNameOfTableView", this.EntityNameOfTableView);
			writer.WriteElement("TableViewName", this.TableViewName);
		}

		public de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration ToLightWeightDataObjectForFormView(System.Guid formViewLoid)
		{
			// The form view is looked up in the model database; if it is not found, only the five
			// base fields are returned.
			var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

			// Id, Loid, CreatedOn, UpdatedOn and SortKey are always filled, whichever view asks.
			var dataObject = new de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration()
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey
			};

			if(formView == null) return dataObject; 

			// The entity and its attributes are fetched by a fixed Loid; a null or empty attribute
			// list also returns only the base fields.
			var attributes = EntityBase.ObjectByLoid(new System.Guid("47620271-5a86-4d9d-8bcc-f00b6e5fb263"), DatabaseSettings.ModelDatabase)?.Attributes;
			if(attributes == null || !attributes.Any()) return dataObject; 

			// Each own field is copied only when the form view needs data for the attribute whose
			// Loid is given in the condition. FirstOrDefault passes null to NeedsDataFor when no
			// attribute matches.
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("c81ec603-7ad2-4f83-b75e-7b563035ede0")))))
			{
				dataObject.UserLoid = this.UserLoid?.Loid ;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("0f67ff51-41d2-4cc0-9888-e9bfb5602244")))))
			{
				dataObject.TableLoid = this.TableLoid;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("aba98dbf-c1ae-49a6-a9ea-edd9fe45403e")))))
			{
				dataObject.Fieldname = this.Fieldname;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("c809b932-d1e1-46ec-ac22-5ed1130b1b29")))))
			{
				dataObject.Width = this.Width;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("4c735cab-2ead-439a-b978-5e9216607e87")))))
			{
				dataObject.UserName = this.UserName;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("ddb7ea5d-8c2c-4d96-9689-c0f4b7aa42a3")))))
			{
				dataObject.EntityNameOfTableView = this.EntityNameOfTableView;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("9324e9b5-9b78-4f7e-a276-4ac852749d3f")))))
			{
				dataObject.TableViewName = this.TableViewName;
			}
			
			return dataObject;
		}

		public de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration ToLightWeightDataObjectForTableView(System.Guid tableViewLoid)
		{
			// Mirrors ToLightWeightDataObjectForFormView but asks a table view which attributes it
			// needs.
			var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

			var dataObject = new de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration()
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey
			};

			// If the table view is not found, the result carries only the five base fields.
			if(tableView == null) return dataObject; 

			var attributes = EntityBase.ObjectByLoid(new System.Guid("47620271-5a86-4d9d-8bcc-f00b6e5fb263"), DatabaseSettings.ModelDatabase)?.Attributes;
			if(attributes == null || !attributes.Any()) return dataObject; 

			// The attribute Loids and field pairings are the same as in the form-view variant; a
			// field stays unset unless NeedsDataFor returns true.
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("c81ec603-7ad2-4f83-b75e-7b563035ede0")))))
			{
				dataObject.UserLoid = this.UserLoid?.Loid ;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("0f67ff51-41d2-4cc0-9888-e9bfb5602244")))))
			{
				dataObject.TableLoid = this.TableLoid;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("aba98dbf-c1ae-49a6-a9ea-edd9fe45403e")))))
			{
				dataObject.Fieldname = this.Fieldname;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("c809b932-d1e1-46ec-ac22-5ed1130b1b29")))))
			{
				dataObject.Width = this.Width;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("4c735cab-2ead-439a-b978-5e9216607e87")))))
			{
				dataObject.UserName = this.UserName;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("ddb7ea5d-8c2c-4d96-9689-c0f4b7aa42a3")))))
			{
				dataObject.EntityNameOfTableView = this.EntityNameOfTableView;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new System.Guid ("9324e9b5-9b78-4f7e-a276-4ac852749d3f")))))
			{
				dataObject.TableViewName = this.TableViewName;
			}
			
			return dataObject;
		}

		public de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration ToLightWeightDataObject()
		{
			// Carries only the five base fields, with none of the seven own fields.
			return new de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration()
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey
			};
		}

		public de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration ToDataObject()
		{
			// Unlike the lightweight variants, all twelve columns are filled; the User reference
			// is reduced to its Loid, or null when unset.
			return new de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration()
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				UserLoid = this.UserLoid?.Loid,
				TableLoid = this.TableLoid,
				Fieldname = this.Fieldname,
				Width = this.Width,
				UserName = this.UserName,
				EntityNameOfTableView = this.EntityNameOfTableView,
				TableViewName = this.TableViewName
			};
		}

		public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration from)
		{
			// Batch mode wraps every assignment, and the finally block ends it even if a lookup or
			// setter throws.
			this.StartBatchMode();
			try
			{
				// Loid, CreatedOn and UpdatedOn keep their current values when the source's are
				// null; Id and SortKey are not taken from the source at all.
				this.Loid = from.Loid ?? this.Loid;
				this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
				this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
				// The remaining fields are overwritten even with null, so a data object lacking a
				// Width clears it here.
				this.UserLoid = ObjectByLoid<User>(from.UserLoid);
				this.TableLoid = from.TableLoid;
				this.Fieldname = from.Fieldname;
				this.Width = from.Width;
				this.UserName = from.UserName;
				this.EntityNameOfTableView = from.EntityNameOfTableView;
				this.TableViewName = from.TableViewName;
			}
			finally
			{
				this.StopBatchMode();
			}
		}

		public static new de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration Deserialize(string json)
		{
			// Both null and an empty string give null without attempting to parse.
			if(string.IsNullOrEmpty(json)) { return null; }
			
			try
			{
				// The using declaration disposes the parsed JsonDocument when the try block exits.
				using var document = JsonDocument.Parse(json);
				var root = document.RootElement;

				// Id is not read from the JSON, so the result always has no Id.
				var result = new de.ixvivia.Charis.Objects.DataObjects.ColumnConfiguration()
				{
					Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
					SortKey = root.GetIntegerValue("SortKey"),
					UserLoid = root.GetGuidValue("UserLoidLoid"),
					TableLoid = root.GetGuidValue("TableLoid"),
					Fieldname = root.GetStringValue("Fieldname"),
					Width = root.GetIntegerValue("Width"),
					UserName = root.GetStringValue("UserName"),
					EntityNameOfTableView = root.GetStringValue("EntityNameOfTableView"),
					TableViewName = root.GetStringValue("TableViewName"),
				};
				return result;
			}
			catch(Exception e)
			{
				// Any exception from parsing or reading is logged together with the input JSON,
				// and null is returned instead of being rethrown.
				Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
				return null;
			}			
		}
		public override string EntityName { get { return "column configuration"; } }
		public override string EntityTechnicalName { get { return "ColumnConfiguration"; } }
		public override bool IsModelData { get { return false; } }		
		/// <summary>
		/// Has the same value as DbTableName and is used as the FROM table in AllObjects.
		/// </summary>
		public static readonly String TableName = "ColumnConfiguration";

		/// <summary>
		/// Lists the same twelve columns in the same order as AllColumnNames.
		/// </summary>
		public static readonly String[] ColumnNames = new String[]
		{			
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"UserLoid",
			"TableLoid",
			"Fieldname",
			"Width",
			"UserName",
			"EntityNameOfTableView",
			"TableViewName"
		};
		
		public static string GetColumnNamesAsString(string prefix)
		{
			// Each name is bracketed and prefixed, so prefix "x" turns "Id" into "x.[Id]";
			// ToCommaSeparatedString then joins them.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static readonly String[] AllColumnNames = new String[]
		{
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"UserLoid",
			"TableLoid",
			"Fieldname",
			"Width",
			"UserName",
			"EntityNameOfTableView",
			"TableViewName"
		};
		
		public static readonly String[] CompositionPropertyNames = new String[]
		{
		};
				
		/// <summary>
		/// Empty, so this entity declares no identifying attribute.
		/// </summary>
		public static readonly String IdentifyingAttributeName = ""
		;
				
		public static ColumnConfiguration NewObject()
		{
			return NewObject<ColumnConfiguration>();
		}
		
		public static IDictionary<String, int> KeyIdMap(String inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// The target's Id is only used when the target is an Object; any other value, or null,
			// gives a null targetId.
			var targetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			
			// With no attribute name, all objects are mapped; otherwise only those whose attribute
			// column equals targetId.
			return (String.IsNullOrEmpty(inverseAttributeName) ? AllObjects<ColumnConfiguration>() : ObjectsByValue<ColumnConfiguration>(inverseAttributeName, targetId))				
				.Where(x => x.Id != null)
				.ToDictionary(x => (string) $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default(int));
		}
		
		public static IList<ColumnConfiguration> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<ColumnConfiguration>(settings);
		}		
				
		public static IList<ColumnConfiguration> AllObjects(String additionalJoins, String additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most ten rows, ordered by UpdatedOn with ties broken by Id.
			// additionalJoins and additionalConditions are inserted verbatim, and "1=1" lets each
			// condition begin with "and". Invariant formats the interpolated values with the
			// invariant culture.
			return ObjectsUsingSql<ColumnConfiguration>(Invariant(
				$@"select top 10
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
    x.Id asc"));		}
		
		public static ColumnConfiguration ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<ColumnConfiguration>(id, settings);
		}
				
		public static ColumnConfiguration ObjectByLoid(System.Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<ColumnConfiguration>(loid, settings);
		}
		
		public static ColumnConfiguration OwnObject()
		{
			return OwnObject<ColumnConfiguration>();
		}
		
		public static IList<ColumnConfiguration> ObjectsByValue(String columnName, bool? value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}
		
		public static IList<ColumnConfiguration> ObjectsByValue(String columnName, System.Guid? value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}
		
		public static IList<ColumnConfiguration> ObjectsByValue(String columnName, DateTime? value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}
		
		public static IList<ColumnConfiguration> ObjectsByValue(String columnName, int? value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}
		
		public static IList<ColumnConfiguration> ObjectsByValue(String columnName, decimal? value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}
		
		public static IList<ColumnConfiguration> ObjectsByValue(String columnName, String value)
		{
			return ObjectsByValue<ColumnConfiguration>(columnName, value);
		}
				
		public static IList<ColumnConfiguration> ObjectsUsingSql(String sql, DatabaseSettings settings = null)
		{	
			return ObjectsUsingSql<ColumnConfiguration>(sql, settings);
		}
				
		public static String BuildSelectStatementUsingLike(String columnName, object value)
		{
			// A value that is not a String becomes null in the LIKE condition.
			return BuildSelectStatement(typeof(ColumnConfiguration), new LikeCondition(columnName, value as String));
		}
		
		public static String BuildSelectStatement(String columnName, object value)
		{
			// Builds an equality condition on the named column against the given value.
			return BuildSelectStatement(typeof(ColumnConfiguration), new EqualCondition(new EqualColumn(columnName), value));
		}		
		
		public static String BuildSelectStatement(SqlCondition condition)
		{
			// The null is cast to OrderByColumn to select that overload, giving a statement with
			// no ordering.
			return BuildSelectStatement(typeof(ColumnConfiguration), condition, null as OrderByColumn);
		}
		
		public static String BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns);
		}
		
		public static String BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, String name)
		{
			// A single order-by column is wrapped in a one-element list; null stays null rather
			// than becoming an empty list.
			return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns == null ? null : new List<OrderByColumn>(new [] { orderByColumns }), name);
		}
		
		public static String BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns);
		}
		
		public static String BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, String tableNameInSql)
		{
			// tableNameInSql is passed on with the condition and ordering to the shared builder.
			return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns, tableNameInSql);
		}		
	}
}
