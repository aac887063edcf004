/*
 * Holds the persisted state of a LanguageReference row: the common object fields from
 * Abstract.Object plus two references, one to a LanguageConfiguration and one to a Language. Each
 * reference is kept in a ReferenceByIdValue whose Id is what gets written. The overrides plug both
 * references into the base lifecycle: loading persisted values, building update assignments and
 * parameters, amendment checks, reinitialising, XML import and export, and deep copy. The
 * remaining methods convert to and from DataObjects.LanguageReference, where references travel as
 * Loids: in full, filtered by a form or table view, or parsed from JSON.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects
{
	#region class LanguageReferenceBase
	public abstract class LanguageReferenceBase: Abstract.Object
	{
		/// <summary>
		/// Counts this copy on the observer, lets the base copy the common fields, then assigns
		/// both references in quiet mode. Because of the ?. operator, a null source clears both
		/// references here, and the finally block ends quiet mode even if an assignment throws.
		/// </summary>
		public virtual void DeepCopyFrom(LanguageReference source, ProgressObserver progressObserver = null) 
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			
			base.DeepCopyFrom(source);
			
			StartQuietMode(); 
			
			try
			{
				LanguageConfiguration = source?.LanguageConfiguration; 
				Language = source?.Language; 
			}
			finally
			{
				StopQuietMode();
			}
		}
		
		/// <summary>
		/// Returns 1 for this object alone; the class declares no composition properties, so
		/// nothing is added to that count.
		/// </summary>
		public int GetCompositionObjectsCount() 
		{
			int result = 1;

			return result;
		}
		
		/// <summary>
		/// Reads each property once inside quiet mode; the null comparisons only force the getters
		/// to run. The duration is logged in the finally block even when a getter throws.
		/// </summary>
		public override void DeepLoad() 
		{
			var start = DateTime.Now;
			
			base.DeepLoad();
			
			StartQuietMode(); 
			
			try
			{ 
				if (Id == null) doNothing();
				if (Loid == null) doNothing();
				if (CreatedOn == null) doNothing();
				if (UpdatedOn == null) doNothing();
				if (SortKey == null) doNothing();
				if (LanguageConfiguration == null) doNothing();
				if (Language == null) doNothing();
			}
			finally
			{
				StopQuietMode();
				Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}
		
		public static readonly string TableName = "LanguageReference";
		public override string DbTableName { get { return "LanguageReference"; } }
		/// <summary>
		/// The order here fixes the select list built by GetColumnNamesAsString; AllColumnNames
		/// holds the same seven names.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "LanguageConfiguration", "Language" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "LanguageConfiguration", "Language" };
		public static readonly string[] CompositionPropertyNames = new string[] {  };
		public static readonly string IdentifyingAttributeName = "";

		/// <summary>
		/// Each reference is bound to this owner under its column name, the same name used by the
		/// persistence, update and XML methods below.
		/// </summary>
		protected LanguageReferenceBase(): base()
		{
			v_LanguageConfiguration = new ReferenceByIdValue<LanguageConfiguration>(this, "LanguageConfiguration", false, false);
			v_Language = new ReferenceByIdValue<Language>(this, "Language", false, false);
		}

		public LanguageConfiguration LanguageConfiguration
		{
			get
			{
				
				return v_LanguageConfiguration._Value; 
			}
			// The Equals check leaves the value holder untouched when the same object, or null
			// over null, is assigned again.
			set
			{
				if (!Equals(v_LanguageConfiguration._Value, value))
				{
					v_LanguageConfiguration._Value = value;
				}
			}
		}
		public ReferenceByIdValue<LanguageConfiguration> v_LanguageConfiguration { get; }

		public Language Language
		{
			get
			{
				
				return v_Language._Value; 
			}
			set
			{
				if (!Equals(v_Language._Value, value))
				{
					v_Language._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Language> v_Language { get; }

		/// <summary>
		/// Passes the amendment on to the referenced LanguageConfiguration but not to the Language.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();

			LanguageConfiguration?.OnAmended();
		}
		
		/// <summary>
		/// True as soon as the base fields or either reference report a change; the checks stop at
		/// the first one that does.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended())
			{
				return true;
			}
			if (v_LanguageConfiguration.IsAmended())
			{
				return true;
			}
			if (v_Language.IsAmended())
			{
				return true;
			}
			return false;
		}
		
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_LanguageConfiguration.Reinit();
			v_Language.Reinit();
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
			
		}
		
		protected override void RefreshDynamicValues() 
		{
			base.RefreshDynamicValues();

			LanguageConfiguration?.Refresh();
		}
		
		/// <summary>
		/// A key missing from the dictionary leaves that reference unchanged, so partial row data
		/// can be applied.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("LanguageConfiguration"))
			{
				v_LanguageConfiguration.AssignValueQuietly(value["LanguageConfiguration"], "LanguageConfiguration");
			}
			if (value.ContainsKey("Language"))
			{
				v_Language.AssignValueQuietly(value["Language"], "Language");
			}
		}
		
		/// <summary>
		/// These column names must match the parameter names added in AddUpdateCommandParameters,
		/// which pass the Ids of the referenced objects.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "LanguageConfiguration");
			AddUpdateAssignment(assignments, "Language");
		}
		
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "LanguageConfiguration", v_LanguageConfiguration.Id);
			AddDbParameter(parameters, "Language", v_Language.Id);
		}
		
		/// <summary>
		/// Reads child elements by name and ignores unknown names. The whole import runs in quiet
		/// mode, and ExecuteSubsequentTasks runs once after all children are applied.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			
			StartQuietMode(); 
			
			try
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					string text = child.InnerText;
					string attributeValue = child.Attributes?["Loid"]?.Value;
					switch (child.Name)
					{
						case "Loid":
							// An empty element clears the Loid, and non-empty text that is not a
							// GUID makes the Guid constructor throw. The Loid is written to the
							// database at once, before the remaining children are read.
							Guid? loid = !string.IsNullOrEmpty(text) ? new Guid(text) : null;
							Loid = loid;
							UpdateObjectInDatabase();
							break;

						case "LanguageConfiguration":
							// The reference is found through the Loid attribute, not the element
							// text. A missing or empty attribute clears it, and a malformed one
							// makes Guid.Parse throw.
							LanguageConfiguration = !string.IsNullOrEmpty(attributeValue) ? ObjectByValue<LanguageConfiguration>("Loid", (Guid?)Guid.Parse(attributeValue)) : null;
							break;

						case "Language":
							// Only when a Loid attribute is present does an unmatched Loid fall
							// back to a lookup by Name using the element text; without the
							// attribute the reference is cleared.
							Language = !string.IsNullOrEmpty(attributeValue) ? ObjectByValue<Language>("Loid", (Guid?)Guid.Parse(attributeValue)) ?? ObjectByValue<Language>("Name", text) : null;
							break;
					}
				}
				
				ExecuteSubsequentTasks();
			}
			finally
			{ 
				StopQuietMode();
			}
		}
		
		/// <summary>
		/// The element names match the cases read by UpdateFromXml, so the written output can be
		/// read back.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			
			writer.WriteElement("LanguageConfiguration", LanguageConfiguration);
			writer.WriteElement("Language", Language);
		}

		#region IObject implementation

		#region Light weight data object
		/// <summary>
		/// Always fills the five common fields. The references are added only when the form view
		/// exists, the model entity with the fixed Loid has attributes, and the form view needs
		/// data for the attribute with the matching fixed Loid. All of these model objects are read
		/// from the model database.
		/// </summary>
		public DataObjects.LanguageReference ToLightWeightDataObjectForFormView(Guid formViewLoid) 
		{ 
			var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			var result = new DataObjects.LanguageReference()
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey
			};
			if (formView == null)
			{
				return result;
			}
			IList<Attribute> propertyValues = EntityBase.ObjectByLoid(Guid.Parse("fef3b535-693f-41d1-b137-2bd856376558"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (propertyValues == null || !propertyValues.Any())
			{
				return result;
			}
			
			// If no attribute carries this Loid, FirstOrDefault hands null to NeedsDataFor.
			if (formView.NeedsDataFor(propertyValues.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("fd1ee6df-d853-41a3-8724-523670b7a4a2")))))
			{
				result.LanguageConfiguration = this.LanguageConfiguration?.Loid;
			}
			if (formView.NeedsDataFor(propertyValues.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("0a77b9db-eacb-43bd-9aab-eddf7968e853")))))
			{
				result.Language = this.Language?.Loid;
			}
			return result;
			
		}
		/// <summary>
		/// Applies the same filtering as the form-view variant, driven by a table view instead.
		/// </summary>
		public DataObjects.LanguageReference ToLightWeightDataObjectForTableView(Guid tableViewLoid) 
		{ 
			var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			var result = new DataObjects.LanguageReference()
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey
			};
			if (tableView == null)
			{
				return result;
			}
			IList<Attribute> propertyValues = EntityBase.ObjectByLoid(Guid.Parse("fef3b535-693f-41d1-b137-2bd856376558"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (propertyValues == null || !propertyValues.Any())
			{
				return result;
			}
			
			if (tableView.NeedsDataFor(propertyValues.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("fd1ee6df-d853-41a3-8724-523670b7a4a2")))))
			{
				result.LanguageConfiguration = this.LanguageConfiguration?.Loid;
			}
			if (tableView.NeedsDataFor(propertyValues.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("0a77b9db-eacb-43bd-9aab-eddf7968e853")))))
			{
				result.Language = this.Language?.Loid;
			}
			return result;
			
		}
		/// <summary>
		/// Copies only the common fields and never includes the references.
		/// </summary>
		public DataObjects.LanguageReference ToLightWeightDataObject() 
		{ 
			var result = new DataObjects.LanguageReference()
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey
			};
				return result;
		}
		#endregion
		#region Data object
		/// <summary>
		/// Exports both references as Loids; a missing reference gives null.
		/// </summary>
		public DataObjects.LanguageReference ToDataObject() 
		{
			var result = new DataObjects.LanguageReference
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				LanguageConfiguration = this.LanguageConfiguration?.Loid,
				Language = this.Language?.Loid
			};
			
			return result;
		}
		#endregion
		#region Update object using data object

		/// <summary>
		/// Runs in batch mode. A null Loid, CreatedOn or UpdatedOn in the source keeps the current
		/// value, while both references are always reassigned by looking up the source Loids.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.LanguageReference from)
		{
			StartBatchMode();
			
			try
			{
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				LanguageConfiguration = LanguageConfiguration.ObjectByLoid(from.LanguageConfiguration);
				Language = Language.ObjectByLoid(from.Language);
			}
			finally
			{
				StopBatchMode();
			}
		}

		#endregion
		#region Deserialize

		/// <summary>
		/// Returns null for null or empty input, and also for any exception while parsing, after
		/// logging the error together with the JSON text. The reference Loids are read from the
		/// keys LanguageConfigurationLoid and LanguageLoid, and no Id is read.
		/// </summary>
		public static DataObjects.LanguageReference Deserialize(string json)
		{
			if (string.IsNullOrEmpty(json))
			{
				return null;
			}

			try
			{
				using var document = JsonDocument.Parse(json);
				var root = document.RootElement;

				return new DataObjects.LanguageReference
				{
					Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
					SortKey = root.GetIntegerValue("SortKey"),
					LanguageConfiguration = root.GetGuidValue("LanguageConfigurationLoid"),
					Language = root.GetGuidValue("LanguageLoid"),
				};
			}
			catch (Exception ex)
			{
				Log.Error(ex, $"{MethodBase.GetCurrentMethod().Fullname()}, json: {json}");
				return null;
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
