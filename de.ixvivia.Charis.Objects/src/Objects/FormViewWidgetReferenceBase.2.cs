/*
 * Maps one database table row, with its Id, Loid, timestamps, sort key and two references to other
 * objects, onto an object that can be loaded, saved, copied, and turned into XML or data objects.
 * Each reference lives in a ReferenceByIdValue holder; the public properties read and write
 * through it, and the persistence overrides read its Id or assign into it by column name. Each
 * override calls the base class first and then handles the two reference columns. The static
 * members wrap the generic lookup and select-statement helpers with this row type fixed.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Generated version of a base object representing the FormViewWidgetReference table of the Charis3 database.
    /// </summary>
    public abstract class FormViewWidgetReferenceBase : Object
    {
        /// <summary>
        /// Returns the static TableName, so instance code and static query helpers use the same
        /// table.
        /// </summary>
        public override string DbTableName => TableName;

        /// <summary>
        /// Counts only the object itself, which matches the empty CompositionPropertyNames list: no
        /// owned sub-objects are added to the total.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int total = 1; // this
            
            return total;
        }

        /// <summary>
        /// Reports progress before copying, and a null observer skips the report. Of the two
        /// references only FormViewWidget is copied here, and a null source sets it to null. The
        /// assignment sits between StartQuietMode and StopQuietMode, with the stop in finally so
        /// quiet mode is ended even if the assignment throws.
        /// </summary>
        public virtual void DeepCopyFrom(FormViewWidgetReference source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                FormViewWidget = source?.FormViewWidget;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration includes the
            // base class load as well.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (Id == null) { } // null
                if (Loid == null) { } // null
                if (CreatedOn == null) { } // null
                if (UpdatedOn == null) { } // null
                if (SortKey == null) { } // null
                if (ParameterForMoveWidgets == null) { } // v_ParameterForMoveWidgets
                if (FormViewWidget == null) { } // v_FormViewWidget

            }
            finally
            {
                // Runs in finally, so quiet mode ends and the duration is logged even when loading
                // throws.
                StopQuietMode();
                MethodBase.GetCurrentMethod()?.LogDuration(start, ToString());
            }
        }

        protected FormViewWidgetReferenceBase()
        {
            // The name strings given here are the same keys that UpdateObjectFromPersistentValues,
            // AddUpdateAssignments and AddDbParameter use for these columns, so a rename must
            // change all of them together.
            v_ParameterForMoveWidgets = new ReferenceByIdValue<ParameterForMoveWidgets>(this, "ParameterForMoveWidgets", injected: false);
            v_FormViewWidget = new ReferenceByIdValue<FormViewWidget>(this, "FormViewWidget", injected: false);
        }

        // ParameterForMoveWidgets
        public ParameterForMoveWidgets ParameterForMoveWidgets
        {
            get
            {
                return v_ParameterForMoveWidgets._Value;
            }

            set
            {
                // The holder is written only when object.Equals reports a difference. Setting the
                // same object again, or null over null, leaves the holder untouched.
                if (!object.Equals(v_ParameterForMoveWidgets._Value, value)) v_ParameterForMoveWidgets._Value = value;
            }
        }
        public ReferenceByIdValue<ParameterForMoveWidgets> v_ParameterForMoveWidgets { get; }

        // FormViewWidget
        public FormViewWidget FormViewWidget
        {
            get
            {
                return v_FormViewWidget._Value;
            }

            set
            {
                if (!object.Equals(v_FormViewWidget._Value, value)) v_FormViewWidget._Value = value;
            }
        }
        public ReferenceByIdValue<FormViewWidget> v_FormViewWidget { get; }

        /// <exclude/>
        public override void OnAmended()
        {
            // Passes the amend on to ParameterForMoveWidgets when it is set; FormViewWidget is not
            // notified.
            base.OnAmended();
            ParameterForMoveWidgets?.OnAmended();
        }

        /// <exclude/>
        public override bool IsAmended()
        {
            // Stops at the first amended part, base values first, so later holders are not checked
            // once one reports a change.
            if (base.IsAmended()) return true;
            if (v_ParameterForMoveWidgets.IsAmended()) return true;
            if (v_FormViewWidget.IsAmended()) return true;
            return false;
        }

        /// <exclude/>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_ParameterForMoveWidgets.Reinit();
            v_FormViewWidget.Reinit();
        }

        /// <exclude/>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        /// <exclude/>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <exclude/>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <exclude/>
        protected override void RefreshDynamicValues()
        {
            // Refreshes only the ParameterForMoveWidgets reference, and only when it is set.
            base.RefreshDynamicValues();
            ParameterForMoveWidgets?.Refresh();
        }

        /// <exclude/>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Assigns a column only when its key is in the dictionary, so a partial row leaves the
            // other reference as it was.
            if (value.ContainsKey("ParameterForMoveWidgets")) v_ParameterForMoveWidgets.AssignValueQuietly(value["ParameterForMoveWidgets"], "ParameterForMoveWidgets");
            if (value.ContainsKey("FormViewWidget")) v_FormViewWidget.AssignValueQuietly(value["FormViewWidget"], "FormViewWidget");
        }

        /// <exclude/>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The assignment names here match the parameter names added in
            // AddUpdateCommandParameters, so both methods must list the same columns.
            AddUpdateAssignment(assignments, "ParameterForMoveWidgets"); // v_ParameterForMoveWidgets
            AddUpdateAssignment(assignments, "FormViewWidget"); // v_FormViewWidget
        }

        /// <exclude/>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Stores the holder's Id, not the object, so each reference column holds the target
            // row's Id.
            AddDbParameter(parameters, "ParameterForMoveWidgets", v_ParameterForMoveWidgets.Id); // v_ParameterForMoveWidgets
            AddDbParameter(parameters, "FormViewWidget", v_FormViewWidget.Id); // v_FormViewWidget
        }

        public override void UpdateFromXml(XmlNode node)
        {
            // The base class reads its part before quiet mode begins; only the assignments in this
            // loop run quietly.
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode xmlSubNode in node.ChildNodes)
                {
                    var subNodeValue = xmlSubNode.InnerText;
                    // A reference element carries its target in a Loid attribute, while its inner
                    // text is used only as a display-value fallback.
                    var unresolvedLoidReference = xmlSubNode.Attributes?["Loid"]?.Value;
                    switch (xmlSubNode.Name)
                    {
                        case "Loid":
                            // An empty element clears the Loid, and text that is not a Guid makes
                            // the Guid constructor throw. The object is written to the database
                            // straight after the new Loid is set.
                            Loid = string.IsNullOrEmpty(subNodeValue) ? null : new Guid(subNodeValue);
                            UpdateObjectInDatabase();
                            break;
                        case "ParameterForMoveWidgets":
                            // Resolved by Loid only; a missing or empty attribute sets the
                            // reference to null, and a malformed one makes Guid.Parse throw.
                            ParameterForMoveWidgets = string.IsNullOrEmpty(unresolvedLoidReference) ? null : ObjectByValue<ParameterForMoveWidgets>("Loid", Guid.Parse(unresolvedLoidReference)); // as v_ParameterForMoveWidgets
                            break;
                        case "FormViewWidget":
                            // When the attribute is present but no object has that Loid, the
                            // lookup falls back to matching the element text against DisplayValue.
                            // Without the attribute the reference becomes null and the text is not
                            // tried.
                            FormViewWidget = string.IsNullOrEmpty(unresolvedLoidReference) ? null : ObjectByValue<FormViewWidget>("Loid", Guid.Parse(unresolvedLoidReference)) ?? ObjectByValue<FormViewWidget>("DisplayValue", subNodeValue); // as v_FormViewWidget
                            break;
                        // Elements with other names are skipped, so columns handled by the base
                        // class or unknown elements do not stop the import.
                        default:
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
            // Writes the base values first and then the two references. UpdateFromXml matches
            // elements by name, so reading back does not depend on this order.
            base.WriteXml(writer);
            writer.WriteElement("ParameterForMoveWidgets", ParameterForMoveWidgets); // v_ParameterForMoveWidgets
            writer.WriteElement("FormViewWidget", FormViewWidget); // v_FormViewWidget
        }

        /// <summary>
        /// Each reference is reduced to the target's Loid, or null when the reference is unset.
        /// </summary>
        public DataObjects.FormViewWidgetReference ToLightWeightDataObject()
        {
            return new DataObjects.FormViewWidgetReference
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                ParameterForMoveWidgets = this.ParameterForMoveWidgets?.Loid,
                FormViewWidget = this.FormViewWidget?.Loid,
            };
        }

        /// <summary>
        /// Fills the same fields in the same way as ToLightWeightDataObject.
        /// </summary>
        public DataObjects.FormViewWidgetReference ToDataObject()
        {
            return new DataObjects.FormViewWidgetReference
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                ParameterForMoveWidgets = this.ParameterForMoveWidgets?.Loid,
                FormViewWidget = this.FormViewWidget?.Loid,
            };
        }

        /// <summary>
        /// Id and SortKey are not copied from the data object. Each Loid is turned back into an
        /// object through ObjectByLoid before it goes through the property setter.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.FormViewWidgetReference from)
        {
            this.Loid = from.Loid; // v_Loid
            this.CreatedOn = from.CreatedOn; // v_CreatedOn
            this.UpdatedOn = from.UpdatedOn; // v_UpdatedOn
            this.ParameterForMoveWidgets = ObjectByLoid<ParameterForMoveWidgets>(from.ParameterForMoveWidgets); // v_ParameterForMoveWidgets
            this.FormViewWidget = ObjectByLoid<FormViewWidget>(from.FormViewWidget); // v_FormViewWidget
        }

        public override string EntityName => "form view widget reference";
        public static readonly string TableName = "FormViewWidgetReference";
        /// <summary>
        /// Column order here sets the select list built by GetColumnNamesAsString.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "ParameterForMoveWidgets", "FormViewWidget" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "ParameterForMoveWidgets", "FormViewWidget" };
        /// <summary>
        /// With prefix "x" this yields a comma-separated list from x.[Id] to x.[FormViewWidget],
        /// one entry per name in ColumnNames.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        public static readonly string[] CompositionPropertyNames = new string[] { };
        public static readonly string IdentifyingAttributeName = "";

        public static FormViewWidgetReference NewObject() => NewObject<FormViewWidgetReference>();

        /// <summary>
        /// A target that is not an Object gives a null Id, so the lookup filters on a null value.
        /// Without an attribute name every row is used. Rows with no Id are dropped. Each key is
        /// the object's text plus its technical Id, and ToDictionary throws if two objects give the
        /// same key.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? inverseAttributeId = (inverseAttributeTarget as Object)?.Id;
            return ((string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault()));
        }

        public static IList<FormViewWidgetReference> AllObjects(DatabaseSettings settings = null) => AllObjects<FormViewWidgetReference>(settings);
        public static IList<FormViewWidgetReference> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most ten rows, oldest UpdatedOn first and Id as the tie-breaker. The
            // condition from GetKnownUpToSqlCondition uses these two values to page past rows
            // already fetched. The joins and conditions are inserted as given; because of the
            // "1=1" each condition must start with its own "and".
            var sql = $"""
                select top 10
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
                    x.Id asc
                """;
            return ObjectsUsingSql<FormViewWidgetReference>(sql);
        }

        public static FormViewWidgetReference ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<FormViewWidgetReference>(id, settings);

        public static FormViewWidgetReference ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<FormViewWidgetReference>(loid, settings);

        public static FormViewWidgetReference OwnObject() => OwnObject<FormViewWidgetReference>();

        public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<FormViewWidgetReference>(columnName, value);

        public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<FormViewWidgetReference>(columnName, value);

        public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<FormViewWidgetReference>(columnName, value);

        public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, int? value) => ObjectsByValue<FormViewWidgetReference>(columnName, value);

        public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<FormViewWidgetReference>(columnName, value);

        public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, string value) => ObjectsByValue<FormViewWidgetReference>(columnName, value);

        public static IList<FormViewWidgetReference> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<FormViewWidgetReference>(sql, settings);

        /// <summary>
        /// The value is cast with "as string", so any value that is not a string reaches
        /// LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(type: typeof(FormViewWidgetReference),
                condition: new LikeCondition(columnName, value as string),
                addSemicolon: false
                );
        }

        /// <summary>
        /// Builds an equality test on one column, without ordering and without a closing semicolon.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(type: typeof(FormViewWidgetReference),
                condition: new EqualCondition(new EqualColumn(columnName), value),
                addSemicolon: false
                );
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(type: typeof(FormViewWidgetReference),
                condition: condition,
                orderByColumns: null,
                addSemicolon: false
                );
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(type: typeof(FormViewWidgetReference),
                condition: condition,
                orderByColumns: orderByColumns,
                name: null,
                addSemicolon: false
                );
        }

        /// <summary>
        /// A single order column is wrapped in a one-element array, and null stays null so no
        /// ordering is applied.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            return BuildSelectStatement(type: typeof(FormViewWidgetReference),
                condition: condition,
                orderByColumns: orderByColumns is null ? null : new OrderByColumn[] { orderByColumns },
                name: name,
                addSemicolon: false
                );
        }

        /// <summary>
        /// Passes a null tableNameInSql, so the helper uses whatever table name it picks by default
        /// for this type.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(type: typeof(FormViewWidgetReference),
                condition: condition,
                orderByColumns: orderByColumns,
                tableNameInSql: null,
                addSemicolon: false
                );
        }

        /// <summary>
        /// Every overload in this group sets addSemicolon to false, so the returned text can be
        /// embedded in larger SQL.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(type: typeof(FormViewWidgetReference),
                condition: condition,
                orderByColumns: orderByColumns,
                tableNameInSql: tableNameInSql,
                addSemicolon: false
                );
        }
    }
}
