/*
 * Base class for a persisted record that administers migration tasks. It maps two stored columns,
 * Owner and SearchString, to value wrappers, and uses them to load, save, copy and serialize the
 * record to XML and data objects; it also provides static query helpers. UserMessage and
 * MigrationTasks are not stored: they come from abstract methods that a subclass implements, are
 * computed on first read, and stay cached until RefreshDynamicValues clears them. The five task
 * commands pass work on to the IObjectAdministration for the "MigrationTasks" rows. Every
 * Start/StopQuietMode pair sits in try/finally, so quiet mode ends even when the guarded code
 * throws.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Conf;
    using Interfaces;
    using SqlHelper;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Reflection;
    using System;
    using System.Xml;
    using Tracing = Conf.Tracing;
    using Object = Abstract.Object;
    using Tools;
    using Values;

    public abstract class AdministrationOfMigrationTasksBase : Object 
    {
        /// <summary>
        /// Cache behind UserMessage. Null means "not yet computed", so if GetUserMessage returns
        /// null it is called again on every read.
        /// </summary>
        protected string userMessage;
        /// <summary>
        /// Cache behind MigrationTasks, following the same null-means-not-computed rule as
        /// userMessage.
        /// </summary>
        protected IList<MigrationTask> migrationTasks;

        public abstract string GetUserMessage();
        public abstract IList<MigrationTask> GetMigrationTasks();

		#region OVERRIDES _____________________________________________________________

		public override string DbTableName => "AdministrationOfMigrationTasks";

		/// <summary>
		/// Only "MigrationTasks" yields a new child object, a fresh MigrationTask. Any other
		/// attribute name, including null, falls through and returns null.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
			switch ( attributeName )
			{
				case "MigrationTasks" :
					return NewObject<MigrationTask>();
			}
			return null;
		}

        public virtual string OpenMigrationTask(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("MigrationTasks");
            return null;
        }

        public virtual string CreateMigrationTask(IObjectAdministration admin)
        {
            admin.AddRow("MigrationTasks", true);
            return null;
        }

        public virtual string DeleteMigrationTask(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("MigrationTasks");
            // Unlike the other commands, which return null, this one deletes the row and then
            // returns a note: removing the task row does not delete model data in target
            // databases.
            return "Please use data migration tasks in order to delete model data in target databases.";
        }

        public virtual string MoveUpMigrationTask(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("MigrationTasks");
            return null;
        }

        public virtual string MoveDownMigrationTask(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("MigrationTasks");
            return null;
        }

		/// <summary>
		/// Always returns 1, whatever the object holds.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int result = 1;
			return result;
		}

        /// <summary>
        /// Only the base data plus Owner and SearchString are copied; migration tasks and the
        /// cached dynamic values are not. With a null source, the null-conditional reads set both
        /// properties to null.
        /// </summary>
        public virtual void DeepCopyFrom ( AdministrationOfMigrationTasks source, ProgressObserver progressObserver = null )
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				Owner = source?.Owner;
				SearchString = source?.SearchString;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Each discard reads a property only to force its value to load. The duration is logged in
		/// finally, so it is recorded even when loading throws.
		/// </summary>
		public override void DeepLoad()
		{
			var t0 = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try 
			{
				_ = Id;
				_ = Loid;
				_ = CreatedOn;
				_ = UpdatedOn;
				_ = SortKey;
				_ = Owner;
				_ = SearchString;
			} 
			finally
			{
				StopQuietMode();
                // GetCurrentMethod can return null, so the log call is guarded.
                MethodBase method = MethodBase.GetCurrentMethod();
                if (method != null) Tracing.Log.LogDuration(method, t0, ToString());
			}
		}

		#endregion

		#region VALUES ________________________________________________________________

		/// <summary>
		/// Each wrapper is bound to this object under the column name used in the table,
		/// persistence and XML code below.
		/// </summary>
		protected AdministrationOfMigrationTasksBase()
		{
            v_Owner = new ReferenceByIdValue<User>(this, "Owner");
			v_SearchString = new StringValue(this, "SearchString");
		}

        public User Owner
        {
            get => v_Owner._Value;
		    set
			{
				// Owner is assigned only when it differs from the current user, so re-setting the
				// same user leaves the wrapper untouched. The SearchString setter below assigns
				// unconditionally.
				if ( !Equals(v_Owner._Value, value) ) 
				v_Owner._Value = value;
			}
		}
		public ReferenceByIdValue<User> v_Owner { get; }

		public string SearchString
		{
		    get => v_SearchString._Value;
		    set
			{
				v_SearchString._Value = value;
			}
		}
		public StringValue v_SearchString { get; }

        #endregion

		#region DYNAMIC VALUES ________________________________________________________

        public string UserMessage
        {
            get
            {
                if ( userMessage != null ) 
					return userMessage;

				// Cache it!
				userMessage = GetUserMessage();
                return userMessage;
            }
        }
        /// <summary>
        /// Same lazy caching as UserMessage, written with ??; a null list from GetMigrationTasks is
        /// fetched again on the next read.
        /// </summary>
        public IList<MigrationTask> MigrationTasks => migrationTasks ?? (migrationTasks = GetMigrationTasks());

		#endregion

        #region AMENDMENT _____________________________________________________________

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// The object counts as amended as soon as the base or either value wrapper reports a
		/// change; otherwise false.
		/// </summary>
		public override bool IsAmended()
		{
			if ( base.IsAmended() ) return true;
			if ( v_Owner.IsAmended() ) return true;
			if ( v_SearchString.IsAmended() ) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
			v_SearchString.Reinit();
		}

		#endregion

		#region OBJECT ACTIONS ________________________________________________________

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
        /// Clearing both caches makes the next read of UserMessage or MigrationTasks call the
        /// abstract getters again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            userMessage = null;
            migrationTasks = null;
        }

		protected override void UpdateObjectFromPersistentValues ( IDictionary<string, object> value )
		{
			base.UpdateObjectFromPersistentValues ( value );
			// Only keys present in the dictionary are applied, so a partial row leaves other
			// values as they were.
			if ( value.ContainsKey ( "Owner" ) ) v_Owner.AssignValueQuietly ( value ["Owner"], "Owner" );
			if ( value.ContainsKey ( "SearchString" ) ) v_SearchString.AssignValueQuietly ( value ["SearchString"], "SearchString" );
		}

		protected override void AddUpdateAssignments ( List<string> assignments )
		{
			base.AddUpdateAssignments ( assignments );
			// Column names added here must line up with the parameters added in
			// AddUpdateCommandParameters.
			AddUpdateAssignment ( assignments, "Owner" );
			AddUpdateAssignment ( assignments, "SearchString" );
		}

		protected override void AddUpdateCommandParameters ( List<DbParameter> parameters )
		{
			base.AddUpdateCommandParameters ( parameters );
			// Owner is stored as the referenced user's Id taken from the wrapper, not as the User
			// object.
			AddDbParameter ( parameters, "Owner", v_Owner.Id );
			AddDbParameter ( parameters, "SearchString", SearchString );
		}

		#endregion

        #region XML ___________________________________________________________________

		public override void UpdateFromXml ( XmlNode node )
		{
			base.UpdateFromXml ( node );
			StartQuietMode();
			try 
			{
				// Children are matched by element name; unknown elements, including UserMessage
				// and MigrationTasks written by WriteXml, are ignored.
				foreach ( XmlNode childNode in node.ChildNodes ) 
				{
					string value = childNode.InnerText;
					string loidAttribute = childNode.Attributes?["Loid"]?.Value;
					switch ( childNode.Name )
					{
						case "Loid" :
							// An empty Loid clears it to null; a malformed one makes the Guid
							// constructor throw. The object is written to the database right away,
							// inside quiet mode.
							Loid = !string.IsNullOrEmpty(value) ? (Guid?) new Guid(value) : null;
							UpdateObjectInDatabase();
							break;
						case "Owner" :
							// The Owner is looked up by the Loid attribute first, then by Fullname
							// from the element text. With no Loid attribute, Owner becomes null
							// even if text is present, and a malformed attribute makes Guid.Parse
							// throw.
							Owner = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<User>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<User>("Fullname", value) : null;
							break;
						case "SearchString" :
							SearchString = value;
							break;
					}
				}
			} 
			finally
			{
				StopQuietMode();
			}
		}

		public override void WriteXml ( XmlWriter writer ) 
		{
			base.WriteXml ( writer );
			writer.WriteElement( "Owner", Owner );
			writer.WriteElement( "SearchString", SearchString );
            // Reading UserMessage and MigrationTasks here computes and caches them if they are not
            // cached yet.
            writer.WriteElement("UserMessage", UserMessage);
			writer.WriteElement( "MigrationTasks", MigrationTasks?.Select(x => (Object) x).ToArray() );
		}

		/// <summary>
		/// Leaves out the MigrationTasks list but still reads UserMessage, which may trigger
		/// GetUserMessage.
		/// </summary>
		public DataObjects.AdministrationOfMigrationTasks ToLightWeightDataObject ()
		{
			return new DataObjects.AdministrationOfMigrationTasks ()
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Owner = Owner?.Loid,
				SearchString = SearchString,

                UserMessage = UserMessage,
            };
		}

		public DataObjects.AdministrationOfMigrationTasks ToDataObject()
		{
			var result = new DataObjects.AdministrationOfMigrationTasks()
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Owner = Owner?.Loid,
				SearchString = SearchString,

                UserMessage = UserMessage,
				MigrationTasks = MigrationTasks?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
			};
			return result;
		}

		/// <summary>
		/// Id and SortKey are not taken from the data object, and the dynamic values are ignored.
		/// Owner is resolved through ObjectByLoid from the stored Loid.
		/// </summary>
		public void UpdateFromDataObject (DataObjects.AdministrationOfMigrationTasks from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Owner = ObjectByLoid<User>(from.Owner);
			SearchString = from.SearchString;
			
		}

		#endregion

		#region STATIC ________________________________________________________________
		
		public static readonly string TableName = "AdministrationOfMigrationTasks";
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString" };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString" };
		public override string EntityName => "administration of migration tasks";
        public static readonly string[] CompositionPropertyNames = { };

        /// <summary>
        /// With prefix "x" each column becomes x.[Id], x.[Loid] and so on, joined by
        /// ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static AdministrationOfMigrationTasks NewObject()
		{
			return Object.NewObject<AdministrationOfMigrationTasks>();
		}

        public static readonly string IdentifyingAttributeName = "";
        /// <summary>
        /// Keys are the object's ToString followed by its technical Id string; objects without an
        /// Id are skipped. Two equal keys would make ToDictionary throw. Without an inverse
        /// attribute name every object is used; otherwise rows whose column equals the target's Id,
        /// which is null when the target is not an Object.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? id1 = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<AdministrationOfMigrationTasks>() : ObjectsByValue<AdministrationOfMigrationTasks>(inverseAttributeName, id1)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<AdministrationOfMigrationTasks> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<AdministrationOfMigrationTasks>(settings);
		}
		
		/// <summary>
		/// Returns at most 10 rows, ordered by UpdatedOn and then Id, with the
		/// knownUpTo/knownUpToId condition added. additionalJoins and additionalConditions are
		/// inserted as raw text; conditions follow "1=1", so each must start with its own
		/// connective such as "and".
		/// </summary>
		public static IList<AdministrationOfMigrationTasks> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			string sql =
				$"select top 10\r\n" +
				$"    {GetColumnNamesAsString("x")} \r\n" +
				$"from \r\n" +
				$"    {TableName} x\r\n" +
				$"    {additionalJoins}\r\n" +
				$"where\r\n" +
				$"    1=1\r\n" +
				$"    {additionalConditions}\r\n" +
				$"    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\n" +
				$"order by\r\n" +
				$"    x.UpdatedOn asc,\r\n"+
				$"    x.Id asc";
			return ObjectsUsingSql<AdministrationOfMigrationTasks>(sql);
		}

		public static AdministrationOfMigrationTasks ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<AdministrationOfMigrationTasks>(id, settings);
		}
		
		public static AdministrationOfMigrationTasks ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<AdministrationOfMigrationTasks>(loid, settings);
		}

		
		public static AdministrationOfMigrationTasks OwnObject()
		{
			return Object.OwnObject<AdministrationOfMigrationTasks>();
		}
		public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
		}
		public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
		}
		public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
		}
		public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
		}
		public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
		}
		public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
		}
		public static IList<AdministrationOfMigrationTasks> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<AdministrationOfMigrationTasks>(sql, settings);
		}
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// The value is converted with "as string", so a non-string value becomes a null
			// pattern.
			return BuildSelectStatement(typeof(AdministrationOfMigrationTasks), new LikeCondition(columnName, value as string), false);
		}
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(AdministrationOfMigrationTasks), new EqualCondition(new EqualColumn(columnName), value), false);
		}
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(AdministrationOfMigrationTasks), condition, (OrderByColumn) null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfMigrationTasks), condition, orderByColumns, null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array, while null is passed through as no
			// ordering.
			return BuildSelectStatement(typeof(AdministrationOfMigrationTasks), condition, orderByColumns == null ? null : new []{ orderByColumns }, name, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
        	return BuildSelectStatement(typeof(AdministrationOfMigrationTasks), condition, orderByColumns, null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
        	return BuildSelectStatement(typeof(AdministrationOfMigrationTasks), condition, orderByColumns, tableNameInSql, false);
		}

		#endregion
    }
}
