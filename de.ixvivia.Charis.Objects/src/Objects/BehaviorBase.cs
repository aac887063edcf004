/*
 * Keeps one persistent Behavior record in memory and moves it between the database, XML, JSON and
 * lightweight data objects. The constructor builds one value holder per column, and the public
 * properties read and write those holders. The lifecycle overrides visit the same holders in the
 * same column order: change detection, reset, loading from a row and building the update
 * statement. Image is loaded lazily, because the normal column list leaves it out and the first
 * read re-reads the full row. Two subclass-built attribute lists and CustomImplementation are
 * derived, cached and cleared by RefreshDynamicValues, while the static members fix the generic
 * base queries to the Behavior type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Text.Json;
using System.Xml.Linq;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using System.Reflection;
using Exception = System.Exception;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// Abstract because the two attribute lists must come from a subclass. The static helpers near the
/// end always create, return or query Behavior objects, not BehaviorBase, and they work on the same
/// table name that DbTableName gives the instance side.
/// </summary>
public abstract class BehaviorBase : Object
{
    /// <summary>
    /// Caches for the subclass-built lists. null means not yet computed.
    /// </summary>
    protected IList<Attribute>? allowedValuesForBooleanAttributes;
    protected IList<Attribute>? allowedTargetObjectAttributes;
    /// <summary>
    /// Called only through the AllowedValuesForBooleanAttributes property, which caches the result.
    /// A null return is not cached, so the method would run again on every read. UpdateFromXml
    /// resolves VisibilityCondition and EnablingCondition against this list only. The XML export
    /// writes the list, and the data object conversions send its members as Loids.
    /// </summary>
    public abstract IList<Attribute> GetAllowedValuesForBooleanAttributes();
    /// <summary>
    /// Called only through AllowedTargetObjectAttributes, with the same caching rule. UpdateFromXml
    /// looks up TargetObjectAttribute in this list alone, so an attribute outside it cannot be
    /// imported from XML. UpdateFromDataObject and DeepCopyFrom set TargetObjectAttribute without
    /// consulting the list.
    /// </summary>
    public abstract IList<Attribute> GetAllowedTargetObjectAttributes();
    /// <summary>
    /// Cache for CustomImplementation. null means not yet computed.
    /// </summary>
    protected Nullable<bool> customImplementation;
    
    

        /// <summary>
        /// Instance-side table name with the same text as the static TableName further down. The
        /// static field is reached only through the concrete type name. This override is also
        /// reached through a base class reference.
        /// </summary>
        override public string DbTableName {
            get {return "Behavior";}
        }


    /// <summary>
    /// Falls back to the base text when Name is null, so a nameless record still prints.
    /// </summary>
    public override string ToString()
    {
        // The same text feeds the progress message in DeepCopyFrom, the duration log in DeepLoad
        // and the keys built by KeyIdMap. A record named "Save" therefore shows up as "Save" in
        // all three, and a nameless one as the base text.
        return Name!=null
            ? Name.ToString()
            : base.ToString();
    }

    /// <summary>
    /// Returns a new Attribute for the two list names and null for any other name.
    /// </summary>
    public override Object? AddObjectFor(string attributeName)
    {
        // The match is exact and case-sensitive, so "allowedValuesForBooleanAttributes" or any
        // other spelling falls through to null. Each known name gives a separate, newly created
        // Attribute on every call. Nothing here adds that Attribute to the cached lists.
        switch (attributeName)
            {
            case "AllowedValuesForBooleanAttributes":
                return NewObject<Attribute>();
                
            case "AllowedTargetObjectAttributes":
                return NewObject<Attribute>();
                
        }

        // Any attribute name other than the two list names ends here, including empty strings.
        return null;
    }
    
    /// <summary>
    /// null counts as false. AutomaticallyGenerateImplementation null or false gives true; true
    /// gives false.
    /// </summary>
    public virtual bool? GetCustomImplementation()
    {
        return !AutomaticallyGenerateImplementation.GetValueOrDefault();
    }

    /// <summary>
    /// Returns the constant 1 whatever the record holds. Nothing in this class changes the count.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        return 1;
    }

    /// <summary>
    /// base.DeepCopyFrom runs before quiet mode starts. A null source sets every copied property to
    /// null. Entity, FormView, AdditionalFormView, AutoStartFormView and FormViewWidget are not
    /// copied and keep this object's values.
    /// </summary>
    public virtual void DeepCopyFrom(Behavior? source, ProgressObserver? progressObserver = null)
    {
        // The counter moves before any copying, so the observer is advanced even if the copy below
        // throws. With a null source the message passed is null.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        
        
        
        // The base copy runs outside the try block. If it throws, quiet mode was never started and
        // StopQuietMode is not called, which keeps the start and stop calls paired.
        base.DeepCopyFrom(source);
        // The finally block ends quiet mode even when a setter throws partway. In that case the
        // properties copied before the failure keep their new values and the later ones keep their
        // old values.
        StartQuietMode();
        try
        {
            // Each line goes through the public setter. Reference properties therefore get their
            // equality check, and Image gets its full-row load and its immediate write.
            Name = source?.Name;
            TechnicalName = source?.TechnicalName;
            ConfirmationQuestion = source?.ConfirmationQuestion;
            Comment = source?.Comment;
            KeyboardShortcut = source?.KeyboardShortcut;
            ImageIndex = source?.ImageIndex;
            // Reading source.Image may load the source's full row. Assigning it copies the File
            // into this object and writes it right away.
            Image = source?.Image;
            Implementation = source?.Implementation;
            RequiresValidity = source?.RequiresValidity;
            AlignRight = source?.AlignRight;
            // The referenced Entity object itself is assigned, so both records point at the same
            // object afterwards. No new Entity is created here.
            ParameterEntity = source?.ParameterEntity;
            RunCodeForInitParameter = source?.RunCodeForInitParameter;
            ParameterFormView = source?.ParameterFormView;
            Inherited = source?.Inherited;
            PreferredCaption = source?.PreferredCaption;
            ShowCaption = source?.ShowCaption;
            VisibilityCondition = source?.VisibilityCondition;
            EnablingCondition = source?.EnablingCondition;
            ParameterFormViewEnabled = source?.ParameterFormViewEnabled;
            RunCodeForInitParameterEnabled = source?.RunCodeForInitParameterEnabled;
            // Taken from the source as is. Unlike UpdateFromXml, this copy does not check against
            // AllowedTargetObjectAttributes.
            TargetObjectAttribute = source?.TargetObjectAttribute;
            // The customImplementation cache is not cleared here. If CustomImplementation was
            // already read on this object, it keeps the value derived from the old setting until
            // RefreshDynamicValues runs.
            AutomaticallyGenerateImplementation = source?.AutomaticallyGenerateImplementation;
        }
        finally
        {
            StopQuietMode();
        }
    }
    
    /// <summary>
    /// The timing log in finally is written even when loading throws.
    /// </summary>
    public override void DeepLoad()
    {
        // Taken before base.DeepLoad, so the logged duration covers the base load as well as the
        // reads below.
        DateTime startTime = DateTime.Now;
        // If the base load throws, the try block is never entered, so neither StopQuietMode nor
        // the duration log runs for that call. The finally block covers only the property reads.
        base.DeepLoad();
        // Quiet mode starts only after the base load. Any lazy reload triggered by the reads
        // below, such as the one in the Image getter, therefore happens while quiet mode is on.
        StartQuietMode();
        try {
            
            
            // The comparisons exist only to run each property getter once. Image?.Content runs the
            // Image getter, which may re-read the full row. Keep this list in step with the
            // properties.
            if (Id==null) doNothing();
            if (Loid==null) doNothing();
            if (CreatedOn==null) doNothing();
            if (UpdatedOn==null) doNothing();
            if (SortKey==null) doNothing();
            // These five references are the ones that OnAmended and RefreshDynamicValues pass on
            // to. The other references, ParameterEntity and the three Attribute properties, are
            // read further down like plain values.
            if (Entity==null) doNothing();
            if (FormView==null) doNothing();
            if (AdditionalFormView==null) doNothing();
            if (AutoStartFormView==null) doNothing();
            if (FormViewWidget==null) doNothing();
            if (Name==null) doNothing();
            if (TechnicalName==null) doNothing();
            if (ConfirmationQuestion==null) doNothing();
            if (Comment==null) doNothing();
            if (KeyboardShortcut==null) doNothing();
            if (ImageIndex==null) doNothing();
            if (Image?.Content==null) doNothing();
            if (Implementation==null) doNothing();
            if (RequiresValidity==null) doNothing();
            if (AlignRight==null) doNothing();
            if (ParameterEntity==null) doNothing();
            if (RunCodeForInitParameter==null) doNothing();
            if (ParameterFormView==null) doNothing();
            if (Inherited==null) doNothing();
            if (PreferredCaption==null) doNothing();
            if (ShowCaption==null) doNothing();
            if (VisibilityCondition==null) doNothing();
            if (EnablingCondition==null) doNothing();
            if (ParameterFormViewEnabled==null) doNothing();
            if (RunCodeForInitParameterEnabled==null) doNothing();
            if (TargetObjectAttribute==null) doNothing();
            if (AutomaticallyGenerateImplementation==null) doNothing();
        }
        finally 
        {
            StopQuietMode();
            // Logged after quiet mode ends. The label is ToString, so a nameless record is logged
            // with the base text.
            Log.LogDuration(MethodBase.GetCurrentMethod().AsNotNull(), startTime, ToString());
        }
    }
    

    
    
    

    

        #region Constructors
        
        /// <summary>
        /// Each holder's name string must match its column name and the key used in
        /// UpdateObjectFromPersistentValues. Reference holders take one more flag than scalar ones.
        /// </summary>
        protected BehaviorBase() : base() {
            
    	// The v_ properties are getter-only, so this constructor is the only place they can be
    	// assigned. After it runs, none of them is null. The property getters and the lifecycle
    	// methods rely on that when they dereference the holders without checks.
    	v_Entity = new (this, "Entity", false, false);
            
    	v_FormView = new (this, "FormView", false, false);
            
    	v_AdditionalFormView = new (this, "AdditionalFormView", false, false);
            
    	v_AutoStartFormView = new (this, "AutoStartFormView", false, false);
            
    	v_FormViewWidget = new (this, "FormViewWidget", false, false);
            
    	v_Name = new (this,"Name", false);
            
    	v_TechnicalName = new (this,"TechnicalName", false);
            
    	v_ConfirmationQuestion = new (this,"ConfirmationQuestion", false);
            
    	v_Comment = new (this,"Comment", false);
            
    	v_KeyboardShortcut = new (this,"KeyboardShortcut", false);
            
    	v_ImageIndex = new (this,"ImageIndex", false);
            
    	// The Image holder is built with the same arguments as the scalar holders, even though its
    	// column is left out of ColumnNames. The lazy loading in the Image property is the only
    	// special handling this class gives it.
    	v_Image = new (this,"Image", false);
            
    	v_Implementation = new (this,"Implementation", false);
            
    	v_RequiresValidity = new (this,"RequiresValidity", false);
            
    	v_AlignRight = new (this,"AlignRight", false);
            
    	v_ParameterEntity = new (this, "ParameterEntity", false, false);
            
    	v_RunCodeForInitParameter = new (this,"RunCodeForInitParameter", false);
            
    	v_ParameterFormView = new (this, "ParameterFormView", false, false);
            
    	v_Inherited = new (this,"Inherited", false);
            
    	v_PreferredCaption = new (this,"PreferredCaption", false);
            
    	v_ShowCaption = new (this,"ShowCaption", false);
            
    	// The two conditions and TargetObjectAttribute get reference holders with the
    	// four-argument form, like the entity and view references.
    	v_VisibilityCondition = new (this, "VisibilityCondition", false, false);
            
    	v_EnablingCondition = new (this, "EnablingCondition", false, false);
            
    	v_ParameterFormViewEnabled = new (this,"ParameterFormViewEnabled", false);
            
    	v_RunCodeForInitParameterEnabled = new (this,"RunCodeForInitParameterEnabled", false);
            
    	v_TargetObjectAttribute = new (this, "TargetObjectAttribute", false, false);
            
    	v_AutomaticallyGenerateImplementation = new (this,"AutomaticallyGenerateImplementation", false);
            
            
        }
        
        #endregion
    #region Attributes

    #region Property Entity
    public Entity? Entity {
        get { 
            return v_Entity._Value;
        }
        set { 
            // The value holder is touched only when the new reference differs by object.Equals.
            // Assigning the same object again does nothing. The scalar properties below assign
            // without this check.
            if(!object.Equals(v_Entity._Value, value)) {
                v_Entity._Value = value;
            }
        }
    }

    /// <summary>
    /// Exposed so that AddUpdateCommandParameters can pass v_Entity.Id rather than the Entity
    /// object. IsAmended and ReinitValues also reach the holder through it.
    /// </summary>
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Entity> v_Entity {get;}
    #endregion

    #region Property FormView
    /// <summary>
    /// Same equality guard as Entity. The FormView type also backs AdditionalFormView,
    /// AutoStartFormView and ParameterFormView. When imported from XML without a matching Loid, all
    /// four fall back to matching Fullname.
    /// </summary>
    public FormView? FormView {
        get { 
            return v_FormView._Value;
        }
        set { 
            if(!object.Equals(v_FormView._Value, value)) {
                v_FormView._Value = value;
            }
        }
    }

    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<FormView> v_FormView {get;}
    #endregion

    #region Property AdditionalFormView
    public FormView? AdditionalFormView {
        get { 
            return v_AdditionalFormView._Value;
        }
        set { 
            if(!object.Equals(v_AdditionalFormView._Value, value)) {
                v_AdditionalFormView._Value = value;
            }
        }
    }

    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<FormView> v_AdditionalFormView {get;}
    #endregion

    #region Property AutoStartFormView
    public FormView? AutoStartFormView {
        get { 
            return v_AutoStartFormView._Value;
        }
        set { 
            if(!object.Equals(v_AutoStartFormView._Value, value)) {
                v_AutoStartFormView._Value = value;
            }
        }
    }

    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<FormView> v_AutoStartFormView {get;}
    #endregion

    #region Property FormViewWidget
    /// <summary>
    /// FormViewWidget is the only reference that UpdateFromXml matches by DisplayValue when the
    /// Loid finds nothing.
    /// </summary>
    public FormViewWidget? FormViewWidget {
        get { 
            return v_FormViewWidget._Value;
        }
        set { 
            if(!object.Equals(v_FormViewWidget._Value, value)) {
                v_FormViewWidget._Value = value;
            }
        }
    }

    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<FormViewWidget> v_FormViewWidget {get;}
    #endregion

    #region Property Name
    /// <summary>
    /// Name is the IdentifyingAttributeName and the text that ToString returns. It is the only
    /// field besides the identifiers that ToLightWeightDataObject copies.
    /// </summary>
    public string? Name {
        get { 
            return v_Name._Value;
        }
        set {
            v_Name._Value = value;
        }
    }

    public StringValue v_Name {get;}
    #endregion

    #region Property TechnicalName
    public string? TechnicalName {
        get { 
            return v_TechnicalName._Value;
        }
        set {
            v_TechnicalName._Value = value;
        }
    }

    public StringValue v_TechnicalName {get;}
    #endregion

    #region Property ConfirmationQuestion
    public string? ConfirmationQuestion {
        get { 
            return v_ConfirmationQuestion._Value;
        }
        set {
            v_ConfirmationQuestion._Value = value;
        }
    }

    public StringValue v_ConfirmationQuestion {get;}
    #endregion

    #region Property Comment
    public string? Comment {
        get { 
            return v_Comment._Value;
        }
        set {
            v_Comment._Value = value;
        }
    }

    public StringValue v_Comment {get;}
    #endregion

    #region Property KeyboardShortcut
    public string? KeyboardShortcut {
        get { 
            return v_KeyboardShortcut._Value;
        }
        set {
            v_KeyboardShortcut._Value = value;
        }
    }

    /// <summary>
    /// The holder type differs from the other string properties: it is KeyboardShortcutValue, not
    /// StringValue. Deserialize likewise reads this field with GetKeyboardShortcutValue rather than
    /// GetStringValue.
    /// </summary>
    public KeyboardShortcutValue v_KeyboardShortcut {get;}
    #endregion

    #region Property ImageIndex
    /// <summary>
    /// Nullable: null means the record has no index. An empty XML element gives null, and a data
    /// object's value is copied as is.
    /// </summary>
    public int? ImageIndex {
        get { 
            return v_ImageIndex._Value;
        }
        set {
            v_ImageIndex._Value = value;
        }
    }

    public IntegerValue v_ImageIndex {get;}
    #endregion

    #region Property Image
    /// <summary>
    /// Reading Image can go to the database. Image is not in ColumnNames, so a normal load leaves
    /// it empty. The first read with no value sets ReadAllColumns, re-reads the row and raises
    /// OnAmended. The flag is set before the read, so a record that truly has no image is read only
    /// once and later reads just return null.
    /// </summary>
    public File? Image {
        get {
            if (v_Image._Value==null && !ReadAllColumns) {
                // The flag is set before ReadFromDatabase runs. A getter call made during the read
                // does not start a second full read. If the read throws, the flag stays true and
                // the getter does not retry.
                ReadAllColumns = true;
                ReadFromDatabase();
                // This OnAmended call also reaches the five referenced objects, as the override
                // further down shows.
                OnAmended();
            }
            return v_Image._Value;
        }
        // The setter loads the full row first, so the stored image is in v_Image before the
        // comparison. A non-null value is copied into this object's own File, created on first
        // use, and written to the database at once, even in quiet or batch mode. A null value only
        // drops the reference; this setter deletes no File row.
        set {
            // Unlike the getter, the setter checks only the flag, not whether the holder is
            // already filled. A record whose image holder is already set in memory still has its
            // full row read once before the first assignment.
            if(!ReadAllColumns) {
                ReadAllColumns = true;
                ReadFromDatabase();
                OnAmended();
            }
            // Null only clears the holder. The File that was held stays in its table, and
            // DeleteCompositions deletes only the File still referenced when the record is
            // deleted.
            if (value==null)
                v_Image._Value = null;
            else {
                // The two-argument Equals here is the static object.Equals. Assigning the very
                // File already held, or one equal to it, skips both the copy and the write. The
                // null test in front makes sure a first image is always copied.
                if (v_Image._Value==null || !Equals(v_Image._Value, value)) {
                    (v_Image._Value ??= NewObject<File>()).DeepCopyFrom(value);
                    v_Image._Value.WriteToDatabase(true);
                }
            }
        }
    }
    /// <summary>
    /// Write-only. The file at the given path is imported into v_Image.
    /// </summary>
    public string Image_AsFilePath {set 
        {
            // Goes to the holder directly and bypasses the Image setter. This path has no full-row
            // load, no equality check and no immediate write from this class.
            v_Image.ValueAsFilePath = value;
        }
    }

    /// <summary>
    /// An empty or null string clears Image. Otherwise the bytes go into a temporary file named
    /// after fileNameWithExtension, which is imported through Image_AsFilePath and then deleted.
    /// </summary>
    public void UpdateImageAsBase64(string? base64String, string? fileNameWithExtension)
    {
        // Checked first so that an empty string never reaches Convert.FromBase64String or the file
        // system.
        if (string.IsNullOrEmpty(base64String)) {
            Image = null;
            return;
        }

        // Without a file name, the current tick count in hex plus ".tmp" is used, e.g.
        // "8DC9F1A2B3C4D5E.tmp". The extension given here decides the extension of the stored
        // file.
        var extension = fileNameWithExtension ?? $"{DateTime.Now.Ticks:X}.tmp";
        // If the helper gives no temp path, the method stops with an exception before any bytes
        // are decoded.
        var tempFileName = PathExtension.GetTempFileFromFileNameWithExtension(extension) ?? throw new Exception("temp file can not be crated");

        // Convert.FromBase64String throws FormatException on invalid input, before any file is
        // written.
        var byteArray = Convert.FromBase64String(base64String);
        // WriteAllBytes creates the file or replaces an existing one with the same name.
        System.IO.File.WriteAllBytes(tempFileName, byteArray);
        
        // The import has to come before the delete below, because it reads from this path.
        Image_AsFilePath = tempFileName;
        
        System.IO.File.Delete(tempFileName);
    }
    
    /// <summary>
    /// GetImage(true) is called on every read. Image_Image itself keeps no copy.
    /// </summary>
    public Image? Image_Image {
        get {
            // Each read goes through the Image getter first, so the lazy full-row load applies
            // here as well. A missing image yields null without calling GetImage.
            return Image?.GetImage(true);
        }
    }
    public FileValue v_Image {get;}
    #endregion

    #region Property Implementation
    /// <summary>
    /// Plain text held as given. CustomImplementation is derived from
    /// AutomaticallyGenerateImplementation, not from this text.
    /// </summary>
    public string? Implementation {
        get { 
            return v_Implementation._Value;
        }
        set {
            v_Implementation._Value = value;
        }
    }

    public StringValue v_Implementation {get;}
    #endregion

    #region Property RequiresValidity
    /// <summary>
    /// Three states: null, true and false. An empty XML element gives null, and
    /// UpdateFromDataObject copies null as well, so unset and false stay distinct.
    /// </summary>
    public bool? RequiresValidity {
        get { 
            return v_RequiresValidity._Value;
        }
        set {
            v_RequiresValidity._Value = value;
        }
    }

    public BooleanValue v_RequiresValidity {get;}
    #endregion

    #region Property AlignRight
    public bool? AlignRight {
        get { 
            return v_AlignRight._Value;
        }
        set {
            v_AlignRight._Value = value;
        }
    }

    public BooleanValue v_AlignRight {get;}
    #endregion

    #region Property ParameterEntity
    /// <summary>
    /// Falls back to matching by Name when the XML Loid finds nothing, the same way as Entity.
    /// </summary>
    public Entity? ParameterEntity {
        get { 
            return v_ParameterEntity._Value;
        }
        set { 
            if(!object.Equals(v_ParameterEntity._Value, value)) {
                v_ParameterEntity._Value = value;
            }
        }
    }

    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Entity> v_ParameterEntity {get;}
    #endregion

    #region Property RunCodeForInitParameter
    public bool? RunCodeForInitParameter {
        get { 
            return v_RunCodeForInitParameter._Value;
        }
        set {
            v_RunCodeForInitParameter._Value = value;
        }
    }

    public BooleanValue v_RunCodeForInitParameter {get;}
    #endregion

    #region Property ParameterFormView
    /// <summary>
    /// Same FormView type and Fullname fallback as FormView.
    /// </summary>
    public FormView? ParameterFormView {
        get { 
            return v_ParameterFormView._Value;
        }
        set { 
            if(!object.Equals(v_ParameterFormView._Value, value)) {
                v_ParameterFormView._Value = value;
            }
        }
    }

    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<FormView> v_ParameterFormView {get;}
    #endregion

    #region Property Inherited
    /// <summary>
    /// Stored, imported and exported like the other flags. Nothing in this class reads it to change
    /// any result.
    /// </summary>
    public bool? Inherited {
        get { 
            return v_Inherited._Value;
        }
        set {
            v_Inherited._Value = value;
        }
    }

    public BooleanValue v_Inherited {get;}
    #endregion

    #region Property PreferredCaption
    /// <summary>
    /// An empty XML element stores an empty string here, not null, because the text is assigned
    /// without an emptiness check.
    /// </summary>
    public string? PreferredCaption {
        get { 
            return v_PreferredCaption._Value;
        }
        set {
            v_PreferredCaption._Value = value;
        }
    }

    public StringValue v_PreferredCaption {get;}
    #endregion

    #region Property ShowCaption
    public bool? ShowCaption {
        get { 
            return v_ShowCaption._Value;
        }
        set {
            v_ShowCaption._Value = value;
        }
    }

    public BooleanValue v_ShowCaption {get;}
    #endregion

    #region Property VisibilityCondition
    /// <summary>
    /// Goes through the equality guard. UpdateFromXml limits this value to
    /// AllowedValuesForBooleanAttributes, but UpdateFromDataObject looks the Loid up with
    /// Attribute.ObjectByLoid and accepts any attribute it finds.
    /// </summary>
    public Attribute? VisibilityCondition {
        get { 
            return v_VisibilityCondition._Value;
        }
        set { 
            if(!object.Equals(v_VisibilityCondition._Value, value)) {
                v_VisibilityCondition._Value = value;
            }
        }
    }

    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Attribute> v_VisibilityCondition {get;}
    #endregion

    #region Property EnablingCondition
    /// <summary>
    /// Same rules as VisibilityCondition, including the restriction to
    /// AllowedValuesForBooleanAttributes in UpdateFromXml.
    /// </summary>
    public Attribute? EnablingCondition {
        get { 
            return v_EnablingCondition._Value;
        }
        set { 
            if(!object.Equals(v_EnablingCondition._Value, value)) {
                v_EnablingCondition._Value = value;
            }
        }
    }

    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Attribute> v_EnablingCondition {get;}
    #endregion

    #region Property AllowedValuesForBooleanAttributes
    /// <summary>
    /// Computed by the subclass on first access and cached until RefreshDynamicValues.
    /// </summary>
    public IList<Attribute> AllowedValuesForBooleanAttributes {
        get { 
            // The ??= calls GetAllowedValuesForBooleanAttributes only while the field is null. If
            // the subclass returns null, nothing is stored and the next read calls it again.
            return allowedValuesForBooleanAttributes ??= GetAllowedValuesForBooleanAttributes();
                
        }
    }
    #endregion

    #region Property ParameterFormViewEnabled
    public bool? ParameterFormViewEnabled {
        get { 
            return v_ParameterFormViewEnabled._Value;
        }
        set {
            v_ParameterFormViewEnabled._Value = value;
        }
    }

    public BooleanValue v_ParameterFormViewEnabled {get;}
    #endregion

    #region Property RunCodeForInitParameterEnabled
    public bool? RunCodeForInitParameterEnabled {
        get { 
            return v_RunCodeForInitParameterEnabled._Value;
        }
        set {
            v_RunCodeForInitParameterEnabled._Value = value;
        }
    }

    public BooleanValue v_RunCodeForInitParameterEnabled {get;}
    #endregion

    #region Property AllowedTargetObjectAttributes
    /// <summary>
    /// Same caching as AllowedValuesForBooleanAttributes. Both lists also limit which attributes
    /// UpdateFromXml can resolve.
    /// </summary>
    public IList<Attribute> AllowedTargetObjectAttributes {
        get { 
            // Held in allowedTargetObjectAttributes, which RefreshDynamicValues sets back to null.
            return allowedTargetObjectAttributes ??= GetAllowedTargetObjectAttributes();
                
        }
    }
    #endregion

    #region Property TargetObjectAttribute
    /// <summary>
    /// Only the XML import requires the target to be one of AllowedTargetObjectAttributes. The
    /// other paths into this setter accept any Attribute.
    /// </summary>
    public Attribute? TargetObjectAttribute {
        get { 
            return v_TargetObjectAttribute._Value;
        }
        set { 
            if(!object.Equals(v_TargetObjectAttribute._Value, value)) {
                v_TargetObjectAttribute._Value = value;
            }
        }
    }

    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Attribute> v_TargetObjectAttribute {get;}
    #endregion

    #region Property AutomaticallyGenerateImplementation
    /// <summary>
    /// The only input to GetCustomImplementation. Changing it does not reset the
    /// customImplementation cache, so the derived value catches up only after RefreshDynamicValues.
    /// </summary>
    public bool? AutomaticallyGenerateImplementation {
        get { 
            return v_AutomaticallyGenerateImplementation._Value;
        }
        set {
            v_AutomaticallyGenerateImplementation._Value = value;
        }
    }

    public BooleanValue v_AutomaticallyGenerateImplementation {get;}
    #endregion
    /// <summary>
    /// Cached after the first read and cleared by RefreshDynamicValues. If GetCustomImplementation
    /// returns null, the cache stays empty and the method runs again on the next read.
    /// </summary>
    public bool? CustomImplementation {
        get { 
            // Example: AutomaticallyGenerateImplementation is null, so the first read stores and
            // returns true. If the flag is later set to true, this still returns the cached true
            // until RefreshDynamicValues clears the field.
            return customImplementation ?? (customImplementation = GetCustomImplementation());
        }
        
        
    }
    

    

    

    

    #endregion

    
    
    /// <summary>
    /// Raised on Entity, FormView, AdditionalFormView, AutoStartFormView and FormViewWidget only.
    /// ParameterEntity, ParameterFormView and the condition attributes are not notified.
    /// </summary>
    public override void OnAmended() 
    {
        // The base handling runs first. Then each of the five references is notified in turn, and
        // any null reference is skipped.
        base.OnAmended();
        Entity?.OnAmended();
        FormView?.OnAmended();
        AdditionalFormView?.OnAmended();
        AutoStartFormView?.OnAmended();
        FormViewWidget?.OnAmended();
    }
    
    
    /// <summary>
    /// Any new value holder must be added here, in ReinitValues, UpdateObjectFromPersistentValues,
    /// AddUpdateAssignments, AddUpdateCommandParameters, the constructor and the column name
    /// arrays. A holder missing here is never reported as changed.
    /// </summary>
    public override bool IsAmended()
    {
        // The checks stop at the first amended holder. The order therefore only affects how many
        // holders are asked, never the result.
        if(base.IsAmended())
            return true;
        
        if(v_Entity.IsAmended())
            return true;
        
        if(v_FormView.IsAmended())
            return true;
        
        if(v_AdditionalFormView.IsAmended())
            return true;
        
        if(v_AutoStartFormView.IsAmended())
            return true;
        
        if(v_FormViewWidget.IsAmended())
            return true;
        
        if(v_Name.IsAmended())
            return true;
        
        if(v_TechnicalName.IsAmended())
            return true;
        
        if(v_ConfirmationQuestion.IsAmended())
            return true;
        
        if(v_Comment.IsAmended())
            return true;
        
        if(v_KeyboardShortcut.IsAmended())
            return true;
        
        if(v_ImageIndex.IsAmended())
            return true;
        
        if(v_Image.IsAmended())
            return true;
        
        if(v_Implementation.IsAmended())
            return true;
        
        if(v_RequiresValidity.IsAmended())
            return true;
        
        if(v_AlignRight.IsAmended())
            return true;
        
        if(v_ParameterEntity.IsAmended())
            return true;
        
        if(v_RunCodeForInitParameter.IsAmended())
            return true;
        
        if(v_ParameterFormView.IsAmended())
            return true;
        
        if(v_Inherited.IsAmended())
            return true;
        
        if(v_PreferredCaption.IsAmended())
            return true;
        
        if(v_ShowCaption.IsAmended())
            return true;
        
        if(v_VisibilityCondition.IsAmended())
            return true;
        
        if(v_EnablingCondition.IsAmended())
            return true;
        
        if(v_ParameterFormViewEnabled.IsAmended())
            return true;
        
        if(v_RunCodeForInitParameterEnabled.IsAmended())
            return true;
        
        if(v_TargetObjectAttribute.IsAmended())
            return true;
        
        if(v_AutomaticallyGenerateImplementation.IsAmended())
            return true;
        
        return false;
    }
    
    
    /// <summary>
    /// Resets each holder after the base values. The three derived caches are not touched here;
    /// only RefreshDynamicValues clears them.
    /// </summary>
    public override void ReinitValues() 
    {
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
        
        v_VisibilityCondition.Reinit();
        
        v_EnablingCondition.Reinit();
        
        v_ParameterFormViewEnabled.Reinit();
        
        v_RunCodeForInitParameterEnabled.Reinit();
        
        v_TargetObjectAttribute.Reinit();
        
        v_AutomaticallyGenerateImplementation.Reinit();
    }

    
    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
    }

    /// <summary>
    /// Adds nothing to the base. The Image File is written by the Image setter, not here.
    /// </summary>
    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }

    /// <summary>
    /// Image is read through the getter, so its File row is loaded if needed and then deleted along
    /// with this record.
    /// </summary>
    protected override void DeleteCompositions()
    {
        // The record's own compositions are handled first, then the image.
        base.DeleteCompositions();
        Image?.DeleteInDatabase();
    }
    
    /// <summary>
    /// These caches are cleared so the derived lists and CustomImplementation are computed again on
    /// next access. Only the five referenced objects listed below are refreshed.
    /// </summary>
    protected override void RefreshDynamicValues() 
    {
        // The base refresh runs before the caches are cleared.
        base.RefreshDynamicValues();
        
        // Clearing the field makes the next read of AllowedValuesForBooleanAttributes call the
        // subclass method again.
        allowedValuesForBooleanAttributes = null;
            
        allowedTargetObjectAttributes = null;
            
        // CustomImplementation is recomputed from the current AutomaticallyGenerateImplementation
        // on its next read.
        customImplementation = null;
            
        // Same five references as OnAmended, in the same order. Each null reference is skipped.
        Entity?.Refresh();
        
        FormView?.Refresh();
        
        AdditionalFormView?.Refresh();
        
        AutoStartFormView?.Refresh();
        
        FormViewWidget?.Refresh();
        
    }
    
    /// <summary>
    /// Only keys present in the dictionary are assigned. A row read without the Image column leaves
    /// the current image untouched.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value) 
    {
        // The base assigns its own columns first.
        base.UpdateObjectFromPersistentValues(value);
        
        // Keys are the column names. A key spelled differently from its holder name is ignored
        // without notice, because no block reports keys it does not handle.
        if(value.ContainsKey("Entity")) {
            v_Entity.AssignValueQuietly(value["Entity"], "Entity");
        }
        
        
        if(value.ContainsKey("FormView")) {
            v_FormView.AssignValueQuietly(value["FormView"], "FormView");
        }
        
        
        if(value.ContainsKey("AdditionalFormView")) {
            v_AdditionalFormView.AssignValueQuietly(value["AdditionalFormView"], "AdditionalFormView");
        }
        
        
        if(value.ContainsKey("AutoStartFormView")) {
            v_AutoStartFormView.AssignValueQuietly(value["AutoStartFormView"], "AutoStartFormView");
        }
        
        
        if(value.ContainsKey("FormViewWidget")) {
            v_FormViewWidget.AssignValueQuietly(value["FormViewWidget"], "FormViewWidget");
        }
        
        
        if(value.ContainsKey("Name")) {
            v_Name.AssignValueQuietly(value["Name"], "Name");
        }
        
        
        if(value.ContainsKey("TechnicalName")) {
            v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
        }
        
        
        if(value.ContainsKey("ConfirmationQuestion")) {
            v_ConfirmationQuestion.AssignValueQuietly(value["ConfirmationQuestion"], "ConfirmationQuestion");
        }
        
        
        if(value.ContainsKey("Comment")) {
            v_Comment.AssignValueQuietly(value["Comment"], "Comment");
        }
        
        
        if(value.ContainsKey("KeyboardShortcut")) {
            v_KeyboardShortcut.AssignValueQuietly(value["KeyboardShortcut"], "KeyboardShortcut");
        }
        
        
        if(value.ContainsKey("ImageIndex")) {
            v_ImageIndex.AssignValueQuietly(value["ImageIndex"], "ImageIndex");
        }
        
        
        if(value.ContainsKey("Image")) {
            v_Image.AssignValueQuietly(value["Image"], "Image");
        }
        
        
        if(value.ContainsKey("Implementation")) {
            v_Implementation.AssignValueQuietly(value["Implementation"], "Implementation");
        }
        
        
        if(value.ContainsKey("RequiresValidity")) {
            v_RequiresValidity.AssignValueQuietly(value["RequiresValidity"], "RequiresValidity");
        }
        
        
        if(value.ContainsKey("AlignRight")) {
            v_AlignRight.AssignValueQuietly(value["AlignRight"], "AlignRight");
        }
        
        
        if(value.ContainsKey("ParameterEntity")) {
            v_ParameterEntity.AssignValueQuietly(value["ParameterEntity"], "ParameterEntity");
        }
        
        
        if(value.ContainsKey("RunCodeForInitParameter")) {
            v_RunCodeForInitParameter.AssignValueQuietly(value["RunCodeForInitParameter"], "RunCodeForInitParameter");
        }
        
        
        if(value.ContainsKey("ParameterFormView")) {
            v_ParameterFormView.AssignValueQuietly(value["ParameterFormView"], "ParameterFormView");
        }
        
        
        if(value.ContainsKey("Inherited")) {
            v_Inherited.AssignValueQuietly(value["Inherited"], "Inherited");
        }
        
        
        if(value.ContainsKey("PreferredCaption")) {
            v_PreferredCaption.AssignValueQuietly(value["PreferredCaption"], "PreferredCaption");
        }
        
        
        if(value.ContainsKey("ShowCaption")) {
            v_ShowCaption.AssignValueQuietly(value["ShowCaption"], "ShowCaption");
        }
        
        
        if(value.ContainsKey("VisibilityCondition")) {
            v_VisibilityCondition.AssignValueQuietly(value["VisibilityCondition"], "VisibilityCondition");
        }
        
        
        if(value.ContainsKey("EnablingCondition")) {
            v_EnablingCondition.AssignValueQuietly(value["EnablingCondition"], "EnablingCondition");
        }
        
        
        if(value.ContainsKey("ParameterFormViewEnabled")) {
            v_ParameterFormViewEnabled.AssignValueQuietly(value["ParameterFormViewEnabled"], "ParameterFormViewEnabled");
        }
        
        
        if(value.ContainsKey("RunCodeForInitParameterEnabled")) {
            v_RunCodeForInitParameterEnabled.AssignValueQuietly(value["RunCodeForInitParameterEnabled"], "RunCodeForInitParameterEnabled");
        }
        
        
        if(value.ContainsKey("TargetObjectAttribute")) {
            v_TargetObjectAttribute.AssignValueQuietly(value["TargetObjectAttribute"], "TargetObjectAttribute");
        }
        
        
        if(value.ContainsKey("AutomaticallyGenerateImplementation")) {
            v_AutomaticallyGenerateImplementation.AssignValueQuietly(value["AutomaticallyGenerateImplementation"], "AutomaticallyGenerateImplementation");
        }
        
        
    }
    
    /// <summary>
    /// The names here must match the column names and the parameter names in
    /// AddUpdateCommandParameters.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments) 
    {
        // The base assignments come first, then one for each column of this class. The Image
        // assignment is always in the list, even though ColumnNames leaves Image out.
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
        
        AddUpdateAssignment(assignments, "VisibilityCondition");
        
        AddUpdateAssignment(assignments, "EnablingCondition");
        
        AddUpdateAssignment(assignments, "ParameterFormViewEnabled");
        
        AddUpdateAssignment(assignments, "RunCodeForInitParameterEnabled");
        
        AddUpdateAssignment(assignments, "TargetObjectAttribute");
        
        AddUpdateAssignment(assignments, "AutomaticallyGenerateImplementation");
        
    }
    
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters) 
    {
        // Base parameters come first, in the same order as the base assignments.
        base.AddUpdateCommandParameters(parameters);
        
        // References are passed as their numeric Id, not as the object.
        AddDbParameter(parameters,"Entity", v_Entity.Id);
        
        AddDbParameter(parameters,"FormView", v_FormView.Id);
        
        AddDbParameter(parameters,"AdditionalFormView", v_AdditionalFormView.Id);
        
        AddDbParameter(parameters,"AutoStartFormView", v_AutoStartFormView.Id);
        
        AddDbParameter(parameters,"FormViewWidget", v_FormViewWidget.Id);
        
        // Scalar values are taken from the properties rather than from the holders.
        AddDbParameter(parameters,"Name", Name);
        
        AddDbParameter(parameters,"TechnicalName", TechnicalName);
        
        AddDbParameter(parameters,"ConfirmationQuestion", ConfirmationQuestion);
        
        AddDbParameter(parameters,"Comment", Comment);
        
        AddDbParameter(parameters,"KeyboardShortcut", KeyboardShortcut);
        
        AddDbParameter(parameters,"ImageIndex", ImageIndex);
        
        // Passing Image runs its getter, which may load the full row during the update.
        AddDbParameter(parameters,"Image", Image);
        
        AddDbParameter(parameters,"Implementation", Implementation);
        
        AddDbParameter(parameters,"RequiresValidity", RequiresValidity);
        
        AddDbParameter(parameters,"AlignRight", AlignRight);
        
        // ParameterEntity, ParameterFormView, both conditions and TargetObjectAttribute are passed
        // as holder Ids, like the five leading references.
        AddDbParameter(parameters,"ParameterEntity", v_ParameterEntity.Id);
        
        AddDbParameter(parameters,"RunCodeForInitParameter", RunCodeForInitParameter);
        
        AddDbParameter(parameters,"ParameterFormView", v_ParameterFormView.Id);
        
        AddDbParameter(parameters,"Inherited", Inherited);
        
        AddDbParameter(parameters,"PreferredCaption", PreferredCaption);
        
        AddDbParameter(parameters,"ShowCaption", ShowCaption);
        
        AddDbParameter(parameters,"VisibilityCondition", v_VisibilityCondition.Id);
        
        AddDbParameter(parameters,"EnablingCondition", v_EnablingCondition.Id);
        
        AddDbParameter(parameters,"ParameterFormViewEnabled", ParameterFormViewEnabled);
        
        AddDbParameter(parameters,"RunCodeForInitParameterEnabled", RunCodeForInitParameterEnabled);
        
        AddDbParameter(parameters,"TargetObjectAttribute", v_TargetObjectAttribute.Id);
        
        AddDbParameter(parameters,"AutomaticallyGenerateImplementation", AutomaticallyGenerateImplementation);
        
    }

    

    /// <summary>
    /// Imports one record from an XML element whose children are named after the properties.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        // The base import runs before quiet mode starts, so its assignments happen outside it.
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            // Children are applied in document order. An element that appears twice is applied
            // twice and the later one wins. Elements with no matching case are skipped.
            foreach (XmlNode cNode in node.ChildNodes) 
            {
                // InnerText joins the text of all descendants. An element with nested markup
                // therefore gives its combined text, and an empty element gives an empty string.
                var childText = (string?)cNode.InnerText;
                // For text, comment and whitespace nodes Attributes is null, and the ?. chain
                // yields null instead of throwing.
                var childLoidAttribute = (string?)cNode.Attributes?["Loid"]?.Value;
                // cNode.Name is the qualified name, so a prefixed element such as a:Name matches
                // no case and is skipped.
                switch (cNode.Name) 
                {
                    // Setting Loid writes the record to the database at once, before the remaining
                    // child elements are applied. An empty element clears Loid. A malformed GUID
                    // throws FormatException and stops the import.
                    case "Loid":
                    Loid = !string.IsNullOrEmpty(childText) ? new Guid(childText) : null;
                    UpdateObjectInDatabase();
                    break;
                    
                    // References are matched by the Loid attribute first and by the element text
                    // second (Name, Fullname or DisplayValue, by type). If the Loid attribute is
                    // missing or empty, the result is null even when the text names an object. A
                    // malformed Loid attribute throws FormatException.
                    case "Entity":
                    Entity = !string.IsNullOrEmpty(childLoidAttribute) ? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<Entity>("Loid", (Guid?)Guid.Parse(childLoidAttribute)) ?? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<Entity>("Name", childText) : null;
                    break;
                    
                    case "FormView":
                    // Same Loid-first rule as Entity, but the fallback compares the text with
                    // Fullname.
                    FormView = !string.IsNullOrEmpty(childLoidAttribute) ? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormView>("Loid", (Guid?)Guid.Parse(childLoidAttribute)) ?? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormView>("Fullname", childText) : null;
                    break;
                    
                    case "AdditionalFormView":
                    AdditionalFormView = !string.IsNullOrEmpty(childLoidAttribute) ? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormView>("Loid", (Guid?)Guid.Parse(childLoidAttribute)) ?? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormView>("Fullname", childText) : null;
                    break;
                    
                    case "AutoStartFormView":
                    AutoStartFormView = !string.IsNullOrEmpty(childLoidAttribute) ? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormView>("Loid", (Guid?)Guid.Parse(childLoidAttribute)) ?? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormView>("Fullname", childText) : null;
                    break;
                    
                    case "FormViewWidget":
                    // For widgets the fallback compares the text with DisplayValue.
                    FormViewWidget = !string.IsNullOrEmpty(childLoidAttribute) ? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormViewWidget>("Loid", (Guid?)Guid.Parse(childLoidAttribute)) ?? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormViewWidget>("DisplayValue", childText) : null;
                    break;
                    
                    case "Name":
                    // Assigned without an emptiness check. An element <Name/> stores an empty
                    // string, while the flags below store null for an empty element.
                    Name = childText;
                    break;
                    
                    case "TechnicalName":
                    TechnicalName = childText;
                    break;
                    
                    case "ConfirmationQuestion":
                    ConfirmationQuestion = childText;
                    break;
                    
                    case "Comment":
                    Comment = childText;
                    break;
                    
                    case "KeyboardShortcut":
                    // Raw text only; the format is not checked here.
                    KeyboardShortcut = childText;
                    break;
                    
                    case "ImageIndex":
                    // Parsed with the invariant culture, so "1234" works on every locale. A value
                    // outside the int range throws OverflowException.
                    ImageIndex = !string.IsNullOrEmpty(childText) ? int.Parse(childText,System.Globalization.CultureInfo.InvariantCulture) : null;
                    break;
                    
                    // Goes through the Image setter, so the File is copied and written to the
                    // database immediately.
                    case "Image":
                    // If File.FromXmlNode returns null, the setter only drops the current
                    // reference.
                    Image = File.FromXmlNode(cNode);
                    break;
                    case "Implementation":
                    Implementation = childText;
                    break;
                    
                    // bool.Parse accepts "True" or "false" in any case, with surrounding spaces.
                    // Text such as "1" or "yes" throws FormatException. An empty element stores
                    // null.
                    case "RequiresValidity":
                    RequiresValidity = !string.IsNullOrEmpty(childText) ? bool.Parse(childText) : null;
                    break;
                    
                    case "AlignRight":
                    AlignRight = !string.IsNullOrEmpty(childText) ? bool.Parse(childText) : null;
                    break;
                    
                    case "ParameterEntity":
                    // Resolved like Entity, with Name as the fallback.
                    ParameterEntity = !string.IsNullOrEmpty(childLoidAttribute) ? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<Entity>("Loid", (Guid?)Guid.Parse(childLoidAttribute)) ?? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<Entity>("Name", childText) : null;
                    break;
                    
                    case "RunCodeForInitParameter":
                    RunCodeForInitParameter = !string.IsNullOrEmpty(childText) ? bool.Parse(childText) : null;
                    break;
                    
                    case "ParameterFormView":
                    ParameterFormView = !string.IsNullOrEmpty(childLoidAttribute) ? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormView>("Loid", (Guid?)Guid.Parse(childLoidAttribute)) ?? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<FormView>("Fullname", childText) : null;
                    break;
                    
                    case "Inherited":
                    Inherited = !string.IsNullOrEmpty(childText) ? bool.Parse(childText) : null;
                    break;
                    
                    case "PreferredCaption":
                    PreferredCaption = childText;
                    break;
                    
                    case "ShowCaption":
                    ShowCaption = !string.IsNullOrEmpty(childText) ? bool.Parse(childText) : null;
                    break;
                    
                    // Conditions are taken only from AllowedValuesForBooleanAttributes, not from
                    // every attribute. A Loid or name outside that list gives null. The list is
                    // computed on first access and cached for the rest of this import.
                    case "VisibilityCondition":
                    // Guid.Parse runs inside the lambda, once for each list item. With an empty
                    // list the lambda never runs, so a malformed Loid does not throw and the
                    // result is null.
                    VisibilityCondition = !string.IsNullOrEmpty(childLoidAttribute) ? this.AllowedValuesForBooleanAttributes?.FirstOrDefault(x => object.Equals(Guid.Parse(childLoidAttribute),x.Loid)) ?? this.AllowedValuesForBooleanAttributes?.FirstOrDefault(x => object.Equals(x.Name,childText)) : null;
                    break;
                    
                    case "EnablingCondition":
                    EnablingCondition = !string.IsNullOrEmpty(childLoidAttribute) ? this.AllowedValuesForBooleanAttributes?.FirstOrDefault(x => object.Equals(Guid.Parse(childLoidAttribute),x.Loid)) ?? this.AllowedValuesForBooleanAttributes?.FirstOrDefault(x => object.Equals(x.Name,childText)) : null;
                    break;
                    
                    case "ParameterFormViewEnabled":
                    ParameterFormViewEnabled = !string.IsNullOrEmpty(childText) ? bool.Parse(childText) : null;
                    break;
                    
                    case "RunCodeForInitParameterEnabled":
                    RunCodeForInitParameterEnabled = !string.IsNullOrEmpty(childText) ? bool.Parse(childText) : null;
                    break;
                    
                    // The target attribute is looked up only in AllowedTargetObjectAttributes,
                    // with the same Loid-then-name order as the conditions.
                    case "TargetObjectAttribute":
                    // The Loid test uses object.Equals between a boxed Guid and a nullable Guid,
                    // so an attribute whose Loid is null never matches and can only be found by
                    // name.
                    TargetObjectAttribute = !string.IsNullOrEmpty(childLoidAttribute) ? this.AllowedTargetObjectAttributes?.FirstOrDefault(x => object.Equals(Guid.Parse(childLoidAttribute),x.Loid)) ?? this.AllowedTargetObjectAttributes?.FirstOrDefault(x => object.Equals(x.Name,childText)) : null;
                    break;
                    
                    case "AutomaticallyGenerateImplementation":
                    AutomaticallyGenerateImplementation = !string.IsNullOrEmpty(childText) ? bool.Parse(childText) : null;
                    break;
                    
                }
            }
            // Runs while quiet mode is still on, before the finally block ends it.
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }
    
    /// <summary>
    /// Writes one element per property after the base elements, including the derived lists and
    /// CustomImplementation.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        // Elements are written in this order, but UpdateFromXml reads by element name, so order
        // does not affect re-import except that Loid is written to the database the moment it is
        // met.
        writer.WriteElement("Entity",Entity);
        writer.WriteElement("FormView",FormView);
        writer.WriteElement("AdditionalFormView",AdditionalFormView);
        writer.WriteElement("AutoStartFormView",AutoStartFormView);
        writer.WriteElement("FormViewWidget",FormViewWidget);
        writer.WriteElement("Name",Name);
        writer.WriteElement("TechnicalName",TechnicalName);
        writer.WriteElement("ConfirmationQuestion",ConfirmationQuestion);
        writer.WriteElement("Comment",Comment);
        writer.WriteElement("KeyboardShortcut",KeyboardShortcut);
        writer.WriteElement("ImageIndex",ImageIndex);
        // Reading Image for the export runs its getter, which may load the full row first.
        writer.WriteElement("Image",Image);
        writer.WriteElement("Implementation",Implementation);
        writer.WriteElement("RequiresValidity",RequiresValidity);
        writer.WriteElement("AlignRight",AlignRight);
        writer.WriteElement("ParameterEntity",ParameterEntity);
        writer.WriteElement("RunCodeForInitParameter",RunCodeForInitParameter);
        writer.WriteElement("ParameterFormView",ParameterFormView);
        writer.WriteElement("Inherited",Inherited);
        writer.WriteElement("PreferredCaption",PreferredCaption);
        writer.WriteElement("ShowCaption",ShowCaption);
        writer.WriteElement("VisibilityCondition",VisibilityCondition);
        writer.WriteElement("EnablingCondition",EnablingCondition);
        // AllowedValuesForBooleanAttributes, AllowedTargetObjectAttributes and
        // CustomImplementation are derived values. UpdateFromXml has no case for them, so on
        // import they are ignored.
        writer.WriteElement("AllowedValuesForBooleanAttributes", AllowedValuesForBooleanAttributes?.Select(x => (Object)x).ToArray()
            );
        writer.WriteElement("ParameterFormViewEnabled",ParameterFormViewEnabled);
        writer.WriteElement("RunCodeForInitParameterEnabled",RunCodeForInitParameterEnabled);
        writer.WriteElement("AllowedTargetObjectAttributes", AllowedTargetObjectAttributes?.Select(x => (Object)x).ToArray()
            );
        writer.WriteElement("TargetObjectAttribute",TargetObjectAttribute);
        writer.WriteElement("AutomaticallyGenerateImplementation",AutomaticallyGenerateImplementation);
        // Reading CustomImplementation here fills its cache as a side effect.
        writer.WriteElement("CustomImplementation",CustomImplementation);
    }
    

    /// <summary>
    /// Builds a data object for one form view. The view is looked up by formViewLoid in the model
    /// database. Each field is copied only when the view's NeedsDataFor accepts the matching
    /// attribute description, so fields the view does not need stay at their default.
    /// </summary>
    public DataObjects.Behavior ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        
        DataObjects.Behavior result = new()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            
        };
        
        // Id, Loid, CreatedOn, UpdatedOn and SortKey are always filled. If the view or the
        // attribute descriptions cannot be found in the model database, nothing else is copied.
        if (formView==null) return result;
        // The attribute descriptions always come from the model database, whatever database this
        // record was loaded from.
        var modelEntity = Entity.ObjectByLoid(new Guid("5a5b5575-7172-4f77-9895-ba4d179dca12"), DatabaseSettings.ModelDatabase);
        // A missing entity, a null Attributes collection and an empty one all end here, with only
        // the identifiers filled.
        if (modelEntity?.Attributes==null || !modelEntity.Attributes.Any()) return result;
        
        
        
        // Each GUID names the attribute description whose value is copied inside the block. Keep
        // every GUID with its own property when moving or adding blocks. If no attribute has that
        // GUID, FirstOrDefault gives null and NeedsDataFor receives null.
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("3a914e14-6c96-48d7-82ae-178a9b1f9bea")))))
        {
            // References leave as Loids. A null reference gives a null Loid.
            result.Entity = Entity?.Loid;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d83f24ab-8c28-46b3-92aa-082314466ee1")))))
        {
            result.FormView = FormView?.Loid;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0e399c42-36b9-491b-9e69-57ad3c97d2c2")))))
        {
            result.AdditionalFormView = AdditionalFormView?.Loid;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("50ce0c07-57b4-4cb2-8ef8-401a92c6d36c")))))
        {
            result.AutoStartFormView = AutoStartFormView?.Loid;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("18a4a246-b8d6-4156-bf41-da5254b9a640")))))
        {
            result.FormViewWidget = FormViewWidget?.Loid;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("ec274aea-809c-4dc6-b93a-3af8c2fa27b6")))))
        {
            result.Name = Name;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("2cbb1f64-0606-4c85-a162-a8497e050863")))))
        {
            result.TechnicalName = TechnicalName;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("53fb8306-b5cf-4344-b7da-8f87f9c8e9c5")))))
        {
            result.ConfirmationQuestion = ConfirmationQuestion;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("dc48e0ce-3ca3-4f4f-9664-c041eb38196a")))))
        {
            result.Comment = Comment;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("58c98571-28db-4d99-8ccb-a12bb699cc41")))))
        {
            result.KeyboardShortcut = KeyboardShortcut;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("f7e398a6-8a49-4c64-bdb0-fc1e803fe037")))))
        {
            result.ImageIndex = ImageIndex;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("5b25f2f7-adce-423a-8bec-d80e59d2471c")))))
        {
            // Image_FileName joins Name and Extension. With Name "save" and Extension ".png" it is
            // "save.png". When Image is null, concatenating two nulls gives "", not null.
            result.Image = Image?.ToBase64();
            result.Image_FileName = Image?.Name + Image?.Extension;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("31d2fe5b-9678-4768-8969-717b94b98693")))))
        {
            result.Implementation = Implementation;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4bda15b0-b841-49f0-bce9-091598f32bce")))))
        {
            result.RequiresValidity = RequiresValidity;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("afe898f1-b626-44c3-9d91-4ce2eb9fb78d")))))
        {
            result.AlignRight = AlignRight;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("718a5aba-25e8-416f-8790-5e1ece5527db")))))
        {
            result.ParameterEntity = ParameterEntity?.Loid;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c96f3636-9cf2-4d26-923a-425d57ab2dbc")))))
        {
            result.RunCodeForInitParameter = RunCodeForInitParameter;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d00c4b92-ce8d-443a-930e-e27cb213e209")))))
        {
            result.ParameterFormView = ParameterFormView?.Loid;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c18d40b7-ad51-4870-b188-8b0b2e6df723")))))
        {
            result.Inherited = Inherited;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("36034c59-834d-4e9b-959f-a7911255e1f9")))))
        {
            result.PreferredCaption = PreferredCaption;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("69a612c5-0fe2-41f0-bce6-e7572f2e7c7b")))))
        {
            result.ShowCaption = ShowCaption;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("3424f016-d3dc-427a-8f5f-aac88ca3ecf9")))))
        {
            result.VisibilityCondition = VisibilityCondition?.Loid;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0914c4a2-4480-484f-a4c9-d35ce472b3b4")))))
        {
            result.EnablingCondition = EnablingCondition?.Loid;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7250d702-03c3-498f-ba22-cb1c906dfec7")))))
        {
            // Attributes without a Loid are dropped. Example: a list of three attributes where one
            // has no Loid yields two Guids, in list order. If the property returns null, the ?.
            // chain stores null rather than an empty list.
            result.AllowedValuesForBooleanAttributes = AllowedValuesForBooleanAttributes?.Where(x => x.Loid!=null).Select(x => x.Loid!.Value).ToList();
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("62b6fa7d-2780-4264-87fc-abe8bba3a6cf")))))
        {
            result.ParameterFormViewEnabled = ParameterFormViewEnabled;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("45e4b9ab-54b6-46b7-b5e6-6e763fa5ef79")))))
        {
            result.RunCodeForInitParameterEnabled = RunCodeForInitParameterEnabled;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("12d6b3cc-7d0c-450f-9939-407ce59c71d3")))))
        {
            result.AllowedTargetObjectAttributes = AllowedTargetObjectAttributes?.Where(x => x.Loid!=null).Select(x => x.Loid!.Value).ToList();
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7848966d-a4a8-4590-b8ff-539024eb1454")))))
        {
            result.TargetObjectAttribute = TargetObjectAttribute?.Loid;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("11d3afc2-f1a8-4352-b3ca-edf3b6310768")))))
        {
            result.AutomaticallyGenerateImplementation = AutomaticallyGenerateImplementation;
        }
        
        
        
        if (formView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("f3116816-ee55-4479-a65f-0263d0865618")))))
        {
            // Reading CustomImplementation may compute and cache it at this point.
            result.CustomImplementation = CustomImplementation;
        }
        
        
        
        return result;
    }
    
    /// <summary>
    /// Same rules as the form view variant, but filtered by a table view. The GUIDs and their order
    /// must stay the same in both methods.
    /// </summary>
    public DataObjects.Behavior ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        // Looked up in the model database, like the form view in the other variant.
        var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        
        DataObjects.Behavior result = new()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            
        };
        
        // An unknown table view returns only the identifiers.
        if (tableView==null) return result;
        // Uses the same fixed Loid as the form view variant to find the entity whose attribute
        // descriptions drive the blocks below.
        var modelEntity = Entity.ObjectByLoid(new Guid("5a5b5575-7172-4f77-9895-ba4d179dca12"), DatabaseSettings.ModelDatabase);
        if (modelEntity?.Attributes==null || !modelEntity.Attributes.Any()) return result;
        
        
        
        // From here on the blocks mirror the form view method one for one, with
        // tableView.NeedsDataFor in place of formView.NeedsDataFor.
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("3a914e14-6c96-48d7-82ae-178a9b1f9bea")))))
        {
            result.Entity = Entity?.Loid;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d83f24ab-8c28-46b3-92aa-082314466ee1")))))
        {
            result.FormView = FormView?.Loid;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0e399c42-36b9-491b-9e69-57ad3c97d2c2")))))
        {
            result.AdditionalFormView = AdditionalFormView?.Loid;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("50ce0c07-57b4-4cb2-8ef8-401a92c6d36c")))))
        {
            result.AutoStartFormView = AutoStartFormView?.Loid;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("18a4a246-b8d6-4156-bf41-da5254b9a640")))))
        {
            result.FormViewWidget = FormViewWidget?.Loid;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("ec274aea-809c-4dc6-b93a-3af8c2fa27b6")))))
        {
            result.Name = Name;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("2cbb1f64-0606-4c85-a162-a8497e050863")))))
        {
            result.TechnicalName = TechnicalName;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("53fb8306-b5cf-4344-b7da-8f87f9c8e9c5")))))
        {
            result.ConfirmationQuestion = ConfirmationQuestion;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("dc48e0ce-3ca3-4f4f-9664-c041eb38196a")))))
        {
            result.Comment = Comment;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("58c98571-28db-4d99-8ccb-a12bb699cc41")))))
        {
            result.KeyboardShortcut = KeyboardShortcut;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("f7e398a6-8a49-4c64-bdb0-fc1e803fe037")))))
        {
            result.ImageIndex = ImageIndex;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("5b25f2f7-adce-423a-8bec-d80e59d2471c")))))
        {
            // Image is read more than once in this block. After the first read has loaded the full
            // row, the getter does not go back to the database.
            result.Image = Image?.ToBase64();
            result.Image_FileName = Image?.Name + Image?.Extension;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("31d2fe5b-9678-4768-8969-717b94b98693")))))
        {
            result.Implementation = Implementation;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4bda15b0-b841-49f0-bce9-091598f32bce")))))
        {
            result.RequiresValidity = RequiresValidity;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("afe898f1-b626-44c3-9d91-4ce2eb9fb78d")))))
        {
            result.AlignRight = AlignRight;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("718a5aba-25e8-416f-8790-5e1ece5527db")))))
        {
            result.ParameterEntity = ParameterEntity?.Loid;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c96f3636-9cf2-4d26-923a-425d57ab2dbc")))))
        {
            result.RunCodeForInitParameter = RunCodeForInitParameter;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d00c4b92-ce8d-443a-930e-e27cb213e209")))))
        {
            result.ParameterFormView = ParameterFormView?.Loid;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c18d40b7-ad51-4870-b188-8b0b2e6df723")))))
        {
            result.Inherited = Inherited;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("36034c59-834d-4e9b-959f-a7911255e1f9")))))
        {
            result.PreferredCaption = PreferredCaption;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("69a612c5-0fe2-41f0-bce6-e7572f2e7c7b")))))
        {
            result.ShowCaption = ShowCaption;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("3424f016-d3dc-427a-8f5f-aac88ca3ecf9")))))
        {
            result.VisibilityCondition = VisibilityCondition?.Loid;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0914c4a2-4480-484f-a4c9-d35ce472b3b4")))))
        {
            result.EnablingCondition = EnablingCondition?.Loid;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7250d702-03c3-498f-ba22-cb1c906dfec7")))))
        {
            // Same Loid filtering as the form view variant.
            result.AllowedValuesForBooleanAttributes = AllowedValuesForBooleanAttributes?.Where(x => x.Loid!=null).Select(x => x.Loid!.Value).ToList();
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("62b6fa7d-2780-4264-87fc-abe8bba3a6cf")))))
        {
            result.ParameterFormViewEnabled = ParameterFormViewEnabled;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("45e4b9ab-54b6-46b7-b5e6-6e763fa5ef79")))))
        {
            result.RunCodeForInitParameterEnabled = RunCodeForInitParameterEnabled;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("12d6b3cc-7d0c-450f-9939-407ce59c71d3")))))
        {
            result.AllowedTargetObjectAttributes = AllowedTargetObjectAttributes?.Where(x => x.Loid!=null).Select(x => x.Loid!.Value).ToList();
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("7848966d-a4a8-4590-b8ff-539024eb1454")))))
        {
            result.TargetObjectAttribute = TargetObjectAttribute?.Loid;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("11d3afc2-f1a8-4352-b3ca-edf3b6310768")))))
        {
            result.AutomaticallyGenerateImplementation = AutomaticallyGenerateImplementation;
        }
        
        
        
        if (tableView.NeedsDataFor(modelEntity.Attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("f3116816-ee55-4479-a65f-0263d0865618")))))
        {
            result.CustomImplementation = CustomImplementation;
        }
        
        
        
        return result;
    }
    
    /// <summary>
    /// Only the identifying fields and Name. This variant never touches Image, so it never reads
    /// from the database.
    /// </summary>
    public DataObjects.Behavior ToLightWeightDataObject()
    {
        // Name is the only non-identifying field copied, so references, flags and derived values
        // stay unset.
        DataObjects.Behavior result = new()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Name = Name,
        };
        
        return result;
    }
    
    /// <summary>
    /// Copies every field without view filtering. Reading Image here may load the full row.
    /// </summary>
    public DataObjects.Behavior ToDataObject()
    {
        // Unlike the view variants, nothing is filtered and the model database is not consulted.
        DataObjects.Behavior result = new()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
        
        
        result.Entity = Entity?.Loid;
        
        
        
        result.FormView = FormView?.Loid;
        
        
        
        result.AdditionalFormView = AdditionalFormView?.Loid;
        
        
        
        result.AutoStartFormView = AutoStartFormView?.Loid;
        
        
        
        result.FormViewWidget = FormViewWidget?.Loid;
        
        
        
        result.Name = Name;
        
        
        
        result.TechnicalName = TechnicalName;
        
        
        
        result.ConfirmationQuestion = ConfirmationQuestion;
        
        
        
        result.Comment = Comment;
        
        
        
        result.KeyboardShortcut = KeyboardShortcut;
        
        
        
        result.ImageIndex = ImageIndex;
        
        
        
        // ToBase64 gives the content as text. UpdateFromDataObject reads this pair back through
        // UpdateImageAsBase64.
        result.Image = Image?.ToBase64();
        result.Image_FileName = Image?.Name + Image?.Extension;
        
        
        
        result.Implementation = Implementation;
        
        
        
        result.RequiresValidity = RequiresValidity;
        
        
        
        result.AlignRight = AlignRight;
        
        
        
        result.ParameterEntity = ParameterEntity?.Loid;
        
        
        
        result.RunCodeForInitParameter = RunCodeForInitParameter;
        
        
        
        result.ParameterFormView = ParameterFormView?.Loid;
        
        
        
        result.Inherited = Inherited;
        
        
        
        result.PreferredCaption = PreferredCaption;
        
        
        
        result.ShowCaption = ShowCaption;
        
        
        
        result.VisibilityCondition = VisibilityCondition?.Loid;
        
        
        
        result.EnablingCondition = EnablingCondition?.Loid;
        
        
        
        // Computed and cached on this object if that has not happened yet. Attributes without a
        // Loid are left out.
        result.AllowedValuesForBooleanAttributes = AllowedValuesForBooleanAttributes?.Where(x => x.Loid!=null).Select(x => x.Loid!.Value).ToList();
        
        
        
        result.ParameterFormViewEnabled = ParameterFormViewEnabled;
        
        
        
        result.RunCodeForInitParameterEnabled = RunCodeForInitParameterEnabled;
        
        
        
        result.AllowedTargetObjectAttributes = AllowedTargetObjectAttributes?.Where(x => x.Loid!=null).Select(x => x.Loid!.Value).ToList();
        
        
        
        result.TargetObjectAttribute = TargetObjectAttribute?.Loid;
        
        
        
        result.AutomaticallyGenerateImplementation = AutomaticallyGenerateImplementation;
        
        
        
        result.CustomImplementation = CustomImplementation;
        
        
        
        return result;
    }
    
    /// <summary>
    /// Runs in batch mode so the whole set of changes is handled together. Loid, CreatedOn and
    /// UpdatedOn keep their current values when the source has null. Every other field is
    /// overwritten, null included. Id and SortKey are never taken from the source.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.Behavior from)
    {
        // Started before the first assignment and ended in the finally block. If a lookup or the
        // image import throws, batch mode still ends, and the fields assigned before the failure
        // keep their new values.
        StartBatchMode();
        try
        {
            // Example: if from.Loid is null, the current Loid stays. A non-null Loid replaces it,
            // which gives this record a new Loid.
            Loid = from.Loid??Loid;
            CreatedOn = from.CreatedOn??CreatedOn;
            UpdatedOn = from.UpdatedOn??UpdatedOn;
            
            
            // References arrive as Loids and are looked up again here. The derived lists and
            // CustomImplementation are not read back.
            Entity = Entity.ObjectByLoid<Entity>(from.Entity);
            
            
            
            // Each reference is looked up again by Loid. Because of the equality guard in each
            // setter, a reference that resolves to the object already held is not reassigned.
            FormView = FormView.ObjectByLoid<FormView>(from.FormView);
            
            
            
            // AdditionalFormView and AutoStartFormView are looked up through the FormView type,
            // because their property type is FormView.
            AdditionalFormView = FormView.ObjectByLoid<FormView>(from.AdditionalFormView);
            
            
            
            AutoStartFormView = FormView.ObjectByLoid<FormView>(from.AutoStartFormView);
            
            
            
            FormViewWidget = FormViewWidget.ObjectByLoid<FormViewWidget>(from.FormViewWidget);
            
            
            
            Name = from.Name;
            
            
            
            TechnicalName = from.TechnicalName;
            
            
            
            ConfirmationQuestion = from.ConfirmationQuestion;
            
            
            
            Comment = from.Comment;
            
            
            
            KeyboardShortcut = from.KeyboardShortcut;
            
            
            
            ImageIndex = from.ImageIndex;
            
            
            
            // An empty or null Image in the source clears the stored image. Otherwise the base64
            // content replaces it and is written at once.
            UpdateImageAsBase64(from.Image, from.Image_FileName);
            
            
            
            Implementation = from.Implementation;
            
            
            
            RequiresValidity = from.RequiresValidity;
            
            
            
            AlignRight = from.AlignRight;
            
            
            
            ParameterEntity = Entity.ObjectByLoid<Entity>(from.ParameterEntity);
            
            
            
            RunCodeForInitParameter = from.RunCodeForInitParameter;
            
            
            
            ParameterFormView = FormView.ObjectByLoid<FormView>(from.ParameterFormView);
            
            
            
            Inherited = from.Inherited;
            
            
            
            PreferredCaption = from.PreferredCaption;
            
            
            
            ShowCaption = from.ShowCaption;
            
            
            
            // No check against AllowedValuesForBooleanAttributes here; any attribute found by Loid
            // is accepted.
            VisibilityCondition = Attribute.ObjectByLoid<Attribute>(from.VisibilityCondition);
            
            
            
            EnablingCondition = Attribute.ObjectByLoid<Attribute>(from.EnablingCondition);
            
            
            
            ParameterFormViewEnabled = from.ParameterFormViewEnabled;
            
            
            
            RunCodeForInitParameterEnabled = from.RunCodeForInitParameterEnabled;
            
            
            
            // Likewise not limited to AllowedTargetObjectAttributes.
            TargetObjectAttribute = Attribute.ObjectByLoid<Attribute>(from.TargetObjectAttribute);
            
            
            
            // Assigned last. The customImplementation cache is not cleared, so
            // CustomImplementation keeps any earlier value until RefreshDynamicValues.
            AutomaticallyGenerateImplementation = from.AutomaticallyGenerateImplementation;
            
            
            
        }
        finally
        {
            StopBatchMode();
        }
        
    }
    
    /// <summary>
    /// Returns null both for empty input and for any parse error. Errors are logged together with
    /// the full JSON text. Reference fields use keys with a "Loid" suffix, e.g. "EntityLoid". Id
    /// and Image are not read from the JSON.
    /// </summary>
    public static new DataObjects.Behavior? Deserialize(string? json)
    {
        // Only null and "" are caught here. Whitespace such as "  " passes this check, fails in
        // JsonDocument.Parse and ends in the catch block with a logged error and a null result.
        if (string.IsNullOrEmpty(json?.AsNotNull()))  
            return null;
        
        try
        {
            // The document is disposed when the method returns. All values are copied into the
            // data object before that happens.
            using var jsonDocument = JsonDocument.Parse(json.AsNotNull());
            var jsonElement = jsonDocument.RootElement;
            
            // SortKey is read from the JSON, even though UpdateFromDataObject never applies it.
            return new DataObjects.Behavior()
            {
                Loid = jsonElement.GetGuidValue("Loid"),
                CreatedOn = jsonElement.GetInstantValue("CreatedOn"),
                UpdatedOn = jsonElement.GetInstantValue("UpdatedOn"),
                SortKey = jsonElement.GetIntegerValue("SortKey"),
                
                Entity = jsonElement.GetGuidValue("EntityLoid"),
                
                
                FormView = jsonElement.GetGuidValue("FormViewLoid"),
                
                
                AdditionalFormView = jsonElement.GetGuidValue("AdditionalFormViewLoid"),
                
                
                AutoStartFormView = jsonElement.GetGuidValue("AutoStartFormViewLoid"),
                
                
                FormViewWidget = jsonElement.GetGuidValue("FormViewWidgetLoid"),
                
                
                Name = jsonElement.GetStringValue("Name"),
                
                
                TechnicalName = jsonElement.GetStringValue("TechnicalName"),
                
                
                ConfirmationQuestion = jsonElement.GetStringValue("ConfirmationQuestion"),
                
                
                Comment = jsonElement.GetStringValue("Comment"),
                
                
                KeyboardShortcut = jsonElement.GetKeyboardShortcutValue("KeyboardShortcut"),
                
                
                ImageIndex = jsonElement.GetIntegerValue("ImageIndex"),
                
                
                Implementation = jsonElement.GetStringValue("Implementation"),
                
                
                RequiresValidity = jsonElement.GetBooleanValue("RequiresValidity"),
                
                
                AlignRight = jsonElement.GetBooleanValue("AlignRight"),
                
                
                ParameterEntity = jsonElement.GetGuidValue("ParameterEntityLoid"),
                
                
                RunCodeForInitParameter = jsonElement.GetBooleanValue("RunCodeForInitParameter"),
                
                
                ParameterFormView = jsonElement.GetGuidValue("ParameterFormViewLoid"),
                
                
                Inherited = jsonElement.GetBooleanValue("Inherited"),
                
                
                PreferredCaption = jsonElement.GetStringValue("PreferredCaption"),
                
                
                ShowCaption = jsonElement.GetBooleanValue("ShowCaption"),
                
                
                VisibilityCondition = jsonElement.GetGuidValue("VisibilityConditionLoid"),
                
                
                EnablingCondition = jsonElement.GetGuidValue("EnablingConditionLoid"),
                
                
                ParameterFormViewEnabled = jsonElement.GetBooleanValue("ParameterFormViewEnabled"),
                
                
                RunCodeForInitParameterEnabled = jsonElement.GetBooleanValue("RunCodeForInitParameterEnabled"),
                
                
                TargetObjectAttribute = jsonElement.GetGuidValue("TargetObjectAttributeLoid"),
                
                
                AutomaticallyGenerateImplementation = jsonElement.GetBooleanValue("AutomaticallyGenerateImplementation"),
                
                
                
            };
        }
        catch (Exception e)
        {
            // The whole JSON text goes into the log, however long it is.
            Log.Error(e, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            return null;
        }
    }
    
    /// <summary>
    /// EntityName is lower case while EntityTechnicalName and TableName use "Behavior". Compare
    /// against the right one.
    /// </summary>
    public override string EntityName {
            get {return "behavior";}
    }
    
    public override string EntityTechnicalName {
    	// Same text as TableName and DbTableName.
    	get {return "Behavior";}
    }
    
    public override bool IsModelData {
    	// False, even though the view-based conversions read attribute descriptions from the model
    	// database; that lookup concerns the descriptions, not this record.
    	get {return false;}
    }
    
    /// <summary>
    /// These static members hide the base class ones. Calls through a base class reference do not
    /// reach them.
    /// </summary>
    public static new readonly string TableName = "Behavior";
    
    /// <summary>
    /// Id comes first, then the four other base columns, then 26 columns of this class in property
    /// order. Image is the only column of this class left out.
    /// </summary>
    public static new readonly string[] ColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Entity","FormView","AdditionalFormView","AutoStartFormView","FormViewWidget","Name","TechnicalName","ConfirmationQuestion","Comment","KeyboardShortcut","ImageIndex","Implementation","RequiresValidity","AlignRight","ParameterEntity","RunCodeForInitParameter","ParameterFormView","Inherited","PreferredCaption","ShowCaption","VisibilityCondition","EnablingCondition","ParameterFormViewEnabled","RunCodeForInitParameterEnabled","TargetObjectAttribute","AutomaticallyGenerateImplementation"};
    
    /// <summary>
    /// With prefix "x" each name becomes "x.[Id]", "x.[Loid]" and so on, joined by
    /// ToCommaSeparatedString. Image is not included.
    /// </summary>
    public static new string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames.AsQueryable().Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }
    
    /// <summary>
    /// AllColumnNames differs from ColumnNames only by "Image". Lazy image loading depends on that
    /// gap, so a new column must go into both arrays unless it is loaded the same lazy way.
    /// </summary>
    public static new readonly string[] AllColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Entity","FormView","AdditionalFormView","AutoStartFormView","FormViewWidget","Name","TechnicalName","ConfirmationQuestion","Comment","KeyboardShortcut","ImageIndex","Image","Implementation","RequiresValidity","AlignRight","ParameterEntity","RunCodeForInitParameter","ParameterFormView","Inherited","PreferredCaption","ShowCaption","VisibilityCondition","EnablingCondition","ParameterFormViewEnabled","RunCodeForInitParameterEnabled","TargetObjectAttribute","AutomaticallyGenerateImplementation"}; // Id must be first column in list
    
    public static new readonly string[] CompositionPropertyNames = {};
    
    /// <summary>
    /// The same Name that ToString prints and that ToLightWeightDataObject keeps.
    /// </summary>
    public static new readonly string IdentifyingAttributeName = "Name";
    
    public static new Behavior NewObject()
    {
        // Creates the concrete Behavior type, because BehaviorBase itself is abstract.
        return Object.NewObject<Behavior>();
    }
    
    /// <summary>
    /// With no inverse attribute name, all records are used. Otherwise only those whose inverse
    /// column equals the target's Id. A target that is not an Object gives a null Id. Records
    /// without Id are skipped. Keys are the ToString text, a space and v_Id.ToTechnicalString().
    /// Two records with the same key make ToDictionary throw ArgumentException.
    /// </summary>
    public static new IDictionary<String,int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
    {
        int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
        
        // After the filter every Id has a value, so GetValueOrDefault never falls back to 0 here.
        return (string.IsNullOrEmpty(inverseAttributeName) ? Object.AllObjects<Behavior>() : Object.ObjectsByValue<Behavior>(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }
    
    /// <summary>
    /// Thin wrapper over the generic Object.AllObjects with Behavior as the type argument. A null
    /// settings value is passed on unchanged.
    /// </summary>
    public static new IList<Behavior> AllObjects(DatabaseSettings? settings = null)
    {
        return Object.AllObjects<Behavior>(settings);
    }
    
    /// <summary>
    /// Columns come from GetColumnNamesAsString, so Image is never part of these rows and stays
    /// lazily loaded.
    /// </summary>
    public static new IList<Behavior> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most 10 rows, oldest UpdatedOn first with Id as tie-breaker. Pass the last
        // row's UpdatedOn and Id to fetch the next page. additionalJoins and additionalConditions
        // are inserted into the SQL text as given. Conditions follow "1=1", so each must start
        // with "and".
        return ObjectsUsingSql<Behavior>($"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc");
    }
    
    public static new Behavior? ObjectById(int? id, DatabaseSettings? settings = null)
    {
        return Object.ObjectById<Behavior>(id, settings);
    }
    
    public static new Behavior? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
    {
        return Object.ObjectByLoid<Behavior>(loid, settings);
    }
    
    public static new Behavior OwnObject()
    {
        return Object.OwnObject<Behavior>();
    }
    
    /// <summary>
    /// The six ObjectsByValue overloads differ only in the value type. A bare null literal matches
    /// all of them and does not compile, so cast it, for example to (string?)null.
    /// </summary>
    public static new IList<Behavior> ObjectsByValue(string columnName, bool? value)
    {
        return Object.ObjectsByValue<Behavior>(columnName, value);
    }
    
    public static new IList<Behavior> ObjectsByValue(string columnName, Guid? value)
    {
        return Object.ObjectsByValue<Behavior>(columnName, value);
    }
    
    public static new IList<Behavior> ObjectsByValue(string columnName, DateTime? value)
    {
        return Object.ObjectsByValue<Behavior>(columnName, value);
    }
    
    public static new IList<Behavior> ObjectsByValue(string columnName, int? value)
    {
        return Object.ObjectsByValue<Behavior>(columnName, value);
    }
    
    public static new IList<Behavior> ObjectsByValue(string columnName, decimal? value)
    {
        return Object.ObjectsByValue<Behavior>(columnName, value);
    }
    
    public static new IList<Behavior> ObjectsByValue(string columnName, string? value)
    {
        return Object.ObjectsByValue<Behavior>(columnName, value);
    }
    
    public static new IList<Behavior> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
    {
        return Object.ObjectsUsingSql<Behavior>(sql, settings);
    }
    
    /// <summary>
    /// A value that is not a string becomes null in the LIKE condition.
    /// </summary>
    public static new string BuildSelectStatementUsingLike(string columnName, object? value)
    {
        return Object.BuildSelectStatement(typeof(Behavior), new LikeCondition(columnName, value as string));
    }
    
    public static new string BuildSelectStatement(string columnName, object? value)
    {
        // The value is passed as an object without conversion, unlike the LIKE variant, which
        // keeps only strings.
        return Object.BuildSelectStatement(typeof(Behavior), new EqualCondition(new EqualColumn(columnName), value));
    }
    
    public static new string BuildSelectStatement(SqlCondition condition)
    {
        // Calls the base builder directly. The typed null order column selects its single-column
        // overload.
        return Object.BuildSelectStatement(typeof(Behavior), condition, (OrderByColumn?)null);
    }
    
    public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns)
    {
        // The typed null name selects the base overload that takes one order column and a table
        // name.
        return Object.BuildSelectStatement(typeof(Behavior), condition, orderByColumns, (string?)null);
    }
    
    /// <summary>
    /// A single order column is wrapped in a one-element array; null stays null.
    /// </summary>
    public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name)
    {
        // The array converts to IList<OrderByColumn>, so this call resolves to the list overload
        // with a table name rather than back to this method.
        return BuildSelectStatement(condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
    }
    
    public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
    {
        // A null table name is passed on to the list overload below.
        return BuildSelectStatement(condition, orderByColumns, null);
    }
    
    public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql)
    {
        // Both list-based overloads of this class end in this call.
        return Object.BuildSelectStatement(typeof(Behavior), condition, orderByColumns, tableNameInSql);
    }
}
