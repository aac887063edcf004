/*
 * Provides the persistence, XML and data-object plumbing for an object with one `User` owner and
 * access to the `HorizontalAlignment` objects. The owner lives in the `v_Owner` holder. Its id
 * goes to the `Owner` database column, and `UpdateObjectFromPersistentValues` reads it back. The
 * alignment list loads lazily into `horizontalAlignments` and is dropped again by
 * `RefreshDynamicValues`. Administration commands forward row operations on the
 * "HorizontalAlignments" attribute to an `IObjectAdministration`. Static helpers load objects from
 * the "AdministrationOfHorizontalAlignments" table and build select statements for it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.ObjectsBase;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.DataObjects.Json;
using de.ixvivia.Charis.Interfaces;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class AdministrationOfHorizontalAlignmentsBase : Object
    {
        /// <summary>
        /// Cache behind the `HorizontalAlignments` property; null means not loaded yet, and
        /// `RefreshDynamicValues` sets it back to null.
        /// </summary>
        protected IList<HorizontalAlignment> horizontalAlignments;

        public override string DbTableName => "AdministrationOfHorizontalAlignments";


              
        /// <summary>
        /// Gives a new `HorizontalAlignment` only for the "HorizontalAlignments" attribute; any
        /// other name yields null, so callers must handle a null result.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName) {

                case "HorizontalAlignments" :
                    return NewObject<HorizontalAlignment>();

                default :
                    return null;
            }
        }

        /// <summary>
        /// Each command handler below forwards to the administration for the "HorizontalAlignments"
        /// rows; a null return means no message for the user.
        /// </summary>
        public virtual string OpenHorizontalAlignment(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("HorizontalAlignments");
            return null;
        }

        public virtual string CreateHorizontalAlignment(IObjectAdministration admin)
        {
            admin.AddRow("HorizontalAlignments", true);
            return null;
        }

        public virtual string DeleteHorizontalAlignment(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("HorizontalAlignments");
            // Unlike the other commands, delete returns a message string after removing the
            // selected row.
            return "Please use data migration tasks in order to delete model data in target databases.";
        }

        public virtual string MoveUpHorizontalAlignment(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("HorizontalAlignments");
            return null;
        }

        public virtual string MoveDownHorizontalAlignment(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("HorizontalAlignments");
            return null;
        }

        public int GetCompositionObjectsCount()
        {
            // The count is the constant 1, whatever the object holds.
            var count = 1;
            return count;
        }

        public virtual void DeepCopyFrom(AdministrationOfHorizontalAlignments source, ProgressObserver progressObserver = null)
        {
            // Progress is reported before any copying, using the source's text; with a null source
            // the message is null too.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // Quiet mode is stopped in the finally block, so an exception while copying the owner
            // never leaves it switched on; a null source sets `Owner` to null.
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
        { var start = DateTime.Now;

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
                MethodBase.GetCurrentMethod()?.LogDuration(start, ToString());
            }
        }


        protected AdministrationOfHorizontalAlignmentsBase() {
      // The holder must exist before the `Owner` property is used, because the getter and setter
      // both go through it; it is bound to this object under the name "Owner".
      v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
    }

    public User Owner {
      get => v_Owner._Value;
      set {
        // Assigning a user equal to the current one leaves the holder untouched.
        if(!Equals(v_Owner._Value, value)) v_Owner._Value = value;
      }
    }
    /// <summary>
    /// Its `Id` is the value written to the `Owner` column in `AddUpdateCommandParameters`.
    /// </summary>
    public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        /// The first read loads every `HorizontalAlignment` for `DbSettings`, with no filter on
        /// this object; later reads return the cached list until `RefreshDynamicValues` clears it.
        /// </summary>
        public IList<HorizontalAlignment> HorizontalAlignments { get => horizontalAlignments ??= HorizontalAlignmentBase.AllObjects(DbSettings); }
     

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            if(base.IsAmended()) return true;
            // The object counts as amended when either the base values or the owner reference
            // changed.
            if(v_Owner.IsAmended()) return true;
            
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            // The owner holder is reinitialised after the base values, together with them.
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
            // Clearing the cache forces the next read of `HorizontalAlignments` to load again from
            // the database.
            horizontalAlignments = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only a dictionary that contains "Owner" changes the owner; without that key the
            // current owner is kept, and the assignment is quiet.
            if(value.ContainsKey("Owner")) { v_Owner.AssignValueQuietly(value["Owner"], "Owner"); }
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The assignment name here and the parameter name in `AddUpdateCommandParameters` are
            // both "Owner" and must stay the same for the update to bind.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The referenced user's id is stored, not the user object.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            
            StartQuietMode();
            try
            {
                // Child elements other than "Loid" and "Owner" are skipped, and
                // "HorizontalAlignments" is listed but does nothing.
                foreach (XmlNode _childNode in node.ChildNodes)
                    {
                        string _value = _childNode.InnerText;
                        string _loid = _childNode.Attributes?["Loid"]?.Value;
                        switch (_childNode.Name)
                        {
                            case "Loid":
                                // Empty text clears `Loid`; otherwise the text must be a valid
                                // Guid or the constructor throws. The object is then written to
                                // the database at once.
                                if(!String.IsNullOrEmpty(_value)) Loid = new Guid(_value);
                                else Loid = null;
                                UpdateObjectInDatabase();
                                break;

                            case "Owner":
                                // The owner is found by the element's "Loid" attribute, falling
                                // back to a lookup by "Fullname" with the element text. Without a
                                // "Loid" attribute the owner becomes null even when text is
                                // present, and a malformed attribute makes `Guid.Parse` throw.
                                Owner = !String.IsNullOrEmpty(_loid)
                                    ? ObjectByValue<User>("Loid", Guid.Parse(_loid)) ?? ObjectByValue<User>("Fullname", _value)
                                    : null;
                                break;

                            case "HorizontalAlignments":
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

            writer.WriteElement("Owner", Owner);
            // Reading `HorizontalAlignments` here may trigger the lazy load, so writing XML can
            // hit the database.
            writer.WriteElement("HorizontalAlignments", HorizontalAlignments?.Select(x => x as Object).ToArray());

        }

        /// <summary>
        /// The lightweight form leaves out the alignment list and stores the owner only as its
        /// Loid.
        /// </summary>
        public DataObjects.AdministrationOfHorizontalAlignments ToLightWeightDataObject()
        {
            return new DataObjects.AdministrationOfHorizontalAlignments
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid
            };
        }
        
        public DataObjects.AdministrationOfHorizontalAlignments ToDataObject()
        {
            return new DataObjects.AdministrationOfHorizontalAlignments
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                HorizontalAlignments = HorizontalAlignments?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList()
            };
        }

        /// <summary>
        /// `Id`, `SortKey` and the alignment list are not taken from the data object; the owner is
        /// resolved by its Loid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.AdministrationOfHorizontalAlignments from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;

            Owner = ObjectByLoid<User>(from.Owner);
        }



        public override string EntityName => "administration of horizontal alignments";

        public static readonly string TableName = "AdministrationOfHorizontalAlignments";
		/// <summary>
		/// Both arrays hold the same six columns; `GetColumnNamesAsString` uses this one.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] CompositionPropertyNames = { };

		public static readonly string IdentifyingAttributeName = "";
		/// <summary>
		/// Each column is qualified with the prefix and bracketed, so prefix "x" gives entries such
		/// as "x.[Id]" and "x.[Owner]", joined by `ToCommaSeparatedString`.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString(); }

		public static AdministrationOfHorizontalAlignments NewObject() { return NewObject<AdministrationOfHorizontalAlignments>(); }

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not an `Object` gives a null id, so the filter then compares the
			// column with null.
			int? inverseId = (inverseAttributeTarget as Object)?.Id;
			// Without an inverse attribute name all objects are used; otherwise only those whose
			// column equals the target's id. Objects without an `Id` are dropped, and a repeated
			// key makes `ToDictionary` throw.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<AdministrationOfHorizontalAlignments>() : ObjectsByValue<AdministrationOfHorizontalAlignments>(inverseAttributeName, inverseId))
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<AdministrationOfHorizontalAlignments> AllObjects(DatabaseSettings settings = null) { return AllObjects<AdministrationOfHorizontalAlignments>(settings); }
        public static IList<AdministrationOfHorizontalAlignments> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // `additionalJoins` and `additionalConditions` go into the SQL text as given, so
            // conditions must fit after "where 1=1". At most 10 rows come back, ordered by
            // `UpdatedOn` then `Id`, the same two values passed as `knownUpTo` and `knownUpToId`.
            string sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
            return ObjectsUsingSql<AdministrationOfHorizontalAlignments>(sql, null);
        }
        
        public static AdministrationOfHorizontalAlignments ObjectById(int? id, DatabaseSettings settings = null) { return ObjectById<AdministrationOfHorizontalAlignments>(id, settings); }

        public static AdministrationOfHorizontalAlignments ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return ObjectByLoid<AdministrationOfHorizontalAlignments>(loid, settings); }

        /// <summary>
        /// Always passes null as the argument.
        /// </summary>
        public static AdministrationOfHorizontalAlignments OwnObject() { return OwnObject<AdministrationOfHorizontalAlignments>(null); }

        public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, bool? value) { return ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value); }
         
        public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, Guid? value) { return ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value); }
         
        public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, DateTime? value) { return ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value); }
         
        public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, int? value) { return ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value); }
         
        public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, decimal? value) { return ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value); }
        
        public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, string value) { return ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value); }

		public static IList<AdministrationOfHorizontalAlignments> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return ObjectsUsingSql<AdministrationOfHorizontalAlignments>(sql, settings); }

		/// <summary>
		/// The value is cast to string, so a non-string value becomes null in the LIKE condition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) { return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), new LikeCondition(columnName, value as string)); }
		public static string BuildSelectStatement(string columnName, object value) { return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), new EqualCondition(new EqualColumn(columnName), value)); }
		public static string BuildSelectStatement(SqlCondition condition) { return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), condition, null); }
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) { return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), condition, orderByColumns, null); }
		/// <summary>
		/// A single order column is wrapped in a one-element array; null stays null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) { return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), condition, orderByColumns == null ? null : new[] { orderByColumns }, name); }
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) { return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), condition, orderByColumns); }
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) { return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), condition, orderByColumns, tableNameInSql); }

    }
}
