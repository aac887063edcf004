using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.Data.Common;
using System.Linq.Expressions;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;


namespace de.ixvivia.Assist.Objects.Objects
{
	// CAUTION: Do not modify this file because it is regenerated with microgen whenever the data object model is changed. If changes are necessary, then please modify or add code in the wrapping class in the file <see cref="VerwaltungVonBerechtigungenCore.cs"/>.

	/// <summary>
	/// Base class for <see cref="VerwaltungVonBerechtigungenCore"/>
	/// </summary>
	public abstract class VerwaltungVonBerechtigungenCoreBase : Charis.Objects.Abstract.Object
	{
		#region additional addable objects

		protected IList<Privilege> berechtigungen;
		#endregion

		#region required methods

		/// <summary>
		/// Identification of the database table
		/// </summary>
		public override string DbTableName { get => "VerwaltungVonBerechtigungenCore"; }

		/// <summary>
		/// Adding of new objects to compositions
		/// </summary>
		/// <param name="attributeName">Name of the attribute</param>
		/// <returns>Instanciated object or <c>null</c></returns>
		public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				// "Berechtigungen" is the only composition of this class that can take a new
				// element. Any other name returns null.
				case "Berechtigungen" : return NewObject<Privilege>();
			}
			
			return null;
		}

		#endregion

		#region add additional instance methods

		/// <summary>
		/// These list actions act on the rows of the "Berechtigungen" grid through the admin
		/// object. A null return means there is no message to show.
		/// </summary>
		public virtual string BerechtigungAusBerechtigungenÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Berechtigungen");
			return null;
		}
		
		public virtual string BerechtigungInBerechtigungenAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Berechtigungen", true);
			return null;
		}
		
		public virtual string BerechtigungAusBerechtigungenLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Berechtigungen");
			// Unlike the other list actions, this one returns a message for the user after
			// removing the row.
			return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
		}
		
		public virtual string BerechtigungAusBerechtigungenNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Berechtigungen");
			return null;
		}
		
		public virtual string BerechtigungAusBerechtigungenNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Berechtigungen");
			return null;
		}
		
		/// <summary>
		/// Gets the count of database objects/tables/rows inserted recursivly to top (including "this")
		/// </summary>
		/// <returns>Count of database objects/tables/rows inserted recursivly to top (including "this")</returns>
		public int GetCompositionObjectsCount()
		{
			// Counts only this record, because no single-value compositions are inserted along
			// with it.
			int result = 1;
			return result;
		}

		#endregion

		#region object management methods

		/// <summary>
		/// Make a deep copy of a object
		/// </summary>
		/// <param name="source">Source object</param>
		public virtual void DeepCopyFrom(VerwaltungVonBerechtigungenCore source, ProgressObserver progressObserver = null)
		{
			if (progressObserver != null)
			{
				// Reports progress before copying. A null source reports a null message, and
				// source?.Owner then sets Owner to null.
				progressObserver.IncrementCountAndUpdateMessage(source != null ? source.ToString() : null);
			}
		
		    // The base copy runs before quiet mode starts, and only Owner is copied here. The
		    // Berechtigungen list is not copied.
		    base.DeepCopyFrom(source);
		    	    
		    // Quiet mode covers only the assignment of Owner. The finally block ends quiet mode
		    // even when the assignment throws.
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
		
		/// <inheritdoc />
		public override void DeepLoad()
		{
			// The duration is logged in the finally block, so it is recorded even when
			// base.DeepLoad or the checks throw.
			var start = DateTime.Now;
		
			base.DeepLoad();

			StartQuietMode();
		
			try
		    {
				if (!Id.HasValue) { }
				if (!Loid.HasValue) { }
				if (!CreatedOn.HasValue) { }
				if (!UpdatedOn.HasValue) { }
				if (!SortKey.HasValue) { }
				if (Owner == null) { }
			}
			finally
			{
				StopQuietMode();
				
			    Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}
		
		#endregion
				
		#region define values
		/// <summary>
		/// Initialises the object
		/// </summary>
		protected VerwaltungVonBerechtigungenCoreBase() : base()
		{
			// Created in the constructor because the Owner property and v_Owner read and write
			// through this wrapper. The name "Owner" must match the column name and the key used
			// in UpdateObjectFromPersistentValues.
			v_Owner = new ReferenceByIdValue<User>(this, "Owner");
		}

		#endregion
		
		#region value properties
		
		/// <summary>
		/// The setter only assigns when the value actually differs, so assigning the same User
		/// again does not change the amended state of v_Owner.
		/// </summary>
		public User Owner { get => v_Owner._Value; set { if(!Equals(v_Owner._Value, value)) v_Owner._Value = value; } }
		public ReferenceByIdValue<User> v_Owner { get; }
			
		#endregion

		#region composition properties
		
		/// <summary>
		/// Loaded lazily on first access and then cached until RefreshDynamicValues clears the
		/// field. The list comes from PrivilegeBase.AllObjects for this record's DbSettings and is
		/// not filtered by this record.
		/// </summary>
		public IList<Privilege> Berechtigungen { get => berechtigungen ?? (berechtigungen = PrivilegeBase.AllObjects(DbSettings)); }
		
		#endregion

		#region amendment methods

		/// <inheritdoc/>
		public override void OnAmended()
		{
			base.OnAmended();
			
								
			}

		/// <inheritdoc/>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			// Owner is the only value of this class tracked for amendment. Changes to
			// Berechtigungen do not make this record amended.
			if (v_Owner.IsAmended()) return true;
					
			return false;
		}
		/// <inheritdoc/>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
										}

		/// <inheritdoc/>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
						}

		#endregion

		#region persistence methods

		/// <inheritdoc/>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();

																		
		}

		/// <inheritdoc/>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			
												}
		
		/// <inheritdoc/>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// Dropping the cached list forces the next read of Berechtigungen to load it from the
			// database again.
			berechtigungen = null;
					}

		/// <inheritdoc/>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys that are present are applied, so a partial dictionary leaves Owner
			// untouched. The value is assigned quietly, so loading does not count as an amendment.
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
									}
		
		/// <inheritdoc/>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// The column name here must stay in step with the parameter added in
			// AddUpdateCommandParameters.
			AddUpdateAssignment(assignments, "Owner");
		}

		/// <inheritdoc/>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Owner is persisted by the Id of the referenced User, not by its Loid.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}
		#endregion
		
		#region xml methods

		/// <inheritdoc/>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			
			StartQuietMode();

			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					var currentNodeValue = childNode.InnerText;
					// The Loid attribute is read for every child node, but only reference elements
					// such as Owner use it. For plain value nodes it is usually null.
					var currentNodeReferenceLoid = childNode.Attributes?[nameof(this.Loid)]?.Value;
				
					switch (childNode.Name)
					{
						// The Loid is applied and the record written at once, so that the record
						// exists with this Loid before the later child nodes of the same XML node
						// are handled. The write happens even when the node text is empty and the
						// Loid is left unchanged.
						case nameof(this.Loid) : if (!string.IsNullOrEmpty(currentNodeValue)) Loid = new Guid(currentNodeValue); WriteToDatabase(true); break;
						// Owner is resolved through the Loid attribute of the child node, not
						// through its inner text. A missing or empty attribute clears the Owner,
						// and a value that is not a valid GUID makes Guid.Parse throw.
						case nameof(this.Owner) : Owner = string.IsNullOrEmpty(currentNodeReferenceLoid) ? null : ObjectByValue<User>("Loid", Guid.Parse(currentNodeReferenceLoid)); break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <inheritdoc/>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			// Owner is written as its own element. Berechtigungen is written from the lazily
			// loaded list, so writing XML can trigger a database read.
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("Berechtigungen", Berechtigungen?.Select(x => x).ToArray());
		}
		
		#endregion
		
		#region object and database transfer methods

		/// <inheritdoc/>
		public DataObjects.VerwaltungVonBerechtigungenCore ToDataObject()
		{
			var result = new DataObjects.VerwaltungVonBerechtigungenCore()
			{
				Id			   = Id,
				Loid		   = Loid,
				CreatedOn	   = CreatedOn,
				UpdatedOn	   = UpdatedOn,
				SortKey	       = SortKey
								,
				Owner = ((Charis.Objects.Abstract.Object)Owner)?.Loid
												, Berechtigungen = Berechtigungen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList()
								};
			return result;
		}
		
		/// <inheritdoc/>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonBerechtigungenCore from)
		{
			// Id cannot be set from outside
			Loid			   = from.Loid;
			CreatedOn		   = from.CreatedOn;
			UpdatedOn		   = from.UpdatedOn;
			// SortKey cannot be set and is set automatically
			Owner = ObjectByLoid<User>(from.Owner)
										// DO NOT avoid NULL values in compositions
			;
		}

		#endregion
		
		#region range methods

		/// <inheritdoc/>
		public override string EntityName { get => "Verwaltung von Berechtigungen (Core)"; }
		
		#endregion

		#region instance methods
		
		#endregion
		
		#region class methods

		/// <inheritdoc/>
		public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString(); }
	

		#endregion
		
		#region class methods

		/// <summary>
		/// Creates a new unlinked object
		/// </summary>
		/// <returns>Unlinked VerwaltungVonBerechtigungenCore object</returns>
		public static VerwaltungVonBerechtigungenCore NewObject()
		{
			return NewObject<VerwaltungVonBerechtigungenCore>();
		}
	
		/// <summary>
		/// Stores all VerwaltungVonBerechtigungenCore by key in a dictionary
		/// </summary>
		/// <param name="inverseAttributeName">Attribute name for the restore on related objects</param>
		/// <param name="inverseAttributeTarget">Related object, e.g. a user, to restrict returning objects on these having this attribute assigned</param>
		/// <returns>Objects by keys</returns>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
            // With no inverseAttributeName, every record is returned and inverseAttributeTarget is
            // ignored.
            var target = inverseAttributeTarget as Charis.Objects.Abstract.Object;
            var targetId = target?.Id;
            // The key combines the object's text form with its technical Id, for example "Name
            // 42", so records with equal text still get distinct keys. Objects without an Id are
            // skipped. A target that is not a Charis object filters by a null Id.
            return (string.IsNullOrEmpty(inverseAttributeName) ? VerwaltungVonBerechtigungenCore.AllObjects() : VerwaltungVonBerechtigungenCore.ObjectsByValue(inverseAttributeName, targetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		/// Retrieves all VerwaltungVonBerechtigungenCore
		/// </summary>
		/// <returns>Complete list of VerwaltungVonBerechtigungenCore</returns>
		public static IList<VerwaltungVonBerechtigungenCore> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<VerwaltungVonBerechtigungenCore>(settings);
		}

		/// <summary>
		/// Retrieves all VerwaltungVonBerechtigungenCore with an additional condition based on the identifiers and time
		/// </summary>
		/// <param name="additionalJoins">SQL join expression</param>
		/// <param name="additionalConditions">Additional selection criteria (SQL where condition expression)</param>
		/// <param name="knownUpTo">Latest known update timestamp</param>
		/// <param name="knownUpToId">Latest known id of the xobjects listed in the parameter <paramref name="knownUpTo"/></param>
		/// <returns>All VerwaltungVonBerechtigungenCore</returns>
		public static IList<VerwaltungVonBerechtigungenCore> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
            // Returns at most ten rows per call, ordered by UpdatedOn and then Id, so a caller can
            // page through changes by passing the last row's UpdatedOn and Id back as knownUpTo
            // and knownUpToId. The "1=1" lets additionalConditions and the known-up-to condition
            // each be appended as an "and ..." fragment. Both fragments are inserted into the SQL
            // text as they are.
            var sql = $@"select top 10
    {VerwaltungVonBerechtigungenCore.GetColumnNamesAsString("x")} 
from 
    {VerwaltungVonBerechtigungenCore.TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
            return VerwaltungVonBerechtigungenCore.ObjectsUsingSql(sql);
		}

		/// <summary>
		/// Get object by ID
		/// </summary>
		/// <param name="id">Value of the attribute ID</param>
		/// <returns>Returns the object corresponding the given <paramref name="id"/> or null if none matching found</returns>
		public static VerwaltungVonBerechtigungenCore ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<VerwaltungVonBerechtigungenCore>(id, settings);
		}

		/// <summary>
		/// Get object by alternative, global used ID
		/// </summary>
		/// <param name="loid">Value of the attribute Loid</param>
		/// <returns>Returns the object corresponding the given <paramref name="loid"/> or null if none matching found</returns>
		public static VerwaltungVonBerechtigungenCore ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<VerwaltungVonBerechtigungenCore>(loid, settings);
		}

		public static VerwaltungVonBerechtigungenCore OwnObject()
        {
            return OwnObject<VerwaltungVonBerechtigungenCore>();
		}

		/// <summary>
		/// Retrieves objects list filtered by value
		/// </summary>
		/// <param name="columnName">Column name to which the value applies</param>
		/// <param name="value">Value to filter</param>
		/// <returns>Objects list filtered by value</returns>
		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		/// <summary>
		/// Retrieves objects list filtered by value
		/// </summary>
		/// <param name="columnName">Column name to which the value applies</param>
		/// <param name="value">Value to filter</param>
		/// <returns>Objects list filtered by value</returns>
		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		/// <summary>
		/// Retrieves objects list filtered by value
		/// </summary>
		/// <param name="columnName">Column name to which the value applies</param>
		/// <param name="value">Value to filter</param>
		/// <returns>Objects list filtered by value</returns>
		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		/// <summary>
		/// Retrieves objects list filtered by value
		/// </summary>
		/// <param name="columnName">Column name to which the value applies</param>
		/// <param name="value">Value to filter</param>
		/// <returns>Objects list filtered by value</returns>
		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		/// <summary>
		/// Retrieves objects list filtered by value
		/// </summary>
		/// <param name="columnName">Column name to which the value applies</param>
		/// <param name="value">Value to filter</param>
		/// <returns>Objects list filtered by value</returns>
		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		/// <summary>
		/// Retrieves objects list filtered by value
		/// </summary>
		/// <param name="columnName">Column name to which the value applies</param>
		/// <param name="value">Text to filter the target objects</param>
		/// <returns>Objects list filtered by value</returns>
		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		/// <summary>
		/// Retrieves objects list using SQL
		/// </summary>
		/// <param name="sql">SQL to use for retrieval</param>
		/// <returns>Objects list using SQL</returns>
		public static IList<VerwaltungVonBerechtigungenCore> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<VerwaltungVonBerechtigungenCore>(sql, settings);
		}

		/// <summary>
		/// Build SQL statement to retrieve objects for the given criteria strings
		/// </summary>
		/// <param name="columnName">Database column name, to which the condition applies</param>
		/// <param name="value">Value to apply</param>
		/// <returns>SQL</returns>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string is turned into a null pattern by "as string".
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), new LikeCondition(columnName, value as string));
		}

		/// <summary>
		/// Build SQL statement to retrieve objects for the given criteria strings
		/// </summary>
		/// <param name="columnName">Database column name, to which the condition applies</param>
		/// <param name="value">Value to apply</param>
		/// <returns>SQL</returns>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), new EqualCondition(new EqualColumn(columnName), value));
		}

		/// <summary>
		/// Build SQL statement to retrieve objects for the given WHERE-clause
		/// </summary>
		/// <param name="condition">Condition that has to match for selection</param>
		/// <returns>SQL statement</returns>
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, (OrderByColumn)null);
		}

		/// <summary>
		/// Build SQL statement to retrieve objects for the given WHERE- and ORDER BY- clauses
		/// </summary>
		/// <param name="condition">Condition that has to match for selection</param>
		/// <param name="orderByColumns">Columns for sorting</param>
		/// <returns>SQL statement</returns>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns, (string)null);
		}

		/// <summary>
		/// Build SQL statement to retrieve objects for the given WHERE- and ORDER BY- clauses
		/// </summary>
		/// <param name="condition">Condition that has to match for selection</param>
		/// <param name="orderByColumns">Collumns for sorting</param>
		/// <param name="name">Name of the SQL statement</param>
		/// <returns>SQL statement</returns>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single ORDER BY column is wrapped in an array. Null stays null, so no ordering is
			// applied.
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
		}

		/// <summary>
		/// Build SQL statement to retrieve objects for the given WHERE- and ORDER BY- clauses
		/// </summary>
		/// <param name="condition">Condition that has to match for selection</param>
		/// <param name="orderByColumns">Columns for sorting</param>
		/// <returns>SQL statement</returns>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns, (string)null);
		}

		/// <summary>
		/// Build SQL statement to retrieve objects for the given WHERE- and ORDER BY- clauses
		/// </summary>
		/// <param name="condition">Condition that has to match for selection</param>
		/// <param name="orderByColumns">Columns for sorting</param>
		/// <param name="tableNameInSql">Name of the table</param>
		/// <returns>SQL statement</returns>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns, tableNameInSql);
		}

		#endregion
		
		#region class properties
	
		/// <summary>
		/// Name of the database table
		/// </summary>
		public static readonly string TableName = "VerwaltungVonBerechtigungenCore";

		/// <summary>
		/// The order and names here drive GetColumnNamesAsString and must match the table columns.
		/// Berechtigungen has no column of its own.
		/// </summary>
		public static readonly string[] ColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner"};
		public static readonly string[] AllColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner"};
		public static readonly string[] CompositionPropertyNames = {
		};
		
		/// <summary>
		/// Empty, so this class names no identifying attribute.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "";

		#endregion
	}
}
