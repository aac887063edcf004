/*
 * Persists and serializes a "Parameter für Datenbankumzug" object: one Lösung reference stored in
 * its own table column, plus two Datenbankzugangsdaten compositions (Quelldatenbank and
 * Zieldatenbank). The compositions live in their own rows and point back to this object through
 * their Umzugsquelle and Umzugsziel columns. Their properties resolve or create the composition
 * lazily on first access. Copying, deep loading, XML import, writing and deletion all run through
 * those properties, so they fan out from this object to both compositions. Static helpers wrap the
 * generic base lookups and SQL builders with this concrete type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using System.Runtime.CompilerServices;
using System.Reflection;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    public abstract class ParameterFürDatenbankumzugBase : Object
    {
		/// <summary>
		/// Backing fields filled lazily by v_Quelldatenbank and v_Zieldatenbank; IsAmended reads
		/// them directly so that checking never creates a composition.
		/// </summary>
		protected ReferenceByIdValue<Datenbankzugangsdaten> quelldatenbank;
		protected ReferenceByIdValue<Datenbankzugangsdaten> zieldatenbank;

		public override string DbTableName { get { return "ParameterFürDatenbankumzug"; } }

        #region Comfort
        /// <summary>
        /// Counts this object as 1 plus whatever each composition reports, e.g. 1 + 1 + 1 = 3 when
        /// both report 1; reading the properties may create a missing composition first.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            return 1 + Quelldatenbank.GetCompositionObjectsCount() + Zieldatenbank.GetCompositionObjectsCount();
        }
        
        /// <summary>
        /// Reports progress before copying, then copies Lösung and both compositions inside quiet
        /// mode; the finally block ends quiet mode even when a copy throws.
        /// </summary>
        public virtual void DeepCopyFrom( ParameterFürDatenbankumzug source, ProgressObserver progressObserver = null )
        {
            progressObserver?.IncrementCountAndUpdateMessage( source?.ToString() );

            base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				Lösung = source?.Lösung;
				CopyQuelldatenbankFrom( source?.Quelldatenbank, progressObserver );
				CopyZieldatenbankFrom( source?.Zieldatenbank, progressObserver );
			}
			finally
			{
				StopQuietMode();
			}
        }
        
		/// <summary>
		/// Copies into the existing composition rather than replacing it, so its row is kept. The
		/// back-reference is set after the copy so that it names this object, not whatever the copy
		/// left there.
		/// </summary>
		public void CopyQuelldatenbankFrom( Datenbankzugangsdaten sourceComp, ProgressObserver progressObserver = null )
		{
			Quelldatenbank.DeepCopyFrom(sourceComp, progressObserver);
            Quelldatenbank.Umzugsquelle = this as ParameterFürDatenbankumzug;
			Quelldatenbank.WriteToDatabase(true);
		}

		public void CopyZieldatenbankFrom( Datenbankzugangsdaten sourceComp, ProgressObserver progressObserver = null )
		{
			Zieldatenbank.DeepCopyFrom(sourceComp, progressObserver);
            Zieldatenbank.Umzugsziel = this as ParameterFürDatenbankumzug;
			Zieldatenbank.WriteToDatabase(true);
		}

        /// <summary>
        /// Forces every lazily loaded value to be read, then recurses into both compositions, and
        /// logs how long the whole load took.
        /// </summary>
        public override void DeepLoad()
        {
            DateTime start = DateTime.Now;

            base.DeepLoad();

			StartQuietMode();
			try
			{
				// Touch primitive values and single references
					_ = Id;
					_ = Loid;
					_ = CreatedOn;
					_ = UpdatedOn;
					_ = SortKey;
					_ = Lösung;

				// Touch compositions' values
				Quelldatenbank.DeepLoad();
				Zieldatenbank.DeepLoad();
			}
			finally
			{
				StopQuietMode();

				// The type pattern skips logging when GetCurrentMethod yields null.
				if (MethodBase.GetCurrentMethod() is MethodBase methodBase)
				{
					Log.LogDuration(methodBase, start, ToString());
				}
			}
        }
        #endregion

		#region Value definitions
		/// <summary>
		/// Only the Lösung reference is created eagerly; the compositions are built on first access
		/// through their v_ properties.
		/// </summary>
		protected ParameterFürDatenbankumzugBase()
		{
			v_Lösung = new ReferenceByIdValue<Lösung>(this, "Lösung");
		}

		public Lösung Lösung 
		{ 
			get { return v_Lösung._Value; } 
			// Assigns only when the new value differs by object.Equals, so setting the current
			// value again leaves the value object untouched.
			set
			{
				if (!object.Equals(v_Lösung._Value, value))
				{
                    v_Lösung._Value = value;
				}
			} 
		}

		public ReferenceByIdValue<Lösung> v_Lösung 
		{ 
			get; 
		}
                    
        // Composition: Quelldatenbank

		public Datenbankzugangsdaten Quelldatenbank 
		{ 
			get { return v_Quelldatenbank._Value; } 
		}

		public ReferenceByIdValue<Datenbankzugangsdaten> v_Quelldatenbank 
		{ 
			get 
			{
				// Resolves the composition in two steps. It creates the wrapper once, and while it
				// holds no value it finds the row whose Umzugsquelle equals this Id, or makes a
				// new composition.
				if (quelldatenbank == null)
				{
					quelldatenbank = new ReferenceByIdValue<Datenbankzugangsdaten>(this, "Quelldatenbank");
				}
				if (quelldatenbank._Value == null)
				{
					Datenbankzugangsdaten value = ObjectByValueDeleteOthers<Datenbankzugangsdaten>("Umzugsquelle", Id) ?? NewComposition<Datenbankzugangsdaten>("Umzugsquelle");
					quelldatenbank.AssignValueQuietly(value);
				}

				// Runs on every access, so each read of Quelldatenbank also asks the composition
				// to bring itself up to date.
				quelldatenbank._Value?.AssureUptoDate();
				return quelldatenbank;
			}
		}
                    
        // Composition: Zieldatenbank

		public Datenbankzugangsdaten Zieldatenbank 
		{ 
			get { return v_Zieldatenbank._Value; } 
		}

		public ReferenceByIdValue<Datenbankzugangsdaten> v_Zieldatenbank 
		{ 
			get 
			{
				if (zieldatenbank == null)
				{
					zieldatenbank = new ReferenceByIdValue<Datenbankzugangsdaten>(this, "Zieldatenbank");
				}
				// Same resolution as Quelldatenbank, keyed on the Umzugsziel column instead.
				if (zieldatenbank._Value == null)
				{
					Datenbankzugangsdaten value = ObjectByValueDeleteOthers<Datenbankzugangsdaten>("Umzugsziel", Id) ?? NewComposition<Datenbankzugangsdaten>("Umzugsziel");
					zieldatenbank.AssignValueQuietly(value);
				}

				zieldatenbank._Value?.AssureUptoDate();
				return zieldatenbank;
			}
		}
        #endregion

        #region Syncing
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Returns true at the first amended part. A composition that was never loaded counts as
        /// unamended because only the fields are read.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
            {
                return true;
            }

            if (v_Lösung.IsAmended())
            {
                return true;
            }

            if (quelldatenbank?._Value?.IsAmended() == true)
            {
                return true;
            }
            if (zieldatenbank?._Value?.IsAmended() == true)
            {
                return true;
            }

            return false;
        }
        #endregion

		#region Calculations
        /// <summary>
        /// Only Lösung is reinitialized here; the compositions keep their state.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
			v_Lösung.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }
		#endregion

		#region Persistence
        /// <summary>
        /// Reading the properties creates a composition that is missing, so both are written on
        /// every save of this object.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
			Quelldatenbank?.WriteToDatabase(false);
			Zieldatenbank?.WriteToDatabase(false);
        }
        
        /// <summary>
        /// Deletes both composition rows alongside this object; as when writing, a missing
        /// composition is created first by the property access.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
			Quelldatenbank?.DeleteInDatabase();
			Zieldatenbank?.DeleteInDatabase();
        }
        
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
        }

        /// <summary>
        /// A dictionary without the "Lösung" key leaves the current reference unchanged instead of
        /// clearing it.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues (IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Lösung"))
			{
                v_Lösung.AssignValueQuietly(value["Lösung"], "Lösung");
			}
        }
        
        /// <summary>
        /// The assignment name here and the parameter in AddUpdateCommandParameters must stay in
        /// step, since both refer to the "Lösung" column.
        /// </summary>
        protected override void AddUpdateAssignments (List<string> assignments)
        {
            base.AddUpdateAssignments( assignments);
            AddUpdateAssignment(assignments, "Lösung");
        }
        
        protected override void AddUpdateCommandParameters (List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters );
            // The column stores the referenced object's Id, not its Loid.
            AddDbParameter(parameters, "Lösung", v_Lösung.Id);
        }
		#endregion

		#region Xml
        /// <summary>
        /// Handles each child element by name and ignores unknown names. Compositions are looked up
        /// by their back-reference column rather than through the cached fields, so those fields
        /// are not updated here.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

			StartQuietMode();
			try
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					string value = child.InnerText;
					string alternativeKey = child.Attributes?["Loid"]?.Value;
					switch (child.Name)
					{
						case "Loid":
							// An empty text clears Loid; malformed text makes the Guid constructor
							// throw. The row is updated immediately.
							Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value);
							UpdateObjectInDatabase();
							break;
						case "Lösung":
							// Because ?? binds tighter than ?:, a missing or empty Loid attribute
							// always yields null. With an attribute, the Loid match wins, and the
							// VollständigerName text is tried only when no object has that Loid.
							// Guid.Parse throws on a malformed attribute.
							Lösung = string.IsNullOrEmpty(alternativeKey) ? null : ObjectByValue<Lösung>("Loid", Guid.Parse(alternativeKey)) ?? ObjectByValue<Lösung>("VollständigerName", value);
							break;
						case "Quelldatenbank":
							// Each child node is applied to the composition found by Umzugsquelle
							// = Id, or to a new one. The back-reference is then set and the row
							// saved.
							foreach (XmlNode childOfComposition in child.ChildNodes)
							{
								Datenbankzugangsdaten composition = ObjectByValue<Datenbankzugangsdaten>("Umzugsquelle", Id) ?? NewComposition<Datenbankzugangsdaten>("Umzugsquelle");
								composition.UpdateFromXml(childOfComposition);
			                    composition.Umzugsquelle = this as ParameterFürDatenbankumzug;
								composition.UpdateObjectInDatabase();
							}
							break;
						case "Zieldatenbank":
							foreach (XmlNode childOfComposition in child.ChildNodes)
							{
								Datenbankzugangsdaten composition = ObjectByValue<Datenbankzugangsdaten>("Umzugsziel", Id) ?? NewComposition<Datenbankzugangsdaten>("Umzugsziel");
								composition.UpdateFromXml(childOfComposition);
			                    composition.Umzugsziel = this as ParameterFürDatenbankumzug;
								composition.UpdateObjectInDatabase();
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

        /// <summary>
        /// Writes Lösung as a plain element, while both compositions are included as nested
        /// elements that UpdateFromXml reads back child by child.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            
            writer.WriteElement( "Lösung", this.Lösung );
			writer.IncludeElement( "Quelldatenbank", Quelldatenbank );
			writer.IncludeElement( "Zieldatenbank", Zieldatenbank );
        }
		#endregion

		#region LightWeight
        public DataObjects.ParameterFürDatenbankumzug ToLightWeightDataObject()
        {
		    return ToDataObject();
        }

        /// <summary>
        /// References are exported as Loids, so a missing composition would appear as null; reading
        /// the properties, however, creates compositions first.
        /// </summary>
        public DataObjects.ParameterFürDatenbankumzug ToDataObject()
        {
            return new DataObjects.ParameterFürDatenbankumzug()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
                , Lösung = Lösung?.Loid
                , Quelldatenbank = Quelldatenbank?.Loid
                , Zieldatenbank = Zieldatenbank?.Loid
            };
        }
        
        /// <summary>
        /// Id, SortKey and the compositions are not taken from the data object. Lösung is resolved
        /// locally by its Loid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.ParameterFürDatenbankumzug from)
        {
           
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Lösung = ObjectByLoid<Lösung>(from.Lösung);
        }
        #endregion

		#region Presentation
		public override string EntityName => "Parameter für Datenbankumzug";
        #endregion

        #region Database
        public static readonly string TableName = "ParameterFürDatenbankumzug";
        /// <summary>
        /// Compositions have no column here because their rows carry the back-reference;
        /// ColumnNames feeds GetColumnNamesAsString and the paged query.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Lösung" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Lösung" };
        public static readonly string[] CompositionPropertyNames = { "Quelldatenbank", "Zieldatenbank" };
        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// Qualifies each column with the prefix, e.g. "x" gives x.[Id], x.[Loid] and so on up to
        /// x.[Lösung], joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString( string prefix )
        {
            return ColumnNames.Select( name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

		public static ParameterFürDatenbankumzug NewObject()
		{
			return NewObject<ParameterFürDatenbankumzug>();
		}

		/// <summary>
		/// Without an inverse attribute name every object is listed; otherwise objects are filtered
		/// by that column matching the target's Id. A target that is not an Object filters by null.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;

			return
				(
					string.IsNullOrEmpty(inverseAttributeName)
						? AllObjects<ParameterFürDatenbankumzug>()
						: ObjectsByValue<ParameterFürDatenbankumzug>(inverseAttributeName, inverseAttributeTargetId)
				)
			   .Where(x => x.Id != null)
			   .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
		}

        public static IList<ParameterFürDatenbankumzug> AllObjects(DatabaseSettings settings = default)
        {
            return AllObjects<ParameterFürDatenbankumzug>(settings);
        }

        /// <summary>
        /// Returns one page of at most 10 rows in UpdatedOn then Id order; GetKnownUpToSqlCondition
        /// takes the last seen pair to continue after it. Joins and conditions are inserted
        /// verbatim, and conditions follow "1=1", so they must begin with "and".
        /// </summary>
        public static IList<ParameterFürDatenbankumzug> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            return ObjectsUsingSql<ParameterFürDatenbankumzug>($@"select top 10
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
    x.Id asc");
        }

        public static ParameterFürDatenbankumzug ObjectById( int? id, DatabaseSettings settings = default )
        {
            return ObjectById<ParameterFürDatenbankumzug>( id, settings );
        }

        public static ParameterFürDatenbankumzug ObjectByLoid( Guid? loid, DatabaseSettings settings = default)
        {
			return ObjectByLoid<ParameterFürDatenbankumzug>( loid, settings );
        }


        public static ParameterFürDatenbankumzug OwnObject(  )
		{
		    return OwnObject<ParameterFürDatenbankumzug>();
		}

		public static IList<ParameterFürDatenbankumzug> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<ParameterFürDatenbankumzug>(columnName, value);
		}
		
		public static IList<ParameterFürDatenbankumzug> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<ParameterFürDatenbankumzug>(columnName, value);
		}
		
		public static IList<ParameterFürDatenbankumzug> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<ParameterFürDatenbankumzug>(columnName, value);
		}
		
		public static IList<ParameterFürDatenbankumzug> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<ParameterFürDatenbankumzug>(columnName, value);
		}
		
		public static IList<ParameterFürDatenbankumzug> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<ParameterFürDatenbankumzug>(columnName, value);
		}
		
		public static IList<ParameterFürDatenbankumzug> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<ParameterFürDatenbankumzug>(columnName, value);
		}

        public static IList<ParameterFürDatenbankumzug> ObjectsUsingSql(string sql, DatabaseSettings settings = default)
        {
            return ObjectsUsingSql<ParameterFürDatenbankumzug>(sql, settings);
        }

        /// <summary>
        /// A non-string value turns into null through the as cast before it reaches LikeCondition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
			return BuildSelectStatement(typeof(ParameterFürDatenbankumzug), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
			return BuildSelectStatement(typeof(ParameterFürDatenbankumzug), new EqualCondition(new EqualColumn(columnName), value));
        }

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(ParameterFürDatenbankumzug), condition);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(ParameterFürDatenbankumzug), condition, orderByColumns);
		}

		/// <summary>
		/// Wraps the single order column in a one-element array, or passes null when none is given.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			return BuildSelectStatement(typeof(ParameterFürDatenbankumzug), condition, orderByColumns != null ? new [] { orderByColumns } : null, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
			return BuildSelectStatement(typeof(ParameterFürDatenbankumzug), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
			return BuildSelectStatement(typeof(ParameterFürDatenbankumzug), condition, orderByColumns, tableNameInSql);
		}
        #endregion
    }
}
