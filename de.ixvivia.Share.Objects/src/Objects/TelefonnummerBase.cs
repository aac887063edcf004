using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Text.Json;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Conf.Tracing;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
	public abstract class TelefonnummerBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		#region Public properties
		
		/// <summary>Must be overwritten in subclasses</summary>		
		public override string DbTableName
		{
			// This string must equal TableName below. Both name the same table.
			get { return "Telefonnummer"; }
		}
		#endregion
		
		#region Compositions
	
		#region Objects

		public int GetCompositionObjectsCount()
		{
			int result = 1;	
			return result;
		}
		#endregion

		#region Value Sets

		#endregion
		#endregion Compositions
	
		#region Copying
		
		public virtual void DeepCopyFrom(Telefonnummer source, ProgressObserver progressObserver = null)
		{
			// The progress message is sent before copying and uses the source's text, which is
			// null when there is no source.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			this.StartQuietMode();
			try
			{
				// With a null source the four fields are cleared to null here instead of throwing.
				// Quiet mode is stopped in finally even if a setter fails.
				Nummer = source?.Nummer;
				Kategorie = source?.Kategorie;
				NurImNotfallBenutzen = source?.NurImNotfallBenutzen;
				Bemerkung = source?.Bemerkung;
			}
			finally
			{
				this.StopQuietMode();
			}
		}
		#endregion Copying
	
				
		#region Loading
		
		public override void DeepLoad()
		{
			// Reading each property below forces it to load. The duration is logged in finally, so
			// it is recorded even when loading fails.
			var start = DateTime.Now;
			base.DeepLoad();
			this.StartQuietMode();
			try
			{
				{ var x = Id; } // Forces full loading
				{ var x = Loid; } // Forces full loading
				{ var x = CreatedOn; } // Forces full loading
				{ var x = UpdatedOn; } // Forces full loading
				{ var x = SortKey; } // Forces full loading
				{ var x = Ansprechperson; } // Forces full loading
				{ var x = Nummer; } // Forces full loading
				{ var x = Kategorie; } // Forces full loading
				{ var x = NurImNotfallBenutzen; } // Forces full loading
				{ var x = Bemerkung; } // Forces full loading
			}
			finally
			{
				this.StopQuietMode();
				Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}
		#endregion Loading

		#region Constructor
		
		protected TelefonnummerBase()
		{
			
			
			// The name strings passed here are the same ones used as column, dictionary and XML
			// names throughout this class, and they have to stay identical.
			v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson", false, false)
			;
			v_Nummer = new PhoneNumberValue(this, "Nummer", false)
			;
			v_Kategorie = new ReferenceByIdValue<Verwendungskategorie>(this, "Kategorie", false, false)
			;
			v_NurImNotfallBenutzen = new BooleanValue(this, "NurImNotfallBenutzen", false)
			;
			v_Bemerkung = new StringValue(this, "Bemerkung", false)
			;
		}
		#endregion Constructor

		#region Attributes
		public Ansprechperson Ansprechperson
		{
			get { return v_Ansprechperson._Value; }
			// Assignment happens only when the reference actually differs, so setting the same
			// object again does not touch the value.
			set { if (!object.Equals(this.v_Ansprechperson._Value, value)) { v_Ansprechperson._Value = value; } }
		}
		public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }

		public string Nummer
		{
			get { return v_Nummer._Value; }
			set { v_Nummer._Value = value; }
		}
		public PhoneNumberValue v_Nummer { get; }

		public Verwendungskategorie Kategorie
		{
			get { return v_Kategorie._Value; }
			set { if (!object.Equals(this.v_Kategorie._Value, value)) { v_Kategorie._Value = value; } }
		}
		public ReferenceByIdValue<Verwendungskategorie> v_Kategorie { get; }

		public bool? NurImNotfallBenutzen
		{
			get { return v_NurImNotfallBenutzen._Value; }
			set { v_NurImNotfallBenutzen._Value = value; }
		}
		public BooleanValue v_NurImNotfallBenutzen { get; }

		public string Bemerkung
		{
			get { return v_Bemerkung._Value; }
			set { v_Bemerkung._Value = value; }
		}
		public StringValue v_Bemerkung { get; }
		#endregion Attributes

		#region IsAmended

		public override void OnAmended()
		{
			base.OnAmended();
			// A change here is also passed to the referenced contact person, if any.
			Ansprechperson?.OnAmended();
		}

		public override bool IsAmended()
		{
			// Stops at the first amended value. Base values are checked before the five fields of
			// this class.
			if (base.IsAmended ()) return true;
			if (v_Ansprechperson.IsAmended()) return true;
			if (v_Nummer.IsAmended()) return true;
			if (v_Kategorie.IsAmended()) return true;
			if (v_NurImNotfallBenutzen.IsAmended()) return true;
			if (v_Bemerkung.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			// Every value declared in the constructor must be reinitialised here. One left out
			// would keep reporting itself as amended.
			v_Ansprechperson.Reinit();
			v_Nummer.Reinit();
			v_Kategorie.Reinit();
			v_NurImNotfallBenutzen.Reinit();
			v_Bemerkung.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}
		#endregion IsAmended

		#region Persistence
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
			// After a write, the referenced contact person is refreshed as well.
			Ansprechperson?.Refresh();
		}
		#endregion Persistence

		#region IDictionary import

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues (value);
			// Keys that are absent leave the current value untouched. Values are assigned quietly,
			// so loading from the database does not count as a change.
			if (value.ContainsKey("Ansprechperson")) v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson");
			if (value.ContainsKey("Nummer")) v_Nummer.AssignValueQuietly(value["Nummer"], "Nummer");
			if (value.ContainsKey("Kategorie")) v_Kategorie.AssignValueQuietly(value["Kategorie"], "Kategorie");
			if (value.ContainsKey("NurImNotfallBenutzen")) v_NurImNotfallBenutzen.AssignValueQuietly(value["NurImNotfallBenutzen"], "NurImNotfallBenutzen");
			if (value.ContainsKey("Bemerkung")) v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
		}
		#endregion IDictionary import

		#region SQL helper methods
		
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// The column names here must match ColumnNames and the parameter names in
			// AddUpdateCommandParameters, or the update statement does not bind.
			AddUpdateAssignment(assignments, "Ansprechperson");
			AddUpdateAssignment(assignments, "Nummer");
			AddUpdateAssignment(assignments, "Kategorie");
			AddUpdateAssignment(assignments, "NurImNotfallBenutzen");
			AddUpdateAssignment(assignments, "Bemerkung");
		}
		
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// References are written as their numeric Id, not as the object or its Loid. The
			// parameter names must match the assignments added in AddUpdateAssignments.
			AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
			AddDbParameter(parameters, "Nummer", Nummer);
			AddDbParameter(parameters, "Kategorie", v_Kategorie.Id);
			AddDbParameter(parameters, "NurImNotfallBenutzen", NurImNotfallBenutzen);
			AddDbParameter(parameters, "Bemerkung", Bemerkung);
		}
		#endregion SQL helper methods

		#region XML reading
		
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					var value = childNode.InnerText;
					// The Loid attribute is read for every child, but only the two reference
					// elements use it.
					var loid = childNode.Attributes?["Loid"]?.Value;
					switch (childNode.Name)
					{
						case "Loid":
							Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value);
							UpdateObjectInDatabase();
							break;
						case "Ansprechperson":
							// The ?? binds tighter than ?:, so with no Loid attribute the contact
							// person is cleared to null. The text lookup by "Anzeige" runs only
							// when a Loid is given but matches no object. A malformed Loid makes
							// Guid.Parse throw, and quiet mode is still stopped in finally.
							Ansprechperson = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Ansprechperson>("Loid", Guid.Parse(loid)) ??
							                                                     ObjectByValue<Ansprechperson>("Anzeige", value);
							break;
						case "Nummer":
							Nummer = value;
							break;
						case "Kategorie":
							// Same rule as for the contact person: no Loid attribute gives null,
							// and the "Bezeichnung" text is only a fallback when the given Loid
							// finds nothing.
							Kategorie = string.IsNullOrEmpty(loid)
								? null
								: ObjectByValue<Verwendungskategorie>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Verwendungskategorie>("Bezeichnung", value);
							break;
						case "NurImNotfallBenutzen":
							// An empty element clears the flag to null. Otherwise bool.Parse
							// accepts only "true"/"false" (any case, surrounding blanks allowed)
							// and throws on anything else, such as "1" or "ja".
							NurImNotfallBenutzen = string.IsNullOrEmpty(value) ? (bool?)null : bool.Parse(value);
							break;
						case "Bemerkung":
							Bemerkung = value;
							break;
					}
				}
				ExecuteSubsequentTasks();
			}
			finally
			{
				this.StopQuietMode();
			}
		}
		#endregion XML reading

		#region XML writing
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			// The element names must match the case labels in UpdateFromXml for a written document
			// to read back.
			writer.WriteElement("Ansprechperson", Ansprechperson);
			writer.WriteElement("Nummer", Nummer);
			writer.WriteElement("Kategorie", Kategorie);
			writer.WriteElement("NurImNotfallBenutzen", NurImNotfallBenutzen);
			writer.WriteElement("Bemerkung", Bemerkung);
		}
		#endregion XML writing

		#region DataObjects
				
		public DataObjects.Telefonnummer ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			var formViewModel = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			// The base fields are filled before the view model is checked, so every return path
			// carries them.
			var result = new DataObjects.Telefonnummer(){ Id = Id,Loid = Loid,CreatedOn = CreatedOn,UpdatedOn = UpdatedOn,SortKey = SortKey };
			// If no view model exists for the given Loid, the caller still gets the base fields,
			// never null.
			if(formViewModel is null) return result;
			// If the model lookup returns null or no attributes, no block below runs and the
			// result carries only the five base fields.
			var dataObject = EntityBase.ObjectByLoid(Guid.Parse("c2040966-1823-4a38-af39-49044b0273be"), DatabaseSettings.ModelDatabase)?.Attributes; if(dataObject is not null&& dataObject.Any())
			{
				// Each field is copied only when the view asks for it. Fields not asked for stay
				// null in the result, so null there can mean either "not loaded" or "empty".
				if(formViewModel.NeedsDataFor(dataObject.FirstOrDefault(x => x.Loid.Equals(Guid.Parse("3237c6be-0760-4224-b08c-5faa186ea83c"))))) result.Ansprechperson = this.Ansprechperson?.Loid;
				if(formViewModel.NeedsDataFor(dataObject.FirstOrDefault(x => x.Loid.Equals(Guid.Parse("1f65b2a3-1929-4956-8577-e0d8f0c2e54d"))))) result.Nummer = this.Nummer;
				if(formViewModel.NeedsDataFor(dataObject.FirstOrDefault(x => x.Loid.Equals(Guid.Parse("f417ae07-73ac-4f9b-8e06-ab63c8d9bbac"))))) result.Kategorie = this.Kategorie?.Loid;
				if(formViewModel.NeedsDataFor(dataObject.FirstOrDefault(x => x.Loid.Equals(Guid.Parse("3af826e7-81bb-42f3-9e58-531fa9efa488"))))) result.NurImNotfallBenutzen = this.NurImNotfallBenutzen;
				if(formViewModel.NeedsDataFor(dataObject.FirstOrDefault(x => x.Loid.Equals(Guid.Parse("e7acf2e3-505e-46a5-bc5e-6dab7bc00431"))))) result.Bemerkung = this.Bemerkung;
			}return result;}
				
		public DataObjects.Telefonnummer ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			var tableViewModel = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			var result = new DataObjects.Telefonnummer(){ Id = Id,Loid = Loid,CreatedOn = CreatedOn,UpdatedOn = UpdatedOn,SortKey = SortKey };
			if(tableViewModel is null) return result;
			var dataObject = EntityBase.ObjectByLoid(Guid.Parse("c2040966-1823-4a38-af39-49044b0273be"), DatabaseSettings.ModelDatabase)?.Attributes; if(dataObject is not null&& dataObject.Any())
			{
				// Same per-field selection as the form view variant, driven by the table view
				// model.
				if(tableViewModel.NeedsDataFor(dataObject.FirstOrDefault(x => x.Loid.Equals(Guid.Parse("3237c6be-0760-4224-b08c-5faa186ea83c"))))) result.Ansprechperson = this.Ansprechperson?.Loid;
				if(tableViewModel.NeedsDataFor(dataObject.FirstOrDefault(x => x.Loid.Equals(Guid.Parse("1f65b2a3-1929-4956-8577-e0d8f0c2e54d"))))) result.Nummer = this.Nummer;
				if(tableViewModel.NeedsDataFor(dataObject.FirstOrDefault(x => x.Loid.Equals(Guid.Parse("f417ae07-73ac-4f9b-8e06-ab63c8d9bbac"))))) result.Kategorie = this.Kategorie?.Loid;
				if(tableViewModel.NeedsDataFor(dataObject.FirstOrDefault(x => x.Loid.Equals(Guid.Parse("3af826e7-81bb-42f3-9e58-531fa9efa488"))))) result.NurImNotfallBenutzen = this.NurImNotfallBenutzen;
				if(tableViewModel.NeedsDataFor(dataObject.FirstOrDefault(x => x.Loid.Equals(Guid.Parse("e7acf2e3-505e-46a5-bc5e-6dab7bc00431"))))) result.Bemerkung = this.Bemerkung;
			}return result;}		
		public DataObjects.Telefonnummer ToLightWeightDataObject()
		{
			return new DataObjects.Telefonnummer()
			{	
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				
			};
		}
		
		
		public DataObjects.Telefonnummer ToDataObject()
		{
			return new DataObjects.Telefonnummer()
			{	
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				
				Ansprechperson = this.Ansprechperson?.Loid,
				Nummer = this.Nummer,
				Kategorie = this.Kategorie?.Loid,
				NurImNotfallBenutzen = this.NurImNotfallBenutzen,
				Bemerkung = this.Bemerkung,
				
			};
		}
		
		public void UpdateFromDataObject(Share.Objects.DataObjects.Telefonnummer from)
		{
			// Batch mode is ended in finally, so a failing lookup does not leave the object in
			// batch mode.
			StartBatchMode();
			try
			{
				// Loid and the two timestamps keep their current values when the incoming object
				// has null. Id and SortKey are never taken over.
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				
				// Unlike the lines above, these overwrite even with null. A null or unknown Loid
				// clears the reference.
				Ansprechperson = Object.ObjectByLoid<Ansprechperson>(from.Ansprechperson);
				Nummer = from.Nummer;
				Kategorie = Object.ObjectByLoid<Verwendungskategorie>(from.Kategorie);
				NurImNotfallBenutzen = from.NurImNotfallBenutzen;
				Bemerkung = from.Bemerkung;
				
			}
			finally
			{
				StopBatchMode();
			}
		}
		
		public static DataObjects.Telefonnummer Deserialize(string json)
		{
			// Null or empty input returns null without logging. Any parse failure further down is
			// logged with the raw JSON and also returns null.
			if (string.IsNullOrEmpty(json)) return null;
			try
			{
				using var document = JsonDocument.Parse(json);
				var root = document.RootElement;
				// The reference keys in JSON carry a "Loid" suffix ("AnsprechpersonLoid",
				// "KategorieLoid") and differ from the property names. Id is not read.
				return new DataObjects.Telefonnummer()
				{
					Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
					SortKey = root.GetIntegerValue("SortKey"),
					
					Ansprechperson = root.GetGuidValue("AnsprechpersonLoid"),
					Nummer = root.GetPhoneNumberValue("Nummer"),
					Kategorie = root.GetGuidValue("KategorieLoid"),
					NurImNotfallBenutzen = root.GetBooleanValue("NurImNotfallBenutzen"),
					Bemerkung = root.GetStringValue("Bemerkung"),
					
				};
			}
			catch (Exception ex)
			{
				Log.Error(ex, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
				return null;
			}
		}
		#endregion DataObjects
	
		#region Metadata

		#region Attributes

		public static readonly string TableName = "Telefonnummer";
		/// <summary>
		/// ColumnNames and AllColumnNames list the same ten columns, in the order of the
		/// properties. GetColumnNamesAsString uses ColumnNames.
		/// </summary>
		public static readonly string[] ColumnNames = new[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Nummer", "Kategorie", "NurImNotfallBenutzen", "Bemerkung"};
		public static readonly string[] AllColumnNames = new[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Nummer", "Kategorie", "NurImNotfallBenutzen", "Bemerkung"};
		public static readonly string[] CompositionPropertyNames = new string[0];
		public static readonly string IdentifyingAttributeName = "";

		public override string EntityName => "Telefonnummer";

		public override string EntityTechnicalName => "Telefonnummer";
		public override bool IsModelData => false;
		#endregion Attributes

		#region Miscellaneous

		/// <summary>
		/// Returns the names of all columns that need to be selected for building a value
		/// </summary>
		/// <param name="prefix">Must be the object name, alias, or table name as used in the select statement</param>
		/// <returns>The string containing names prefixed with <paramref name="prefix"/> as a comma-separated list</returns>
		/// <example>x.[Id], x.[Bezeichnung]</example>
		public static string GetColumnNamesAsString(string prefix)
		{
			// With prefix "x" this gives "x.[Id], x.[Loid], …, x.[Bemerkung]", ten entries in
			// ColumnNames order.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		/// <summary>
		/// Returns a new instance of type <see cref="Telefonnummer" />. 
		/// </summary>
		public static Telefonnummer NewObject()
		{
			return Object.NewObject<Telefonnummer>();
		}

		/// <summary>
		/// Returns an IDictionary suitable to be used as an items source for ItemsControl (including ComboBox).
		/// The IDictionary is filled with the map (id int, text string) derived from a ne objects of <see cref="Telefonnummer" />
		/// where id is the value returned by <see cref="Object.Id" /> and text is the result of the formatting
		/// expression "{x} {x.v_Id.ToTechnicalString()}".
		/// If not all objects can fit into the map (because there are too many), only objects referencing
		/// <paramref name="inverseAttributeName" /> are included.
		/// In this case, if the parameter <paramref name="inverseAttributeTarget" /> is provided, the id of this object is used for selecting
		/// appropriate data. If not, establishedFilter is used to select data.
		/// </summary>
		/// <param name="inverseAttributeName">Name of attribute in the dependent object</param>
		/// <param name="inverseAttributeTarget">Id of the dependent object</param>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// The Id is null when the target is null or not an Object, and the filter then looks
			// for rows whose column is null.
			var id = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;

			IEnumerable<Telefonnummer> states = String.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id);
			// Objects without an Id are dropped first, so the "?? default" below never actually
			// yields 0.
			states = states.Where(x => x.Id.HasValue);
			// Keys are the display text plus the technical Id, for example "0171 123 (17)".
			// ToDictionary throws ArgumentException if two objects produce the same key.
			return states.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default(int));
		}
		#endregion Miscellaneous

		#region Object queries

		/// <summary>
		/// Returns all <see cref="Telefonnummer" /> objects in the underlying database-
		/// This method may need a lot of time in case there many objects.
		/// Therefore <see cref="AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)" /> 
		/// should be used instead.
		/// </summary> 
		/// <returns>List containing a <see cref="Telefonnummer" /> object for each 
		/// object contained in the database.</returns>		
		public static IList<Telefonnummer> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<Telefonnummer>(settings);
		}

		/// <summary>
		/// Returns up to 10 <see cref="Telefonnummer" /> objects in the underlying database.
		/// If <paramref name="additionalJoins"/> or <paramref name="additionalConditions"/> are
		/// provided these are incorporated into the object query.
		/// Additionally, _knownUpTo may be provided, indicating some upper bound on the results.
		/// </summary>
		/// <param name="additionalJoins">
		/// Example 1: "left join Department as d on x.Department = d.Id
		///             left join Company as c on d.Company = c.Id"
		/// If given, these joins are added to the statement to get the <see cref="Telefonnummer" /> objects to be loaded.
		/// Example 2:
		/// "left join(
		///	select p.Order }Person
		///	from Order as o
		///		left join OrderPerson as p on o.Loid = p.Order
		///		left join Countary as c on p.Country = c.Id and c.ISO3166_1_Alpha_2 = '{context.CountryISO2}'
		///	where p.Country is null) as c on x.Person = c.Person
		/// </param>
		/// <param name="additionalConditions">
		/// Example 1: and c.Id = 1
		/// If given, these conditions are added to the statement to get the <see cref="Telefonnummer" /> objects to be loaded.
		/// </param>
		/// <param name="knownUpTo"></param>
		/// <param name="knownUpToId"></param>		
		public static IList<Telefonnummer> AllObjects(
			string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
		    // Paging query: at most 10 rows, ordered by UpdatedOn and then Id. Passing the last
		    // row's UpdatedOn and Id as knownUpTo/knownUpToId continues after it. The joins and
		    // conditions are inserted as text, and because of "1=1" each condition has to start
		    // with "and".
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
		    return ObjectsUsingSql<Telefonnummer>(sql);
		}

		/// <summary>
		/// Returns the <see cref="Telefonnummer" /> object with the <see cref="Object.Id" /> provided by _id, if existing.
		/// Returns null otherwise.
		/// </summary>
		/// <param name="id"><see cref="Object.Id" /> of the object to be returned</param>
		/// <returns>Object with the requested <see cref="Object.Id" />, if existing.
		/// Null otherwise</returns>		
		public static Telefonnummer ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<Telefonnummer>(id, settings);
		}

		/// <summary>
		/// Returns the <see cref="Telefonnummer" /> object with the <see cref="Object.Loid" /> provided by _id, if existing.
		/// Returns null otherwise.
		/// </summary>
		/// <param name="loid"><see cref="Object.Loid" /> of the object to be returned</param>
		/// <param name="settings"></param>
		/// <returns>Object with the requested <see cref="Object.Loid" />, if existing.
		/// Null otherwise</returns>
		public static Telefonnummer ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<Telefonnummer>(loid, settings);
		}

		/// <summary>
		/// Returns a new instance of type <see cref="Telefonnummer" /> that
		/// can be used for the extensibility feature, that means creating a new root object
		/// </summary>
		/// <returns></returns>		
		public static Telefonnummer OwnObject()
		{
			return Object.OwnObject<Telefonnummer>();
		}

		/// <summary>
		/// Returns all <see cref="Telefonnummer" /> objects with the attribute with name _columnName equal	to _value.
		/// </summary>
		/// <param name="columnName">Must be the <see cref="Value.PersistenceMapping" /> attribute 
		/// of one of the view models subclasses of <see cref="Telefonnummer" />.</param>
		/// <param name="value">Value equal to the value of attribute _attributeName that the objects to be returned must contain.</param>
		/// <returns>List of objects with the same value for the attribute with name _columnName.</returns>		
		public static IList<Telefonnummer> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<Telefonnummer>(columnName, value);
		}

		/// <summary>
		/// Returns all <see cref="Telefonnummer" /> objects with the attribute with name _columnName equal  to _value.
		/// </summary>
		/// <param name="columnName">Must be the <see cref="Value.PersistenceMapping" /> attribute 
		/// of one of the view models subclasses of <see cref="Telefonnummer" />.</param>
		/// <param name="value">Value equal to the value of attribute _attributeName that the objects to be returned must contain.</param>		
		public static IList<Telefonnummer> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<Telefonnummer>(columnName, value);
		}
		
		/// <summary>
		/// Returns all <see cref="Telefonnummer" /> objects with the attribute with name _columnName equal  to _value.
		/// </summary>
		/// <param name="columnName">Must be the <see cref="Value.PersistenceMapping" /> attribute 
		/// of one of the view models subclasses of <see cref="Telefonnummer" />.</param>
		/// <param name="value">Value equal to the value of attribute _attributeName that the objects to be returned must contain.</param>		
		public static IList<Telefonnummer> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<Telefonnummer>(columnName, value);
		}

		/// <summary>
		/// Returns all <see cref="Telefonnummer" /> objects with the attribute with name _columnName equal  to _value.
		/// </summary>
		/// <param name="columnName">Must be the <see cref="Value.PersistenceMapping" /> attribute 
		/// of one of the view models subclasses of <see cref="Telefonnummer" />.</param>
		/// <param name="value">Value equal to the value of attribute _attributeName that the objects to be returned must contain.</param>		
		public static IList<Telefonnummer> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<Telefonnummer>(columnName, value);
		}

		/// <summary>
		/// Returns all <see cref="Telefonnummer" /> objects with the attribute with name _columnName equal  to _value.
		/// </summary>
		/// <param name="columnName">Must be the <see cref="Value.PersistenceMapping" /> attribute 
		/// of one of the view models subclasses of <see cref="Telefonnummer" />.</param>
		/// <param name="value">Value equal to the value of attribute _attributeName that the objects to be returned must contain.</param>		
		public static IList<Telefonnummer> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<Telefonnummer>(columnName, value);
		}

		/// <summary>
		/// Returns all <see cref="Telefonnummer" /> objects with the attribute with name _columnName equal  to _value.
		/// </summary>
		/// <param name="columnName">Must be the <see cref="Value.PersistenceMapping" /> attribute 
		/// of one of the view models subclasses of <see cref="Telefonnummer" />.</param>
		/// <param name="value">Value equal to the value of attribute _attributeName that the objects to be returned must contain.</param>			
		public static IList<Telefonnummer> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<Telefonnummer>(columnName, value);
		}

		/// <summary>
		/// Returns all <see cref="Telefonnummer" /> objects using the SQL statement _sql.
		/// </summary>
		/// <param name="sql">SQL statement suitable to return columns subject to persistence mapping 
		/// as provided by <see cref="ColumnNames" /> and <see cref="AllColumnNames" />.</param>
		/// <returns>List of <see cref="Telefonnummer" /> objects with the values according to the SQL provided.</returns>		
		public static IList<Telefonnummer> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<Telefonnummer>(sql, settings);
		}
		#endregion Object queries

		#region SQL creation helpers

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string reaches LikeCondition as null.
			return BuildSelectStatement(typeof(Telefonnummer), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(Telefonnummer), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(Telefonnummer), condition, (OrderByColumn)null, false);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="orderByColumns"></param>
		/// <example>BuildSelectStatement(new LikeCondition("Bezeichnung", "a*"), new OrderByColumn("Bezeichnung"));</example>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(Telefonnummer), condition, orderByColumns, (string)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A null order column becomes a null list, not a one-element list holding null.
			return BuildSelectStatement(typeof(Telefonnummer), condition, (orderByColumns == null ? null : new[] {orderByColumns}), name, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(Telefonnummer), condition, orderByColumns, (string)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(Telefonnummer), condition, orderByColumns, tableNameInSql, false);
		}
		#endregion SQL creation helpers

		#endregion Metadata
	}
}
