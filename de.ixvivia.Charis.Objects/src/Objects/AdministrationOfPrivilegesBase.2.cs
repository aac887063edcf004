/*
 * Base class for a stored "AdministrationOfPrivileges" row whose only column beyond the common
 * ones is Owner, a User reference held in v_Owner. The Object hook overrides add Owner to change
 * tracking, to the update SQL and parameters, and to XML import and export. Privileges is a list
 * cached on this object and loaded from every Privilege in DbSettings; it is not filtered by this
 * row. The admin actions pass row operations on the "Privileges" attribute to
 * IObjectAdministration. The static members wrap the generic Object lookups and SQL builders with
 * this type fixed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Values;
using System.Xml;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Charis.Objects.Objects
{

	public abstract class AdministrationOfPrivilegesBase : Object
	{
        public static readonly string TableName = "AdministrationOfPrivileges";
        /// <summary>
        /// ColumnNames feeds GetColumnNamesAsString and so the select list of the paged AllObjects
        /// query; AllColumnNames holds the same six names.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] CompositionPropertyNames = { };
		public static readonly string IdentifyingAttributeName = "";

		/// <summary>
		/// Null means not yet loaded: the Privileges getter fills it on first read, and
		/// RefreshDynamicValues sets it back to null.
		/// </summary>
		protected IList<Privilege> privileges;

		public override string DbTableName => "AdministrationOfPrivileges";

        /// <summary>
        /// Acts on the row selected under "Privileges" in admin and returns null; the create,
        /// delete and move actions below follow the same pattern.
        /// </summary>
        public virtual string OpenPrivilege(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Privileges");
            return null;
        }

        public virtual string CreatePrivilege(IObjectAdministration admin)
        {
            admin.AddRow("Privileges", true);
            return null;
        }
	    
	    #region asList...
	    

		#endregion 
		
		/// <summary>
		/// Returns a new Privilege only for "Privileges"; any other name, and null, goes to default
		/// and yields null.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
		    switch (attributeName)
		    {		        case "Privileges": return NewObject<Privilege>();
                default: return null;
		    }
		}

		public virtual string DeletePrivilege(IObjectAdministration admin)
		{
		    admin.DeleteSelectedRow("Privileges");
		    return null;
		}		public virtual string MoveUpPrivilege(IObjectAdministration admin)
		{
		    admin.MoveUpSelectedRow("Privileges");
			return null;
		}
		public virtual string MoveDownPrivilege(IObjectAdministration admin)
		{
		    admin.MoveDownSelectedRow("Privileges");
			return null;
		}
		
		/// <summary>
		/// Returns a fixed 1 whatever the object's state.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
  			var result = 1;			
			return result;		
		}

		
		/// <summary>
		/// This method creates a deep copy of the given source.
		/// This assumes that this is a freshly created object.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="progressObserver"></param>
		public virtual void DeepCopyFrom(AdministrationOfPrivileges source, ProgressObserver progressObserver = null)
		{
		    // Progress is reported before anything is copied; a null observer is skipped, and a
		    // null source gives a null message.
		    progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);

			// StopQuietMode sits in finally, so an exception during the assignment still ends the
			// quiet mode started here.
			StartQuietMode();

			try
			{

		        // With a null source, Owner becomes null.
		        Owner = source?.Owner;
		    }
		    finally
		    {
                StopQuietMode();
            }
		}

		public override void DeepLoad()
		{
		    // base.DeepLoad runs before the try, so if it throws, quiet mode never starts and no
		    // duration is logged.
		    DateTime startTime = DateTime.Now;

                base.DeepLoad();
                
                StartQuietMode();
                try
                {
                    if (Id == null) { /* prevent warning */ }
                    if (Loid == null) { /* prevent warning */ }
                    if (CreatedOn == null) { /* prevent warning */ }
                    if (UpdatedOn == null) { /* prevent warning */ }
                    if (SortKey == null) { /* prevent warning */ }
                    if (Owner == null) { /* prevent warning */ }
                    
                    
                
                }
                finally
                {
                    StopQuietMode();
                    Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), startTime, this.ToString());
                }
	    }




        public static string GetColumnNamesAsString(string prefix)
        {
            // Each column name is wrapped in brackets behind the prefix and the results are joined
            // by ToCommaSeparatedString; for prefix "x" the name "Owner" becomes x.[Owner].
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }


				protected AdministrationOfPrivilegesBase()
			{
    				    	      // v_Owner is created here with the column name "Owner", so the
    				    	      // Owner property and every override below can use it from
    				    	      // construction on.
    				    	      v_Owner = new ReferenceByIdValue<User>(this, "Owner");
            }

		        


																				public User Owner
			{
			    get => v_Owner._Value;
			    set
			    {
				    // Assigns only when the value differs by object.Equals, so setting the same
				    // User again leaves v_Owner untouched.
				    if (!object.Equals(v_Owner._Value, value)) {
    				  v_Owner._Value = value;
				    }
			     }
			 }
			/// <summary>
			/// This attribute is part of this base class.
			/// Change in derived class if this attribute gets renamed.
			/// </summary>
			public ReferenceByIdValue<User> v_Owner { get; }						public IList<Privilege> Privileges
			{
				get
				{
					// Loads every Privilege through PrivilegeBase.AllObjects with this object's
					// DbSettings. The result stays cached until RefreshDynamicValues clears it.
					if (privileges == null)
						privileges = PrivilegeBase.AllObjects(DbSettings);
					return privileges;
				}
			}


		
		public override void OnAmended()
		{
			base.OnAmended();
									}

				public override bool IsAmended()
		{
			// The object counts as amended if the base reports a change or the Owner reference
			// changed.
			if (base.IsAmended())
                return true;
			if (v_Owner.IsAmended()) 
				return true; 
			return false;
		}
		public override void ReinitValues()
		{
			base.ReinitValues();
			// Resets Owner's tracking after the base values are reset.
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
		    // Clearing the cache makes the next Privileges read reload from the database.
		    privileges = null;
		}
		
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

		    // Owner is assigned only when the dictionary has an "Owner" key; a missing key leaves
		    // the current Owner in place.
		    if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			
		}
				protected override void AddUpdateAssignments(List<string> assignments)
		{
		    base.AddUpdateAssignments(assignments);
			// The assignment name "Owner" must match the parameter name added in
			// AddUpdateCommandParameters.
			AddUpdateAssignment(assignments, "Owner");
							}

		
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
		    base.AddUpdateCommandParameters(parameters);
			// The stored value is the referenced User's Id from v_Owner, not the User object.
			AddDbParameter(parameters, "Owner", v_Owner.Id);			
         				}



		public override void UpdateFromXml(XmlNode node)
		{
		    base.UpdateFromXml(node);
		    
		    StartQuietMode();
		    try
		    {
                // Child elements are matched by name; any name not listed in the switch is
                // ignored.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var value = childNode.InnerText;
                    var loid = childNode.Attributes?["Loid"]?.Value;

                    switch (childNode.Name)
                    {
                        case "Loid":
                            // Empty text sets Loid to null; non-empty text must parse as a Guid or
                            // the constructor throws. The row is then written to the database at
                            // once, while quiet mode is still on.
                            Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value);
                            UpdateObjectInDatabase();
                            break;
				    
                        case "Owner":
                            // Owner needs a non-empty Loid attribute: the User is looked up by
                            // that Loid first, then by Fullname equal to the element text. Without
                            // the attribute Owner becomes null even if there is text, and a
                            // malformed Loid makes Guid.Parse throw.
                            Owner = !string.IsNullOrEmpty(loid) ? ObjectByValue<User>("Loid", Guid.Parse(loid)) ?? ObjectByValue<User>("Fullname", value) : null;
                            break;
				    

                        // Privileges in the XML are read over and not imported.
                        case "Privileges":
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
		    
		    // Owner is written first, then the full cached Privileges list cast to Object.
		    writer.WriteElement("Owner", Owner);			writer.WriteElement("Privileges", Privileges?.Select(x => (Object) x).ToArray());
			}

    /// <summary>
    /// Light form carries the scalar fields and Owner as its Loid, without the Privileges list.
    /// </summary>
    public DataObjects.AdministrationOfPrivileges ToLightWeightDataObject()
        => new DataObjects.AdministrationOfPrivileges
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Owner = this.Owner?.Loid,
        };

    public DataObjects.AdministrationOfPrivileges ToDataObject() {
        var result = new DataObjects.AdministrationOfPrivileges
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Owner = this.Owner?.Loid,
        };

        
        // Only privileges that have a Loid are listed; one with a null Loid is left out.
        result.Privileges = this.Privileges?
                                    .Where(x => x.Loid.HasValue)
                                    .Select(x => x.Loid.Value)
                                    .ToList();
    
        return result;
    }

    /// <summary>
    /// Copies Loid, the timestamps and Owner; Id, SortKey and Privileges keep their current values.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.AdministrationOfPrivileges from)
    {
        
        this.Loid = from.Loid;
        
        
        
        this.CreatedOn = from.CreatedOn;
        this.UpdatedOn = from.UpdatedOn;
        

        // Owner is resolved by the Loid carried in the data object.
        this.Owner = ObjectByLoid<User>(from.Owner);
        
        // Compositions are not updateable from any source.
    }
    public override string EntityName => "administration of privileges";

		#region static

				public static AdministrationOfPrivileges NewObject()
		{
			return Object.NewObject<AdministrationOfPrivileges>(); 
		}

		/// <summary>
		/// This method returns a map to find the id of objects within the context of
		/// an inverse navigation. Example: AllPersons(Company.Loid).
		/// </summary>
		/// <param name="inverseAttributeName"></param>
		/// <param name="inverseAttributeTarget"></param>
		/// <returns></returns>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not an Object gives a null id. Rows without an Id are skipped, and
			// each key is the object's ToString plus a space plus v_Id.ToTechnicalString(); two
			// objects giving the same key make ToDictionary throw.
			var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;

			return (string.IsNullOrEmpty(inverseAttributeName)
				? AllObjects<AdministrationOfPrivileges>()
				: ObjectsByValue<AdministrationOfPrivileges>(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int) x.Id);
		}


		public static IList<AdministrationOfPrivileges> AllObjects(DatabaseSettings settings = null)
		{
		    return AllObjects<AdministrationOfPrivileges>(settings);
		}
		
		public static IList<AdministrationOfPrivileges> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
		    // Returns at most 10 rows, oldest UpdatedOn first with Id breaking ties, after the
		    // known-up-to cut. additionalJoins and additionalConditions are inserted as given, so
		    // conditions must begin with a connective such as "and" to follow "1=1".
		    var sql =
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
    x.Id asc";
            
			return ObjectsUsingSql<AdministrationOfPrivileges>(sql)                ;
		}		public static AdministrationOfPrivileges ObjectById(int? id, DatabaseSettings settings = null)
		{
		    return ObjectById<AdministrationOfPrivileges>(id, settings);
		}
		
		public static AdministrationOfPrivileges ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
		    return ObjectByLoid<AdministrationOfPrivileges>(loid, settings);
		}        
    
				public static AdministrationOfPrivileges OwnObject()
		{
			return OwnObject<AdministrationOfPrivileges>();
		}

    		
        
		public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
		}

		public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, System.Guid? value)
		{
    			    return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
		}
		
		public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
		}

		public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
		}

	    public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, decimal? value)
	    {
	        return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
	    }

	    public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
		}
		
	    public static IList<AdministrationOfPrivileges> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
	    {
	        return ObjectsUsingSql<AdministrationOfPrivileges>(sql, settings);
	    }			
	    public static string BuildSelectStatementUsingLike(string columnName, object value)
            {
                        // A value that is not a string becomes a null target for the LIKE
                        // condition.
                        var target = value as string;
                        
                        return BuildSelectStatement(typeof(AdministrationOfPrivileges), new LikeCondition(columnName, target));
            }
        
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(AdministrationOfPrivileges), new EqualCondition(new EqualColumn(columnName), value));
		}
		
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(AdministrationOfPrivileges), condition);
		}
	
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
		    return BuildSelectStatement(typeof(AdministrationOfPrivileges), condition, orderByColumns);
		}
	
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
		    // A single order column is wrapped in a one-element array; null is passed on as null.
		    return BuildSelectStatement(typeof(AdministrationOfPrivileges), condition, orderByColumns == null ? null : new[] {orderByColumns}, name);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfPrivileges), condition, orderByColumns);
		}
		
				public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(AdministrationOfPrivileges), condition, orderByColumns, tableNameInSql);
		}
		#endregion
	}

}
