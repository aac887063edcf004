using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Humanizer;

using System.Data.Common;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Persistent table view holding an owning Entity, a name, two colour references, a comment,
    /// two nullable flags and an ordered list of TableViewColumn compositions. Subclasses supply
    /// the colour choices and the column generation.
    /// </summary>
    public abstract class TableViewBase : de.ixvivia.Charis.Objects.Abstract.Object
    {

        protected IList<Attribute> colorAttributes;
        public abstract string GenerateColumns(IObjectAdministration admin);
        
        public abstract string DeleteAllColumns(IObjectAdministration admin);

        protected IList<TableViewColumn> columns;

        public abstract IList<Attribute> GetColorAttributes();

        public override string DbTableName
        {
            get { return "TableView"; }
        }

        public override string ToString()
        {
	        if (Name == null)
		    {
        		return base.ToString();
		    }
		    return Name.ToString();
        }

        /// <summary>
        /// Factory used when a new row is added to a list attribute. Columns are created as
        /// compositions owned through their "TableView" attribute, while colour attributes are
        /// plain objects. Unknown names return null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case ("ColorAttributes"):
                    return NewObject<Attribute>();
                case ("Columns"):
                    return NewComposition<TableViewColumn>("TableView");
                default:
                    return null;
            }
        }

        /// <summary>
        /// These row commands act on the admin's current selection in the "Columns" list and return
        /// null.
        /// </summary>
        public virtual string OpenColumn(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Columns");
            return null;
        }

        public virtual string CreateColumn(IObjectAdministration admin)
        {
	        admin.AddRow("Columns", true);
	        return null;
        }

        public virtual string DeleteColumn(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Columns");
            return null;
        }

        public virtual string MoveUpColumn(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Columns");
            return null;
        }

        public virtual string MoveDownColumn(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Columns");
            return null;
        }

        public int GetCompositionObjectsCount()
	    {
		    var count = 1;
		    // Counts this view as 1 plus whatever each column reports for itself. Example: three
		    // columns reporting 1 each give 4.
		    count += Columns?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return count;
	    }

        public virtual void DeepCopyFrom(TableView source, ProgressObserver progressObserver = null)
        {
            // The observer is advanced once per copied object, so the total for a whole copy
            // matches GetCompositionObjectsCount.
            progressObserver?.IncrementCountAndUpdateMessage(source + "");
            base.DeepCopyFrom(source);
            // Quiet mode wraps the field assignments, and the finally block guarantees it is
            // switched off again even if the copy throws.
            StartQuietMode();
            try
            {
                Name = source?.Name;
                ForegroundColor = source?.ForegroundColor;
                BackgroundColor = source?.BackgroundColor;
                Comment = source?.Comment;
                DynamicRowHeight = source?.DynamicRowHeight;
                Hidden = source?.Hidden;
                // Existing columns are deleted before the copy, so the target ends up with only
                // the source's columns, not a merge of both. A null source still deletes them and
                // copies nothing.
                DeleteAllColumns();
                CopyColumnsFrom(source?.Columns, progressObserver);
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Deletes each column row in the database but does not clear the cached Columns list.
        /// </summary>
        public void DeleteAllColumns()
        {
            if (Columns == null) return;
            foreach (var comp in Columns)
            {
                comp.DeleteInDatabase();
            }
	    }

        /// <summary>
        /// A null source list is a no-op, while an empty list copies nothing.
        /// </summary>
        public void CopyColumnsFrom(IList<TableViewColumn> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null) return;
            foreach (var sourceComp in sourceComps)
            {
                var comp = NewComposition<TableViewColumn>("TableView");
                comp.DeepCopyFrom(sourceComp, progressObserver);
                // Each copy is attached to this view and written immediately, in source order.
                comp.TableView = this as TableView;
                comp.WriteToDatabase(true);
            }
        }
        
        public override void DeepLoad()
        {
            var methodStart = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (Id.HasValue) { }
                if (Loid.HasValue) { }
                if (CreatedOn.HasValue) { }
                if (UpdatedOn.HasValue) { }
                if (SortKey.HasValue) { }
                if (Entity != null) { }
                if (Name != null) { }
                if (ForegroundColor != null) { }
                if (BackgroundColor != null) { }
                if (Comment != null) { }
                if (DynamicRowHeight != null) { }
                if (Hidden != null) { }
                // Loads each column's own graph, so a single DeepLoad leaves the whole tree in
                // memory. The duration is logged in finally even when loading fails.
                foreach (var comp in Columns)
                {
                    comp.DeepLoad();
                }
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), methodStart, this + "");
            }
        }

        protected TableViewBase ()
        {
            v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false);
            v_Name = new StringValue(this, "Name");
            v_ForegroundColor = new ReferenceByIdValue<Attribute>(this, "ForegroundColor", false);
            v_BackgroundColor = new ReferenceByIdValue<Attribute>(this, "BackgroundColor", false);
            v_Comment = new StringValue(this, "Comment");
            v_DynamicRowHeight = new BooleanValue(this, "DynamicRowHeight");
            v_Hidden = new BooleanValue(this, "Hidden");
        }

        public Entity Entity
        {
            get { return v_Entity._Value; }
            // Assigning only on a real change keeps an identical reassignment from counting as an
            // amendment.
            set { if (!Equals(v_Entity._Value, value)) v_Entity._Value = value; }
        }

        public ReferenceByIdValue<Entity> v_Entity {get;}

        public string Name
        {
            get { return v_Name._Value; }
            set { v_Name._Value = value; }
        }

        public StringValue v_Name {get;}

        public IList<Attribute> ColorAttributes
        {
            // Computed once by the subclass and cached. RefreshDynamicValues resets it so that the
            // next access recomputes it.
            get { return colorAttributes ??= GetColorAttributes(); }
        }
        public Attribute ForegroundColor
        {
            get { return v_ForegroundColor._Value; }
            set { if (!Equals(v_ForegroundColor._Value, value)) v_ForegroundColor._Value = value; }
        }

        public ReferenceByIdValue<Attribute> v_ForegroundColor {get;}

        public Attribute BackgroundColor
        {
            get { return v_BackgroundColor._Value; }
            set { if (!Equals(v_BackgroundColor._Value, value)) v_BackgroundColor._Value = value; }
        }

        public ReferenceByIdValue<Attribute> v_BackgroundColor {get;}

        public string Comment
        {
            get { return v_Comment._Value; }
            set { v_Comment._Value = value; }
        }

        public StringValue v_Comment {get;}

        public IList<TableViewColumn> Columns 
        { 
            // Loaded lazily from the database on first access by the TableView column equal to
            // this Id, then cached until RefreshDynamicValues clears it.
            get { return columns ??= ObjectsByValue<TableViewColumn>("TableView", Id, DbSettings); }
        }

        public bool? DynamicRowHeight
        {
            get { return v_DynamicRowHeight._Value; }
            set { v_DynamicRowHeight._Value = value; }
        }

        public BooleanValue v_DynamicRowHeight {get;}

        public bool? Hidden
        {
            get { return v_Hidden._Value; }
            set { v_Hidden._Value = value; }
        }

        public BooleanValue v_Hidden {get;}

        /// <summary>
        /// A change here is also reported to the owning Entity, if there is one.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            Entity?.OnAmended();
        }

        /// <summary>
        /// Reports true as soon as any single value differs from its loaded state. Columns are not
        /// checked here.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Entity.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_ForegroundColor.IsAmended()) return true;
            if (v_BackgroundColor.IsAmended()) return true;
            if (v_Comment.IsAmended()) return true;
            if (v_DynamicRowHeight.IsAmended()) return true;
            if (v_Hidden.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Entity.Reinit();
            v_Name.Reinit();
            v_ForegroundColor.Reinit();
            v_BackgroundColor.Reinit();
            v_Comment.Reinit();
            v_DynamicRowHeight.Reinit();
            v_Hidden.Reinit();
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
        /// Columns are deleted along with the view, so no column rows are left pointing at a
        /// removed view.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            if (Columns != null)
            {
                foreach (TableViewColumn objComp in Columns) objComp.DeleteInDatabase();
            }
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Both caches are dropped so that the next access reloads them from the current state,
            // rather than returning stale lists.
            colorAttributes = null;
            columns = null;
            Entity?.Refresh();
        }

        /// <summary>
        /// Only keys present in the dictionary are applied, so a partial row leaves the other
        /// values untouched. Assignments are quiet and do not mark the object as amended.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Entity")) v_Entity.AssignValueQuietly(value["Entity"], "Entity");
            if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
            if (value.ContainsKey("ForegroundColor")) v_ForegroundColor.AssignValueQuietly(value["ForegroundColor"], "ForegroundColor");
            if (value.ContainsKey("BackgroundColor")) v_BackgroundColor.AssignValueQuietly(value["BackgroundColor"], "BackgroundColor");
            if (value.ContainsKey("Comment")) v_Comment.AssignValueQuietly(value["Comment"], "Comment");
            if (value.ContainsKey("DynamicRowHeight")) v_DynamicRowHeight.AssignValueQuietly(value["DynamicRowHeight"], "DynamicRowHeight");
            if (value.ContainsKey("Hidden")) v_Hidden.AssignValueQuietly(value["Hidden"], "Hidden");
        }

        /// <summary>
        /// The assignment names here and the parameters below must list the same columns, or the
        /// update statement will not bind.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Entity");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "ForegroundColor");
            AddUpdateAssignment(assignments, "BackgroundColor");
            AddUpdateAssignment(assignments, "Comment");
            AddUpdateAssignment(assignments, "DynamicRowHeight");
            AddUpdateAssignment(assignments, "Hidden");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // References are stored by their Id, not by Loid.
            AddDbParameter(parameters, "Entity", v_Entity.Id);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "ForegroundColor", v_ForegroundColor.Id);
            AddDbParameter(parameters, "BackgroundColor", v_BackgroundColor.Id);
            AddDbParameter(parameters, "Comment", Comment);
            AddDbParameter(parameters, "DynamicRowHeight", DynamicRowHeight);
            AddDbParameter(parameters, "Hidden", Hidden);
        }

        

        /// <summary>
        /// Child elements are applied in document order, and unknown element names are ignored.
        /// Quiet mode is always ended in finally.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    var innerText = child.InnerText;
                    var loidAttribute = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                        case "Loid":
                            // An empty Loid element clears the Loid. The object is then saved at
                            // once, so the stored row carries the imported identity before later
                            // elements look things up by it.
                            Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                            UpdateObjectInDatabase();
                            break;
                        case "Entity":
                            // With no Loid attribute the reference is cleared, even if the element
                            // has text. With a Loid attribute the lookup goes by Loid first and
                            // falls back to the element text as a Name.
                            Entity = !string.IsNullOrEmpty(loidAttribute)
                                   ? ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute))
                                       ?? ObjectByValue<Entity>("Name", innerText)
                                   : null;
                            break;
                        case "Name":
                            Name = innerText;
                            break;
                        case "ForegroundColor":
                            // Colours are resolved only among ColorAttributes, not among all
                            // attributes. An attribute that is not in that list yields null, just
                            // like a missing Loid attribute.
                            ForegroundColor = !string.IsNullOrEmpty(loidAttribute)
                                   ? ColorAttributes?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid))
                                       ?? ColorAttributes?.FirstOrDefault(x => Equals(x.Name, innerText))
                                   : null;
                            break;
                        case "BackgroundColor":
                            BackgroundColor = !string.IsNullOrEmpty(loidAttribute)
                                   ? ColorAttributes?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid))
                                       ?? ColorAttributes?.FirstOrDefault(x => Equals(x.Name, innerText))
                                   : null;
                            break;
                        case "Comment":
                            Comment = innerText;
                            break;
                        case "Columns":
                            // The table view is written before its columns are processed so that
                            // it has an Id the columns can reference through their TableView link.
                            UpdateObjectInDatabase();
                            // A separate list is taken so that items can be removed from it
                            // without changing the cached Columns collection while it is being
                            // walked.
                            var compListColumns = Columns.Cast<Object>().ToList();
                            foreach (XmlNode grandChild in child.ChildNodes)
                            {
                                var loidGrandChild = grandChild.GetChildNodeValue("Loid");
                                var nameGrandChild = grandChild.GetChildNodeValue("Name");
                                // Each column element is matched to an existing composition by
                                // Loid first, then by Name, and only when neither is found is a
                                // new composition created, so re-importing the same XML updates
                                // columns in place instead of duplicating them.
                                var compColumns = ((string.IsNullOrEmpty(loidGrandChild) ? null : CompositionByValue<TableViewColumn>("TableView", "Loid", Guid.Parse(loidGrandChild)))
                                       ?? CompositionByValue<TableViewColumn>("TableView", "Name", nameGrandChild)
                                       ?? NewComposition<TableViewColumn>("TableView"));
                                // Removing the matched column from the snapshot marks it as still
                                // present in the XML; whatever stays in the list afterwards had no
                                // matching element.
                                compListColumns.Remove(compColumns);
                                compColumns.UpdateFromXml(grandChild);
                                // Sets the back reference to this view, so a column found by Name
                                // under another owner, or a newly created one, ends up attached
                                // here.
                                compColumns.TableView = this as TableView;
                                compColumns.UpdateObjectInDatabase();
                            }
                            // Columns that no XML element claimed are deleted, so after import the
                            // stored columns are exactly the ones listed in the XML. An empty
                            // Columns element therefore removes every existing column.
                            foreach (var comp in compListColumns) comp.DeleteInDatabase();
                            break;
                        case "DynamicRowHeight":
                            // An empty element stores null. Any other text must be "true" or
                            // "false" in any letter case, or bool.Parse throws.
                            DynamicRowHeight = string.IsNullOrEmpty(innerText) ? null : bool.Parse(innerText);
                            break;
                        case "Hidden":
                            Hidden = string.IsNullOrEmpty(innerText) ? null : bool.Parse(innerText);
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// ColorAttributes is written as the list of choices, while Columns is included in full so
        /// that the import can rebuild them.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Entity", Entity);
            writer.WriteElement("Name", Name);
            writer.WriteElement("ColorAttributes", ColorAttributes?.Select(x => (Object)x).ToArray());
            writer.WriteElement("ForegroundColor", ForegroundColor);
            writer.WriteElement("BackgroundColor", BackgroundColor);
            writer.WriteElement("Comment", Comment);
            writer.IncludeElement("Columns", Columns?.Select(x => (Object)x).ToArray());
            writer.WriteElement("DynamicRowHeight", DynamicRowHeight);
            writer.WriteElement("Hidden", Hidden);
        }

        /// <summary>
        /// References are flattened to Loids, and the lists are left out.
        /// </summary>
        public DataObjects.TableView ToLightWeightDataObject()
        {
            return new DataObjects.TableView()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn ,
                SortKey = SortKey,
                Entity = Entity?.Loid,
                Name = Name,
                ForegroundColor = ForegroundColor?.Loid,
                BackgroundColor = BackgroundColor?.Loid,
                Comment = Comment,
                DynamicRowHeight = DynamicRowHeight,
                Hidden = Hidden
            };
        }

        public DataObjects.TableView ToDataObject()
        {
            var obj = new DataObjects.TableView()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn ,
                SortKey = SortKey
            };
            obj.Entity = Entity?.Loid;
            obj.Name = Name;
            // Items without a Loid are dropped, so the lists can be shorter than the live
            // collections.
            obj.ColorAttributes = ColorAttributes?
                .Where(x => x.Loid != null)
                .Select(x => (Guid) x.Loid)
                .ToList();
            obj.ForegroundColor = ForegroundColor?.Loid;
            obj.BackgroundColor = BackgroundColor?.Loid;
            obj.Comment = Comment;
            obj.Columns = Columns?
                .Where(x => x.Loid != null)
                .Select(x => (Guid) x.Loid)
                .ToList();
            obj.DynamicRowHeight = DynamicRowHeight;
            obj.Hidden = Hidden;
            return obj;
        }

        /// <summary>
        /// Id and SortKey are not taken over. A Loid that cannot be resolved sets the reference to
        /// null.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.TableView from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Entity = ObjectByLoid<Entity>(from.Entity);
            Name = from.Name;
            ForegroundColor = ObjectByLoid<Attribute>(from.ForegroundColor);
            BackgroundColor = ObjectByLoid<Attribute>(from.BackgroundColor);
            Comment = from.Comment;
            DynamicRowHeight = from.DynamicRowHeight;
            Hidden = from.Hidden;
        }
        
        public override string EntityName
        {
            get { return "table view"; }
        }

        public new static string GetColumnNamesAsString(string prefix)
        {
            // Qualifies every column with the prefix. For example, "x" gives "x.[Id], x.[Loid], …,
            // x.[Hidden]".
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>
        ///   Creates a new instance of class <see cref="TableView"/>.
        /// </summary>
        public static new TableView NewObject()
        {
            return NewObject<TableView>();
        }

        public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Without an inverse attribute name every view is used; otherwise only the views whose
            // named column holds the target's Id. Views without an Id are skipped.
            return (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects()
                    : ObjectsByValue<TableView>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        ///   Returns all objects in the database. 
        /// </summary>
        public static new IList<TableView> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<TableView>(settings);
        }

        public static IList<TableView> AllObjects(string additionalJoins, string additionalConditions,
                                                  DateTime? knownUpTo, int? knownUpToId) {
            // Returns at most 10 rows, ordered by UpdatedOn and then Id. Together with the
            // known-up-to condition, this lets a caller page through changes in stable order,
            // passing the last UpdatedOn and Id it received.
            var sqlStmt = $@"select top 10
    { GetColumnNamesAsString("x") } 
from 
    { TableName } x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    { GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x") }
order by
    x.UpdatedOn asc,
    x.Id asc";
            return ObjectsUsingSql<TableView>(sqlStmt);
        }

        /// <summary>
        ///   Returns an instance for the object in the database with the given <paramref name="id"/>. 
        ///   Returns null if id is null or corresponding instance does not exist. 
        /// </summary>
        public static new TableView ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<TableView>(id, settings);
        }

        /// <summary>
        ///   Returns an instance for the object in the database with the given <paramref name="loid"/>.
        ///   Returns null if loid is null or corresponding instance does not exist. 
        /// </summary>
        public static new TableView ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<TableView>(loid, settings);
        }

        /// <summary>
        /// Returns an instance of <see cref="TableView"/>, which is not
        /// contained within a composite, reference or any other composite
        /// attribute. This is useful for detached editing. 
        /// </summary>
        public static new TableView OwnObject()
        {
            return OwnObject<TableView>();
        }


        /// <summary>
        /// Returns all objects that have a certain value for the attribute with name 'columnName'. 
        /// </summary>
        public static new IList<TableView> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<TableView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects that have a certain value for the attribute with name 'columnName'. 
        /// </summary>
        public static new IList<TableView> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<TableView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects that have a certain value for the attribute with name 'columnName'. 
        /// </summary>
        public static new IList<TableView> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<TableView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects that have a certain value for the attribute with name 'columnName'. 
        /// </summary>
        public static new IList<TableView> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<TableView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects that have a certain value for the attribute with name 'columnName'. 
        /// </summary>
        public static new IList<TableView> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<TableView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects that have a certain value for the attribute with name 'columnName'. 
        /// </summary>
        public static new IList<TableView> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<TableView>(columnName, value);
        }

        /// <summary>
        /// Returns all objects that are result of a certain SQL statement. 
        /// </summary>
        public static new IList<TableView> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
	        return ObjectsUsingSql<TableView>(sql, settings);        
        }
        

        #region SQL support
        
        /// <summary> Builds a SELECT statement for the use with this domain class.
        /// The statement has the form "SELECT * FROM Table WHERE ..." and requests all values by wild card '*'
        /// .<br/><br/>
        /// The where condition represents the expression on the given attribute (<paramref name="columnName"/>) and
        /// its value (<paramref name="value"/>). 
        /// The expression may be a comparison using '=', '&gt;', '&lt;', '&gt;=', '&lt;=' or '!='. 
        /// It may also be a range expression using 'BETWEEN', a list expression
        /// using 'IN' or a 'LIKE' expression.
        /// In the latter case, the value typically contains SQL wild cards like '%'.
        /// If it does not contain any wild card, e.g. 'abcde', the resulting where clause 
        /// (using the SQL keyword 'LIKE') constitutes a 'contains' expression ("contains abcde")
        /// in many DBMSs as this keyword is case insensitive.
        /// </summary>
        /// <param name = "columnName">The attribute to use for the condition.</param>
        /// <param name = "value">The value/pattern to use for the condition.</param>
        /// <returns>Statement with format "SELECT * FROM Table WHERE columnName LIKE
        /// (PatternCharacter + valueExpr + PatternCharacter)", where
        /// valueExpr is the sqlExpression of value.ToString(),
        /// PatternCharacter is, for example, '%' in MS SQL Server.</returns>
        public static  new string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof (
                TableView
                ), new LikeCondition(columnName, value as string), false);
        }

        /// <summary> Builds a SELECT statement for the use with this domain class.
        /// The statement has the form "SELECT * FROM Table WHERE ..." and requests all values by wild card '*'
        /// .<br/><br/>
        /// The where condition compares the given attribute (<paramref name="columnName"/>) 
        /// with its value (<paramref name="value"/>) for equality.
        /// </summary>
        /// <param name = "columnName">The attribute to use for the condition.</param>
        /// <param name = "value">The value to use for the condition.</param>
        /// <returns>Statement with format "SELECT * FROM Table WHERE columnName = value".</returns>
        public static  new string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof (
                TableView
                ), new EqualCondition(new EqualColumn(columnName), value), false);
        }



        /// <summary> Builds a SELECT statement for the use with this domain class.
        /// The statement has the form "SELECT * FROM Table WHERE ..." and requests all values by wild card '*'
        /// .<br/><br/>
        /// Returns the SQL statement with the given condition <paramref name="condition"/>.
        /// The class provides constructors for various kinds of Conditions.
        /// </summary>
        /// <param name = "condition">The condition to use for the statement.</param>
        /// <returns>A statement of the form "SELECT * FROM Table WHERE ..."</returns>
        public static  new string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof (
                TableView
                ), condition, (OrderByColumn)null, false);
        }

        /// <summary> Builds a SELECT statement for the use with this domain class.
        /// The statement has the form "SELECT * FROM Table WHERE ..." and requests all values by wild card '*'
        /// .<br/><br/>
        /// Returns the SQL statement with the given condition <paramref name="condition"/>
        /// and ordering by the given <paramref name="orderByColumns"/>.
        /// The class provides constructors for various kinds of Conditions.
        /// </summary>
        /// <param name = "condition">The condition to use for the statement.</param>
        /// <param name = "orderByColumns">Columns with order specification to use for the statement.</param>
        /// <returns>A statement of the form "SELECT * FROM Table WHERE ... order by ...".</returns>
        public static  new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof (
                TableView
                ), condition, orderByColumns, null, false);
        }

        /// <summary> Builds a SELECT statement for the use with this domain class.
        /// The statement has the form "SELECT * FROM Table WHERE ..." and requests all values by wild card '*'
        /// .<br/><br/>
        /// Returns the SQL statement with the given condition <paramref name="condition"/>
        /// and ordering by the given <paramref name="orderByColumns"/>.
        /// The class provides constructors for various kinds of Conditions.
        /// </summary>
        /// <param name = "condition">The condition to use for the statement.</param>
        /// <param name = "orderByColumns">Columns with order specification to use for the statement.</param>
        /// <param name = "name">Table name used in the select statement.</param>
        /// <returns>A statement of the form "SELECT * FROM Table WHERE ... order by ...".</returns>
        public new static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            return BuildSelectStatement(typeof(
                TableView
                ), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
        }

        /// <summary> Builds a SELECT statement for the use with this domain class.
        /// The statement has the form "SELECT * FROM Table WHERE ..." and requests all values by wild card '*'
        /// .<br/><br/>
        /// Returns the SQL statement with the given condition <paramref name="condition"/>
        /// and ordering by the given <paramref name="orderByColumns"/>.
        /// The class provides constructors for various kinds of Conditions.
        /// </summary>
        /// <param name = "condition">The condition to use for the statement.</param>
        /// <param name = "orderByColumns">Columns with order specification to use for the statement.</param>
        /// <returns>A statement of the form "SELECT * FROM Table WHERE ... order by ...".</returns>
        public static  new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
	        return BuildSelectStatement(typeof (
                TableView
                ), condition, orderByColumns, null, false);
        }

        /// <summary> Builds a SELECT statement for the use with this domain class.
        /// The statement has the form "SELECT * FROM Table WHERE ..." and requests all values by wild card '*'
        /// .<br/><br/>
        /// Returns the SQL statement with the given condition <paramref name="condition"/>
        /// and ordering by the given <paramref name="orderByColumns"/>.
        /// The class provides constructors for various kinds of Conditions.
        /// </summary>
        /// <param name = "condition">The condition to use for the statement.</param>
        /// <param name = "orderByColumns">Columns with order specification to use for the statement.</param>
        /// <param name = "tableNameInSql">The table name to use, e.g. when there are multiple table in the Sql Statement.
        /// Pass either the table name or "typeof(Partner).Name". </param>
        /// <returns>A statement of the form "SELECT * FROM Table WHERE ... order by ...".</returns>
        public static  new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof (
                TableView
            ), condition, orderByColumns, tableNameInSql, false);
        }
        #endregion

        public new static readonly string TableName = "TableView";
        
        /// <summary>
        /// The order here fixes the column order of generated selects such as AllObjects. It must
        /// match the persisted columns of the "TableView" table.
        /// </summary>
        public new static readonly string[] ColumnNames =
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Entity",
            "Name",
            "ForegroundColor",
            "BackgroundColor",
            "Comment",
            "DynamicRowHeight",
            "Hidden"
        };
        
        public new static readonly string[] AllColumnNames =
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Entity",
            "Name",
            "ForegroundColor",
            "BackgroundColor",
            "Comment",
            "DynamicRowHeight",
            "Hidden"
        };
        
        /// <summary>
        /// Names the list attributes whose items are owned by this view and deleted with it.
        /// </summary>
        public new static readonly string[] CompositionPropertyNames =
        {
            "Columns"
        };
        
        /// <summary>
        /// Name is the fallback key when matching by Loid fails, as in the XML import.
        /// </summary>
        public new static readonly string IdentifyingAttributeName = "Name";
    }
}
