/*
 * Base class for a stored record that holds one Owner reference to a User and exposes, on demand,
 * every Ereignistyp loaded with this object's DbSettings. The Owner lives in a ReferenceByIdValue
 * wrapper, and the change tracking, reload, SQL update, XML and data-object paths all read or
 * write it under the column name "Owner". The Ereignistyp list is cached in a field and cleared
 * again in RefreshDynamicValues. DeepCopyFrom, DeepLoad and UpdateFromXml put their assignments
 * between StartQuietMode and StopQuietMode, with the stop call in a finally block so it runs even
 * when an exception is thrown. Static helpers pass queries and SELECT building on to the generic
 * base methods, using the concrete VerwaltungVonEreignistyp type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml;
using Serilog.Events;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Assist.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Assist.Objects.Objects
{
	public abstract class VerwaltungVonEreignistypBase : Object
	{
		/// <summary>
		/// Returns the static TableName declared further down with `new`, so that instance-level
		/// callers get this class's table and not the one hidden in the base.
		/// </summary>
		public override string DbTableName {get => TableName;}
        
        #region commands
        #region add

		/// <summary>
		/// Only the attribute name "Ereignistyp" produces a new object, and any other name returns
		/// null, so callers must check for null.
		/// </summary>
		public override Object AddObjectFor(string attributeName) {
			switch (attributeName) {
				case "Ereignistyp": return NewObject<Ereignistyp>();
				default: return null;
			} ;
		}
        
        #endregion add
        #region activate/delete
        /// <summary>
        /// These command handlers hand the work to the administration UI for the "Ereignistyp"
        /// attribute, and a null return means there is no message to show.
        /// </summary>
        public virtual string EreignistypAusEreignistypÖffnen(
                IObjectAdministration admin
        ) {
            admin.ActivateSelectedRow("Ereignistyp");
            return null;
        }
        public virtual string EreignistypInEreignistypAnlegen(
                IObjectAdministration admin
        ) {
            admin.AddRow("Ereignistyp", true);
            return null;
        }
        public virtual string EreignistypAusEreignistypLöschen(
                IObjectAdministration admin
        ) {
            admin.DeleteSelectedRow("Ereignistyp");
            // This notice text comes back after every DeleteSelectedRow call, whatever happened to
            // the row.
            return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
        }
        #endregion activate/delete
            
        #region insert into
        
        public virtual string EreignistypAusEreignistypNachOben(
                IObjectAdministration admin
        ) {
            admin.MoveUpSelectedRow("Ereignistyp");
            return null;
        }

        public virtual string EreignistypAusEreignistypNachUnten(
                IObjectAdministration admin
        ) {
            admin.MoveDownSelectedRow("Ereignistyp");
            return null;
        }

        #endregion insert into
        #endregion commands
        
                
        /// <summary>
        /// Always returns 1, because result is never changed after it is set.
        /// </summary>
        public int GetCompositionObjectsCount() {
            int result=1;
            
            return result;
        }
        
		/// <summary>
		/// Increments the observer once for each copied object, labelled with the source's text.
		/// Inherited values are copied first, and then Owner. A null source leaves Owner null
		/// through the null-conditional.
		/// </summary>
		public virtual void DeepCopyFrom(
			VerwaltungVonEreignistyp source,
			ProgressObserver progressObserver = null
		) {
            progressObserver?.IncrementCountAndUpdateMessage( source?.ToString() );
			base.DeepCopyFrom(source);
			StartQuietMode();

			try {
				Owner = source?.Owner;
			}
			finally {
				StopQuietMode();
			}
		}
        
		/// <summary>
		/// The timestamp is taken before base.DeepLoad, so the logged duration covers the base load
		/// and the property reads below, and it is logged even on an exception.
		/// </summary>
		public override void DeepLoad() {
			var dateTimeBeforeLog = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			
			try {
				
				// The comparisons are thrown away, and only the getters' side effects matter, for
				// example Owner reading v_Owner._Value while quiet mode is on.
				if ( Id == default ) {} // to access
				if ( Loid == default ) {} // to access
				if ( CreatedOn == default ) {} // to access
				if ( UpdatedOn == default ) {} // to access
				if ( SortKey == default ) {} // to access
				if ( Owner == default ) {} // to access
			}
			finally {
				StopQuietMode();
				Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), dateTimeBeforeLog, ToString());
			}
		}
        
        protected VerwaltungVonEreignistypBase(
        )
        {
            // The name "Owner" must match the column name used in ColumnNames, in the update
            // assignment and parameter, and in XML.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner");
        }

        public User Owner
        {
            get
            {
                return v_Owner._Value;
            }

            set
            {
                // Assigns only when the value differs according to Object.Equals, so setting the
                // same User again leaves the wrapper untouched.
                if ( !Object.Equals(v_Owner._Value, value) )
                    v_Owner._Value = value;
            }
        }
        
        public ReferenceByIdValue<User> v_Owner { get; }

        
        /// <summary>
        /// Cache for the Ereignistyp property, where null means not loaded yet.
        /// </summary>
        protected IList<Ereignistyp> ereignistyp;
        /// <summary>
        /// The first access loads every Ereignistyp for DbSettings, unfiltered by this object, and
        /// later accesses return the same list until RefreshDynamicValues sets the field back to
        /// null.
        /// </summary>
        public IList<Ereignistyp> Ereignistyp {get => ereignistyp??=EreignistypBase.AllObjects( DbSettings );}
        public override void OnAmended() {
            base.OnAmended();
        }
            
        /// <summary>
        /// The object counts as amended if the base reports a change or the Owner wrapper does.
        /// </summary>
        public override Boolean IsAmended() {
            if (base.IsAmended())
                return true;
            else if (v_Owner.IsAmended())
                return true;
            else
                return false;
        }
            
        public override void ReinitValues() {
            base.ReinitValues();
            // Resets the Owner wrapper along with the base values, so IsAmended stops reporting
            // the Owner change.
            v_Owner.Reinit();
        }
                
        public override void ResetTransientValues() {
            base.ResetTransientValues();
        }
            
        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
        }
            
        protected override void DeleteCompositions() {
            base.DeleteCompositions();
        }
            
        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
            // Dropping the cache makes the next Ereignistyp access query again.
            ereignistyp = null;
        }

        protected override void UpdateObjectFromPersistentValues(
            IDictionary<string, object> value
        ) {
            base.UpdateObjectFromPersistentValues(value);
            // A missing "Owner" key leaves the current Owner unchanged, and a present key is
            // assigned quietly through the wrapper.
            if ( value.ContainsKey("Owner") ) v_Owner.AssignValueQuietly( value["Owner"], "Owner");
            
        }
            
        protected override void AddUpdateAssignments(
            List<string> assignments
        ) {
            base.AddUpdateAssignments(assignments);
            // Adds the Owner column to the update statement. Its value is added under the same
            // name in AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "Owner");
        }
            
        protected override void AddUpdateCommandParameters(
            List<DbParameter> parameters
        ) {
            base.AddUpdateCommandParameters(parameters);
            // The parameter carries the referenced User's Id, not the object itself.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }
            
        public override void UpdateFromXml(XmlNode node) {
		    base.UpdateFromXml(node);
            StartQuietMode();
            string strValue;
            string strLoid;
            try {
                foreach (XmlNode childNode in node.ChildNodes) {
                    strValue = childNode.InnerText;
                    strLoid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name) {
                        
                        // Loid is parsed from the element text, and an empty text leaves it
                        // unchanged. A malformed value makes the Guid constructor throw.
                        case "Loid": if( !String.IsNullOrEmpty( strValue)) Loid = new Guid( strValue); break;
                        // Owner is resolved from the child's "Loid" attribute, not its text. A
                        // missing or empty attribute sets Owner to null, and a malformed one makes
                        // Guid.Parse throw.
                        case "Owner": Owner = String.IsNullOrEmpty(strLoid) ? null : ObjectByValue<User>("Loid", Guid.Parse(strLoid)); break;
                        // Ereignistyp elements are written by WriteXml but ignored on read.
                        case "Ereignistyp": break;
                       default: break;
                   } ;
                }
            }
            finally{
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer) {
           base.WriteXml(writer);
                
           writer.WriteElement("Owner", Owner);
           // Reading Ereignistyp fills the cache if it is empty, so writing XML can trigger a full
           // load of that list.
           writer.WriteElement("Ereignistyp", Ereignistyp?.Select<Ereignistyp, Object>( x => x).ToArray());
        }

		/// <summary>
		/// Builds a flat transfer object in which references are stored as Loids.
		/// </summary>
		public DataObjects.VerwaltungVonEreignistyp ToDataObject() {
			var result = new DataObjects.VerwaltungVonEreignistyp() {
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			};
			
			// Owner becomes its Loid, or null when no Owner is set.
			result.Owner = Owner?.Loid;
                
            // Items whose Loid is null are skipped. For example, Loids a, null and c give the list
            // [a, c].
            result.Ereignistyp = Ereignistyp?.Where( x => x.Loid != default ).Select( x => x.Loid.Value ).ToList();

			return result;
		}
            
		/// <summary>
		/// Takes over Loid, the timestamps and Owner, but not Id, SortKey or Ereignistyp. Unlike
		/// UpdateFromXml, these assignments run outside quiet mode.
		/// </summary>
		public void UpdateFromDataObject(
			DataObjects.VerwaltungVonEreignistyp from
		) {
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			// The Owner is looked up by the Loid carried in the data object.
			Owner = ObjectByLoid<User>(from.Owner);
		}
        
        // Static

		public new static readonly string TableName = "VerwaltungVonEreignistyp";
		
		/// <summary>
		/// GetColumnNamesAsString reads this array, and its order sets the order of the SELECT
		/// columns.
		/// </summary>
		public new static readonly string[] ColumnNames = new string[]{"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"};
		public new static readonly string[] AllColumnNames = new string[]{"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"};
		public static readonly string[] CompositionPropertyNames = new string[]{};

		public override string EntityName {get => "Verwaltung von Ereignistyp";}
		
		public static readonly string IdentifyingAttributeName = "";

		public static string GetColumnNamesAsString(
			string prefix
		) {
			// With the prefix "x" this produces x.[Id], x.[Loid], and so on for each column,
			// joined by ToCommaSeparatedString.
			return ColumnNames.Select( name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}
		
		public static VerwaltungVonEreignistyp NewObject() {
			return NewObject<VerwaltungVonEreignistyp>();
		}
            
		public static IDictionary<string, int> KeyIdMap(
			string inverseAttributeName = null,
			object inverseAttributeTarget = null
		) {
			// The id is null when the target is not an Object.
			var id = ( inverseAttributeTarget as Object )?.Id;
			
			// With no attribute name, every object is used. Otherwise only objects whose column
			// equals the target's Id are used, through the int? overload. Objects without an Id
			// are skipped, and each key is the object's text plus its technical Id string.
			// ToDictionary throws if two objects give the same key.
			return ( string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id) ).Where( x => x.Id != default ).ToDictionary( x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id??0 );
		}
            
		public static IList<VerwaltungVonEreignistyp> AllObjects(
			DatabaseSettings settings = null
		) {
			return AllObjects<VerwaltungVonEreignistyp>(settings);
		}
		
		public static IList<VerwaltungVonEreignistyp> AllObjects(
			string additionalJoins,
			string additionalConditions,
			DateTime? knownUpTo,
			int? knownUpToId
		) {
			// Returns at most 10 rows. The joins and conditions are inserted as given, and the 1=1
			// lets additionalConditions start with a connective such as "and". The order uses
			// UpdatedOn and then Id, the same two columns that knownUpTo and knownUpToId refer to.
			var sql =
$@"select top 10
    {VerwaltungVonEreignistyp.GetColumnNamesAsString("x")} 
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
            
            // Runs with the default settings, because no settings argument is passed.
            return VerwaltungVonEreignistyp.ObjectsUsingSql(sql);
		}
		
		public static VerwaltungVonEreignistyp ObjectById(
			int? id,
			DatabaseSettings settings = null
		) {
			return ObjectById<VerwaltungVonEreignistyp>( id, settings );
		}
            
		public static VerwaltungVonEreignistyp ObjectByLoid(
			Guid? loid,
			DatabaseSettings settings = null
		) {
			return ObjectByLoid<VerwaltungVonEreignistyp>( loid, settings );
		}
            
		public static VerwaltungVonEreignistyp OwnObject(
		) {
			return OwnObject<VerwaltungVonEreignistyp>();
		}
            
		/// <summary>
		/// Each overload selects the generic lookup for one value type, so callers get matching by
		/// column type without casting.
		/// </summary>
		public static IList<VerwaltungVonEreignistyp> ObjectsByValue(
		    string columnName,
			bool? value
		) {
		    return ObjectsByValue<VerwaltungVonEreignistyp>( columnName, value );
		}
		
		public static IList<VerwaltungVonEreignistyp> ObjectsByValue(
		    string columnName,
			Guid? value
		) {
		    return ObjectsByValue<VerwaltungVonEreignistyp>( columnName, value );
		}
		
		public static IList<VerwaltungVonEreignistyp> ObjectsByValue(
		    string columnName,
			DateTime? value
		) {
		    return ObjectsByValue<VerwaltungVonEreignistyp>( columnName, value );
		}
		
		public static IList<VerwaltungVonEreignistyp> ObjectsByValue(
		    string columnName,
			int? value
		) {
		    return ObjectsByValue<VerwaltungVonEreignistyp>( columnName, value );
		}
		
		public static IList<VerwaltungVonEreignistyp> ObjectsByValue(
		    string columnName,
			decimal? value
		) {
		    return ObjectsByValue<VerwaltungVonEreignistyp>( columnName, value );
		}
		
		public static IList<VerwaltungVonEreignistyp> ObjectsByValue(
		    string columnName,
			string value
		) {
		    return ObjectsByValue<VerwaltungVonEreignistyp>( columnName, value );
		}
		
		public static IList<VerwaltungVonEreignistyp> ObjectsUsingSql(
       	    string sql,
			DatabaseSettings settings = null
		) {
			return ObjectsUsingSql<VerwaltungVonEreignistyp>(sql, settings);
		}
		
		public static string BuildSelectStatementUsingLike(
			string columnName,
			object value
		) {
			// A value that is not a string becomes null through the as cast.
			return BuildSelectStatement(typeof(VerwaltungVonEreignistyp), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(
			string columnName,
			object value
		) {
			return BuildSelectStatement(typeof(VerwaltungVonEreignistyp), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(
			SqlCondition condition
		) {
			return BuildSelectStatement(typeof(VerwaltungVonEreignistyp), condition, null, false);
		}

		public static string BuildSelectStatement(
			SqlCondition condition,
			OrderByColumn orderByColumns
		) {
			return BuildSelectStatement(typeof(VerwaltungVonEreignistyp), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(
			SqlCondition condition,
			OrderByColumn orderByColumns,
			string name
		) {
			// A single order column is wrapped in an array, and a null column is passed on as
			// null.
			return BuildSelectStatement(typeof(VerwaltungVonEreignistyp), condition, orderByColumns == null ? null : new OrderByColumn[]{ orderByColumns }, name, false);
		}

		public static string BuildSelectStatement(
			SqlCondition condition,
			IList<OrderByColumn> orderByColumns
		) {
			return BuildSelectStatement(typeof(VerwaltungVonEreignistyp), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(
			SqlCondition condition,
			IList<OrderByColumn> orderByColumns,
			string tableNameInSql
		) {
			return BuildSelectStatement(typeof(VerwaltungVonEreignistyp), condition, orderByColumns, tableNameInSql, false);
		}
	}
}
