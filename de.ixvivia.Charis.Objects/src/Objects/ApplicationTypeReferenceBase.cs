/*
 * Base class for a persisted record that holds two references stored by Id, one to a
 * CodeGeneratorSettings and one to an ApplicationType, on top of the common Id, Loid, timestamp
 * and SortKey columns. Every path reads and writes the references through the two
 * ReferenceByIdValue wrappers made in the constructor. These paths are database load and update,
 * deep copy, XML import and export, and conversion to data objects and JSON. Bulk assignments run
 * between StartQuietMode/StopQuietMode or StartBatchMode/StopBatchMode, with the stop call in a
 * finally block so the mode is ended even when an assignment throws. Static members hand off to
 * the generic base lookups with ApplicationTypeReference as the type argument.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Data;
using System.Data.Common;
using System.Reflection;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using System.Text.Json;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects
{
	public abstract class ApplicationTypeReferenceBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		#region Meta Data

		public override string DbTableName { get { return "ApplicationTypeReference"; } }

		public override string EntityTechnicalName { get { return "ApplicationTypeReference"; } }

		public override bool IsModelData { get { return false; } }

		#endregion

		#region Composite Pattern
		
		public int GetCompositionObjectsCount() { return 1; }

        #endregion
        
        #region Copy
		public override string EntityName { get { return "application type reference"; } }

        /// <summary>
        /// Runs the base copy first, then copies the two references inside quiet mode. The
        /// references are assigned the same CodeGeneratorSettings and ApplicationType instances the
        /// source holds, so the referenced objects are not duplicated. A null source leaves both
        /// references null.
        /// </summary>
        public virtual void DeepCopyFrom(ApplicationTypeReference source, ProgressObserver progressObserver = null) 
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			
			base.DeepCopyFrom(source);
			
			StartQuietMode();
			try
			{
				CodeGeneratorSettingsOwner = source?.CodeGeneratorSettingsOwner;
				ApplicationType = source?.ApplicationType;
			}
			finally
			{
				StopQuietMode();
			}
		}
		#endregion
	
		#region Lazy load

		/// <summary>
		/// Wall-clock time is taken before the base load so the logged duration covers the base
		/// work, this class's property reads and the quiet-mode stop.
		/// </summary>
		public override void DeepLoad()
		{
            var startDate = DateTime.Now;

            base.DeepLoad();
			
			StartQuietMode();
			try
			{
				// Each property is read only so its getter runs inside quiet mode; the null checks
				// and doNothing calls have no effect of their own, and the two reference getters
				// go through the wrappers' _Value.
				if (Id == null) { doNothing(); }
				if (Loid == null) { doNothing(); }
				if (CreatedOn == null) { doNothing(); }
				if (UpdatedOn == null) { doNothing(); }
				if (SortKey == null) { doNothing(); }
				if (CodeGeneratorSettingsOwner == null) { doNothing(); }
				if (ApplicationType == null) { doNothing(); }
			}
			finally
			{
				StopQuietMode();

                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), startDate, ToString());
            }
		}

		#endregion
		
		#region Reference Properties
		
		protected ApplicationTypeReferenceBase()
		{
			// The wrapper names come from nameof and must stay equal to the literal column and key
			// strings used in UpdateObjectFromPersistentValues, AddUpdateAssignments,
			// AddUpdateCommandParameters, UpdateFromXml and ColumnNames. Renaming a property
			// without those strings would break persistence.
			v_CodeGeneratorSettingsOwner = new ReferenceByIdValue<CodeGeneratorSettings>(this, nameof(CodeGeneratorSettingsOwner), false, false);
			v_ApplicationType = new ReferenceByIdValue<ApplicationType>(this, nameof(ApplicationType), false, false);
		}


		#region codeGeneratorSettingsOwner

		public CodeGeneratorSettings CodeGeneratorSettingsOwner
		{
			get { return v_CodeGeneratorSettingsOwner._Value; }
			set
			{
				// Writes to the wrapper only when the new value differs by object.Equals, so
				// assigning the current object again leaves the wrapper untouched.
				if (!object.Equals(v_CodeGeneratorSettingsOwner._Value, value))
					v_CodeGeneratorSettingsOwner._Value = value;
			}
		}
		public ReferenceByIdValue<CodeGeneratorSettings> v_CodeGeneratorSettingsOwner { get; }

		#endregion
	
		#region applicationType

		public ApplicationType ApplicationType
		{
			get { return v_ApplicationType._Value; }
			set
			{
				// Same equality guard as the settings owner setter: the wrapper is written only on
				// a real change.
				if (!object.Equals(v_ApplicationType._Value, value))
					v_ApplicationType._Value = value;
			}
		}
		public ReferenceByIdValue<ApplicationType> v_ApplicationType { get; }

		#endregion
	
		#endregion
		
		#region OnAmendedInFormView
		
		public override void OnAmended()
		{
			base.OnAmended();
			
			// Amendment is passed up to the referenced settings owner, if any; the ApplicationType
			// reference is not notified.
			CodeGeneratorSettingsOwner?.OnAmended();
		}
		#endregion
		
		#region IsAmended
		
		public override bool IsAmended() 
		{
			// Short-circuits on the first amended part: base state first, then each reference
			// wrapper in turn.
			if (base.IsAmended())
				return true;
			
			if (v_CodeGeneratorSettingsOwner.IsAmended())
				return true;
			
			if (v_ApplicationType.IsAmended())
				return true;
			
			return false;
		}
		#endregion
	
		#region ReinitValues, ResetTransientValues

		public override void ReinitValues()
		{
			base.ReinitValues();

			// Base values are reinitialised before the two wrappers, matching the base-first order
			// used in the other overrides.
			v_CodeGeneratorSettingsOwner.Reinit();
			v_ApplicationType.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();

		}
		#endregion

		#region Send to database
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}
		#endregion

		#region Load from database

		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			
			// Only the settings owner is refreshed after the base refresh; the ApplicationType
			// reference is left as loaded.
			CodeGeneratorSettingsOwner?.Refresh();
		}
		#endregion
	
		#region Update Object from Database

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			// Keys missing from the dictionary leave the current reference as it is. Present keys
			// are assigned quietly under their column name.
			if (value.ContainsKey("CodeGeneratorSettingsOwner")) v_CodeGeneratorSettingsOwner.AssignValueQuietly(value["CodeGeneratorSettingsOwner"], "CodeGeneratorSettingsOwner");
			if (value.ContainsKey("ApplicationType")) v_ApplicationType.AssignValueQuietly(value["ApplicationType"], "ApplicationType");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);

			// These column names must match the parameter names added in
			// AddUpdateCommandParameters.
			AddUpdateAssignment(assignments, "CodeGeneratorSettingsOwner");
			AddUpdateAssignment(assignments, "ApplicationType");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);

			// The parameter value is the wrapper's Id, not the referenced object, because the
			// column stores the referenced row's Id.
			AddDbParameter(parameters, "CodeGeneratorSettingsOwner", v_CodeGeneratorSettingsOwner.Id);
			AddDbParameter(parameters, "ApplicationType", v_ApplicationType.Id);
		}
		#endregion
	
		#region Xml
		public override void UpdateFromXml(System.Xml.XmlNode node)
		{
			base.UpdateFromXml(node);
			
			StartQuietMode();
			try
			{
				// Child elements are handled in document order, and element names not listed below
				// are skipped.
				foreach (System.Xml.XmlNode childNode in node.ChildNodes)
				{
				    var childNodeValue = childNode.InnerText;
				    var attributeLoidValue = childNode.Attributes?["Loid"]?.Value;
				    
				    switch (childNode.Name)
					{
						case "Loid":
						    // An empty Loid element clears the Loid. A malformed one makes the
						    // Guid constructor throw, which leaves the loop, skips
						    // ExecuteSubsequentTasks and still stops quiet mode.
						    if (!string.IsNullOrEmpty(childNodeValue)) Loid = new Guid(childNodeValue);
						    else Loid = null;
						    // The database row is updated right after the Loid changes, before
						    // later child elements are processed.
						    UpdateObjectInDatabase();
							break;
					
						case "CodeGeneratorSettingsOwner":
						    // The reference is taken from the element's Loid attribute, not its
						    // text. A missing or empty attribute clears the reference, and there
						    // is no lookup by name as there is for ApplicationType.
						    if (!string.IsNullOrEmpty(attributeLoidValue))
						    {
						        CodeGeneratorSettingsOwner = ObjectByValue<CodeGeneratorSettings>("Loid", Guid.Parse(attributeLoidValue));
						    }
						    else
						    {
						        CodeGeneratorSettingsOwner = null;
						    }
							break;

						case "ApplicationType":
						    if (!string.IsNullOrEmpty(attributeLoidValue))
						    {
						        // Looks up by Loid first and, if nothing is found, by Name using
						        // the element's inner text. A missing Loid attribute clears the
						        // reference even when the text holds a name.
						        ApplicationType = ObjectByValue<ApplicationType>("Loid", Guid.Parse(attributeLoidValue))
						                          ?? ObjectByValue<ApplicationType>("Name", childNodeValue);
							}
							else
						    {
						        ApplicationType = null;
						    }
							break;
					}
				} 
				
                // Runs once, after all child elements are applied and while quiet mode is still
                // on.
                ExecuteSubsequentTasks();
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);

			// Written after the base elements, under the same element names that UpdateFromXml
			// reads back.
			writer.WriteElement("CodeGeneratorSettingsOwner", CodeGeneratorSettingsOwner);
			writer.WriteElement("ApplicationType", ApplicationType);
		}
		#endregion
	
		#region formview data obects
		/// <summary>
		/// Id, Loid, timestamps and SortKey are always filled. A reference Loid is added only when
		/// the form view exists, the entity found by the fixed Loid has attributes, and the form
		/// view reports that it needs the attribute matched by that reference's fixed Loid. If no
		/// attribute matches, FirstOrDefault passes null to NeedsDataFor.
		/// </summary>
		public de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			
			var result = new de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference
			{
				Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey
			};

			if (formView == null)
				return result;

			var attributes = EntityBase.ObjectByLoid(new Guid("dcb58195-4d79-4e5e-9275-56ea671b9c25"), DatabaseSettings.ModelDatabase)?.Attributes;

			if (attributes == null || !attributes.Any())
				return result;
			
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("d32ff2cd-0b93-4bd9-9332-f92264a2608a"))))
				result.CodeGeneratorSettingsOwner = CodeGeneratorSettingsOwner?.Loid;

			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("13b0bf2a-7dda-4e6d-b4a6-fc64f77badfd"))))
				result.ApplicationType = ApplicationType?.Loid;

			return result;
		}
		#endregion

		#region tableview data objects
		/// <summary>
		/// Same gating as the form view variant, with the table view's NeedsDataFor deciding which
		/// reference Loids are included.
		/// </summary>
		public de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			
			var result = new de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference
			{
				Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey
			};

			if (tableView == null)
				return result;

			var attributes = EntityBase.ObjectByLoid(new Guid("dcb58195-4d79-4e5e-9275-56ea671b9c25"), DatabaseSettings.ModelDatabase)?.Attributes;

			if (attributes == null || !attributes.Any())
				return result;

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("d32ff2cd-0b93-4bd9-9332-f92264a2608a"))))
				result.CodeGeneratorSettingsOwner = CodeGeneratorSettingsOwner?.Loid;

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("13b0bf2a-7dda-4e6d-b4a6-fc64f77badfd"))))
				result.ApplicationType = ApplicationType?.Loid;

			return result;
		}
		#endregion

		#region lightweight data object

		/// <summary>
		/// Leaves out both references; use ToDataObject when the reference Loids are needed.
		/// </summary>
		public  de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference ToLightWeightDataObject()
		{
			return new de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference
			{
				Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey
			};
		}
		#endregion

		#region data object
		/// <summary>
		/// References are exported as the referenced objects' Loids, so a null reference becomes a
		/// null Loid.
		/// </summary>
		public de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference ToDataObject()
		{
			return new de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference
			{
				Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey,
				CodeGeneratorSettingsOwner = CodeGeneratorSettingsOwner?.Loid,
				ApplicationType = ApplicationType?.Loid
			};
		}
		#endregion

		#region update from data object
		/// <summary>
		/// Loid and the timestamps keep their current values when the incoming ones are null. The
		/// references are always replaced by whatever ObjectByLoid returns for the incoming Loids,
		/// with no fallback to the current reference. Id and SortKey are not taken from the data
		/// object.
		/// </summary>
		public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference from)
		{
			StartBatchMode();
			try
			{
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				CodeGeneratorSettingsOwner = ObjectByLoid<CodeGeneratorSettings>(from.CodeGeneratorSettingsOwner);
				ApplicationType = ObjectByLoid<ApplicationType>(from.ApplicationType);
			}
			finally
			{
				StopBatchMode();
			}
		}
		#endregion

		#region deserialize

		/// <summary>
		/// Null or empty input returns null. Any parse or conversion exception is logged together
		/// with the JSON and also gives null, so callers cannot tell bad input from empty input.
		/// The reference Loids are read from the keys with a Loid suffix, and Id is not read.
		/// </summary>
		public static de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference Deserialize(string json)
		{
			if (string.IsNullOrEmpty(json))
				return null;
			
			try
			{
				using var document = JsonDocument.Parse(json);
				var root = document.RootElement;

				return new de.ixvivia.Charis.Objects.DataObjects.ApplicationTypeReference
				{
						Loid = root.GetGuidValue("Loid"),
						CreatedOn = root.GetInstantValue("CreatedOn"),
						UpdatedOn = root.GetInstantValue("UpdatedOn"),
						SortKey = root.GetIntegerValue("SortKey"),
						CodeGeneratorSettingsOwner = root.GetGuidValue("CodeGeneratorSettingsOwnerLoid"),
						ApplicationType = root.GetGuidValue("ApplicationTypeLoid")
				};
			}
			catch (Exception e)
			{
                Tracing.Log.Error(e, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
                return null;
			}
		}
		#endregion
			
		#region static

		public static readonly string TableName = "ApplicationTypeReference";
		/// <summary>
		/// Column order used by GetColumnNamesAsString and so by the paged select in AllObjects.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id","Loid","CreatedOn","UpdatedOn","SortKey","CodeGeneratorSettingsOwner","ApplicationType" };
		public static readonly string[] AllColumnNames = { "Id","Loid","CreatedOn","UpdatedOn","SortKey","CodeGeneratorSettingsOwner","ApplicationType" };
		public static readonly string[] CompositionPropertyNames = new string[]{  };

		public static string GetColumnNamesAsString(string prefix)
		{
			// Prefixes and brackets each column, so prefix "x" gives x.[Id], x.[Loid] and so on
			// through x.[ApplicationType], joined by ToCommaSeparatedString.
			return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
		}

		public static readonly string IdentifyingAttributeName = "";


		public static ApplicationTypeReference NewObject()
		{
			return NewObject<ApplicationTypeReference>();
		}
      
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// With no attribute name every object is taken. Otherwise objects are matched on that
			// column against the target's Id, and a target that is not an Abstract.Object matches
			// against a null Id. Objects without an Id are dropped. Each key is the object's text
			// plus its technical Id string, and ToDictionary throws if two objects produce the
			// same key.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, (inverseAttributeTarget as Abstract.Object)?.Id))
					.Where(x => x.Id != null)
					.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
		}

		public static IList<ApplicationTypeReference> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<ApplicationTypeReference>(settings);
		}

		public static IList<ApplicationTypeReference> AllObjects(
			string additionalJoins,
			string additionalConditions,
			DateTime? knownUpTo,
			int? knownUpToId)
		{
			// Returns at most 10 rows ordered by UpdatedOn, then Id, ascending. additionalJoins
			// and additionalConditions are inserted as raw SQL, so conditions must start with
			// "and" to follow "1=1". knownUpTo and knownUpToId add a condition built by
			// GetKnownUpToSqlCondition on alias x.
			return ObjectsUsingSql<ApplicationTypeReference>(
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
    x.Id asc");
		}

		#region convenienve find methods
		public static ApplicationTypeReference ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<ApplicationTypeReference>(id, settings);
		}

		public static ApplicationTypeReference ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<ApplicationTypeReference>(loid, settings);
		}
		#endregion
		#region convenienve find methods
		public static ApplicationTypeReference OwnObject()
		{
			return OwnObject<ApplicationTypeReference>();
		}
		#endregion

		#region ObjectsByValue

		public static IList<ApplicationTypeReference> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<ApplicationTypeReference>(columnName, value);
		}

		public static IList<ApplicationTypeReference> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<ApplicationTypeReference>(columnName, value);
		}

		public static IList<ApplicationTypeReference> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<ApplicationTypeReference>(columnName, value);
		}

		public static IList<ApplicationTypeReference> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<ApplicationTypeReference>(columnName, value);
		}

		public static IList<ApplicationTypeReference> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<ApplicationTypeReference>(columnName, value);
		}

		public static IList<ApplicationTypeReference> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<ApplicationTypeReference>(columnName, value);
		}
		#endregion

        #region ObjectsUsingSql

        public static IList<ApplicationTypeReference> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<ApplicationTypeReference>(sql, settings);
        }
        #endregion

		#region SelectStatement
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string reaches LikeCondition as null because of the as cast.
			return BuildSelectStatement(typeof(ApplicationTypeReference), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(ApplicationTypeReference), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(ApplicationTypeReference), condition);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(ApplicationTypeReference), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array. A null one is passed on as
			// null rather than as an empty array.
			return BuildSelectStatement(typeof(ApplicationTypeReference), condition, orderByColumns == null ? null : new[] {orderByColumns}, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(ApplicationTypeReference), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(ApplicationTypeReference), condition, orderByColumns, tableNameInSql);
		}
        #endregion
        
		#endregion
	}
}
