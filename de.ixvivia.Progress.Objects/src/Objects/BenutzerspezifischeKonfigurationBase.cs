/*
 * Maps a per-user configuration record onto the table named by TableName, holding two id-based
 * references, Owner (a User) and Mitarbeiter, in ReferenceByIdValue wrappers created in the
 * constructor. Persistence runs through the base Abstract.Object. UpdateObjectFromPersistentValues
 * loads the two columns quietly, while AddUpdateAssignments and AddUpdateCommandParameters add
 * them by name to update statements. IsAmended and ReinitValues hand change tracking to the
 * wrappers. Static finders and BuildSelectStatement overloads forward to generic base methods with
 * the concrete type. XML import resolves references by Loid and falls back to a display-text
 * lookup, and export writes both elements after the base content.
 */
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml;
using Abstract = de.ixvivia.Charis.Objects.Abstract;
using Object = System.Object;

namespace de.ixvivia.Progress.Objects.Objects
{
    /// <summary>The abstract base class for class BenutzerspezifischeKonfiguration.
    /// The actual class BenutzerspezifischeKonfiguration may be modified. </summary>
    public abstract class BenutzerspezifischeKonfigurationBase : Abstract.Object
    {
        #region construction
        #region database

        /// <exclude />
        public readonly static String TableName = "BenutzerspezifischeKonfiguration";

        /// <exclude />
        public override String DbTableName
        {
            // Resolves through the derived class, which inherits the static TableName field from
            // this base, so both name the same table.
            get { return BenutzerspezifischeKonfiguration.TableName; }
        }

        /// <exclude />
        public readonly static string[] ColumnNames = {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Mitarbeiter"  };

        /// <exclude />
        public readonly static String[] AllColumnNames = {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Mitarbeiter"  };

        /// <exclude />
        public readonly static String[] CompositionPropertyNames = {
 };

        /// <exclude />
        public readonly static String IdentifyingAttributeName = "";
        #endregion

        #region DeepCopy
        /// <exclude />
        public int GetCompositionObjectsCount()
        {
          // Counts this object alone, so a deep copy reports a single step to a progress observer,
          // matching the one increment in DeepCopyFrom.
          int result = 1;
          return result;
        }

        /// <exclude />
        public virtual void DeepCopyFrom(BenutzerspezifischeKonfiguration source, ProgressObserver progressObserver = null)
        {
          // Reports one progress step per copied object; both the observer and the source may be
          // null here thanks to the null-conditional calls.
          progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
          base.DeepCopyFrom(source);
          // The reference assignments run between StartQuietMode and StopQuietMode, and the
          // finally block makes sure StopQuietMode runs even if a setter throws.
          StartQuietMode();
          try
          {
            // References are shared, not cloned: the copy points at the same User and Mitarbeiter
            // objects as the source. A null source leaves both null.
            this.Owner = source?.Owner;
            this.Mitarbeiter = source?.Mitarbeiter;
          }
          finally
          {
            StopQuietMode();
          }
        }
        #endregion

        #region DeepLoad
        /// <exclude />
        public override void DeepLoad()
        {
            // The start time feeds the duration entry written in the finally block.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if(!this.Id.HasValue) {}
                if(!this.Loid.HasValue) {}
                if(!this.CreatedOn.HasValue) {}
                if(!this.UpdatedOn.HasValue) {}
                if(!this.SortKey.HasValue) {}
                if((Owner == null)) {}
                if((this.Mitarbeiter == null)) {}
            }
            finally
            {
              StopQuietMode();
              // Logged in finally so the duration is recorded even when base.DeepLoad throws.
              Charis.Conf.Tracing.Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, this.ToString());
            }
        }
        #endregion

        #region attributes
        /// <exclude />
        protected BenutzerspezifischeKonfigurationBase() : base()
        {
          // The wrappers must exist before any property access, because the properties, IsAmended,
          // ReinitValues and the persistence methods all dereference them. The string passed is
          // the column name each wrapper is bound to.
          this.v_Owner = new ReferenceByIdValue<User>(this, "Owner");
          this.v_Mitarbeiter = new ReferenceByIdValue<Mitarbeiter>(this, "Mitarbeiter");
        }

