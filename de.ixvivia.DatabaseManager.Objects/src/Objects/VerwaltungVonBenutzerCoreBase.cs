using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Conf.Tracing;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    /// <summary>
    /// Basisklasse für Objekte vom Typ VerwaltungVonBenutzerCore
    /// </summary>
    public abstract class VerwaltungVonBenutzerCoreBase : Object
    {
        /// <summary>Zwischenspeicher des berechneten Attributs Anzeige</summary>
        protected string? anzeige;

        /// <summary>Zwischenspeicher des berechneten Attributs Benutzer</summary>
        protected System.Collections.Generic.IList<User>? benutzer;

        /// <inheritdoc/>
        public override string DbTableName => "VerwaltungVonBenutzerCore";

        /// <inheritdoc/>
        public override Object? AddObjectFor(string attributeName)
        {
            // Only "Benutzer" yields a new row object; any other name returns null.
            switch (attributeName)
            {
                case "Benutzer": return Object.NewObject<Objects.User>();
                default: return null;
            }
        }

        /// <summary>
        /// Aktion 'Benutzer - öffnen'
        /// </summary>
        /// <param name="admin">Objektadministration</param>
        /// <returns>Liefert eine Ausnahmezeichenkette</returns>
        public virtual string? BenutzerAusBenutzerÖffnen(IObjectAdministration admin)
        {
            // A null return means the action produced no error text.
            admin.ActivateSelectedRow("Benutzer");
            return null;
        }

        /// <summary>
        /// Aktion 'Benutzer - anlegen'
        /// </summary>
        /// <param name="admin">Objektadministration</param>
        /// <returns>Liefert eine Ausnahmezeichenkette</returns>
        public virtual string? BenutzerInBenutzerAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Benutzer", true);
            return null;
        }

        /// <summary>
        /// Aktion 'Benutzer - löschen'
        /// </summary>
        /// <param name="admin">Objektadministration</param>
        /// <returns>Liefert eine Ausnahmezeichenkette</returns>
        public virtual string? BenutzerAusBenutzerLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Benutzer");
            return null;
        }

        /// <summary>
        /// Ermittelt die berechnete Eigenschaft 'Anzeige'
        /// </summary>
        public virtual string? GetAnzeige()
        {
            var x = Benutzer;
            // The display value is the number of matching users; for example three matches give
            // the German display string for 3. It is null when the user list is null.
            return x?.Count.ToDisplayStringDe();
        }

        /// <summary>
        /// Ermittelt die berechnete Eigenschaft 'Benutzer'
        /// </summary>
        public virtual System.Collections.Generic.IList<User>? GetBenutzer()
        {
            var suchbegriff = Suchbegriff;
            // This converted term is what goes into the LIKE patterns. The raw term only decides
            // which query runs.
            var suchbegriffSql = suchbegriff?.ToSqlString();
            // An empty or null search term lists every user; otherwise a user matches when the
            // term occurs anywhere in the first name, last name or user name. Both branches sort
            // by first name, then last name.
            return Object.ObjectsUsingSql<User>((string.IsNullOrEmpty(Suchbegriff) ? "select x.* from [User] x order by x.FirstName, x.LastName" : string.Concat("select x.* from [User] x where x.FirstName like '%", suchbegriffSql, "%' or x.LastName like '%", suchbegriffSql, "%' or x.UserName like '%", suchbegriffSql, "%'order by x.FirstName, x.LastName")), null);
        }

        /// <inheritdoc/>
        public int GetCompositionObjectsCount()
        {
            var r = 0;
            // One is counted for this object itself.
            r += 1; 
            return r;
        }

        /// <inheritdoc/>
        public virtual void DeepCopyFrom(VerwaltungVonBenutzerCore? source, ProgressObserver? progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // The base copy runs first. The own attributes are then assigned in quiet mode, and
            // finally ends quiet mode even if an assignment throws.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
                Suchbegriff = source?.Suchbegriff;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <inheritdoc/>
        public override void DeepLoad()
        {
            var t = System.DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // These lines only read each value; the results are discarded.
                _ = Id.HasValue;
                _ = Loid.HasValue;
                _ = CreatedOn.HasValue;
                _ = UpdatedOn.HasValue;
                _ = SortKey.HasValue;
                _ = Owner;
                _ = Suchbegriff;
            }
            finally
            {
                StopQuietMode();
                System.Reflection.MethodBase? method = MethodInfo.GetCurrentMethod();
                // This runs in finally, so the duration is logged even when loading throws.
                if (method != null) Log.LogDuration(method, t, ToString());
            }
        }

        /// <summary>
        /// Konstruktor, legt alle Attribute (Werte) an
        /// </summary>
        protected VerwaltungVonBenutzerCoreBase()
        {
            // The attribute names given here match the keys used in persistence, XML and
            // ColumnNames.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
            v_Suchbegriff = new StringValue(this, "Suchbegriff");
        }

        /// <summary>
        /// Wert des Attributs Owner
        /// </summary>
        public User? Owner
        {
            get { return v_Owner._Value; }
            set
            {
                // The value is assigned only when it differs by object.Equals, so setting the same
                // owner again does not mark a change.
                if (!object.Equals(v_Owner._Value, value))
                {
                    v_Owner._Value = value;
                }
            }
        }

        /// <summary>
        /// Wert-Objekt des Attributs Owner
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        /// Wert des Attributs Suchbegriff
        /// </summary>
        public string? Suchbegriff
        {
            get { return v_Suchbegriff._Value; }
            set { v_Suchbegriff._Value = value; }
        }

        /// <summary>
        /// Wert-Objekt des Attributs Suchbegriff
        /// </summary>
        public StringValue v_Suchbegriff { get; }

        /// <summary>
        /// Wert des berechneten Attributs Anzeige
        /// </summary>
        public string? Anzeige
        {
            get
            {
                // Cached like Benutzer. A null Anzeige is recomputed on each read.
                if (anzeige != null) return anzeige;
                anzeige = GetAnzeige();
                return anzeige;
            }
        }

        /// <summary>
        /// Wert des berechneten Attributs Benutzer
        /// </summary>
        public System.Collections.Generic.IList<User>? Benutzer
        {
            get
            {
                // Only a non-null result is cached. A null result is fetched again on every access
                // until RefreshDynamicValues clears the cache.
                if (benutzer != null) return benutzer;
                benutzer = GetBenutzer();
                return benutzer;
            }
        }

        /// <inheritdoc/>
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <inheritdoc/>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            // The object counts as amended as soon as any single value is amended.
            if (v_Owner.IsAmended()) return true;
            if (v_Suchbegriff.IsAmended()) return true;
            return false;
        }

        /// <inheritdoc/>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_Suchbegriff.Reinit();
        }

        /// <inheritdoc/>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        /// <inheritdoc/>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <inheritdoc/>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <inheritdoc/>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Both caches are cleared so the next read runs the query again and recounts, picking
            // up a changed Suchbegriff or changed users.
            anzeige = null;
            benutzer = null;
        }

        /// <inheritdoc/>
        protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Absent keys leave the current value untouched. Present ones are assigned quietly, so
            // loading does not count as a change.
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            if (value.ContainsKey("Suchbegriff")) v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
        }

        /// <inheritdoc/>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Each column name here has a matching parameter added in AddUpdateCommandParameters.
            // Add or remove them in pairs.
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "Suchbegriff");
        }

        /// <inheritdoc/>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Owner is stored by its Id, while XML and transfer objects refer to it by Loid.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
        }

        /// <inheritdoc/>
        public override void UpdateFromXml(System.Xml.XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    var value = childNode.InnerText;
                    var lid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        // The new Loid is written to the database straight away, inside quiet
                        // mode. A value that is not a valid Guid throws FormatException and ends
                        // the import at this node.
                        case "Loid": Loid = string.IsNullOrEmpty(value) ? null : new System.Guid(value); UpdateObjectInDatabase(); break;
                        // The owner is taken from the element's Loid attribute, not its text, and
                        // looked up by Loid. A missing or empty attribute clears the owner, and a
                        // malformed one throws.
                        case "Owner": Owner = string.IsNullOrEmpty(lid) ? null : Object.ObjectByValue<User>("Loid", new System.Guid(lid)); break;
                        case "Suchbegriff": Suchbegriff = value; break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <inheritdoc/>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            // Owner, Anzeige and Benutzer are written here, but UpdateFromXml reads only Loid,
            // Owner and Suchbegriff back. The computed values do not round-trip.
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("Suchbegriff", Suchbegriff);
            writer.WriteElement("Anzeige", Anzeige);
            // Writing Benutzer runs the user query when the cache is empty.
            writer.WriteElement("Benutzer", Benutzer?.Select(x => x as Object).ToArray());
        }

        /// <summary>
        /// Erzeugt ein Transferobjekt gefüllt mit den Werten dieses Objekts
        /// </summary>
        public DataObjects.VerwaltungVonBenutzerCore ToDataObject()
        {
            // Owner is carried as its Loid. Users without a Loid are left out of Benutzer, so its
            // count can be lower than Anzeige.
            var r = new DataObjects.VerwaltungVonBenutzerCore
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                Suchbegriff = Suchbegriff,
                Anzeige = Anzeige,
                Benutzer = Benutzer?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList(),
            };
            return r;
        }

        /// <summary>
        /// Aktualisiert die Werte dieses Objekts basierend dem übergebenem Transferobjekt
        /// </summary>
        public void UpdateFromDataObject(DataObjects.VerwaltungVonBenutzerCore from)
        {
            // Id, SortKey and the computed values are not taken over. A null Owner Loid is passed
            // on to the lookup as is.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Owner = Object.ObjectByLoid<User>(from.Owner);
            Suchbegriff = from.Suchbegriff;
        }

        /// <inheritdoc/>
        public override string EntityName
        {
            get { return "Verwaltung von Benutzer (Core)"; }
        }

        /// <summary>Tabellenname</summary>
        public static readonly string TableName = "VerwaltungVonBenutzerCore";

        /// <summary>Spaltennamen aller Werte und Kompositionsreferenzen, außer CompositionProperty, ClosureForeach und ComputedProperty ohne Cache</summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff"};

        /// <summary>Spaltennamen aller Werte und Kompositionsreferenzen, außer ClosureForeach</summary>
        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff"};

        /// <summary>Namen der Kompositionseigenschaften</summary>
        public static readonly string[] CompositionPropertyNames = new string[0];

        /// <summary>Name des Schlüsselattributs</summary>
        public static readonly string IdentifyingAttributeName = "";

        /// <summary>Zeichenkette der Spaltennamen als Liste</summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x" this gives the comma-separated list x.[Id], x.[Loid], ...
            // x.[Suchbegriff].
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>Erzeugt ein neues Objekt vom Typ</summary>
        public static VerwaltungVonBenutzerCore NewObject()
        {
            return Object.NewObject<VerwaltungVonBenutzerCore>();
        }

        /// <summary>Erzeugt ein Wörterbuch mit dem Schlüssel- und Id-Wert der Objekte</summary>
        public static System.Collections.Generic.IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
        {
            // Objects without an Id are skipped. Each key is the display text plus the technical
            // Id, and ToDictionary throws if two objects yield the same key.
            var targetId = (inverseAttributeTarget as Object)?.Id;
            return
            (
                string.IsNullOrEmpty(inverseAttributeName)
                ? VerwaltungVonBenutzerCore.AllObjects()
                : Object.ObjectsByValue<VerwaltungVonBenutzerCore>(inverseAttributeName, targetId)
            ).Where(x => x.Id.HasValue).ToDictionary(x => (x.ToString() + " " + (x.v_Id.ToTechnicalString())), x => x.Id!.Value);
        }

        /// <summary>Liefert eine Liste aller Objekte vom Typ</summary>
        public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> AllObjects(DatabaseSettings? settings = null)
        {
            return Object.AllObjects<VerwaltungVonBenutzerCore>(settings);
        }

        /// <summary>Liefert eine Liste der Objekte des Typs basierend früherer Abfragen</summary>
        public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // This returns at most 10 rows, ordered by UpdatedOn and then Id, so the last row's
            // pair can serve as knownUpTo for the next call. additionalConditions follows "1=1"
            // and so has to begin with "and"; additionalJoins is inserted as given.
            return Object.ObjectsUsingSql<VerwaltungVonBenutzerCore>(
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
    x.Id asc");
        }

        /// <summary>Liefert das Objekt mit den angegebenen Werten oder null</summary>
        public static VerwaltungVonBenutzerCore? ObjectById(int? id, DatabaseSettings? settings = null)
        {
            return Object.ObjectById<VerwaltungVonBenutzerCore>(id, settings);
        }

        /// <summary>Liefert das Objekt mit den angegebenen Werten oder null</summary>
        public static VerwaltungVonBenutzerCore? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
        {
            return Object.ObjectByLoid<VerwaltungVonBenutzerCore>(loid, settings);
        }

        /// <summary>Liefert das Objekt mit den in der Konfiguration der Kundengruppe angegebenen oder warscheinlichen Werten</summary>
        public static VerwaltungVonBenutzerCore? OwnObject()
        {
            return Object.OwnObject<VerwaltungVonBenutzerCore>();
        }

        /// <summary>Liefert eine Liste von Objekten anhand des Werts des angegebenen Attributs</summary>
        public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        /// <summary>Liefert eine Liste von Objekten anhand des Werts des angegebenen Attributs</summary>
        public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        /// <summary>Liefert eine Liste von Objekten anhand des Werts des angegebenen Attributs</summary>
        public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        /// <summary>Liefert eine Liste von Objekten anhand des Werts des angegebenen Attributs</summary>
        public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        /// <summary>Liefert eine Liste von Objekten anhand des Werts des angegebenen Attributs</summary>
        public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        /// <summary>Liefert eine Liste von Objekten anhand des Werts des angegebenen Attributs</summary>
        public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, string? value)
        {
            return Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
        }

        /// <summary>Liefert eine Liste von Objekten anhand des Werts des angegebenen Attributs</summary>
        public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
        {
            return Object.ObjectsUsingSql<VerwaltungVonBenutzerCore>(sql, settings);
        }

        /// <summary>Liefert eine SqlSelect-Anweisung anhand des Werts des angegebenen Attributs</summary>
        public static string BuildSelectStatementUsingLike(string columnName, object? value)
        {
            // A value that is not a string becomes null in the condition.
            return Object.BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), new LikeCondition(columnName, value as string));
        }

        /// <summary>Liefert eine SqlSelect-Anweisung anhand des Werts des angegebenen Attributs</summary>
        public static string BuildSelectStatement(string columnName, object? value)
        {
            return Object.BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>Liefert eine SqlSelect-Anweisung anhand der Abfragebedingung</summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Object.BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition);
        }

        /// <summary>Liefert eine SqlSelect-Anweisung anhand der Abfragebedingung</summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns);
        }

        /// <summary>Liefert eine SqlSelect-Anweisung anhand der Abfragebedingung</summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string name)
        {
            // A single order column is wrapped into an array; null is passed on as null.
            return Object.BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        /// <summary>Liefert eine SqlSelect-Anweisung anhand der Abfragebedingung und mit mehreren Anzeigespalten</summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns);
        }

        /// <summary>Liefert eine SqlSelect-Anweisung anhand der Abfragebedingung und mit mehreren Anzeigespalten</summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Object.BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, tableNameInSql);
        }
    }
}
