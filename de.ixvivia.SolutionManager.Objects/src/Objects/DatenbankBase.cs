using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.SolutionManager.Objects.DataObjects;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// Abstrakte Basisklasse fuer die Persistenzklasse 'Datenbank'.
	/// </summary>
	public abstract class DatenbankBase: Object
	{
		#region Values
		public override string DbTableName { get { return "Datenbank"; } }
		#region Composition with role 'Zugangsdaten' (Value-Objects)
		protected ReferenceByIdValue<Datenbankzugangsdaten> zugangsdaten;
		#endregion Composition with role 'Zugangsdaten' 
		#endregion Values
		#region 

		public int GetCompositionObjectsCount()
		{
			// Objects, that are accessible by compositions
			return 1 // Own Object
			    + Zugangsdaten.GetCompositionObjectsCount(); // Owned objects by Composition Zugangsdaten
		}

		public virtual void DeepCopyFrom(Datenbank source, ProgressObserver progressObserver = null)
		{
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            // Base fields are copied first; the attribute assignments below then run in quiet mode
            // because the primary keys were newly created and must not trigger attribute updates.
            base.DeepCopyFrom(source);

            // Zuweisung ohne Attribute-Update notwendig, da PrimaryKeys neu hergestellt wurden
            StartQuietMode();
            try
            {
			    // With a null source every attribute becomes null and the credentials are copied
			    // from null, so the copy clears this entry rather than failing.
			    this.Organisation = source?.Organisation;
			    this.Lösung = source?.Lösung;
			    this.Verwendungszweck = source?.Verwendungszweck;
			    this.ApplicationKey = source?.ApplicationKey;
			    this.TeamPasswort = source?.TeamPasswort;

			    CopyZugangsdatenFrom(source?.Zugangsdaten, progressObserver);
            }
            finally
            {
                // Quiet mode is left in finally so an exception during the copy does not leave the
                // object muted.
                StopQuietMode();
            }
		}
		public void CopyZugangsdatenFrom(Datenbankzugangsdaten sourceComp, ProgressObserver progressObserver = null)
		{
			Zugangsdaten.DeepCopyFrom(sourceComp, progressObserver);

			Zugangsdaten.Datenbank = this as Datenbank; // Gleich Owner zuweisen
			// The owner reference is set first and the write uses assure so the credentials row is
			// stored with its owner index now; without it the overwrite mechanism would not yet
			// find the object.
			Zugangsdaten.WriteToDatabase(true); // Assure = true muss hier gesetzt werden, da wir gerade den OwnerIndex einfuegen wir das Objekt sonst für den OverWriteMechanismus noch nicht gefunden wird
		}

		public override void DeepLoad()
		{
			DateTime executionStart = DateTime.Now;
			base.DeepLoad();

            StartQuietMode();
            try
            {
			    // Each property getter is read only to force it to load; the flag itself is
			    // overwritten each time and its final value is not used.
			    bool __loaded = Id != null;
			    __loaded = Loid != null;
			    __loaded = CreatedOn != null;
			    __loaded = UpdatedOn != null;
			    __loaded = SortKey != null;
			    __loaded = Organisation != null;
			    __loaded = Lösung != null;
			    __loaded = Verwendungszweck != null;
			    __loaded = ApplicationKey != null;
			    __loaded = TeamPasswort != null;
			    // Loading the credentials goes through the lazy getter, which may create them if
			    // none exist yet.
			    Zugangsdaten.DeepLoad();
            }
            finally
            {
                StopQuietMode();

                // Duration is logged in finally so it is recorded even when loading throws.
                var mb = MethodBase.GetCurrentMethod();
                if (mb != null)
                {
                    Charis.Conf.Tracing.Log.LogDuration(mb, executionStart, this.ToString());
                }
            }
		}
		#endregion
		#region Constructor (de.ixvivia.Charis.Generator.Templates.CSharp.Class.NormalCtor.cs)

		protected DatenbankBase() : base()
		{
			this.v_Organisation = new ReferenceByIdValue<Organisation>( this, "Organisation");
			this.v_Lösung = new ReferenceByIdValue<Lösung>( this, "Lösung");
			this.v_Verwendungszweck = new StringValue( this, "Verwendungszweck");
			this.v_ApplicationKey = new StringValue( this, "ApplicationKey");
			this.v_TeamPasswort = new StringValue( this, "TeamPasswort");
		}
		#endregion Constructor

		#region Property reference: Organisation
		public Organisation Organisation 
		{
			get => v_Organisation._Value;
			set
			{
				if(!object.Equals(v_Organisation._Value, value))
				{
					v_Organisation._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Organisation> v_Organisation { get; }
		#endregion
		#region Property reference: Lösung
		public Lösung Lösung 
		{
			get => v_Lösung._Value;
			set
			{
				if(!object.Equals(v_Lösung._Value, value))
				{
					v_Lösung._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Lösung> v_Lösung { get; }
		#endregion
		#region Property value: Verwendungszweck
		public string Verwendungszweck 
		{
			get => v_Verwendungszweck._Value;
			set => v_Verwendungszweck._Value = value;
		}
		public StringValue v_Verwendungszweck { get; }
		#endregion
		#region Property value: ApplicationKey
		public string ApplicationKey 
		{
			get => v_ApplicationKey._Value;
			set => v_ApplicationKey._Value = value;
		}
		public StringValue v_ApplicationKey { get; }
		#endregion
		#region Property value: TeamPasswort
		public string TeamPasswort 
		{
			get => v_TeamPasswort._Value;
			set => v_TeamPasswort._Value = value;
		}
		public StringValue v_TeamPasswort { get; }
		#endregion

		public Datenbankzugangsdaten Zugangsdaten => v_Zugangsdaten._Value; 
		public ReferenceByIdValue<Datenbankzugangsdaten> v_Zugangsdaten
		{
			get
			{
				// The getter lazily creates the value holder, then on an empty value loads the
				// owned credentials by this entry's Id, discarding any extra rows, or creates a
				// new composition; reading Zugangsdaten therefore never yields null through this
				// path and may touch the database.
				zugangsdaten ??= new ReferenceByIdValue<Datenbankzugangsdaten>(this, "Zugangsdaten");
				if(zugangsdaten._Value == null)
				{
					var value = ObjectByValueDeleteOthers<Datenbankzugangsdaten>("Datenbank", Id) ?? base.NewComposition<Datenbankzugangsdaten>("Datenbank");
					// Assigned quietly so that attaching the loaded or newly created composition
					// does not count as a change of this entry.
					zugangsdaten.AssignValueQuietly(value);
				}

				var composition = zugangsdaten._Value;
				// Every read refreshes the composition before it is handed out, so callers see
				// current credentials even if the holder was filled earlier.
				if(composition != null) { composition.AssureUptoDate(); }

				return zugangsdaten; 
			}
		}
		#region Compare/Reset/Update Methods
		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended()
		{
			if (base.IsAmended()) { return true; }
			if (v_Organisation.IsAmended()) { return true; }
			if (v_Lösung.IsAmended()) { return true; }
			if (v_Verwendungszweck.IsAmended()) { return true; }
			if (v_ApplicationKey.IsAmended()) { return true; }
			if (v_TeamPasswort.IsAmended()) { return true; }
			// Uses the backing field rather than the property so that checking for changes does
			// not create or load the credentials.
			if (zugangsdaten?._Value?.IsAmended() == true) { return true; }

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();

			v_Organisation.Reinit();
			v_Lösung.Reinit();
			v_Verwendungszweck.Reinit();
			v_ApplicationKey.Reinit();
			v_TeamPasswort.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
			// Written after the base compositions; the null check is kept though the getter shown
			// always supplies a value.
			Zugangsdaten?.WriteToDatabase();
		}

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			// Owned credentials are deleted together with this entry.
			Zugangsdaten?.DeleteInDatabase();
		}
		#endregion
		#region DatabaseMapping
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			// Only keys present in the row are applied, so a partial row leaves the other values
			// untouched; assignment is quiet so loading does not mark the entry as amended.
			if (value.ContainsKey("Organisation"))
			{
                v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			}
			if (value.ContainsKey("Lösung"))
			{
                v_Lösung.AssignValueQuietly(value["Lösung"], "Lösung");
			}
			if (value.ContainsKey("Verwendungszweck"))
			{
                v_Verwendungszweck.AssignValueQuietly(value["Verwendungszweck"], "Verwendungszweck");
			}
			if (value.ContainsKey("ApplicationKey"))
			{
                v_ApplicationKey.AssignValueQuietly(value["ApplicationKey"], "ApplicationKey");
			}
			if (value.ContainsKey("TeamPasswort"))
			{
                v_TeamPasswort.AssignValueQuietly(value["TeamPasswort"], "TeamPasswort");
			}
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);

			AddUpdateAssignment(assignments, "Organisation");
			AddUpdateAssignment(assignments, "Lösung");
			AddUpdateAssignment(assignments, "Verwendungszweck");
			AddUpdateAssignment(assignments, "ApplicationKey");
			AddUpdateAssignment(assignments, "TeamPasswort");

		}

		protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
	
			// References are stored by their Id, not by Loid.
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
			AddDbParameter(parameters, "Lösung", v_Lösung.Id);
			AddDbParameter(parameters, "Verwendungszweck", Verwendungszweck);
			AddDbParameter(parameters, "ApplicationKey", ApplicationKey);
			AddDbParameter(parameters, "TeamPasswort", TeamPasswort);

		}
		#endregion

		#region Xml
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node); 

			StartQuietMode();
			try
			{
			foreach (XmlNode xmlChild in node.ChildNodes)
			{
				string value = xmlChild.InnerText;
				string? relationLoid = xmlChild.Attributes?["Loid"]?.Value;
				switch (xmlChild.Name)
				{
					case "Loid": 
						// An empty Loid element clears the Loid; the entry is then updated in the
						// database right away so later relation lookups can find it.
						Loid = string.IsNullOrEmpty(value) ? null : new Guid(value); 
						UpdateObjectInDatabase();
						break;
					case "Organisation": 
						// A reference is resolved by its Loid attribute first, then by its display
						// value; with no Loid attribute the reference is set to null even if the
						// element has text.
						Organisation = !string.IsNullOrEmpty(relationLoid)
							? (Organisation.ObjectByLoid<Organisation>(Guid.Parse(relationLoid)) ?? Organisation.ObjectByValue<Organisation>("Anzeige", value))
							: null;	
					break;
					case "Lösung": 
						Lösung = !string.IsNullOrEmpty(relationLoid)
							? (Lösung.ObjectByLoid<Lösung>(Guid.Parse(relationLoid)) ?? Lösung.ObjectByValue<Lösung>("VollständigerName", value))
							: null;	
					break;
					case "Verwendungszweck": Verwendungszweck = value;break;  
					case "ApplicationKey": ApplicationKey = value;break;  
					case "TeamPasswort": TeamPasswort = value;break;  
					case "Zugangsdaten":
                        {
                            foreach (XmlNode xmlSingleChild in xmlChild.ChildNodes)
                            {
                                // Each child looks up the existing credentials of this entry by Id
                                // or creates new ones, so importing several children reuses and
                                // overwrites the same composition.
                                var composition = ObjectByValue<Datenbankzugangsdaten>("Datenbank", this.Id) ?? base.NewComposition<Datenbankzugangsdaten>("Datenbank");

                                composition.UpdateFromXml(xmlSingleChild);

                                // The owner is set after the import so the XML cannot leave the
                                // credentials pointing at another entry.
                                composition.Datenbank = this as Datenbank;
                                composition.UpdateObjectInDatabase();
                            }
                        }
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
			writer.WriteElement("Organisation", this.Organisation);
			writer.WriteElement("Lösung", this.Lösung);
			writer.WriteElement("Verwendungszweck", Verwendungszweck);
			writer.WriteElement("ApplicationKey", ApplicationKey);
			writer.WriteElement("TeamPasswort", TeamPasswort);

			// Credentials are nested as an included element, matching the Zugangsdaten case read
			// by UpdateFromXml.
			writer.IncludeElement("Zugangsdaten", this.Zugangsdaten);
		}
		#endregion

		/// <summary>
		/// References become Loids; reading Zugangsdaten here may create the credentials as a side
		/// effect.
		/// </summary>
		public DataObjects.Datenbank ToLightWeightDataObject()
		{
			return new DataObjects.Datenbank
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Organisation = Organisation?.Loid,
				Lösung = Lösung?.Loid,
				Verwendungszweck = Verwendungszweck,
				ApplicationKey = ApplicationKey,
				TeamPasswort = TeamPasswort,
				Zugangsdaten = Zugangsdaten?.Loid,
			};
		}

		public DataObjects.Datenbank ToDataObject()
		{
			var result = new DataObjects.Datenbank
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,

				Organisation = this.Organisation?.Loid,
				Lösung = this.Lösung?.Loid,
				Verwendungszweck = this.Verwendungszweck,
				ApplicationKey = this.ApplicationKey,
				TeamPasswort = this.TeamPasswort,
				Zugangsdaten = this.Zugangsdaten?.Loid,
			};
			return result;
		}

		/// <summary>
		/// Id and SortKey are not taken over; a Loid that matches no object sets the reference to
		/// null.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.Datenbank from)
		{
			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;

			this.Organisation = ObjectByLoid<Organisation>(from.Organisation);
			this.Lösung = ObjectByLoid<Lösung>(from.Lösung);
			this.Verwendungszweck = from.Verwendungszweck;
			this.ApplicationKey = from.ApplicationKey;
			this.TeamPasswort = from.TeamPasswort;
		}
		#region EntityDescriptor 
		/// <summary>
		/// Methode zum Inspizieren des Klassen-Namen
		/// </summary>
		public override string EntityName { get => "Datenbank"; }


		/// <summary>
		/// The Name of the DB-Table for this class.
		/// </summary>
		public static readonly string TableName = "Datenbank";

		/// <summary>
		/// An array with all column names of this entities table.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id","Loid","CreatedOn","UpdatedOn","SortKey","Organisation","Lösung","Verwendungszweck","ApplicationKey","TeamPasswort" };

		/// <summary>
		/// An array with all column names of this entities table, starting with the column "Id".
		/// </summary>
		public static readonly string[] AllColumnNames = new string[] { "Id","Loid","CreatedOn","UpdatedOn","SortKey","Organisation","Lösung","Verwendungszweck","ApplicationKey","TeamPasswort" };

		/// <summary>
		/// An array with all compositions that are included in orginal single xml export
		/// </summary>
		public static new readonly string[] CompositionPropertyNames = new string[] { "Zugangsdaten" };
		/// <summary>
		/// The Name of the Attribute that Identifies this Entity
		/// </summary>
		public static readonly string IdentifyingAttributeName = "";

		/// <summary>
		/// A helpful String-Method to retrieve a comma separated List of all db columns of this db table.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			// Each column is qualified and bracketed, e.g. prefix "x" gives "x.[Id], x.[Loid],
			// ...".
			return ColumnNames
			  .Select(name => prefix + ".[" + name + "]")
			  .ToCommaSeparatedString();
		}

		/// <summary>
		/// Create a new Object of type Datenbank and assign an id.
		/// </summary>
		public static Datenbank NewObject()
		{
			return Object.NewObject<Datenbank>();
		}

		/// <summary>
		/// Construct a Dictionary<string, int> with primary keys as keys and object.Id as values
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// Without an attribute name all entries are mapped; with a target that is not an
			// Object, the filter value is null.
			var targetId = (inverseAttributeTarget as Object)?.Id;
			var query = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<Datenbank>(inverseAttributeName, targetId);
			// Keys combine the entry's text with its technical Id, so two entries with the same
			// text still get distinct keys; entries without an Id are skipped.
			return query.Where(x => x.Id != null).ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		/// Get all objects of SolutionManager.Objects.Objects.Datenbank persisted in the database.
		/// </summary>
		public static IList<Datenbank> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<Datenbank>(settings);
		}

		/// <summary>
		/// Get a max of 10 objects of SolutionManager.Objects.Objects.Datenbank that follow indication of last delta request.
		/// </summary>
        public static IList<Datenbank> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Delta paging: at most 10 rows ordered by UpdatedOn then Id, so the last row's pair
            // can serve as the next knownUpTo position; joins and conditions are inserted as raw
            // SQL text and must begin with their own keyword or "and".
            var sql = $@"select top 10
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
    x.Id asc";
          return ObjectsUsingSql<Datenbank>(sql);
        }

		/// <summary>
		/// Get an object of SolutionManager.Objects.Objects.Datenbank by Id from the database.<br/>
		/// </summary>
		public static Datenbank ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<Datenbank>(id, settings);
		}

		/// <summary>
		/// Get an object of SolutionManager.Objects.Objects.Datenbank by Loid from the database.<br/>
		/// </summary>
		public static Datenbank ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<Datenbank>(loid, settings);
		}

		/// <summary>
		/// Return an object of SolutionManager.Objects.Objects.Datenbank of type Datenbank (e.g. DatenbankSub) if defined generated in correct type.
		/// </summary>
		public static Datenbank OwnObject()
		{
			return Object.OwnObject<Datenbank>();
		}

		/// <summary>
		/// Return a list of objects of SolutionManager.Objects.Objects.Datenbank filtering single result mathing column name and value.
		/// </summary>
		public static IList<Datenbank> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<Datenbank>(columnName, value);
		}
		/// <summary>
		/// Return a list of objects of SolutionManager.Objects.Objects.Datenbank filtering single result mathing column name and value.
		/// </summary>
		public static IList<Datenbank> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<Datenbank>(columnName, value);
		}
		/// <summary>
		/// Return a list of objects of SolutionManager.Objects.Objects.Datenbank filtering single result mathing column name and value.
		/// </summary>
		public static IList<Datenbank> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<Datenbank>(columnName, value);
		}
		/// <summary>
		/// Return a list of objects of SolutionManager.Objects.Objects.Datenbank filtering single result mathing column name and value.
		/// </summary>
		public static IList<Datenbank> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<Datenbank>(columnName, value);
		}
		/// <summary>
		/// Return a list of objects of SolutionManager.Objects.Objects.Datenbank filtering single result mathing column name and value.
		/// </summary>
		public static IList<Datenbank> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<Datenbank>(columnName, value);
		}
		/// <summary>
		/// Return a list of objects of SolutionManager.Objects.Objects.Datenbank filtering single result mathing column name and value.
		/// </summary>
		public static IList<Datenbank> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<Datenbank>(columnName, value);
		}

		/// <summary>
		/// Get a List of objects of type SolutionManager.Objects.Objects.Datenbank from the database wirth specific criterias through custom esql.
		/// </summary>
		public static IList<Datenbank> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<Datenbank>(sql, settings);
		}

		/// <summary>
		/// Builds a sql-Select-Statement to find all objects for a given column and value (using like).
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// Values that are not strings become null in the like condition.
			return Object.BuildSelectStatement(typeof(Datenbank), new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string), false);
		}

		/// <summary>
		/// Builds a sql-Select-Statement to find all objects for a given column and value.
		/// </summary>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof(Datenbank), new Charis.Objects.SqlHelper.EqualCondition(new Charis.Objects.SqlHelper.EqualColumn(columnName), value), false);
		}

		/// <summary>
		/// Builds a sql-Select-Statement to find all objects for a given condition.
		/// </summary>
		public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition)
        {
			return Object.BuildSelectStatement(typeof(Datenbank), condition, (Charis.Objects.SqlHelper.OrderByColumn)null, false);
        }
		
		/// <summary>
		/// Builds a sql-Select-Statement to find all objects for a given condition.
		/// </summary>
		public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
        {
			return Object.BuildSelectStatement(typeof(Datenbank), condition, orderByColumns, (string)null, false);
        }

		/// <summary>
		/// Builds a sql-Select-Statement to find all objects for a given condition.
		/// </summary>
		public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name)
        {
			// A null order column is passed on as no ordering rather than as a list holding null.
			return Object.BuildSelectStatement(typeof(Datenbank), condition, orderByColumns == null ? null : new [] {orderByColumns}, name, false);
        }

		/// <summary>
		/// Builds a sql-Select-Statement to find all objects for a given condition.
		/// </summary>
		public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
        {
			return Object.BuildSelectStatement(typeof(Datenbank), condition, orderByColumns, (string)null, false);
        }
		
		/// <summary>
		/// Builds a sql-Select-Statement to find all objects for a given condition.
		/// </summary>
		public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
			return Object.BuildSelectStatement(typeof(Datenbank), condition, orderByColumns, tableNameInSql, false);
        }
		#endregion
	}
}
