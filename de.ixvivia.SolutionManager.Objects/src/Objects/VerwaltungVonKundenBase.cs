/*
 * Base persistent entity for the VerwaltungVonKunden table, holding an Owner user reference, a
 * Suchbegriff text and a Kunden collection that a subclass supplies through GetKunden. Each stored
 * field lives in a value object created in the constructor, and the public properties read and
 * write through it. Overrides of the base Object hooks for amendment checks, reinit, row loading,
 * update SQL and XML each add these two values. Kunden is cached on first read and cleared by
 * RefreshDynamicValues. Conversions to and from DataObjects.VerwaltungVonKunden and static query
 * helpers delegate to generic Object methods typed to VerwaltungVonKunden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.Common;
using System.Text.Json.Serialization;
using System.Xml;

using de.ixvivia.SolutionManager.Objects.Objects;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    public abstract class VerwaltungVonKundenBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        public readonly static string TableName = $"VerwaltungVonKunden";
        /// <summary>
        /// Columns emitted by GetColumnNamesAsString for hand-built selects; Kunden has no column
        /// here and is reached only through GetKunden.
        /// </summary>
        public readonly static string[] ColumnNames = [ 
            $"Id",
            $"Loid",
            $"CreatedOn",
            $"UpdatedOn",
            $"SortKey",
            $"Owner",
            $"Suchbegriff"];
        /// <summary>
        /// Holds the same seven entries as ColumnNames.
        /// </summary>
        public readonly static string[] AllColumnNames = [ 
            $"Id",
            $"Loid",
            $"CreatedOn",
            $"UpdatedOn",
            $"SortKey",
            $"Owner",
            $"Suchbegriff"];
        public readonly static string[] CompositionPropertyNames = [];

        public readonly static string IdentifyingAttributeName = "";

        /// <summary>
        /// Creates both value objects first, because every property, persistence hook and amendment
        /// check below dereferences them.
        /// </summary>
        protected VerwaltungVonKundenBase()
        {
            this.v_Owner = new ReferenceByIdValue<User>(this, $"Owner", false);
            this.v_Suchbegriff = new StringValue(this, $"Suchbegriff");
        }

        public override string DbTableName
        {
            get
            {
                return "VerwaltungVonKunden";
            }
        }

        //~ ReferenceByIdValue members

        /// <summary>
        /// The value of the v_Owner value's value
        /// </summary>
        public User Owner
        {
            get
            {
                return this.v_Owner._Value;
            }
            set
            {
                // Assigns only when the user differs by Object.Equals, so setting the current
                // Owner again leaves the value object untouched; the Suchbegriff setter assigns
                // unconditionally.
                if (!Object.Equals(this.v_Owner._Value, value))
                {
                     this.v_Owner._Value = value;
                }
            }
        }

        /// <summary>
        /// The Owner value() manages the value and meta-data.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner{ get; }

        //~ MultiValueComposition members

        protected IList<Kunde> kunden; 
        public IList<Kunde> Kunden
        {
            get
            {
                // Null means not loaded yet; the first read calls GetKunden, and later reads reuse
                // the list until RefreshDynamicValues clears it. If GetKunden returns null, the
                // next read calls it again.
                if (this.kunden == null)
                {
                    this.kunden = GetKunden();
                }
                return this.kunden;
            }
        }

        /// <summary>
        /// Subclasses decide how the Kunde list is fetched; the Kunden property and both
        /// ToDataObject and WriteXml reach it through that property.
        /// </summary>
        public abstract IList<Kunde> GetKunden();

        public override Object AddObjectFor(string attributeName)
        {
            // Only "Kunden" yields a new Kunde instance; any other attribute name gets null.
            if (attributeName == $"Kunden")
            {
                return Object.NewObject<Kunde>();
            }
            return null;
        }

        /// <summary>
        /// Each of these three actions forwards to the administration UI's "Kunden" rows and
        /// returns null.
        /// </summary>
        public virtual string KundeÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow($"Kunden");
            return null;
        }

        public virtual string KundeAnlegen(IObjectAdministration admin)
        {
            admin.AddRow($"Kunden", true);
            return null;
        }

        public virtual string KundeLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow($"Kunden");
            return null;
        }

        /// <summary>
        /// Returns a fixed 1, the Kunden collection being the one composition declared in this
        /// class.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            return 1;
        }

        //~ StringValue members

        /// <summary>
        /// The value of the v_Suchbegriff value's value
        /// </summary>
        public string Suchbegriff
        {
            get
            {
                return this.v_Suchbegriff._Value;
            }
            set
            {
                 this.v_Suchbegriff._Value = value;
            }
        }

        /// <summary>
        /// The Suchbegriff value() manages the value and meta-data.
        /// </summary>
        public StringValue v_Suchbegriff{ get; }

        //~ Methods

        public virtual void DeepCopyFrom(VerwaltungVonKunden source, ProgressObserver progressObserver = null)
        {
            // A null source reports a null message, and the assignments below then set Owner and
            // Suchbegriff to null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode wraps only Owner and Suchbegriff, which are the two fields copied here,
            // and the finally block ends it even if an assignment throws; Kunden is not copied.
            StartQuietMode();
            try
            {
                this.Owner = source?.Owner;
                this.Suchbegriff = source?.Suchbegriff;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // Start time is taken before base.DeepLoad so the logged duration covers the base load
            // too.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each property is read and discarded only to force its value to load; the results
                // are not used.
                _ = this.Id;
                _ = this.Loid;
                _ = this.CreatedOn;
                _ = this.UpdatedOn;
                _ = this.SortKey;
                _ = this.Owner;
                _ = this.Suchbegriff;
            }
            finally
            {
                StopQuietMode();
                // Logging sits in finally so the duration is recorded even when loading throws.
                MethodBase method = MethodBase.GetCurrentMethod();
                if (method != null)
                {
                    Log.LogDuration(method, start, ToString(), null);
                }
            }
        }

        public override void OnAmended()
        {
            base.OnAmended();
            
        }

        //~ IsAmended

        public override bool IsAmended()
        {
            // Checks short-circuit: the base object first, then Owner, then Suchbegriff; any
            // single amended value makes the whole object amended.
            if (base.IsAmended())
            {
                return true;
            }
            if (this.v_Owner.IsAmended())
            {
                return true;
            }
            if (this.v_Suchbegriff.IsAmended())
            {
                return true;
            }
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            this.v_Owner.Reinit();
            this.v_Suchbegriff.Reinit();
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
            // Dropping the cache makes the next Kunden read call GetKunden again.
            this.kunden = null;
            
        }
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the row are applied, so a row without "Owner" or "Suchbegriff"
            // leaves the current value as it is.
            if (value.ContainsKey($"Owner"))
            {
                this.v_Owner.AssignValueQuietly(value[$"Owner"], $"Owner");
            }
            if (value.ContainsKey($"Suchbegriff"))
            {
                this.v_Suchbegriff.AssignValueQuietly(value[$"Suchbegriff"], $"Suchbegriff");
            }
        }
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Owner and Suchbegriff are added here and in AddUpdateCommandParameters under the
            // same names, so each assignment has a matching parameter.
            base.AddUpdateAssignment(assignments, $"Owner");
            base.AddUpdateAssignment(assignments, $"Suchbegriff");
        }
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Owner is stored through v_Owner.Id, the referenced user's numeric id, not the object
            // itself.
            base.AddDbParameter(parameters, $"Owner", this.v_Owner.Id);
            base.AddDbParameter(parameters, $"Suchbegriff", this.Suchbegriff);
        }
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Children are matched by element name; names not listed in the switch are
                // ignored.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    string value = childNode.InnerText;
                    string loid = childNode.Attributes?["Loid"]?.Value;
                    switch(childNode.Name)
                    {
                        case "Loid":
                            // An empty Loid gives null, while a malformed one makes the Guid
                            // constructor throw; UpdateObjectInDatabase runs as soon as this
                            // element is met, before any later sibling elements are applied.
                            this.Loid = !String.IsNullOrEmpty(value) ? new Guid(value) : null;
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            // The user is found through the child's Loid attribute, not its text;
                            // without that attribute Owner becomes null, and a malformed Guid
                            // makes Guid.Parse throw.
                            this.Owner = !String.IsNullOrEmpty(loid) ? Object.ObjectByValue<User>("Loid", Guid.Parse(loid)) : null;
                           break;
                       case "Suchbegriff":
                            // Taken from the inner text, so an empty element gives an empty string
                            // rather than null.
                            this.Suchbegriff = value;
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
            writer.WriteElement($"Owner", this.Owner);
            // Reading Kunden here loads the collection through GetKunden if it was not cached yet.
            writer.WriteElement($"Kunden", this.Kunden?.Select(x => x).ToArray());
            writer.WriteElement($"Suchbegriff", this.Suchbegriff);
        }

        /// <summary>
        /// Leaves out Kunden, so unlike ToDataObject it never triggers GetKunden.
        /// </summary>
        public DataObjects.VerwaltungVonKunden ToLightWeightDataObject()
        {
            var dataObject = new DataObjects.VerwaltungVonKunden();
            dataObject.Id = Id;
            dataObject.Loid = Loid;
            dataObject.CreatedOn = CreatedOn;
            dataObject.UpdatedOn = UpdatedOn;
            dataObject.SortKey = SortKey;
            dataObject.Owner = this.Owner?.Loid;
            dataObject.Suchbegriff = Suchbegriff;
            return dataObject;
        }

        public DataObjects.VerwaltungVonKunden ToDataObject()
        {
            var dataObject = new DataObjects.VerwaltungVonKunden();
            dataObject.Id = Id;
            dataObject.Loid = Loid;
            dataObject.CreatedOn = CreatedOn;
            dataObject.UpdatedOn = UpdatedOn;
            dataObject.SortKey = SortKey;
            dataObject.Owner = this.Owner?.Loid;
            // Only Kunden that already have a Loid are included; with three Kunden of which one
            // lacks a Loid, the list holds two Guids.
            dataObject.Kunden = this.Kunden?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            dataObject.Suchbegriff = Suchbegriff;
            return dataObject;
        }

        /// <summary>
        /// Id, SortKey and Kunden are not restored; Owner is looked up by the stored Loid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.VerwaltungVonKunden from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Owner = ObjectByLoid<User>(from.Owner);
            Suchbegriff = from.Suchbegriff;
        }

        public override string EntityName
        {
            get
            {
                return @"Verwaltung von Kunden";
            }
        }

        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x" each name becomes "x.[Id]", "x.[Loid]" and so on, joined by
            // ToCommaSeparatedString.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

    public static new VerwaltungVonKunden NewObject()
    {
        return Object.NewObject<VerwaltungVonKunden>();
    }

    /// <summary>
    /// Without an inverse attribute all objects are used; otherwise objects whose inverse column
    /// equals the target's Id, and a target that is not an Object filters by null. Objects without
    /// Id are skipped, and two objects with the same key text would make ToDictionary throw.
    /// </summary>
    public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        return (string.IsNullOrEmpty(inverseAttributeName)
        ? Object.AllObjects<VerwaltungVonKunden>()
        : Object.ObjectsByValue<VerwaltungVonKunden>(inverseAttributeName, (inverseAttributeTarget as Object)?.Id))
            .Where(x => x.Id.HasValue)
            .ToDictionary(
                x => $"{x} {x.v_Id.ToTechnicalString()}",
                x => x.Id ?? 0);
    }

    public static new IList<VerwaltungVonKunden> AllObjects(DatabaseSettings settings = null)
    {
        return Object.AllObjects<VerwaltungVonKunden>(settings);
    }

    public static new IList<VerwaltungVonKunden> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most ten rows, oldest UpdatedOn first with Id breaking ties. additionalJoins
        // and additionalConditions are inserted as raw SQL text, and the "1=1" lets each appended
        // condition start with its own connective.
        var sql =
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
        return Object.ObjectsUsingSql<VerwaltungVonKunden>(sql);
    }

    public static new VerwaltungVonKunden ObjectById(int? id, DatabaseSettings settings = null)
    {
        return Object.ObjectById<VerwaltungVonKunden>(id, settings);
    }

    public static new VerwaltungVonKunden ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return Object.ObjectByLoid<VerwaltungVonKunden>(loid, settings);
    }

    public static new VerwaltungVonKunden OwnObject()
    {
        return Object.OwnObject<VerwaltungVonKunden>();
    }

    

    public static new IList<VerwaltungVonKunden> ObjectsByValue(string columnName, bool? value)
    {
        return Object.ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    public static new IList<VerwaltungVonKunden> ObjectsByValue(string columnName, Guid? value)
    {
        return Object.ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    public static new IList<VerwaltungVonKunden> ObjectsByValue(string columnName, DateTime? value)
    {
        return Object.ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    public static new IList<VerwaltungVonKunden> ObjectsByValue(string columnName, int? value)
    {
        return Object.ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    public static new IList<VerwaltungVonKunden> ObjectsByValue(string columnName, decimal? value)
    {
        return Object.ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    public static new IList<VerwaltungVonKunden> ObjectsByValue(string columnName, string value)
    {
        return Object.ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    public static new IList<VerwaltungVonKunden> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return Object.ObjectsUsingSql<VerwaltungVonKunden>(sql, settings);
    }

    public static new string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // A value that is not a string is passed to LikeCondition as null.
        return Object.BuildSelectStatement(
            typeof(VerwaltungVonKunden), 
            new LikeCondition(columnName, value as string)
        );
    }

    public static new string BuildSelectStatement(string columnName, object value)
    {
        return Object.BuildSelectStatement(
            typeof(VerwaltungVonKunden), 
            new EqualCondition(new EqualColumn(columnName), value)
        );
    }

    public static new string BuildSelectStatement(
        SqlCondition condition
    )
    {
        return Object.BuildSelectStatement(
            typeof(VerwaltungVonKunden), 
            condition, 
            null as OrderByColumn
        );   
    }

    public static new string BuildSelectStatement(
        SqlCondition condition,
        OrderByColumn orderByColumns
    )
    {
        return Object.BuildSelectStatement(
            typeof(VerwaltungVonKunden), 
            condition, 
            orderByColumns, 
            null as string
        );   
    }

    public static new string BuildSelectStatement(
        SqlCondition condition,
        OrderByColumn orderByColumns,
        string name
    )
    {
        // Wraps a single order column in a one-element array; a null one stays null instead of
        // becoming an array holding null.
        return Object.BuildSelectStatement(
            typeof(VerwaltungVonKunden), 
            condition, 
            orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, 
            name
        );   
    }

    public static new string BuildSelectStatement(
        SqlCondition condition,
        IList<OrderByColumn> orderByColumns
    )
    {
        return Object.BuildSelectStatement(
            typeof(VerwaltungVonKunden), 
            condition, 
            orderByColumns, 
            null as string
        );   
    }

    public static new string BuildSelectStatement(
        SqlCondition condition,
        IList<OrderByColumn> orderByColumns,
        string tableNameInSql
    )
    {
        // Passes tableNameInSql by name to select that parameter of the base overload.
        return Object.BuildSelectStatement(
            typeof(VerwaltungVonKunden), 
            condition, 
            orderByColumns, 
            tableNameInSql: tableNameInSql
        );  
    }

    }
}
