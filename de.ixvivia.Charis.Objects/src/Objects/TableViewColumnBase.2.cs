using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Values.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;



namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// This class provides the basic implementation of the Object TableViewColumn. To change the Objectbehavior
    /// change that class and preserve this class.
    /// </summary>
    public abstract class TableViewColumnBase
        : Object
    {
        protected System.Collections.Generic.IList<WidgetType> allowedWidgetTypes;
        protected bool? hasOwnWidth;
        protected bool? isNameEnabled;
        protected bool? isEmbeddedTableViewEnabled;

        public abstract System.Collections.Generic.IList<WidgetType> GetAllowedWidgetTypes();
        public abstract System.Nullable<bool> GetHasOwnWidth();
        public abstract System.Nullable<bool> GetIsNameEnabled();
        public abstract System.Nullable<bool> GetIsEmbeddedTableViewEnabled();

        public override string DbTableName {
            get { return "TableViewColumn"; }
        }
        /// <summary>
        /// Falls back to the base text while Name is unset, so logging and the keys built in
        /// KeyIdMap never see a null name.
        /// </summary>
        public override string ToString()
        {
            if (this.Name == null)
                return base.ToString();

            return this.Name.ToString(); }
        /// <summary>
        /// Only AllowedWidgetTypes can take new child objects here; any other name gives null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "AllowedWidgetTypes":
                    return Object.NewObject<WidgetType>();

                default:
                    return null;
            }
        }

        /// <summary>
        /// This always returns 1, because CompositionPropertyNames is empty.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1;
            return count;
        }

        /// <summary>
        /// Copies the references themselves, not copies of the referenced objects; TableView is not
        /// copied, so the copy keeps its own owner. A null source sets every listed value to null.
        /// </summary>
        public virtual void DeepCopyFrom(TableViewColumn source, ProgressObserver progressObserver = null)
        {
            // The progress observer is advanced before copying, so it counts the object even if
            // the copy fails.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            this.StartQuietMode();

            try
            {
            this.Entity = (source?.Entity);
            this.Attribute = (source?.Attribute);
            this.Name_en = (source?.Name_en);
            this.Name = (source?.Name);
            this.ReferencedEntity = (source?.ReferencedEntity);
            this.EmbeddedTableView = (source?.EmbeddedTableView);
            this.WidgetType = (source?.WidgetType);
            this.WidgetClass = (source?.WidgetClass);
            this.Comment = (source?.Comment);
            this.ExampleValue = (source?.ExampleValue);
            this.Width = (source?.Width);
            this.FixedWidth = (source?.FixedWidth);
            this.FormatString = (source?.FormatString);
            this.HorizontalAlignment = (source?.HorizontalAlignment);
            this.SortingDirection = (source?.SortingDirection);
            this.Invisible = (source?.Invisible);
            this.BackgroundColor = (source?.BackgroundColor);
            this.ForegroundColor = (source?.ForegroundColor);
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        /// <summary>
        /// The load is timed from before base.DeepLoad, and the duration is logged in the finally
        /// block, so it is recorded even when loading throws.
        /// </summary>
        public override void DeepLoad() {
            var start = DateTime.Now;
            base.DeepLoad();
            this.StartQuietMode();

            try
            {
                if (this.Id == null)
                {
                }

                if (this.Loid == null)
                {
                }

                if (this.CreatedOn == null)
                {
                }

                if (this.UpdatedOn == null)
                {
                }

                if (this.SortKey == null)
                {
                }

                if (this.TableView == null)
                {
                }

                if (this.Entity == null)
                {
                }

                if (this.Attribute == null)
                {
                }

                if (this.Name == null)
                {
                }

                if (this.ReferencedEntity == null)
                {
                }

                if (this.EmbeddedTableView == null)
                {
                }

                if (this.WidgetType == null)
                {
                }

                if (this.WidgetClass == null)
                {
                }

                if (this.Comment == null)
                {
                }

                if (this.ExampleValue == null)
                {
                }

                if (this.Width == null)
                {
                }

                if (this.FixedWidth == null)
                {
                }

                if (this.FormatString == null)
                {
                }

                if (this.HorizontalAlignment == null)
                {
                }

                if (this.SortingDirection == null)
                {
                }

                if (this.Invisible == null)
                {
                }

                if (this.BackgroundColor == null)
                {
                }

                if (this.ForegroundColor == null)
                {
                }
        }
            finally
            {
                this.StopQuietMode();
                var current = System.Reflection.MethodBase.GetCurrentMethod();

                if (current != null)
                {
                    Log.LogDuration(current, start, this.ToString(), null);
                }
            }
        }

        /// <summary>
        /// Constructor is only allowed to be called by framework
        /// </summary>
        protected TableViewColumnBase()
        {
            this.v_TableView = new ReferenceByIdValue<TableView>(this, "TableView", false);
            this.v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false);
            this.v_Attribute = new ReferenceByIdValue<Attribute>(this, "Attribute", false);
            this.v_Name_en = new StringValue(this, "Name_en");
            this.v_Name = new StringValue(this, "Name");
            this.v_ReferencedEntity = new ReferenceByIdValue<Entity>(this, "ReferencedEntity", false);
            this.v_EmbeddedTableView = new ReferenceByIdValue<TableView>(this, "EmbeddedTableView", false);
            this.v_WidgetType = new ReferenceByIdValue<WidgetType>(this, "WidgetType", false);
            this.v_WidgetClass = new StringValue(this, "WidgetClass");
            this.v_Comment = new StringValue(this, "Comment");
            this.v_ExampleValue = new StringValue(this, "ExampleValue");
            this.v_Width = new IntegerValue(this, "Width");
            this.v_FixedWidth = new BooleanValue(this, "FixedWidth");
            this.v_FormatString = new StringValue(this, "FormatString");
            this.v_HorizontalAlignment = new ReferenceByIdValue<HorizontalAlignment>(this, "HorizontalAlignment", false);
            this.v_SortingDirection = new ReferenceByIdValue<SortingDirection>(this, "SortingDirection", false);
            this.v_Invisible = new BooleanValue(this, "Invisible");
            this.v_BackgroundColor = new StringValue(this, "BackgroundColor");
            this.v_ForegroundColor = new StringValue(this, "ForegroundColor");
        }

        #region TableView

        /// <summary>
        /// Get or set the TableView of this TableViewColumn
        /// </summary>
        public TableView TableView {
            get { return this.v_TableView._Value; }
            // The value is assigned only when it differs, so setting an equal reference leaves its
            // change state alone; the string and number setters further down always assign.
            set { if (!Object.Equals(this.v_TableView._Value, value)) { this.v_TableView._Value = value; } }
            
        }

        /// <summary>
        /// Provides information and methods for attribute for property tableView about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public ReferenceByIdValue<TableView> v_TableView { get; }
        #endregion

        #region Entity

        /// <summary>
        /// Get or set the Entity of this TableViewColumn
        /// </summary>
        public Entity Entity {
            get { return this.v_Entity._Value; }
            set { if (!Object.Equals(this.v_Entity._Value, value)) { this.v_Entity._Value = value; } }
        }

        /// <summary>
        /// Provides information and methods for attribute for property Entity about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public ReferenceByIdValue<Entity> v_Entity { get; }
        #endregion

        #region Attribute

        /// <summary>
        /// Get or set the Attribute of this TableViewColumn
        /// </summary>
        public Attribute Attribute {
            get { return this.v_Attribute._Value; }
            set { if (!Object.Equals(this.v_Attribute._Value, value)) { this.v_Attribute._Value = value; } }
        }

        /// <summary>
        /// Provides information and methods for attribute for property Attribute about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public ReferenceByIdValue<Attribute> v_Attribute { get; }
        #endregion

        #region Name_en

        /// <summary>
        /// Get or set the Name_en of this TableViewColumn
        /// </summary>
        public string Name_en {
            get { return this.v_Name_en._Value; }
            set { this.v_Name_en._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property Name_en about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public StringValue v_Name_en { get; }
        #endregion

        #region Name

        /// <summary>
        /// Get or set the Name of this TableViewColumn
        /// </summary>
        public string Name {
            get { return this.v_Name._Value; }
            set { this.v_Name._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property Name about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public StringValue v_Name { get; }
        #endregion

        #region ReferencedEntity

        /// <summary>
        /// Get or set the ReferencedEntity of this TableViewColumn
        /// </summary>
        public Entity ReferencedEntity {
            get { return this.v_ReferencedEntity._Value; }
            set { if (!Object.Equals(this.v_ReferencedEntity._Value, value)) { this.v_ReferencedEntity._Value = value; } }
        }

        /// <summary>
        /// Provides information and methods for attribute for property ReferencedEntity about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public ReferenceByIdValue<Entity> v_ReferencedEntity { get; }
        #endregion

        #region EmbeddedTableView

        /// <summary>
        /// Get or set the EmbeddedTableView of this TableViewColumn
        /// </summary>
        public TableView EmbeddedTableView {
            get { return this.v_EmbeddedTableView._Value; }
            set { if (!Object.Equals(this.v_EmbeddedTableView._Value, value)) { this.v_EmbeddedTableView._Value = value; } }
        }

        /// <summary>
        /// Provides information and methods for attribute for property EmbeddedTableView about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public ReferenceByIdValue<TableView> v_EmbeddedTableView { get; }
        #endregion

        #region AllowedWidgetTypes

        /// <summary>
        /// Get the AllowedWidgetTypes of this TableViewColumn
        /// </summary>
        public System.Collections.Generic.IList<WidgetType> AllowedWidgetTypes {
            // Cached on first read and cleared in RefreshDynamicValues. A null result from
            // GetAllowedWidgetTypes is not cached, so the abstract method runs again on every read
            // until it returns a list.
            get { return this.allowedWidgetTypes ?? (this.allowedWidgetTypes = GetAllowedWidgetTypes()); }
        }
        #endregion

        #region WidgetType

        /// <summary>
        /// Get or set the WidgetType of this TableViewColumn
        /// </summary>
        public WidgetType WidgetType {
            get { return this.v_WidgetType._Value; }
            set { if (!Object.Equals(this.v_WidgetType._Value, value)) { this.v_WidgetType._Value = value; } }
        }

        /// <summary>
        /// Provides information and methods for attribute for property WidgetType about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public ReferenceByIdValue<WidgetType> v_WidgetType { get; }
        #endregion

        #region WidgetClass

        /// <summary>
        /// Get or set the WidgetClass of this TableViewColumn
        /// </summary>
        public string WidgetClass {
            get { return this.v_WidgetClass._Value; }
            set { this.v_WidgetClass._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property WidgetClass about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public StringValue v_WidgetClass { get; }
        #endregion

        #region Comment

        /// <summary>
        /// Get or set the Comment of this TableViewColumn
        /// </summary>
        public string Comment {
            get { return this.v_Comment._Value; }
            set { this.v_Comment._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property Comment about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public StringValue v_Comment { get; }
        #endregion

        #region ExampleValue

        /// <summary>
        /// Get or set the ExampleValue of this TableViewColumn
        /// </summary>
        public string ExampleValue {
            get { return this.v_ExampleValue._Value; }
            set { this.v_ExampleValue._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property ExampleValue about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public StringValue v_ExampleValue { get; }
        #endregion

        #region Width

        /// <summary>
        /// Get or set the Width of this TableViewColumn
        /// </summary>
        public System.Nullable<int> Width {
            get { return this.v_Width._Value; }
            set { this.v_Width._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property Width about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public IntegerValue v_Width { get; }
        #endregion

        #region FixedWidth

        /// <summary>
        /// Get or set the FixedWidth of this TableViewColumn
        /// </summary>
        public System.Nullable<bool> FixedWidth {
            get { return this.v_FixedWidth._Value; }
            set { this.v_FixedWidth._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property FixedWidth about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public BooleanValue v_FixedWidth { get; }
        #endregion

        #region FormatString

        /// <summary>
        /// Get or set the FormatString of this TableViewColumn
        /// </summary>
        public string FormatString {
            get { return this.v_FormatString._Value; }
            set { this.v_FormatString._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property FormatString about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public StringValue v_FormatString { get; }
        #endregion

        #region HorizontalAlignment

        /// <summary>
        /// Get or set the HorizontalAlignment of this TableViewColumn
        /// </summary>
        public HorizontalAlignment HorizontalAlignment {
            get { return this.v_HorizontalAlignment._Value; }
            set { if (!Object.Equals(this.v_HorizontalAlignment._Value, value)) { this.v_HorizontalAlignment._Value = value; } }
        }

        /// <summary>
        /// Provides information and methods for attribute for property HorizontalAlignment about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public ReferenceByIdValue<HorizontalAlignment> v_HorizontalAlignment { get; }
        #endregion

        #region HasOwnWidth

        /// <summary>
        /// Get the HasOwnWidth of this TableViewColumn
        /// </summary>
        public System.Nullable<bool> HasOwnWidth {
            get {
                // Cached like AllowedWidgetTypes: a null result is never stored, so the abstract
                // getter is called on every read until it returns a value, and
                // RefreshDynamicValues clears the cache.
                return this.hasOwnWidth ?? (this.hasOwnWidth = GetHasOwnWidth());
            }
        }
        #endregion

        #region IsNameEnabled

        /// <summary>
        /// Get the IsNameEnabled of this TableViewColumn
        /// </summary>
        public System.Nullable<bool> IsNameEnabled {
            get {
                return this.isNameEnabled ?? (this.isNameEnabled = GetIsNameEnabled());
            }
        }
        #endregion

        #region IsEmbeddedTableViewEnabled

        /// <summary>
        /// Get the IsEmbeddedTableViewEnabled of this TableViewColumn
        /// </summary>
        public System.Nullable<bool> IsEmbeddedTableViewEnabled {
            get {
                return this.isEmbeddedTableViewEnabled ?? (this.isEmbeddedTableViewEnabled = GetIsEmbeddedTableViewEnabled());
            }
        }
        #endregion

        #region SortingDirection

        /// <summary>
        /// Get or set the SortingDirection of this TableViewColumn
        /// </summary>
        public SortingDirection SortingDirection {
            get { return this.v_SortingDirection._Value; }
            set { if (!Object.Equals(this.v_SortingDirection._Value, value)) { this.v_SortingDirection._Value = value; } }
        }

        /// <summary>
        /// Provides information and methods for attribute for property SortingDirection about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public ReferenceByIdValue<SortingDirection> v_SortingDirection { get; }
        #endregion

        #region Invisible

        /// <summary>
        /// Get or set the Invisible of this TableViewColumn
        /// </summary>
        public System.Nullable<bool> Invisible {
            get { return this.v_Invisible._Value; }
            set { this.v_Invisible._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property Invisible about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public BooleanValue v_Invisible { get; }
        #endregion

        #region BackgroundColor

        /// <summary>
        /// Get or set the BackgroundColor of this TableViewColumn
        /// </summary>
        public string BackgroundColor {
            get { return this.v_BackgroundColor._Value; }
            set { this.v_BackgroundColor._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property BackgroundColor about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public StringValue v_BackgroundColor { get; }
        #endregion

        #region ForegroundColor

        /// <summary>
        /// Get or set the ForegroundColor of this TableViewColumn
        /// </summary>
        public string ForegroundColor {
            get { return this.v_ForegroundColor._Value; }
            set { this.v_ForegroundColor._Value = value; }    
        }

        /// <summary>
        /// Provides information and methods for attribute for property ForegroundColor about its value, its history 
        /// and which object it is referencing.
        /// </summary>
        public StringValue v_ForegroundColor { get; }
        #endregion

        /// <summary>
        /// Marks the owning TableView as amended too, so a change to a column shows up as a change
        /// to its table view.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();

            this.TableView?.OnAmended();
        }

        /// <summary>
        /// Returns true as soon as the base or any one persisted value reports a change; the
        /// computed values are not checked because they are never stored.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
            {
                return true;
            }

            if (this.v_TableView.IsAmended())
            {
                return true;
            }

            if (this.v_Entity.IsAmended())
            {
                return true;
            }

            if (this.v_Attribute.IsAmended())
            {
                return true;
            }

            if (this.v_Name_en.IsAmended())
            {
                return true;
            }

            if (this.v_Name.IsAmended())
            {
                return true;
            }

            if (this.v_ReferencedEntity.IsAmended())
            {
                return true;
            }

            if (this.v_EmbeddedTableView.IsAmended())
            {
                return true;
            }

            if (this.v_WidgetType.IsAmended())
            {
                return true;
            }

            if (this.v_WidgetClass.IsAmended())
            {
                return true;
            }

            if (this.v_Comment.IsAmended())
            {
                return true;
            }

            if (this.v_ExampleValue.IsAmended())
            {
                return true;
            }

            if (this.v_Width.IsAmended())
            {
                return true;
            }

            if (this.v_FixedWidth.IsAmended())
            {
                return true;
            }

            if (this.v_FormatString.IsAmended())
            {
                return true;
            }

            if (this.v_HorizontalAlignment.IsAmended())
            {
                return true;
            }

            if (this.v_SortingDirection.IsAmended())
            {
                return true;
            }

            if (this.v_Invisible.IsAmended())
            {
                return true;
            }

            if (this.v_BackgroundColor.IsAmended())
            {
                return true;
            }

            if (this.v_ForegroundColor.IsAmended())
            {
                return true;
            }

 
            return false;
        }

        /// <summary>
        /// Every persisted value must be listed here, otherwise a new field would keep its stale
        /// state after reinitialisation.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            this.v_TableView.Reinit();
            this.v_Entity.Reinit();
            this.v_Attribute.Reinit();
            this.v_Name_en.Reinit();
            this.v_Name.Reinit();
            this.v_ReferencedEntity.Reinit();
            this.v_EmbeddedTableView.Reinit();
            this.v_WidgetType.Reinit();
            this.v_WidgetClass.Reinit();
            this.v_Comment.Reinit();
            this.v_ExampleValue.Reinit();
            this.v_Width.Reinit();
            this.v_FixedWidth.Reinit();
            this.v_FormatString.Reinit();
            this.v_HorizontalAlignment.Reinit();
            this.v_SortingDirection.Reinit();
            this.v_Invisible.Reinit();
            this.v_BackgroundColor.Reinit();
            this.v_ForegroundColor.Reinit();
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
        /// Drops the four cached computed values so that the next read recomputes them from the
        /// current state, then refreshes the owning TableView as well.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            this.allowedWidgetTypes = null;
            this.hasOwnWidth = null;
            this.isNameEnabled = null;
            this.isEmbeddedTableViewEnabled = null;
            this.TableView?.Refresh();
        }

        /// <summary>
        /// Only keys present in the dictionary are assigned, so a partial row leaves the other
        /// values untouched; assignment is quiet and raises no change handling.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("TableView"))
            {
                this.v_TableView.AssignValueQuietly(value["TableView"], "TableView");
            }

            if (value.ContainsKey("Entity"))
            {
                this.v_Entity.AssignValueQuietly(value["Entity"], "Entity");
            }

            if (value.ContainsKey("Attribute"))
            {
                this.v_Attribute.AssignValueQuietly(value["Attribute"], "Attribute");
            }

            if (value.ContainsKey("Name_en"))
            {
                this.v_Name_en.AssignValueQuietly(value["Name_en"], "Name_en");
            }

            if (value.ContainsKey("Name"))
            {
                this.v_Name.AssignValueQuietly(value["Name"], "Name");
            }

            if (value.ContainsKey("ReferencedEntity"))
            {
                this.v_ReferencedEntity.AssignValueQuietly(value["ReferencedEntity"], "ReferencedEntity");
            }

            if (value.ContainsKey("EmbeddedTableView"))
            {
                this.v_EmbeddedTableView.AssignValueQuietly(value["EmbeddedTableView"], "EmbeddedTableView");
            }

            if (value.ContainsKey("WidgetType"))
            {
                this.v_WidgetType.AssignValueQuietly(value["WidgetType"], "WidgetType");
            }

            if (value.ContainsKey("WidgetClass"))
            {
                this.v_WidgetClass.AssignValueQuietly(value["WidgetClass"], "WidgetClass");
            }

            if (value.ContainsKey("Comment"))
            {
                this.v_Comment.AssignValueQuietly(value["Comment"], "Comment");
            }

            if (value.ContainsKey("ExampleValue"))
            {
                this.v_ExampleValue.AssignValueQuietly(value["ExampleValue"], "ExampleValue");
            }

            if (value.ContainsKey("Width"))
            {
                this.v_Width.AssignValueQuietly(value["Width"], "Width");
            }

            if (value.ContainsKey("FixedWidth"))
            {
                this.v_FixedWidth.AssignValueQuietly(value["FixedWidth"], "FixedWidth");
            }

            if (value.ContainsKey("FormatString"))
            {
                this.v_FormatString.AssignValueQuietly(value["FormatString"], "FormatString");
            }

            if (value.ContainsKey("HorizontalAlignment"))
            {
                this.v_HorizontalAlignment.AssignValueQuietly(value["HorizontalAlignment"], "HorizontalAlignment");
            }

            if (value.ContainsKey("SortingDirection"))
            {
                this.v_SortingDirection.AssignValueQuietly(value["SortingDirection"], "SortingDirection");
            }

            if (value.ContainsKey("Invisible"))
            {
                this.v_Invisible.AssignValueQuietly(value["Invisible"], "Invisible");
            }

            if (value.ContainsKey("BackgroundColor"))
            {
                this.v_BackgroundColor.AssignValueQuietly(value["BackgroundColor"], "BackgroundColor");
            }

            if (value.ContainsKey("ForegroundColor"))
            {
                this.v_ForegroundColor.AssignValueQuietly(value["ForegroundColor"], "ForegroundColor");
            }

        }

        /// <summary>
        /// The names here, the parameters in AddUpdateCommandParameters and ColumnNames must stay
        /// in step; a column missing from one of them is not written or read.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            this.AddUpdateAssignment(assignments, "TableView");
            this.AddUpdateAssignment(assignments, "Entity");
            this.AddUpdateAssignment(assignments, "Attribute");
            this.AddUpdateAssignment(assignments, "Name_en");
            this.AddUpdateAssignment(assignments, "Name");
            this.AddUpdateAssignment(assignments, "ReferencedEntity");
            this.AddUpdateAssignment(assignments, "EmbeddedTableView");
            this.AddUpdateAssignment(assignments, "WidgetType");
            this.AddUpdateAssignment(assignments, "WidgetClass");
            this.AddUpdateAssignment(assignments, "Comment");
            this.AddUpdateAssignment(assignments, "ExampleValue");
            this.AddUpdateAssignment(assignments, "Width");
            this.AddUpdateAssignment(assignments, "FixedWidth");
            this.AddUpdateAssignment(assignments, "FormatString");
            this.AddUpdateAssignment(assignments, "HorizontalAlignment");
            this.AddUpdateAssignment(assignments, "SortingDirection");
            this.AddUpdateAssignment(assignments, "Invisible");
            this.AddUpdateAssignment(assignments, "BackgroundColor");
            this.AddUpdateAssignment(assignments, "ForegroundColor");
        }

        /// <summary>
        /// References are written as their numeric Id, not as the Loid used in XML and data
        /// objects.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            this.AddDbParameter(parameters, "TableView", this.v_TableView.Id);
            this.AddDbParameter(parameters, "Entity", this.v_Entity.Id);
            this.AddDbParameter(parameters, "Attribute", this.v_Attribute.Id);
            this.AddDbParameter(parameters, "Name_en", this.Name_en);
            this.AddDbParameter(parameters, "Name", this.Name);
            this.AddDbParameter(parameters, "ReferencedEntity", this.v_ReferencedEntity.Id);
            this.AddDbParameter(parameters, "EmbeddedTableView", this.v_EmbeddedTableView.Id);
            this.AddDbParameter(parameters, "WidgetType", this.v_WidgetType.Id);
            this.AddDbParameter(parameters, "WidgetClass", this.WidgetClass);
            this.AddDbParameter(parameters, "Comment", this.Comment);
            this.AddDbParameter(parameters, "ExampleValue", this.ExampleValue);
            this.AddDbParameter(parameters, "Width", this.Width);
            this.AddDbParameter(parameters, "FixedWidth", this.FixedWidth);
            this.AddDbParameter(parameters, "FormatString", this.FormatString);
            this.AddDbParameter(parameters, "HorizontalAlignment", this.v_HorizontalAlignment.Id);
            this.AddDbParameter(parameters, "SortingDirection", this.v_SortingDirection.Id);
            this.AddDbParameter(parameters, "Invisible", this.Invisible);
            this.AddDbParameter(parameters, "BackgroundColor", this.BackgroundColor);
            this.AddDbParameter(parameters, "ForegroundColor", this.ForegroundColor);
        }
        /// <summary>
        /// Load the content of a TableViewColumn object from an XmlNode
        /// </summary>
        /// <param name="node">Node to load TableViewColumn from</param>
        public override void UpdateFromXml(System.Xml.XmlNode node)
        {
            base.UpdateFromXml(node);
            // Quiet mode is stopped in the finally block so an exception from a parse or lookup
            // cannot leave this object silenced.
            this.StartQuietMode();

            try
            {
                // Unknown child elements, including the computed AllowedWidgetTypes, HasOwnWidth,
                // IsNameEnabled and IsEmbeddedTableViewEnabled that WriteXml emits, match no case
                // and are skipped, so a round trip never overwrites them.
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    string nodeName = childNode.Name;
                    string innerText = childNode.InnerText;
                    string loidAttribute = childNode.Attributes?["Loid"]?.Value;

                    switch (nodeName)
                    {
                        case "Loid":
                            // Setting the Loid is saved at once through UpdateObjectInDatabase,
                            // while every other element only changes the in-memory values; the
                            // element's position among its siblings therefore decides which values
                            // the database already holds when the Loid is written.
                            this.Loid = string.IsNullOrEmpty(innerText) ? null : new System.Guid(innerText);
                            this.UpdateObjectInDatabase();
                            break;
                        case "TableView":
                            // A Loid attribute decides the reference: when it is missing or empty
                            // the reference is cleared even if the element has text, and the Name
                            // lookup on the inner text runs only when the Loid is present but
                            // matches no object. A Loid that is not a valid GUID makes Guid.Parse
                            // throw.
                            this.TableView = string.IsNullOrEmpty(loidAttribute) ? null : Object.ObjectByValue<TableView>("Loid", System.Guid.Parse(loidAttribute)) ?? Object.ObjectByValue<TableView>("Name", innerText);
                            break;
                        case "Entity":
                            this.Entity = string.IsNullOrEmpty(loidAttribute) ? null : Object.ObjectByValue<Entity>("Loid", System.Guid.Parse(loidAttribute)) ?? Object.ObjectByValue<Entity>("Name", innerText);
                            break;
                        case "Attribute":
                            this.Attribute = string.IsNullOrEmpty(loidAttribute) ? null : Object.ObjectByValue<Attribute>("Loid", System.Guid.Parse(loidAttribute)) ?? Object.ObjectByValue<Attribute>("Name", innerText);
                            break;
                        case "Name_en":
                            this.Name_en = innerText;
                            break;
                        case "Name":
                            this.Name = innerText;
                            break;
                        case "ReferencedEntity":
                            this.ReferencedEntity = string.IsNullOrEmpty(loidAttribute) ? null : Object.ObjectByValue<Entity>("Loid", System.Guid.Parse(loidAttribute)) ?? Object.ObjectByValue<Entity>("Name", innerText);
                            break;
                        case "EmbeddedTableView":
                            this.EmbeddedTableView = string.IsNullOrEmpty(loidAttribute) ? null : Object.ObjectByValue<TableView>("Loid", System.Guid.Parse(loidAttribute)) ?? Object.ObjectByValue<TableView>("Name", innerText);
                            break;
                        case "WidgetType":
                            // The widget type is resolved only among AllowedWidgetTypes, first by
                            // Loid and then by Fullname rather than Name, so a type outside the
                            // allowed list becomes null even if it exists. Guid.Parse sits inside
                            // the lambda, so a malformed Loid throws only if the list has at least
                            // one entry.
                            this.WidgetType = string.IsNullOrEmpty(loidAttribute) ? null : this.AllowedWidgetTypes?.FirstOrDefault(x => Equals(System.Guid.Parse(loidAttribute), x.Loid)) ?? this.AllowedWidgetTypes?.FirstOrDefault(x => Equals(x.Fullname, innerText));
                            break;
                        case "WidgetClass":
                            this.WidgetClass = innerText;
                            break;
                        case "Comment":
                            this.Comment = innerText;
                            break;
                        case "ExampleValue":
                            this.ExampleValue = innerText;
                            break;
                        case "Width":
                            // Width is parsed with the invariant culture so exported numbers read
                            // the same on every machine; an empty element clears the width, and
                            // text that is not an integer or lies outside the Int32 range throws.
                            this.Width = string.IsNullOrEmpty(innerText) ? null : int.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        case "FixedWidth":
                            // bool.Parse accepts only "True" or "False" in any letter case, with
                            // surrounding white space allowed; an empty element clears the flag
                            // and other text throws.
                            this.FixedWidth = string.IsNullOrEmpty(innerText) ? null : bool.Parse(innerText);
                            break;
                        case "FormatString":
                            this.FormatString = innerText;
                            break;
                        case "HorizontalAlignment":
                            this.HorizontalAlignment = string.IsNullOrEmpty(loidAttribute) ? null : Object.ObjectByValue<HorizontalAlignment>("Loid", System.Guid.Parse(loidAttribute)) ?? Object.ObjectByValue<HorizontalAlignment>("Name", innerText);
                            break;
                        case "SortingDirection":
                            this.SortingDirection = string.IsNullOrEmpty(loidAttribute) ? null : Object.ObjectByValue<SortingDirection>("Loid", System.Guid.Parse(loidAttribute)) ?? Object.ObjectByValue<SortingDirection>("Name", innerText);
                            break;
                        case "Invisible":
                            this.Invisible = string.IsNullOrEmpty(innerText) ? null : bool.Parse(innerText);
                            break;
                        case "BackgroundColor":
                            this.BackgroundColor = innerText;
                            break;
                        case "ForegroundColor":
                            this.ForegroundColor = innerText;
                            break;
                    }
                }
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("TableView", this.TableView);
            writer.WriteElement("Entity", this.Entity);
            writer.WriteElement("Attribute", this.Attribute);
            writer.WriteElement("Name_en", this.Name_en);
            writer.WriteElement("Name", this.Name);
            writer.WriteElement("ReferencedEntity", this.ReferencedEntity);
            writer.WriteElement("EmbeddedTableView", this.EmbeddedTableView);
            // The computed values are exported for readers of the XML only; UpdateFromXml ignores
            // them on import.
            writer.WriteElement("AllowedWidgetTypes", this.AllowedWidgetTypes?.Select(x => (Object)x).ToArray());
            writer.WriteElement("WidgetType", this.WidgetType);
            writer.WriteElement("WidgetClass", this.WidgetClass);
            writer.WriteElement("Comment", this.Comment);
            writer.WriteElement("ExampleValue", this.ExampleValue);
            writer.WriteElement("Width", this.Width);
            writer.WriteElement("FixedWidth", this.FixedWidth);
            writer.WriteElement("FormatString", this.FormatString);
            writer.WriteElement("HorizontalAlignment", this.HorizontalAlignment);
            writer.WriteElement("HasOwnWidth", this.HasOwnWidth);
            writer.WriteElement("IsNameEnabled", this.IsNameEnabled);
            writer.WriteElement("IsEmbeddedTableViewEnabled", this.IsEmbeddedTableViewEnabled);
            writer.WriteElement("SortingDirection", this.SortingDirection);
            writer.WriteElement("Invisible", this.Invisible);
            writer.WriteElement("BackgroundColor", this.BackgroundColor);
            writer.WriteElement("ForegroundColor", this.ForegroundColor);

        }

        /// <summary>
        /// Convert to a lightweight data-object instance, omitting the allowed widget types.
        /// </summary>
        public DataObjects.TableViewColumn ToLightWeightDataObject()
        {
            // Same as ToDataObject except that AllowedWidgetTypes is left out, so the abstract
            // widget-type lookup is not run; the three flags are still computed.
            return new DataObjects.TableViewColumn{
                Id = Id, 
                Loid = Loid, 
                CreatedOn = CreatedOn, 
                UpdatedOn = UpdatedOn, 
                SortKey = SortKey, 
                TableView = this.TableView?.Loid, 
                Entity = this.Entity?.Loid, 
                Attribute = this.Attribute?.Loid, 
                Name_en = Name_en, 
                Name = Name, 
                ReferencedEntity = this.ReferencedEntity?.Loid, 
                EmbeddedTableView = this.EmbeddedTableView?.Loid, 
                WidgetType = this.WidgetType?.Loid, 
                WidgetClass = WidgetClass, 
                Comment = Comment, 
                ExampleValue = ExampleValue, 
                Width = Width, 
                FixedWidth = FixedWidth, 
                FormatString = FormatString, 
                HorizontalAlignment = this.HorizontalAlignment?.Loid, 
                HasOwnWidth = this.HasOwnWidth, 
                IsNameEnabled = this.IsNameEnabled, 
                IsEmbeddedTableViewEnabled = this.IsEmbeddedTableViewEnabled, 
                SortingDirection = this.SortingDirection?.Loid, 
                Invisible = Invisible, 
                BackgroundColor = BackgroundColor, 
                ForegroundColor = ForegroundColor, 

            };
        } 

        /// <summary>
        /// Represent this object as a data-object instance.
        /// </summary>
        public DataObjects.TableViewColumn ToDataObject()
        {
            return new DataObjects.TableViewColumn {
                Id = Id, 
                Loid = Loid, 
                CreatedOn = CreatedOn, 
                UpdatedOn = UpdatedOn, 
                SortKey = SortKey, 
                TableView = this.TableView?.Loid, 
                Entity = this.Entity?.Loid, 
                Attribute = this.Attribute?.Loid, 
                Name_en = Name_en, 
                Name = Name, 
                ReferencedEntity = this.ReferencedEntity?.Loid, 
                EmbeddedTableView = this.EmbeddedTableView?.Loid, 
                AllowedWidgetTypes = this.AllowedWidgetTypes?.Where(x => x.Loid is not null).Select(x => x.Loid.Value).ToList(), 
                WidgetType = this.WidgetType?.Loid, 
                WidgetClass = WidgetClass, 
                Comment = Comment, 
                ExampleValue = ExampleValue, 
                Width = Width, 
                FixedWidth = FixedWidth, 
                FormatString = FormatString, 
                HorizontalAlignment = this.HorizontalAlignment?.Loid, 
                HasOwnWidth = this.HasOwnWidth, 
                IsNameEnabled = this.IsNameEnabled, 
                IsEmbeddedTableViewEnabled = this.IsEmbeddedTableViewEnabled, 
                SortingDirection = this.SortingDirection?.Loid, 
                Invisible = Invisible, 
                BackgroundColor = BackgroundColor, 
                ForegroundColor = ForegroundColor, 

            };
        } 

        /// <summary>
        /// Update this instance from a data-object instance.
        /// </summary>
        /// <param name="from">From what will this be updated</param>
        public void UpdateFromDataObject(DataObjects.TableViewColumn from)
        {
            // Id and SortKey are not taken from the data object, so this instance keeps its own
            // database identity. References are resolved by Loid, and an unknown Loid is expected
            // to give a null reference.
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            this.TableView = Object.ObjectByLoid<TableView>(from.TableView);
            this.Entity = Object.ObjectByLoid<Entity>(from.Entity);
            this.Attribute = Object.ObjectByLoid<Attribute>(from.Attribute);
            this.Name_en = from.Name_en;
            this.Name = from.Name;
            this.ReferencedEntity = Object.ObjectByLoid<Entity>(from.ReferencedEntity);
            this.EmbeddedTableView = Object.ObjectByLoid<TableView>(from.EmbeddedTableView);
            this.WidgetType = Object.ObjectByLoid<WidgetType>(from.WidgetType);
            this.WidgetClass = from.WidgetClass;
            this.Comment = from.Comment;
            this.ExampleValue = from.ExampleValue;
            this.Width = from.Width;
            this.FixedWidth = from.FixedWidth;
            this.FormatString = from.FormatString;
            this.HorizontalAlignment = Object.ObjectByLoid<HorizontalAlignment>(from.HorizontalAlignment);
            this.SortingDirection = Object.ObjectByLoid<SortingDirection>(from.SortingDirection);
            this.Invisible = from.Invisible;
            this.BackgroundColor = from.BackgroundColor;
            this.ForegroundColor = from.ForegroundColor;
        }
        public override string EntityName { get { return "table view column"; } }
        /// <summary>
        /// Public accessor to the static table name
        /// </summary>
        public static readonly string TableName = "TableViewColumn";

        /// <summary>
        /// Public accessor to all column names
        /// </summary>
        public static readonly string[] ColumnNames = {
            "Id", 
            "Loid", 
            "CreatedOn", 
            "UpdatedOn", 
            "SortKey", 
            "TableView", 
            "Entity", 
            "Attribute", 
            "Name_en", 
            "Name", 
            "ReferencedEntity", 
            "EmbeddedTableView", 
            "WidgetType", 
            "WidgetClass", 
            "Comment", 
            "ExampleValue", 
            "Width", 
            "FixedWidth", 
            "FormatString", 
            "HorizontalAlignment", 
            "SortingDirection", 
            "Invisible", 
            "BackgroundColor", 
            "ForegroundColor"};

        public static readonly string[] AllColumnNames = {
            "Id", 
            "Loid", 
            "CreatedOn", 
            "UpdatedOn", 
            "SortKey", 
            "TableView", 
            "Entity", 
            "Attribute", 
            "Name_en", 
            "Name", 
            "ReferencedEntity", 
            "EmbeddedTableView", 
            "WidgetType", 
            "WidgetClass", 
            "Comment", 
            "ExampleValue", 
            "Width", 
            "FixedWidth", 
            "FormatString", 
            "HorizontalAlignment", 
            "SortingDirection", 
            "Invisible", 
            "BackgroundColor", 
            "ForegroundColor"};

        public static readonly string[] CompositionPropertyNames = {
            };
        /// <summary>
        /// The name of the identifying attribute for this object.
        /// </summary>
        public static readonly System.String IdentifyingAttributeName = "Name";
        /// <summary>
        /// Get a string containing all column names
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x", each name becomes x.[Name] and the list is joined with commas, for
            // example "x.[Id], x.[Loid], ...".
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        /// <summary>
        /// Constructs a new instance of this TableViewColumn
        /// </summary>
        public static TableViewColumn NewObject()
        {
            return Object.NewObject<TableViewColumn>();
        }
        /// <summary>
        /// This collection maps the key of a TableViewColumn instance
        /// to the key in the database. It is needed for synchronization
        /// to resolve references in the target database.
        /// </summary>
        public static IDictionary<string,int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // Only an Object target yields an Id; any other target gives a null inverseId.
            int? inverseId = (inverseAttributeTarget as Object)?.Id;

            // The key is the display text plus the technical Id, for example a column named
            // "Price" becomes "Price " followed by its Id text, so two columns with the same name
            // still get different keys. Objects without an Id are skipped because they have no
            // database key.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<TableViewColumn>(null) : ObjectsByValue<TableViewColumn>(inverseAttributeName, inverseId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
        /// <summary>
        /// Returns all TableViewColumn instances
        /// </summary>
        public static IList<TableViewColumn> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<TableViewColumn>(settings);
        }
        /// <summary>
        /// Returns all known TableViewColumn instances up to date time and identifier
        /// </summary>
        /// <param name="additionalJoins">more attributes joins for where...</param>
        /// <param name="additionalConditions">additional conditions to include with AND</param>
        /// <param name="knownUpTo">date to search from</param>
        /// <param name="knownUpToId">Id of last known object</param>
        public static IList<TableViewColumn> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows per call, ordered by UpdatedOn and then Id, so callers page
            // by passing the last row's UpdatedOn and Id as knownUpTo and knownUpToId.
            // additionalJoins and additionalConditions are placed into the SQL text as they are;
            // the conditions must start with AND because they follow "1=1".
            string sql = $@"select top 10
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
            return Object.ObjectsUsingSql<TableViewColumn>(sql);
        }
        /// <summary>
        /// Returns the TableViewColumn instance with the given id.
        /// </summary>
        public static TableViewColumn ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<TableViewColumn>(id, settings);
        }
        /// <summary>
        /// Returns the TableViewColumn instance with the given Loid.
        /// </summary>
        /// <param name="loid">guid</param>
        /// <param name="settings">database settings</param>
        public static TableViewColumn ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<TableViewColumn>(loid, settings);
        }
        /// <summary>
        /// Returns the TableViewColumn instance owned by this user
        /// </summary>
        public static TableViewColumn OwnObject()
        {
            return OwnObject<TableViewColumn>();
        }
        /// <summary>
        /// Returns all TableViewColumn instances with an attribute
        /// with the given value
        /// </summary>
        public static IList<TableViewColumn> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<TableViewColumn>(columnName, value);
        }

        /// <summary>
        /// Returns all TableViewColumn instances with an attribute
        /// with the given value
        /// </summary>
        public static IList<TableViewColumn> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<TableViewColumn>(columnName, value);
        }

        /// <summary>
        /// Returns all TableViewColumn instances with an attribute
        /// with the given value
        /// </summary>
        public static IList<TableViewColumn> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<TableViewColumn>(columnName, value);
        }

        /// <summary>
        /// Returns all TableViewColumn instances with an attribute
        /// with the given value
        /// </summary>
        public static IList<TableViewColumn> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<TableViewColumn>(columnName, value);
        }

        /// <summary>
        /// Returns all TableViewColumn instances with an attribute
        /// with the given value
        /// </summary>
        public static IList<TableViewColumn> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<TableViewColumn>(columnName, value);
        }

        /// <summary>
        /// Returns all TableViewColumn instances with an attribute
        /// with the given value
        /// </summary>
        public static IList<TableViewColumn> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<TableViewColumn>(columnName, value);
        }
        /// <summary>
        /// Returns the TableViewColumn instances for given SQL statement
        /// </summary>
        public static IList<TableViewColumn> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<TableViewColumn>(sql, settings);
        }
        /// <summary>
        /// Returns the select sql-statement for given value and column
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string is passed as null to the LIKE condition.
            return Object.BuildSelectStatement(typeof(TableViewColumn), new LikeCondition(columnName, value as string));
        }
        /// <summary>
        /// Returns the select sql-statement for given value and column
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(TableViewColumn), new EqualCondition(new EqualColumn(columnName), value));
        }
        /// <summary>
        /// Returns the select sql-statement for given condition
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Object.BuildSelectStatement(typeof(TableViewColumn), condition, (OrderByColumn)null);
        }
        /// <summary>
        /// Returns the select sql-statement for given condition and order columns
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(TableViewColumn), condition, orderByColumns);
        }
        /// <summary>
        /// Returns the select sql-statement for given condition and order columns
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in an array; null stays null, which means no
            // ordering.
            return Object.BuildSelectStatement(typeof(TableViewColumn), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }
        /// <summary>
        /// Returns the select sql-statement for given condition and order columns
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(TableViewColumn), condition, orderByColumns);
        }
        /// <summary>
        /// Returns the select sql-statement for given condition and order columns
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Object.BuildSelectStatement(typeof(TableViewColumn), condition, orderByColumns, tableNameInSql);
        }
    }
}
