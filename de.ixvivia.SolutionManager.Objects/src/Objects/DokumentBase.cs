using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.SolutionManager.Objects;
using System.Reflection;
using DataObjects = de.ixvivia.SolutionManager.Objects.DataObjects;


#nullable enable
namespace de.ixvivia.SolutionManager.Objects.Objects
{
    public abstract class DokumentBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        public override string DbTableName => "Dokument";

        public int GetCompositionObjectsCount() => 1;

        public virtual void DeepCopyFrom(Dokument source, ProgressObserver progressObserver = null)
        {
            // The message is taken from the source before copying, so it shows what is being
            // copied.
            progressObserver
                ?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode keeps these assignments from being reported as single changes while the
            // copy runs; the finally block ends it even if a setter throws.
            StartQuietMode();
            try
            {
                this.Bezeichnung = source?.Bezeichnung;
                this.Datei  = source?.Datei;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            var startTime = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each read touches a value so that lazy members, above all the file content, are
                // loaded before the object is used detached; the values themselves are never used.
                _ = this.Id.HasValue;
                _ = this.Loid.HasValue;
                _ = this.CreatedOn.HasValue;
                _ = this.UpdatedOn.HasValue;
                _ = this.SortKey.HasValue;
                _ = this.Anwendungsbereitstellung;
                _ = this.Bezeichnung;
                _ = Datei?.Content;
            }
            finally
            {
                StopQuietMode();
                MethodBase.GetCurrentMethod()
                    ?.LogDuration(startTime, ToString());
            }
        }

        protected DokumentBase()
        {
            this.v_Anwendungsbereitstellung = new ReferenceByIdValue<Anwendungsbereitstellung>(this, "Anwendungsbereitstellung");
            this.v_Bezeichnung = new StringValue(this, "Bezeichnung");
            this.v_Datei = new FileValue(this, "Datei");
        }

        public Anwendungsbereitstellung? Anwendungsbereitstellung
        {
            get { return this.v_Anwendungsbereitstellung._Value; }
            set 
            { 
                if (!Equals(this.v_Anwendungsbereitstellung._Value, value))
                {
                    this.v_Anwendungsbereitstellung._Value = value; 
                }
            }
        } 

        public ReferenceByIdValue<Anwendungsbereitstellung?> v_Anwendungsbereitstellung { get; }

        public string? Bezeichnung
        {
            get { return this.v_Bezeichnung._Value; }
            set { this.v_Bezeichnung._Value = value; }
        } 

        public StringValue v_Bezeichnung { get; }

        public de.ixvivia.Charis.Objects.Objects.File? Datei
        {
            get 
            {
                // The file column is not in ColumnNames, so list reads leave it unloaded; the
                // first access with no value reads all columns once, and ReadAllColumns stops a
                // second read when the stored file is genuinely null.
                if (this.v_Datei._Value == null && !this.ReadAllColumns)
                {
                    this.ReadAllColumns = true;
                    this.ReadFromDatabase();
                    // The reload counts as an amendment, so the owning Anwendungsbereitstellung is
                    // notified as well.
                    this.OnAmended();
                }
                return this.v_Datei._Value; 
            }
            set
            {
                // erst mal einen Null-Value zulassen
                if (value == null)
                {
                    this.v_Datei._Value = null;
                    return;
                }
                // ansonsten, wenn nichts geändert wurde, fertig
                if (this.v_Datei._Value != null && Equals(this.v_Datei._Value, value))
                {
                    return;
                }
                // oder ein Objekt anlegen, falls notwendig
                this.v_Datei._Value ??= NewObject<de.ixvivia.Charis.Objects.Objects.File>();
                this.v_Datei._Value.DeepCopyFrom(value);

                // das Objekt muss in der Datenbank geupdated/inserted sein, wenn zu einem
                // Owner zugewiesen wird, der in der Datenbank gespeichert ist
                this.v_Datei._Value.WriteToDatabase(true);
            }
        }

