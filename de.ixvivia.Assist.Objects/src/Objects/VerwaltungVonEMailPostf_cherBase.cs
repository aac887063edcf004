using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Assist.Objects.DataObjects;
using Object =de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Conf;
namespace de.ixvivia.Assist.Objects.Objects
{
	/// <summary>
	/// Stored record holding the Owner reference to a User and exposing the list of e-mail
	/// mailboxes. Column lists, XML import and export and data object conversion must all be kept
	/// in step when a column is added.
	/// </summary>
	public abstract class VerwaltungVonEMailPostfächerBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		public override string DbTableName
		{
			get { return "VerwaltungVonEMailPostfächer"; }
		}

		/// <summary>
		/// Tells the framework which object type to create when a row is added to the named
		/// attribute. Any other name yields null.
		/// </summary>
		public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			switch(attributeName)
			{
				case "EMailPostfächer": return NewObject<EMailPostfach>();
				default: return null;
			}
		}
			#region EMailPostfächer

		/// <summary>
		/// The admin actions below all address the "EMailPostfächer" attribute by name. That name
		/// must match the case in AddObjectFor and the XML element name. Each action returns null.
		/// </summary>
		public virtual string EMailPostfachAusEMailPostfächerÖffnen(Charis.Interfaces.IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("EMailPostfächer");
			return null;
		}

		public virtual string EMailPostfachInEMailPostfächerAnlegen(Charis.Interfaces.IObjectAdministration admin)
		{
			admin.AddRow("EMailPostfächer", true);
			return null;
		}

		public virtual string EMailPostfachAusEMailPostfächerLöschen(Charis.Interfaces.IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("EMailPostfächer");
			return null;
		}

		public virtual string EMailPostfachAusEMailPostfächerNachOben(Charis.Interfaces.IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("EMailPostfächer");
			return null;
		}

		public virtual string EMailPostfachAusEMailPostfächerNachUnten(Charis.Interfaces.IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("EMailPostfächer");
			return null;
		}
			#endregion
			#region  compositions and delete behaviour
		public int GetCompositionObjectsCount()
		{
			int result=1;
			return result;
		}


		/// <summary>
		/// The base copy runs first. Owner is then assigned in quiet mode, so the assignment does
		/// not raise change notifications. A null source clears the owner.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonEMailPostfächer source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);

			StartQuietMode();
			try
			{
				Owner = source?.Owner;
			}
			finally
			{
				StopQuietMode();
			}
		}
		public override void DeepLoad()
		{
			var startTime = DateTime.Now;
			base.DeepLoad();

			StartQuietMode();
			try
			{
				if(!Id.HasValue){}
				if(!Loid.HasValue){}
				if(!CreatedOn.HasValue){}
				if(!UpdatedOn.HasValue){}
				if(!SortKey.HasValue){}
				if(Owner==null){}
			}
			finally
			{
				StopQuietMode();
				// Runs in the finally block, so the duration is logged even when loading throws.
				Charis.Conf.Tracing.Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), startTime, ToString());
			}
		}
			#endregion
		
		
		
		#region constructors, attributes and default values
		protected VerwaltungVonEMailPostfächerBase()
		{
			// The owner reference is created once here and is exposed read-only through v_Owner.
			// The Owner property reads and writes through it.
			v_Owner=new ReferenceByIdValue<User>(this, "Owner", false);
		}

		
		///<summary>Der zugehörige Datenbankwert für <see cref="Owner"></see></summary>
		public User			Owner
		{
		    get => v_Owner._Value;
		    set {
		        // Assigning only on change prevents an unchanged value from being marked as
		        // amended.
		        if (!Equals(v_Owner._Value, value)) v_Owner._Value = value;
		    }
		}

		public  ReferenceByIdValue<User>			v_Owner{ get;}
		

		protected IList<EMailPostfach>		eMailPostfächer;
		public IList<EMailPostfach>		EMailPostfächer
		{
			// Loaded on first read and cached until RefreshDynamicValues clears it. The query is
			// EMailPostfach.AllObjects(DbSettings) with no owner filter, so the list holds every
			// mailbox in that database, not only those tied to this record.
			get { return eMailPostfächer ?? (eMailPostfächer = EMailPostfach.AllObjects(DbSettings)); }
		}
	
		#endregion
		#region Methods	
		#region Value methods
		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended()
		{
			if(base.IsAmended()) return true;
			if(v_Owner.IsAmended()) return true;
			return false;
		}

		/// <see cref="Charis.Objects.Abstract.Object.ReinitValues"/>
		public override void ReinitValues()
		{
			base.ReinitValues();

			v_Owner.Reinit();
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

			// Dropping the cached list makes the next read of EMailPostfächer query the database
			// again, so a refresh picks up mailboxes added or removed elsewhere.
			eMailPostfächer=null;
		}
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// A missing "Owner" key leaves the current owner untouched, so a partial value set
			// does not clear it.
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}
		 
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Saved as the referenced user's Id, so the Owner column holds an Id, while XML and
			// the data object carry the Loid.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}
		
		#endregion
		
		#region XmlReader
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			StartQuietMode();
			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					var value = childNode.InnerText;
					var attribute = childNode.Attributes?["Loid"]?.Value;
					switch (childNode.Name)
					{
						// The Loid element triggers an immediate WriteToDatabase(true), so the
						// record is stored as soon as its Loid is read, before any later elements
						// are applied. An empty value sets Loid to null. A value that is not a
						// valid Guid throws, and StopQuietMode still runs in the finally block.
						case "Loid": Loid = (string.IsNullOrEmpty(value) ? null : new Guid?(new Guid(value))); WriteToDatabase(true); break;
						// Owner is read from the element's Loid attribute, not its inner text. A
						// missing or empty attribute clears the owner. A value that is not a valid
						// Guid makes Guid.Parse throw.
						case "Owner": Owner = (string.IsNullOrEmpty(attribute) ? null : ObjectByValue<User>("Loid", Guid.Parse(attribute))); break;
						// Mailbox elements are matched but ignored on import, even though WriteXml
						// writes them. A round trip through XML therefore restores the owner but
						// not the mailbox list.
						case "EMailPostfächer":
							break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}
		#endregion
		#region XmlWriter
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("EMailPostfächer", EMailPostfächer?.Select(x => (Object)x).ToArray());
		}
		public DataObjects.VerwaltungVonEMailPostfächer ToDataObject()
		{
			var result=new DataObjects.VerwaltungVonEMailPostfächer()
			{
				Id=Id,
				Loid=Loid,
				CreatedOn=CreatedOn,
				UpdatedOn=UpdatedOn,
				SortKey=SortKey
			};
			result.Owner=Owner?.Loid;
			// Only mailboxes that already have a Loid are exported, so unsaved entries drop out of
			// the list. For example, three mailboxes of which one has no Loid yield a list of two
			// Guids.
			result.EMailPostfächer=EMailPostfächer?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			return result;
		}

		/// <summary>
		/// Id and SortKey are not taken from the data object, so the local values stay as they are.
		/// Only Loid, the timestamps and the owner are copied.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonEMailPostfächer from)
		{
			Loid=from.Loid;
			CreatedOn=from.CreatedOn;
			UpdatedOn=from.UpdatedOn;
			
			// The owner is resolved by Loid, so the referenced User must already exist locally for
			// the reference to be set.
			Owner = ObjectByLoid<User>(from.Owner);
		}
		#endregion
		
		#region access methods
		public override string EntityName 
		{
		    get { return "Verwaltung von E-Mail-Postfächer"; }
		}
		

		public static readonly string TableName = "VerwaltungVonEMailPostfächer";
		// for queries in join statements to avoid name conflicts
		public static readonly string[] ColumnNames =
		{
		    "Id",
		    "Loid",
		    "CreatedOn",
		    "UpdatedOn",
		    "SortKey",
		    "Owner"  // references User 
		};
		public static string GetColumnNamesAsString(string prefix)
		{
		    // With prefix "x", this gives "x.[Id], x.[Loid], …, x.[Owner]".
		    return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}
		public static readonly string[] CompositionPropertyNames = new string[] { };
		
		public static readonly string	IdentifyingAttributeName	= "";
		public static readonly string[] AllColumnNames =
		{
		    "Id",
		    "Loid",
		    "CreatedOn",
		    "UpdatedOn",
		    "SortKey",
		    "Owner"
		};
