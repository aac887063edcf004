using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.Common;
using System.Xml;
using System.Xml.Serialization;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public abstract class DatenbanknameBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        public static readonly string TableName = "Datenbankname";

        public static readonly string[] ColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Datenbankinstanz", "Name"];

        public static readonly string[] AllColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Datenbankinstanz", "Name"];

        public static readonly string[] CompositionPropertyNames = ["Datenbanksicherungen"];

        public static readonly string IdentifyingAttributeName = "Name";

        protected DatenbanknameBase()
        {
            v_Datenbankinstanz = new ReferenceByIdValue<Datenbankinstanz>(this, "Datenbankinstanz", false);
            v_Name = new StringValue(this, "Name");
        }

        public abstract bool SicherungErstellen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter);

        public abstract string SicherungErstellen(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter);

        public abstract bool VonSicherungWiederherstellen_PrepareParameter(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter);

        public abstract string VonSicherungWiederherstellen(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter);

        public abstract string BacpacOrdnerÖffnen(IObjectAdministration admin);

        public override string DbTableName => "Datenbankname";

        public override string ToString()
        {
            // When Name is null, the base text is shown instead.
            if (Name != null)
            {
                return Name.ToString();
            }

            return base.ToString();
        }

        public override Object AddObjectFor(string attributeName)
        {
            // Datenbanksicherungen is the only composition that can be added here; any other
            // attribute name gives null.
            if (attributeName == "Datenbanksicherungen")
            {
                return NewComposition<Datenbanksicherung>("OwnerDatenbankname");
            }

            return null;
        }

        public virtual string DatenbanksicherungAusDatenbanksicherungenÖffnen(IObjectAdministration admin)
        {
            // These row actions work on the Datenbanksicherungen list in the administration view
            // and return null as their result text.
            admin.ActivateSelectedRow("Datenbanksicherungen");
            return null;
        }

        public virtual string DatenbanksicherungInDatenbanksicherungenAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Datenbanksicherungen", true);
            return null;
        }

        public virtual string DatenbanksicherungAusDatenbanksicherungenLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Datenbanksicherungen");
            return null;
        }

        public virtual string DatenbanksicherungAusDatenbanksicherungenNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Datenbanksicherungen");
            return null;
        }

        public virtual string DatenbanksicherungAusDatenbanksicherungenNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Datenbanksicherungen");
            return null;
        }

        public int GetCompositionObjectsCount()
        {
            // The count includes this object itself. With three backups that each report 1, the
            // result is 4; with no backups loaded or none present, it is 1.
            int count = 1;// 1 = own object
            count += Datenbanksicherungen?.Sum((x) => { return x.GetCompositionObjectsCount(); }) ?? 0;
            return count;
        }

        public void DeleteAllDatenbanksicherungen()
        {
            if (Datenbanksicherungen == null)
            {
                return;
            }

            foreach (Datenbanksicherung comp in Datenbanksicherungen)
            {
                comp.DeleteInDatabase();
            }
        }

        public void CopyDatenbanksicherungenFrom(IList<Datenbanksicherung> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
            {
                return;
            }

            foreach (Datenbanksicherung comp in sourceComps)
            {
                Datenbanksicherung newComp = NewComposition<Datenbanksicherung>("OwnerDatenbankname");
                newComp.DeepCopyFrom(comp, progressObserver);
                // The owner is assigned after DeepCopyFrom so each copy belongs to this object and
                // not to the source's owner.
                newComp.OwnerDatenbankname = this as Datenbankname;
                // Each copy is written as soon as it is built.
                newComp.WriteToDatabase(true);
            }
        }

        public virtual void DeepCopyFrom(Datenbankname source, ProgressObserver progressObserver = null)
        {
            // One progress step is counted per copied object, including every nested backup passed
            // the same observer.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            // The base part is copied outside quiet mode; only the own values and backups below
            // are copied quietly.
            base.DeepCopyFrom(source);

            StartQuietMode();
            try
            {
                Name = source?.Name;
                // Existing backups are deleted before the source's backups are copied, so the
                // target ends up with copies of the source's backups only, not a merge of both.
                DeleteAllDatenbanksicherungen();
                CopyDatenbanksicherungenFrom(source?.Datenbanksicherungen, progressObserver);
            }
            finally
            {
                StopQuietMode();
            }


        }

        #region Loading Data Deeply

        public override void DeepLoad()
        {
            // Captured before base.DeepLoad() so the logged duration covers the base load as well
            // as the loading of every backup below.
            DateTime oStart = DateTime.Now;  // to be retained before base.DeepLoad()
            base.DeepLoad();

            StartQuietMode();
            try
            {
                // load compositions
                foreach (var comp in Datenbanksicherungen)
                {
                    comp.DeepLoad();
                }
            }
            finally
            {
                StopQuietMode();
                var m = MethodBase.GetCurrentMethod();
                if (m != null)
                {
                    Log.LogDuration(m, oStart, ToString());
                }
            }
        }

        #endregion

        #region XML Get/Set -------------------------------------------------

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();

            try
            {
                foreach (XmlNode subnode in node.ChildNodes)
                {
                    string nodeValue = subnode.InnerText;
                    string subnodeLoid = subnode.Attributes?["Loid"]?.Value;

                    switch (subnode.Name)
                    {
                        case "Loid":
                            // An empty or missing Loid text clears the Loid rather than failing on
                            // Guid parsing.
                            Loid = string.IsNullOrEmpty(nodeValue) ? null : new Guid(nodeValue);
                            UpdateObjectInDatabase();
                            break;

                        case "Datenbankinstanz":
                            // Without a Loid attribute the reference becomes null even when the
                            // element has text. With a Loid that matches no object, the element
                            // text is looked up as Anzeige instead.
                            Datenbankinstanz = string.IsNullOrEmpty(subnodeLoid) ? null : ObjectByValue<Datenbankinstanz>("Loid", Guid.Parse(subnodeLoid)) ?? ObjectByValue<Datenbankinstanz>("Anzeige", nodeValue);
                            break;

                        case "Name":
                            Name = nodeValue;
                            break;

                        case "Datenbanksicherungen":
                            // The owner row is written before its backups are matched and attached
                            // to it.
                            UpdateObjectInDatabase();
                            List<Object> comps_delete = Datenbanksicherungen.Cast<Object>().ToList();
                            foreach (XmlNode compNode in subnode.ChildNodes)
                            {
                                string compLoid = compNode.GetChildNodeValue("Loid");
                                string compName = compNode.GetChildNodeValue("Anzeige");
                                // A backup is matched first by Loid, then by its Anzeige text, and
                                // only if neither finds one is a new composition created. Matching
                                // by Loid first keeps a renamed backup as the same row.
                                Datenbanksicherung comp = (string.IsNullOrEmpty(compLoid) ? null : CompositionByValue<Datenbanksicherung>("OwnerDatenbankname", "Loid", new Guid(compLoid))) ?? CompositionByValue<Datenbanksicherung>("OwnerDatenbankname", "Anzeige", compName) ?? NewComposition<Datenbanksicherung>("OwnerDatenbankname");
                                // Every backup matched by the XML is taken off the delete list, so
                                // after the loop the list holds only the backups absent from the
                                // import.
                                comps_delete.Remove(comp);
                                comp.UpdateFromXml(compNode);
                                // The owner is set after UpdateFromXml so this object is the owner
                                // whatever the backup's own XML contained.
                                comp.OwnerDatenbankname = this as Datenbankname;
                                comp.UpdateObjectInDatabase();
                            }
                            // Backups that exist in the database but were not in the XML are
                            // deleted. The import therefore replaces the set rather than merging
                            // into it.
                            foreach (Object comp in comps_delete)
                            {
                                comp.DeleteInDatabase();
                            }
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

            writer.WriteElement("Datenbankinstanz", Datenbankinstanz);
            writer.WriteElement("Name", Name);
            writer.IncludeElement("Datenbanksicherungen", Datenbanksicherungen?.Select(x => { return (Object)x; }).ToArray());

        }

        #endregion

        public ReferenceByIdValue<Datenbankinstanz> v_Datenbankinstanz { get; }

        public Datenbankinstanz Datenbankinstanz
        {
            get => v_Datenbankinstanz._Value;
            // The value object is assigned only when the reference actually changes; setting the
            // same instance again leaves it untouched.
            set { if (!Equals(v_Datenbankinstanz._Value, value)) v_Datenbankinstanz._Value = value; }
        }

        public StringValue v_Name { get; }

        public string Name
        {
            get => v_Name._Value;
            set => v_Name._Value = value;
        }
        

        /// <summary>
        /// One-To-Many Composition, might be loaded or empty
        /// </summary>
        protected IList<Datenbanksicherung> datenbanksicherungen;
        /// <summary>
        /// One-To-Many Composition; Datenbanksicherungen
        /// </summary>
        public IList<Datenbanksicherung> Datenbanksicherungen => datenbanksicherungen ?? (datenbanksicherungen = ObjectsByValue<Datenbanksicherung>("OwnerDatenbankname", Id, DbSettings));

        #region Amend Handling ----------------

        public override void OnAmended()
        {
            base.OnAmended();
            Datenbankinstanz?.OnAmended();
        }

        /// <summary>
        /// The first amended part decides; the base values are checked before the instance
        /// reference and the name.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
            {
                return true;
            }
            if (v_Datenbankinstanz.IsAmended())
            {
                return true;
            }
            if (v_Name.IsAmended())
            {
                return true;
            }
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Datenbankinstanz.Reinit();
            v_Name.Reinit();
        }

        #endregion

        #region Reset Handling ----------------

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        #endregion

        #region On (Pre)Save Handling ---------

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        #endregion

        #region Deleting ----------------------

        protected override void DeleteCompositions()
        {
            // The base compositions are deleted first, then every backup of this database.
            base.DeleteCompositions();
            // One-To-Many
            if (Datenbanksicherungen != null)
            {
                foreach (Datenbanksicherung comp in Datenbanksicherungen)
                {
                    comp.DeleteInDatabase();
                }
            }
        }

        #endregion

        #region Refreshing Values -------------

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Dropping the cached list forces a reload from the database on the next access to
            // Datenbanksicherungen.
            datenbanksicherungen = null;
            Datenbankinstanz?.Refresh();
        }

        #endregion

        #region LOADING -----------------------

        // Update object in memory with values from database
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the row are assigned, so a partial set of persistent values
            // leaves the other values as they were.
            if (value.ContainsKey("Datenbankinstanz")) v_Datenbankinstanz.AssignValueQuietly(value["Datenbankinstanz"], "Datenbankinstanz");
            if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
        }

        #endregion

        #region Saving ------------------------

        // Create UPDATE statement for all the object's dirty values
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Datenbankinstanz");
            AddUpdateAssignment(assignments, "Name");
        }

        // Create parameters of an UPDATE statement for all the object's dirty values
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The instance reference is stored in the database by its Id, while XML export and the
            // data object use its Loid.
            AddDbParameter(parameters, "Datenbankinstanz", v_Datenbankinstanz.Id);
            AddDbParameter(parameters, "Name", Name);
        }

        #endregion

        #region Object Conversion -------------

        /// <summary>
        /// Convert object into a data object - which is only a data holder that can e.g. be serialized or deserialized.
        /// </summary>
        public de.ixvivia.DatabaseManager.Objects.DataObjects.Datenbankname ToDataObject()
        {
            de.ixvivia.DatabaseManager.Objects.DataObjects.Datenbankname dao = new de.ixvivia.DatabaseManager.Objects.DataObjects.Datenbankname()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            // A data object refers to the instance by Loid, which stays the same across databases,
            // not by the local Id.
            dao.Datenbankinstanz = Datenbankinstanz?.Loid;
            dao.Name = Name;
            // Backups without a Loid are left out of the data object's list.
            dao.Datenbanksicherungen = Datenbanksicherungen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            return dao;
        }

        /// <summary>
        /// Update the object from a data object - which is only a data holder that can e.g. be serialized or deserialized.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.DatabaseManager.Objects.DataObjects.Datenbankname from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            // The reference is resolved by Loid; Id, SortKey and the backups are not taken from
            // the data object.
            Datenbankinstanz = ObjectByLoid<Datenbankinstanz>(from.Datenbankinstanz);
            Name = from.Name;
        }

        #endregion

        /// <summary>
        /// table name, e.g. [Person]
        /// </summary>
        public override string EntityName => @"Datenbankname";

        /// <summary>
        /// string with column names separated by commas, e.g. [Nr], [Firstname], ...
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x" this yields x.[Id], x.[Loid] and so on for each column, in the order
            // of ColumnNames.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>
        /// create a new in-memory (unsaved) object instance
        /// </summary>
        public static Datenbankname NewObject()
        {
            return NewObject<Datenbankname>();
        }

        /// <summary>
        /// create a lookup dictionary with object.Name as the key and object.Id as the value
        /// </summary>
        /// <param name="inverseAttributeName">filter the objects to be included by an inverse attribute name (if inverseAttributeTarget is given)</param>
        /// <param name="inverseAttributeTarget">filter the objects to be included by a reference to an object to which the objects are related with the given attribute name (if inverseAttributeName is given)</param>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object gives a null reference Id, so the filter then matches
            // on a null value.
            int? refId = (inverseAttributeTarget as Object)?.Id;

            // Objects without an Id are skipped, because the Id is the map's value.
            var idQuery = (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Datenbankname>() : ObjectsByValue<Datenbankname>(inverseAttributeName, refId)).Where(x => x.Id.HasValue);
            // The key joins the display text with the technical Id, so two objects with the same
            // name still get distinct keys. ToDictionary throws if two keys are equal.
            return idQuery.ToDictionary(
                x => $"{x} {x.v_Id.ToTechnicalString()}",
                x => x.Id.GetValueOrDefault()
            );
        }

        /// <summary>
        /// all objects that were not inserted by the delta service
        /// </summary>
        public static IList<Datenbankname> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Datenbankname>(settings);
        }

        /// <summary>
        /// all objects with the additional join and conditions: When the sql has one row with an ID, this ID will be used to identify the object: the row will be ignored
        /// </summary>
        /// <example>
        /// Person.AllObjects("inner join Region rto on x.Region = rto.Id", "rto.[Name]= 'Schomburg'");
        /// </example>
        public static IList<Datenbankname> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Rows are ordered by UpdatedOn and then Id so the known-up-to condition can continue
            // after the last row already read. additionalConditions is appended after "1=1", so it
            // has to start with its own "and".
            return ObjectsUsingSql<Datenbankname>($@"select top 10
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


        /// <summary>
        /// object with specified Id - from the database in a new in-memory object instance
        /// </summary>
        /// <param name="id">Primary Key of database table</param>
        /// <param name="settings">Database connection settings</param>
        public static Datenbankname ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Datenbankname>(id, settings);
        }

        /// <summary>
        /// object with specified Loid - from the database in a new in-memory object instance
        /// </summary>
        /// <param name="loid">Logical Object Id, i.e. the database-independent and installation-independent unique id of the object</param>
        /// <param name="settings">Database connection settings</param>
        public static Datenbankname ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Datenbankname>(loid, settings);
        }

        /// <summary>
        /// creates the singleton object with Id of 1 if this object was not loaded recently, otherwise the new object is the one loaded recently
        /// </summary>
        public static Datenbankname OwnObject()
        {
            return OwnObject<Datenbankname>();
        }


        /// <summary>
        /// all objects by value of an attribute
        /// </summary>
        /// <param name="columnName">name of attribute, e.g. "Name"</param>
        /// <param name="value">the value of which object's attribute equals</param>
        public static IList<Datenbankname> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Datenbankname>(columnName, value);
        }

        /// <summary>
        /// all objects by value of an attribute
        /// </summary>
        /// <param name="columnName">name of attribute, e.g. "Name"</param>
        /// <param name="value">the value of which object's attribute equals</param>
        public static IList<Datenbankname> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Datenbankname>(columnName, value);
        }

        /// <summary>
        /// all objects by value of an attribute
        /// </summary>
        /// <param name="columnName">name of attribute, e.g. "Name"</param>
        /// <param name="value">the value of which object's attribute equals</param>
        public static IList<Datenbankname> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Datenbankname>(columnName, value);
        }

        /// <summary>
        /// all objects by value of an attribute
        /// </summary>
        /// <param name="columnName">name of attribute, e.g. "Name"</param>
        /// <param name="value">the value of which object's attribute equals</param>
        public static IList<Datenbankname> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Datenbankname>(columnName, value);
        }

        /// <summary>
        /// all objects by value of an attribute
        /// </summary>
        /// <param name="columnName">name of attribute, e.g. "Name"</param>
        /// <param name="value">the value of which object's attribute equals</param>
        public static IList<Datenbankname> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Datenbankname>(columnName, value);
        }

        /// <summary>
        /// all objects by value of an attribute
        /// </summary>
        /// <param name="columnName">name of attribute, e.g. "Name"</param>
        /// <param name="value">the value of which object's attribute equals</param>
        public static IList<Datenbankname> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Datenbankname>(columnName, value);
        }

        /// <summary>
        /// all objects fitting the where condition, e.g. <code>Objects.Person.ObjectsUsingSql("Birthday &lt; '2000-01-01'")</code>
        /// </summary>
        /// <param name="sql">condition, e.g. <code>"Name = 'Meier'"</code>; can also be a more complex sql statement</param>
        /// <param name="settings">database connection settings</param>
        public static IList<Datenbankname> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Datenbankname>(sql, settings);
        }

        /// <param name="columnName">column name</param>
        /// <param name="value">a string value contained in all matching objects</param>
        /// <remarks>the '%' is automatically used at the start and end of the value</remarks>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string reaches the like condition as null.
            return BuildSelectStatement(typeof(Datenbankname), new LikeCondition(columnName, value as string), false);
        }

        /// <param name="columnName">column name</param>
        /// <param name="value">a string value contained in all matching objects</param>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Datenbankname), new EqualCondition(new EqualColumn(columnName), value), false);
        }

        /// <param name="condition">a logical condition about columns, e.g. LastName = "Tibbs"; can be a simple condition like based on one column (EqualCondition) or any condition of the SQL Helper Condition family</param>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Datenbankname), condition, (OrderByColumn)null, false);
        }

        /// <param name="condition">a logical condition about columns, e.g. LastName = "Tibbs"; can be a simple condition like based on one column (EqualCondition) or any condition of the SQL Helper Condition family</param>
        /// <param name="orderByColumns">note: for best performance when reading large data sets, order by columns that are indexed or part of the primary key</param>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Datenbankname), condition, orderByColumns, null, false);
        }

        /// <param name="condition">a logical condition about columns, e.g. LastName = "Tibbs"; can be a simple condition like based on one column (EqualCondition) or any condition of the SQL Helper Condition family</param>
        /// <param name="orderByColumns">note: for best performance when reading large data sets, order by columns that are indexed or part of the primary key</param>
        /// <param name="name">e.g. "ObjectsByCondition" - if provided, this will be used in the select statement to improve clarity</param>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A null order column is passed on as no ordering instead of as a list holding null.
            return BuildSelectStatement(typeof(Datenbankname), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
        }

        /// <param name="condition">a logical condition about columns, e.g. LastName = "Tibbs"; can be a simple condition like based on one column (EqualCondition) or any condition of the SQL Helper Condition family</param>
        /// <param name="orderByColumns">note: for best performance when reading large data sets, order by columns that are indexed or part of the primary key</param>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
        {
            return BuildSelectStatement(typeof(Datenbankname), condition, orderByColumns, null, false);
        }

        /// <param name="condition">a logical condition about columns, e.g. LastName = "Tibbs"; can be a simple condition like based on one column (EqualCondition) or any condition of the SQL Helper Condition family</param>
        /// <param name="orderByColumns">note: for best performance when reading large data sets, order by columns that are indexed or part of the primary key</param>
        /// <param name="tableNameInSql">provide a custom table name - also consider to specify column names instead of "*" in the SQL Condition</param>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Datenbankname), condition, orderByColumns, tableNameInSql, false);
        }
    }
}
