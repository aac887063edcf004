namespace de.ixvivia.Share.Objects.Objects
{
    using de.ixvivia.Charis.Objects;
    using de.ixvivia.Charis.Objects.Values;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Conf;
    using de.ixvivia.Charis.Tools;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using de.ixvivia.Charis.Interfaces;
    using System.Reflection;
    using System.Xml;

    public abstract class VerwaltungVonKommunikationskanäleBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        public static readonly string TableName = "VerwaltungVonKommunikationskanäle";

        public override string DbTableName
        {
            get { return VerwaltungVonKommunikationskanäleBase.TableName; }
        }
        public static readonly string[] ColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"};

        public static readonly string[] AllColumnNames = new string[]
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };

        public static readonly string[] CompositionPropertyNames = new string[]
        { };

        public static readonly string IdentifyingAttributeName = "";

        #region Operations
        public virtual string KommunikationskanalÖffnen(IObjectAdministration admin)
        {
			#region CodeInserter.CheckLicense("CustomOperations")
			#endregion CodeInserter.CheckLicense("CustomOperations")

            #region PreActionCode
            #endregion PreActionCode

            // Each operation acts on the row currently selected in the "Kommunikationskanäle" list
            // of the given administration view and returns null as its result.
            admin.ActivateSelectedRow("Kommunikationskanäle");

            return null;
        }

        public virtual string KommunikationskanalAnlegen(IObjectAdministration admin)
        {
			#region CodeInserter.CheckLicense("CustomOperations")
			#endregion CodeInserter.CheckLicense("CustomOperations")

            #region PreActionCode
            #endregion PreActionCode

            // The second argument true is passed unchanged to AddRow; its meaning is defined
            // there.
            admin.AddRow("Kommunikationskanäle", true);

            return null;
        }

        public virtual string KommunikationskanalLöschen(IObjectAdministration admin)
        {
			#region CodeInserter.CheckLicense("CustomOperations")
			#endregion CodeInserter.CheckLicense("CustomOperations")

            #region PreActionCode
            #endregion PreActionCode

            admin.DeleteSelectedRow("Kommunikationskanäle");

            return null;
        }

        public virtual string KommunikationskanalNachOben(IObjectAdministration admin)
        {
			#region CodeInserter.CheckLicense("CustomOperations")
			#endregion CodeInserter.CheckLicense("CustomOperations")

            #region PreActionCode
            #endregion PreActionCode

            admin.MoveUpSelectedRow("Kommunikationskanäle");

            return null;
        }

        public virtual string KommunikationskanalNachUnten(IObjectAdministration admin)
        {
			#region CodeInserter.CheckLicense("CustomOperations")
			#endregion CodeInserter.CheckLicense("CustomOperations")

            #region PreActionCode
            #endregion PreActionCode

            admin.MoveDownSelectedRow("Kommunikationskanäle");

            return null;
        }

        #endregion

        #region Compositions
        public int GetCompositionObjectsCount()
        {
          int count = 0;
          #region CompositionsCounter
            // This counter always adds exactly one for the single composition, even though
            // CompositionPropertyNames is empty.
            count += 1;
          #endregion CompositionsCounter
          #region CodeInserter.CustomGetCompositionObjectsCount(ref count, this)
		  #endregion CodeInserter.CustomGetCompositionObjectsCount(ref count, this)
          return count;
        }
        #endregion

        #region Shorthand Class Methods
        /// <summary>
        /// Convenience method provided for ease of release management
        /// It assigns the value from the passed object's attributes without firing events or marking dependant or composite objects for deletion
        /// Each attribute object is queried from the database by id (i.e. its value is loaded from the database implicitly)
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonKommunikationskanäle source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
			// Quiet mode is entered only after the base copy so that Owner is assigned without
			// raising change events; the finally block guarantees quiet mode is left even if the
			// assignment throws.
			StartQuietMode();
			try
			{
                // A null source leaves Owner null rather than throwing here, although the base
                // copy receives the same null.
                Owner = source?.Owner;
            }
            finally
			{
				StopQuietMode();
			}
        }
        /// <summary>
        /// Convenience method provided for ease of release management
        /// It loads all attribute values implicitly from the database and - if possible - from the cache rather if they have already been loaded.
        /// </summary>
        public override void DeepLoad()
        {
            #region CodeInserter.PreDeepLoad(this)
			#endregion CodeInserter.PreDeepLoad(this)
            var startedOn = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                #region CodeInserter.DeepLoad(this)
				#endregion CodeInserter.DeepLoad(this)
                // These reads exist only for their side effect: each getter forces its value to
                // load from the database or cache. The locals are never used.
                var id = Id;
                var loid = Loid;
                var createdOn = CreatedOn;
                var updatedOn = UpdatedOn;
                var sortKey = SortKey;
                var owner = Owner;
			}
			finally
			{
				StopQuietMode();
				// Logged in the finally block so the duration is recorded even when loading fails.
				de.ixvivia.Charis.Conf.Logging.LogDuration(MethodBase.GetCurrentMethod(), startedOn, ToString());
			}
        }
        #endregion


        #region Property Accessors
        
        protected VerwaltungVonKommunikationskanäleBase()
        {
            #region CodeInserter.PreConstructor(this)
			#endregion CodeInserter.PreConstructor(this)
            // The reference is created once per instance and never replaced, since v_Owner has
            // only a getter.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
            #region CodeInserter.PostConstructor(this)
			#endregion CodeInserter.PostConstructor(this)
        }
        
        public User Owner
        {
            get
            {
				#region CodeInserter.CustomGetter(this)
				#endregion CodeInserter.CustomGetter(this)

				#region CodeInserter.CheckLicense("Owner")
				#endregion CodeInserter.CheckLicense("Owner")

				#region CodeInserter.PreGetter(this)
				#endregion CodeInserter.PreGetter(this)

            	var _value_ = v_Owner._Value;

            	#region CodeInserter.PostGetter(this)
				#endregion CodeInserter.PostGetter(this)

				return _value_;
               
            }
            set
            {
                #region CodeInserter.PreSetter(this)
				#endregion CodeInserter.PreSetter(this)
				// The lock serialises concurrent setters on the same instance so the compare and
				// the assignment happen together.
				lock (this)
            	{
					// Assigning only on a real change keeps an equal value from marking v_Owner as
					// amended, which would otherwise trigger a needless database update.
					if (!object.Equals(v_Owner._Value, value))
						v_Owner._Value = value;
					#region CodeInserter.PostSetter(this)
					#endregion CodeInserter.PostSetter(this)
				}
            }
        }
        #endregion Property Accessors

        public ReferenceByIdValue<User> v_Owner { get; }

        #region Reverse references
        #endregion Reverse References

        #region Inverse References
        
        IList<Kommunikationskanal> kommunikationskanäle = null;
        public IList<Kommunikationskanal> Kommunikationskanäle
        {
            get
            {
                #region CodeInserter.CheckLicense("Kommunikationskanäle")
				#endregion CodeInserter.CheckLicense("Kommunikationskanäle")

				#region CodeInserter.PreGetter(this)
				#endregion CodeInserter.PreGetter(this)
                if (kommunikationskanäle != null)
                    return kommunikationskanäle;

					#region CodeInserter.PostGetter(this)
					#endregion CodeInserter.PostGetter(this)
                // The result is cached in the field until RefreshDynamicValues clears it, so
                // channels added or removed elsewhere stay invisible until then. The list holds
                // every channel row read with this object's DbSettings, with no filter by owner.
                return kommunikationskanäle = KommunikationskanalBase.AllObjects(DbSettings);
            }
        }
        #endregion Inverse References

        #region Raising Events
        public override void OnAmended()
        {
            #region CodeInserter.PreRaiseOnAmended(this)
			#endregion CodeInserter.PreRaiseOnAmended(this)
            #region CodeInserter.PreRaiseOnAmendedBaseInvocation(this)
			#endregion CodeInserter.PreRaiseOnAmendedBaseInvocation(this)

            base.OnAmended();
            
			#region CodeInserter.PostRaiseOnAmended(this)
			#endregion CodeInserter.PostRaiseOnAmended(this)
        }
        #endregion Raising Events
        #region Clean up dirty objects

	    public override bool IsAmended()
	    {
		    if (base.IsAmended()) return true;
            // Owner is the only own value tracked for changes; the channel list does not count
            // toward IsAmended.
            if (v_Owner.IsAmended()) return true;
            return false;
	    }

	    public override void ReinitValues()
	    {
	        base.ReinitValues();
    	    // Reinit discards the loaded Owner state so it is read again when next accessed.
    	    v_Owner.Reinit();
	    }

	    public override void ResetTransientValues()
	    {
	        base.ResetTransientValues();
	    }
        #endregion Clean up dirty objects

        #region Deleting
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
            #region CodeInserter.WriteSingleValueCompositions(this)
			#endregion CodeInserter.WriteSingleValueCompositions(this)
        }
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            #region CodeInserter.DeleteCompositions(this)
			#endregion CodeInserter.DeleteCompositions(this)
            #region CodeInserter.DeleteCompositionsBaseInvocation(this)
			#endregion CodeInserter.DeleteCompositionsBaseInvocation(this)
        }
        #endregion Deleting

        protected override void RefreshDynamicValues()
        {
			base.RefreshDynamicValues();
            #region CodeInserter.PostReset(this)
			#endregion CodeInserter.PostReset(this)
            // Dropping the cached channel list here forces the next access to Kommunikationskanäle
            // to read the table again.
            kommunikationskanäle = null;
        }

        #region Reading object data
        
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            #region CodeInserter.PreUpdateObjectFromPersistentValues(this)
			#endregion CodeInserter.PreUpdateObjectFromPersistentValues(this)
            #region CodeInserter.PreUpdateObjectFromPersistentValuesBaseInvocation(this)
			#endregion CodeInserter.PreUpdateObjectFromPersistentValuesBaseInvocation(this)
            base.UpdateObjectFromPersistentValues(value);
			// Owner is assigned quietly and only when the row contains the column, so a partial
			// row keeps the current Owner and loading raises no change events.
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			#region CodeInserter.PostUpdateObjectFromPersistentValues(this)
			#endregion CodeInserter.PostUpdateObjectFromPersistentValues(this)
        }

        #endregion Reading row data

        #region Updating
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            #region CodeInserter.AddUpdateAssignments(this)
			#endregion CodeInserter.AddUpdateAssignments(this)
			// The assignment name must match the parameter name added in
			// AddUpdateCommandParameters, or the update statement will lack a value for Owner.
			AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            #region CodeInserter.AddUpdateCommandParameters(this)
			#endregion CodeInserter.AddUpdateCommandParameters(this)
            base.AddUpdateCommandParameters(parameters);
            #region CodeInserter.BeforeAddUpdateCommandParameters(this)
			#endregion CodeInserter.BeforeAddUpdateCommandParameters(this)
            // The database stores the referenced User's Id, not the object; a null Owner writes a
            // null Id.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            #region CodeInserter.AfterAddUpdateCommandParameters(this)
			#endregion CodeInserter.AfterAddUpdateCommandParameters(this)
        }
        #endregion Updating

        #region ConvertFromXml
        #region CodeInserter.AddDirectAdditionToXmlSensitiveRelease(this, "UpdateFromXml")
        #endregion CodeInserter.AddDirectAdditionToXmlSensitiveRelease(this, "UpdateFromXml")
        /// <summary>
        /// This method will assign the state of the XML to this object.
        /// </summary>
        /// <param name="node"></param>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            #region CodeInserter.BeforeUpdateFromXml(this, node)
			#endregion CodeInserter.BeforeUpdateFromXml(this, node)

            foreach (XmlNode childNode in node.ChildNodes)
            {
                #region CodeInserter.BeforeNodeMappingFromXml(this, childNode, node)
			    #endregion CodeInserter.BeforeNodeMappingFromXml(this, childNode, node)

                var elementString = childNode.InnerText;
                var loidString = childNode.Attributes?["Loid"]?.Value;
                
                switch (childNode.Name)
                {
                    case "Owner":
                        // An Owner element without a Loid attribute clears Owner to null even when
                        // it carries text; the text is used only as a fallback lookup by display
                        // string when a Loid is present but matches no User. A Loid attribute that
                        // is not a valid GUID makes Guid.Parse throw and aborts the whole import.
                        Owner = !string.IsNullOrEmpty(loidString) ? ObjectByValue<User>("Loid", Guid.Parse(loidString), null) ?? ObjectByValue<User>("AsString", elementString, null) : null;
                        break;
					// Channels are written by WriteXml but deliberately not read back here, so
					// importing this record never creates, changes or deletes channels.
					case "Kommunikationskanäle":
						break;
                }

                #region CodeInserter.AfterNodeMappingFromXml(this, childNode, node)
			    #endregion CodeInserter.AfterNodeMappingFromXml(this, childNode, node)
			}
			#region CodeInserter.AfterUpdateFromXml(this)
			#endregion CodeInserter.AfterUpdateFromXml(this)
		}
		#endregion UpdateFromXml

		#region WriteToXml
		#region CodeInserter.AddDirectAdditionToXmlSensitiveRelease(this, "WriteXml")
		#endregion CodeInserter.AddDirectAdditionToXmlSensitiveRelease(this, "WriteXml")
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			#region CodeInserter.BeforeWriteXsdAttributes(this)
			#endregion CodeInserter.BeforeWriteXsdAttributes(this)
            writer.WriteElement("Owner", Owner);
            #region CodeInserter.AfterWriteXsdAttributes(this)
			#endregion CodeInserter.AfterWriteXsdAttributes(this)
			// This getter loads every channel in the database, not only channels linked to this
			// record, so the export contains all channels.
			writer.WriteElement("Kommunikationskanäle", Kommunikationskanäle?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x)?.ToArray());
			#region CodeInserter.AfterWriteXml(this)
			#endregion CodeInserter.AfterWriteXml(this)
		}
		#endregion WriteXml              

        #region QueryMethods
        public override string EntityName { get { return "Verwaltung von Kommunikationskanäle"; } }

        public static VerwaltungVonKommunikationskanäle NewObject()
        {
            return NewObject<VerwaltungVonKommunikationskanäle>();
        }
        /// <summary>
        /// Returns a dictionary of identifying strings and database ids.
        /// If an inverse attribute name and a target object are given, 
        /// only those attributes are returned that reference the target object and have the given attribute name.
        /// The objects are seeken in the database
        /// </summary>
        /// <param name="inverseAttributeName"></param>
        /// <param name="inverseAttributeTarget"></param>
        /// <returns></returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object yields a null id, so the query then filters on a null
            // value.
            var inverseTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            var instances = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonKommunikationskanäle>() : ObjectsByValue<VerwaltungVonKommunikationskanäle>(inverseAttributeName, inverseTargetId);

            // Rows without an Id are skipped because the value must be an int. Keys combine the
            // display string with the technical Id, for example "Admin 42", so two records with
            // the same display text still get distinct keys; a duplicate key would make
            // ToDictionary throw.
            return instances.Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default(int));
        }
        ///<summary>
        /// Reads all rows of this object's table and returns them.
        ///</summary>
        public static IList<VerwaltungVonKommunikationskanäle> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<VerwaltungVonKommunikationskanäle>(settings);
        }

        ///<summary>
        /// Reads all rows matching this object by its primary key and the given value and returns it.
        ///</summary>
        public static VerwaltungVonKommunikationskanäle ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<VerwaltungVonKommunikationskanäle>(id, settings);
        }
        ///<summary>
        /// Reads all rows matching this object by its Loid and returns it.
        ///</summary>
        public static VerwaltungVonKommunikationskanäle ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<VerwaltungVonKommunikationskanäle>(loid, settings);
        }
        /// <summary>
        /// Returns the one and only Verwaltung von Kommunikationskanäle instance
        /// </summary>
        public static VerwaltungVonKommunikationskanäle OwnObject()
        {
            return OwnObject<VerwaltungVonKommunikationskanäle>();
        }

        ///<summary>
        /// Reads all rows that have a value matching the given value in the given column and returns them.
        ///</summary>
        public static IList<VerwaltungVonKommunikationskanäle> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value, null);
        }
        ///<summary>
        /// Reads all rows that have a value matching the given value in the given column and returns them.
        ///</summary>
        public static IList<VerwaltungVonKommunikationskanäle> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value, null);
        }
        ///<summary>
        /// Reads all rows that have a value matching the given value in the given column and returns them.
        ///</summary>
        public static IList<VerwaltungVonKommunikationskanäle> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value, null);
        }
        ///<summary>
        /// Reads all rows that have a value matching the given value in the given column and returns them.
        ///</summary>
        public static IList<VerwaltungVonKommunikationskanäle> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value, null);
        }
        ///<summary>
        /// Reads all rows that have a value matching the given value in the given column and returns them.
        ///</summary>
        public static IList<VerwaltungVonKommunikationskanäle> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value, null);
        }
        ///<summary>
        /// Reads all rows that have a value matching the given value in the given column and returns them.
        ///</summary>
        public static IList<VerwaltungVonKommunikationskanäle> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value, null);
        }
        ///<summary>
        /// Creates instances of this class for retrieved rows using the given sql and settings
        ///</summary>
        public static IList<VerwaltungVonKommunikationskanäle> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<VerwaltungVonKommunikationskanäle>(sql, settings);
        }
        ///<summary> Convenience method for building a SELECT statement using the LIKE operator rather than an equal operator
        ///</summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null in the LIKE condition.
            return BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), new LikeCondition(columnName, value as string));
        }
        ///<summary> Convenience method for building a SELECT statement using the column name in an EqualColumn condition that is used to create an EqualCondition.
        ///</summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), new EqualCondition(new EqualColumn(columnName), value));
        }

        ///<summary> Method for building a SELECT statement using the given SqlCondition
        ///</summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), condition, (OrderByColumn)null);
        }

        ///<summary> Method for building a SELECT statement using the given SqlCondition and OrderByColumn
        ///</summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), condition, orderByColumns, (string)null);
        }

        ///<summary> Method for building a SELECT statement using the given SqlCondition and OrderByColumn and a table name in SQL
        ///</summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped into a one-element array; null stays null so no
            // ORDER BY is added.
            return BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), condition, orderByColumns == null ? null : new OrderByColumn[] {orderByColumns}, name);
        }

        ///<summary> Method for building a SELECT statement using the given SqlCondition and OrderByColumn
        ///</summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), condition, orderByColumns, (string)null);
        }

        ///<summary> Method for building a SELECT statement using the given SqlCondition, OrderByColumn[] and table name in sql.
        ///</summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
    #region CodeInserter.AddAdditionToUnreleasedObjects(this)
    #endregion CodeInserter.AddAdditionToUnreleasedObjects(this)
  public class VerwaltungVonKommunikationskanäle : VerwaltungVonKommunikationskanäleBase, IVerwaltungVonKommunikationskanäle
  {
  }
}
