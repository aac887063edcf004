using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
    /// <summary>
    /// <para>Die Klasse erweitert <see cref="EMailAdresse"/> um ein <see cref="Anzeige"/> Attribut. Analog zu <see cref="EMailAdresse"/> wird das Anzeige-Attribut vom Source Generator angelegt.</para>
    /// <para>Als partielle Klasse ist dann das Anzeige-Attribut am fertigen Objekt verfügbar.</para>
    /// <para>Die Business Logik implementiert die Methode GetAnzeige.</para>
    /// </summary>
    public abstract class EMailAdresseBase : Object
    {
        #region Static

        /// <summary>
        /// Liefert das Anzeige-Attribut zurück
        /// </summary>
        /// <returns>Das Anzeige-Attribut</returns>
        public abstract string GetAnzeige();

        public static readonly string TableName = "EMailAdresse";
        /// <summary>
        /// The order of these names defines the select column list built by GetColumnNamesAsString.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Adresse" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Adresse" };
        public static readonly string[] CompositionPropertyNames = new string[] { };
        /// <summary>
        /// Anzeige acts as the identifying attribute, the same value used as the fallback key in
        /// UpdateFromXml.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Anzeige";

        #endregion

        protected string anzeige;

        public override string DbTableName { get => TableName; }

        #region Resharper disable

        /// <summary>
        /// Erzeugt den Schlüssel des Objekts für die Anzeige. <inheritdoc/>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Falls back to the base text while no display text is available, so ToString never
            // relies on a null Anzeige.
            return Anzeige == null ? base.ToString() : Anzeige.ToString();
        }

        #endregion

        public int GetCompositionObjectsCount()
        {
            // No compositions exist (CompositionPropertyNames is empty), so the count is only the
            // object itself.
            int count = 1; // object itself
            return count;
        }

        public virtual void DeepCopyFrom(EMailAdresse source, ProgressObserver progressObserver = null)
        {
            // A null source is tolerated here and only leads to a null message. Adresse is then
            // copied as null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode wraps the copy so the assignment is not reported as a user change. The
            // finally block ends quiet mode even when the copy throws.
            StartQuietMode();
            try
            {
                Adresse = source?.Adresse;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            var tStart = System.DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue) { }
                if (!Loid.HasValue) { }
                if (!CreatedOn.HasValue) { }
                if (!UpdatedOn.HasValue) { }
                if (!SortKey.HasValue) { }
                if (Ansprechperson == null) { }
                if (Adresse == null) { }
            }
            finally
            {
                StopQuietMode();
                // The duration is logged after quiet mode has ended, including when loading fails.
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), tStart, ToString());
            }
        }

        protected EMailAdresseBase()
        {
            // The Ansprechperson reference is held by Id.
            v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson", false);
            v_Adresse = new EmailAddressValue(this, "Adresse");
        }

        #region Attributes

        /// <summary>
        /// <para>Der referenzierte Ansprechperson Typen.</para>
        /// <para>Diese Eigenschaft ist nicht null, wenn ein Nachfolger von Ansprechperson mit dem Value-Objekt v_Ansprechperson nicht über die Id referenziert wird.</para>
        /// </summary>
        public Ansprechperson Ansprechperson
        {
            get => v_Ansprechperson._Value; // > ANSPRECHPERSON < 
            set
            {
                // Assigns only on a real change, so setting the same reference again does not mark
                // the value as amended.
                if (!Equals(v_Ansprechperson._Value, value)) v_Ansprechperson._Value = value; // > ANSPRECHPERSON <
            }
        }

        public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }

        public string Adresse
        {
            get => v_Adresse._Value;
            set => v_Adresse._Value = value;
        }

        public EmailAddressValue v_Adresse { get; }


        /// <summary>
        /// Liefert das Anzeige-Attribut zurück
        /// </summary>
        public string Anzeige
        {
            get
            {
                // A null cache means "not computed yet". If GetAnzeige itself returns null, it is
                // called again on every access.
                if (anzeige != null) return anzeige;
                anzeige = GetAnzeige();
                return anzeige;
            }
        }

        #endregion

        public override void OnAmended()
        {
            base.OnAmended();
            Ansprechperson?.OnAmended();
        }

        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Ansprechperson.IsAmended()) return true;
            if (v_Adresse.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Ansprechperson.Reinit();
            v_Adresse.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Setzt Einzelkompositionen auf null und schreibt die Aenderung in die Datenbank
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clears the cached display text so the next Anzeige access rebuilds it from the
            // refreshed values.
            anzeige = null;
            Ansprechperson?.Refresh();
        }

        /// <summary>
        /// Überträgt die im Dictionary vorhandenen Werte unter Verwendung der Attribut-Properties in die Attribut-Felder dieser Klasse und der Super-Klassen
        /// </summary>
        /// <param name="value">Dictionary mit den aus der DB geladenen Attributwerten</param>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the dictionary are assigned. A partial row leaves the other
            // values unchanged and does not mark the object as amended.
            if (value.ContainsKey("Ansprechperson")) v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson");
            if (value.ContainsKey("Adresse")) v_Adresse.AssignValueQuietly(value["Adresse"], "Adresse");
        }

        /// <summary>
        /// Erzeugt die Teilanweisung für Insert-/Update-Befehle (Aneinanderreihung von Spaltennamen aller Properties von bisher konfiguriert)
        /// </summary>
        /// <param name="assignments">Liste, der die einzelnen Spaltennamen zugeordnet werden</param>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The assignment order here must match the parameter order in
            // AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "Ansprechperson");
            AddUpdateAssignment(assignments, "Adresse");
        }

        /// <summary>
        /// Fügt einem Insert-/Update-Befehl Parameter für die zu speichernden Werte zu (mittels Object.CreateDbParameter)
        /// </summary>
        /// <param name="parameters">Liste aller zuzuordnenden Parameter</param>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The reference is stored by its Id. The Ansprechperson column must stay in the same
            // position as its entry in AddUpdateAssignments.
            AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
            AddDbParameter(parameters, "Adresse", Adresse);
        }

        #region XML

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Quiet mode is ended only on the normal path. If a parse or lookup throws inside the
            // loop, StopQuietMode is not reached.
            StartQuietMode();
            foreach (XmlNode n in node.ChildNodes)
            {
                string v = n.InnerText;
                string loid = n.Attributes?["Loid"]?.Value;
                switch (n.Name)
                {
                    // Only the Loid element triggers a write here. The record is persisted once
                    // its Loid is known, so the order of child elements in the XML decides which
                    // values that write already contains.
                    case "Loid": if (!string.IsNullOrEmpty(v)) Loid = new System.Guid(v); WriteToDatabase(true); break;
                    // The reference is resolved by the Loid attribute first, then by the display
                    // text (Anzeige) as a fallback. A missing or empty Loid attribute sets the
                    // reference to null even when the element has text. A Loid that is not a valid
                    // GUID makes Guid.Parse throw.
                    case "Ansprechperson": Ansprechperson = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Ansprechperson>("Loid", System.Guid.Parse(loid)) ?? ObjectByValue<Ansprechperson>("Anzeige", v); break;
                    case "Adresse": Adresse = v; break;
                }
            }
            StopQuietMode();
        }

        #region XML

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Ansprechperson", Ansprechperson);
            writer.WriteElement("Adresse", Adresse);
            // Anzeige is written for reading and lookup only. UpdateFromXml does not assign it,
            // but it serves there as the fallback key for resolving references.
            writer.WriteElement("Anzeige", Anzeige);
        }

        #endregion

        #endregion

        #region Keine WebService relevanten Funktionen
        #region Implementation von IObjectComposition

        public DataObjects.EMailAdresse ToDataObject()
        {
            return new DataObjects.EMailAdresse()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Ansprechperson = this.Ansprechperson?.Loid,
                Adresse = Adresse,

                Anzeige = this.Anzeige
                ,
            };
        }

        public void UpdateFromDataObject(DataObjects.EMailAdresse from)
        {
            // Id and SortKey are not taken over from the transfer object, so the local identity
            // and sort position stay as they are. A Loid that matches no Ansprechperson sets the
            // reference to the lookup result rather than keeping the old one.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            // The transfer object carries the reference as a Loid, matching ToDataObject, which
            // writes Ansprechperson?.Loid.
            Ansprechperson = ObjectByLoid<Ansprechperson>(from.Ansprechperson);
            Adresse = from.Adresse;
        }

        #endregion

        public override string EntityName { get => "E-Mail-Adresse"; }

        public static string GetColumnNamesAsString(string prefix)
        {
            // Each name is bracketed and prefixed with the alias. For prefix "x" this gives
            // "x.[Id], x.[Loid], ..." in ColumnNames order.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }


        #region Kein Webservice
        public static EMailAdresse NewObject()
        {
            return NewObject<EMailAdresse>();
        }

        /// <summary>
        /// Baut die Liste der Schluessel, erweitert um die Technischen Schluessel 
        /// </summary>
        /// <param name="inverseAttributeName">Nur Objekte mit diesem inverserem Attribut</param>
        /// <param name="inverseAttributeTarget">Nur Objekte, die einen Wert an diesem inversen Attribut zugeordnet haben</param>
        /// <returns>Erweiterte Liste der Schluessel</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Without an inverse attribute name, all records are taken. Otherwise only records
            // whose column holds the target's Id are taken, and a target that is not an Object or
            // has no Id filters by null.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
        }
        #endregion


        public static IList<EMailAdresse> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<EMailAdresse>(settings);
        }

        public static IList<EMailAdresse> AllObjects(string additionalJoins, string additionalConditions, System.DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows per call, ordered by UpdatedOn then Id. The known-up-to
            // condition lets a caller page forward: pass the UpdatedOn and Id of the last row
            // received to fetch the next batch. The Id tie-break keeps rows that share an
            // UpdatedOn in a stable order.
            string statement = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
            return ObjectsUsingSql<EMailAdresse>(statement);
        }

        /// <summary>
        /// Liefert ein bestimmtes Objekt. Wenn der Parameter null ist, wird null zurückgegeben, d.h. es muss vorher geprüft werden, ob OID null ist oder nicht.
        /// Es wird auch im Objektpool nach dem Objekt gesucht. 
        /// </summary>
        /// <param name="id">Die Id, mit der das Objekt gesucht wird.</param>
        /// <returns>Das Objekt mit der entsprechenden Id</returns>
        public static EMailAdresse ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<EMailAdresse>(id, settings);
        }

        public static EMailAdresse ObjectByLoid(System.Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<EMailAdresse>(loid, settings);
        }

        public static EMailAdresse OwnObject()
        {
            return OwnObject<EMailAdresse>();
        }

        public static IList<EMailAdresse> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }

        public static IList<EMailAdresse> ObjectsByValue(string columnName, System.Guid? value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }

        public static IList<EMailAdresse> ObjectsByValue(string columnName, System.DateTime? value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }

        public static IList<EMailAdresse> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }

        public static IList<EMailAdresse> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }

        public static IList<EMailAdresse> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<EMailAdresse>(columnName, value);
        }

        /// <summary>
        /// Factory for EMailAdresse for provided select statement. Objects must be defined in this class to resolve circular reference within the generated code (not possible T4 Template).
        /// </summary>
        /// <param name="sql">Complete select statement</param>
        /// <returns>A list of objects of the requested class.</returns>
        public static IList<EMailAdresse> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<EMailAdresse>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null for the like condition.
            return BuildSelectStatement(typeof(EMailAdresse), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(EMailAdresse), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Erzeugt ein SELECT-Statement (bei Vererbung mit JOINs) mit der angegebenen Bedingung
        /// </summary>
        /// <param name="condition">Spaltenname, hinter dem der Vergleichsoperator steht</param>
        /// <returns>SELECT-Statement mit WHERE-Bedingung</returns>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(EMailAdresse), condition, (OrderByColumn)null);
        }


        /// <summary>
        /// Erzeugt ein ein SELECT-Statement mit ORDER BY Anweisung für die Suche mit <see cref="ObjectsUsingSql"/>
        /// </summary>
        /// <param name="condition">Spaltenname, hinter dem der Vergleichsoperator steht</param>
        /// <param name="orderByColumns">Spalten für die Sortierung</param>
        /// <returns>SELECT-Statement mit ORDER BY</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns, null);
        }

        /// <summary>
        /// Erzeugt ein ein SELECT-Statement mit ORDER BY Anweisung für die Suche mit <see cref="ObjectsUsingSql"/>
        /// </summary>
        /// <param name="condition">Spaltenname, hinter dem der Vergleichsoperator steht</param>
        /// <param name="orderByColumns">Spalten für die Sortierung</param>
        /// <param name="name">Eine ggf. verwendete Spalte, die das Ergebnis der ggf. notwendigen Union enthält.</param>
        /// <returns>SELECT-Statement mit ORDER BY</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A null orderByColumns means no sort order. Otherwise the single column is wrapped in
            // a one-element list.
            return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }


        /// <summary>
        /// Erzeugt ein ein SELECT-Statement mit ORDER BY Anweisung für die Suche mit <see cref="ObjectsUsingSql"/>
        /// </summary>
        /// <param name="condition">Spaltenname, hinter dem der Vergleichsoperator steht</param>
        /// <param name="orderByColumns">Spalten für die Sortierung</param>
        /// <returns>SELECT-Statement mit ORDER BY</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns, null);
        }

        /// <summary>
        /// Erzeugt ein ein SELECT-Statement mit ORDER BY Anweisung für die Suche mit <see cref="ObjectsUsingSql"/>
        /// </summary>
        /// <param name="condition">Spaltenname, hinter dem der Vergleichsoperator steht</param>
        /// <param name="orderByColumns">Spalten für die Sortierung</param>
        /// <param name="tableNameInSql">Der Tabellen-Alias in der from-Klausel</param>
        /// <returns>SELECT-Statement mit ORDER BY</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
}
