/*
 * Generated-style persistence base for a "Behavior" record, mapping about two dozen columns of the
 * Behavior table to typed value holders created once in the constructor. Each public property
 * reads and writes through its v_ holder, and the overrides walk those same holders in a fixed
 * column list to load (UpdateObjectFromPersistentValues), detect changes (IsAmended), reset
 * (ReinitValues) and build UPDATE statements (AddUpdateAssignments plus
 * AddUpdateCommandParameters). The same columns are also carried through XML import/export and
 * through conversion to and from DataObjects.Behavior transfer objects. The binary Image column is
 * kept out of the normal column list and is only read from the database on first access, so
 * whole-object reads stay small. Static helpers at the end build SELECT statements and fetch
 * Behavior instances by id, loid, column value or raw SQL.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataAccess;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects {
    /// <summary>
    /// Abstract so that a concrete Behavior type supplies GetAllowedValuesForBooleanAttributes; the
    /// static helpers below all use typeof(Behavior) and NewObject&lt;Behavior&gt;, so they always
    /// produce that concrete type, never BehaviorBase itself.
    /// </summary>
    public abstract class BehaviorBase: Object {
        /// <summary>
        /// Cache for AllowedValuesForBooleanAttributes; it stays null until the property is first
        /// read and is set back to null by RefreshDynamicValues so the next read asks the subclass
        /// again.
        /// </summary>
        protected IList<Attribute> allowedValuesForBooleanAttributes;
        /// <summary>
        /// Supplies the attributes that EnablingCondition may point to; UpdateFromXml resolves an
        /// imported EnablingCondition only against this list, not against all attributes.
        /// </summary>
        public abstract IList<Attribute> GetAllowedValuesForBooleanAttributes();

        /// <summary>
        /// Table name used by the base persistence code; it matches the static TableName used when
        /// building SQL in this class.
        /// </summary>
        public override string DbTableName { get { return "Behavior"; } }

        public override string ToString() {
            // Falls back to the base text when Name is unset, so a new, unnamed behavior still
            // prints something; DeepCopyFrom and DeepLoad use this text for progress and timing
            // output.
            return Name == null ? base.ToString() : Name.ToString();
        }

        /// <summary>
        /// Factory used for adding entries to a list attribute by name; only
        /// "AllowedValuesForBooleanAttributes" yields a new Attribute, and every other name gives
        /// null rather than an exception.
        /// </summary>
        public override Object AddObjectFor(string attributeName) {
            switch (attributeName) {
                case "AllowedValuesForBooleanAttributes": return NewObject<Attribute>();
                default: return null;
            }
        }

        public int GetCompositionObjectsCount() {
            var result = 1;
            return result;
        }

        /// <summary>
        /// Copies the scalar and file columns from another behavior into this one while change
        /// notifications are suppressed; the five references Entity, FormView, AdditionalFormView,
        /// AutoStartFormView and FormViewWidget are not copied here, so they keep whatever this
        /// object already held.
        /// </summary>
        public virtual void DeepCopyFrom(Behavior source, ProgressObserver progressObserver = null) {
            // The observer is optional; with a null source the message becomes the empty string
            // because string concatenation treats null as empty.
            progressObserver?.IncrementCountAndUpdateMessage(source + "");
            base.DeepCopyFrom(source);
            // Quiet mode is opened after the base copy and closed in the finally block, so an
            // exception thrown by any assignment still leaves the object out of quiet mode.
            StartQuietMode();
            try {
                // Every source?.X read yields null for a null source, so copying from null clears
                // these columns instead of throwing.
                Name = source?.Name;
                TechnicalName = source?.TechnicalName;
                ConfirmationQuestion = source?.ConfirmationQuestion;
                Comment = source?.Comment;
                KeyboardShortcut = source?.KeyboardShortcut;
                ImageIndex = source?.ImageIndex;
                // Reading source.Image can trigger a database read on the source (see the Image
                // getter), and assigning a non-null file here copies its content into this
                // object's own File and writes that file immediately.
                Image = source?.Image;
                Implementation = source?.Implementation;
                RequiresValidity = source?.RequiresValidity;
                AlignRight = source?.AlignRight;
                ParameterEntity = source?.ParameterEntity;
                RunCodeForInitParameter = source?.RunCodeForInitParameter;
                ParameterFormView = source?.ParameterFormView;
                Inherited = source?.Inherited;
                PreferredCaption = source?.PreferredCaption;
                ShowCaption = source?.ShowCaption;
                EnablingCondition = source?.EnablingCondition;
                ParameterFormViewEnabled = source?.ParameterFormViewEnabled;
                RunCodeForInitParameterEnabled = source?.RunCodeForInitParameterEnabled;
            } finally {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Lädt alle Felder aus der Datenbank
        /// </summary>
        public override void DeepLoad() {
            // Start time captured before the base load so the logged duration covers it as well.
            var methodStarted = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
                if (!Id.HasValue) { }
                if (!Loid.HasValue) { }
                if (!CreatedOn.HasValue) { }
                if (!UpdatedOn.HasValue) { }
                if (!SortKey.HasValue) { }
                if (Entity == null) { }
                if (FormView == null) { }
                if (AdditionalFormView == null) { }
                if (AutoStartFormView == null) { }
                if (FormViewWidget == null) { }
                if (Name == null) { }
                if (TechnicalName == null) { }
                if (ConfirmationQuestion == null) { }
                if (Comment == null) { }
                if (KeyboardShortcut == null) { }
                if (!ImageIndex.HasValue) { }
                if (Image?.Content == null) { }
                if (Implementation == null) { }
                if (!RequiresValidity.HasValue) { }
                if (!AlignRight.HasValue) { }
                if (ParameterEntity == null) { }
                if (!RunCodeForInitParameter.HasValue) { }
                if (ParameterFormView == null) { }
                if (!Inherited.HasValue) { }
                if (PreferredCaption == null) { }
                if (!ShowCaption.HasValue) { }
                if (EnablingCondition == null) { }
                if (!ParameterFormViewEnabled.HasValue) { }
                if (!RunCodeForInitParameterEnabled.HasValue) { }
            } finally {
                // Stopping quiet mode and logging both sit in finally, so a failed load still
                // restores normal notification and still records how long it took, labelled with
                // ToString().
                StopQuietMode();
                MethodBase.GetCurrentMethod()?.LogDuration(methodStarted, ToString());
            }
        }

        /// <summary>
        /// Creates one value holder per column, each bound to this object and given the exact
        /// column name; these names must stay identical to the keys used in
        /// UpdateObjectFromPersistentValues, AddUpdateAssignments, AddUpdateCommandParameters and
        /// ColumnNames, or values will not round-trip.
        /// </summary>
        protected BehaviorBase() {
            // References are held by id through ReferenceByIdValue, which is why the UPDATE
            // parameters below take v_Entity.Id rather than the Entity object.
            v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", default);
            v_FormView = new ReferenceByIdValue<FormView>(this, "FormView", default);
            v_AdditionalFormView = new ReferenceByIdValue<FormView>(this, "AdditionalFormView", default);
            v_AutoStartFormView = new ReferenceByIdValue<FormView>(this, "AutoStartFormView", default);
            v_FormViewWidget = new ReferenceByIdValue<FormViewWidget>(this, "FormViewWidget", default);
            v_Name = new StringValue(this, "Name");
            v_TechnicalName = new StringValue(this, "TechnicalName");
            v_ConfirmationQuestion = new StringValue(this, "ConfirmationQuestion");
            v_Comment = new StringValue(this, "Comment");
            v_KeyboardShortcut = new KeyboardShortcutValue(this, "KeyboardShortcut");
            v_ImageIndex = new IntegerValue(this, "ImageIndex");
            // FileValue holds the binary Image as a separate File object rather than as an inline
            // column value.
            v_Image = new FileValue(this, "Image");
            v_Implementation = new StringValue(this, "Implementation");
            v_RequiresValidity = new BooleanValue(this, "RequiresValidity");
            v_AlignRight = new BooleanValue(this, "AlignRight");
            v_ParameterEntity = new ReferenceByIdValue<Entity>(this, "ParameterEntity", default);
            v_RunCodeForInitParameter = new BooleanValue(this, "RunCodeForInitParameter");
            v_ParameterFormView = new ReferenceByIdValue<FormView>(this, "ParameterFormView", default);
            v_Inherited = new BooleanValue(this, "Inherited");
            v_PreferredCaption = new StringValue(this, "PreferredCaption");
            v_ShowCaption = new BooleanValue(this, "ShowCaption");
            // Fully qualified type name so the reference points at this namespace's Attribute
            // class and not System.Attribute, which the using System directive also brings into
            // scope.
            v_EnablingCondition = new ReferenceByIdValue<de.ixvivia.Charis.Objects.Objects.Attribute>(this, "EnablingCondition", default);
            v_ParameterFormViewEnabled = new BooleanValue(this, "ParameterFormViewEnabled");
            v_RunCodeForInitParameterEnabled = new BooleanValue(this, "RunCodeForInitParameterEnabled");
        }

        /// <summary>
        /// Reference properties compare with object.Equals before assigning, so setting the same
        /// referenced object again does not pass through the holder's setter at all.
        /// </summary>
        public Entity Entity {
            get { return v_Entity._Value; }
            // Scalar setters further down assign unconditionally; only the reference properties
            // carry this equality guard.
            set { if (!object.Equals(v_Entity._Value, value)) v_Entity._Value = value; }
        }
        public ReferenceByIdValue<Entity> v_Entity { get; }

        public FormView FormView {
            get { return v_FormView._Value; }
            set { if (!object.Equals(v_FormView._Value, value)) v_FormView._Value = value; }
        }
        public ReferenceByIdValue<FormView> v_FormView { get; }
        public FormView AdditionalFormView {
            get { return v_AdditionalFormView._Value; }
            set { if (!object.Equals(v_AdditionalFormView._Value, value)) v_AdditionalFormView._Value = value; }
        }
        public ReferenceByIdValue<FormView> v_AdditionalFormView { get; }
        public FormView AutoStartFormView {
            get { return v_AutoStartFormView._Value; }
            set { if (!object.Equals(v_AutoStartFormView._Value, value)) v_AutoStartFormView._Value = value; }
        }
        public ReferenceByIdValue<FormView> v_AutoStartFormView { get; }
        public FormViewWidget FormViewWidget {
            get { return v_FormViewWidget._Value; }
            set { if (!object.Equals(v_FormViewWidget._Value, value)) v_FormViewWidget._Value = value; }
        }
        public ReferenceByIdValue<FormViewWidget> v_FormViewWidget { get; }

        /// <summary>
        /// The string and boolean properties below are plain pass-throughs to their holders; the
        /// holder is the single place the value lives, so reading v_Name._Value and Name always
        /// agree.
        /// </summary>
        public string Name {
            get { return v_Name._Value; }
            set { v_Name._Value = value; }
        }
        public StringValue v_Name { get; }
        public string TechnicalName {
            get { return v_TechnicalName._Value; }
            set { v_TechnicalName._Value = value; }
        }
        public StringValue v_TechnicalName { get; }
        public string ConfirmationQuestion {
            get { return v_ConfirmationQuestion._Value; }
            set { v_ConfirmationQuestion._Value = value; }
        }
        public StringValue v_ConfirmationQuestion { get; }
        public string Comment {
            get { return v_Comment._Value; }
            set { v_Comment._Value = value; }
        }
        public StringValue v_Comment { get; }
        public string KeyboardShortcut {
            get { return v_KeyboardShortcut._Value; }
            set { v_KeyboardShortcut._Value = value; }
        }
        public KeyboardShortcutValue v_KeyboardShortcut { get; }
        /// <summary>
        /// Nullable so that an empty ImageIndex element in XML, or a missing value, can be stored
        /// as "no index" rather than zero.
        /// </summary>
        public int? ImageIndex {
            get { return v_ImageIndex._Value; }
            set { v_ImageIndex._Value = value; }
        }
        public IntegerValue v_ImageIndex { get; }
        /// <summary>
        /// Binäres Feld
        /// </summary>
        public File Image {
            // Lazy getter: a loaded file is returned at once; if no file is held but all columns
            // have already been read, null is the real stored value; otherwise the row is re-read
            // with all columns, which is needed because ColumnNames omits Image.
            get {
                if (v_Image._Value != null)
                    return v_Image._Value;
                else if (ReadAllColumns)
                    return v_Image._Value;
                else {
                    // ReadAllColumns is set before ReadFromDatabase so the re-read includes the
                    // Image column and a second access does not read again.
                    ReadAllColumns = true;
                    ReadFromDatabase();
                    // Raising OnAmended after the extra read lets listeners see the newly loaded
                    // values; it also cascades to the five referenced objects.
                    OnAmended();
                    return v_Image._Value;
                }
            }
            // Assigning a file never stores the caller's File instance: the content is transferred
            // into a File owned by this behavior, created on first use, and that file is written
            // to the database at once.
            set {
                // Null simply clears the holder; the previously held File is not deleted here,
                // while DeleteCompositions is where the held image is removed together with the
                // behavior.
                if (value == null) {
                    v_Image._Value = null;
                } else {
                    // Skips both the copy and the write when the same file, by object.Equals, is
                    // already held.
                    if (v_Image._Value != null && object.Equals(v_Image._Value, value))
                        return;
                    if (v_Image._Value == null)
                        v_Image._Value = NewObject<File>();
                    v_Image._Value.DeepCopyFrom(value);
                    // The file row is saved immediately, independently of whether the behavior
                    // itself is saved later.
                    v_Image._Value.WriteToDatabase(true);
                }
            }
        }
        /// <summary>
        /// Write-only convenience that hands a file path to the FileValue holder, which is
        /// responsible for turning it into file content.
        /// </summary>
        public string Image_AsFilePath { set { v_Image.ValueAsFilePath = value; } }
        public FileValue v_Image { get; }
        public string Implementation {
            get { return v_Implementation._Value; }
            set { v_Implementation._Value = value; }
        }
        public StringValue v_Implementation { get; }
        public bool? RequiresValidity {
            get { return v_RequiresValidity._Value; }
            set { v_RequiresValidity._Value = value; }
        }
        public BooleanValue v_RequiresValidity { get; }

        public bool? AlignRight {
            get { return v_AlignRight._Value; }
            set { v_AlignRight._Value = value; }
        }
        public BooleanValue v_AlignRight { get; }
        public Entity ParameterEntity {
            get { return v_ParameterEntity._Value; }
            set { if (!object.Equals(v_ParameterEntity._Value, value)) v_ParameterEntity._Value = value; }
        }
        public ReferenceByIdValue<Entity> v_ParameterEntity { get; }
        public bool? RunCodeForInitParameter {
            get { return v_RunCodeForInitParameter._Value; }
            set { v_RunCodeForInitParameter._Value = value; }
        }
        public BooleanValue v_RunCodeForInitParameter { get; }
        public FormView ParameterFormView {
            get { return v_ParameterFormView._Value; }
            set { if (!object.Equals(v_ParameterFormView._Value, value)) v_ParameterFormView._Value = value; }
        }
        public ReferenceByIdValue<FormView> v_ParameterFormView { get; }
        public bool? Inherited {
            get { return v_Inherited._Value; }
            set { v_Inherited._Value = value; }
        }
        public BooleanValue v_Inherited { get; }
        public string PreferredCaption {
            get { return v_PreferredCaption._Value; }
            set { v_PreferredCaption._Value = value; }
        }
        public StringValue v_PreferredCaption { get; }
        public bool? ShowCaption {
            get { return v_ShowCaption._Value; }
            set { v_ShowCaption._Value = value; }
        }
        public BooleanValue v_ShowCaption { get; }
        public Attribute EnablingCondition {
            get { return v_EnablingCondition._Value; }
            set { if (!object.Equals(v_EnablingCondition._Value, value)) v_EnablingCondition._Value = value; }
        }
        public ReferenceByIdValue<Attribute> v_EnablingCondition { get; }
        public IList<Attribute> AllowedValuesForBooleanAttributes {
            // Lazily filled with ??=: for example the first read calls
            // GetAllowedValuesForBooleanAttributes and keeps the list, later reads return the same
            // list until RefreshDynamicValues clears it; if the subclass returns null, every read
            // calls it again.
            get { return allowedValuesForBooleanAttributes ??= GetAllowedValuesForBooleanAttributes(); }
        }
        public bool? ParameterFormViewEnabled {
            get { return v_ParameterFormViewEnabled._Value; }
            set { v_ParameterFormViewEnabled._Value = value; }
        }
        public BooleanValue v_ParameterFormViewEnabled { get; }
        public bool? RunCodeForInitParameterEnabled {
            get { return v_RunCodeForInitParameterEnabled._Value; }
            set { v_RunCodeForInitParameterEnabled._Value = value; }
        }
        public BooleanValue v_RunCodeForInitParameterEnabled { get; }

        /// <summary>
        /// Propagates the amended notification to the five form-related references;
        /// ParameterEntity, ParameterFormView and EnablingCondition are not notified.
        /// </summary>
        public override void OnAmended() {
            // Base notification first, then the referenced objects; each call is null-guarded so
            // unset references are skipped.
            base.OnAmended();
            Entity?.OnAmended();
            FormView?.OnAmended();
            AdditionalFormView?.OnAmended();
            AutoStartFormView?.OnAmended();
            FormViewWidget?.OnAmended();
        }

        /// <summary>
        /// Returns true on the first changed holder; with no change anywhere, all holders are
        /// checked and false is returned.
        /// </summary>
        public override bool IsAmended() {
            if (base.IsAmended()) return true;
            if (v_Entity.IsAmended()) return true;
            if (v_FormView.IsAmended()) return true;
            if (v_AdditionalFormView.IsAmended()) return true;
            if (v_AutoStartFormView.IsAmended()) return true;
            if (v_FormViewWidget.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_TechnicalName.IsAmended()) return true;
            if (v_ConfirmationQuestion.IsAmended()) return true;
            if (v_Comment.IsAmended()) return true;
            if (v_KeyboardShortcut.IsAmended()) return true;
            if (v_ImageIndex.IsAmended()) return true;
            if (v_Image.IsAmended()) return true;
            if (v_Implementation.IsAmended()) return true;
            if (v_RequiresValidity.IsAmended()) return true;
            if (v_AlignRight.IsAmended()) return true;
            if (v_ParameterEntity.IsAmended()) return true;
            if (v_RunCodeForInitParameter.IsAmended()) return true;
            if (v_ParameterFormView.IsAmended()) return true;
            if (v_Inherited.IsAmended()) return true;
            if (v_PreferredCaption.IsAmended()) return true;
            if (v_ShowCaption.IsAmended()) return true;
            if (v_EnablingCondition.IsAmended()) return true;
            if (v_ParameterFormViewEnabled.IsAmended()) return true;
            if (v_RunCodeForInitParameterEnabled.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Resets every holder after the base values; a column added to the constructor must also
        /// be listed here or it keeps stale state after a reinit.
        /// </summary>
        public override void ReinitValues() {
            base.ReinitValues();
            v_Entity.Reinit();
            v_FormView.Reinit();
            v_AdditionalFormView.Reinit();
            v_AutoStartFormView.Reinit();
            v_FormViewWidget.Reinit();
            v_Name.Reinit();
            v_TechnicalName.Reinit();
            v_ConfirmationQuestion.Reinit();
            v_Comment.Reinit();
            v_KeyboardShortcut.Reinit();
            v_ImageIndex.Reinit();
            v_Image.Reinit();
            v_Implementation.Reinit();
            v_RequiresValidity.Reinit();
            v_AlignRight.Reinit();
            v_ParameterEntity.Reinit();
            v_RunCodeForInitParameter.Reinit();
            v_ParameterFormView.Reinit();
            v_Inherited.Reinit();
            v_PreferredCaption.Reinit();
            v_ShowCaption.Reinit();
            v_EnablingCondition.Reinit();
            v_ParameterFormViewEnabled.Reinit();
            v_RunCodeForInitParameterEnabled.Reinit();
        }

        public override void ResetTransientValues() {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Runs after the base deletion of compositions; reading Image here may first load the file
        /// from the database so it can be deleted along with the behavior.
        /// </summary>
        protected override void DeleteCompositions() {
            base.DeleteCompositions();
            Image?.DeleteInDatabase();
        }

        /// <summary>
        /// Drops the cached allowed-values list and refreshes the five form-related referenced
        /// objects; the other references are left as they are.
        /// </summary>
        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
            allowedValuesForBooleanAttributes = null;
            Entity?.Refresh();
            FormView?.Refresh();
            AdditionalFormView?.Refresh();
            AutoStartFormView?.Refresh();
            FormViewWidget?.Refresh();
        }

        /// <summary>
        /// Only keys present in the dictionary are applied, so a partial row, such as one read
        /// without the Image column, leaves the other holders untouched; keys come from nameof, so
        /// renaming a property also changes the key expected here.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            // AssignValueQuietly receives the raw stored value and the column name, and leaves
            // turning that value into the holder's type, such as an id into a reference, to the
            // holder.
            if (value.ContainsKey(nameof(Entity))) v_Entity.AssignValueQuietly(value[nameof(Entity)], nameof(Entity));
            if (value.ContainsKey(nameof(FormView))) v_FormView.AssignValueQuietly(value[nameof(FormView)], nameof(FormView));
            if (value.ContainsKey(nameof(AdditionalFormView))) v_AdditionalFormView.AssignValueQuietly(value[nameof(AdditionalFormView)], nameof(AdditionalFormView));
            if (value.ContainsKey(nameof(AutoStartFormView))) v_AutoStartFormView.AssignValueQuietly(value[nameof(AutoStartFormView)], nameof(AutoStartFormView));
            if (value.ContainsKey(nameof(FormViewWidget))) v_FormViewWidget.AssignValueQuietly(value[nameof(FormViewWidget)], nameof(FormViewWidget));
            if (value.ContainsKey(nameof(Name))) v_Name.AssignValueQuietly(value[nameof(Name)], nameof(Name));
            if (value.ContainsKey(nameof(TechnicalName))) v_TechnicalName.AssignValueQuietly(value[nameof(TechnicalName)], nameof(TechnicalName));
            if (value.ContainsKey(nameof(ConfirmationQuestion))) v_ConfirmationQuestion.AssignValueQuietly(value[nameof(ConfirmationQuestion)], nameof(ConfirmationQuestion));
            if (value.ContainsKey(nameof(Comment))) v_Comment.AssignValueQuietly(value[nameof(Comment)], nameof(Comment));
            if (value.ContainsKey(nameof(KeyboardShortcut))) v_KeyboardShortcut.AssignValueQuietly(value[nameof(KeyboardShortcut)], nameof(KeyboardShortcut));
            if (value.ContainsKey(nameof(ImageIndex))) v_ImageIndex.AssignValueQuietly(value[nameof(ImageIndex)], nameof(ImageIndex));
            if (value.ContainsKey(nameof(Image))) v_Image.AssignValueQuietly(value[nameof(Image)], nameof(Image));
            if (value.ContainsKey(nameof(Implementation))) v_Implementation.AssignValueQuietly(value[nameof(Implementation)], nameof(Implementation));
            if (value.ContainsKey(nameof(RequiresValidity))) v_RequiresValidity.AssignValueQuietly(value[nameof(RequiresValidity)], nameof(RequiresValidity));
            if (value.ContainsKey(nameof(AlignRight))) v_AlignRight.AssignValueQuietly(value[nameof(AlignRight)], nameof(AlignRight));
            if (value.ContainsKey(nameof(ParameterEntity))) v_ParameterEntity.AssignValueQuietly(value[nameof(ParameterEntity)], nameof(ParameterEntity));
            if (value.ContainsKey(nameof(RunCodeForInitParameter))) v_RunCodeForInitParameter.AssignValueQuietly(value[nameof(RunCodeForInitParameter)], nameof(RunCodeForInitParameter));
            if (value.ContainsKey(nameof(ParameterFormView))) v_ParameterFormView.AssignValueQuietly(value[nameof(ParameterFormView)], nameof(ParameterFormView));
            if (value.ContainsKey(nameof(Inherited))) v_Inherited.AssignValueQuietly(value[nameof(Inherited)], nameof(Inherited));
            if (value.ContainsKey(nameof(PreferredCaption))) v_PreferredCaption.AssignValueQuietly(value[nameof(PreferredCaption)], nameof(PreferredCaption));
            if (value.ContainsKey(nameof(ShowCaption))) v_ShowCaption.AssignValueQuietly(value[nameof(ShowCaption)], nameof(ShowCaption));
            if (value.ContainsKey(nameof(EnablingCondition))) v_EnablingCondition.AssignValueQuietly(value[nameof(EnablingCondition)], nameof(EnablingCondition));
            if (value.ContainsKey(nameof(ParameterFormViewEnabled))) v_ParameterFormViewEnabled.AssignValueQuietly(value[nameof(ParameterFormViewEnabled)], nameof(ParameterFormViewEnabled));
            if (value.ContainsKey(nameof(RunCodeForInitParameterEnabled))) v_RunCodeForInitParameterEnabled.AssignValueQuietly(value[nameof(RunCodeForInitParameterEnabled)], nameof(RunCodeForInitParameterEnabled));
        }

        /// <summary>
        /// Lists every updatable column after the base columns; each name here has a parameter of
        /// the same name added in AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Entity");
            AddUpdateAssignment(assignments, "FormView");
            AddUpdateAssignment(assignments, "AdditionalFormView");
            AddUpdateAssignment(assignments, "AutoStartFormView");
            AddUpdateAssignment(assignments, "FormViewWidget");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "TechnicalName");
            AddUpdateAssignment(assignments, "ConfirmationQuestion");
            AddUpdateAssignment(assignments, "Comment");
            AddUpdateAssignment(assignments, "KeyboardShortcut");
            AddUpdateAssignment(assignments, "ImageIndex");
            AddUpdateAssignment(assignments, "Image");
            AddUpdateAssignment(assignments, "Implementation");
            AddUpdateAssignment(assignments, "RequiresValidity");
            AddUpdateAssignment(assignments, "AlignRight");
            AddUpdateAssignment(assignments, "ParameterEntity");
            AddUpdateAssignment(assignments, "RunCodeForInitParameter");
            AddUpdateAssignment(assignments, "ParameterFormView");
            AddUpdateAssignment(assignments, "Inherited");
            AddUpdateAssignment(assignments, "PreferredCaption");
            AddUpdateAssignment(assignments, "ShowCaption");
            AddUpdateAssignment(assignments, "EnablingCondition");
            AddUpdateAssignment(assignments, "ParameterFormViewEnabled");
            AddUpdateAssignment(assignments, "RunCodeForInitParameterEnabled");
        }

        /// <summary>
        /// Builds the parameter values for the UPDATE statement in the same column set as
        /// AddUpdateAssignments.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            // References are written by their stored id from the holder, so a reference is saved
            // without loading the referenced object.
            AddDbParameter(parameters, "Entity", v_Entity.Id);
            AddDbParameter(parameters, "FormView", v_FormView.Id);
            AddDbParameter(parameters, "AdditionalFormView", v_AdditionalFormView.Id);
            AddDbParameter(parameters, "AutoStartFormView", v_AutoStartFormView.Id);
            AddDbParameter(parameters, "FormViewWidget", v_FormViewWidget.Id);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "TechnicalName", TechnicalName);
            AddDbParameter(parameters, "ConfirmationQuestion", ConfirmationQuestion);
            AddDbParameter(parameters, "Comment", Comment);
            AddDbParameter(parameters, "KeyboardShortcut", KeyboardShortcut);
            AddDbParameter(parameters, "ImageIndex", ImageIndex);
            // Reading Image here may load the file from the database before it is passed as a
            // parameter.
            AddDbParameter(parameters, "Image", Image);
            AddDbParameter(parameters, "Implementation", Implementation);
            AddDbParameter(parameters, "RequiresValidity", RequiresValidity);
            AddDbParameter(parameters, "AlignRight", AlignRight);
            AddDbParameter(parameters, "ParameterEntity", v_ParameterEntity.Id);
            AddDbParameter(parameters, "RunCodeForInitParameter", RunCodeForInitParameter);
            AddDbParameter(parameters, "ParameterFormView", v_ParameterFormView.Id);
            AddDbParameter(parameters, "Inherited", Inherited);
            AddDbParameter(parameters, "PreferredCaption", PreferredCaption);
            AddDbParameter(parameters, "ShowCaption", ShowCaption);
            AddDbParameter(parameters, "EnablingCondition", v_EnablingCondition.Id);
            AddDbParameter(parameters, "ParameterFormViewEnabled", ParameterFormViewEnabled);
            AddDbParameter(parameters, "RunCodeForInitParameterEnabled", RunCodeForInitParameterEnabled);
        }

        /// <summary>
        /// Imports values from child elements of the given XML node under quiet mode; element names
        /// not matched by the switch, including AllowedValuesForBooleanAttributes written by
        /// WriteXml, are ignored.
        /// </summary>
        public override void UpdateFromXml(XmlNode node) {
            base.UpdateFromXml(node);
            StartQuietMode();
            try {
                foreach (XmlNode childNode in node.ChildNodes) {
                    // InnerText is the plain value for scalar elements and the fallback lookup
                    // text for reference elements, while the Loid attribute identifies the
                    // referenced object.
                    var v = childNode.InnerText;
                    // Null when the element has no attributes or no Loid attribute; both cases
                    // lead to a null reference below.
                    var loid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name) {
                        case "Loid":
                            // A Loid element both sets this object's Loid and saves it at once, so
                            // the object's identity is written before the remaining elements are
                            // applied.
                            Loid = string.IsNullOrEmpty(v) ? (Guid?)null : new Guid(v);
                            UpdateObjectInDatabase();
                            break;
                        // A reference is resolved only when a Loid attribute is present: first by
                        // Loid, then by matching the element text against Name; without the
                        // attribute the reference is cleared even if the text is filled, and a
                        // malformed Loid makes Guid.Parse throw.
                        case "Entity": Entity = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Entity>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Entity>("Name", v); break;
                        case "FormView": FormView = string.IsNullOrEmpty(loid) ? null : ObjectByValue<FormView>("Loid", Guid.Parse(loid)) ?? ObjectByValue<FormView>("Fullname", v); break;
                        case "AdditionalFormView": AdditionalFormView = string.IsNullOrEmpty(loid) ? null : ObjectByValue<FormView>("Loid", Guid.Parse(loid)) ?? ObjectByValue<FormView>("Fullname", v); break;
                        case "AutoStartFormView": AutoStartFormView = string.IsNullOrEmpty(loid) ? null : ObjectByValue<FormView>("Loid", Guid.Parse(loid)) ?? ObjectByValue<FormView>("Fullname", v); break;
                        case "FormViewWidget": FormViewWidget = string.IsNullOrEmpty(loid) ? null : ObjectByValue<FormViewWidget>("Loid", Guid.Parse(loid)) ?? ObjectByValue<FormViewWidget>("DisplayValue", v); break;
                        case "Name": Name = v; break;
                        case "TechnicalName": TechnicalName = v; break;
                        case "ConfirmationQuestion": ConfirmationQuestion = v; break;
                        case "Comment": Comment = v; break;
                        case "KeyboardShortcut": KeyboardShortcut = v; break;
                        // Parsed with the invariant culture, so "12" reads as 12 regardless of the
                        // machine's locale; an empty element gives null, and non-numeric text
                        // throws.
                        case "ImageIndex": ImageIndex = string.IsNullOrEmpty(v) ? (int?)null : int.Parse(v, CultureInfo.InvariantCulture); break;
                        // The file is built from the whole element, not only its text, and then
                        // goes through the Image setter, which copies and saves it.
                        case "Image": Image = File.FromXmlNode(childNode); break;
                        case "Implementation": Implementation = v; break;
                        // bool.Parse accepts "true" or "false" in any letter case and throws on
                        // anything else, for example "1"; an empty element yields null.
                        case "RequiresValidity": RequiresValidity = string.IsNullOrEmpty(v) ? (bool?)null : bool.Parse(v); break;
                        case "AlignRight": AlignRight = string.IsNullOrEmpty(v) ? (bool?)null : bool.Parse(v); break;
                        case "ParameterEntity": ParameterEntity = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Entity>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Entity>("Name", v); break;
                        case "RunCodeForInitParameter": RunCodeForInitParameter = string.IsNullOrEmpty(v) ? (bool?)null : bool.Parse(v); break;
                        case "ParameterFormView": ParameterFormView = string.IsNullOrEmpty(loid) ? null : ObjectByValue<FormView>("Loid", Guid.Parse(loid)) ?? ObjectByValue<FormView>("Fullname", v); break;
                        case "Inherited": Inherited = string.IsNullOrEmpty(v) ? (bool?)null : bool.Parse(v); break;
                        case "PreferredCaption": PreferredCaption = v; break;
                        case "ShowCaption": ShowCaption = string.IsNullOrEmpty(v) ? (bool?)null : bool.Parse(v); break;
                        // EnablingCondition is looked up only in
                        // AllowedValuesForBooleanAttributes, first by Loid, then by Name; an
                        // attribute outside that list resolves to null.
                        case "EnablingCondition": EnablingCondition = string.IsNullOrEmpty(loid) ? null : AllowedValuesForBooleanAttributes?.FirstOrDefault(x => object.Equals(Guid.Parse(loid), x.Loid)) ?? AllowedValuesForBooleanAttributes?.FirstOrDefault(x => object.Equals(x.Name, v)); break;
                        case "ParameterFormViewEnabled": ParameterFormViewEnabled = string.IsNullOrEmpty(v) ? (bool?)null : bool.Parse(v); break;
                        case "RunCodeForInitParameterEnabled": RunCodeForInitParameterEnabled = string.IsNullOrEmpty(v) ? (bool?)null : bool.Parse(v); break;
                    }
                }
            } finally {
                StopQuietMode();
            }
        }
        /// <summary>
        /// Writes one element per column after the base elements; references are passed as objects
        /// so the writer can emit them, and the element names match the cases read back in
        /// UpdateFromXml.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteElement("Entity", Entity);
            writer.WriteElement("FormView", FormView);
            writer.WriteElement("AdditionalFormView", AdditionalFormView);
            writer.WriteElement("AutoStartFormView", AutoStartFormView);
            writer.WriteElement("FormViewWidget", FormViewWidget);
            writer.WriteElement("Name", Name);
            writer.WriteElement("TechnicalName", TechnicalName);
            writer.WriteElement("ConfirmationQuestion", ConfirmationQuestion);
            writer.WriteElement("Comment", Comment);
            writer.WriteElement("KeyboardShortcut", KeyboardShortcut);
            writer.WriteElement("ImageIndex", ImageIndex);
            // Reading Image here may load the file from the database before writing it.
            writer.WriteElement("Image", Image);
            writer.WriteElement("Implementation", Implementation);
            writer.WriteElement("RequiresValidity", RequiresValidity);
            writer.WriteElement("AlignRight", AlignRight);
            writer.WriteElement("ParameterEntity", ParameterEntity);
            writer.WriteElement("RunCodeForInitParameter", RunCodeForInitParameter);
            writer.WriteElement("ParameterFormView", ParameterFormView);
            writer.WriteElement("Inherited", Inherited);
            writer.WriteElement("PreferredCaption", PreferredCaption);
            writer.WriteElement("ShowCaption", ShowCaption);
            writer.WriteElement("EnablingCondition", EnablingCondition);
            // The list is written as an Object array; a null list is passed through as null.
            writer.WriteElement("AllowedValuesForBooleanAttributes", AllowedValuesForBooleanAttributes?.Select(x => x as Object).ToArray());
            writer.WriteElement("ParameterFormViewEnabled", ParameterFormViewEnabled);
            writer.WriteElement("RunCodeForInitParameterEnabled", RunCodeForInitParameterEnabled);
        }
        /// <summary>
        /// Erzeugt eine abgespeckte Version des Content-Datensatzes ohne sehr grossen Inhalt wie zum Beispiel Dateien
        /// </summary>
        public DataObjects.Behavior ToLightWeightDataObject() {
            // Builds the same transfer object as ToDataObject but without Image and
            // AllowedValuesForBooleanAttributes, so it never triggers the lazy file read;
            // references are reduced to the Loid of the referenced object.
            return new DataObjects.Behavior() {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Entity = Entity?.Loid,
                FormView = FormView?.Loid,
                AdditionalFormView = AdditionalFormView?.Loid,
                AutoStartFormView = AutoStartFormView?.Loid,
                FormViewWidget = FormViewWidget?.Loid,
                Name = Name,
                TechnicalName = TechnicalName,
                ConfirmationQuestion = ConfirmationQuestion,
                Comment = Comment,
                KeyboardShortcut = KeyboardShortcut,
                ImageIndex = ImageIndex,
                Implementation = Implementation,
                RequiresValidity = RequiresValidity,
                AlignRight = AlignRight,
                ParameterEntity = ParameterEntity?.Loid,
                RunCodeForInitParameter = RunCodeForInitParameter,
                ParameterFormView = ParameterFormView?.Loid,
                Inherited = Inherited,
                PreferredCaption = PreferredCaption,
                ShowCaption = ShowCaption,
                EnablingCondition = EnablingCondition?.Loid,
                ParameterFormViewEnabled = ParameterFormViewEnabled,
                RunCodeForInitParameterEnabled = RunCodeForInitParameterEnabled,
            };
        }
        /// <summary>
        /// Erzeugt eine Kopi des Datensatzes mit dem alle Werte abgespeichert werden können.
        /// Die Loid wird für alle Referenzen eingetragen
        /// </summary>
        public DataObjects.Behavior ToDataObject() {
            // References are stored as Loids, the image as Base64 text, and the allowed-values
            // list as the Loids of its entries; reading Image or the list here may trigger a
            // database read or a call to the subclass.
            return new DataObjects.Behavior() {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Entity = Entity?.Loid,
                FormView = FormView?.Loid,
                AdditionalFormView = AdditionalFormView?.Loid,
                AutoStartFormView = AutoStartFormView?.Loid,
                FormViewWidget = FormViewWidget?.Loid,
                Name = Name,
                TechnicalName = TechnicalName,
                ConfirmationQuestion = ConfirmationQuestion,
                Comment = Comment,
                KeyboardShortcut = KeyboardShortcut,
                ImageIndex = ImageIndex,
                Image = Image?.ToBase64(),
                Implementation = Implementation,
                RequiresValidity = RequiresValidity,
                AlignRight = AlignRight,
                ParameterEntity = ParameterEntity?.Loid,
                RunCodeForInitParameter = RunCodeForInitParameter,
                ParameterFormView = ParameterFormView?.Loid,
                Inherited = Inherited,
                PreferredCaption = PreferredCaption,
                ShowCaption = ShowCaption,
                EnablingCondition = EnablingCondition?.Loid,
                AllowedValuesForBooleanAttributes = AllowedValuesForBooleanAttributes?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
                ParameterFormViewEnabled = ParameterFormViewEnabled,
                RunCodeForInitParameterEnabled = RunCodeForInitParameterEnabled,
            };
        }
        /// <summary>
        /// Überträgt alle ale Werte aus einem Datensatz in das Persistenz-Objekt (ohne speichen)
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Behavior from) {
            // Copies the transfer object into this persistent object without saving it; Id and
            // SortKey are not taken over, and AllowedValuesForBooleanAttributes is not touched.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            // Each reference is looked up by the Loid carried in the transfer object.
            Entity = Object.ObjectByLoid<Entity>(from.Entity);
            FormView = Object.ObjectByLoid<FormView>(from.FormView);
            AdditionalFormView = Object.ObjectByLoid<FormView>(from.AdditionalFormView);
            AutoStartFormView = Object.ObjectByLoid<FormView>(from.AutoStartFormView);
            FormViewWidget = Object.ObjectByLoid<FormViewWidget>(from.FormViewWidget);
            Name = from.Name;
            TechnicalName = from.TechnicalName;
            ConfirmationQuestion = from.ConfirmationQuestion;
            Comment = from.Comment;
            KeyboardShortcut = from.KeyboardShortcut;
            ImageIndex = from.ImageIndex;
            // When no image is held, a new File is built from the Base64 text; otherwise the
            // existing file is updated in place and the result assigned again. Either way the
            // Image setter runs, which for a non-null file saves it immediately, and reading Image
            // == null may first load the file.
            Image = Image == null ? File.FromBase64String(from.Image) : Image?.UpdateFromBase64(from.Image);
            Implementation = from.Implementation;
            RequiresValidity = from.RequiresValidity;
            AlignRight = from.AlignRight;
            ParameterEntity = Object.ObjectByLoid<Entity>(from.ParameterEntity);
            RunCodeForInitParameter = from.RunCodeForInitParameter;
            ParameterFormView = Object.ObjectByLoid<FormView>(from.ParameterFormView);
            Inherited = from.Inherited;
            PreferredCaption = from.PreferredCaption;
            ShowCaption = from.ShowCaption;
            EnablingCondition = Object.ObjectByLoid<Attribute>(from.EnablingCondition);
            ParameterFormViewEnabled = from.ParameterFormViewEnabled;
            RunCodeForInitParameterEnabled = from.RunCodeForInitParameterEnabled;
        }

        /// <summary>
        /// Lower-case entity name, distinct from the table name "Behavior" used for SQL.
        /// </summary>
        public override string EntityName { get { return "behavior"; } }

        /// <summary>
        /// Prefixes and brackets each column name, for example prefix "x" turns "Id" into "x.[Id]",
        /// and joins the results with ToCommaSeparatedString; it uses ColumnNames, so the Image
        /// column is never part of this list.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
            => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();

        /// <summary>
        /// Columns read by default; Image is left out here, while AllColumnNames includes it, so
        /// that normal reads skip the binary content and the Image getter loads it on demand.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "FormView", "AdditionalFormView", "AutoStartFormView", "FormViewWidget", "Name", "TechnicalName", "ConfirmationQuestion", "Comment", "KeyboardShortcut", "ImageIndex", "Implementation", "RequiresValidity", "AlignRight", "ParameterEntity", "RunCodeForInitParameter", "ParameterFormView", "Inherited", "PreferredCaption", "ShowCaption", "EnablingCondition", "ParameterFormViewEnabled", "RunCodeForInitParameterEnabled" };

        /// <summary>
        /// Alle Spalte des DataObjekts (Alle Spalten der Tabelle).
        /// </summary>
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "FormView", "AdditionalFormView", "AutoStartFormView", "FormViewWidget", "Name", "TechnicalName", "ConfirmationQuestion", "Comment", "KeyboardShortcut", "ImageIndex", "Image", "Implementation", "RequiresValidity", "AlignRight", "ParameterEntity", "RunCodeForInitParameter", "ParameterFormView", "Inherited", "PreferredCaption", "ShowCaption", "EnablingCondition", "ParameterFormViewEnabled", "RunCodeForInitParameterEnabled" };

        /// <summary>
        /// Empty because this type declares no composition properties.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {  };

        /// <summary>
        /// Der Name der zu der Bezeichnung des Datensatzes verwendet wird
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";

        /// <summary>
        /// Used directly in the SQL text built by the delta-loading AllObjects overload.
        /// </summary>
        public static readonly string TableName = "Behavior";

        /// <summary>
        /// The value is cast with as string, so a non-string value reaches LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            return BuildSelectStatement(typeof(Behavior), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds an equality condition on a single column and delegates to the shared statement
        /// builder for the Behavior type.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value) {
            return BuildSelectStatement(typeof(Behavior), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition) {
            // The null OrderByColumn cast selects the single-column ordering overload, giving a
            // statement without ordering.
            return BuildSelectStatement(typeof(Behavior), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            return BuildSelectStatement(typeof(Behavior), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            // A single ordering column is wrapped in a one-element array, and null stays null,
            // before delegating with the given table name.
            return BuildSelectStatement(typeof(Behavior), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            return BuildSelectStatement(typeof(Behavior), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
            return BuildSelectStatement(typeof(Behavior), condition, orderByColumns, tableNameInSql);
        }

        /// <summary>
        /// Typed shortcut for creating a new Behavior through the generic base factory.
        /// </summary>
        public static Behavior NewObject() { return NewObject<Behavior>(); }

        /// <summary>
        /// Maps a display key to each record's Id; with no inverseAttributeName all records are
        /// included, otherwise only those whose given column equals the target's Id, which is null
        /// if the target is not an Object.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Records without an Id are dropped; ToDictionary throws if two records produce the
            // same key.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Behavior>() : ObjectsByValue<Behavior>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Gibt alle Datensätze zurück
        /// </summary>
        public static IList<Behavior> AllObjects(DatabaseSettings settings = null) { return Object.AllObjects<Behavior>(settings); }
        /// <summary>
        /// Gibt die Datensätze unter Berücksichtung der knownUpTo-Datensätze auf Deltabasis zurück
        /// </summary>
        public static IList<Behavior> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
            // Selects at most ten rows using the default column list, so Image is not read; extra
            // joins and conditions are pasted into the SQL as given, and GetKnownUpToSqlCondition
            // adds the condition built from knownUpTo and knownUpToId.
            var sql = $@"select top 10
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
            // Rows come back ordered by UpdatedOn, then Id, both ascending, so records with the
            // same update time keep a stable order by Id.
            return ObjectsUsingSql<Behavior>(sql);
        }

        /// <summary>
        /// versucht den Datensatz anhand der Id zu instanzieren
        /// </summary>
        public static Behavior ObjectById(int? id, DatabaseSettings settings = null) { return Object.ObjectById<Behavior>(id, settings); }
        /// <summary>
        /// versucht den Datensatz anhand der Networkid zu instanzieren
        /// </summary>
        public static Behavior ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return Object.ObjectByLoid<Behavior>(loid, settings); }
        /// <summary>
        /// Erzeigt ein zugeornetes Objekt aus der aktuellen Datenbankverbindung
        /// </summary>
        public static Behavior OwnObject() { return Object.OwnObject<Behavior>(); }

        /// <summary>
        /// gibt alle Datensätze zurück, in dennen die angegebene Spalte mit dem angegebenen Inhalt übereinstimmt
        /// </summary>
        public static IList<Behavior> ObjectsByValue(string columnName, bool? value) { return Object.ObjectsByValue<Behavior>(columnName, value); }
        /// <summary>
        /// gibt alle Datensätze zurück, in dennen die angegebene Spalte mit dem angegebenen Inhalt übereinstimmt
        /// </summary>
        public static IList<Behavior> ObjectsByValue(string columnName, Guid? value) { return Object.ObjectsByValue<Behavior>(columnName, value); }
        /// <summary>
        /// gibt alle Datensätze zurück, in dennen die angegebene Spalte mit dem angegebenen Inhalt übereinstimmt
        /// </summary>
        public static IList<Behavior> ObjectsByValue(string columnName, DateTime? value) { return Object.ObjectsByValue<Behavior>(columnName, value); }
        /// <summary>
        /// gibt alle Datensätze zurück, in dennen die angegebene Spalte mit dem angegebenen Inhalt übereinstimmt
        /// </summary>
        public static IList<Behavior> ObjectsByValue(string columnName, int? value) { return Object.ObjectsByValue<Behavior>(columnName, value); }
        /// <summary>
        /// gibt alle Datensätze zurück, in dennen die angegebene Spalte mit dem angegebenen Inhalt übereinstimmt
        /// </summary>
        public static IList<Behavior> ObjectsByValue(string columnName, decimal? value) { return Object.ObjectsByValue<Behavior>(columnName, value); }
        /// <summary>
        /// gibt alle Datensätze zurück, in dennen die angegebene Spalte mit dem angegebenen Inhalt übereinstimmt
        /// </summary>
        public static IList<Behavior> ObjectsByValue(string columnName, string value) { return Object.ObjectsByValue<Behavior>(columnName, value); }

        /// <summary>
        /// Runs caller-supplied SQL and materialises the rows as Behavior objects; the statement
        /// should select columns the loader can map, such as those from GetColumnNamesAsString.
        /// </summary>
        public static IList<Behavior> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return Object.ObjectsUsingSql<Behavior>(sql, settings); }

    }
}
