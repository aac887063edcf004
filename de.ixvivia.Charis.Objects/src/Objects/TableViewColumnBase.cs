/*
 * Defines the stored state of a table view column and moves it between the object, database rows,
 * XML, JSON and data objects. Nineteen stored values each sit in a value holder built in the
 * constructor, with a typed property in front. Values arrive through
 * UpdateObjectFromPersistentValues, UpdateFromXml, UpdateFromDataObject or DeepCopyFrom. They
 * leave through AddUpdateAssignments with AddUpdateCommandParameters, WriteXml, ToDataObject and
 * the lightweight exports. References are stored by database Id but exchanged by Loid elsewhere.
 * Four derived values come from abstract getters, are cached in protected fields until
 * RefreshDynamicValues clears them, and static helpers query the TableViewColumn table.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Abstract: a derived class must supply the four Get methods for the derived values. The
    /// static helpers and DeepCopyFrom name TableViewColumn as the concrete type they create, load
    /// or copy from.
    /// </summary>
    public abstract class TableViewColumnBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Caches for AllowedWidgetTypes, HasOwnWidth, IsNameEnabled and
        /// IsEmbeddedTableViewEnabled. Null means not computed yet. Only RefreshDynamicValues sets
        /// them back to null, after which the next read asks the abstract getter again.
        /// </summary>
        protected IList<WidgetType>? allowedWidgetTypes;
        protected bool? hasOwnWidth;
        protected bool? isNameEnabled;
        protected bool? isEmbeddedTableViewEnabled;

        /// <summary>
        /// Supplies the widget types this column may use, read through AllowedWidgetTypes.
        /// UpdateFromXml resolves WidgetType only against this list, so a type the subclass leaves
        /// out can never be imported from XML.
        /// </summary>
        public abstract IList<WidgetType>? GetAllowedWidgetTypes();

        /// <summary>
        /// Derived, not stored: there is no holder, no database column and no XML import for it. It
        /// is read through HasOwnWidth, which caches any non-null answer.
        /// </summary>
        public abstract bool? GetHasOwnWidth();

        /// <summary>
        /// Same pattern as GetHasOwnWidth, read through the cached IsNameEnabled property.
        /// </summary>
        public abstract bool? GetIsNameEnabled();

        /// <summary>
        /// Same pattern again, read through the cached IsEmbeddedTableViewEnabled property.
        /// </summary>
        public abstract bool? GetIsEmbeddedTableViewEnabled();

        /// <summary>
        /// Uses the static TableName, so every subclass reads and writes the same table.
        /// </summary>
        public override string DbTableName => TableName;

        /// <summary>
        /// Returns Name when it is set, otherwise the base text. DeepCopyFrom's progress message,
        /// DeepLoad's duration log and KeyIdMap's keys all come from this string, so a column named
        /// Price is logged and keyed as Price.
        /// </summary>
        public override string ToString()
        {
            if (Name != null)
            {
                return Name.ToString();
            }
            return base.ToString();
        }

        /// <summary>
        /// Only the exact attribute name AllowedWidgetTypes yields a new object, a fresh
        /// WidgetType. Every other name gets null, including one that differs only in letter case,
        /// because the comparison is ordinal.
        /// </summary>
        public override Abstract.Object? AddObjectFor(string attributeName)
        {
            if (attributeName == "AllowedWidgetTypes")
            {
                return NewObject<WidgetType>();
            }
            return null;
        }

        public int GetCompositionObjectsCount()
        {
            return 1;
        }

        /// <summary>
        /// Copies eighteen stored values from source, every stored value except TableView, so the
        /// copy keeps the owner it already has. Referenced objects are assigned as the same
        /// instances and are not cloned. A null source passes null to base.DeepCopyFrom and then
        /// sets all eighteen values to null.
        /// </summary>
        public virtual void DeepCopyFrom(TableViewColumn? source, ProgressObserver? progressObserver = null)
        {
            // Progress is counted before anything is copied. The message is the source's ToString
            // text, and a null source gives a null message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // Base values are copied first, before quiet mode starts, so that part runs outside
            // the quiet section below.
            base.DeepCopyFrom(source);
            // The finally block below ends quiet mode even when a setter throws part way through
            // the list, leaving the earlier values already copied.
            StartQuietMode();
            try
            {
                Entity = source?.Entity;
                Attribute = source?.Attribute;
                Name = source?.Name;
                Name_de = source?.Name_de;
                ReferencedEntity = source?.ReferencedEntity;
                EmbeddedTableView = source?.EmbeddedTableView;
                WidgetType = source?.WidgetType;
                WidgetClass = source?.WidgetClass;
                Comment = source?.Comment;
                ExampleValue = source?.ExampleValue;
                Width = source?.Width;
                FixedWidth = source?.FixedWidth;
                FormatString = source?.FormatString;
                HorizontalAlignment = source?.HorizontalAlignment;
                SortingDirection = source?.SortingDirection;
                Invisible = source?.Invisible;
                BackgroundColor = source?.BackgroundColor;
                ForegroundColor = source?.ForegroundColor;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// base.DeepLoad does the loading, and the remaining checks run inside quiet mode. The
        /// finally block ends quiet mode and logs the time since start with this column's ToString
        /// text, and it also does so when loading throws.
        /// </summary>
        public override void DeepLoad()
        {
            // Taken before base.DeepLoad so the logged duration includes the base load as well.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (Id != null)
                {
                }
                if (Loid != null)
                {
                }
                if (CreatedOn != null)
                {
                }
                if (UpdatedOn != null)
                {
                }
                if (SortKey != null)
                {
                }
                if (TableView != null)
                {
                }
                if (Entity != null)
                {
                }
                if (Attribute != null)
                {
                }
                if (Name != null)
                {
                }
                if (ReferencedEntity != null)
                {
                }
                if (EmbeddedTableView != null)
                {
                }
                if (WidgetType != null)
                {
                }
                if (WidgetClass != null)
                {
                }
                if (Comment != null)
                {
                }
                if (ExampleValue != null)
                {
                }
                if (Width != null)
                {
                }
                if (FixedWidth != null)
                {
                }
                if (FormatString != null)
                {
                }
                if (HorizontalAlignment != null)
                {
                }
                if (SortingDirection != null)
                {
                }
                if (Invisible != null)
                {
                }
                if (BackgroundColor != null)
                {
                }
                if (ForegroundColor != null)
                {
                }
            }
            finally
            {
                StopQuietMode();
                // GetCurrentMethod can return null. In that case no duration is logged, and the
                // method still finishes normally.
                MethodBase? currentMethod = MethodBase.GetCurrentMethod();
                if (currentMethod == null)
                {
                }
                else
                {
                    Log.LogDuration(currentMethod, start, ToString());
                }
            }
        }

        /// <summary>
        /// Each holder receives this object as its owner and a name that is also the column name in
        /// ColumnNames, the dictionary key in UpdateObjectFromPersistentValues, the XML element
        /// name and the update assignment name. Renaming one value means changing all of these
        /// together. The holders are get-only properties, so they can only be set here.
        /// </summary>
        protected TableViewColumnBase()
        {
            v_TableView = new ReferenceByIdValue<TableView>(this, "TableView", false, false);
            v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false, false);
            v_Attribute = new ReferenceByIdValue<Attribute>(this, "Attribute", false, false);
            v_Name = new StringValue(this, "Name", false);
            v_Name_de = new StringValue(this, "Name_de", false);
            v_ReferencedEntity = new ReferenceByIdValue<Entity>(this, "ReferencedEntity", false, false);
            v_EmbeddedTableView = new ReferenceByIdValue<TableView>(this, "EmbeddedTableView", false, false);
            v_WidgetType = new ReferenceByIdValue<WidgetType>(this, "WidgetType", false, false);
            v_WidgetClass = new StringValue(this, "WidgetClass", false);
            v_Comment = new StringValue(this, "Comment", false);
            v_ExampleValue = new StringValue(this, "ExampleValue", false);
            v_Width = new IntegerValue(this, "Width", false);
            v_FixedWidth = new BooleanValue(this, "FixedWidth", false);
            v_FormatString = new StringValue(this, "FormatString", false);
            v_HorizontalAlignment = new ReferenceByIdValue<HorizontalAlignment>(this, "HorizontalAlignment", false, false);
            v_SortingDirection = new ReferenceByIdValue<SortingDirection>(this, "SortingDirection", false, false);
            v_Invisible = new BooleanValue(this, "Invisible", false);
            v_BackgroundColor = new StringValue(this, "BackgroundColor", false);
            v_ForegroundColor = new StringValue(this, "ForegroundColor", false);
        }

        /// <summary>
        /// The owning table view; OnAmended and RefreshDynamicValues pass work on to it. Like every
        /// reference property in this class, the setter skips the holder when object.Equals finds
        /// the new object equal to the current one. Reassigning the same view therefore never
        /// reaches v_TableView.
        /// </summary>
        public TableView? TableView
        {
            get => v_TableView._Value;
            set
            {
                if (!object.Equals(v_TableView._Value, value))
                {
                    v_TableView._Value = value;
                }
            }
        }

        /// <summary>
        /// Holder behind TableView. AddUpdateCommandParameters sends its Id, the target's database
        /// key, rather than the object or its Loid.
        /// </summary>
        public ReferenceByIdValue<TableView> v_TableView { get; }

        /// <summary>
        /// Same equality-guarded setter as TableView. Exports write it as the Loid of the
        /// referenced Entity.
        /// </summary>
        public Entity? Entity
        {
            get => v_Entity._Value;
            set
            {
                if (!object.Equals(v_Entity._Value, value))
                {
                    v_Entity._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Entity> v_Entity { get; }

        /// <summary>
        /// Attribute here is the model type in this namespace, not System.Attribute. The using
        /// directives for System do not bring System.Attribute into scope by that plain name here,
        /// because this class's namespace resolves first.
        /// </summary>
        public Attribute? Attribute
        {
            get => v_Attribute._Value;
            set
            {
                if (!object.Equals(v_Attribute._Value, value))
                {
                    v_Attribute._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Attribute> v_Attribute { get; }

        /// <summary>
        /// Unlike the reference properties, the string, integer and boolean properties pass every
        /// assignment straight to their holder, with no equality check at this level. Name is also
        /// the IdentifyingAttributeName and the text ToString returns.
        /// </summary>
        public string? Name
        {
            get => v_Name._Value;
            set { v_Name._Value = value; }
        }

        public StringValue v_Name { get; }

        /// <summary>
        /// In both lightweight view exports, Name_de is copied under the same NeedsDataFor check as
        /// Name, never on its own.
        /// </summary>
        public string? Name_de
        {
            get => v_Name_de._Value;
            set { v_Name_de._Value = value; }
        }

        public StringValue v_Name_de { get; }

        /// <summary>
        /// A second Entity reference, held apart from Entity. In XML import it is resolved the same
        /// way, by Loid first and then by Name.
        /// </summary>
        public Entity? ReferencedEntity
        {
            get => v_ReferencedEntity._Value;
            set
            {
                if (!object.Equals(v_ReferencedEntity._Value, value))
                {
                    v_ReferencedEntity._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Entity> v_ReferencedEntity { get; }

        /// <summary>
        /// A second TableView reference, distinct from the owning TableView. It is not touched by
        /// OnAmended or RefreshDynamicValues, which use only TableView.
        /// </summary>
        public TableView? EmbeddedTableView
        {
            get => v_EmbeddedTableView._Value;
            set
            {
                if (!object.Equals(v_EmbeddedTableView._Value, value))
                {
                    v_EmbeddedTableView._Value = value;
                }
            }
        }

        public ReferenceByIdValue<TableView> v_EmbeddedTableView { get; }

        /// <summary>
        /// Lazy: the first read calls GetAllowedWidgetTypes and keeps the list. A null result is
        /// not kept, so a subclass that returns null is called again on every read. A cached list
        /// stays until RefreshDynamicValues clears it.
        /// </summary>
        public IList<WidgetType>? AllowedWidgetTypes => allowedWidgetTypes ?? (allowedWidgetTypes = GetAllowedWidgetTypes());

        /// <summary>
        /// Unlike the other references, XML import picks this value from AllowedWidgetTypes instead
        /// of looking it up in the database.
        /// </summary>
        public WidgetType? WidgetType
        {
            get => v_WidgetType._Value;
            set
            {
                if (!object.Equals(v_WidgetType._Value, value))
                {
                    v_WidgetType._Value = value;
                }
            }
        }

        public ReferenceByIdValue<WidgetType> v_WidgetType { get; }

        public string? WidgetClass
        {
            get => v_WidgetClass._Value;
            set { v_WidgetClass._Value = value; }
        }

        public StringValue v_WidgetClass { get; }

        public string? Comment
        {
            get => v_Comment._Value;
            set { v_Comment._Value = value; }
        }

        public StringValue v_Comment { get; }

        public string? ExampleValue
        {
            get => v_ExampleValue._Value;
            set { v_ExampleValue._Value = value; }
        }

        public StringValue v_ExampleValue { get; }

        /// <summary>
        /// Nullable. XML import parses it with the invariant culture, so the text 120 reads as 120
        /// whatever the thread culture is.
        /// </summary>
        public int? Width
        {
            get => v_Width._Value;
            set { v_Width._Value = value; }
        }

        public IntegerValue v_Width { get; }

        /// <summary>
        /// A null value means the flag is not set at all. The flag is exported as is, and no view
        /// check affects it in ToDataObject.
        /// </summary>
        public bool? FixedWidth
        {
            get => v_FixedWidth._Value;
            set { v_FixedWidth._Value = value; }
        }

        public BooleanValue v_FixedWidth { get; }

        public string? FormatString
        {
            get => v_FormatString._Value;
            set { v_FormatString._Value = value; }
        }

        public StringValue v_FormatString { get; }

        /// <summary>
        /// Stored by Id, exchanged as the Loid of a HorizontalAlignment object, and looked up by
        /// Loid then Name in XML.
        /// </summary>
        public HorizontalAlignment? HorizontalAlignment
        {
            get => v_HorizontalAlignment._Value;
            set
            {
                if (!object.Equals(v_HorizontalAlignment._Value, value))
                {
                    v_HorizontalAlignment._Value = value;
                }
            }
        }

        public ReferenceByIdValue<HorizontalAlignment> v_HorizontalAlignment { get; }

        /// <summary>
        /// Caches the subclass answer in hasOwnWidth. Only true or false is kept; a null from
        /// GetHasOwnWidth leaves the cache empty, so it is asked again on the next read. No setter
        /// writes it, and only RefreshDynamicValues clears it.
        /// </summary>
        public bool? HasOwnWidth
        {
            get
            {
                if (hasOwnWidth != null)
                {
                    return hasOwnWidth;
                }
                hasOwnWidth = GetHasOwnWidth();
                return hasOwnWidth;
            }
        }

        /// <summary>
        /// Same caching as HasOwnWidth, using isNameEnabled and GetIsNameEnabled.
        /// </summary>
        public bool? IsNameEnabled
        {
            get
            {
                if (isNameEnabled != null)
                {
                    return isNameEnabled;
                }
                isNameEnabled = GetIsNameEnabled();
                return isNameEnabled;
            }
        }

        /// <summary>
        /// Same caching as HasOwnWidth, using isEmbeddedTableViewEnabled and
        /// GetIsEmbeddedTableViewEnabled.
        /// </summary>
        public bool? IsEmbeddedTableViewEnabled
        {
            get
            {
                if (isEmbeddedTableViewEnabled != null)
                {
                    return isEmbeddedTableViewEnabled;
                }
                isEmbeddedTableViewEnabled = GetIsEmbeddedTableViewEnabled();
                return isEmbeddedTableViewEnabled;
            }
        }

        /// <summary>
        /// Another equality-guarded reference, exchanged as the Loid of a SortingDirection object.
        /// </summary>
        public SortingDirection? SortingDirection
        {
            get => v_SortingDirection._Value;
            set
            {
                if (!object.Equals(v_SortingDirection._Value, value))
                {
                    v_SortingDirection._Value = value;
                }
            }
        }

        public ReferenceByIdValue<SortingDirection> v_SortingDirection { get; }

        /// <summary>
        /// A nullable flag. XML import accepts only text that bool.Parse can read.
        /// </summary>
        public bool? Invisible
        {
            get => v_Invisible._Value;
            set { v_Invisible._Value = value; }
        }

        public BooleanValue v_Invisible { get; }

        /// <summary>
        /// Kept as free text. No format is checked here, neither on set nor on import.
        /// </summary>
        public string? BackgroundColor
        {
            get => v_BackgroundColor._Value;
            set { v_BackgroundColor._Value = value; }
        }

        public StringValue v_BackgroundColor { get; }

        public string? ForegroundColor
        {
            get => v_ForegroundColor._Value;
            set { v_ForegroundColor._Value = value; }
        }

        public StringValue v_ForegroundColor { get; }

        /// <summary>
        /// After the base handling, passes the notice on to the owning TableView when there is one.
        /// A column without a TableView stops at the base call.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            TableView?.OnAmended();
        }

        /// <summary>
        /// Returns true as soon as the base or any of the nineteen holders reports a change. The
        /// checks stop at the first hit, so later holders are not asked. A newly added stored value
        /// needs its own check here, or its changes are not counted.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
            {
                return true;
            }
            if (v_TableView.IsAmended())
            {
                return true;
            }
            if (v_Entity.IsAmended())
            {
                return true;
            }
            if (v_Attribute.IsAmended())
            {
                return true;
            }
            if (v_Name.IsAmended())
            {
                return true;
            }
            if (v_Name_de.IsAmended())
            {
                return true;
            }
            if (v_ReferencedEntity.IsAmended())
            {
                return true;
            }
            if (v_EmbeddedTableView.IsAmended())
            {
                return true;
            }
            if (v_WidgetType.IsAmended())
            {
                return true;
            }
            if (v_WidgetClass.IsAmended())
            {
                return true;
            }
            if (v_Comment.IsAmended())
            {
                return true;
            }
            if (v_ExampleValue.IsAmended())
            {
                return true;
            }
            if (v_Width.IsAmended())
            {
                return true;
            }
            if (v_FixedWidth.IsAmended())
            {
                return true;
            }
            if (v_FormatString.IsAmended())
            {
                return true;
            }
            if (v_HorizontalAlignment.IsAmended())
            {
                return true;
            }
            if (v_SortingDirection.IsAmended())
            {
                return true;
            }
            if (v_Invisible.IsAmended())
            {
                return true;
            }
            if (v_BackgroundColor.IsAmended())
            {
                return true;
            }
            if (v_ForegroundColor.IsAmended())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reinits each of the nineteen holders after the base. A holder missing from this list
        /// would keep its previous state across a reinit.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_TableView.Reinit();
            v_Entity.Reinit();
            v_Attribute.Reinit();
            v_Name.Reinit();
            v_Name_de.Reinit();
            v_ReferencedEntity.Reinit();
            v_EmbeddedTableView.Reinit();
            v_WidgetType.Reinit();
            v_WidgetClass.Reinit();
            v_Comment.Reinit();
            v_ExampleValue.Reinit();
            v_Width.Reinit();
            v_FixedWidth.Reinit();
            v_FormatString.Reinit();
            v_HorizontalAlignment.Reinit();
            v_SortingDirection.Reinit();
            v_Invisible.Reinit();
            v_BackgroundColor.Reinit();
            v_ForegroundColor.Reinit();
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

        /// <summary>
        /// Drops the four cached derived values so the next read calls the abstract getters again,
        /// then refreshes the owning table view. default is null for each of these nullable fields.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            allowedWidgetTypes = default;
            hasOwnWidth = default;
            isNameEnabled = default;
            isEmbeddedTableViewEnabled = default;
            TableView?.Refresh();
        }

        /// <summary>
        /// Takes values from a row dictionary keyed by column name. Only keys that are present are
        /// assigned, so a dictionary holding only Name changes Name and leaves the other eighteen
        /// values as they were. Each value is assigned quietly, together with its key name.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("TableView"))
            {
                v_TableView.AssignValueQuietly(value["TableView"], "TableView");
            }
            if (value.ContainsKey("Entity"))
            {
                v_Entity.AssignValueQuietly(value["Entity"], "Entity");
            }
            if (value.ContainsKey("Attribute"))
            {
                v_Attribute.AssignValueQuietly(value["Attribute"], "Attribute");
            }
            if (value.ContainsKey("Name"))
            {
                v_Name.AssignValueQuietly(value["Name"], "Name");
            }
            if (value.ContainsKey("Name_de"))
            {
                v_Name_de.AssignValueQuietly(value["Name_de"], "Name_de");
            }
            if (value.ContainsKey("ReferencedEntity"))
            {
                v_ReferencedEntity.AssignValueQuietly(value["ReferencedEntity"], "ReferencedEntity");
            }
            if (value.ContainsKey("EmbeddedTableView"))
            {
                v_EmbeddedTableView.AssignValueQuietly(value["EmbeddedTableView"], "EmbeddedTableView");
            }
            if (value.ContainsKey("WidgetType"))
            {
                v_WidgetType.AssignValueQuietly(value["WidgetType"], "WidgetType");
            }
            if (value.ContainsKey("WidgetClass"))
            {
                v_WidgetClass.AssignValueQuietly(value["WidgetClass"], "WidgetClass");
            }
            if (value.ContainsKey("Comment"))
            {
                v_Comment.AssignValueQuietly(value["Comment"], "Comment");
            }
            if (value.ContainsKey("ExampleValue"))
            {
                v_ExampleValue.AssignValueQuietly(value["ExampleValue"], "ExampleValue");
            }
            if (value.ContainsKey("Width"))
            {
                v_Width.AssignValueQuietly(value["Width"], "Width");
            }
            if (value.ContainsKey("FixedWidth"))
            {
                v_FixedWidth.AssignValueQuietly(value["FixedWidth"], "FixedWidth");
            }
            if (value.ContainsKey("FormatString"))
            {
                v_FormatString.AssignValueQuietly(value["FormatString"], "FormatString");
            }
            if (value.ContainsKey("HorizontalAlignment"))
            {
                v_HorizontalAlignment.AssignValueQuietly(value["HorizontalAlignment"], "HorizontalAlignment");
            }
            if (value.ContainsKey("SortingDirection"))
            {
                v_SortingDirection.AssignValueQuietly(value["SortingDirection"], "SortingDirection");
            }
            if (value.ContainsKey("Invisible"))
            {
                v_Invisible.AssignValueQuietly(value["Invisible"], "Invisible");
            }
            if (value.ContainsKey("BackgroundColor"))
            {
                v_BackgroundColor.AssignValueQuietly(value["BackgroundColor"], "BackgroundColor");
            }
            if (value.ContainsKey("ForegroundColor"))
            {
                v_ForegroundColor.AssignValueQuietly(value["ForegroundColor"], "ForegroundColor");
            }
        }

        /// <summary>
        /// Adds one assignment per stored column after the base ones. These nineteen names, in this
        /// order, match ColumnNames after its first five entries. They must stay in step with
        /// AddUpdateCommandParameters, which adds a parameter under each of the same names.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "TableView");
            AddUpdateAssignment(assignments, "Entity");
            AddUpdateAssignment(assignments, "Attribute");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "Name_de");
            AddUpdateAssignment(assignments, "ReferencedEntity");
            AddUpdateAssignment(assignments, "EmbeddedTableView");
            AddUpdateAssignment(assignments, "WidgetType");
            AddUpdateAssignment(assignments, "WidgetClass");
            AddUpdateAssignment(assignments, "Comment");
            AddUpdateAssignment(assignments, "ExampleValue");
            AddUpdateAssignment(assignments, "Width");
            AddUpdateAssignment(assignments, "FixedWidth");
            AddUpdateAssignment(assignments, "FormatString");
            AddUpdateAssignment(assignments, "HorizontalAlignment");
            AddUpdateAssignment(assignments, "SortingDirection");
            AddUpdateAssignment(assignments, "Invisible");
            AddUpdateAssignment(assignments, "BackgroundColor");
            AddUpdateAssignment(assignments, "ForegroundColor");
        }

        /// <summary>
        /// Reference columns get the holder's Id, the target's database key, while plain values
        /// pass the property itself. The parameter names repeat those in AddUpdateAssignments one
        /// for one.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "TableView", v_TableView.Id);
            AddDbParameter(parameters, "Entity", v_Entity.Id);
            AddDbParameter(parameters, "Attribute", v_Attribute.Id);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "Name_de", Name_de);
            AddDbParameter(parameters, "ReferencedEntity", v_ReferencedEntity.Id);
            AddDbParameter(parameters, "EmbeddedTableView", v_EmbeddedTableView.Id);
            AddDbParameter(parameters, "WidgetType", v_WidgetType.Id);
            AddDbParameter(parameters, "WidgetClass", WidgetClass);
            AddDbParameter(parameters, "Comment", Comment);
            AddDbParameter(parameters, "ExampleValue", ExampleValue);
            AddDbParameter(parameters, "Width", Width);
            AddDbParameter(parameters, "FixedWidth", FixedWidth);
            AddDbParameter(parameters, "FormatString", FormatString);
            AddDbParameter(parameters, "HorizontalAlignment", v_HorizontalAlignment.Id);
            AddDbParameter(parameters, "SortingDirection", v_SortingDirection.Id);
            AddDbParameter(parameters, "Invisible", Invisible);
            AddDbParameter(parameters, "BackgroundColor", BackgroundColor);
            AddDbParameter(parameters, "ForegroundColor", ForegroundColor);
        }

        /// <summary>
        /// Reads one child element per stored value, all in quiet mode. Elements with any other
        /// name, including the four derived ones that WriteXml emits, fall through the switch and
        /// are ignored. ExecuteSubsequentTasks runs once after all children are read, and quiet
        /// mode ends in finally even when parsing throws.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    string? innerText = childNode.InnerText;
                    // Null when the child has no Loid attribute or no attribute collection. Every
                    // reference case below depends on this value.
                    string? loidAttribute = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            {
                                // A non-empty Loid element replaces the Loid and writes the object
                                // to the database at once, before any later elements are applied.
                                // Empty text sets the Loid to null, and a malformed GUID throws
                                // FormatException.
                                Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : null;
                                UpdateObjectInDatabase();
                                break;
                            }
                        case "TableView":
                            {
                                // The Loid attribute is tried first, and only if no object has
                                // that Loid is Name matched against the inner text. The name
                                // fallback sits inside the Loid branch, so an element without a
                                // Loid attribute clears the reference even if its text names an
                                // object. Guid.Parse throws on a malformed attribute.
                                TableView = !string.IsNullOrEmpty(loidAttribute) ? (ObjectByValue<TableView>("Loid", new Guid?(Guid.Parse(loidAttribute))) ?? ObjectByValue<TableView>("Name", innerText)) : null;
                                break;
                            }
                        case "Entity":
                            {
                                Entity = !string.IsNullOrEmpty(loidAttribute) ? (ObjectByValue<Entity>("Loid", new Guid?(Guid.Parse(loidAttribute))) ?? ObjectByValue<Entity>("Name", innerText)) : null;
                                break;
                            }
                        case "Attribute":
                            {
                                Attribute = !string.IsNullOrEmpty(loidAttribute) ? (ObjectByValue<Attribute>("Loid", new Guid?(Guid.Parse(loidAttribute))) ?? ObjectByValue<Attribute>("Name", innerText)) : null;
                                break;
                            }
                        case "Name":
                            {
                                // String elements take the inner text as it is, so an empty
                                // element sets an empty string rather than null.
                                Name = innerText;
                                break;
                            }
                        case "Name_de":
                            {
                                Name_de = innerText;
                                break;
                            }
                        case "ReferencedEntity":
                            {
                                ReferencedEntity = !string.IsNullOrEmpty(loidAttribute) ? (ObjectByValue<Entity>("Loid", new Guid?(Guid.Parse(loidAttribute))) ?? ObjectByValue<Entity>("Name", innerText)) : null;
                                break;
                            }
                        case "EmbeddedTableView":
                            {
                                EmbeddedTableView = !string.IsNullOrEmpty(loidAttribute) ? (ObjectByValue<TableView>("Loid", new Guid?(Guid.Parse(loidAttribute))) ?? ObjectByValue<TableView>("Name", innerText)) : null;
                                break;
                            }
                        case "WidgetType":
                            {
                                // Searches only AllowedWidgetTypes, first by Loid and then by
                                // Fullname equal to the inner text. If the list is null or nothing
                                // matches, WidgetType becomes null. Reading AllowedWidgetTypes
                                // here may call GetAllowedWidgetTypes for the first time.
                                WidgetType = !string.IsNullOrEmpty(loidAttribute) ? (AllowedWidgetTypes?.FirstOrDefault(x => object.Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedWidgetTypes?.FirstOrDefault(x => object.Equals(x.Fullname, innerText))) : null;
                                break;
                            }
                        case "WidgetClass":
                            {
                                WidgetClass = innerText;
                                break;
                            }
                        case "Comment":
                            {
                                Comment = innerText;
                                break;
                            }
                        case "ExampleValue":
                            {
                                ExampleValue = innerText;
                                break;
                            }
                        case "Width":
                            {
                                // Empty text gives null. int.Parse throws on text such as 12.5 and
                                // on numbers outside the int range, and the exception leaves the
                                // loop.
                                Width = !string.IsNullOrEmpty(innerText) ? int.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture) : null;
                                break;
                            }
                        case "FixedWidth":
                            {
                                // bool.Parse accepts true or false in any letter case, with
                                // surrounding white space. Text such as 1 or yes throws
                                // FormatException.
                                FixedWidth = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : null;
                                break;
                            }
                        case "FormatString":
                            {
                                FormatString = innerText;
                                break;
                            }
                        case "HorizontalAlignment":
                            {
                                HorizontalAlignment = !string.IsNullOrEmpty(loidAttribute) ? (ObjectByValue<HorizontalAlignment>("Loid", new Guid?(Guid.Parse(loidAttribute))) ?? ObjectByValue<HorizontalAlignment>("Name", innerText)) : null;
                                break;
                            }
                        case "SortingDirection":
                            {
                                SortingDirection = !string.IsNullOrEmpty(loidAttribute) ? (ObjectByValue<SortingDirection>("Loid", new Guid?(Guid.Parse(loidAttribute))) ?? ObjectByValue<SortingDirection>("Name", innerText)) : null;
                                break;
                            }
                        case "Invisible":
                            {
                                Invisible = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : null;
                                break;
                            }
                        case "BackgroundColor":
                            {
                                BackgroundColor = innerText;
                                break;
                            }
                        case "ForegroundColor":
                            {
                                ForegroundColor = innerText;
                                break;
                            }
                    }
                }
                // Runs only after every child has been applied, and still inside quiet mode.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Writes the base elements, then one element per value in a fixed order. Besides the
        /// nineteen stored values it writes AllowedWidgetTypes and the three derived flags. Reading
        /// them computes and caches them if needed, and UpdateFromXml reads none of these four
        /// back.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("TableView", TableView);
            writer.WriteElement("Entity", Entity);
            writer.WriteElement("Attribute", Attribute);
            writer.WriteElement("Name", Name);
            writer.WriteElement("Name_de", Name_de);
            writer.WriteElement("ReferencedEntity", ReferencedEntity);
            writer.WriteElement("EmbeddedTableView", EmbeddedTableView);
            // Converted to an array of Abstract.Object for WriteElement. A null list is passed on
            // as null.
            writer.WriteElement("AllowedWidgetTypes", AllowedWidgetTypes?.Select<WidgetType, Abstract.Object>(x => x).ToArray());
            writer.WriteElement("WidgetType", WidgetType);
            writer.WriteElement("WidgetClass", WidgetClass);
            writer.WriteElement("Comment", Comment);
            writer.WriteElement("ExampleValue", ExampleValue);
            writer.WriteElement("Width", Width);
            writer.WriteElement("FixedWidth", FixedWidth);
            writer.WriteElement("FormatString", FormatString);
            writer.WriteElement("HorizontalAlignment", HorizontalAlignment);
            writer.WriteElement("HasOwnWidth", HasOwnWidth);
            writer.WriteElement("IsNameEnabled", IsNameEnabled);
            writer.WriteElement("IsEmbeddedTableViewEnabled", IsEmbeddedTableViewEnabled);
            writer.WriteElement("SortingDirection", SortingDirection);
            writer.WriteElement("Invisible", Invisible);
            writer.WriteElement("BackgroundColor", BackgroundColor);
            writer.WriteElement("ForegroundColor", ForegroundColor);
        }

        /// <summary>
        /// Builds a data object holding only what the form view with formViewLoid needs. Id, Loid,
        /// CreatedOn, UpdatedOn and SortKey are always set. Every other value is copied only when
        /// formView.NeedsDataFor accepts the attribute carrying the matching fixed Loid.
        /// </summary>
        public DataObjects.TableViewColumn ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // Looked up in the model database, whatever database this column itself came from.
            FormView formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            DataObjects.TableViewColumn tableViewColumnLight = new DataObjects.TableViewColumn
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            // When no form view has that Loid, only the five identity fields are returned.
            if (formView == null)
            {
                return tableViewColumnLight;
            }
            // Attributes of the entity with this fixed Loid, read from the model database. If the
            // entity is missing or has no attributes, only the identity fields come back. Each
            // block below picks one attribute from this list by its own fixed Loid.
            IList<Attribute>? tableViewColumnAttributes = EntityBase.ObjectByLoid(new Guid("4d023082-02ce-4665-bf0f-e8c41f707cab"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (tableViewColumnAttributes == null || !tableViewColumnAttributes.Any())
            {
                return tableViewColumnLight;
            }
            // FirstOrDefault gives null when no attribute carries this Loid, and that null goes to
            // NeedsDataFor as it is. The list is scanned again for each of the twenty-two checks
            // in this method.
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("a1e4d5ff-939e-4d3b-bf27-0aebca9b6b26")))))
            {
                // References travel as the target's Loid; an unset reference gives null.
                tableViewColumnLight.TableView = TableView?.Loid;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("20266c3a-c38f-43b8-8206-6a761c5acb3c")))))
            {
                tableViewColumnLight.Entity = Entity?.Loid;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("d3d75757-bcd6-4482-93a8-806f1d7f53cf")))))
            {
                tableViewColumnLight.Attribute = Attribute?.Loid;
            }
            // One check governs both Name and Name_de.
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("9d7377b6-7da7-40bd-b455-a5c464e209f4")))))
            {
                tableViewColumnLight.Name = Name;
                tableViewColumnLight.Name_de = Name_de;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("84a08efc-1577-469b-9a7e-a4de6f13ea2f")))))
            {
                tableViewColumnLight.ReferencedEntity = ReferencedEntity?.Loid;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("1da4fa51-c698-4674-9f06-195194694d67")))))
            {
                tableViewColumnLight.EmbeddedTableView = EmbeddedTableView?.Loid;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("5d0595c7-7703-4206-a24b-78785aca78ce")))))
            {
                // Widget types without a Loid are dropped first, which is what makes the cast to
                // Guid succeed for the rest. Reading AllowedWidgetTypes may call the subclass
                // getter.
                tableViewColumnLight.AllowedWidgetTypes = AllowedWidgetTypes?.Where(x => x.Loid != null)?.Select(x => (Guid)x.Loid)?.ToList();
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("4b7d91c2-266c-4c4b-b86c-c4636c5b157b")))))
            {
                tableViewColumnLight.WidgetType = WidgetType?.Loid;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("edeaa039-57c0-45bf-a6ba-845bacff4a71")))))
            {
                tableViewColumnLight.WidgetClass = WidgetClass;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("944a58e8-e38d-42c9-96d3-b31e2066254b")))))
            {
                tableViewColumnLight.Comment = Comment;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("8dab417c-1353-46ed-9c8e-8b3f44f36a7e")))))
            {
                tableViewColumnLight.ExampleValue = ExampleValue;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("590a3f44-caf9-47dc-b2bb-28250ac55f9d")))))
            {
                tableViewColumnLight.Width = Width;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("afdc6c1a-bb12-4f4a-8671-9d91b5ef1098")))))
            {
                tableViewColumnLight.FixedWidth = FixedWidth;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("ac4f870c-465b-40d1-a0e4-1053f5b60ffe")))))
            {
                tableViewColumnLight.FormatString = FormatString;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("10dc8e18-1cf4-461c-8caf-c8cee90ec77c")))))
            {
                tableViewColumnLight.HorizontalAlignment = HorizontalAlignment?.Loid;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("51a03524-2e81-4784-adab-bb1eb772252a")))))
            {
                // Reading a derived flag here computes and caches it if it is not cached yet; the
                // same holds for the next two checks.
                tableViewColumnLight.HasOwnWidth = HasOwnWidth;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("fec96815-4a7c-42ff-982b-eaba28123b78")))))
            {
                tableViewColumnLight.IsNameEnabled = IsNameEnabled;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("520bd9f0-e1e4-45c8-b25b-f912a0d12cd9")))))
            {
                tableViewColumnLight.IsEmbeddedTableViewEnabled = IsEmbeddedTableViewEnabled;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("b826f29d-317d-44cb-b8f1-d71d10028ede")))))
            {
                tableViewColumnLight.SortingDirection = SortingDirection?.Loid;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("5546f739-1841-4709-8df0-7a31844a9915")))))
            {
                tableViewColumnLight.Invisible = Invisible;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("25035cd6-333e-4d01-8196-e705235f60ef")))))
            {
                tableViewColumnLight.BackgroundColor = BackgroundColor;
            }
            if (formView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("fe3e6421-64fa-49f3-892d-9fefaef06f63")))))
            {
                tableViewColumnLight.ForegroundColor = ForegroundColor;
            }
            return tableViewColumnLight;
        }

        /// <summary>
        /// Does the same field-by-field filtering as the form view variant, with the same fixed
        /// Loids. Here the gate is the table view with tableViewLoid, which can be any table view
        /// and not only this column's own TableView.
        /// </summary>
        public DataObjects.TableViewColumn ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            // Also read from the model database. When it is missing, only the identity fields are
            // returned.
            TableView tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            DataObjects.TableViewColumn tableViewColumnLight = new DataObjects.TableViewColumn
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            if (tableView == null)
            {
                return tableViewColumnLight;
            }
            IList<Attribute>? tableViewColumnAttributes = EntityBase.ObjectByLoid(new Guid("4d023082-02ce-4665-bf0f-e8c41f707cab"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (tableViewColumnAttributes == null || !tableViewColumnAttributes.Any())
            {
                return tableViewColumnLight;
            }
            // From here on NeedsDataFor is asked on the table view, and each attribute is chosen
            // exactly as in the form view variant.
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("a1e4d5ff-939e-4d3b-bf27-0aebca9b6b26")))))
            {
                tableViewColumnLight.TableView = TableView?.Loid;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("20266c3a-c38f-43b8-8206-6a761c5acb3c")))))
            {
                tableViewColumnLight.Entity = Entity?.Loid;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("d3d75757-bcd6-4482-93a8-806f1d7f53cf")))))
            {
                tableViewColumnLight.Attribute = Attribute?.Loid;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("9d7377b6-7da7-40bd-b455-a5c464e209f4")))))
            {
                tableViewColumnLight.Name = Name;
                tableViewColumnLight.Name_de = Name_de;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("84a08efc-1577-469b-9a7e-a4de6f13ea2f")))))
            {
                tableViewColumnLight.ReferencedEntity = ReferencedEntity?.Loid;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("1da4fa51-c698-4674-9f06-195194694d67")))))
            {
                tableViewColumnLight.EmbeddedTableView = EmbeddedTableView?.Loid;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("5d0595c7-7703-4206-a24b-78785aca78ce")))))
            {
                // Same Loid filter as in the form view variant, so the cast to Guid only sees
                // non-null Loids.
                tableViewColumnLight.AllowedWidgetTypes = AllowedWidgetTypes?.Where(x => x.Loid != null)?.Select(x => (Guid)x.Loid)?.ToList();
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("4b7d91c2-266c-4c4b-b86c-c4636c5b157b")))))
            {
                tableViewColumnLight.WidgetType = WidgetType?.Loid;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("edeaa039-57c0-45bf-a6ba-845bacff4a71")))))
            {
                tableViewColumnLight.WidgetClass = WidgetClass;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("944a58e8-e38d-42c9-96d3-b31e2066254b")))))
            {
                tableViewColumnLight.Comment = Comment;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("8dab417c-1353-46ed-9c8e-8b3f44f36a7e")))))
            {
                tableViewColumnLight.ExampleValue = ExampleValue;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("590a3f44-caf9-47dc-b2bb-28250ac55f9d")))))
            {
                tableViewColumnLight.Width = Width;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("afdc6c1a-bb12-4f4a-8671-9d91b5ef1098")))))
            {
                tableViewColumnLight.FixedWidth = FixedWidth;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("ac4f870c-465b-40d1-a0e4-1053f5b60ffe")))))
            {
                tableViewColumnLight.FormatString = FormatString;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("10dc8e18-1cf4-461c-8caf-c8cee90ec77c")))))
            {
                tableViewColumnLight.HorizontalAlignment = HorizontalAlignment?.Loid;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("51a03524-2e81-4784-adab-bb1eb772252a")))))
            {
                tableViewColumnLight.HasOwnWidth = HasOwnWidth;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("fec96815-4a7c-42ff-982b-eaba28123b78")))))
            {
                tableViewColumnLight.IsNameEnabled = IsNameEnabled;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("520bd9f0-e1e4-45c8-b25b-f912a0d12cd9")))))
            {
                tableViewColumnLight.IsEmbeddedTableViewEnabled = IsEmbeddedTableViewEnabled;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("b826f29d-317d-44cb-b8f1-d71d10028ede")))))
            {
                tableViewColumnLight.SortingDirection = SortingDirection?.Loid;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("5546f739-1841-4709-8df0-7a31844a9915")))))
            {
                tableViewColumnLight.Invisible = Invisible;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("25035cd6-333e-4d01-8196-e705235f60ef")))))
            {
                tableViewColumnLight.BackgroundColor = BackgroundColor;
            }
            if (tableView.NeedsDataFor(tableViewColumnAttributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("fe3e6421-64fa-49f3-892d-9fefaef06f63")))))
            {
                tableViewColumnLight.ForegroundColor = ForegroundColor;
            }
            return tableViewColumnLight;
        }

        /// <summary>
        /// Carries the identity fields and both names only, with no references, no derived values
        /// and no view checks. ToDataObject is the full form.
        /// </summary>
        public DataObjects.TableViewColumn ToLightWeightDataObject()
        {
            DataObjects.TableViewColumn dataObject = new DataObjects.TableViewColumn();
            dataObject.Id = Id;
            dataObject.Loid = Loid;
            dataObject.CreatedOn = CreatedOn;
            dataObject.UpdatedOn = UpdatedOn;
            dataObject.SortKey = SortKey;
            dataObject.Name = Name;
            dataObject.Name_de = Name_de;
            return dataObject;
        }

        /// <summary>
        /// Full export with no view filtering. References become Loids, AllowedWidgetTypes becomes
        /// a list of Loids without null entries, and the three derived flags are computed if they
        /// are not cached.
        /// </summary>
        public DataObjects.TableViewColumn ToDataObject()
        {
            DataObjects.TableViewColumn dataObject = new DataObjects.TableViewColumn();
            dataObject.Id = Id;
            dataObject.Loid = Loid;
            dataObject.CreatedOn = CreatedOn;
            dataObject.UpdatedOn = UpdatedOn;
            dataObject.SortKey = SortKey;
            dataObject.TableView = TableView?.Loid;
            dataObject.Entity = Entity?.Loid;
            dataObject.Attribute = Attribute?.Loid;
            dataObject.Name = Name;
            dataObject.Name_de = Name_de;
            dataObject.ReferencedEntity = ReferencedEntity?.Loid;
            dataObject.EmbeddedTableView = EmbeddedTableView?.Loid;
            // The first call may run GetAllowedWidgetTypes. A null list exports as null, not as an
            // empty list.
            dataObject.AllowedWidgetTypes = AllowedWidgetTypes?.Where(x => x.Loid != null)?.Select(x => (Guid)x.Loid)?.ToList();
            dataObject.WidgetType = WidgetType?.Loid;
            dataObject.WidgetClass = WidgetClass;
            dataObject.Comment = Comment;
            dataObject.ExampleValue = ExampleValue;
            dataObject.Width = Width;
            dataObject.FixedWidth = FixedWidth;
            dataObject.FormatString = FormatString;
            dataObject.HorizontalAlignment = HorizontalAlignment?.Loid;
            // These three are computed values. The data object receives them, but
            // UpdateFromDataObject does not take them back.
            dataObject.HasOwnWidth = HasOwnWidth;
            dataObject.IsNameEnabled = IsNameEnabled;
            dataObject.IsEmbeddedTableViewEnabled = IsEmbeddedTableViewEnabled;
            dataObject.SortingDirection = SortingDirection?.Loid;
            dataObject.Invisible = Invisible;
            dataObject.BackgroundColor = BackgroundColor;
            dataObject.ForegroundColor = ForegroundColor;
            return dataObject;
        }

        /// <summary>
        /// Applies a data object in batch mode, which StopBatchMode ends in finally even when a
        /// lookup throws. Every field other than Loid, CreatedOn and UpdatedOn is overwritten, so a
        /// null in from clears it. Id, SortKey, AllowedWidgetTypes and the derived flags in from
        /// are not applied.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.TableViewColumn from)
        {
            StartBatchMode();
            try
            {
                // ?? keeps the current Loid when from has none, so a data object built without a
                // Loid does not erase this object's identity. The same holds for the next two
                // lines.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                // References are looked up by the Loid held in from, through ObjectByLoid with
                // null settings.
                TableView = ObjectByLoid<TableView>(from.TableView, null);
                Entity = ObjectByLoid<Entity>(from.Entity, null);
                Attribute = ObjectByLoid<Attribute>(from.Attribute, null);
                Name = from.Name;
                Name_de = from.Name_de;
                ReferencedEntity = ObjectByLoid<Entity>(from.ReferencedEntity, null);
                EmbeddedTableView = ObjectByLoid<TableView>(from.EmbeddedTableView, null);
                WidgetType = ObjectByLoid<WidgetType>(from.WidgetType, null);
                WidgetClass = from.WidgetClass;
                Comment = from.Comment;
                ExampleValue = from.ExampleValue;
                Width = from.Width;
                FixedWidth = from.FixedWidth;
                FormatString = from.FormatString;
                HorizontalAlignment = ObjectByLoid<HorizontalAlignment>(from.HorizontalAlignment, null);
                SortingDirection = ObjectByLoid<SortingDirection>(from.SortingDirection, null);
                Invisible = from.Invisible;
                BackgroundColor = from.BackgroundColor;
                ForegroundColor = from.ForegroundColor;
            }
            finally
            {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Parses JSON into a data object; null or empty input gives null. Reference fields are
        /// read from keys with a Loid suffix, such as TableViewLoid for TableView, while plain
        /// values use the property name. Id, AllowedWidgetTypes and the derived flags are not read.
        /// </summary>
        public static DataObjects.TableViewColumn? Deserialize(string? json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                using JsonDocument jsonDocument = JsonDocument.Parse(json);
                // The document is disposed when the try block ends, after every value has been
                // copied out of root into the data object.
                JsonElement root = jsonDocument.RootElement;
                DataObjects.TableViewColumn dataObjectTableViewColumn = new DataObjects.TableViewColumn
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    TableView = root.GetGuidValue("TableViewLoid"),
                    Entity = root.GetGuidValue("EntityLoid"),
                    Attribute = root.GetGuidValue("AttributeLoid"),
                    Name = root.GetStringValue("Name"),
                    Name_de = root.GetStringValue("Name_de"),
                    ReferencedEntity = root.GetGuidValue("ReferencedEntityLoid"),
                    EmbeddedTableView = root.GetGuidValue("EmbeddedTableViewLoid"),
                    WidgetType = root.GetGuidValue("WidgetTypeLoid"),
                    WidgetClass = root.GetStringValue("WidgetClass"),
                    Comment = root.GetStringValue("Comment"),
                    ExampleValue = root.GetStringValue("ExampleValue"),
                    Width = root.GetIntegerValue("Width"),
                    FixedWidth = root.GetBooleanValue("FixedWidth"),
                    FormatString = root.GetStringValue("FormatString"),
                    HorizontalAlignment = root.GetGuidValue("HorizontalAlignmentLoid"),
                    SortingDirection = root.GetGuidValue("SortingDirectionLoid"),
                    Invisible = root.GetBooleanValue("Invisible"),
                    BackgroundColor = root.GetStringValue("BackgroundColor"),
                    ForegroundColor = root.GetStringValue("ForegroundColor")
                };
                return dataObjectTableViewColumn;
            }
            catch (Exception e)
            {
                // Any exception, such as one from malformed JSON, ends up here. The method logs it
                // with the raw input and returns null instead of throwing.
                MethodBase? currentMethod = MethodBase.GetCurrentMethod();
                // The message joins the method's full name, the literal word json and the input
                // text.
                Log.Error(e, $"{(currentMethod == null ? null : currentMethod.Fullname())}, {"json"}: {json}");
                return null;
            }
        }

        public override string EntityName => "table view column";

        /// <summary>
        /// nameof yields the text TableViewColumn, the same text as TableName.
        /// </summary>
        public override string EntityTechnicalName => nameof(TableViewColumn);

        public override bool IsModelData => false;

        public static readonly string TableName = "TableViewColumn";
        /// <summary>
        /// Twenty-four columns: Id, Loid, CreatedOn, UpdatedOn and SortKey first, then the nineteen
        /// stored values in the order AddUpdateAssignments uses. GetColumnNamesAsString builds its
        /// select lists from this array.
        /// </summary>
        public static readonly string[] ColumnNames = new[]
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "TableView", "Entity", "Attribute", "Name", "Name_de", "ReferencedEntity", "EmbeddedTableView", "WidgetType", "WidgetClass", "Comment", "ExampleValue", "Width", "FixedWidth", "FormatString", "HorizontalAlignment", "SortingDirection", "Invisible", "BackgroundColor", "ForegroundColor"
        };
        /// <summary>
        /// Holds the same entries in the same order as ColumnNames.
        /// </summary>
        public static readonly string[] AllColumnNames = new[]
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "TableView", "Entity", "Attribute", "Name", "Name_de", "ReferencedEntity", "EmbeddedTableView", "WidgetType", "WidgetClass", "Comment", "ExampleValue", "Width", "FixedWidth", "FormatString", "HorizontalAlignment", "SortingDirection", "Invisible", "BackgroundColor", "ForegroundColor"
        };
        public static readonly string[] CompositionPropertyNames = new string[0];
        /// <summary>
        /// Name is the identifying attribute, and it is also the text ToString shows.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";

        /// <summary>
        /// Prefixes and brackets each column name. For prefix x it gives x.[Id], x.[Loid] and so on
        /// through x.[ForegroundColor], joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static TableViewColumn NewObject()
        {
            return NewObject<TableViewColumn>();
        }

        /// <summary>
        /// Maps a display key to the database Id. Without inverseAttributeName all columns are
        /// used; otherwise only those whose named column equals the target's Id. Objects without an
        /// Id are skipped. A column named Price gets the key Price, a space, then
        /// v_Id.ToTechnicalString().
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
        {
            // A null target, or one that is not an Abstract.Object, gives a null Id, and the
            // filter then compares against null.
            int? inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            return
                (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<TableViewColumn>()
                    : ObjectsByValue<TableViewColumn>(inverseAttributeName!, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id!);
        }

        public static IList<TableViewColumn> AllObjects(DatabaseSettings? settings = null)
        {
            return AllObjects<TableViewColumn>(settings);
        }

        /// <summary>
        /// Returns at most ten rows per call, ordered by UpdatedOn and then Id. additionalJoins
        /// goes in after the alias x and additionalConditions after where 1=1, both as raw SQL, so
        /// conditions must begin with and. The knownUpTo pair goes to GetKnownUpToSqlCondition with
        /// the same alias.
        /// </summary>
        public static IList<TableViewColumn> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            return ObjectsUsingSql<TableViewColumn>($@"select top 10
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

        public static TableViewColumn? ObjectById(int? id, DatabaseSettings? settings = null)
        {
            return ObjectById<TableViewColumn>(id, settings);
        }

        public static TableViewColumn? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
        {
            return ObjectByLoid<TableViewColumn>(loid, settings);
        }

        public static TableViewColumn OwnObject()
        {
            return OwnObject<TableViewColumn>(null);
        }

        /// <summary>
        /// This and the next five overloads pass straight to the generic ObjectsByValue. The static
        /// type of value picks which overload runs.
        /// </summary>
        public static IList<TableViewColumn> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<TableViewColumn>(columnName, value);
        }

        public static IList<TableViewColumn> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<TableViewColumn>(columnName, value);
        }

        public static IList<TableViewColumn> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<TableViewColumn>(columnName, value);
        }

        public static IList<TableViewColumn> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<TableViewColumn>(columnName, value);
        }

        public static IList<TableViewColumn> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<TableViewColumn>(columnName, value);
        }

        public static IList<TableViewColumn> ObjectsByValue(string columnName, string? value)
        {
            return ObjectsByValue<TableViewColumn>(columnName, value);
        }

        public static IList<TableViewColumn> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
        {
            return ObjectsUsingSql<TableViewColumn>(sql, settings);
        }

        /// <summary>
        /// value is used only when it is a string. Any other type, an int for example, becomes null
        /// inside the LikeCondition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object? value)
        {
            return BuildSelectStatement(typeof(TableViewColumn), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds an equality filter on one named column, with value passed through as an object.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object? value)
        {
            return BuildSelectStatement(typeof(TableViewColumn), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition? condition)
        {
            return BuildSelectStatement(typeof(TableViewColumn), condition, (OrderByColumn?)null, false);
        }

        public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns)
        {
            return BuildSelectStatement(typeof(TableViewColumn), condition, orderByColumns, null);
        }

        /// <summary>
        /// A single order column is wrapped in a one-element array. A null order column stays null
        /// rather than becoming an empty array.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns, string? name)
        {
            return BuildSelectStatement(typeof(TableViewColumn), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns)
        {
            return BuildSelectStatement(typeof(TableViewColumn), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql)
        {
            return BuildSelectStatement(typeof(TableViewColumn), condition, orderByColumns, tableNameInSql);
        }
    }
}
