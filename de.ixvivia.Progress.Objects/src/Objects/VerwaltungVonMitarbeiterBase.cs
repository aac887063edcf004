/*
 * Keeps the stored filter state of an employee administration (owner, search term, two include
 * flags, selected employee), plus three cached computed values whose calculation the subclass
 * supplies. Each stored property wraps a value object created in the constructor, and its setter
 * writes to that object under a lock. The same five column names recur in the amendment check,
 * reinit, row loading, update assignments, parameter binding and XML import/export, so a new
 * column has to be added to each of those lists. The computed values stay cached in fields until
 * RefreshDynamicValues clears them. The static helpers forward to the generic base-class lookups
 * and statement builders, with this type as the type argument.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Progress.Objects.Objects
{
    public abstract class VerwaltungVonMitarbeiterBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        protected VerwaltungVonMitarbeiterBase()
        {
            // Each name passed here is the same string used in ColumnNames,
            // UpdateObjectFromPersistentValues, AddUpdateAssignments and
            // AddUpdateCommandParameters. A rename has to be made in all of them at once.
            this.v_Owner = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User>(this, "Owner", false);
            this.v_Suchbegriff = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Suchbegriff");
            this.v_AuchAusgetretene = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, "AuchAusgetretene");
            this.v_AuchVonFremdorganisationen = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, "AuchVonFremdorganisationen");
            this.v_SelektierterMitarbeiter = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Mitarbeiter>(this, "SelektierterMitarbeiter", false);
        }

        /// <summary>
        /// The two reference setters assign only when object.Equals reports a different value, so
        /// setting the same object again leaves the value object untouched. The string and boolean
        /// setters always assign.
        /// </summary>
        public User Owner { get { return v_Owner._Value; } set { lock(this) { if (!object.Equals(this.v_Owner._Value, value)) this.v_Owner._Value = value; } } }
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User> v_Owner { get; }

        public string Suchbegriff { get { return v_Suchbegriff._Value; } set { lock(this) { this.v_Suchbegriff._Value = value; } } }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Suchbegriff { get; }

        public bool? AuchAusgetretene { get { return v_AuchAusgetretene._Value; } set { lock(this) { this.v_AuchAusgetretene._Value = value; } } }
        public de.ixvivia.Charis.Objects.Values.BooleanValue v_AuchAusgetretene { get; }

        public bool? AuchVonFremdorganisationen { get { return v_AuchVonFremdorganisationen._Value; } set { lock(this) { this.v_AuchVonFremdorganisationen._Value = value; } } }
        public de.ixvivia.Charis.Objects.Values.BooleanValue v_AuchVonFremdorganisationen { get; }

        /// <summary>
        /// Null means not yet computed. GetAnzeige returns null when Mitarbeiter is null, and such
        /// a result is not kept, so it is recomputed on every read.
        /// </summary>
        protected string anzeige = null;
        public string Anzeige
        {
            get
            {
                if (anzeige != null)
                    return anzeige;

                anzeige = GetAnzeige();

                return anzeige;
            }
        }
        public abstract string GetAnzeige();

        public Mitarbeiter SelektierterMitarbeiter { get { return v_SelektierterMitarbeiter._Value; } set { lock(this) { if (!object.Equals(this.v_SelektierterMitarbeiter._Value, value)) this.v_SelektierterMitarbeiter._Value = value; } } }
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Mitarbeiter> v_SelektierterMitarbeiter { get; }

        protected System.Collections.Generic.IList<Mitarbeiter> mitarbeiter = null;
        /// <summary>
        /// On first read this runs GetMitarbeiter and keeps the list. A null result is not cached,
        /// so the query runs again on the next read.
        /// </summary>
        public System.Collections.Generic.IList<Mitarbeiter> Mitarbeiter { get => mitarbeiter ?? (mitarbeiter = GetMitarbeiter()); }
        public abstract System.Collections.Generic.IList<Mitarbeiter> GetMitarbeiter();

        protected bool? löschenMöglich = null;
        public bool? LöschenMöglich
        {
            get
            {
                // For a bool? the HasValue test is the same as the null test, so a cached false is
                // returned as is. Only a null cache calls GetLöschenMöglich.
                if (löschenMöglich != null && löschenMöglich.HasValue)
                    return löschenMöglich;

                löschenMöglich = GetLöschenMöglich();

                return löschenMöglich;
            }
        }
        public abstract bool? GetLöschenMöglich();

        /// <summary>
        /// TableName and DbTableName repeat the same literal, so both have to change together.
        /// </summary>
        public static readonly string TableName = "VerwaltungVonMitarbeiter";

        public override string DbTableName { get { return "VerwaltungVonMitarbeiter"; } }

        /// <summary>
        /// ColumnNames and AllColumnNames list the same ten columns. GetColumnNamesAsString reads
        /// ColumnNames.
        /// </summary>
        public static readonly string[] ColumnNames = new[]
        {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "AuchAusgetretene", "AuchVonFremdorganisationen", "SelektierterMitarbeiter"};
        public static readonly string[] AllColumnNames = new[]
        {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "AuchAusgetretene", "AuchVonFremdorganisationen", "SelektierterMitarbeiter"};
        public static readonly string[] CompositionPropertyNames = new string[]
        {};
        public static readonly string IdentifyingAttributeName = "";

        #region button methods

        #region Mitarbeiter
        /// <summary>
        /// The button handlers act on the grid named "Mitarbeiter" through the admin interface, and
        /// each returns null.
        /// </summary>
        public virtual string MitarbeiterAusMitarbeiterÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Mitarbeiter");

            return null;
        }

        public virtual string MitarbeiterInMitarbeiterAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.AddRow("Mitarbeiter", true);

            return null;
        }

        public virtual string MitarbeiterAusMitarbeiterLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Mitarbeiter");

            return null;
        }
        #endregion

        #endregion

        /// <summary>
        /// Always returns 1. This type has no composition properties that could add to the count.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1;

            return count;
        }

        /// <summary>
        /// Progress is reported before anything is copied. The base part is copied next, then the
        /// five stored properties between StartQuietMode and StopQuietMode. The finally block ends
        /// quiet mode even if a setter throws. With a null source the ?. operators give null for
        /// every property. The cached computed values are not copied.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonMitarbeiter source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            this.DeepCopyFrom((de.ixvivia.Charis.Objects.Abstract.Object)source);

            this.StartQuietMode();
            try
            {
                this.Owner = source?.Owner;
                this.Suchbegriff = source?.Suchbegriff;
                this.AuchAusgetretene = source?.AuchAusgetretene;
                this.AuchVonFremdorganisationen = source?.AuchVonFremdorganisationen;
                this.SelektierterMitarbeiter = source?.SelektierterMitarbeiter;
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration includes the
            // base load.
            var start = System.DateTime.Now;

            base.DeepLoad();

            this.StartQuietMode();
            try
            {
                if (!this.Id.HasValue) { }
                if (!this.Loid.HasValue) { }
                if (!this.CreatedOn.HasValue) { }
                if (!this.UpdatedOn.HasValue) { }
                if (!this.SortKey.HasValue) { }
                if (this.Owner == null) { }
                if (this.Suchbegriff == null) { }
                if (!this.AuchAusgetretene.HasValue) { }
                if (!this.AuchVonFremdorganisationen.HasValue) { }
                if (this.SelektierterMitarbeiter == null) { }
            }
            finally
            {
                // Quiet mode is ended and the duration logged in the finally block, so both happen
                // even when base.DeepLoad throws.
                this.StopQuietMode();

                de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), start, this.ToString());
            }
        }

        public static VerwaltungVonMitarbeiter NewObject()
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.NewObject<VerwaltungVonMitarbeiter>();
        }

        public static System.Collections.Generic.IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // With no inverse attribute name, every object of this type is mapped. Otherwise only
            // objects whose named column equals the target's Id are mapped; that Id is null when
            // the target is not an Object, and being an int? it selects the int? overload of
            // ObjectsByValue. Objects without an Id are skipped. The key is the object's ToString
            // joined by a space to its Id's technical text. ToDictionary throws if two keys are
            // the same.
            var inverseAttributeId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            return
                (
                    string.IsNullOrEmpty(inverseAttributeName) ? VerwaltungVonMitarbeiter.AllObjects(null) : VerwaltungVonMitarbeiter.ObjectsByValue(inverseAttributeName, inverseAttributeId)
                )
                .Where(x => x.Id.HasValue)
                .ToDictionary
                (
                    x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()),
                    x => x.Id.GetValueOrDefault()
                );
        }

        public static System.Collections.Generic.IList<VerwaltungVonMitarbeiter> AllObjects(de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<VerwaltungVonMitarbeiter>(settings);
        }

        public static VerwaltungVonMitarbeiter ObjectById(int? id, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<VerwaltungVonMitarbeiter>(id, settings);
        }

        public static VerwaltungVonMitarbeiter ObjectByLoid(Guid? loid, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<VerwaltungVonMitarbeiter>(loid, settings);
        }

        public static VerwaltungVonMitarbeiter OwnObject()
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<VerwaltungVonMitarbeiter>();
        }

        /// <summary>
        /// These overloads differ only in the value type, which decides the one that runs. A bare
        /// null literal matches several of them and does not compile without a cast.
        /// </summary>
        public static System.Collections.Generic.IList<VerwaltungVonMitarbeiter> ObjectsByValue(string columnName, bool? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonMitarbeiter>(columnName, value);
        }

        public static System.Collections.Generic.IList<VerwaltungVonMitarbeiter> ObjectsByValue(string columnName, Guid? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonMitarbeiter>(columnName, value);
        }

        public static System.Collections.Generic.IList<VerwaltungVonMitarbeiter> ObjectsByValue(string columnName, DateTime? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonMitarbeiter>(columnName, value);
        }

        public static System.Collections.Generic.IList<VerwaltungVonMitarbeiter> ObjectsByValue(string columnName, int? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonMitarbeiter>(columnName, value);
        }

        public static System.Collections.Generic.IList<VerwaltungVonMitarbeiter> ObjectsByValue(string columnName, decimal? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonMitarbeiter>(columnName, value);
        }

        public static System.Collections.Generic.IList<VerwaltungVonMitarbeiter> ObjectsByValue(string columnName, string value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonMitarbeiter>(columnName, value);
        }

        public static System.Collections.Generic.IList<VerwaltungVonMitarbeiter> ObjectsUsingSql(string sql, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonMitarbeiter>(sql, settings);
        }

        /// <summary>
        /// value as String yields null for any value that is not a string, so the like condition
        /// then gets null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonMitarbeiter), new de.ixvivia.Charis.Objects.SqlHelper.LikeCondition(columnName, value as String));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonMitarbeiter), new de.ixvivia.Charis.Objects.SqlHelper.EqualCondition(new de.ixvivia.Charis.Objects.SqlHelper.EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonMitarbeiter), condition, null);
        }

        public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonMitarbeiter), condition, orderByColumns, null);
        }

        /// <summary>
        /// A single order column is wrapped into a one-element array, and a null one passes null,
        /// meaning no ordering.
        /// </summary>
        public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonMitarbeiter), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, System.Collections.Generic.IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonMitarbeiter), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, System.Collections.Generic.IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonMitarbeiter), condition, orderByColumns, tableNameInSql);
        }

        public override string EntityName { get { return "Verwaltung von Mitarbeiter"; } }

        // override
        public override void OnAmended()
        {
            base.OnAmended();
        }

        // override
        public override bool IsAmended()
        {
            // Returns true at the first amended value, checking the base first. It returns false
            // only when neither the base nor any of the five value objects reports a change.
            if (base.IsAmended())
                return true;

            if (this.v_Owner.IsAmended())
                return true;

            if (this.v_Suchbegriff.IsAmended())
                return true;

            if (this.v_AuchAusgetretene.IsAmended())
                return true;

            if (this.v_AuchVonFremdorganisationen.IsAmended())
                return true;

            if (this.v_SelektierterMitarbeiter.IsAmended())
                return true;

            return false;
        }

        /// <summary>
        /// The base values are reinitialised first, then each of the five value objects of this
        /// type.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();

            this.v_Owner.Reinit();
            this.v_Suchbegriff.Reinit();
            this.v_AuchAusgetretene.Reinit();
            this.v_AuchVonFremdorganisationen.Reinit();
            this.v_SelektierterMitarbeiter.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        // override
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        // override
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        // override
        protected override void RefreshDynamicValues()
        {
            // Clearing the three caches makes the next read of Anzeige, Mitarbeiter or
            // LöschenMöglich recompute, so the employee query runs again with the current filter
            // values.
            base.RefreshDynamicValues();

            this.anzeige = null;

            this.mitarbeiter = null;

            this.löschenMöglich = null;
        }

        // override
        protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string, object> value)
        {
            // Only keys present in the dictionary are assigned, so a partial row leaves the other
            // values as they were. AssignValueQuietly is called on the value objects directly,
            // which bypasses the property setters with their lock and equality check.
            base.UpdateObjectFromPersistentValues(value);

            if (value.ContainsKey("Owner"))
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");

            if (value.ContainsKey("Suchbegriff"))
                v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");

            if (value.ContainsKey("AuchAusgetretene"))
                v_AuchAusgetretene.AssignValueQuietly(value["AuchAusgetretene"], "AuchAusgetretene");

            if (value.ContainsKey("AuchVonFremdorganisationen"))
                v_AuchVonFremdorganisationen.AssignValueQuietly(value["AuchVonFremdorganisationen"], "AuchVonFremdorganisationen");

            if (value.ContainsKey("SelektierterMitarbeiter"))
                v_SelektierterMitarbeiter.AssignValueQuietly(value["SelektierterMitarbeiter"], "SelektierterMitarbeiter");
        }

        // override
        protected override void AddUpdateAssignments(System.Collections.Generic.List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            this.AddUpdateAssignment(assignments, "Owner");
            this.AddUpdateAssignment(assignments, "Suchbegriff");
            this.AddUpdateAssignment(assignments, "AuchAusgetretene");
            this.AddUpdateAssignment(assignments, "AuchVonFremdorganisationen");
            this.AddUpdateAssignment(assignments, "SelektierterMitarbeiter");
        }

        // override
        protected override void AddUpdateCommandParameters(System.Collections.Generic.List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The two references are bound through the Id held by their value object. The
            // parameter names match the assignments added in AddUpdateAssignments.
            this.AddDbParameter(parameters, "Owner", this.v_Owner.Id);
            this.AddDbParameter(parameters, "Suchbegriff", this.Suchbegriff);
            this.AddDbParameter(parameters, "AuchAusgetretene", this.AuchAusgetretene);
            this.AddDbParameter(parameters, "AuchVonFremdorganisationen", this.AuchVonFremdorganisationen);
            this.AddDbParameter(parameters, "SelektierterMitarbeiter", this.v_SelektierterMitarbeiter.Id);
        }

        public override void UpdateFromXml(System.Xml.XmlNode node)
        {
            base.UpdateFromXml(node);

            // Element names not listed in the switch are ignored. This includes the computed
            // Anzeige, Mitarbeiter and LöschenMöglich elements that WriteXml emits.
            foreach (System.Xml.XmlNode n in node.ChildNodes)
            {
                var innerText = n.InnerText;
                var loid = n.Attributes?["Loid"]?.Value;

                switch (n.Name)
                {
                    case "Owner":
                        // The Loid attribute is tried first, with the element text matched against
                        // AsString as a fallback. Without a Loid the owner becomes null whatever
                        // the text says. Guid.Parse throws on a malformed Loid.
                        this.Owner = string.IsNullOrEmpty(loid) ? null : de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<User>("Loid", Guid.Parse(loid)) ?? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<User>("AsString", innerText);
                        break;
                    case "Suchbegriff":
                        this.Suchbegriff = innerText;
                        break;
                    case "AuchAusgetretene":
                        // Empty text gives null. Any other text goes to Boolean.Parse, which
                        // accepts "true" or "false" in any letter case and throws on anything
                        // else.
                        this.AuchAusgetretene = string.IsNullOrEmpty(innerText) ? null as bool? : Boolean.Parse(innerText);
                        break;
                    case "AuchVonFremdorganisationen":
                        this.AuchVonFremdorganisationen = string.IsNullOrEmpty(innerText) ? null as bool? : Boolean.Parse(innerText);
                        break;
                    case "SelektierterMitarbeiter":
                        // Same lookup order as Owner, except that the text fallback matches the
                        // employee's Anzeige column.
                        this.SelektierterMitarbeiter = string.IsNullOrEmpty(loid) ? null : de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<Mitarbeiter>("Loid", Guid.Parse(loid)) ?? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<Mitarbeiter>("Anzeige", innerText);
                        break;
                }
            }
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            // The computed Anzeige, Mitarbeiter and LöschenMöglich are written as well. Their
            // getters run during export, which can run the employee query.
            writer.WriteElement("Owner", this.Owner);
            writer.WriteElement("Suchbegriff", this.Suchbegriff);
            writer.WriteElement("AuchAusgetretene", this.AuchAusgetretene);
            writer.WriteElement("AuchVonFremdorganisationen", this.AuchVonFremdorganisationen);
            writer.WriteElement("Anzeige", this.Anzeige);
            writer.WriteElement("SelektierterMitarbeiter", this.SelektierterMitarbeiter);
            writer.WriteElement("Mitarbeiter", this.Mitarbeiter?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());
            writer.WriteElement("LöschenMöglich", this.LöschenMöglich);
        }

        public static string GetColumnNamesAsString(string prefix)
        {
            // For prefix "x" this yields x.Id, x.Loid and so on up to x.SelektierterMitarbeiter,
            // joined by ToCommaSeparatedString.
            return VerwaltungVonMitarbeiter.ColumnNames.Select(name => prefix + "." + name).ToCommaSeparatedString();
        }
    }
}