// create a new instance of the class implemented
		public static VerwaltungVonEMailPostfächer NewObject()
		{
		    return NewObject<VerwaltungVonEMailPostfächer>();
		}		
//maps the IDs containing in the special_key to the default key (id)
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
		    var targetObject = inverseAttributeTarget as Object;
		    var targetId = targetObject?.Id;
		    return
		        (String.IsNullOrEmpty(inverseAttributeName)
		            ? AllObjects<VerwaltungVonEMailPostfächer>()
		            : ObjectsByValue<VerwaltungVonEMailPostfächer>(inverseAttributeName, targetId))
		        .Where(x => x.Id.HasValue)
		        .ToDictionary(x => (String)string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault());
		}
    
		// all objects of a table, useful for datatools and some controls 
		public static IList<VerwaltungVonEMailPostfächer> AllObjects(DatabaseSettings settings = null)
		{
		    return AllObjects<VerwaltungVonEMailPostfächer>(settings);
		}
		
		public static IList<VerwaltungVonEMailPostfächer> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
		    // Returns at most 10 rows per call, ordered by UpdatedOn and then Id. Together with
		    // the known-up-to condition, this lets callers page forward by passing the last
		    // UpdatedOn and Id they received. additionalJoins and additionalConditions are
		    // inserted into the SQL text unchanged, so any condition must begin with its own
		    // "and". The "1=1" lets every appended condition start that way.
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
		    return ObjectsUsingSql<VerwaltungVonEMailPostfächer>(sql);
		}
	       
		// returns an instance of the dataobject defined by the id
		public static VerwaltungVonEMailPostfächer ObjectById(int? id, DatabaseSettings settings = null)
		{
		    return ObjectById<VerwaltungVonEMailPostfächer>(id, settings);
		}

		// returns an instance of the dataobject defined by the loid
		public static VerwaltungVonEMailPostfächer ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
		    return ObjectByLoid<VerwaltungVonEMailPostfächer>(loid, settings);
		}

		//returns the object representing the application configuration data
		public static VerwaltungVonEMailPostfächer OwnObject()
		{
		    return OwnObject<VerwaltungVonEMailPostfächer>();
		}
		
		// returns an IList<T> ordered by SortKey with instances of the class stored in the database row defined by columnName and value
		public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, bool? value)
		{
		    return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
		}
		 
		public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, Guid? value)
		{
		    return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
		}
		 
		public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, DateTime? value)
		{
		    return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
		}
		 
		public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, int? value)
		{
		    return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
		}
		 
		public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, decimal? value)
		{
		    return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
		}
		 
		public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, string value)
		{
		    return ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
		}

		// returns an IList<T> /w instances of the class defined by sql
		public static IList<VerwaltungVonEMailPostfächer> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
		    return ObjectsUsingSql<VerwaltungVonEMailPostfächer>(sql, settings);
		}
		
		//builds the statment using like
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
		    return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), new LikeCondition(columnName, value as string), false);
		}

		//builds the statment equal
		public static string BuildSelectStatement(string columnName, object value)
		{
		    return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), new EqualCondition(new EqualColumn(columnName), value), false);
		}        

		/// <summary>
		/// This method returns a SQL SELECT statement for a given condition
		/// </summary>
		/// <param name="condition">The condition for the SQL statement.</param>
		/// <returns></returns>
		public static string BuildSelectStatement(SqlCondition condition)
		{
		    return  BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, (OrderByColumn)null, false);
		}

		/// <summary>
		/// This method returns a SQL SELECT statement for a given condition and 
		/// ordered by a given OrderByColumn.
		/// </summary>
		/// <param name="condition">The condition for the SQL statement.</param>
		/// <param name="orderByColumns">The OrderByClolum to order ascending or descending</param>
		/// <returns></returns>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
		    return  BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
		    return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns == null ? null : new [] { orderByColumns }, name, false);
		}

		/// <summary>
		/// This method returns a SQL SELECT statement for a given condition and 
		/// ordered by a given OrderByColumn.
		/// </summary>
		/// <param name="condition">The condition for the SQL statement.</param>
		/// <param name="orderByColumns">The IList of OrderByColumn to order ascending or descending</param>
		/// <returns></returns>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
		    return  BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns, null, false);
		}

		/// <summary>
		/// This method returns a SQL SELECT statement for a given condition and 
		/// ordered by a given OrderByColumn.
		/// </summary>
		/// <param name="condition">The condition for the SQL statement.</param>
		/// <param name="orderByColumns">The IList of OrderByColumn to order ascending or descending</param>
		/// <param name="tableNameInSql">The tablename to be used for class. Needed to avoid name conflicts during joins</param>
		/// <returns></returns>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
		    return  BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns, tableNameInSql, false);
		}
		#endregion
		#endregion
		
			
	}
}