        /// <exclude />
        public User Owner
        {
            get
            {
              return this.v_Owner._Value;
            }
            set
            {
              // Locks on the instance and assigns only when the new value differs by
              // Object.Equals, so setting the same reference again leaves the wrapper untouched.
              // Null equals null, so clearing an already empty reference does nothing.
              lock (this)
              {
                if (!Object.Equals(this.v_Owner._Value, value)) this.v_Owner._Value = value;
              }
            }
        }

        /// <exclude />
        public ReferenceByIdValue<User> v_Owner
        {
            // Exposed so persistence code can read the referenced Id without going through the
            // object; only the constructor assigns it.
            get;
            private set;
        }

        /// <exclude />
        public Mitarbeiter Mitarbeiter
        {
            get
            {
              return this.v_Mitarbeiter._Value;
            }
            set
            {
              // Follows the same compare-then-assign rule under the instance lock as Owner.
              lock (this)
              {
                if (!Object.Equals(this.v_Mitarbeiter._Value, value)) this.v_Mitarbeiter._Value = value;
              }
            }
        }

        /// <exclude />
        public ReferenceByIdValue<Mitarbeiter> v_Mitarbeiter
        {
            get;
            private set;
        }

        /// <exclude />
        public static String GetColumnNamesAsString(String prefix)
        {
          // For example, prefix "b" yields "b.Id", "b.Loid" and so on through "b.Mitarbeiter",
          // joined into one comma-separated string for a query over an aliased table.
          return ColumnNames.Select(name => prefix + "." + name).ToCommaSeparatedString();
        }
        #endregion

        #region state
        /// <exclude />
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <exclude />
        public override bool IsAmended()
        {
            // The object counts as amended if the base fields or either reference wrapper report a
            // change; checking stops at the first true.
            if (base.IsAmended()) return true;
            if (this.v_Owner.IsAmended()) return true;
            if (this.v_Mitarbeiter.IsAmended()) return true;
            return false;
        }

        /// <exclude />
        public override void ReinitValues()
        {
            // Resets the base values first, then each reference wrapper, so no stale amended state
            // survives.
            base.ReinitValues();
            this.v_Owner.Reinit();
            this.v_Mitarbeiter.Reinit();
        }

        /// <exclude />
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        /// <exclude />
        public static BenutzerspezifischeKonfiguration NewObject()
        {
          return NewObject<BenutzerspezifischeKonfiguration>();
        }
        #endregion

        #region persistence

        /// <exclude />
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <exclude />
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <exclude />
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
        }

        /// <exclude />
        protected override void UpdateObjectFromPersistentValues(IDictionary<String, Object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the dictionary are applied, so a partial row leaves the other
            // reference as it was. The value passed is the stored column content, which
            // AddUpdateCommandParameters writes as the referenced Id.
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            if (value.ContainsKey("Mitarbeiter")) v_Mitarbeiter.AssignValueQuietly(value["Mitarbeiter"], "Mitarbeiter");
        }

