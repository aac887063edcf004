/*
 * Maps the VerwaltungVonOrganisationen table to an object with three persisted values: Owner,
 * Suchbegriff and SelektierteOrganisation. Each value is wrapped in a holder exposed as a v_
 * property, which tracks amendment and reinitialisation. Controller methods forward list actions
 * on the "Organisationen" grid to the admin, while subclasses supply filter clearing, the
 * communications action and the cached Anzeige and Organisationen values, which
 * RefreshDynamicValues clears. Loading goes through UpdateObjectFromPersistentValues, change
 * detection checks all holders, and updates emit one assignment and one parameter per column. XML
 * import resolves references by Loid with a text fallback, and static helpers bind the generic
 * lookups and SQL builders to this type.
 */
using System;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Collections;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Server;
using de.ixvivia.Charis.Objects.Ex.SqlHelper;
using de.ixvivia.Share.Objects.Objects;
using System.Resources;
using System.Globalization;

namespace de.ixvivia.Share.Objects.Objects
{   
    /// <summary>
    /// Base class for <see cref="VerwaltungVonOrganisationen"/>
    /// </summary>
    public abstract class VerwaltungVonOrganisationenBase : Charis.Objects.Abstract.Object
    {
        public static readonly string TableName = "VerwaltungVonOrganisationen";
        
        /// <summary>
        /// ColumnNames and AllColumnNames list the same eight columns: five base columns followed
        /// by Owner, Suchbegriff and SelektierteOrganisation.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner",
            "Suchbegriff",
            "SelektierteOrganisation"
        };
        
