/*
 * Defines the abstract persistent base for records in the VerwaltungVonOrganisationen table. Each
 * record holds an owning User reference and a search string as tracked value wrappers, plus two
 * derived values, a display text and a list of Organisation, which subclasses compute and this
 * class caches until RefreshDynamicValues clears them. The overrides extend the base object's
 * lifecycle: loading from persisted dictionaries, building SQL update assignments and parameters,
 * checking for amendments, reading and writing XML, and converting to and from a flat data object
 * that carries references as Loids. Static helpers route the generic base queries and select
 * builders to the concrete VerwaltungVonOrganisationen type.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
	public abstract class VerwaltungVonOrganisationenBase : Charis.Objects.Abstract.Object
	{

		public ReferenceByIdValue<User> v_Owner { get; }

		public User Owner
		{
			get => v_Owner._Value;

			set
			{
				// The value is assigned only when it differs by Equals, so setting the same user
				// again leaves the wrapper untouched.
				if (!Equals(v_Owner._Value, value))
				   v_Owner._Value = value;
			}
			
		}

		public StringValue v_Suchbegriff { get; }

		public string Suchbegriff
		{
			get => v_Suchbegriff._Value;

			set => v_Suchbegriff._Value = value;
			
		}


		/// <summary>
		/// Caches the result of GetAnzeige, with null meaning not yet computed; if GetAnzeige
		/// itself returns null, every read calls it again.
		/// </summary>
		protected string anzeige;
		public string Anzeige
		{
			get
			{
				if (anzeige != null) return anzeige;

				anzeige = GetAnzeige();

				return anzeige;
			}
		}

		public abstract string GetAnzeige();

		/// <summary>
		/// Caches the result of GetOrganisationen, with the same null handling as anzeige.
		/// </summary>
		protected IList<Organisation> organisationen;
		public IList<Organisation> Organisationen
		{
			get { return organisationen ?? (organisationen = GetOrganisationen()); }
		}

		public abstract IList<Organisation> GetOrganisationen();

		public override string DbTableName => nameof(VerwaltungVonOrganisationen);

		/// <summary>
		/// Only the Organisationen attribute yields a new Organisation; any other name returns
		/// null.
		/// </summary>
		public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			if (attributeName == nameof(Organisationen)) return NewObject<Organisation>();
								
			return null;
		}

		/// <summary>
		/// Each row command here forwards to the administration for the Organisationen list and
		/// returns null.
		/// </summary>
		public virtual string OrganisationAusOrganisationenÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow(nameof(Organisationen));

			return null;
		}

		public virtual string OrganisationInOrganisationenAnlegen(IObjectAdministration admin)
		{
			admin.AddRow(nameof(Organisationen), true);

			return null;
		}

		public virtual string OrganisationAusOrganisationenLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow(nameof(Organisationen));

			return null;
		}

		public virtual string OrganisationAusOrganisationenNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow(nameof(Organisationen));

			return null;
		}

		public virtual string OrganisationAusOrganisationenNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow(nameof(Organisationen));

			return null;
		}

		public int GetCompositionObjectsCount() => 1;

		/// <summary>
		/// Progress is reported before copying, using the source's text. The base then copies the
		/// common fields, and the two own values are assigned in quiet mode. The finally block ends
		/// quiet mode even if an assignment throws. With a null source, Owner and Suchbegriff
		/// become null.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonOrganisationen source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);

			StartQuietMode();
			try
			{
				Owner = source?.Owner;
				Suchbegriff = source?.Suchbegriff;			
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Reading each property forces its value to load, and the results are discarded. Anzeige
		/// and Organisationen are not read here, so they stay lazy. The duration is logged in the
		/// finally block against tStart, so it is recorded even when loading fails.
		/// </summary>
		public override void DeepLoad()
		{
			var tStart = DateTime.Now;


			base.DeepLoad();

			StartQuietMode();
			try
			{
				_ = Id.HasValue;
				_ = Loid.HasValue;
				_ = CreatedOn.HasValue;
				_ = UpdatedOn.HasValue;
				_ = SortKey.HasValue;
				_ = Owner;
				_ = Suchbegriff;
			}
			finally
			{
				StopQuietMode();
				MethodBase.GetCurrentMethod()?.LogDuration(tStart, ToString());
			}
		}
		
		/// <summary>
		/// The wrappers are bound to this object under the property names, and those names serve as
		/// the keys and columns in the persistence methods below.
		/// </summary>
		protected VerwaltungVonOrganisationenBase()
		{
			v_Owner = new ReferenceByIdValue<User>(this, nameof(Owner), false);
			v_Suchbegriff = new StringValue(this, nameof(Suchbegriff));
		}

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Returns true as soon as the base or either wrapper reports a change, checking in that
		/// order.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_Owner.IsAmended()) return true;
			if (v_Suchbegriff.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
			v_Suchbegriff.Reinit();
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

		/// <summary>
		/// Clearing both caches makes the next read of Anzeige or Organisationen recompute its
		/// value.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			anzeige = null;
			organisationen = null;
		}

		/// <summary>
		/// Only keys present in the dictionary are applied, so an absent key keeps the current
		/// value; the assignment is quiet.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			if (value.ContainsKey(nameof(Owner))) v_Owner.AssignValueQuietly(value[nameof(Owner)], nameof(Owner));
			if (value.ContainsKey(nameof(Suchbegriff))) v_Suchbegriff.AssignValueQuietly(value[nameof(Suchbegriff)], nameof(Suchbegriff));
		}

		/// <summary>
		/// The column names added here must match the parameter names added in
		/// AddUpdateCommandParameters.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, nameof(Owner));
			AddUpdateAssignment(assignments, nameof(Suchbegriff));
		}

		protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Owner is stored by the referenced user's Id, not by the object itself.
			AddDbParameter(parameters, nameof(Owner), v_Owner.Id);
			AddDbParameter(parameters, nameof(Suchbegriff), Suchbegriff);
		}

		/// <summary>
		/// Loid is taken from element text only when that text is non-empty. Owner is taken from
		/// the element's Loid attribute and resolved through ObjectByValue. Suchbegriff is taken as
		/// plain text. Unknown element names fall through the switch and are ignored. Malformed
		/// Guid text makes the Guid constructor or Guid.Parse throw, and quiet mode is still ended
		/// in finally.
		/// </summary>
		public override void UpdateFromXml(System.Xml.XmlNode node)
		{
			base.UpdateFromXml(node);

			StartQuietMode();
			try
			{
				foreach (System.Xml.XmlNode child in node.ChildNodes)
				{
					string value = child.InnerText;
					string loidString = child.Attributes?["Loid"]?.Value;
					switch (child.Name)
					{
						case "Loid":
							if (!string.IsNullOrEmpty(value))
								Loid = new Guid(value);
							continue;
						case "Owner":
							// A missing or empty Loid attribute clears Owner.
							Owner = string.IsNullOrEmpty(loidString) ? null : ObjectByValue<User>("Loid", Guid.Parse(loidString));
							continue;
						case "Suchbegriff":
							Suchbegriff = value;
							continue;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Writing Anzeige and Organisationen computes them if they are not cached. UpdateFromXml
		/// never reads these two back.
		/// </summary>
		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("Suchbegriff", Suchbegriff);
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Organisationen", Organisationen?.Select(x => (x as Charis.Objects.Abstract.Object)).ToArray());
		}

		/// <summary>
		/// References are exported as Loids. Organisations without a Loid are dropped: for three
		/// organisations of which one has no Loid, the list holds two Guids.
		/// </summary>
		public DataObjects.VerwaltungVonOrganisationen ToDataObject()
		{
			var result = new DataObjects.VerwaltungVonOrganisationen() 
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};
			
			result.Owner = Owner?.Loid;
			result.Suchbegriff = Suchbegriff;
			result.Anzeige = Anzeige;
			result.Organisationen = Organisationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			return result;
		}

		/// <summary>
		/// Id, SortKey, Anzeige and Organisationen are not taken from the data object. Owner is
		/// resolved by its Loid.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonOrganisationen from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
						
			Owner = ObjectByLoid<User>(from.Owner);
			Suchbegriff = from.Suchbegriff;
		}		

		public override string EntityName => "Verwaltung von Organisationen";

		/// <summary>
		/// Each column name is prefixed and bracketed, so the prefix x gives x.[Id], x.[Loid], and
		/// so on through x.[Suchbegriff], joined by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
			=> ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		
		public static VerwaltungVonOrganisationen NewObject() => NewObject<VerwaltungVonOrganisationen>();
		
		/// <summary>
		/// Without an inverse attribute name, all objects are used; otherwise, only those whose
		/// column equals the target's Id. Objects without an Id are skipped. Keys combine ToString
		/// with the technical Id text, and ToDictionary throws if two keys are equal.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var inverseAttributeId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<VerwaltungVonOrganisationen>(inverseAttributeName, inverseAttributeId))
				.Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static readonly string TableName = "VerwaltungVonOrganisationen";

		// the list of columns is kept here as an easily
		// addressable array of strings as a basis for 
		// dynamically generated object handling code

		public static readonly string[] ColumnNames
			= { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff" };

		/// <summary>
		/// AllColumnNames holds the same seven names as ColumnNames.
		/// </summary>
		public static readonly string[] AllColumnNames
			= { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff" };
		
		public static readonly string[] CompositionPropertyNames
			= {  };

		public static readonly string IdentifyingAttributeName = "";

		public static IList<VerwaltungVonOrganisationen> AllObjects(DatabaseSettings settings = null) => AllObjects<VerwaltungVonOrganisationen>(settings);

		/// <summary>
		/// Returns at most ten rows. additionalJoins and additionalConditions are inserted
		/// verbatim, and the conditions follow "1=1", so they must begin with a connective such as
		/// "and". Rows are ordered by UpdatedOn and then Id, and the knownUpTo and knownUpToId pair
		/// is turned into a further condition by GetKnownUpToSqlCondition.
		/// </summary>
		public static IList<VerwaltungVonOrganisationen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		=>
			ObjectsUsingSql<VerwaltungVonOrganisationen>(
				$"select top 10\r\n"
				+ $"    {GetColumnNamesAsString("x")} \r\n"
				+ $"from \r\n"
				+ $"    {TableName} x\r\n"
				+ $"    {additionalJoins}\r\n"
				+ $"where\r\n"
				+ $"    1=1\r\n"
				+ $"    {additionalConditions}\r\n"
				+ $"    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\n"
				+ $"order by\r\n"
				+ $"    x.UpdatedOn asc,\r\n"
				+ $"    x.Id asc");

		public static VerwaltungVonOrganisationen ObjectById(int? id, DatabaseSettings settings = null)
			=> ObjectById<VerwaltungVonOrganisationen>(id, settings);
		
		public static VerwaltungVonOrganisationen ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
			=> ObjectByLoid<VerwaltungVonOrganisationen>(loid, settings);
					
		public static VerwaltungVonOrganisationen OwnObject() => OwnObject<VerwaltungVonOrganisationen>();

		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, bool? value) =>
			ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, Guid? value) =>
			ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, DateTime? value) =>
			ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, int? value) =>
			ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, decimal? value) =>
			ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, string value) =>
			ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);

		public static IList<VerwaltungVonOrganisationen> ObjectsUsingSql(string sql, DatabaseSettings settings = null) =>
			ObjectsUsingSql<VerwaltungVonOrganisationen>(sql, settings);


		/// <summary>
		/// A value that is not a string reaches LikeCondition as null.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
			=> BuildSelectStatement(typeof (VerwaltungVonOrganisationen),
			                        new LikeCondition(columnName, value as string));

		public static string BuildSelectStatement(string columnName, object value)
			=> BuildSelectStatement(typeof (VerwaltungVonOrganisationen),
			                        new EqualCondition(new EqualColumn(columnName), value));

		public static string BuildSelectStatement(SqlCondition condition)
			=> BuildSelectStatement(typeof (VerwaltungVonOrganisationen), condition, (OrderByColumn)null);

		public static string BuildSelectStatement(SqlCondition condition,
		                                          OrderByColumn orderByColumns)
			=> BuildSelectStatement(typeof (VerwaltungVonOrganisationen), condition, orderByColumns, (string)null);

		/// <summary>
		/// A single order column is wrapped in a one-element array, and a null one stays null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition,
		                                          OrderByColumn orderByColumns,
		                                          string name)
			=> BuildSelectStatement(typeof (VerwaltungVonOrganisationen), condition,
			                        orderByColumns == null ? null : new[] { orderByColumns }, name);

		public static string BuildSelectStatement(SqlCondition condition,
		                                          IList<OrderByColumn> orderByColumns)
			=> BuildSelectStatement(typeof (VerwaltungVonOrganisationen), condition, orderByColumns, (string)null);

		public static string BuildSelectStatement(SqlCondition condition,
		                                          IList<OrderByColumn> orderByColumns,
		                                          string tableNameInSql)
			=> BuildSelectStatement(typeof (VerwaltungVonOrganisationen), condition, orderByColumns, tableNameInSql);

	}
}
