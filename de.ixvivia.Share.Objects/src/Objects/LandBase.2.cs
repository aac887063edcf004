namespace de.ixvivia.Share.Objects.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Xml;
    using de.ixvivia.Charis.Objects;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Objects.Values;
    using de.ixvivia.Charis.Conf;
    using System.Linq;
    using System.Reflection;
    using de.ixvivia.Charis.Tools;
    using Abstract = de.ixvivia.Charis.Objects.Abstract;
    using SqlHelper = de.ixvivia.Charis.Objects.SqlHelper;

    /// <summary>
    /// Object that defines the base of the 'Land' class.<br />
    /// This class is generated. Do not modify this file, but modify the derived class.
    /// </summary>
    public abstract class LandBase: de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// The name of the table in the database.
        /// </summary>
        public static readonly string TableName = "Land";
        public override string DbTableName
        {
            get
            {
                return "Land";
            }
        }

        /// <summary>
        /// An array with all the column names of the attributes and compositions of the current object.
        /// </summary>
        public static readonly string[] ColumnNames = new[]
                                                      {
                                                          "Id",
                                                                                                                    "Loid",
                                                                                                                    "CreatedOn",
                                                                                                                    "UpdatedOn",
                                                                                                                    "SortKey",
                                                                                                                    "Name",
                                                                                                                    "AbkürzungIso2",
                                                      };

        /// <summary>
        /// An array with all the column names of the object (or its mapping object), the attributes and the compositions (including its own and those of the inheriting objects).
        /// </summary>
        public static readonly string[] AllColumnNames = new[]
                                                         {
                                                             "Id",
                                                                                                                       "Loid",
                                                                                                                       "CreatedOn",
                                                                                                                       "UpdatedOn",
                                                                                                                       "SortKey",
                                                                                                                       "Name",
                                                                                                                       "AbkürzungIso2",
                                                         };

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
        {
            // Name is the identifying attribute, so it is used as the display text when it is set.
            if ((Name == null))
            {
                return base.ToString();
            }
            else
            {
                return Name.ToString();
            }
        }

        /// <summary>
        /// Returns the count of the compositions of this object.
        /// 
        /// This method should only be used in unit tests. It is used to check if the number of CompositionObjects is the same as the number of the properties.
        /// </summary>
        /// <returns>The number of the CompositionObjects</returns>
        public int GetCompositionObjectsCount()
        {
            var num = 1;
            return num;
        }

        /// <summary>
        /// Copies all values and all compositions from another object of type 'Land'.
        /// </summary>
        /// <param name="source">The source object to copy from.</param>
        /// <param name="progressObserver">Optional observer for progress; if provided, reports current object description.</param>
        public virtual void DeepCopyFrom(@Land source, ProgressObserver progressObserver = null)
        {
            // The observer gets the source's text before anything is copied; a null source gives
            // it a null message instead of an exception.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode is on while the attributes are copied, and the finally block turns it off
            // even if an assignment throws, so a failed copy never leaves the object quiet.
            StartQuietMode();
            try
            {
                // A null source sets both attributes to null rather than keeping the current
                // values.
                Name = source?.Name;
                AbkürzungIso2 = source?.AbkürzungIso2;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads all values and all compositions of the current object from the database.
        /// </summary>
        public override void DeepLoad()
        {
            // The start time is logged in the finally block, so the duration is recorded even when
            // loading throws.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if ((Id == null))
                {
                }
                if ((Loid == null))
                {
                }
                if ((CreatedOn == null))
                {
                }
                if ((UpdatedOn == null))
                {
                }
                if ((SortKey == null))
                {
                }
                if ((Name == null))
                {
                }
                if ((AbkürzungIso2 == null))
                {
                }

            }
            finally
            {
                StopQuietMode();
                // ToString is called after quiet mode ends and gives Name, or the base text when
                // Name is null.
                Logging.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), start, ToString());
            }
        }
        #region -------------------- Attributes --------------------
        #region --- Name ---
        public StringValue v_Name { get; }

        protected LandBase()
        {
            // Both value holders are made once here and never replaced, because the properties,
            // change tracking and persistence all use these instances.
            v_Name = new StringValue(this, "Name");
            v_AbkürzungIso2 = new StringValue(this, "AbkürzungIso2");
        }

               /// <summary>
        /// The name of the identifying attribute.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";
        /// <summary>
        /// Gets or sets the value for Name.
        /// </summary>
        public string Name
        {
            get
            {
                return v_Name._Value;
            }
            set
            {
                // The setter locks on the object itself, so concurrent writes to one Land are done
                // one at a time; the getter does not lock.
                lock (this)
                {
                    v_Name._Value = value;
                }
            }
        }
        #endregion
        #region --- AbkürzungIso2 ---
        public StringValue v_AbkürzungIso2 { get; }

               /// <summary>
        /// Gets or sets the value for AbkürzungIso2.
        /// </summary>
        public string AbkürzungIso2
        {
            get
            {
                return v_AbkürzungIso2._Value;
            }
            set
            {
                lock (this)
                {
                    v_AbkürzungIso2._Value = value;
                }
            }
        }
        #endregion
        #endregion
        #region -------------------- Transients --------------------
        public override void OnAmended()
        {
            base.OnAmended();

        }

        public override bool IsAmended()
        {
            // The object counts as changed if the base part or either attribute is changed;
            // checking stops at the first hit.
            if (base.IsAmended())
                return true;

            if (v_Name.IsAmended())
                return true;
            if (v_AbkürzungIso2.IsAmended())
                return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            // Each attribute is reset after the base values, in the same order as they are
            // declared.
            v_Name.Reinit();
            v_AbkürzungIso2.Reinit();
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

        }

        #endregion
        #region -------------------- Load/Save --------------------
        /// <summary>
        /// Land has no compositions, so this list is empty.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {
                                                                                       };

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys that are present are assigned, so a partial row leaves the missing
            // attributes as they were. The assignment is quiet, so loading does not count as a
            // change.
            if (value.ContainsKey("Name"))
            {
                v_Name.AssignValueQuietly(value["Name"], "Name");
            }
            if (value.ContainsKey("AbkürzungIso2"))
            {
                v_AbkürzungIso2.AssignValueQuietly(value["AbkürzungIso2"], "AbkürzungIso2");
            }
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The assignment names here must match the parameter names added in
            // AddUpdateCommandParameters, or the update command has unbound parameters.
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "AbkürzungIso2");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Parameters are added in the same order as the assignments above, after those of the
            // base class.
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "AbkürzungIso2", AbkürzungIso2);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            string value;
            string loid;
            // Elements other than Name and AbkürzungIso2 are ignored here and left to the base
            // class. If an element is repeated, the last one wins. The value is the element's
            // InnerText, so an empty element sets an empty string, not null.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                value = childNode.InnerText;
                // Taken from an optional Loid attribute; a node without attributes or without Loid
                // gives null.
                loid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                   case "Name":
                        Name = value;
                        break;
                   case "AbkürzungIso2":
                        AbkürzungIso2 = value;
                        break;
                }
            }
            List<Abstract.Object> updateAttributes;


        }
        #endregion
        #region -------------------- ToXml --------------------
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
                // Element names and their order match the cases read back in UpdateFromXml, so
                // written XML can be loaded again.
                XmlWriterExtension.WriteElement(writer, "Name", Name);
                XmlWriterExtension.WriteElement(writer, "AbkürzungIso2", AbkürzungIso2);
        }
        #endregion
        #region -------------------- Static things --------------------


        /// <summary>
        /// The name of the object.
        /// </summary>
        public override string EntityName
        {
            get
            {
                return "Land";
            }
        }

        /// <summary>
        /// Create a new empty object of the type Land.
        /// </summary>
        /// <returns>A Land that is not stored in the database yet.</returns>
        public static @Land NewObject()
        {
            // The new Land is not stored in the database yet.
            return NewObject<@Land>();
        }

        /// <summary>
        /// Creates a map from keys to the IDs.
        /// </summary>
        /// <param name="inverseAttributeName">The name of the attribute for filtering the objects.</param>
        /// <param name="inverseAttributeTarget">The target of the attribute for filtering the objects.</param>
        /// <returns>A map from keys to IDs.</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, 
                                                        object inverseAttributeTarget = null)
        {
            int? id = (inverseAttributeTarget as Abstract.Object)?.Id;
            // Without an attribute name every stored Land is mapped; with one, only objects whose
            // attribute equals the target's Id are mapped, and a target that is null or not an
            // Abstract.Object gives a null Id. Objects without an Id are dropped. Each key is the
            // object's ToString (its Name, or the base text when Name is null) followed by a space
            // and the technical form of its Id, so two lands with the same name still get separate
            // keys.
            return ((String.IsNullOrEmpty(inverseAttributeName))
                            ? AllObjects<Land>()
                            : ObjectsByValue<Land>(inverseAttributeName, id)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<@Land> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<@Land>(settings);
        }

        /// <summary>
        /// A null id is passed on unchanged; what comes back then depends on the base lookup.
        /// </summary>
        public static @Land ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<@Land>(id, settings);
        }

        public static Land ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Land>(loid, settings);
        }

        /// <summary>
        /// Create a new empty object of the type Land.
        /// </summary>
        /// <returns>A Land that is not stored in the database yet.</returns>
        public static @Land OwnObject()
        {
            // The new Land is not stored in the database yet.
            return OwnObject<@Land>();
        }

        public static  IList<@Land> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<@Land>(columnName, value);
        }

        public static  IList<@Land> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<@Land>(columnName, value);
        }

        public static  IList<@Land> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<@Land>(columnName, value);
        }

        public static  IList<@Land> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<@Land>(columnName, value);
        }

        public static  IList<@Land> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<@Land>(columnName, value);
        }

        public static  IList<@Land> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<@Land>(columnName, value);
        }

        public static  IList<@Land> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            // The SQL text is passed on unchanged, so it must select columns that match
            // ColumnNames.
            return Abstract.Object.ObjectsUsingSql<@Land>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, Object value)
        {
            // A value that is not a string becomes null in the LIKE condition.
            return BuildSelectStatement(typeof(@Land), new SqlHelper.LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, Object value)
        {
            return BuildSelectStatement(typeof(@Land), new SqlHelper.EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
        {
            // The cast picks the overload that takes one order column, with no ordering.
            return BuildSelectStatement(typeof(@Land), condition, (SqlHelper.OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(@Land), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // A single null order column means the statement has no ordering, not a list holding
            // null.
            return BuildSelectStatement(typeof(@Land), condition, orderByColumns == null ? null : new SqlHelper.OrderByColumn[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(@Land), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(@Land), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
}
