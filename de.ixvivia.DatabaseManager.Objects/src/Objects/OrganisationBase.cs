using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.DatabaseManager.Objects.DataObjects;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Values;
using Abstract = de.ixvivia.Charis.Objects.Abstract;
using Humanizer;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public abstract class OrganisationBase : Abstract.Object
    {
		#region Database

		public override string DbTableName => "Organisation";

		#endregion

		#region Administration

		/// <summary>
		/// Convenience methode to use in templates, calls base
		/// </summary>
		public override string ToString()
		{
			// Falls back to the base text when no display label is set, so templates never print
			// an empty reference.
			if (this.Anzeige != null)
			{
				return this.Anzeige.ToString();
			}
			return base.ToString();
		}

		public virtual string AnsprechpersonÖffnen(IObjectAdministration admin)
		{
			// "Ansprechpersonen" is the row collection name shared by all five contact-person
			// actions; each returns null.
			admin.ActivateSelectedRow("Ansprechpersonen");
			return null;
		}

		public virtual string AnsprechpersonAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Ansprechpersonen", true);
			return null;
		}

		public virtual string AnsprechpersonLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Ansprechpersonen");
			return null;
		}

		public virtual string AnsprechpersonNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Ansprechpersonen");
			return null;
		}

		public virtual string AnsprechpersonNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Ansprechpersonen");
			return null;
		}

		#endregion

		#region Compositions

		/// <summary>
		/// Fixed at 1; CompositionPropertyNames is empty.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			return 1;
		}

		public virtual void DeepCopyFrom(Organisation source, ProgressObserver progressObserver = null)
		{
			// source may be null: every field below is then set to null, copying an empty
			// organisation.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);

			// The field copies run in quiet mode so that they do not raise change notifications;
			// StopQuietMode runs in finally, even if an assignment throws.
			this.StartQuietMode();
			try
			{
				this.Kurzform = source?.Kurzform;
				this.Name = source?.Name;
				this.Homepage = source?.Homepage;
				this.Domäne = source?.Domäne;
				this.Anzeige = source?.Anzeige;
			}
			finally
			{
				this.StopQuietMode();
			}
		}

		#endregion

		#region Deep loading

		/// <summary>
		/// Fully resolves all references in the object by loading them and fills up loids
		/// descriptions, etc. Useful for transferring the object to another context or for
		/// creating a complete export at the client side of a webservice.
		/// </summary>
		public override void DeepLoad()
		{
			// Local time despite the name; Log.LogDuration receives this value as the start, so
			// the measured span depends on it being taken before base.DeepLoad.
			DateTime startedInUtc = DateTime.Now;
			base.DeepLoad();

			// Quiet mode wraps the reads so that resolving values does not raise change
			// notifications; the finally block always ends it, even if a getter throws.
			StartQuietMode();
			try
			{
				// Each property is read only for the side effect of its getter; the results are
				// discarded. Removing a line leaves that value unresolved after DeepLoad.
				_ = Id.HasValue;
				_ = Loid.HasValue;
				_ = CreatedOn.HasValue;
				_ = UpdatedOn.HasValue;
				_ = SortKey.HasValue;
				_ = Kurzform;
				_ = Name;
				_ = Homepage;
				_ = Domäne;
				_ = Anzeige;
			}
			finally
			{
				StopQuietMode();

				var method = System.Reflection.MethodInfo.GetCurrentMethod();
				if (method is { }) 
				{
					Log.LogDuration(method, startedInUtc, ToString());
				}
			}
		}

		#endregion

		#region Value Management

		#region Constructor

		protected OrganisationBase()
		{
			v_Kurzform = new StringValue(this, "Kurzform");
			v_Name = new StringValue(this, "Name");
			v_Homepage = new UrlValue(this, "Homepage");
			v_Domäne = new StringValue(this, "Domäne");
			v_Anzeige = new StringValue(this, "Anzeige");
		}

		#endregion

		#region properties

		/// <summary>
		///         Datenbankspalte Kurzform
		/// </summary>
		/// <remarks>Administrative Organisationsangabe (z.B. GitHub, Google, Twitter, ...)</remarks>
		public string Kurzform { get => this.v_Kurzform._Value; set => this.v_Kurzform._Value = value; }
		public StringValue v_Kurzform { get; }

		/// <summary>
		///         Datenbankspalte Name
		/// </summary>
		/// <remarks>Fachlicher Name, falls abweichend von der Kurzform (z.B. Microsoft für MS)</remarks>
		public string Name { get => this.v_Name._Value; set => this.v_Name._Value = value; }
		public StringValue v_Name { get; }

		/// <summary>
		///         Datenbankspalte Homepage
		/// </summary>
		/// <remarks>Aufrufbare URL zur Homepage (Startseite) der Organisation</remarks>
		public string Homepage { get => this.v_Homepage._Value; set => this.v_Homepage._Value = value; }
		public UrlValue v_Homepage { get; }

		/// <summary>
		///         Datenbankspalte Domäne
		/// </summary>
		/// <remarks>Domäne oder Domänenfragmente zur eindeutigen Identifikation in URLs als Authority oder Host</remarks>
		public string Domäne { get => this.v_Domäne._Value; set => this.v_Domäne._Value = value; }
		public StringValue v_Domäne { get; }

		/// <summary>
		///         Datenbankspalte Anzeige
		/// </summary>
		/// <remarks>Eindeutige Objektinformation zur Anzeige in der UI</remarks>
		public string Anzeige { get => this.v_Anzeige._Value; set => this.v_Anzeige._Value = value; }
		public StringValue v_Anzeige { get; }

		#endregion

		#region Change management

		/// <summary>
		/// called if something has been changed.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Determines whether this instance or one of its values has been changed.
		/// </summary>
		public override bool IsAmended()
		{
			// The first amended value ends the check; a new value must be added here or its
			// changes will not count as amendments.
			if (base.IsAmended()) { return true;}
			if (this.v_Kurzform.IsAmended()) { return true;}
			if (this.v_Name.IsAmended()) { return true;}
			if (this.v_Homepage.IsAmended()) { return true;}
			if (this.v_Domäne.IsAmended()) { return true;}
			if (this.v_Anzeige.IsAmended()) { return true;}
			return false;
		}

		/// <summary>
		/// Resets the flag IsAmended to false for this instance and all of its compositions.
		/// and ObjectManager triggers the resetting of the transient keys of all values 
		/// of all objects to re-enable writing without keys when not all loaded.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			// Every value added in the constructor needs a Reinit call here, or its amended flag
			// survives a reset.
			this.v_Kurzform.Reinit();
			this.v_Name.Reinit();
			this.v_Homepage.Reinit();
			this.v_Domäne.Reinit();
			this.v_Anzeige.Reinit();
		}

		/// <summary>
		///  Called by WriteTransient* methods to initialize tansient values (typically Write is called instad of Update)
		/// </summary>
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
		}

		#endregion

		#region Update

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
    		base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the dictionary are assigned, so a partial row leaves the other
			// values untouched. AssignValueQuietly sets the value without raising a change
			// notification.
			if (value.ContainsKey("Kurzform")) { this.v_Kurzform.AssignValueQuietly(value["Kurzform"], "Kurzform"); }
			if (value.ContainsKey("Name")) { this.v_Name.AssignValueQuietly(value["Name"], "Name"); }
			if (value.ContainsKey("Homepage")) { this.v_Homepage.AssignValueQuietly(value["Homepage"], "Homepage"); }
			if (value.ContainsKey("Domäne")) { this.v_Domäne.AssignValueQuietly(value["Domäne"], "Domäne"); }
			if (value.ContainsKey("Anzeige")) { this.v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige"); }
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// The column names must match those passed to AddDbParameter in
			// AddUpdateCommandParameters, or the update statement and its parameters disagree.
			AddUpdateAssignment(assignments, "Kurzform");
			AddUpdateAssignment(assignments, "Name");
			AddUpdateAssignment(assignments, "Homepage");
			AddUpdateAssignment(assignments, "Domäne");
			AddUpdateAssignment(assignments, "Anzeige");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Keep this list in step with AddUpdateAssignments and with ColumnNames when a column
			// is added.
			AddDbParameter(parameters, "Kurzform", this.Kurzform);
			AddDbParameter(parameters, "Name", this.Name);
			AddDbParameter(parameters, "Homepage", this.Homepage);
			AddDbParameter(parameters, "Domäne", this.Domäne);
			AddDbParameter(parameters, "Anzeige", this.Anzeige);
		}

		#endregion

		#region Xml

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			StartQuietMode();
			try
			{
				// Unknown element names fall through the switch and are ignored, so XML with extra
				// elements still imports. A field whose element is absent keeps its current value.
				foreach (XmlNode child in node.ChildNodes)
				{
					string value = child.InnerText;
					// The Loid attribute is read for every child but no case below uses it.
					var loid = child.Attributes?["Loid"]?.Value;
					switch (child.Name)
					{
						// An empty or missing Loid element clears the Loid to null instead of
						// throwing; a non-empty string that is not a valid Guid makes the Guid
						// constructor throw.
						case "Loid": this.Loid = (String.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value)); break;
						case "Kurzform": this.Kurzform = value; break;
						case "Name": this.Name = value; break;
						case "Homepage": this.Homepage = value; break;
						case "Domäne": this.Domäne = value; break;
						case "Anzeige": this.Anzeige = value; break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		///		XML-Export des Datenobjektes (nach Write() aufzurufen!)
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Kurzform", this.Kurzform);
			writer.WriteElement("Name", this.Name);
			writer.WriteElement("Homepage", this.Homepage);
			writer.WriteElement("Domäne", this.Domäne);
			writer.WriteElement("Anzeige", this.Anzeige);
		}

		#endregion

		#region DataObject

		/// <summary>
		///		Die Wertinformation als serialisierbares Datenobjekt
		/// </summary>
		public DataObjects.Organisation ToDataObject()
		{
			// Carries the five base columns plus all five value fields, in the same set as
			// ColumnNames.
			return new DataObjects.Organisation()
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				Kurzform = this.Kurzform,
				Name = this.Name,
				Homepage = this.Homepage,
				Domäne = this.Domäne,
				Anzeige = this.Anzeige
			};
		}

		/// <summary>
		///		Aktualisierung der Wertinformation aus dem übergebenen Datenobjekt, 
		///		die anschließend nur noch mittels der UpdateDb-Methode gespeichert 
		///		zu werden braucht, um sich vollständig zu aktualisieren.
		/// </summary>
		/// <param name="from">
		///		Datenobjekt mit den zu übertragenden Informationen
		///		(sprich: Objekt mit den seit dem letzten Laden/Update
		///		vorgenommenen Änderungen)
		/// </param>
		public void UpdateFromDataObject(DataObjects.Organisation from)
		{
			// Id and SortKey are not taken from the data object, so the target keeps its own
			// identity and ordering; a null from throws.
			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
			this.Kurzform = from.Kurzform;
			this.Name = from.Name;
			this.Homepage = from.Homepage;
			this.Domäne = from.Domäne;
			this.Anzeige = from.Anzeige;
		}

		#endregion

		#endregion

		#region static methods

		public override string EntityName { get { return "Organisation"; } }
		public static readonly string TableName = "Organisation";
		/// <summary>
		/// Order and spelling must match the table columns; GetColumnNamesAsString builds the
		/// select list from this array.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn",  "SortKey", "Kurzform", "Name", "Homepage", "Domäne", "Anzeige"};
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn",  "SortKey", "Kurzform", "Name", "Homepage", "Domäne", "Anzeige"};
		public static readonly string[] CompositionPropertyNames = new string[] {  };
		/// <summary>
		/// Anzeige is the attribute that identifies an object, matching its use in ToString.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Anzeige";

		public static string GetColumnNamesAsString(string prefix)
		{
			// With prefix "x" this yields x.[Id], x.[Loid], … x.[Anzeige].
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static Organisation NewObject()
		{
			return Abstract.Object.NewObject<Organisation>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not an Abstract.Object gives a null id. Without an attribute name
			// all objects are listed; objects without an Id are skipped.
			var inverseId = (inverseAttributeTarget as Abstract.Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<Organisation>(inverseAttributeName, inverseId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => (x.ToString() + " " + x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		///     Convenience method to get all objects.
		/// </summary>
		public static IList<Organisation> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<Organisation>(settings);
		}

		/// <summary>
		///     Convenience method to get selectable objects.
		/// </summary>
		public static IList<Organisation> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most 10 rows, ordered by UpdatedOn then Id; the known-up-to condition
			// lets a caller page forward from the last row it saw. additionalJoins and
			// additionalConditions are inserted as raw SQL, and conditions must start with "and".
			return ObjectsUsingSql<Organisation>((@"select top 10
    " + GetColumnNamesAsString("x") + @" 
from 
    " + TableName + @" x
    " + additionalJoins + @"
where
    1=1
    " + additionalConditions + @"
    " + GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x") + @"
order by
    x.UpdatedOn asc,
    x.Id asc"));
		}

		public static Organisation ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<Organisation>(id, settings);
		}

		/// <summary>
		///     Convenience method to get the object via the "Loid".
		/// </summary>
		public static Organisation ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<Organisation>(loid, settings);
		}

		public static Organisation OwnObject()
		{
			return OwnObject<Organisation>();
		}

		public static IList<Organisation> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<Organisation>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A non-string value becomes null through the as cast.
			return BuildSelectStatement(typeof(Organisation), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return Abstract.Object.BuildSelectStatement(typeof(Organisation), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return Abstract.Object.BuildSelectStatement(typeof(Organisation), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Abstract.Object.BuildSelectStatement(typeof(Organisation), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array; null means no ordering.
			return Abstract.Object.BuildSelectStatement(typeof(Organisation), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return Abstract.Object.BuildSelectStatement(typeof(Organisation), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Abstract.Object.BuildSelectStatement(typeof(Organisation), condition, orderByColumns, tableNameInSql);
		}

		#endregion

    }
}
