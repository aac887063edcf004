/*
 * Defines the persisted fields Owner and Suchbegriff of an abstract VerwaltungVonBenutzerCore
 * object, plus two cached values derived from them: a User list filtered by Suchbegriff and a
 * display string built from that list's count. Reads, writes, copies and change checks go through
 * the v_Owner and v_Suchbegriff value wrappers created in the constructor, and the base Object
 * class drives them through its overridden hooks. The Anzeige and Benutzer caches are filled on
 * first access and stay until RefreshDynamicValues clears them. Static helpers forward to the
 * generic base queries with this type fixed.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;
using System.Xml;
using System.Data.Common;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects
{
	/// <summary>
	/// Holds no compositions: CompositionPropertyNames is empty and GetCompositionObjectsCount
	/// counts only the root.
	/// </summary>
	public abstract class VerwaltungVonBenutzerCoreBase : de.ixvivia.Charis.Objects.Abstract.Object // // Assist::VerwaltungVonBenutzerCore
	{
		public    static readonly string       TableName                     = "VerwaltungVonBenutzerCore";
		/// <summary>
		/// AddUpdateAssignments and AddUpdateCommandParameters write only Owner and Suchbegriff
		/// themselves, so these two columns must stay in step with them.
		/// </summary>
		public    static readonly string[]     ColumnNames                   = new string[] {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner","Suchbegriff"};
		public    static readonly string[]     AllColumnNames                = new string[] {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner","Suchbegriff"};
		public    static readonly string[]     CompositionPropertyNames      = new string[] {};
		public    static readonly string       IdentifyingAttributeName      = "";
		public override string        DbTableName
		{
			get { return "VerwaltungVonBenutzerCore"; }
		}

		
		/// <summary>
		/// Only "Benutzer" yields a new User; any other attribute name returns null.
		/// </summary>
		public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "Benutzer": return NewObject<User>();
				default:         return null;
			}
		}
/// <summary>
/// The three Benutzer actions pass the same attribute name to the administration and always return
/// null.
/// </summary>
public    virtual string        BenutzerAusBenutzerÖffnen(IObjectAdministration admin)
{
	admin.ActivateSelectedRow("Benutzer");
	return null;
}
public    virtual string        BenutzerInBenutzerAnlegen(IObjectAdministration admin)
{
	admin.AddRow("Benutzer", true);
	return null;
}
public    virtual string        BenutzerAusBenutzerLöschen(IObjectAdministration admin)
{
	admin.DeleteSelectedRow("Benutzer");
	return null;
}

/// <summary>
/// Both value wrappers are created here, and every accessor, change check and persistence hook
/// below depends on them.
/// </summary>
protected VerwaltungVonBenutzerCoreBase()
{
v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
v_Suchbegriff = new StringValue(this, "Suchbegriff");
}
		/// <summary>
		/// <c>Owner</c>: Der Eigentümer indem der <c>VerwaltungVonBenutzerCore</c> steht.
		/// </summary>
		public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User> v_Owner      { get; }
		
		/// <summary>
		/// <c>Owner</c>: Der Eigentümer indem der <c>VerwaltungVonBenutzerCore</c> steht.
		/// </summary>
		public User                               Owner                              { get => v_Owner._Value;       set { if (!object.Equals(v_Owner._Value, value)) v_Owner._Value = value;} }
		
		/// <summary>
		/// <c>Suchbegriff</c>.
		/// </summary>
		public de.ixvivia.Charis.Objects.Values.StringValue       v_Suchbegriff { get; }
		
		/// <summary>
		/// <c>Suchbegriff</c>.
		/// </summary>
		public string                             Suchbegriff                        { get => v_Suchbegriff._Value; set { v_Suchbegriff._Value = value;} }
		

		/// <summary>
		/// <c>Anzeige</c>, see <see cref="GetAnzeige"/>.
		/// </summary>
		public                                    string                             Anzeige
		{
			// A null result is not cached, so when GetAnzeige returns null because Benutzer is
			// null, every access calls it again.
			get 
			{
				if (anzeige != null)
					return anzeige;
				anzeige = GetAnzeige();
				return anzeige;
			}
		}
		
		protected             string                         anzeige                  ;

		/// <summary>
		/// Depends on Benutzer, so the first call here also runs the User query if that list is not
		/// cached yet.
		/// </summary>
		public virtual        string                             GetAnzeige()
		{
			return Benutzer?.Count.ToDisplayStringDe();
		}


		/// <summary>
		/// <c>Benutzer</c>, see <see cref="GetBenutzer"/>. Used for caching - will <b>not</b> work correctly for attributes whose value can be infuenced by calls to methods.
		/// </summary>
		public                                    IList<User>                   Benutzer
		{
			// Filled once by GetBenutzer and reused until RefreshDynamicValues sets the field back
			// to null; changing Suchbegriff alone does not refresh it.
			get => benutzer ??= GetBenutzer();
		}
		
		protected             IList<User>               benutzer                       ;

		public virtual        IList<User>                        GetBenutzer()
		{
			// With Suchbegriff "ann", the query keeps Users whose FirstName, LastName or UserName
			// contains ann; with null or empty it returns all Users, sorted by FirstName and then
			// LastName in both cases.
			string suchbegriffAsSqlString = Suchbegriff?.ToSqlString();
			string query =  string.IsNullOrEmpty(Suchbegriff) 
			                ? $"select x.* from [User] x order by x.FirstName, x.LastName"
			                : "select x.* from [User] x where x.FirstName like '%" + suchbegriffAsSqlString + "%' or x.LastName like '%" + suchbegriffAsSqlString + "%' or x.UserName like '%" + suchbegriffAsSqlString + "%'" + "order by x.FirstName, x.LastName";
			return ObjectsUsingSql<User>(query);
		}
		/// <summary>
		/// Returns the number of objects covered by this composed object, meaning the number of objects that will be copied by a deep copy and deleted by a deep delete.
		/// The root object itself is counted as 1.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			// Always 1, the root alone, because this type has no compositions to copy or delete.
			int value = 1;
			return value;
		}

		/// <summary>
		/// Copies all values from source to this object. Uses ignore casing setting from source object.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonBenutzerCore source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
		{
			// Reports one step for this object, which matches the count of 1 from
			// GetCompositionObjectsCount.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			// Quiet mode covers both assignments, and the finally block ends it even if one of
			// them throws; a null source sets both fields to null.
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
		/// Deeply loads all attributes of this object.
		/// </summary>
		public override void DeepLoad()
		{
			// Measures the whole load, including the base call, so LogDuration in the finally
			// block logs the elapsed time even when loading fails.
			var before = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
		{
			}
			finally
			{
				StopQuietMode();
				de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), before, ToString());
			}
		}




		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended()
		{
			// True as soon as the base object or either wrapper reports a change; otherwise false.
			if(base.IsAmended())
				return true;
			if(v_Owner.IsAmended())
				return true;
			if(v_Suchbegriff.IsAmended())
				return true;
			return false;
		}

		public override void ReinitValues()
		{
			// Resets the base values first and then both wrappers, so no field keeps an old state
			// after a reinit.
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

		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// Clears both caches so the next read of Anzeige or Benutzer runs GetAnzeige and
			// GetBenutzer again.
			anzeige = null;
			benutzer = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			
			// Only keys present in the dictionary are assigned, so a partial row leaves the other
			// field unchanged.
			if (value.ContainsKey("Owner"))
				v_Owner.AssignValueQuietly(value["Owner"],"Owner");
			if (value.ContainsKey("Suchbegriff"))
				v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"],"Suchbegriff");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);

					// Each assignment here needs a parameter of the same name in
					// AddUpdateCommandParameters.
					AddUpdateAssignment(assignments,"Owner");
					AddUpdateAssignment(assignments,"Suchbegriff");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);

					// Owner is stored by the referenced User's Id, not by the object.
					AddDbParameter(parameters,"Owner",v_Owner.Id);
					AddDbParameter(parameters,"Suchbegriff",Suchbegriff);
		}

		/// <summary>
		/// Updates the object from the specified <paramref name="node"/>, e.g., as it is produced by <see cref="WriteXml"/>.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				// Child elements are handled in document order, and element names with no matching
				// case are ignored, including Anzeige and Benutzer written by WriteXml.
				foreach (XmlNode f in node.ChildNodes)
				{
					var value = f.InnerText;
					var referenceValue = f.Attributes?["Loid"]?.Value;
					switch (f.Name)
					{
						// An empty Loid element sets Loid to null; the object is written to the
						// database at once, so fields from elements after it are assigned after
						// that write.
						case "Loid" : Loid = (!string.IsNullOrEmpty(value)) ? new System.Guid(value) : null;
						WriteToDatabase(true);
						break;
					// The Owner is found through the element's Loid attribute, not its text; a
					// missing or empty attribute sets Owner to null.
					case "Owner" : Owner = !string.IsNullOrEmpty(referenceValue) ? ObjectByValue<User>("Loid", Guid.Parse(referenceValue)) : null; break;
					case "Suchbegriff" : Suchbegriff = value; break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}		

		/// <summary>
		/// Writes the object to the specified <paramref name="writer"/> as a (sub) element.
		/// </summary>
		public override void WriteXml( XmlWriter writer)
		{
			base.WriteXml(writer);
				writer.WriteElement("Owner", Owner);
				writer.WriteElement("Suchbegriff", Suchbegriff);
				// Reading Anzeige and Benutzer here can run the User query if they are not cached
				// yet.
				writer.WriteElement("Anzeige", Anzeige);
				writer.WriteElement("Benutzer", Benutzer?.Select(x=>(Charis.Objects.Abstract.Object) x).ToArray());
		}

		/// <summary>
		/// Returns the Data Transfer Object representing this object.
		/// </summary>
		public DataObjects.VerwaltungVonBenutzerCore ToDataObject()
		{
			// Owner becomes the User's Loid, and Benutzer becomes a list of Loids that skips Users
			// without one; a null Benutzer list stays null.
			var result = new DataObjects.VerwaltungVonBenutzerCore{Id = Id,Loid = Loid,CreatedOn = CreatedOn,UpdatedOn = UpdatedOn,SortKey = SortKey};
		    result.Owner = (Owner as de.ixvivia.Charis.Objects.Abstract.Object)?.Loid;
		    result.Suchbegriff = Suchbegriff;
		    result.Anzeige = Anzeige;
			result.Benutzer = Benutzer?.Where(x=>x.Loid != null).Select(x=>x.Loid.Value).ToList();
			return result;
		}
		/// <summary>
		/// (Re-)Initializes this object using the specified data transfer object.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonBenutzerCore from)
		{
			// Id and SortKey are not read from the data object, and Anzeige and Benutzer are
			// derived values and not assigned here.
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			// Owner is looked up by Loid, so a Loid with no stored User gives whatever
			// ObjectByLoid returns.
			Owner = ObjectByLoid<de.ixvivia.Assist.Objects.Objects.User>(from.Owner);
			Suchbegriff = from.Suchbegriff;
		}

		public override string            EntityName                => @"Verwaltung von Benutzer (Core)";
		
		/// <summary>
		/// Creates new object which does not own a reference to its database connection settings object. Changes made to the database connection settings do <b>not</b> affect it.
		/// </summary>
		public static VerwaltungVonBenutzerCore NewObject()
		{
			return NewObject<VerwaltungVonBenutzerCore>();
		}
		public static        string               GetColumnNamesAsString(string prefix)
		{
			// With prefix "x" each column becomes x.[Id], x.[Loid] and so on, joined by
			// ToCommaSeparatedString.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}


		/// <summary>
		/// Returns a dictionary that maps all <c>VerwaltungVonBenutzerCore</c> objects by their <c>Id</c>.
		/// If an attribute name is specified only the objects are used where the corresponding attribute references the specified target object.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget=null)
		{
			// Without an attribute name all objects are used; otherwise only those whose attribute
			// holds the target's Id, and that Id is null when the target is not an Object.
			var targetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			// Objects without an Id are skipped; each key joins ToString() and the technical Id
			// text with a space, and each value is the Id.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() :  ObjectsByValue(inverseAttributeName,targetId))
			.Where(x=>x.Id!=null).ToDictionary(x=>x.ToString() + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
		}
		public static IList<VerwaltungVonBenutzerCore> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<VerwaltungVonBenutzerCore>(settings);
		}


		public static IList<VerwaltungVonBenutzerCore> AllObjects( string additionalJoins,  string additionalConditions,DateTime? knownUpTo,int? knownUpToId)
		{
			// Returns at most 10 rows; the caller's joins and conditions go in as raw SQL text,
			// and rows are sorted by UpdatedOn with Id as the tie-breaker.
			var query = $@"select top 10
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
			return ObjectsUsingSql<VerwaltungVonBenutzerCore>(query);
		}

		/// <summary>
		/// Returns an existing <c>VerwaltungVonBenutzerCore</c> object whose <c>Id</c> matches the given values if it exists, otherwise, if there is no such <c>VerwaltungVonBenutzerCore</c> object, null is returned. The settings provided are used to establish the database connection.
		/// </summary>
		public static VerwaltungVonBenutzerCore ObjectById(int? id,DatabaseSettings settings = null)
		{
			return ObjectById<VerwaltungVonBenutzerCore>(id, settings);
		}

		/// <summary>
		/// Returns an existing <c>VerwaltungVonBenutzerCore</c> object whose <c>Loid</c> matches the given values if it exists, otherwise, if there is no such <c>VerwaltungVonBenutzerCore</c> object, null is returned. The settings provided are used to establish the database connection.
		/// </summary>
		public static VerwaltungVonBenutzerCore ObjectByLoid(Guid? loid,DatabaseSettings settings = null)
		{
			return ObjectByLoid<VerwaltungVonBenutzerCore>(loid, settings);
		}
		public static VerwaltungVonBenutzerCore OwnObject()
		{
			return OwnObject<VerwaltungVonBenutzerCore>();
		}
		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}
		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}
		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}
		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}
		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}
		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}
		public static IList<VerwaltungVonBenutzerCore> ObjectsUsingSql(string sql,DatabaseSettings settings=null)
		{
			return ObjectsUsingSql<VerwaltungVonBenutzerCore>(sql, settings);
		}
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// Non-string values become null through the as cast before the LikeCondition is built.
			return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore),new LikeCondition(columnName, value as string), false);
		}
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), new EqualCondition(new EqualColumn(columnName), value),false);
		}
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, (OrderByColumn)null,false);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, (string)null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array, and null stays null.
			return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns == null ? null : new[] {orderByColumns}, name, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, (string)null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, tableNameInSql, false);
		}
	}
}
