/*
 * Holds the three own fields of an Ereignistyp entity, Icon, Bezeichnung and IstSystemereignis,
 * and moves them between database rows, XML and a flat data object. The constructor creates one
 * value wrapper per field. Each property reads and writes through its wrapper. Every lifecycle and
 * persistence override calls the base implementation first and then handles these three fields.
 * The column lists also name Id, Loid, CreatedOn, UpdatedOn and SortKey, which this class reaches
 * only through inherited members. Copying and XML import assign inside StartQuietMode and
 * StopQuietMode, with the stop in a finally block so quiet mode ends even when an assignment
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Assist.Objects.Objects
{
    public abstract class EreignistypBase : Object
    {
        /// <summary>
        /// Returns the static TableName, so instance persistence and the static SQL builders such
        /// as AllObjects use the same table name.
        /// </summary>
        public override string DbTableName => TableName;

        public override string ToString()
        {
            // Only a null Bezeichnung falls back to the base text; an empty Bezeichnung yields an
            // empty string. KeyIdMap and the progress message in DeepCopyFrom both use this text.
            return Bezeichnung == null ? base.ToString() : $"{Bezeichnung}";
        }

        public int GetCompositionObjectsCount()
        {
            // Evaluates to 1; no term is added beyond the constant, which matches the empty
            // CompositionPropertyNames array.
            return (
            0
            + 1);
        }

        public virtual void DeepCopyFrom(Ereignistyp source, ProgressObserver progressObserver = null)
        {
            // Progress is reported before any copying, so the observer counts the source even if a
            // later step throws.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                // With a null source, each null-conditional read yields null, so all three fields
                // are cleared rather than kept.
                Icon = source?.Icon;
                Bezeichnung = source?.Bezeichnung;
                IstSystemereignis = source?.IstSystemereignis;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad so that the logged duration covers the
            // whole load, including the inherited part.
            var started = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (Id == null) { }
                if (Loid == null) { }
                if (CreatedOn == null) { }
                if (UpdatedOn == null) { }
                if (SortKey == null) { }
                if (Icon == null) { }
                if (Bezeichnung == null) { }
                if (IstSystemereignis == null) { }
            }
            finally
            {
                StopQuietMode();
                // Logging sits in the finally block, so a duration is logged even when
                // base.DeepLoad throws.
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), started, ToString());
            }
        }

        #region Attributes

        protected EreignistypBase()
        {
            // Each wrapper receives the owning object and the property name. nameof keeps these
            // names equal to the strings used for columns and XML elements below.
            v_Icon = new StringValue(this, nameof(Icon));
            v_Bezeichnung = new StringValue(this, nameof(Bezeichnung));
            v_IstSystemereignis = new BooleanValue(this, nameof(IstSystemereignis));
        }

        public string Icon {
            // The property keeps no state of its own; the wrapper's _Value is the only storage, so
            // reads and writes here and through v_Icon see the same value.
            get => this.v_Icon._Value;
            set => this.v_Icon._Value = value;
        }
        public StringValue v_Icon {get; }
        public string Bezeichnung {
            get => this.v_Bezeichnung._Value;
            set => this.v_Bezeichnung._Value = value;
        }
        public StringValue v_Bezeichnung {get; }
        public bool? IstSystemereignis {
            get => this.v_IstSystemereignis._Value;
            set => this.v_IstSystemereignis._Value = value;
        }
        public BooleanValue v_IstSystemereignis {get; }
        #endregion

        #region Lifecycle methods

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // Short-circuits on the first amended source, the base state first, then each wrapper
            // in declaration order.
            if (base.IsAmended()) return true;
            if (this.v_Icon.IsAmended()) return true;
            if (this.v_Bezeichnung.IsAmended()) return true;
            if (this.v_IstSystemereignis.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            // The base values are reinitialised before the three wrappers, which mirrors the order
            // the constructor set them up in.
            base.ReinitValues();
            this.v_Icon.Reinit();
            this.v_Bezeichnung.Reinit();
            this.v_IstSystemereignis.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }
        #endregion

        #region Persistence handling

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

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            // Only keys present in the dictionary are assigned, and a missing key leaves the
            // current value untouched. For example, a dictionary holding just "Icon" changes Icon
            // and keeps Bezeichnung and IstSystemereignis. The keys must match the entries in
            // ColumnNames.
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Icon")) this.v_Icon.AssignValueQuietly(value["Icon"], "Icon");
            if (value.ContainsKey("Bezeichnung")) this.v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
            if (value.ContainsKey("IstSystemereignis")) this.v_IstSystemereignis.AssignValueQuietly(value["IstSystemereignis"], "IstSystemereignis");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            // These three column names must stay the same as the parameter names in
            // AddUpdateCommandParameters, so that each assignment has a matching parameter.
            base.AddUpdateAssignments(assignments);
            this.AddUpdateAssignment(assignments, "Icon");
            this.AddUpdateAssignment(assignments, "Bezeichnung");
            this.AddUpdateAssignment(assignments, "IstSystemereignis");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The current property values are sent, null included, so a null field is written as a
            // null parameter rather than skipped.
            this.AddDbParameter(parameters, "Icon", Icon);
            this.AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
            this.AddDbParameter(parameters, "IstSystemereignis", IstSystemereignis);
        }
        #endregion

        #region XML handling
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Referencing the child nodes.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var text = childNode.InnerText;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            // Empty text gives a null Loid. Non-empty text goes to the Guid
                            // constructor, which throws FormatException on malformed input and
                            // leaves quiet mode through the finally block.
                            Loid = string.IsNullOrEmpty(text) ? null : new Guid(text);
                            // The write happens when the Loid element is reached. Siblings before
                            // it have already been assigned at that point, and those after it have
                            // not.
                            WriteToDatabase(true); // Reset any changed flags, so they will be loaded lazily 
                            break;
                        case "Icon":
                            // An empty element yields an empty string here, unlike Loid and
                            // IstSystemereignis, which map empty text to null.
                            Icon = text;
                            break;
                        case "Bezeichnung":
                            Bezeichnung = text;
                            break;
                        case "IstSystemereignis":
                            // bool.Parse accepts only "true" or "false", ignoring case and
                            // surrounding whitespace. Text such as "1" or "yes" throws
                            // FormatException.
                            IstSystemereignis = string.IsNullOrEmpty(text) ? null : (bool?)bool.Parse(text);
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
            // Writes the same element names that UpdateFromXml reads, so these three fields can be
            // exported and imported again.
            writer.WriteElement("Icon", Icon);
            writer.WriteElement("Bezeichnung", Bezeichnung);
            writer.WriteElement("IstSystemereignis", IstSystemereignis);
        }
        #endregion

        #region GraphQl interface handling
        public de.ixvivia.Assist.Objects.DataObjects.Ereignistyp ToDataObject()
        {
            // Copies all eight columns from ColumnNames, including Id and SortKey.
            return new de.ixvivia.Assist.Objects.DataObjects.Ereignistyp {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Icon = this.Icon,
                Bezeichnung = this.Bezeichnung,
                IstSystemereignis = this.IstSystemereignis
            };
        }

        public void UpdateFromDataObject(de.ixvivia.Assist.Objects.DataObjects.Ereignistyp from)
        {
            // Id and SortKey are not copied, so they keep their current values. A null argument
            // throws on this first read. Unlike UpdateFromXml, these assignments are not wrapped
            // in quiet mode.
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            this.Icon = from.Icon;
            this.Bezeichnung = from.Bezeichnung;
            this.IstSystemereignis = from.IstSystemereignis;
        }
        #endregion

        /// <summary>
        /// Each of these properties calls ObjectByLoid with a fixed Loid on every access, and
        /// nothing is cached in this class. If no row has that Loid, the result is whatever the
        /// generic ObjectByLoid returns for a miss.
        /// </summary>
        public static Ereignistyp TicketEingegangen => ObjectByLoid(new Guid("7421e67e-e081-4c6f-a832-60f1ac8d6e71"));

        public static Ereignistyp FeedbackEingegangen => ObjectByLoid(new Guid("3d456e21-2241-49ce-9e06-d12a4a7ec8fe"));

        public static Ereignistyp EmpfangsbestätigungVersendet => ObjectByLoid(new Guid("ae235d9c-4195-4cef-be76-4ada3aaa5f93"));

        public static Ereignistyp RückmeldungVersendet => ObjectByLoid(new Guid("9980bbd6-953f-4c18-924a-0a75645935d4"));

        public static Ereignistyp SachverhaltAnalysiert => ObjectByLoid(new Guid("449a8dfc-47d9-43de-b72a-4652d6a55258"));

        public static Ereignistyp ProblembehebungDurchgeführt => ObjectByLoid(new Guid("be1b50be-5913-422c-8a58-98203541e7c9"));

        public static Ereignistyp Zusammenführung => ObjectByLoid(new Guid("a2b69ad8-4c22-4dc0-ad78-fdeacc1e9349"));

        public static Ereignistyp AufwandAngepasst => ObjectByLoid(new Guid("bb21cb02-189f-4188-bc65-0c7d8cff0db5"));

        public static Ereignistyp TitelGeändert => ObjectByLoid(new Guid("b6915003-52bf-4280-b352-6b8a87024ae9"));

        public static Ereignistyp HandlungsbedarfGeändert => ObjectByLoid(new Guid("3777740e-5493-4baf-a6c4-cca95c112a1b"));

        public static Ereignistyp KategorisierungGeändert => ObjectByLoid(new Guid("b1d6e32d-2f4d-41a2-b26e-0fcd780c3dec"));

        public static Ereignistyp AbrechenbarkeitGeändert => ObjectByLoid(new Guid("8088ea68-a6eb-4188-88d6-4e34337ed19e"));

        public static Ereignistyp OrganisationGeändert => ObjectByLoid(new Guid("f7908aa4-3b3d-4886-bf0c-2fd555c1ae75"));

        public static Ereignistyp LösungGeändert => ObjectByLoid(new Guid("bebed385-96fe-4588-a313-d84e9e71e920"));

        public static Ereignistyp TicketGesplittet => ObjectByLoid(new Guid("aa0e2082-42b3-4420-83a8-ea1779ca796e"));

        public static Ereignistyp InterneNotiz => ObjectByLoid(new Guid("706dc1bd-36b2-4ce8-8781-4b715db7f18c"));

        public override string EntityName => "Ereignistyp";


        #region Init system

        public static readonly string TableName = "Ereignistyp";
        /// <summary>
        /// ColumnNames and AllColumnNames hold the same eight entries in the same order; only
        /// ColumnNames feeds GetColumnNamesAsString.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Icon", "Bezeichnung", "IstSystemereignis" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Icon", "Bezeichnung", "IstSystemereignis" };
        public static readonly string[] CompositionPropertyNames = { };

        /// <summary>
        /// Qualifies and brackets every column. For prefix "x" the list starts with x.[Id] and
        /// x.[Loid] and is joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();

        /// <summary>
        /// Names the same field that ToString displays.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Bezeichnung";

        public static Ereignistyp NewObject()
        {
            return NewObject<Ereignistyp>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // If the target is not an Object, or has no Id, targetId is null. Because targetId is
            // an int?, the compiler picks the int? overload of ObjectsByValue.
            int? targetId = (inverseAttributeTarget as Object)?.Id;
            // Without an attribute name every object is taken; otherwise only those whose given
            // column equals the target's Id. Objects with a null Id are dropped first, so the
            // fallback to 0 is never used. Each key joins ToString and the technical Id text, so
            // Bezeichnung "A" with Id 5 gives "A " followed by the technical text of v_Id.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
        }

        public static IList<Ereignistyp> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Ereignistyp>(settings);
        }

        public static IList<Ereignistyp> AllObjects(
            string additionalJoins,
            string additionalConditions,
            DateTime? knownUpTo,
            int? knownUpToId)
        {
            // The "1=1" lets additionalConditions start with "and". Both fragments are inserted
            // verbatim and must be valid SQL. At most ten rows are returned, sorted by UpdatedOn
            // and then Id, the same pair that knownUpTo and knownUpToId pass to
            // GetKnownUpToSqlCondition.
            var statement = $@"select top 10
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
    x.Id asc";
            return ObjectsUsingSql<Ereignistyp>($"{statement}");
        }

        public static Ereignistyp ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Ereignistyp>(id, settings);
        }

        public static Ereignistyp ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Ereignistyp>(loid, settings);
        }

        public static Ereignistyp OwnObject()
        {
            return OwnObject<Ereignistyp>();
        }

        /// <summary>
        /// There is one overload per value type, so the argument type selects the generic call. A
        /// bare null literal matches several overloads and does not compile without a cast.
        /// </summary>
        public static IList<Ereignistyp> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Ereignistyp>(columnName, value);
        }

        public static IList<Ereignistyp> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Ereignistyp>(columnName, value);
        }

        public static IList<Ereignistyp> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Ereignistyp>(columnName, value);
        }

        public static IList<Ereignistyp> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Ereignistyp>(columnName, value);
        }

        public static IList<Ereignistyp> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Ereignistyp>(columnName, value);
        }

        public static IList<Ereignistyp> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Ereignistyp>(columnName, value);
        }

        public static IList<Ereignistyp> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Ereignistyp>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(
                typeof(Ereignistyp),
                new LikeCondition(
                    columnName,
                    value as string),
                    false);
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(
                typeof(Ereignistyp),
                new EqualCondition(
                    new EqualColumn(columnName),
                    value),
                    false);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(
                typeof(Ereignistyp),
                condition,
                orderByColumns:null,
                false);
        }

        public static string BuildSelectStatement(
            SqlCondition condition,
            OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(
                typeof(Ereignistyp),
                condition,
                orderByColumns,
                null,
                false);
        }

        public static string BuildSelectStatement(
            SqlCondition condition,
            OrderByColumn orderByColumns,
            string name)
        {
            return BuildSelectStatement(
                typeof(Ereignistyp),
                condition,
                orderByColumns == null ? null : new[] { orderByColumns },
                name,
                false);
        }

        public static string BuildSelectStatement(
            SqlCondition condition,
            IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(
                typeof(Ereignistyp),
                condition,
                orderByColumns,
                tableNameInSql:null,
                false);
        }

        public static string BuildSelectStatement(
            SqlCondition condition,
            IList<OrderByColumn> orderByColumns,
            string tableNameInSql)
        {
            return BuildSelectStatement(
                typeof(Ereignistyp),
                condition,
                orderByColumns,
                tableNameInSql,
                false);
        }
        #endregion
    }
}