        public string Datei_AsFilePath
        {
            set {this.v_Datei.ValueAsFilePath = value; }
        }

        public FileValue v_Datei { get; }

        public override void OnAmended()
        {
            base.OnAmended();
            // Amendments spread to the owning deployment, so it also counts as changed.
            this.Anwendungsbereitstellung?.OnAmended();
        }

        public override bool IsAmended()
        {
            if (base.IsAmended())
            {
                return true;
            }
            if (this.v_Anwendungsbereitstellung.IsAmended())
            {
                return true;
            }
            if (this.v_Bezeichnung.IsAmended())
            {
                return true;
            }
            if (this.v_Datei.IsAmended())
            {
                return true;
            }
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            this.v_Anwendungsbereitstellung.Reinit();
            this.v_Bezeichnung.Reinit();
            this.v_Datei.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            // hier greift das Standard-Verhalten
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            // The file belongs to this document, so it is deleted with it; reading Datei here
            // loads it first if it was not yet read.
            this.Datei?.DeleteInDatabase();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Only the referenced deployment is refreshed; the file is left as it is.
            this.Anwendungsbereitstellung?.Refresh();
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // Only keys that are present are applied, so a partial dictionary leaves the other
            // values unchanged.
            if (value.ContainsKey("Anwendungsbereitstellung"))
            {
                this.v_Anwendungsbereitstellung.AssignValueQuietly(value["Anwendungsbereitstellung"], "Anwendungsbereitstellung");
            }
            if (value.ContainsKey("Bezeichnung"))
            {
                this.v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
            }
            if (value.ContainsKey("Datei"))
            {
                this.v_Datei.AssignValueQuietly(value["Datei"], "Datei");
            }


        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            this.AddUpdateAssignment(assignments, "Anwendungsbereitstellung");
            this.AddUpdateAssignment(assignments, "Bezeichnung");
            this.AddUpdateAssignment(assignments, "Datei");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The reference is stored by its Id, not by Loid.
            this.AddDbParameter(parameters, "Anwendungsbereitstellung", this.v_Anwendungsbereitstellung.Id);
            this.AddDbParameter(parameters, "Bezeichnung", this.Bezeichnung);
            // Reading Datei here can trigger the lazy full-column read before the parameter is
            // built.
            this.AddDbParameter(parameters, "Datei", this.Datei);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    string innerText = childNode.InnerText;
                    string loidAsString = childNode.Attributes?["Loid"]?.Value;

                    switch (childNode.Name)
                    {
                        case "Loid":
                            // An empty Loid element clears the Loid; otherwise the text must be a
                            // valid Guid or the constructor throws.
                            this.Loid = string.IsNullOrEmpty(innerText)
                                ? null
                                : new Guid(innerText);
                            // The new Loid is written at once, so later lookups by Loid find this
                            // object.
                            this.UpdateObjectInDatabase();
                            break;

                        case "Anwendungsbereitstellung":
                            // The lookup is by Loid first and then by display text; a missing Loid
                            // attribute clears the reference even if the element has text.
                            this.Anwendungsbereitstellung = string.IsNullOrEmpty(loidAsString)
                                ? null
                                : (ObjectByValue<Anwendungsbereitstellung>("Loid", Guid.Parse(loidAsString)) ?? ObjectByValue<Anwendungsbereitstellung>("Anzeige", innerText));
                            break;

                        case "Bezeichnung":
                            this.Bezeichnung = innerText;
                            break;

                        case "Datei":
                            // The node is turned into a file and goes through the Datei setter, so
                            // it is copied and written to the database.
                            this.Datei = de.ixvivia.Charis.Objects.Objects.File.FromXmlNode(childNode);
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
            writer.WriteElement("Anwendungsbereitstellung", this.Anwendungsbereitstellung);
            writer.WriteElement("Bezeichnung", this.Bezeichnung);
            writer.WriteElement("Datei", this.Datei);
        }

        /// <summary>
        /// The light transfer object leaves out the file, so no file content is loaded or encoded.
        /// </summary>
        public new DataObjects.Dokument ToLightWeightDataObject()
        {
            return new DataObjects.Dokument
                {
                    Id = this.Id,
                    Loid = this.Loid,
                    CreatedOn = this.CreatedOn,
                    UpdatedOn = this.UpdatedOn,
                    SortKey = this.SortKey,
                    Anwendungsbereitstellung = this.Anwendungsbereitstellung?.Loid,
                    Bezeichnung = this.Bezeichnung,
                };
        }

        public new DataObjects.Dokument ToDataObject()
        {
            return new DataObjects.Dokument
                {
                    Id = this.Id,
                    Loid = this.Loid,
                    CreatedOn = this.CreatedOn,
                    UpdatedOn = this.UpdatedOn,
                    SortKey = this.SortKey,
                    Anwendungsbereitstellung = this.Anwendungsbereitstellung?.Loid,
                    Bezeichnung = this.Bezeichnung,
                    Datei = this.Datei?.ToBase64(),
                };
        }

        public void UpdateFromDataObject(DataObjects.Dokument from)
        {
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            // Lookup is by Loid; a null or unknown Loid clears the reference.
            this.Anwendungsbereitstellung = ObjectByLoid<Anwendungsbereitstellung>(from.Anwendungsbereitstellung);
            this.Bezeichnung = from.Bezeichnung;
            // An existing file is updated in place from Base64, otherwise a new one is built;
            // either result goes through the setter and is written to the database.
            this.Datei = this.Datei != null ? this.Datei?.UpdateFromBase64(from.Datei) : de.ixvivia.Charis.Objects.Objects.File.FromBase64String(from.Datei);
        }

        #region entity

        public static readonly string TableName = "Dokument";

        /// <summary>
        /// Column list for list and batch queries; Datei is left out on purpose so large contents
        /// load only when asked for.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anwendungsbereitstellung", "Bezeichnung" };

        /// <summary>
        /// Full column list including Datei, used when every column is read.
        /// </summary>
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anwendungsbereitstellung", "Bezeichnung", "Datei" };

        public static readonly string[] CompositionPropertyNames = new string[] { };

        public static readonly string IdentifyingAttributeName = "";

        public override string EntityName => "Dokument";

        /// <summary>
        /// Example: prefix "x" gives "x.[Id], x.[Loid], …" over ColumnNames, so Datei is never
        /// selected this way.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();

        public static Dokument NewObject() => NewObject<Dokument>();

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            // Without an inverse attribute every object is taken; objects without an Id are
            // skipped. The key joins the display text and the technical Id, so two objects with
            // the same text still get separate keys.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<Dokument>(inverseAttributeName, inverseId))
                .Where(x => x.Id != null)
                .ToDictionary(
                    x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        ///liefert alle noch nicht gelöschten Objekte von dieser Type aus der Datenbank
        /// </summary>
        public static IList<Dokument> AllObjects(DatabaseSettings settings = null) => AllObjects<Dokument>(settings);

        /// <summary>
        /// liefert bis zu 10 Objekte von dieser Type aus der Datenbank ab dem übergebenen Stand,
        /// sortiert nach Änderungszeitpunkt und Id
        /// </summary>
        public static IList<Dokument> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Ordering by UpdatedOn and then Id gives a stable order, so the known-up-to condition
            // can carry on after the last row of the previous batch of at most 10 rows. The extra
            // joins and conditions are inserted as text, and each condition must begin with its
            // own connective because of the leading 1=1.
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
            return ObjectsUsingSql<Dokument>(sql);
        }

        /// <summary>
        /// liefert das Objekt von dieser Klasse aus der Datenbank, dessen Id den übergebenen Wert hat,
        /// sofern noch nicht gelöscht, sonst null
        /// </summary>
        public static Dokument? ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<Dokument>(id, settings);

        /// <summary>
        /// liefert das Objekt von dieser Klasse aus der Datenbank, dessen Loid den übergebenen Wert hat,
        /// sofern noch nicht gelöscht, sonst null
        /// </summary>
        public static Dokument? ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<Dokument>(loid, settings);

        public static Dokument? OwnObject() => de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<Dokument>();

        /// <summary>
        /// liefert alle Objekte von dieser Type aus der Datenbank, die den übergebenen Wert im Attribut mit dem übergebenen Namen haben
        /// </summary>
        public static IList<Dokument> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<Dokument>(columnName, value);

        /// <summary>
        /// liefert alle Objekte von dieser Type aus der Datenbank, die den übergebenen Wert im Attribut mit dem übergebenen Namen haben
        /// </summary>
        public static IList<Dokument> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<Dokument>(columnName, value);

        /// <summary>
        /// liefert alle Objekte von dieser Type aus der Datenbank, die den übergebenen Wert im Attribut mit dem übergebenen Namen haben
        /// </summary>
        public static IList<Dokument> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<Dokument>(columnName, value);

        /// <summary>
        /// liefert alle Objekte von dieser Type aus der Datenbank, die den übergebenen Wert im Attribut mit dem übergebenen Namen haben
        /// </summary>
        public static IList<Dokument> ObjectsByValue(string columnName, int? value) => ObjectsByValue<Dokument>(columnName, value);

        /// <summary>
        /// liefert alle Objekte von dieser Type aus der Datenbank, die den übergebenen Wert im Attribut mit dem übergebenen Namen haben
        /// </summary>
        public static IList<Dokument> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<Dokument>(columnName, value);

        /// <summary>
        /// liefert alle Objekte von dieser Type aus der Datenbank, die den übergebenen Wert im Attribut mit dem übergebenen Namen haben
        /// </summary>
        public static IList<Dokument> ObjectsByValue(string columnName, string value) => ObjectsByValue<Dokument>(columnName, value);

        /// <summary>
        /// liefert alle Objekte dieser Klasse aus der Datenbank aufgrund der übergebenen SQL-Anweisung
        /// </summary>
        public static IList<Dokument> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<Dokument>(sql, settings);

        /// <summary>
        /// liefert aus den Model-Informationen ein select-Statement über alle Klassen
        /// für das Attribut und den Wert
        /// </summary>
        public static new string BuildSelectStatementUsingLike(string columnName, object value)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Dokument), new LikeCondition(columnName, value as string));

        /// <summary>
        /// liefert aus den Model-Informationen ein select-Statement über alle Klassen
        /// für das Attribut und den Wert
        /// </summary>
        public static new string BuildSelectStatement(string columnName, object value)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Dokument), new EqualCondition(new EqualColumn(columnName), value));

        /// <summary>
        /// liefert aus den Model-Informationen ein select-Statement über alle Klassen
        /// für die übermittelten Conditions
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Dokument), condition);

        /// <summary>
        /// liefert aus den Model-Informationen ein select-Statement über alle Klassen
        /// für die übermittelten Conditions und Order By Columns
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Dokument), condition, orderByColumns);

        /// <summary>
        /// liefert aus den Model-Informationen ein select-Statement über alle Klassen
        /// für die übermittelten Conditions und Order By Columns
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Dokument), condition, orderByColumns is null ? null : new[] { orderByColumns }, name);

        /// <summary>
        /// liefert aus den Model-Informationen ein select-Statement über alle Klassen
        /// für die übermittelten Conditions und Order By Columns
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Dokument), condition, orderByColumns);

        /// <summary>
        /// liefert aus den Model-Informationen ein select-Statement über alle Klassen
        /// für die übermittelten Conditions und Order By Columns
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Dokument), condition, orderByColumns, tableNameInSql);

        #endregion entity
    }
}
