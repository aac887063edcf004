/*
 * Holds the persisted state and administration behaviour of a single administration record for
 * migration task executions. The record persists only an owner user reference, and it keeps a
 * transient selected execution that is not written to the database. The list of executions is
 * loaded lazily and cached until RefreshDynamicValues clears it. Action methods show, create,
 * delete and reorder executions through an IObjectAdministration. The remaining members copy, load
 * and save the state through the database, XML, JSON and data-transfer objects, and provide typed
 * wrappers over the inherited query helpers.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
#pragma warning disable
	public abstract class AdministrationOfMigrationTaskExecutionsBase : Object
	{
		public static readonly string     TableName = "AdministrationOfMigrationTaskExecutions";
		
		public override string DbTableName
		{
			get {
				return TableName;
			}
		}

		/// <summary>
		/// Columns read by GetColumnNamesAsString for the paged select; it holds the same six
		/// columns as AllColumnNames, and Owner is the only one this class adds.
		/// </summary>
		public static readonly string[] ColumnNames = new string[]
			{"Id",
			 "Loid",
			 "CreatedOn",
			 "UpdatedOn",
			 "SortKey",
			 "Owner"};

		public static readonly string[] AllColumnNames = new string[]
			{"Id",
			 "Loid",
			 "CreatedOn",
			 "UpdatedOn",
			 "SortKey",
			 "Owner"};

		public static readonly string[] CompositionPropertyNames = new string[]
			{
			 };

		/// <summary>
		/// Creates a child object only for the "MigrationTaskExecutions" attribute; any other name
		/// yields null, so callers must handle a null result.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
			if (attributeName == "MigrationTaskExecutions")
			{
				return NewObject<MigrationTaskExecution>();
			}
			return null;
		}


		#region - Common actions -------------------------------------------
		/// <summary>
		/// Opens the target execution in the administrator form view, passing an ObjectList bound
		/// to this record's execution list and selection attribute. Always returns null, as every
		/// action here does.
		/// </summary>
		public virtual string OpenMigrationTaskExecution(IObjectAdministration admin, MigrationTaskExecution targetObject)
		{
			admin.ShowObject(targetObject, Names.FormViews.MigrationTaskExecution.AdministratorMigrationTaskExecution, new ObjectList<MigrationTaskExecution>(admin, this, Names.Attributes.AdministrationOfMigrationTaskExecutions.MigrationTaskExecutions, Names.Attributes.AdministrationOfMigrationTaskExecutions.SelectedMigrationTaskExecution, Names.FormViews.MigrationTaskExecution.AdministratorMigrationTaskExecution));
			return null;
		}

		/// <summary>
		/// Sets the new, unsaved execution as the selection before showing it, so the list view
		/// built from SelectedMigrationTaskExecution points at it.
		/// </summary>
		public virtual string CreateMigrationTaskExecution(IObjectAdministration admin)
		{
			MigrationTaskExecution newObject = NewObject<MigrationTaskExecution>();
			this.SelectedMigrationTaskExecution = newObject;
			admin.ShowObject(newObject, "[Administrator] migration task execution", new ObjectList<MigrationTaskExecution>(admin, this, Names.Attributes.AdministrationOfMigrationTaskExecutions.MigrationTaskExecutions, Names.Attributes.AdministrationOfMigrationTaskExecutions.SelectedMigrationTaskExecution, Names.FormViews.MigrationTaskExecution.AdministratorMigrationTaskExecution));
			return null;
		}

		/// <summary>
		/// A null target is ignored; otherwise the execution is deleted straight away in the
		/// database. The cached MigrationTaskExecutions list is not cleared here.
		/// </summary>
		public virtual string DeleteMigrationTaskExecution(IObjectAdministration admin, MigrationTaskExecution targetObject)
		{
			if (targetObject != null)
			{
				targetObject.DeleteInDatabase();
			}
			return null;
		}

		/// <summary>
		/// Reorders the cached execution list in place. If the list is null, nothing happens; the
		/// effect of a target that is not in the list is left to MoveUp.
		/// </summary>
		public virtual string MoveUpMigrationTaskExecution(IObjectAdministration admin, MigrationTaskExecution targetObject)
		{
			IList<MigrationTaskExecution> list = this.MigrationTaskExecutions;
			if (list == null)
			{
				return null;
			}
			list.MoveUp(targetObject);
			return null;
		}

		public virtual string MoveDownMigrationTaskExecution(IObjectAdministration admin, MigrationTaskExecution targetObject)
		{
			IList<MigrationTaskExecution> list = this.MigrationTaskExecutions;
			if (list == null)
			{
				return null;
			}
			list.MoveDown(targetObject);
			return null;
		}
		#endregion


		public int GetCompositionObjectsCount()
		{
			return 1;
		}

		/// <summary>
		/// Reports progress before copying, using the source's text or null. Owner and selection
		/// are then copied inside quiet mode; with a null source, the ?. operators set both to
		/// null.
		/// </summary>
		public virtual void DeepCopyFrom(AdministrationOfMigrationTaskExecutions source, ProgressObserver progressObserver = null)
		{
			if (progressObserver != null)
			{
				progressObserver.IncrementCountAndUpdateMessage((source != null) ? source.ToString() : null);
			}

			base.DeepCopyFrom(source);

			StartQuietMode();
			try
			{
				this.Owner = source?.Owner;
				this.SelectedMigrationTaskExecution = source?.SelectedMigrationTaskExecution;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Times the load and logs the duration in the finally block, so the duration is logged
		/// even when base.DeepLoad or a property read throws.
		/// </summary>
		public override void DeepLoad()
		{
			DateTime start = System.DateTime.Now;

			base.DeepLoad();

			// Each property is read once under quiet mode, and every check has an empty body.
			StartQuietMode();
			try
			{
				if (!this.Id.HasValue) {;}
				if (!this.Loid.HasValue) {;}
				if (!this.CreatedOn.HasValue) {;}
				if (!this.UpdatedOn.HasValue) {;}
				if (!this.SortKey.HasValue) {;}
				if (this.Owner == null) {;}
				if (this.SelectedMigrationTaskExecution == null) {;}
			}
			finally
			{
				StopQuietMode();
				MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
				methodBase?.LogDuration(start, this.ToString());
			}
		}

		/// <summary>
		/// Both references are held by id, and neither is volatile. Owner is persistent, while the
		/// selection is transient, which is why ResetTransientValues clears it and the database
		/// methods never write it.
		/// </summary>
		protected AdministrationOfMigrationTaskExecutionsBase()
		{
			v_Owner = new ReferenceByIdValue<User>(this, nameof(Owner), false /*isVolatile*/, false /*isTransient*/);
			v_SelectedMigrationTaskExecution = new ReferenceByIdValue<MigrationTaskExecution>(this, nameof(SelectedMigrationTaskExecution), false /*isVolatile*/, true /*isTransient*/);
		}


		#region - Constructed members --------------------------------------

		/// <summary>
		/// The setter assigns only when Object.Equals reports a different value, so setting the
		/// same user again leaves the value holder untouched.
		/// </summary>
		public User Owner
		{
			get { return v_Owner._Value; }
			set
			{
				if (!Object.Equals(v_Owner._Value, value))
				{
					v_Owner._Value = value;
				}
			}
		}

		public ReferenceByIdValue<User> v_Owner { get; }


		/// <summary>
		/// The first access loads every MigrationTaskExecution for DbSettings, with no filter by
		/// this record, and caches the list. Later calls return the same instance until
		/// RefreshDynamicValues sets the field to null.
		/// </summary>
		public IList<MigrationTaskExecution> MigrationTaskExecutions
		{
			get
			{
				return migrationTaskExecutions = migrationTaskExecutions ?? MigrationTaskExecutionBase.AllObjects(DbSettings);
			}
		}
		protected IList<MigrationTaskExecution> migrationTaskExecutions;


		/// <summary>
		/// Same change guard as Owner: unchanged values are not reassigned.
		/// </summary>
		public MigrationTaskExecution SelectedMigrationTaskExecution
		{
			get { return v_SelectedMigrationTaskExecution._Value; }
			set
			{
				if (!Object.Equals(v_SelectedMigrationTaskExecution._Value, value))
				{
					v_SelectedMigrationTaskExecution._Value = value;
				}
			}
		}

		public ReferenceByIdValue<MigrationTaskExecution> v_SelectedMigrationTaskExecution { get; }


		public override void OnAmended()
		{
			base.OnAmended();
		}


		/// <summary>
		/// Among its own values, only the persistent Owner is checked; a changed transient
		/// selection does not make the record count as amended here.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended())
			{
				return true;
			}

			if (v_Owner.IsAmended()) { return true; }

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
		
			v_Owner.Reinit();
			v_SelectedMigrationTaskExecution.Reinit();
		}

		/// <summary>
		/// Clearing the selection after the base reset keeps the transient reference from outliving
		/// the reset.
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();

			this.SelectedMigrationTaskExecution = null;
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		/// <summary>
		/// Dropping the cached list makes the next MigrationTaskExecutions access query the
		/// database again.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();

			this.migrationTaskExecutions = null;
		}
		#endregion

		#region - Database I/O --------------------------------------
		/// <summary>
		/// Owner is assigned quietly, and only when the row dictionary contains an "Owner" key; a
		/// missing key leaves the current owner unchanged.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Owner"))
			{
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			}
		}

		/// <summary>
		/// Adds Owner to the update statement; the selection is transient and is never part of the
		/// update.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
		}

		/// <summary>
		/// The parameter carries the referenced user's id from the value holder rather than the
		/// user object, matching the by-id storage.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}
		#endregion

		#region - Xml I/O --------------------------------------
		/// <summary>
		/// Applies child elements by name and ignores unknown names, all under quiet mode. After
		/// the loop, ExecuteSubsequentTasks runs while quiet mode is still active.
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
					string value = childNode.Attributes?["Loid"]?.Value;
					switch (childNode.Name)
					{
						case "Loid":
						{
							// Empty text clears the Loid. Non-empty text must be a valid GUID, or
							// the Guid constructor throws and the rest of the import stops.
							Guid? loid = (!string.IsNullOrEmpty(innerText)) ? new Guid(innerText) : (Guid?)null;

							Loid = loid;
							// The object is saved as soon as its Loid element is read, before any
							// later elements in the same node are applied.
							UpdateObjectInDatabase();
							break;
						}
						case "Owner":
						{
							// Without a Loid attribute, the owner becomes null. With one, it looks
							// up the user by Loid first and falls back to matching the element
							// text against Fullname. For example, a Loid attribute that matches no
							// user together with the text "Jane Doe" finds the user whose Fullname
							// is "Jane Doe". A malformed attribute makes Guid.Parse throw.
							User owner = (!string.IsNullOrEmpty(value)) ? (ObjectByValue<User>("Loid", Guid.Parse(value)) ?? ObjectByValue<User>("Fullname", innerText)) : null;
							this.Owner = owner;
							break;
						}
						case "SelectedMigrationTaskExecution":
						{
							// The selection is resolved only by its Loid attribute; there is no
							// fallback to the name.
							MigrationTaskExecution selectedMigrationTaskExecution = (!string.IsNullOrEmpty(value)) ? ObjectByValue<MigrationTaskExecution>("Loid", Guid.Parse(value)) : null;
							this.SelectedMigrationTaskExecution = selectedMigrationTaskExecution;
							break;
						}
					}
				}
				this.ExecuteSubsequentTasks();
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			// The list is cast to the base Object type so it can be written as an array of object
			// elements.
			writer.WriteElement("MigrationTaskExecutions", MigrationTaskExecutions?.Select(x => (Object)x).ToArray());
			writer.WriteElement("SelectedMigrationTaskExecution", SelectedMigrationTaskExecution);
		}
		#endregion

		#region - Convert to special objects --------------------------------------
		/// <summary>
		/// Id, Loid, timestamps and SortKey are always filled. Each reference field is added only
		/// when the form view needs the entity attribute with the matching fixed Loid. If the view
		/// or the entity's attributes cannot be found, only the base fields are returned.
		/// </summary>
		public DataObjects.AdministrationOfMigrationTaskExecutions ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			FormView formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			DataObjects.AdministrationOfMigrationTaskExecutions result = new DataObjects.AdministrationOfMigrationTaskExecutions
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};
			if (formView == null) return result;
			var attributes = EntityBase.ObjectByLoid(Guid.Parse("3d872800-3138-42e1-91b2-04ff689a366c"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any()) return result;

			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, Guid.Parse("d5aacb9c-5d3a-40c9-8d97-719926bbcbeb")))))
			{
				result.Owner = this.Owner?.Loid;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, Guid.Parse("060a98f4-b3e1-48f1-ae1d-dd220ba7f2cc")))))
			{
				// Executions without a Loid are left out, so the resulting list can be shorter
				// than MigrationTaskExecutions.
				result.MigrationTaskExecutions = MigrationTaskExecutions?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, Guid.Parse("94ed8436-837a-4ec1-9ab6-e88a97de6ba8")))))
			{
				result.SelectedMigrationTaskExecution = this.SelectedMigrationTaskExecution?.Loid;
			}

			return result;
		}

		/// <summary>
		/// Same selection logic as the form-view variant, driven by the table view's NeedsDataFor
		/// instead.
		/// </summary>
		public DataObjects.AdministrationOfMigrationTaskExecutions ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			TableView tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			DataObjects.AdministrationOfMigrationTaskExecutions result = new DataObjects.AdministrationOfMigrationTaskExecutions
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};
			if (tableView == null) return result;
			var attributes = EntityBase.ObjectByLoid(Guid.Parse("3d872800-3138-42e1-91b2-04ff689a366c"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any()) return result;

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, Guid.Parse("d5aacb9c-5d3a-40c9-8d97-719926bbcbeb")))))
			{
				result.Owner = this.Owner?.Loid;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, Guid.Parse("060a98f4-b3e1-48f1-ae1d-dd220ba7f2cc")))))
			{
				result.MigrationTaskExecutions = MigrationTaskExecutions?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, Guid.Parse("94ed8436-837a-4ec1-9ab6-e88a97de6ba8")))))
			{
				result.SelectedMigrationTaskExecution = this.SelectedMigrationTaskExecution?.Loid;
			}

			return result;
		}

		/// <summary>
		/// Carries only the base fields; no references are set.
		/// </summary>
		public DataObjects.AdministrationOfMigrationTaskExecutions ToLightWeightDataObject()
		{
			return new DataObjects.AdministrationOfMigrationTaskExecutions
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};
		}

		/// <summary>
		/// Fills every field unconditionally; a missing owner or selection becomes a null Loid.
		/// </summary>
		public DataObjects.AdministrationOfMigrationTaskExecutions ToDataObject()
		{
			DataObjects.AdministrationOfMigrationTaskExecutions result = new DataObjects.AdministrationOfMigrationTaskExecutions
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};
			result.Owner = this.Owner?.Loid;
			result.MigrationTaskExecutions = MigrationTaskExecutions?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			result.SelectedMigrationTaskExecution = this.SelectedMigrationTaskExecution?.Loid;
			return result;
		}

		/// <summary>
		/// The argument must not be null. Loid and the timestamps keep their current values when
		/// the source field is null. Owner and selection are always overwritten, so a null source
		/// Loid clears them. SortKey and Id are not taken from the source, and batch mode wraps
		/// every assignment.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.AdministrationOfMigrationTaskExecutions from)
		{
			StartBatchMode();
			try
			{
				this.Loid = from.Loid ?? this.Loid;
				this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
				this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
				this.Owner = ObjectByLoid<User>(from.Owner);
				this.SelectedMigrationTaskExecution = ObjectByLoid<MigrationTaskExecution>(from.SelectedMigrationTaskExecution);
			}
			finally
			{
				StopBatchMode();
			}
		}

		/// <summary>
		/// Returns null for null or empty input. Any exception during parsing or reading is logged
		/// together with the raw JSON and also yields null. The references are read from the
		/// "OwnerLoid" and "SelectedMigrationTaskExecutionLoid" keys, and Id is not read.
		/// </summary>
		public static DataObjects.AdministrationOfMigrationTaskExecutions Deserialize(string json)
		{
			if (string.IsNullOrEmpty(json)) return null;

			try
			{
				using var jsonDocument = System.Text.Json.JsonDocument.Parse(json);
				var root = jsonDocument.RootElement;

				return new DataObjects.AdministrationOfMigrationTaskExecutions
				{
					Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
					SortKey = root.GetIntegerValue("SortKey"),
					Owner = root.GetGuidValue("OwnerLoid"),
					SelectedMigrationTaskExecution = root.GetGuidValue("SelectedMigrationTaskExecutionLoid"),
				};
			}
			catch (Exception ex)
			{
				MethodBase methodBase = System.Reflection.MethodBase.GetCurrentMethod();
				Log.Error(ex, $"{methodBase?.Fullname()}, json: {json}");
				return null;
			}
		}
		#endregion


		#region - Constants --------------------------------------
		public static readonly string IdentifyingAttributeName = "";
		
		public override string EntityName
		{
			get { return "administration of migration task executions"; }
		}

		public override string EntityTechnicalName
		{
			get { return "AdministrationOfMigrationTaskExecutions"; }
		}

		public override bool IsModelData
		{
			get { return false; }
		}
		#endregion

		#region - Object properties (generated) ------------------------------
		/// <summary>
		/// Prefixes and brackets each column: with prefix "x", the entries become x.[Id], x.[Loid]
		/// and so on through x.[Owner], and ToCommaSeparatedString then joins them.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static AdministrationOfMigrationTaskExecutions NewObject()
		{
			return NewObject<AdministrationOfMigrationTaskExecutions>();
		}

		/// <summary>
		/// With no inverse attribute name, it maps every record; otherwise it maps the records
		/// whose named column equals the inverse target's Id. Records without an Id are skipped.
		/// The key is the record's text followed by its technical id, and the value is its Id.
		/// ToDictionary throws if two records produce the same key.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			int? inverseId = (inverseAttributeTarget as Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<AdministrationOfMigrationTaskExecutions>() : AdministrationOfMigrationTaskExecutionsBase.ObjectsByValue(inverseAttributeName, inverseId))
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",
				              x => x.Id ?? default(int));
		}

		public static IList<AdministrationOfMigrationTaskExecutions> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<AdministrationOfMigrationTaskExecutions>(settings);
		}

		/// <summary>
		/// Returns at most ten rows, ordered by UpdatedOn and then Id. The caller's joins and
		/// conditions are inserted verbatim, and the known-up-to condition is appended so a caller
		/// can continue from the last row already seen.
		/// </summary>
		public static IList<AdministrationOfMigrationTaskExecutions> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			return Object.ObjectsUsingSql<AdministrationOfMigrationTaskExecutions>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
		}

		public static AdministrationOfMigrationTaskExecutions ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<AdministrationOfMigrationTaskExecutions>(id, settings);
		}

		public static AdministrationOfMigrationTaskExecutions ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<AdministrationOfMigrationTaskExecutions>(loid, settings);
		}

		public static AdministrationOfMigrationTaskExecutions OwnObject()
		{
			return Object.OwnObject<AdministrationOfMigrationTaskExecutions>();
		}

		public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
		}

		public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
		}

		public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
		}

		public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
		}

		public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
		}

		public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
		}

		public static IList<AdministrationOfMigrationTaskExecutions> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<AdministrationOfMigrationTaskExecutions>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array, and null stays null.
			return BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), condition, orderByColumns, tableNameInSql);
		}
		#endregion
	}
#pragma warning restore
}
