using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Linq;
using Abstract = de.ixvivia.Charis.Objects.Abstract;
using Values = de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects;

namespace de.ixvivia.Assist.Objects.Objects
{
    public abstract class LösungBase : Abstract.Object
    {
        /// <summary>
        /// The name of the table holding the instances of this class, also known as 'Lösung'.
        /// </summary>
        public static readonly string TableName = "Lösung";

        public static readonly string[] ColumnNames = {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Name",
            "Kunde",
            "Organisation",
        };

        public static readonly string[] AllColumnNames = {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Name",
            "Kunde",
            "Organisation",
        };

        public static readonly string[] CompositionPropertyNames = {
        };

        public static readonly string IdentifyingAttributeName = "Name";

        protected IList<Ticket> ticket;

        protected int? aktiveTickets;

        public abstract int? GetAktiveTickets();

        // Property of an Abstract.Object. The composition, which this object is also known as.
        public override string DbTableName
        {
            get { return "Lösung"; }
        }

        public override string ToString()
        {
            // This falls back to the base text while Name is unset. ToString also forms the
            // KeyIdMap keys and the DeepLoad log text.
            return Name == null ? base.ToString() : Name.ToString();
        }

        public override Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                // Only "Ticket" can spawn a new child object. Any other name returns null.
                case "Ticket":
                    return NewObject<Ticket>();
                default:
                    return null;
            }
        }

        public int GetCompositionObjectsCount()
        {
            // The count is this object alone, because Lösung declares no compositions.
            var result = 1;
            result += 0;
            return result;
        }

        #region Deep Copy

        public virtual void DeepCopyFrom(Lösung source, ProgressObserver progressObserver = null)
        {
            // A null source is tolerated here and everywhere below, so all three values become
            // null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // Quiet mode wraps the assignments, and the finally block ends it even if a setter
            // throws.
            StartQuietMode();
            try
            {
                Name = source?.Name;
                Kunde = source?.Kunde;
                Organisation = source?.Organisation;
            }
            finally
            {
                StopQuietMode();
            }
        }

        #endregion Deep Copy

        #region Deep Load

        public override void DeepLoad()
        {
            // The duration is logged in finally, so it is recorded even when loading fails.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (Id != null && Loid == null) { }
                if (Loid != null) { }

                if (CreatedOn != null) { }
                if (UpdatedOn != null) { }
                if (SortKey != null) { }

                if (Name != null) { }
                if (Kunde != null) { }
                if (Organisation != null) { }
            }
            finally
            {
                StopQuietMode();
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString(), null);
            }
        }

        #endregion Deep Load

        protected LösungBase() : base()
        {
            v_Name = new Values.StringValue(this, "Name");
            // The final false is passed to both reference holders alike.
            v_Kunde = new Values.ReferenceByIdValue<Kunde>(this, "Kunde", false);
            v_Organisation = new Values.ReferenceByIdValue<Organisation>(this, "Organisation", false);
        }

        #region Properties and Indexers

        /// <summary>
        /// Gets or sets the value of property 'Name'.
        /// </summary>
        public string Name // type:string name:Name typename:Name
        {
            get { return v_Name._Value; }
            set { v_Name._Value = value; }
        }

        public Values.StringValue v_Name { get; }

        /// <summary>
        /// Gets or sets the value of property 'Kunde'.
        /// </summary>
        public Kunde Kunde // type:refToNullable name:Kunde typename:Kunde (identity:Lösung#Kunde -> Fall#Kunde)
        {
            get { return v_Kunde._Value; }
            // The value is only assigned when it differs by object.Equals, so setting the same
            // reference again does not touch the value holder.
            set { if (!object.Equals(v_Kunde._Value, value)) v_Kunde._Value = value; }
        }

        public Values.ReferenceByIdValue<Kunde> v_Kunde { get; }
        /// <summary>
        /// Gets or sets the value of property 'Organisation'.
        /// </summary>
        public Organisation Organisation // type:refToNullable name:Organisation typename:Organisation (identity:Lösung#Organisation -> Organisation#Id)
        {
            get { return v_Organisation._Value; }
            // The same equality guard is used as for Kunde.
            set { if (!object.Equals(v_Organisation._Value, value)) v_Organisation._Value = value; }
        }

        public Values.ReferenceByIdValue<Organisation> v_Organisation { get; }
        /// <summary>
        /// The values of 'Ticket'. Returns a list with the objects that match this inverseReferenceList.
        /// </summary>
        public IList<Ticket> Ticket
        {
            // Cached on first read and cleared again in RefreshDynamicValues. It holds every
            // Ticket from TicketBase.AllObjects for these DbSettings, with no filter on this
            // Lösung.
            get { return ticket ?? (ticket = TicketBase.AllObjects(DbSettings)); }
        }

        /// <summary>
        /// Calculated value. Anzahl insgesamt aktiver Tickets, die anderweitig referenziert sind.
        /// </summary>
        public int? AktiveTickets
        {
            get
            {
                // A cached count of zero is non-null, so it is returned as it stands without
                // calling GetAktiveTickets again.
                if (aktiveTickets != null)
                    return aktiveTickets;

                // Because null is the "not computed" marker, a null result from GetAktiveTickets
                // is not cached. It is computed again on every read until a non-null value comes
                // back.
                aktiveTickets = GetAktiveTickets();

                return aktiveTickets;
            }
        }

        #endregion Properties and Indexers

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // The object counts as amended if the base or any of the three value holders reports a
            // change.
            if (base.IsAmended())
            {
                return true;
            }

            if (v_Name.IsAmended())
            {
                return true;
            }

            if (v_Kunde.IsAmended())
            {
                return true;
            }

            if (v_Organisation.IsAmended())
            {
                return true;
            }

            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Name.Reinit();
            v_Kunde.Reinit();
            v_Organisation.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions() // recursive
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions() // recursive
        {
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues() // recursive, overridden from Object
        {
            base.RefreshDynamicValues();
            // Both lazy caches are dropped here, so the next read of Ticket or AktiveTickets loads
            // again from the database.
            ticket = null;
            aktiveTickets = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // Only the keys present in the dictionary are applied, so absent columns keep their
            // current values.
            if (value.ContainsKey("Name"))
                v_Name.AssignValueQuietly(value["Name"], "Name");
            if (value.ContainsKey("Kunde"))
                v_Kunde.AssignValueQuietly(value["Kunde"], "Kunde");
            if (value.ContainsKey("Organisation"))
                v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "Kunde");
            AddUpdateAssignment(assignments, "Organisation");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Name", Name);
            // References are stored by their database Id from the value holder, not by the
            // referenced object.
            AddDbParameter(parameters, "Kunde", v_Kunde.Id);
            AddDbParameter(parameters, "Organisation", v_Organisation.Id);
        }

        public override void UpdateFromXml(System.Xml.XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    var innerText = childNode.InnerText;
                    var loidAttribute = childNode.Attributes?["Loid"]?.Value;

                    switch (childNode.Name)
                    {
                        case "Loid":
                            // An empty Loid element gives a null Loid rather than a parse error.
                            // Text that is present but not a Guid makes new Guid throw. The record
                            // is then written at once, before the later child elements are
                            // applied.
                            Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : default(Guid?);
                            WriteToDatabase(true);
                            break;

                        case "Name":
                            Name = innerText;
                            break;

                        case "Kunde":
                            // The Loid attribute decides the lookup. Without it the reference is
                            // set to null, even when the element has a name. With it, a missing
                            // Loid match falls back to matching Kunde.Name against the element
                            // text. A malformed Guid makes Guid.Parse throw.
                            Kunde = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Kunde>(nameof(Kunde.Loid), Guid.Parse(loidAttribute)) ?? ObjectByValue<Kunde>(nameof(Kunde.Name), innerText) : null;
                            break;

                        case "Organisation":
                            // This follows the same rule as Kunde, but the fallback matches
                            // Organisation.Kurzform, not Name, against the element text.
                            Organisation = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Organisation>(nameof(Organisation.Loid), Guid.Parse(loidAttribute)) ?? ObjectByValue<Organisation>(nameof(Organisation.Kurzform), innerText) : null;
                            break;

                        // Tickets are written out by WriteXml but deliberately ignored when
                        // reading back.
                        case "Ticket":
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            // AktiveTickets is exported as a computed value, and UpdateFromXml does not read it
            // back.
            writer.WriteElement("Name", Name);
            writer.WriteElement("Kunde", Kunde);
            writer.WriteElement("Organisation", Organisation);
            writer.WriteElement("Ticket", Ticket?.Select(x => (Abstract.Object)x).ToArray());
            writer.WriteElement("AktiveTickets", AktiveTickets);
        }

        /// <summary>
        /// Converts this Abstract Object into a Data Object (DO, POCO)
        /// </summary>
        /// <returns>The DO</returns>
        public DataObjects.Lösung ToDataObject()
        {
            var result = new DataObjects.Lösung
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,

                Name = Name,
                Kunde = Kunde?.Loid,
                Organisation = Organisation?.Loid,
                Ticket = Ticket?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
                AktiveTickets = AktiveTickets,
            };
            return result;
        }

        public void UpdateFromDataObject(DataObjects.Lösung from)
        {
            // Id, SortKey and the ticket list are not taken from the data object. References are
            // resolved by Loid, so an unknown Loid yields whatever ObjectByLoid returns for it.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Name = from.Name;
            Kunde = ObjectByLoid<Kunde>(from.Kunde);
            Organisation = ObjectByLoid<Organisation>(from.Organisation);
        }

        public override string EntityName => "Lösung";

        public static string GetColumnNamesAsString(string prefix)
        {
            // Example: with prefix "x" this yields x.[Id], x.[Loid], ... x.[Organisation], in
            // ColumnNames order.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        // Static ObjectAccessor by ObjectCache
        // -----------------------------------------

        public static Lösung NewObject()
        {
            return NewObject<Lösung>();
        }

        /// <summary>
        /// Creates a map of predicate key as string to database id, for all 'Lösung' objects.
        /// </summary>
        /// <param name="inverseAttributeName">The name of the attribute, which holds the target for the objects to match (i.e. 'ParentCompany').</param>
        /// <param name="inverseAttributeTarget">The target object or id for the objects to match (i.e. the id of the parent company, for which the child companies are requested).</param>
        /// <returns>The 'Lösung' objects-id map.</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // Only an Abstract.Object target yields an owner id. Any other object, such as a raw
            // int, becomes null.
            int? inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            // Entries whose Id is null are skipped. Keys combine ToString (Name) with the
            // technical Id, so two records with the same name still get distinct keys. With no
            // attribute name, every Lösung is mapped and the target is ignored.
            var result =
                (string.IsNullOrEmpty(inverseAttributeName) ?
                AllObjects(null) :
                ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null).ToDictionary(
                    x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
            return result;
        }

        public static IList<Lösung> AllObjects(DatabaseSettings settings = null)
        {
            return Charis.Objects.Abstract.Object.AllObjects<Lösung>(settings);
        }

        /// <summary>
        /// Loading all 'Lösung' objects which match additional conditions.
        /// </summary>
        /// <param name="additionalJoins">SQL join statements necessary for the following condition.</param>
        /// <param name="additionalConditions">SQL where conditions in addition to [first condition].</param>
        /// <param name="knownUpTo">The condition where clause should not get objects 'older' than the given timestamp.</param>
        /// <param name="knownUpToId">The condition where clause should not get objects with the given id.</param>
        /// <remarks>
        /// Only object will be returned, which are newer than the given timestamp 
        /// or, if they are equal to the given timestamp, have an id which is greater than the given id.
        /// </remarks>
        /// <returns>A list of all 'Lösung' objects, matching the conditions.</returns>
        public static IList<Lösung> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // This returns at most 10 rows per call, in UpdatedOn then Id order. A caller can page
            // by passing the last row's UpdatedOn and Id as knownUpTo and knownUpToId.
            // additionalJoins and additionalConditions are inserted into the SQL text as given.
            // additionalConditions must therefore begin with its own connective, because it
            // follows "1=1".
            string sql =
$@"select top 10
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

            return ObjectsUsingSql<Lösung>(sql, null);
        }

        public static Lösung ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Lösung>(id, settings);
        }

        public static Lösung ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Lösung>(loid, settings);
        }

        public static Lösung OwnObject()
        {
            return OwnObject<Lösung>(null);
        }

        public static IList<Lösung> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Lösung>(columnName, value, null);
        }

        public static IList<Lösung> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Lösung>(columnName, value, null);
        }

        public static IList<Lösung> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Lösung>(columnName, value, null);
        }

        public static IList<Lösung> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Lösung>(columnName, value, null);
        }

        public static IList<Lösung> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Lösung>(columnName, value, null);
        }

        public static IList<Lösung> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Lösung>(columnName, value, null);
        }

        /// <summary>
        /// Loading all 'Lösung' objects by an sql statement.
        /// </summary>
        /// <param name="sql">A sql statement to get only those 'Lösung' objects from the database, which are needed. The result fields (select) must be formated like this: '[schema name].[table name].column name'. This supports all classes from one object to be created and initialized.</param>
        /// <returns>A list with the 'Lösung' objects, which match in the database.</returns>
        public static IList<Lösung> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Lösung>(sql, settings);
        }

        /// <summary>
        /// Builds simple select statement by columnName and value. Inner search is performed by 'like'.
        /// </summary>
        /// <returns>Sql select statement</returns>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string reaches LikeCondition as null.
            return BuildSelectStatement(typeof(Lösung), new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string), false);
        }

        /// <summary>
        /// Builds simple select statement by columnName and value. Inner search is performed by '='.
        /// </summary>
        /// <returns>Sql select statement</returns>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Lösung), new Charis.Objects.SqlHelper.EqualCondition(new Charis.Objects.SqlHelper.EqualColumn(columnName), value), false);
        }

        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Lösung), condition, (Charis.Objects.SqlHelper.OrderByColumn)null, false);
        }

        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Lösung), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // A null single order column is passed on as no ordering, not as a list holding null.
            return BuildSelectStatement(typeof(Lösung), condition, orderByColumns == null ? null : new Charis.Objects.SqlHelper.OrderByColumn[] { orderByColumns }, name, false);
        }

        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Lösung), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Lösung), condition, orderByColumns, tableNameInSql, false);
        }
    }
}