        /// <exclude />
        protected override void AddUpdateAssignments(List<String> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // These names must match the parameter names added in AddUpdateCommandParameters:
            // Owner, then Mitarbeiter.
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "Mitarbeiter");
        }

        /// <exclude />
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Writes the wrapper's Id rather than the object, so each reference is stored as the
            // id of its target row.
            AddDbParameter(parameters, "Owner", this.v_Owner.Id);
            AddDbParameter(parameters, "Mitarbeiter", this.v_Mitarbeiter.Id);
        }

       /// <exclude />
        public static BenutzerspezifischeKonfiguration ObjectById(int? id, DatabaseSettings settings = null)
        {
            // Each finder forwards to the generic base method with the concrete type, so results
            // come back typed as BenutzerspezifischeKonfiguration.
            return ObjectById<BenutzerspezifischeKonfiguration>(id, settings);
        }

        /// <exclude />
        public static BenutzerspezifischeKonfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<BenutzerspezifischeKonfiguration>(loid, settings);
        }

        /// <exclude />
        public static IList<BenutzerspezifischeKonfiguration> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<BenutzerspezifischeKonfiguration>(settings);
        }

        /// <exclude />
        public static IList<BenutzerspezifischeKonfiguration> ObjectsUsingSql(String sql, DatabaseSettings settings = null)
        {
          return ObjectsUsingSql<BenutzerspezifischeKonfiguration>(sql, settings);
        }

        /// <exclude />
        public static BenutzerspezifischeKonfiguration OwnObject()
        {
            return OwnObject<BenutzerspezifischeKonfiguration>();
        }

        /// <exclude />
        public static IList<BenutzerspezifischeKonfiguration> ObjectsByValue(string columnName, string value)
        {
            // The overloads differ only in the value type; each one passes the column name and the
            // typed value on to the generic lookup.
            return ObjectsByValue<BenutzerspezifischeKonfiguration>(columnName, value);
        }

        /// <exclude />
        public static IList<BenutzerspezifischeKonfiguration> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<BenutzerspezifischeKonfiguration>(columnName, value);
        }

        /// <exclude />
        public static IList<BenutzerspezifischeKonfiguration> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<BenutzerspezifischeKonfiguration>(columnName, value);
        }

        /// <exclude />
        public static IList<BenutzerspezifischeKonfiguration> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<BenutzerspezifischeKonfiguration>(columnName, value);
        }

        /// <exclude />
        public static IList<BenutzerspezifischeKonfiguration> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<BenutzerspezifischeKonfiguration>(columnName, value);
        }

        /// <exclude />
        public static IList<BenutzerspezifischeKonfiguration> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<BenutzerspezifischeKonfiguration>(columnName, value);
        }


        /// <exclude />
        public static String BuildSelectStatementUsingLike(String columnName, Object value)
        {
          // A non-string value becomes null through the as cast before the LikeCondition is built.
          return BuildSelectStatement(typeof(BenutzerspezifischeKonfiguration), new LikeCondition(columnName, value as String));
        }

        /// <exclude />
        public static String BuildSelectStatement(String columnName, Object value)
        {
          return BuildSelectStatement(typeof(BenutzerspezifischeKonfiguration), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <exclude />
        public static String BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(BenutzerspezifischeKonfiguration), condition, (OrderByColumn)null);
        }

        /// <exclude />
        public static String BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(BenutzerspezifischeKonfiguration), condition, orderByColumns, (string)null);
        }

        /// <exclude />
        public static String BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns,  String name)
        {
            // A single order column is wrapped in a one-element array, while null is passed on as
            // null rather than as an empty list.
            return BuildSelectStatement(typeof(BenutzerspezifischeKonfiguration), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        /// <exclude />
        public static String BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(BenutzerspezifischeKonfiguration), condition, orderByColumns, (string)null);
        }

        /// <exclude />
        public static String BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, String tableNameInSql)
        {
            return BuildSelectStatement(typeof(BenutzerspezifischeKonfiguration), condition, orderByColumns, tableNameInSql);
        }

        /// <exclude />
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Children are matched by element name, and unknown elements are skipped. A non-empty
            // Loid attribute is parsed as a Guid and looked up first; a malformed value makes
            // Guid.Parse throw FormatException. Only when that lookup finds nothing is the element
            // text matched against AsString for users or Anzeige for Mitarbeiter. A missing or
            // empty Loid clears the reference.
            foreach(XmlNode childNode in node.ChildNodes)
            {
                var objectName = childNode.InnerText;
                var loid = childNode.Attributes?["Loid"]?.Value;
                switch(childNode.Name)
                {
                    case "Owner": Owner = string.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", Guid.Parse(loid)) ?? ObjectByValue<User>("AsString", objectName); continue;
                    case "Mitarbeiter": this.Mitarbeiter = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Mitarbeiter>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Mitarbeiter>("Anzeige", objectName); continue;
                }
            }
        }

        /// <exclude />
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Written after the base content, using the element names that UpdateFromXml matches
            // on import.
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("Mitarbeiter", this.Mitarbeiter);
        }
        #endregion

        #region identity

        /// <exclude />
        public override string EntityName { get { return "Benutzerspezifische Konfiguration"; } }

        /// <exclude />
        public static IDictionary<string,int> KeyIdMap(String inverseAttributeName = null, object inverseAttributeTarget = null)
        {
          // Only an Abstract.Object target contributes an id; anything else, including null, makes
          // the filter compare against a null id.
          int? inverseAttributeTargetId = ((inverseAttributeTarget as Abstract.Object) != null) ? ((Abstract.Object)inverseAttributeTarget).Id : null;
          // Without an inverse attribute name, every object is listed; otherwise only those whose
          // column equals the target id are listed. Objects without an Id are dropped. Each key
          // joins ToString with the technical Id text, so two objects with the same display text
          // still get distinct keys.
          return  
            (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault());
        }
        #endregion
        #endregion
    }
}
