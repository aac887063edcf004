/*
 * Abstract base for an entity stored in table VerwaltungVonDatenmigrationsaufgaben that holds one
 * Owner user reference and exposes a list of DataMigrationTask objects. Owner comes in through
 * persistent value dictionaries or XML, goes through v_Owner for change tracking, and goes out
 * again as update assignments and parameters, XML and a data object. The task list is loaded
 * lazily from every task in DbSettings, cached in a field and dropped by RefreshDynamicValues, so
 * the next read loads it again. The UI actions pass row operations on "Datenmigrationsaufgaben" to
 * an IObjectAdministration. The static members forward to the framework's generic lookup and SQL
 * builders with this concrete type filled in.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using User = de.ixvivia.Charis.Objects.Objects.User;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
    public abstract class VerwaltungVonDatenmigrationsaufgabenBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        #region fields and properties

        #region source data fields

        #endregion source data fields

        #region target data fields

        /// <summary>
        /// User
        ///
        /// </summary>
        public User Owner
        {
            get { return v_Owner._Value; }
            // Locks on the instance and writes to v_Owner only when the new user differs by
            // object.Equals, so assigning the current owner again leaves v_Owner untouched.
            set { lock (this) { if (!object.Equals(v_Owner._Value, value)) v_Owner._Value = value; } }
        }

        /// <summary>
        /// Holds the Owner reference and its tracking state; the database column stores the
        /// referenced user's Id, as AddUpdateCommandParameters shows.
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User> v_Owner { get; }
        #endregion target data fields

        #region compositions
        /// <summary>
        /// Lazy cache behind Datenmigrationsaufgaben; null means "not loaded yet", and
        /// RefreshDynamicValues resets it to null.
        /// </summary>
        protected IList<DataMigrationTask> datenmigrationsaufgaben;
        #endregion compositions

        #region constants
        public override string DbTableName { get { return "VerwaltungVonDatenmigrationsaufgaben"; } }
        public static readonly string TableName = "VerwaltungVonDatenmigrationsaufgaben";
        /// <summary>
        /// The column order here is what GetColumnNamesAsString emits; AllColumnNames currently
        /// lists the same six columns.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"};
        public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"};
        public static readonly string[] CompositionPropertyNames = new string[] {};
        public static readonly string IdentifyingAttributeName = "";
        #endregion constants
        #endregion fields and properties

        #region constructors

        protected VerwaltungVonDatenmigrationsaufgabenBase()
        {
			v_Owner = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User>(this, "Owner", false);
        }
        #endregion constructors

        #region methods

        /// <summary>
        /// Only the name "Datenmigrationsaufgaben" produces a new DataMigrationTask; any other
        /// attribute name, including null, returns null.
        /// </summary>
        public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
				case "Datenmigrationsaufgaben":
					return NewObject<DataMigrationTask>();

                default:
                    return null;
            }
        }// AddObjectFor

		/// <summary>
		/// Each UI action below passes the attribute name "Datenmigrationsaufgaben" to the admin,
		/// which acts on its selected row; all of them return null except the delete action.
		/// </summary>
		public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Datenmigrationsaufgaben");
			return null;
		}

		public virtual string DatenmigrationsaufgabeInDatenmigrationsaufgabenAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Datenmigrationsaufgaben", true);
			return null;
		}

		public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Datenmigrationsaufgaben");
			// After the row is deleted, a fixed German hint is returned to the caller instead of
			// null.
			return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
		}

		public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Datenmigrationsaufgaben");
			return null;
		}

		public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Datenmigrationsaufgaben");
			return null;
		}

        public int GetCompositionObjectsCount()
        {
            // The result is always 1, however many tasks are loaded.
            var ret = 1;
            return ret;
        }

        #region copy methods

        public virtual void DeepCopyFrom(VerwaltungVonDatenmigrationsaufgaben source, ProgressObserver progressObserver = null)
        {
            // The observer is notified before any copying, so progress counts objects that were
            // started and not only those that finished.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                // A null source sets Owner to null; otherwise the same User instance is shared,
                // not cloned.
                Owner = source?.Owner;
            }
            finally
            {
                // Sits in finally so quiet mode ends even when the assignment throws.
                StopQuietMode();
            }
        }
        #endregion copy methods

        public override void DeepLoad()
        {
            // The time is taken before base.DeepLoad so the logged duration includes the base
            // load.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue)
                {
                }
                if (!Loid.HasValue)
                {
                }
                if (!CreatedOn.HasValue)
                {
                }
                if (!UpdatedOn.HasValue)
                {
                }
                if (!SortKey.HasValue)
                {
                }
                if (Owner == null)
                {
                }
            }
            finally
            {
                StopQuietMode();
                // Logged in finally, so the duration is recorded even when loading throws.
                Tracing.Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), start, this.ToString());
            }
        }

        #region "attribute management methods"

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
			// True as soon as either the inherited values or the Owner reference report a change.
			if (base.IsAmended())
				return true;

			if (v_Owner.IsAmended())
				return true;

			return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
			// Runs after the base reinit so Owner is reset together with the inherited values.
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
            // Only drops the cached task list; the next read of Datenmigrationsaufgaben queries
            // the database again.
            datenmigrationsaufgaben = null;
        }
        #endregion "attribute management methods"

        #endregion methods

        #region serialization, load, write methods

        #region attribute and value conversion

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
			// Owner is assigned quietly and only when the key is present, so a dictionary without
			// "Owner" keeps the current reference.
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
			// Must stay in step with AddUpdateCommandParameters: the assignment named "Owner" here
			// needs the parameter with the same name there.
			AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
			// The parameter value is the referenced user's Id, not the User object.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
        }
        #endregion attribute and value conversion

        #region XML load
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            foreach (XmlNode child in node.ChildNodes)
            {
                var value = child.InnerText;
                // The Loid attribute is read for every child, but only the Owner case uses it.
                var loid = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
					case "Owner":
						// A missing or empty Loid attribute sets Owner to null; a non-empty value
						// that is not a valid GUID makes Guid.Parse throw a FormatException.
						Owner = !string.IsNullOrEmpty(loid) ? ObjectByValue<User>("Loid", Guid.Parse(loid)) : null;
						break;
					case "Datenmigrationsaufgaben":
						// The task list written by WriteXml is skipped on read, so tasks are not
						// restored from XML here.
						break;
                    default:
                    break;
                }
            }
        }
		#endregion XML load

        #region XML write
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            // Reading Datenmigrationsaufgaben here triggers the lazy load when the cache is empty;
            // each task is cast to the framework base type so WriteElement gets an Object array.
            writer.WriteElement("Datenmigrationsaufgaben", Datenmigrationsaufgaben?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x)?.ToArray());
        }
        #endregion XML write

		#region DataObject

		public DataObjects.VerwaltungVonDatenmigrationsaufgaben ToDataObject()
        {
			return new DataObjects.VerwaltungVonDatenmigrationsaufgaben()
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Owner = ((de.ixvivia.Charis.Objects.Abstract.Object)Owner)?.Loid,
				Datenmigrationsaufgaben = Datenmigrationsaufgaben?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList()
			};
        }
		#endregion DataObject

		#endregion serialization, load, write methods

		#region convenience methods

        /// <summary>
        /// Each access runs ObjectByLoid again with a fixed Loid; nothing is cached in these
        /// properties.
        /// </summary>
        public static VerwaltungVonDatenmigrationsaufgaben VerwaltungVonDatenmigrationsaufgaben001
            => ObjectByLoid(new Guid("079a6806-bcec-4b1c-8483-0e420529584a"));
        public static VerwaltungVonDatenmigrationsaufgaben VerwaltungVonDatenmigrationsaufgaben002
            => ObjectByLoid(new Guid("b86ece30-1672-4583-8674-2b7099497479"));
        public override string EntityName { get { return "Verwaltung von Datenmigrationsaufgaben"; } }
		/// <summary>
		/// Example: prefix "v" produces the items "v.[Id]", "v.[Loid]" and so on up to "v.[Owner]",
		/// joined by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString(); }

		public IList<DataMigrationTask> Datenmigrationsaufgaben {
		    get
		    {
		        // The list holds every DataMigrationTask in DbSettings, not only tasks linked to
		        // this owner, and stays cached until RefreshDynamicValues clears it.
		        return datenmigrationsaufgaben ?? (datenmigrationsaufgaben = DataMigrationTaskBase.AllObjects(DbSettings));
		    }
		}

		#region Schlüssel

		public static new VerwaltungVonDatenmigrationsaufgaben NewObject()
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.NewObject<VerwaltungVonDatenmigrationsaufgaben>();
		}

		public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// The id is null when the target is null or not a framework Object; it then goes to
			// the int? overload of ObjectsByValue.
			var id = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			// A null or empty inverseAttributeName selects all objects. Objects without an Id are
			// skipped, and each key is the object's text plus its Id in technical form; two
			// objects with the same key make ToDictionary throw an ArgumentException.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}
		#endregion Schlüssel

		#endregion convenience methods

		#region database access methods

        public static new IList<VerwaltungVonDatenmigrationsaufgaben> AllObjects(DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<VerwaltungVonDatenmigrationsaufgaben>(settings);
        }

        public static new VerwaltungVonDatenmigrationsaufgaben ObjectById(int? id, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<VerwaltungVonDatenmigrationsaufgaben>(id, settings);
        }

        public static new VerwaltungVonDatenmigrationsaufgaben ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<VerwaltungVonDatenmigrationsaufgaben>(loid, settings);
        }

        public static new VerwaltungVonDatenmigrationsaufgaben OwnObject()
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<VerwaltungVonDatenmigrationsaufgaben>();
        }

        /// <summary>
        /// These overloads differ only in the value type and are chosen by the argument's static
        /// type; a bare null literal matches several of them and does not compile without a cast.
        /// </summary>
        public static new IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, bool? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static new IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, Guid? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static new IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, DateTime? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static new IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, int? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static new IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, decimal? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static new IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, string value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static new IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgaben>(sql, settings);
        }

        public static new string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with "as string", so a value that is not a string reaches
            // LikeCondition as null.
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), new LikeCondition(columnName, value as string), false);
        }

        public static new string BuildSelectStatement(string columnName, object value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), new EqualCondition(new EqualColumn(columnName), value), false);
        }

        public static new string BuildSelectStatement(SqlCondition condition)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, (OrderByColumn)null, false);
        }

        public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, (string)null, false);
        }

        public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element list, and null stays null, so this
            // overload can reach the list-based builder.
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, (IList<OrderByColumn>)(orderByColumns == null ? null : new []{ orderByColumns }), name, false);
        }

        public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, (string)null, false);
        }

        public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, tableNameInSql, false);
        }
        #endregion database access methods
    }
}