        public static readonly string[] AllColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner",
            "Suchbegriff",
            "SelektierteOrganisation"
        };
        
        /// <summary>
        /// Empty: the type has no composition properties, so DeleteCompositions and
        /// WriteSingleValueCompositions only defer to the base.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {
        };
        
        public static readonly string IdentifyingAttributeName = "";
        

        #region Implementation of DbEntity

        /// <summary>
        /// Gets the name of the table to which this class is mapped in the database.
        /// </summary>
        public override string DbTableName => "VerwaltungVonOrganisationen";

        #endregion

        #region Controller Methods
		
		/// <summary>
		/// Abstract: each concrete subclass supplies these two actions.
		/// </summary>
		public abstract string AlleFilterLöschen( IObjectAdministration admin );
		
		public abstract string KommunikationenAnzeigen( IObjectAdministration admin );
		
	/// <summary>
	/// Each of these five grid actions targets the list bound to "Organisationen" through the admin
	/// and returns null.
	/// </summary>
	public virtual string OrganisationÖffnen(IObjectAdministration admin) {
		admin.ActivateSelectedRow("Organisationen");
		return null;
		
	}
	
	public virtual string OrganisationAnlegen(IObjectAdministration admin) {
		admin.AddRow("Organisationen", true);
		return null;
		
	}
	
	public virtual string OrganisationLöschen(IObjectAdministration admin) {
		admin.DeleteSelectedRow("Organisationen");
		return null;
		
	}
	
	public virtual string OrganisationNachOben(IObjectAdministration admin) {
		admin.MoveUpSelectedRow("Organisationen");
		return null;
		
	}
	
	public virtual string OrganisationNachUnten(IObjectAdministration admin) {
		admin.MoveDownSelectedRow("Organisationen");
		return null;
		
	}


            public int GetCompositionObjectsCount()
            {
                int count = 1;
                return count;
            }

            /// <summary>
            /// Makes a deep copy of source, including all compositions.
            /// </summary>
            /// <param name="source">Object from which should be copied.</param>
            /// <param name="progressObserver"></param>
            /// <remarks> Attention: assures that the local copies are referencing the same database
            /// object if possible.</remarks>
            public virtual void DeepCopyFrom( VerwaltungVonOrganisationen source, ProgressObserver progressObserver = null )
            {
                // The observer gets one increment per copied object, with the source's text as
                // message; a null source gives a null message.
                progressObserver?.IncrementCountAndUpdateMessage( source?.ToString() );
                
                base.DeepCopyFrom( source );
                
                // The finally block guarantees StopQuietMode runs even if a setter throws, so the
                // object is not left in quiet mode.
                StartQuietMode();
                try
                {
                		// References are assigned, not cloned: the copy points at the same Owner
                		// and SelektierteOrganisation objects as the source, and a null source
                		// sets all three to null.
                		this.Owner = source?.Owner;
		this.Suchbegriff = source?.Suchbegriff;
		this.SelektierteOrganisation = source?.SelektierteOrganisation;
                                        
                }
                finally
                {
                    StopQuietMode();
                }
            }

            /// <summary>
            /// Dereferences all values.
            /// </summary>
            public override void DeepLoad()
            {
                // The duration from here to the end of the finally block is logged with the
                // object's text, even if loading throws.
                var start = DateTime.Now;
                base.DeepLoad();
                StartQuietMode();
                try
                {
                    if ( this.Id == null ) {}
					if ( this.Loid == null ) {}
					if ( this.CreatedOn == null ) {}
					if ( this.UpdatedOn == null ) {}
					if ( this.SortKey == null ) {}
					if ( this.Owner == null ) {}
					if ( this.Suchbegriff == null ) {}
					if ( this.SelektierteOrganisation == null ) {}
                          
                }
                finally
                {
                    StopQuietMode();
                    Logging.LogDuration( MethodBase.GetCurrentMethod(), start, ToString() );
                }
            }
            
            #endregion Controller Methods

        #region Object References

        /// <summary>
        /// Each persisted column gets a holder bound to this object under its property name, and
        /// the same three names are used by the load, update and XML methods below.
        /// </summary>
        protected VerwaltungVonOrganisationenBase()
        {
            this.v_Owner = new ReferenceByIdValue<User>( this, nameof(Owner), false );
			this.v_Suchbegriff = new StringValue( this, nameof(Suchbegriff) );
			this.v_SelektierteOrganisation = new ReferenceByIdValue<Organisation>( this, nameof(SelektierteOrganisation), false );
        }

		public User Owner
		{
			get => this.v_Owner._Value;
			// Assigns only when the new reference differs by Equals, so setting the same object
			// again leaves the holder untouched; the lock serialises setters on this instance.
			set { lock( this ) { if( !Equals( this.v_Owner._Value, value ) ) { this.v_Owner._Value = value; } } }
		}
		
		public ReferenceByIdValue<User> v_Owner { get; }
		public string Suchbegriff
		{
			get => this.v_Suchbegriff._Value;
			// Unlike the two reference setters, this assigns even when the value is unchanged.
			set { lock( this ) { this.v_Suchbegriff._Value = value; } }
		}
		
		public StringValue v_Suchbegriff { get; }
		protected string anzeige;
		/// <summary>
		/// Filled from GetAnzeige on first read and kept until RefreshDynamicValues clears it; if a
		/// subclass returns null, every read calls GetAnzeige again.
		/// </summary>
		public string Anzeige { get { if (null!= anzeige) {return anzeige;} else{ anzeige = GetAnzeige();return anzeige; }} }
		public abstract string GetAnzeige();
		protected IList<Organisation> organisationen;
		/// <summary>
		/// Same caching as Anzeige, through GetOrganisationen.
		/// </summary>
		public IList<Organisation> Organisationen { get { if (null!= organisationen) {return organisationen;} else{ organisationen = GetOrganisationen();return organisationen; }} }
		public abstract IList<Organisation> GetOrganisationen();
		public Organisation SelektierteOrganisation
		{
			get => this.v_SelektierteOrganisation._Value;
			set { lock( this ) { if( !Equals( this.v_SelektierteOrganisation._Value, value ) ) { this.v_SelektierteOrganisation._Value = value; } } }
		}
		
		public ReferenceByIdValue<Organisation> v_SelektierteOrganisation { get; }
		public override void OnAmended()
			{
			
				base.OnAmended();
			}

		/// <summary>
		/// Returns true as soon as the base or any of the three holders reports a change; the
		/// cached Anzeige and Organisationen never count.
		/// </summary>
		public override bool IsAmended()
			{
				if( base.IsAmended() )
					return true;

				if( this.v_Owner.IsAmended() )
					return true;

				if( this.v_Suchbegriff.IsAmended() )
					return true;

				if( this.v_SelektierteOrganisation.IsAmended() )
					return true;
				return false;
			}

		public override void ReinitValues()
			{
				// The base values are reset first, then each holder.
				base.ReinitValues();
				this.v_Owner.Reinit();
				this.v_Suchbegriff.Reinit();
				this.v_SelektierteOrganisation.Reinit();
			}

		public override void ResetTransientValues()
			{
				base.ResetTransientValues();
			}

		#endregion

		#region Update Methods

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		///     Deletes all compositions.
		/// </summary>
		/// <remarks>This method is automatically executed before this object is removed (→ <see cref="Object.Remove" />).</remarks>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// Clearing both caches makes the next read of Anzeige or Organisationen recompute
			// through the subclass.
			this.anzeige = null;
			this.organisationen = null;
		}

		protected override void UpdateObjectFromPersistentValues( IDictionary<string, object> value )	
		{
			base.UpdateObjectFromPersistentValues(value);
			
			// Only keys present in the dictionary are applied, so a partial row leaves the other
			// holders as they were; values go straight into the holders, bypassing the setters'
			// lock and equality check.
			if( value.ContainsKey("Owner") )
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			if( value.ContainsKey("Suchbegriff") )
				v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
			if( value.ContainsKey("SelektierteOrganisation") )
				v_SelektierteOrganisation.AssignValueQuietly(value["SelektierteOrganisation"], "SelektierteOrganisation");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
				// These three names must match the parameters added in AddUpdateCommandParameters
				// one to one.
				this.AddUpdateAssignment( assignments, "Owner" );
				this.AddUpdateAssignment( assignments, "Suchbegriff" );
				this.AddUpdateAssignment( assignments, "SelektierteOrganisation" );
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// References are written as their Id, the search text as its plain value.
			this.AddDbParameter(	parameters, "Owner",																														this.v_Owner.Id );
			this.AddDbParameter(	parameters, "Suchbegriff", this.Suchbegriff );
			this.AddDbParameter(	parameters, "SelektierteOrganisation",																														this.v_SelektierteOrganisation.Id );
		}

		#endregion

		#region XML-Import-Export

		public override void UpdateFromXml( XmlNode node )
		{
			base.UpdateFromXml(node);
			// Child elements without a case here, including the Anzeige and Organisationen that
			// WriteXml emits, are ignored on import.
			foreach( XmlNode el in node.ChildNodes )
			{
				string value = el.InnerText;
				string loid = el.Attributes?["Loid"]?.Value;
				switch( el.Name )
				{
					case "Owner":																																																					
						// A reference is resolved only when the element has a non-empty Loid
						// attribute: first by Loid, then by matching the element text against
						// AsString or Anzeige; without a Loid it becomes null even if text is
						// present, and Guid.Parse throws on a malformed Loid.
						this.Owner = !string.IsNullOrEmpty(loid) ? Charis.Objects.Abstract.Object.ObjectByValue<User>( "Loid", Guid.Parse(loid) ) ?? Charis.Objects.Abstract.Object.ObjectByValue<User>("AsString", value) : null;
						break;
					case "Suchbegriff":
						this.Suchbegriff = value;
						break;
					case "SelektierteOrganisation":																																																					
						this.SelektierteOrganisation = !string.IsNullOrEmpty(loid) ? Charis.Objects.Abstract.Object.ObjectByValue<Organisation>( "Loid", Guid.Parse(loid) ) ?? Charis.Objects.Abstract.Object.ObjectByValue<Organisation>("Anzeige", value) : null;
						break;
				}
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("Suchbegriff", this.Suchbegriff);
			// Reading Anzeige and Organisationen here fills their caches if they are empty.
			writer.WriteElement("Anzeige", this.Anzeige);
			// The organisations are cast to the base object type for WriteElement; a null list
			// passes null.
			writer.WriteElement("Organisationen", this.Organisationen?.Select( x => (Charis.Objects.Abstract.Object) x ).ToArray());
			writer.WriteElement("SelektierteOrganisation", SelektierteOrganisation);
		}
		
		#endregion XML-Import-Export

		#region Static Methods
		public override string EntityName => "Verwaltung von Organisationen";

        public static VerwaltungVonOrganisationen NewObject()
			{ return NewObject<VerwaltungVonOrganisationen>(); }
		
		/// <summary>
		/// Keys are each object's text plus its technical Id string, and values are the Ids;
		/// objects without an Id are skipped. With an attribute name, only objects whose column
		/// equals the target's Id are included, e.g. KeyIdMap("Owner", a user with Id 5) queries
		/// Owner = 5. ToDictionary throws if two keys coincide.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap( string inverseAttributeName = null, object inverseAttributeTarget = null)
			{
				int? targetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
				return (string.IsNullOrEmpty(inverseAttributeName) ? 
				AllObjects<VerwaltungVonOrganisationen>() : 
				ObjectsByValue<VerwaltungVonOrganisationen>(inverseAttributeName, targetId)).Where( x => x.Id != null).ToDictionary( 
					x => $"{x} {x.v_Id.ToTechnicalString()}",
					x => x.Id ?? 0);
			}
		
		public static IList<VerwaltungVonOrganisationen> AllObjects( DatabaseSettings settings = null )
			{ return AllObjects<VerwaltungVonOrganisationen>( settings ); }
		
		public static VerwaltungVonOrganisationen ObjectById( int? id, DatabaseSettings settings = null )
			{ return ObjectById<VerwaltungVonOrganisationen>( id, settings ); }
		
		public static VerwaltungVonOrganisationen ObjectByLoid( Guid? loid, DatabaseSettings settings = null )
			{ return ObjectByLoid<VerwaltungVonOrganisationen>( loid, settings ); }
		
		public static VerwaltungVonOrganisationen OwnObject()
			{ return OwnObject<VerwaltungVonOrganisationen>(); }
		
		/// <summary>
		/// One overload per value type lets callers pass typed nulls or Ids, e.g.
		/// ObjectsByValue("Owner", (int?)5); each forwards unchanged.
		/// </summary>
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue( string columnName, bool? value )
			{ return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value); }
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue( string columnName, Guid? value )
			{ return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value); }
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue( string columnName, DateTime? value )
			{ return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value); }
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue( string columnName, int? value )
			{ return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value); }
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue( string columnName, decimal? value )
			{ return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value); }
		public static IList<VerwaltungVonOrganisationen> ObjectsByValue( string columnName, string value )
			{ return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value); }

		
		public static IList<VerwaltungVonOrganisationen> ObjectsUsingSql( string sql, DatabaseSettings settings = null )
			{ return ObjectsUsingSql<VerwaltungVonOrganisationen>(sql, settings); }
		
		/// <summary>
		/// value is cast with as string, so a non-string value gives a null pattern.
		/// </summary>
		public static string BuildSelectStatementUsingLike( string columnName, object value )
			{ return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), new LikeCondition(columnName, value as string)); }
		
		/// <summary>
		/// These hide the base BuildSelectStatement overloads with versions fixed to this type;
		/// this one compares a single column for equality.
		/// </summary>
		public new static string BuildSelectStatement( string columnName, object value )
			{ return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), new EqualCondition(new EqualColumn(columnName), value)); }
		
		public new static string BuildSelectStatement( SqlCondition condition )
			{ return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, null); }
		
		public new static string BuildSelectStatement( SqlCondition condition, OrderByColumn orderByColumns )
			{ return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, null); }
	
		/// <summary>
		/// A single order column is wrapped in a one-element array, and a null one is passed on as
		/// null.
		/// </summary>
		public new static string BuildSelectStatement( SqlCondition condition, OrderByColumn orderByColumns, string name )
			{ return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns == null ? null : new[] { orderByColumns }, name); }

		public new static string BuildSelectStatement( SqlCondition condition, IList<OrderByColumn> orderByColumns)
			{ return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, null); }

		public new static string BuildSelectStatement( SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
			{ return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, tableNameInSql); }
	
		#endregion Static Methods

    }
}
