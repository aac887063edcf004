/*
 * Defines the persisted Template entity on top of the shared Object base and adds a single string
 * value, Bezeichnung, to the inherited columns. Most overrides call the base implementation first
 * and then handle Bezeichnung, so the value moves through the same paths as the inherited columns:
 * loading, amend tracking, update statements, XML and copying. Bezeichnung is held in a
 * StringValue created in the constructor, and the property reads and writes through it. Static
 * members wrap the generic base lookups for the Template type, build select statements, and return
 * fixed records by Loid.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Assist.Objects.DataObjects;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Assist.Objects.Objects
{
    public abstract class TemplateBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        public new static readonly string TableName = "Template";
        /// <summary>
        /// Column list for this table, in select order; GetColumnNamesAsString turns it into a
        /// prefixed select list.
        /// </summary>
        public new static readonly string[] ColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Bezeichnung"};

        /// <summary>
        /// Same six columns as ColumnNames, since this type adds no columns beyond them.
        /// </summary>
        public new static readonly string[] AllColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Bezeichnung"};

        /// <summary>
        /// Empty because Template owns no composition objects.
        /// </summary>
        public new static readonly string[] CompositionPropertyNames = {
                                        };

        public new static readonly string IdentifyingAttributeName = "Bezeichnung";

        public override string DbTableName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// Falls back to the base text when Bezeichnung is null, so display and log output always
        /// have some label.
        /// </summary>
        public override string ToString()
        {
            if (Bezeichnung == null)
                return base.ToString();
            return Bezeichnung.ToString();
        }

        /// <summary>
        /// Declared with new rather than override, so only calls made through a TemplateBase or
        /// Template reference reach it. It returns 1 because there are no compositions to add to
        /// the master itself.
        /// </summary>
        public new int GetCompositionObjectsCount()
        {
            var count = 1; // the master itself
            return count;
        }

        /// <summary>
        /// Reports one step to the observer, labelled with the source's text, then copies the
        /// inherited values. Bezeichnung is copied last, inside quiet mode. A null source gives a
        /// null Bezeichnung because of the null-conditional access.
        /// </summary>
        public virtual void DeepCopyFrom(Template source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            DeepCopyFrom((de.ixvivia.Charis.Objects.Abstract.Object)source);

            // Paired with StopQuietMode in the finally block, so the mode ends even if the
            // assignment throws.
            StartQuietMode();

            try
            {
                Bezeichnung         = source?.Bezeichnung;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            var startTime = DateTime.Now;
            // Base values load first; the duration logged in the finally block covers the whole
            // call, including the base load.
            base.DeepLoad();

            StartQuietMode();

            try
            {
                if (Id == null)
                    { }
                if (Loid == null)
                    { }
                if (CreatedOn == null)
                    { }
                if (UpdatedOn == null)
                    { }
                if (SortKey == null)
                    { }
                if (Bezeichnung == null)
                    { }
            }
            finally
            {
                StopQuietMode();
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), startTime, ToString());
            }
        }

        /// <summary>
        /// v_Bezeichnung has only a getter, so it can be assigned only here. It must exist before
        /// the Bezeichnung property or any override touches it.
        /// </summary>
        protected TemplateBase()
        {
            v_Bezeichnung = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Bezeichnung");
        }

        /// <summary>
        /// Reads and writes go straight to the wrapped StringValue, which is what the amend and
        /// reinit methods inspect.
        /// </summary>
        public string Bezeichnung
        {
            get { return v_Bezeichnung._Value; }
            set { v_Bezeichnung._Value = value; }
        }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Bezeichnung { get; }
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Returns true at the first change found, checking inherited values before Bezeichnung.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Bezeichnung.IsAmended()) return true;

            return false;
        }

        /// <summary>
        /// Reinitialises the inherited values first and then Bezeichnung, so all values are reset
        /// together.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Bezeichnung.Reinit();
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

        /// <summary>
        /// Bezeichnung is only assigned when its key is present, so a dictionary without that key
        /// leaves the current value untouched. The value is assigned quietly, the same way the load
        /// path does it.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string,object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
        	if (value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
        }

        /// <summary>
        /// Each column added here needs a matching parameter in AddUpdateCommandParameters, keyed
        /// by the same name "Bezeichnung".
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Bezeichnung");
        }

        /// <summary>
        /// Supplies the current Bezeichnung under the name used in AddUpdateAssignments.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
        }

        /// <summary>
        /// Reads the inherited parts first, then scans the child elements; elements with names not
        /// listed in the switch are skipped.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();

            try
            {
                foreach (var childNode in node.ChildNodes)
                {
                    var child = (XmlNode) childNode;
                    var value = child.InnerText;
                    var loid = child.Attributes?["Loid"]?.Value;

                    switch (child.Name)
                    {
                        case "Loid":
                            // An empty or missing text gives a null Loid. Text that is not a valid
                            // GUID makes the Guid constructor throw a FormatException.
                            Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value);
                            // Writes the object as soon as the Loid element is handled, so any
                            // child elements that follow are applied after this write.
                            WriteToDatabase();
                            continue;

                        case "Bezeichnung":                        
                            Bezeichnung = value;
                            continue;

                    }
                }

            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Writes Bezeichnung after the base elements, under the element name that UpdateFromXml
        /// reads back.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);            
            writer.WriteElement("Bezeichnung", Bezeichnung);
        }

        /// <summary>
        /// Copies all six columns, including Id and SortKey, into a new data object.
        /// </summary>
        public DataObjects.Template ToDataObject()
        {
            var result = new DataObjects.Template();
            
            result.Id = Id;
            result.Loid = Loid;
            result.CreatedOn = CreatedOn;
            result.UpdatedOn = UpdatedOn;
            result.SortKey = SortKey;
            
            result.Bezeichnung = Bezeichnung;
            return result;
        }

        /// <summary>
        /// Copies Loid, the two timestamps and Bezeichnung; Id and SortKey on this object stay
        /// unchanged.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Template from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Bezeichnung = from.Bezeichnung;
        }

        /// <summary>
        /// Each of these properties runs a fresh ObjectByLoid lookup with a fixed Loid on every
        /// access and returns whatever that lookup yields.
        /// </summary>
        public static Template BlockerInformal => ObjectByLoid(new Guid("f8ed096c-2d9b-4701-a2bf-448fb779d68a"));
        public static Template SehrHochVor12UhrInformal => ObjectByLoid(new Guid("d19c7e74-d508-480d-9fa5-041b355940f2"));
        public static Template SehrHochNach12UhrInformal => ObjectByLoid(new Guid("86be8a8e-1d02-4243-a713-d85748a60081"));
        public static Template HochInformal => ObjectByLoid(new Guid("63261aca-a44f-413e-be37-43b710a654a6"));
        public static Template MittelInformal => ObjectByLoid(new Guid("2cb8fdf0-d47e-415e-85c5-71f16613d4d2"));
        public static Template NiedrigInformal => ObjectByLoid(new Guid("342a6bb2-899e-4945-aa4a-bbdd589a434c"));
        public static Template DringendFormal => ObjectByLoid(new Guid("6552bcd9-1ff1-4a46-8ab1-f90d5309ea17"));
        public static Template NichtDringendFormal => ObjectByLoid(new Guid("f30c4646-664c-4d24-8be5-43ce9a446f5a"));
        public static Template Font => ObjectByLoid(new Guid("25ebf649-4c3d-4801-81a8-0ca6645f6138"));
        public static Template Footer => ObjectByLoid(new Guid("6f587ec1-bf98-4559-bf92-c79b69ec92c7"));

        public override string EntityName => "Template";

        /// <summary>
        /// For example, prefix "x" yields x.[Id] through x.[Bezeichnung] in ColumnNames order,
        /// joined by commas.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

        public static Template NewObject()
        {
            return (Template) de.ixvivia.Charis.Objects.Abstract.Object.NewObject<Template>();
        }

        /// <summary>
        /// Maps a display key of the object's text plus its technical id to the Id. With no inverse
        /// name, all objects are included; otherwise it filters on that column using the target's
        /// Id, or null if the target is not an Object. Objects without an Id are dropped, so the ??
        /// 0 fallback is never used, and duplicate keys make ToDictionary throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName)
                          ? AllObjects()
                          : ObjectsByValue(inverseAttributeName, inverseId))
                          .Where(x => x.Id != null)
                          .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
        }

        public static new IList<Template> AllObjects(DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<Template>(settings);
        }

        /// <summary>
        /// Returns at most 10 rows, oldest UpdatedOn first with Id as tie-breaker. Because the
        /// where clause starts with 1=1, additionalConditions must begin with its own connective,
        /// for example "and x.SortKey &gt; 5". The joins and conditions must refer to this table
        /// through the alias x.
        /// </summary>
        public static IList<Template> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            string sql = $@"select top 10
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

            return ObjectsUsingSql(sql);
        }

        public static new Template ObjectById(int? id, DatabaseSettings settings = null)
        {
            return (Template) de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<Template>(id, settings);
        }

        public static new Template ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return (Template) de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<Template>(loid, settings);
        }

        public static new Template OwnObject()
        {
            return (Template) de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<Template>();
        }

        public static IList<Template> ObjectsByValue(string columnName, bool? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Template>(columnName, value);
        }

        public static IList<Template> ObjectsByValue(string columnName, Guid? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Template>(columnName, value);
        }

        public static IList<Template> ObjectsByValue(string columnName, DateTime? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Template>(columnName, value);
        }

        public static IList<Template> ObjectsByValue(string columnName, int? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Template>(columnName, value);
        }

        public static IList<Template> ObjectsByValue(string columnName, decimal? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Template>(columnName, value);
        }

        public static IList<Template> ObjectsByValue(string columnName, string value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Template>(columnName, value);
        }

        public static IList<Template> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<Template>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null through the as cast before it reaches the
            // LikeCondition.
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Template), new LikeCondition(columnName, value as string), false);
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            // Builds an equality condition on the named column, to be matched against value.
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Template), new EqualCondition(new EqualColumn(columnName), value), false);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Template), condition, (OrderByColumn)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Template), condition, orderByColumns, (string)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // Wraps a single order column in a one-element array, or passes null when there is
            // none, then uses the list overload.
            return BuildSelectStatement(condition, orderByColumns is null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            // Passes a null table name, leaving the name used in the SQL to the base builder.
            return BuildSelectStatement(condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Template), condition, orderByColumns, tableNameInSql);
        }
    }
}
