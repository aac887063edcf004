/*
 * Persists a firewall-manager configuration as a database object whose only own data beyond the
 * base columns is a composition list of remote hosts, PermanentErlaubteHosts. That list is loaded
 * lazily into a cached field and dropped by RefreshDynamicValues. Every composition operation here
 * works on it: administration row actions, deep copy, deep load, cascade delete, XML import and
 * export, and conversion to a data object. Deep copy and deep load run inside quiet mode and
 * always leave it in finally. Static members re-expose the generic base-class query and
 * SQL-building helpers, fixed to KonfigurationFirewallManager, together with the table and column
 * name lists.
 */
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using Abstract = de.ixvivia.Charis.Objects.Abstract;
using Interfaces = de.ixvivia.Charis.Interfaces;
using SqlHelper = de.ixvivia.Charis.Objects.SqlHelper;
using Tools = de.ixvivia.Charis.Tools;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
    /// <summary>
    /// Abstract, so KonfigurationFirewallManager supplies the class. Methods here cast this to that
    /// type wherever a host needs its owning configuration.
    /// </summary>
    public abstract class KonfigurationFirewallManagerBase : Abstract.Object
    {
        /// <summary>
        /// Cache behind PermanentErlaubteHosts. Null means not loaded yet, and RefreshDynamicValues
        /// sets it back to null to force a reload.
        /// </summary>
        protected System.Collections.Generic.IList<EntfernterHost> permanentErlaubteHosts;

        /// <summary>
        /// Same string as the static TableName below.
        /// </summary>
        public override string DbTableName => "KonfigurationFirewallManager";

        #region GENERIC
        /// <summary>
        /// For the PermanentErlaubteHosts attribute this returns a new host composed into this
        /// configuration through its Konfiguration attribute. Any other attribute name gives null.
        /// </summary>
        public override Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case nameof(PermanentErlaubteHosts):
                    return NewComposition<EntfernterHost>(nameof(EntfernterHost.Konfiguration));

                default:
                    return null;
            }
        }
        /// <summary>
        /// Each row action below passes the composition's property name to the administration,
        /// which then opens, adds, deletes or moves a row of that list, and returns null.
        /// </summary>
        public virtual string EntfernterHostAusPermanentErlaubteHostsÖffnen(Interfaces.IObjectAdministration admin)
        {
            admin.ActivateSelectedRow(nameof(PermanentErlaubteHosts));
            return null;
        }
        public virtual string EntfernterHostInPermanentErlaubteHostsAnlegen(Interfaces.IObjectAdministration admin)
        {
            admin.AddRow(nameof(PermanentErlaubteHosts), true);
            return null;
        }
        public virtual string EntfernterHostAusPermanentErlaubteHostsLöschen(Interfaces.IObjectAdministration admin)
        {
            admin.DeleteSelectedRow(nameof(PermanentErlaubteHosts));
            return null;
        }
        public virtual string EntfernterHostAusPermanentErlaubteHostsNachOben(Interfaces.IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow(nameof(PermanentErlaubteHosts));
            return null;
        }
        public virtual string EntfernterHostAusPermanentErlaubteHostsNachUnten(Interfaces.IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow(nameof(PermanentErlaubteHosts));
            return null;
        }
        /// <summary>
        /// Das Objekt wird als 1 gezählt. Einschließlich allem,
        /// was hier noch auf zusätzliche Anzahl verweist.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int result = 1;
            // Each host adds its own count: three hosts reporting 1 each give 1 + 3 = 4. A null
            // list adds 0.
            result += PermanentErlaubteHosts?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return result;
        }
        #endregion

        #region DEEP COPY
        /// <summary>
        /// Replaces this configuration's hosts with copies of the source's. Base values are copied
        /// first, then the old hosts are deleted and each source host is copied into a new
        /// composition. With a null source, no hosts are copied after the delete.
        /// </summary>
        public virtual void DeepCopyFrom(KonfigurationFirewallManager source, Tools.ProgressObserver progressObserver = null)
        {
            // One progress step for this object, using the source's text as the message. The same
            // observer is also handed on to each host copy.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // Quiet mode stays on for the delete and the copy and is switched off in finally, even
            // if a host copy throws.
            StartQuietMode();
            try
            {
                #region Compositions
                // Deleting before copying makes the result hold only the copied hosts, not the old
                // ones plus copies.
                DeleteAllPermanentErlaubteHosts();
                CopyPermanentErlaubteHostsFrom(source?.PermanentErlaubteHosts, progressObserver);
                #endregion
            }
            finally
            {
                StopQuietMode();
            }
        }
        /// <summary>
        /// Deletes each host in the current list from the database. Does nothing when the list is
        /// null.
        /// </summary>
        public void DeleteAllPermanentErlaubteHosts()
        {
            if (PermanentErlaubteHosts == null) return;
            foreach (var comp in PermanentErlaubteHosts)
            {
                comp.DeleteInDatabase();
            }
        }
        /// <summary>
        /// For each source host this creates a new host composed into this configuration,
        /// deep-copies the source into it, sets its owner and writes it. Setting Konfiguration
        /// after the copy overwrites whatever owner the copy brought along with this object.
        /// </summary>
        public void CopyPermanentErlaubteHostsFrom(System.Collections.Generic.IList<EntfernterHost> sourceComps, Tools.ProgressObserver progressObserver = null)
        {
            if (sourceComps == null) return;
            foreach (var sComp in sourceComps)
            {
                var currentComp = NewComposition<EntfernterHost>(nameof(EntfernterHost.Konfiguration));
                currentComp.DeepCopyFrom(sComp, progressObserver);
                currentComp.Konfiguration = this as KonfigurationFirewallManager;
                currentComp.WriteToDatabase(true);
            }
        }
        #endregion

        #region DEEP LOAD
        /// <summary>
        /// Für alle referenzierten Objekte wird der lazy-load erzwungen
        /// Zweck ist es, alle benötigte Informationen im Arbeitsspeicher zu laden, so dass ein DB-Server heruntergefahren werden kann
        /// </summary>
        public override void DeepLoad()
        {
            // The start time is taken before any loading so that the duration logged in finally
            // covers the whole deep load, even when a host load throws.
            var start = System.DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                #region ForeignKeys
                if (Id.HasValue) { }
                if (Loid.HasValue) { }
                if (CreatedOn.HasValue) { }
                if (UpdatedOn.HasValue) { }
                if (SortKey.HasValue) { }
                #endregion
                #region Compositions
                // Reading PermanentErlaubteHosts fills the cache if needed. Each host then loads
                // its own references in turn.
                foreach (var c in PermanentErlaubteHosts)
                {
                    c.DeepLoad();
                }
                #endregion
            }
            finally
            {
                StopQuietMode();
                Tracing.Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), start, ToString());
            }
        }
        #endregion

        #region VALUES
        /// <summary>
        /// Loaded on first read: all hosts whose Konfiguration column equals this object's Id,
        /// using this object's DbSettings. The result is kept in the cache field until
        /// RefreshDynamicValues clears it.
        /// </summary>
        public System.Collections.Generic.IList<EntfernterHost> PermanentErlaubteHosts => permanentErlaubteHosts ?? (permanentErlaubteHosts = ObjectsByValue<EntfernterHost>(nameof(EntfernterHost.Konfiguration), Id, DbSettings));
        #endregion
        
        #region AMENDING (VALIDATION FEATURE)
        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            return false;
        }
        #endregion

        #region BEFORE / RESET VALUES
        public override void ReinitValues()
        {
            base.ReinitValues();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Cascading delete: after the base class, each host of this configuration is deleted from
        /// the database too.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            if (PermanentErlaubteHosts != null)
            {
                foreach (var composition in PermanentErlaubteHosts)
                    composition.DeleteInDatabase();
            }
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Dropping the cache makes the next read of PermanentErlaubteHosts query the database
            // again.
            permanentErlaubteHosts = null;
        }

        protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
        }

        protected override void AddUpdateAssignments(System.Collections.Generic.List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
        }

        protected override void AddUpdateCommandParameters(System.Collections.Generic.List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
        }
        #endregion

        #region XML
        /// <summary>
        /// Applies an XML node to this object. For the PermanentErlaubteHosts child it synchronises
        /// the stored hosts with the listed entries, so hosts the XML does not list are deleted.
        /// </summary>
        public override void UpdateFromXml(System.Xml.XmlNode node)
        {
            base.UpdateFromXml(node);
            foreach (System.Xml.XmlNode n in node.ChildNodes)
            {
                string text = n.InnerText;
                string uid = n.Attributes?["Loid"]?.Value;

                switch (n.Name)
                {
                    case nameof(PermanentErlaubteHosts):
                        // Snapshot of the current hosts. Each matched host is removed from it, so
                        // what remains at the end are hosts the XML no longer lists.
                        var permanentErlaubteHostsList = PermanentErlaubteHosts.Cast<Abstract.Object>().ToList();
                        foreach (System.Xml.XmlNode n_ in n.ChildNodes)
                        {
                            // An entry without a Loid skips the match by Loid; a malformed one
                            // makes System.Guid.Parse below throw.
                            var loid_ = n_.GetChildNodeValue(nameof(EntfernterHost.Loid));
                            var ipAdresse_ = n_.GetChildNodeValue(nameof(EntfernterHost.IPAdresse));
                            // Looks up an existing host first by Loid, then by IPAdresse, and
                            // otherwise makes a new one. Example: stored hosts A (IP x) and B (IP
                            // y), and XML entries without Loid for IP x and IP z. A is matched by
                            // IP and updated, a new host is made for IP z, and B stays in the
                            // snapshot and is deleted afterwards.
                            var comp = (string.IsNullOrEmpty(loid_) ? null : CompositionByValue<EntfernterHost>(nameof(EntfernterHost.Konfiguration), nameof(EntfernterHost.Loid), System.Guid.Parse(loid_))) ??
                                       CompositionByValue<EntfernterHost>(nameof(EntfernterHost.Konfiguration), nameof(EntfernterHost.IPAdresse), ipAdresse_) ??
                                       NewComposition<EntfernterHost>(nameof(EntfernterHost.Konfiguration));
                            // A newly made host is not in the snapshot, so Remove does nothing for
                            // it.
                            permanentErlaubteHostsList.Remove(comp);
                            comp.UpdateFromXml(n_);
                            // The owner is set after reading the XML, so the written host belongs
                            // to this configuration whatever the entry contained.
                            comp.Konfiguration = this as KonfigurationFirewallManager;
                            comp.WriteToDatabase(true);
                        }
                        foreach (var nonMatch in permanentErlaubteHostsList) nonMatch.DeleteInDatabase();

                        break;
                }
            }
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            // Writes the hosts as a nested element named PermanentErlaubteHosts, the same name
            // UpdateFromXml matches when reading back.
            writer.IncludeElement(nameof(PermanentErlaubteHosts), PermanentErlaubteHosts?.Select(x => x as Abstract.Object).ToArray());
        }
        #endregion

        #region TO DATA OBJECT
        /// <summary>
        /// Gibt ein serialisierbares and von der Datenbasis
        /// losgelöstes Objekt zurück.
        /// </summary>
        public DataObjects.KonfigurationFirewallManager ToDataObject()
        {
            // Copies the five base columns and converts each host with its own ToDataObject. A
            // null host list stays null.
            var d = new DataObjects.KonfigurationFirewallManager()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,

                PermanentErlaubteHosts = PermanentErlaubteHosts?.Select(x => x.ToDataObject()).ToList(),
            };
            return d;
        }
        #endregion

        public override string EntityName => "Konfiguration FirewallManager";

        /// <summary>
        /// Fügt vor jeden Spaltennamen noch den Prefix.[ und hängt ein ] an
        /// Mit diesem String inhaltlich gebildet kann eine Spaltenliste in einen SQL-String übergeben werden
        /// </summary>
        /// <param name="prefix">Ein Aliasname für die Tabelle der Spalten, an den ein Punkt angehängt wird. Kann leer sein.</param>
        /// <returns>Durch Komma getrennte Spaltennamenliste</returns>
        public static string GetColumnNamesAsString(string prefix)
        {
            // Each column becomes prefix.[Name]: prefix t gives t.[Id], t.[Loid] and so on, joined
            // into one comma-separated string.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        /// <summary>
        /// The static members from here on hide the base-class statics with versions fixed to
        /// KonfigurationFirewallManager, so callers get typed results without naming the type
        /// parameter.
        /// </summary>
        public static new Objects.KonfigurationFirewallManager NewObject()
        {
            return Abstract.Object.NewObject<Objects.KonfigurationFirewallManager>();
        }
        public static new System.Collections.Generic.IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // With no inverse attribute name, all configurations are taken. Otherwise only those
            // whose column of that name holds the target's Id, which is null when the target is
            // not an Abstract.Object. Objects without Id are skipped. Each key is the object's
            // text plus its technical Id string, and two equal keys make ToDictionary throw.
            int? inverseAttributeTargetId =(inverseAttributeTarget as Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<KonfigurationFirewallManager>() : ObjectsByValue<KonfigurationFirewallManager>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id.HasValue).ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id ?? 0);
        }
        public static new System.Collections.Generic.IList<Objects.KonfigurationFirewallManager> AllObjects(DatabaseSettings settings = null)
        {
            return Abstract.Object.AllObjects<Objects.KonfigurationFirewallManager>(settings);
        }
        public static new Objects.KonfigurationFirewallManager ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectById<Objects.KonfigurationFirewallManager>(id, settings);
        }
        public static new Objects.KonfigurationFirewallManager ObjectByLoid(System.Guid? loid, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectByLoid<Objects.KonfigurationFirewallManager>(loid, settings);
        }
        public static new Objects.KonfigurationFirewallManager OwnObject()
        {
            return Abstract.Object.OwnObject<Objects.KonfigurationFirewallManager>();
        }
        public static new System.Collections.Generic.IList<Objects.KonfigurationFirewallManager> ObjectsByValue(string columnName, bool? value)
        {
            return Abstract.Object.ObjectsByValue<Objects.KonfigurationFirewallManager>(columnName, value);
        }
        public static new System.Collections.Generic.IList<Objects.KonfigurationFirewallManager> ObjectsByValue(string columnName, System.Guid? value)
        {
            return Abstract.Object.ObjectsByValue<Objects.KonfigurationFirewallManager>(columnName, value);
        }
        public static new System.Collections.Generic.IList<Objects.KonfigurationFirewallManager> ObjectsByValue(string columnName, System.DateTime? value)
        {
            return Abstract.Object.ObjectsByValue<Objects.KonfigurationFirewallManager>(columnName, value);
        }
        public static new System.Collections.Generic.IList<Objects.KonfigurationFirewallManager> ObjectsByValue(string columnName, int? value)
        {
            return Abstract.Object.ObjectsByValue<Objects.KonfigurationFirewallManager>(columnName, value);
        }
        public static new System.Collections.Generic.IList<Objects.KonfigurationFirewallManager> ObjectsByValue(string columnName, decimal? value)
        {
            return Abstract.Object.ObjectsByValue<Objects.KonfigurationFirewallManager>(columnName, value);
        }
        public static new System.Collections.Generic.IList<Objects.KonfigurationFirewallManager> ObjectsByValue(string columnName, string value)
        {
            return Abstract.Object.ObjectsByValue<Objects.KonfigurationFirewallManager>(columnName, value);
        }
        public static new System.Collections.Generic.IList<Objects.KonfigurationFirewallManager> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectsUsingSql<Objects.KonfigurationFirewallManager>(sql, settings);
        }

        public static new string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null in the LIKE condition.
            return Abstract.Object.BuildSelectStatement(typeof(KonfigurationFirewallManager), new SqlHelper.LikeCondition(columnName, value as string));
        }
        public static new string BuildSelectStatement(string columnName, object value)
        {
            return Abstract.Object.BuildSelectStatement(typeof(KonfigurationFirewallManager), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
        }
        public static new string BuildSelectStatement(SqlHelper.SqlCondition condition)
        {
            // Passes no ordering column.
            return Abstract.Object.BuildSelectStatement(typeof(KonfigurationFirewallManager), condition, (SqlHelper.OrderByColumn)null, false);
        }
        public static new string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
        {
            return Abstract.Object.BuildSelectStatement(typeof(KonfigurationFirewallManager), condition, orderByColumns);
        }
        public static new string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // A null ordering column is passed as no list; otherwise it is wrapped in a
            // one-element array.
            return Abstract.Object.BuildSelectStatement(typeof(KonfigurationFirewallManager), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }
        public static new string BuildSelectStatement(SqlHelper.SqlCondition condition, System.Collections.Generic.IList<SqlHelper.OrderByColumn> orderByColumns)
        {
            return Abstract.Object.BuildSelectStatement(typeof(KonfigurationFirewallManager), condition, orderByColumns);
        }
        public static new string BuildSelectStatement(SqlHelper.SqlCondition condition, System.Collections.Generic.IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Abstract.Object.BuildSelectStatement(typeof(KonfigurationFirewallManager), condition, orderByColumns, tableNameInSql);
        }

        public static readonly string TableName = "KonfigurationFirewallManager";
        /// <summary>
        /// Both lists hold the same five base columns. The hosts are loaded through their
        /// Konfiguration reference, not from a column of this table.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey" };
        /// <summary>
        /// Names the one composition property, the same name used by the XML element and the row
        /// actions.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] { "PermanentErlaubteHosts" };
        public static readonly string IdentifyingAttributeName = "";
    }
}
