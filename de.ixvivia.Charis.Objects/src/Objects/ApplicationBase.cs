#pragma warning disable CS1591
#nullable enable

using System;
using System.Data.Common;
using System.Linq;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using de.ixvivia.Charis.Tools;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;


namespace de.ixvivia.Charis.Objects.Objects { 
/// <summary>
/// Holds the stored values of an application record, with lazily loaded file columns, cached
/// computed flags, and the entry point compositions it owns.
/// </summary>
public abstract class ApplicationBase : Object
{
    /// <summary>
    /// Null means not evaluated yet. RefreshDynamicValues sets these back to null.
    /// </summary>
    protected bool? windowsIconFileEnabled = null;
    protected bool? pngImageFileEnabled = null;
    protected bool? userEntryPointsEnabled = null;

    /// <summary>
    /// Lazily filled caches, cleared by RefreshDynamicValues.
    /// </summary>
    protected IList<UserEntryPoint>? allowedUserEntryPoints = null;
    protected IList<ApplicationUserEntryPoint>? userEntryPoints = null;

    public abstract bool? GetWindowsIconFileEnabled();

    public abstract bool? GetPngImageFileEnabled();

    public abstract IList<UserEntryPoint> GetAllowedUserEntryPoints();

    // ----------------------------------------
    public override String DbTableName { 
        get { return "Application"; } 
    }

    /// <summary>
    /// Falls back to the base text when Name is null. This text is also used for KeyIdMap keys,
    /// progress messages and the DeepLoad log entry.
    /// </summary>
    public override string ToString() {
        if (Name != null) {
            return Name.ToString()!;
        }
        return base.ToString()!;
    }

    /// <summary>
    /// The name must match the attribute name. AllowedUserEntryPoints yields a plain object, while
    /// UserEntryPoints yields a composition owned through the "Application" column.
    /// </summary>
    public override Object? AddObjectFor(string attributeName)
    {
        switch (attributeName)
        {
            case "AllowedUserEntryPoints":
                return NewObject<UserEntryPoint>();
            case "UserEntryPoints":
                return NewComposition<ApplicationUserEntryPoint>("Application");
            default:
                return null;
        }
    }

    /// <summary>
    /// Returns true only when OnlySelectedUserEntryPoints is true; null counts as false. It never
    /// returns null, so the cached value in UserEntryPointsEnabled holds after the first call.
    /// </summary>
    public virtual bool? GetUserEntryPointsEnabled()
    {
        return OnlySelectedUserEntryPoints==true;
    }

    /// <summary>
    /// Counts this object as 1 plus what each entry point reports. For example, three entry points
    /// reporting 1 each give 4.
    /// </summary>
    public int GetCompositionObjectsCount() {
        var result = 1;

        result += UserEntryPoints?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
        return result;
    }

    /// <summary>
    /// The progress message is reported before copying, using the source's ToString(). A null
    /// source sets every field here to null and copies no entry points.
    /// </summary>
    public virtual void DeepCopyFrom(Application? source, ProgressObserver? progressObserver = null) {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        
        base.DeepCopyFrom(source);
        StartQuietMode();
        try {
            this.Name = source?.Name;
            this.TechnicalName = source?.TechnicalName;
            this.Type = source?.Type;
            this.WindowsIconFile = source?.WindowsIconFile;
            this.PngImageFile = source?.PngImageFile;
            this.AccentColor1Css = source?.AccentColor1Css;
            this.AccentColor2Css = source?.AccentColor2Css;
            this.OnlySelectedUserEntryPoints = source?.OnlySelectedUserEntryPoints;

            // Existing entry points are deleted before copying. Otherwise a second copy would
            // leave the old and the new ones side by side.
            DeleteAllUserEntryPoints();
            CopyUserEntryPointsFrom(source?.UserEntryPoints, progressObserver);
        }
        finally {
            StopQuietMode();
        }
    }

    public void DeleteAllUserEntryPoints() {
        if (this.UserEntryPoints == null) {
            return;
        }

        foreach(var comp in this.UserEntryPoints) { 
            comp.DeleteInDatabase();
        }
    }

    /// <summary>
    /// A null list copies nothing.
    /// </summary>
    public void CopyUserEntryPointsFrom(IList<ApplicationUserEntryPoint>? sourceComps, ProgressObserver? progressObserver = null) {
        if (sourceComps == null) {
            return;
        }
        foreach (var sourceComp in sourceComps) {
            var newComp = NewComposition<ApplicationUserEntryPoint>("Application");
            newComp.DeepCopyFrom(sourceComp, progressObserver);
            // The owner is set before WriteToDatabase, so each copy is stored pointing at this
            // application.
            newComp.Application = this as Application;
            newComp.WriteToDatabase(true);
        }
    }

    /// <summary>
    /// Each property is read once so that its getter runs. WindowsIconFile?.Content and
    /// PngImageFile?.Content force the lazy read of the file columns and then of the file contents.
    /// Entry points are loaded recursively. The duration is logged in the finally block, so it is
    /// logged even when loading throws.
    /// </summary>
    public override void DeepLoad() {
        var startTime = DateTime.Now;

        base.DeepLoad();
        StartQuietMode();
        try {
            if (Id == null) doNothing();
            if (Loid == null) doNothing();
            if (CreatedOn == null) doNothing();
            if (UpdatedOn == null) doNothing();
            if (SortKey == null) doNothing();
            if (Name == null) doNothing();
            if (TechnicalName == null) doNothing();
            if (Type == null) doNothing();
            if (WindowsIconFile?.Content == null) doNothing();
            if (PngImageFile?.Content == null) doNothing();
            if (AccentColor1Css == null) doNothing();
            if (AccentColor2Css == null) doNothing();
            if (OnlySelectedUserEntryPoints == null) doNothing();
            if (UserEntryPoints != null) {
                foreach (var comp in UserEntryPoints) { 
                    comp.DeepLoad();
                }
            }
        }
        finally {
            StopQuietMode();
            var method = MethodBase.GetCurrentMethod();
            if (method != null) {
                Conf.Tracing.Log.LogDuration(method, startTime, ToString());
            }
        }
    }

    /// <summary>
    /// The names given to the value objects must match the keys in UpdateObjectFromPersistentValues
    /// and the column names in AddUpdateAssignments.
    /// </summary>
    protected ApplicationBase() {
        v_Name = new StringValue(this, "Name", false);
        v_TechnicalName = new StringValue(this, "TechnicalName", false);
        v_Type = new ReferenceByIdValue<ApplicationType>(this, "Type", false, false);
        v_WindowsIconFile = new FileValue(this, "WindowsIconFile", false);
        v_PngImageFile = new FileValue(this, "PngImageFile", false);
        v_AccentColor1Css = new StringValue(this, "AccentColor1Css", false);
        v_AccentColor2Css = new StringValue(this, "AccentColor2Css", false);
        v_OnlySelectedUserEntryPoints = new BooleanValue(this, "OnlySelectedUserEntryPoints", false);
    }

    public string? Name {
        get { 
            return v_Name._Value; 
        }
        set { 
            v_Name._Value = value;
        }
    }

    public StringValue v_Name { 
        get; 
    }

    public string? TechnicalName {
        get { 
            return v_TechnicalName._Value; 
        }
        set { 
            v_TechnicalName._Value = value;
        }
    }

    public StringValue v_TechnicalName { 
        get; 
    }

    public ApplicationType? Type {
        get { 
            return v_Type._Value; 
        }
        set { 
            // Assignment happens only when the new value differs by object.Equals.
            if (!object.Equals(v_Type._Value, value)) { 
                v_Type._Value = value;
            }
        }
    }

    public ReferenceByIdValue<ApplicationType> v_Type { 
        get; 
    }

    /// <summary>
    /// The default read uses ColumnNames, which leaves out both file columns, so a null value here
    /// may only mean "not loaded yet". The first access with a null value sets ReadAllColumns and
    /// reads the row again. After that, a null is the stored value and is returned without another
    /// database round trip.
    /// </summary>
    public File? WindowsIconFile {
        get { 
            if (v_WindowsIconFile._Value != null) {
                return v_WindowsIconFile._Value;
            }
            if (ReadAllColumns) {
                return v_WindowsIconFile._Value;
            }
            ReadAllColumns = true;
            ReadFromDatabase();
            OnAmended();
            return v_WindowsIconFile._Value;
        }
        // The full row is read before anything else so that the equality check and the reuse of
        // the existing File object below compare against the stored file, not against an unloaded
        // null.
        set { 
            if (!ReadAllColumns) {
                ReadAllColumns = true;
                ReadFromDatabase();
                OnAmended();
            }
            // Null only drops the reference held in the value object. This setter does not delete
            // the File record in the database.
            if (value == null) { 
                v_WindowsIconFile._Value = null;
                return;
            }
            if (v_WindowsIconFile._Value != null && object.Equals(v_WindowsIconFile._Value, value)) {
                return;
            }
            // The application keeps its own File record. An existing one is reused, otherwise one
            // is created; the content of the given file is then copied into it and written at
            // once. The object passed in is never stored itself.
            v_WindowsIconFile._Value ??= NewObject<File>();
            v_WindowsIconFile._Value.DeepCopyFrom(value);
            v_WindowsIconFile._Value.WriteToDatabase(true);
        }
    }

    public string? WindowsIconFile_AsFilePath {
        set {
            v_WindowsIconFile.ValueAsFilePath = value;
        }
    }

    /// <summary>
    /// Null or empty input clears the file. Otherwise the bytes go through a temporary file,
    /// because the value object takes a file path. Convert.FromBase64String throws FormatException
    /// on text that is not valid Base64.
    /// </summary>
    public void UpdateWindowsIconFileAsBase64(string? base64String, string? fileNameWithExtension) {
        if (string.IsNullOrEmpty(base64String)) { 
            WindowsIconFile = null;
            return;
        }
        // Without a given name, the hexadecimal tick count plus ".tmp" is used, for example
        // "8DC3F2A1B4C5D6E.tmp".
        var fileNameEffective = fileNameWithExtension ?? $"{DateTime.Now.Ticks:X}.tmp";
        var tempFilePath = fileNameEffective.GetTempFileFromFileNameWithExtension() ?? throw new Exception("temp file can not be crated");
        var bytes = Convert.FromBase64String(base64String);
        System.IO.File.WriteAllBytes(tempFilePath, bytes);
        // The path setter has to read the file before it returns, because the file is deleted on
        // the next line.
        WindowsIconFile_AsFilePath = tempFilePath;
        System.IO.File.Delete(tempFilePath);
    }

    public System.Drawing.Image? WindowsIconFile_Image {
        get {
            return WindowsIconFile?.GetImage(true);
        }
    }

    public FileValue v_WindowsIconFile { 
        get; 
    }

    /// <summary>
    /// Lazy loading as for WindowsIconFile. This column is also absent from ColumnNames.
    /// </summary>
    public File? PngImageFile {
        get { 
            if (v_PngImageFile._Value != null) {
                return v_PngImageFile._Value;
            }
            if (ReadAllColumns) {
                return v_PngImageFile._Value;
            }
            ReadAllColumns = true;
            ReadFromDatabase();
            OnAmended();
            return v_PngImageFile._Value;
        }
        // Same rules as the WindowsIconFile setter: read the full row first, null only drops the
        // reference, and the given file is copied into an owned record.
        set { 
            if (!ReadAllColumns) {
                ReadAllColumns = true;
                ReadFromDatabase();
                OnAmended();
            }
            if (value == null) { 
                v_PngImageFile._Value = null;
                return;
            }
            if (v_PngImageFile._Value != null && object.Equals(v_PngImageFile._Value, value)) {
                return;
            }
            v_PngImageFile._Value ??= NewObject<File>();
            v_PngImageFile._Value.DeepCopyFrom(value);
            v_PngImageFile._Value.WriteToDatabase(true);
        }
    }

    public string? PngImageFile_AsFilePath {
        set {
            v_PngImageFile.ValueAsFilePath = value;
        }
    }

    /// <summary>
    /// Same steps as UpdateWindowsIconFileAsBase64, applied to PngImageFile.
    /// </summary>
    public void UpdatePngImageFileAsBase64(string? base64String, string? fileNameWithExtension) {
        if (string.IsNullOrEmpty(base64String)) { 
            PngImageFile = null;
            return;
        }
        var fileNameEffective = fileNameWithExtension ?? $"{DateTime.Now.Ticks:X}.tmp";
        var tempFilePath = fileNameEffective.GetTempFileFromFileNameWithExtension() ?? throw new Exception("temp file can not be crated");
        var bytes = Convert.FromBase64String(base64String);
        System.IO.File.WriteAllBytes(tempFilePath, bytes);
        PngImageFile_AsFilePath = tempFilePath;
        System.IO.File.Delete(tempFilePath);
    }

    public System.Drawing.Image? PngImageFile_Image {
        get {
            return PngImageFile?.GetImage(true);
        }
    }

    public FileValue v_PngImageFile { 
        get; 
    }

    /// <summary>
    /// Whether to enable/disable the value input of 'WindowsIconFile' according to the object state.
    /// The state is evaluated once and cached until the dynamic values are refreshed.
    /// </summary>
    public bool? WindowsIconFileEnabled { 
        get {
            if (windowsIconFileEnabled != null) {
                return windowsIconFileEnabled;
            }
            windowsIconFileEnabled = GetWindowsIconFileEnabled();
            return windowsIconFileEnabled;
        }
    }

    /// <summary>
    /// Whether to enable/disable the value input of 'PngImageFile' according to the object state.
    /// The state is evaluated once and cached until the dynamic values are refreshed.
    /// </summary>
    public bool? PngImageFileEnabled { 
        get {
            if (pngImageFileEnabled != null) {
                return pngImageFileEnabled;
            }
            pngImageFileEnabled = GetPngImageFileEnabled();
            return pngImageFileEnabled;
        }
    }

    public string? AccentColor1Css {
        get { 
            return v_AccentColor1Css._Value; 
        }
        set { 
            v_AccentColor1Css._Value = value;
        }
    }

    public StringValue v_AccentColor1Css { 
        get; 
    }

    public string? AccentColor2Css {
        get { 
            return v_AccentColor2Css._Value; 
        }
        set { 
            v_AccentColor2Css._Value = value;
        }
    }

    public StringValue v_AccentColor2Css { 
        get; 
    }

    public bool? OnlySelectedUserEntryPoints {
        get { 
            return v_OnlySelectedUserEntryPoints._Value; 
        }
        set { 
            v_OnlySelectedUserEntryPoints._Value = value;
        }
    }

    public BooleanValue v_OnlySelectedUserEntryPoints { 
        get; 
    }

    /// <summary>
    /// Whether to enable/disable the value input of 'UserEntryPoints' according to the object state.
    /// The state is evaluated once and cached until the dynamic values are refreshed.
    /// </summary>
    public bool? UserEntryPointsEnabled { 
        get {
            if (userEntryPointsEnabled != null) {
                return userEntryPointsEnabled;
            }
            userEntryPointsEnabled = GetUserEntryPointsEnabled();
            return userEntryPointsEnabled;
        }
    }

    public IList<UserEntryPoint> AllowedUserEntryPoints { 
        get {
            return allowedUserEntryPoints ??= GetAllowedUserEntryPoints();
        }
    }

    public IList<ApplicationUserEntryPoint> UserEntryPoints { 
        get {
            // Loaded once as the compositions whose "Application" column equals this Id. Later
            // database changes are seen only after RefreshDynamicValues.
            return userEntryPoints ??= ObjectsByValue<ApplicationUserEntryPoint>("Application", Id, DbSettings);
        }
    }

    public override void OnAmended() {
        base.OnAmended();
    }

    /// <summary>
    /// Only the scalar value objects are checked. Changes to the entry point compositions are not
    /// reported here.
    /// </summary>
    public override bool IsAmended() {
        if (base.IsAmended()) {
            return true;
        }
        if (v_Name.IsAmended()) {
            return true;
        }
        if (v_TechnicalName.IsAmended()) {
            return true;
        }
        if (v_Type.IsAmended()) {
            return true;
        }
        if (v_WindowsIconFile.IsAmended()) {
            return true;
        }
        if (v_PngImageFile.IsAmended()) {
            return true;
        }
        if (v_AccentColor1Css.IsAmended()) {
            return true;
        }
        if (v_AccentColor2Css.IsAmended()) {
            return true;
        }
        if (v_OnlySelectedUserEntryPoints.IsAmended()) {
            return true;
        }
        return false;
    }

    public override void ReinitValues() {
        base.ReinitValues();
        v_Name.Reinit();
        v_TechnicalName.Reinit();
        v_Type.Reinit();
        v_WindowsIconFile.Reinit();
        v_PngImageFile.Reinit();
        v_AccentColor1Css.Reinit();
        v_AccentColor2Css.Reinit();
        v_OnlySelectedUserEntryPoints.Reinit();
    }

    public override void ResetTransientValues() {
        base.ResetTransientValues();
    }
    

    protected override void WriteSingleValueCompositions() {
        base.WriteSingleValueCompositions();
    }

    /// <summary>
    /// Reading the file properties here may first load the full row, so that the owned file records
    /// are found and deleted.
    /// </summary>
    protected override void DeleteCompositions() {
        base.DeleteCompositions();
        WindowsIconFile?.DeleteInDatabase();
        PngImageFile?.DeleteInDatabase();
        if (UserEntryPoints != null) {
            foreach (var i in UserEntryPoints)
            {
                i.DeleteInDatabase();
            }
        }
    }

    protected override void RefreshDynamicValues() {
        base.RefreshDynamicValues();
        windowsIconFileEnabled = null;
        pngImageFileEnabled = null;
        userEntryPointsEnabled = null;
        allowedUserEntryPoints = null;
        userEntryPoints = null;
    }

    /// <summary>
    /// Only keys present in the dictionary are assigned. A row read with ColumnNames has no file
    /// keys, so both file values keep what they held.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<String, object?> value) {
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("Name")) {
            v_Name.AssignValueQuietly(value["Name"], "Name");
        }
        if (value.ContainsKey("TechnicalName")) {
            v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
        }
        if (value.ContainsKey("Type")) {
            v_Type.AssignValueQuietly(value["Type"], "Type");
        }
        if (value.ContainsKey("WindowsIconFile")) {
            v_WindowsIconFile.AssignValueQuietly(value["WindowsIconFile"], "WindowsIconFile");
        }
        if (value.ContainsKey("PngImageFile")) {
            v_PngImageFile.AssignValueQuietly(value["PngImageFile"], "PngImageFile");
        }
        if (value.ContainsKey("AccentColor1Css")) {
            v_AccentColor1Css.AssignValueQuietly(value["AccentColor1Css"], "AccentColor1Css");
        }
        if (value.ContainsKey("AccentColor2Css")) {
            v_AccentColor2Css.AssignValueQuietly(value["AccentColor2Css"], "AccentColor2Css");
        }
        if (value.ContainsKey("OnlySelectedUserEntryPoints")) {
            v_OnlySelectedUserEntryPoints.AssignValueQuietly(value["OnlySelectedUserEntryPoints"], "OnlySelectedUserEntryPoints");
        }
    }

    protected override void AddUpdateAssignments(List<string> assignments) {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Name");
        AddUpdateAssignment(assignments, "TechnicalName");
        AddUpdateAssignment(assignments, "Type");
        AddUpdateAssignment(assignments, "WindowsIconFile");
        AddUpdateAssignment(assignments, "PngImageFile");
        AddUpdateAssignment(assignments, "AccentColor1Css");
        AddUpdateAssignment(assignments, "AccentColor2Css");
        AddUpdateAssignment(assignments, "OnlySelectedUserEntryPoints");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)  {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "Name", Name);
        AddDbParameter(parameters, "TechnicalName", TechnicalName);
        // Type is stored as the referenced id, not as the object.
        AddDbParameter(parameters, "Type", v_Type.Id);
        // Reading these properties can trigger the full row read described at the file getters.
        AddDbParameter(parameters, "WindowsIconFile", WindowsIconFile);
        AddDbParameter(parameters, "PngImageFile", PngImageFile);
        AddDbParameter(parameters, "AccentColor1Css", AccentColor1Css);
        AddDbParameter(parameters, "AccentColor2Css", AccentColor2Css);
        AddDbParameter(parameters, "OnlySelectedUserEntryPoints", OnlySelectedUserEntryPoints);
    }

    /// <summary>
    /// Runs in quiet mode, and ExecuteSubsequentTasks is called once after all child elements are
    /// applied. Child elements with names that have no case here are ignored, including the
    /// computed elements written by WriteXml, such as the Enabled flags and AllowedUserEntryPoints.
    /// </summary>
    public override void UpdateFromXml(XmlNode node) {
        base.UpdateFromXml(node);
        StartQuietMode();
        try {
            foreach (XmlNode childNode in node.ChildNodes) {
                var value = childNode.InnerText;
                var valueLoid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name) {
                    case "Loid":
                        Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                        // A new Loid is written to the database straight away rather than with the
                        // other values.
                        UpdateObjectInDatabase();
                        break;
                    case "Name":
                        Name = value;
                        break;
                    case "TechnicalName":
                        TechnicalName = value;
                        break;
                    case "Type":
                        // Type is resolved only when the element carries a Loid attribute. The
                        // lookup is by Loid first, then by the element text as Name. Without the
                        // attribute, Type becomes null even if the text names a type. A malformed
                        // Loid makes Guid.Parse throw FormatException.
                        Type = string.IsNullOrEmpty(valueLoid) ? null : ObjectByValue<ApplicationType>("Loid", Guid.Parse(valueLoid)) ?? ObjectByValue<ApplicationType>("Name", value);
                        break;
                    case "WindowsIconFile":
                        WindowsIconFile = File.FromXmlNode(childNode);
                        break;
                    case "PngImageFile":
                        PngImageFile = File.FromXmlNode(childNode);
                        break;
                    case "AccentColor1Css":
                        AccentColor1Css = value;
                        break;
                    case "AccentColor2Css":
                        AccentColor2Css = value;
                        break;
                    case "OnlySelectedUserEntryPoints":
                        // bool.Parse accepts "True" or "false" in any case. Empty text gives null;
                        // any other text throws FormatException.
                        OnlySelectedUserEntryPoints = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                        break;
                    case "UserEntryPoints":
                        // This object is written first so that it has an Id before the
                        // compositions below point back to it.
                        UpdateObjectInDatabase();
                        // Every existing entry point starts on the delete list. Each one matched
                        // by Loid in the XML is taken off, and whatever remains at the end is
                        // deleted. The stored set then matches the XML exactly. For a newly
                        // created composition, Remove finds nothing and has no effect.
                        var compsToBeDeleted = UserEntryPoints.Cast<Object>().ToList();
                        foreach (XmlNode innerNode in childNode.ChildNodes) {
                            var compLoid = innerNode.GetChildNodeValue("Loid");
                            var compAsString = innerNode.GetChildNodeValue("AsString");
                            var comp = string.IsNullOrEmpty(compLoid)
                                ? null
                                : CompositionByValue<ApplicationUserEntryPoint>("Application", "Loid", Guid.Parse(compLoid));
                            // A missing or unknown Loid creates a new composition owned through
                            // the "Application" column.
                            comp ??= NewComposition<ApplicationUserEntryPoint>("Application");
                            compsToBeDeleted.Remove(comp);
                            comp.UpdateFromXml(innerNode);
                            comp.Application = this as Application;
                            comp.UpdateObjectInDatabase();
                        }
                        foreach (var i in compsToBeDeleted) {
                            i.DeleteInDatabase();
                        }
                        break;
                }
            }
            ExecuteSubsequentTasks();
        }
        finally {
            StopQuietMode();
        }
    }

    /// <summary>
    /// The Enabled flags and AllowedUserEntryPoints are written out but never read back by
    /// UpdateFromXml. UserEntryPoints go through IncludeElement, unlike the other elements.
    /// </summary>
    public override void WriteXml(XmlWriter writer) {
        base.WriteXml(writer);
        writer.WriteElement("Name", Name);
        writer.WriteElement("TechnicalName", TechnicalName);
        writer.WriteElement("Type", Type);
        writer.WriteElement("WindowsIconFile", WindowsIconFile);
        writer.WriteElement("PngImageFile", PngImageFile);
        writer.WriteElement("WindowsIconFileEnabled", WindowsIconFileEnabled);
        writer.WriteElement("PngImageFileEnabled", PngImageFileEnabled);
        writer.WriteElement("AccentColor1Css", AccentColor1Css);
        writer.WriteElement("AccentColor2Css", AccentColor2Css);
        writer.WriteElement("OnlySelectedUserEntryPoints", OnlySelectedUserEntryPoints);
        writer.WriteElement("UserEntryPointsEnabled", UserEntryPointsEnabled);

        writer.WriteElement("AllowedUserEntryPoints", AllowedUserEntryPoints?.Select(x => x).ToArray());

        writer.IncludeElement("UserEntryPoints", UserEntryPoints?.Select(x => x).ToArray());
    }

    /// <summary>
    /// Id, Loid, timestamps and SortKey are always set. Every other field is filled only when the
    /// form view needs that attribute. If the view or the entity's attribute list cannot be found,
    /// only the always-set fields are returned.
    /// </summary>
    public DataObjects.Application ToLightWeightDataObjectForFormView(Guid formViewLoid) {
        var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.Application { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
        if (formView == null) { 
            return result;
        }

        // The view and the entity's attribute list come from the model database. Each Loid below
        // selects one attribute from that list.
        var attrs = EntityBase.ObjectByLoid(Guid.Parse("0647cb02-aee1-4a18-acc0-7f2f304309a7"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attrs == null || !attrs.Any()) {
            return result;
        }
            
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("b9342168-acf5-4554-a3bb-05ebec1aaea9")))) {
            result.Name = Name;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("f693bef1-307c-4844-beab-a147c9c9b9c9")))) {
            result.TechnicalName = TechnicalName;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("2c6d94ff-bab5-420f-b145-68f74a1e3ee2")))) {
            result.Type = Type?.Loid;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("4a464fdc-109f-4b7a-bde0-d2be25d6c1d5")))) {
            result.WindowsIconFile = WindowsIconFile?.ToBase64();
            // With no file, both operands are null and the concatenation yields an empty string,
            // not null.
            result.WindowsIconFile_FileName = WindowsIconFile?.Name + WindowsIconFile?.Extension;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("2f487fce-670e-4fec-a3cf-7eabaa028435")))) {
            result.PngImageFile = PngImageFile?.ToBase64();
            result.PngImageFile_FileName = PngImageFile?.Name + PngImageFile?.Extension;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("0d3bf832-d414-445c-972e-cb1515d690dd")))) {
            result.WindowsIconFileEnabled = WindowsIconFileEnabled;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("186660eb-4ebd-415f-892a-87316ad45cd9")))) {
            result.PngImageFileEnabled = PngImageFileEnabled;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("d09f046d-c0e2-4111-bb4a-edad87af9a67")))) {
            result.AccentColor1Css = AccentColor1Css;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("d102f6c1-4ba8-4fcd-b3ea-e050353c6cfe")))) {
            result.AccentColor2Css = AccentColor2Css;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("bbca2c74-10ce-4d60-864b-0b2fc2ba7ea9")))) {
            result.OnlySelectedUserEntryPoints = OnlySelectedUserEntryPoints;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("ab6bbb85-45cb-4962-bbfc-fbf312178f6e")))) {
            result.UserEntryPointsEnabled = UserEntryPointsEnabled;
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("c8080fe0-9c53-4b6a-b435-e147dc7caeeb")))) {
            // Items without a Loid are skipped, so the list can be shorter than the source.
            result.AllowedUserEntryPoints = AllowedUserEntryPoints?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList();
        }
        if (formView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("30942b15-3f26-4a4b-a4e3-35e57e36a8b4")))) {
            result.UserEntryPoints = UserEntryPoints?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList();
        }
        return result;
    }
    
    /// <summary>
    /// Same selection rules as ToLightWeightDataObjectForFormView, driven by the table view.
    /// </summary>
    public DataObjects.Application ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
        var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.Application { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
        if (tableView == null) { 
            return result;
        }

        var attrs = EntityBase.ObjectByLoid(Guid.Parse("0647cb02-aee1-4a18-acc0-7f2f304309a7"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attrs == null || !attrs.Any()) {
            return result;
        }
            
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("b9342168-acf5-4554-a3bb-05ebec1aaea9")))) {
            result.Name = Name;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("f693bef1-307c-4844-beab-a147c9c9b9c9")))) {
            result.TechnicalName = TechnicalName;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("2c6d94ff-bab5-420f-b145-68f74a1e3ee2")))) {
            result.Type = Type?.Loid;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("4a464fdc-109f-4b7a-bde0-d2be25d6c1d5")))) {
            result.WindowsIconFile = WindowsIconFile?.ToBase64();
            result.WindowsIconFile_FileName = WindowsIconFile?.Name + WindowsIconFile?.Extension;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("2f487fce-670e-4fec-a3cf-7eabaa028435")))) {
            result.PngImageFile = PngImageFile?.ToBase64();
            result.PngImageFile_FileName = PngImageFile?.Name + PngImageFile?.Extension;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("0d3bf832-d414-445c-972e-cb1515d690dd")))) {
            result.WindowsIconFileEnabled = WindowsIconFileEnabled;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("186660eb-4ebd-415f-892a-87316ad45cd9")))) {
            result.PngImageFileEnabled = PngImageFileEnabled;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("d09f046d-c0e2-4111-bb4a-edad87af9a67")))) {
            result.AccentColor1Css = AccentColor1Css;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("d102f6c1-4ba8-4fcd-b3ea-e050353c6cfe")))) {
            result.AccentColor2Css = AccentColor2Css;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("bbca2c74-10ce-4d60-864b-0b2fc2ba7ea9")))) {
            result.OnlySelectedUserEntryPoints = OnlySelectedUserEntryPoints;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("ab6bbb85-45cb-4962-bbfc-fbf312178f6e")))) {
            result.UserEntryPointsEnabled = UserEntryPointsEnabled;
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("c8080fe0-9c53-4b6a-b435-e147dc7caeeb")))) {
            result.AllowedUserEntryPoints = AllowedUserEntryPoints?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList();
        }
        if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => x.Loid == Guid.Parse("30942b15-3f26-4a4b-a4e3-35e57e36a8b4")))) {
            result.UserEntryPoints = UserEntryPoints?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList();
        }
        return result;
    }

    /// <summary>
    /// Carries only Name besides Id, Loid, timestamps and SortKey.
    /// </summary>
    public DataObjects.Application ToLightWeightDataObject() {
        return new DataObjects.Application { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, 
            Name = Name, 
        };
        
    }
    
    /// <summary>
    /// Reads both files in full as Base64, which can trigger the full row read.
    /// </summary>
    public DataObjects.Application ToDataObject() {
        return new DataObjects.Application { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, 
            Name = Name, 
            TechnicalName = TechnicalName, 
            Type = Type?.Loid, 
            WindowsIconFile = WindowsIconFile?.ToBase64(),
            WindowsIconFile_FileName = WindowsIconFile?.Name + WindowsIconFile?.Extension,
            PngImageFile = PngImageFile?.ToBase64(),
            PngImageFile_FileName = PngImageFile?.Name + PngImageFile?.Extension,
            WindowsIconFileEnabled = WindowsIconFileEnabled, 
            PngImageFileEnabled = PngImageFileEnabled, 
            AccentColor1Css = AccentColor1Css, 
            AccentColor2Css = AccentColor2Css, 
            OnlySelectedUserEntryPoints = OnlySelectedUserEntryPoints, 
            UserEntryPointsEnabled = UserEntryPointsEnabled,
            AllowedUserEntryPoints = AllowedUserEntryPoints?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
            UserEntryPoints = UserEntryPoints?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
        };
        
    }

    /// <summary>
    /// Loid, CreatedOn and UpdatedOn are kept when the source has null. The other fields are
    /// overwritten even with null, and null file data clears a file. Id, SortKey and both entry
    /// point lists are not taken over, and the Enabled flags are computed, not copied.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.Application from) {
        StartBatchMode();
        try {
            this.Loid = from.Loid ?? this.Loid;
            this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
            this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
            this.Name = from.Name;
            this.TechnicalName = from.TechnicalName;
            this.Type = ApplicationType.ObjectByLoid(from.Type);
            UpdateWindowsIconFileAsBase64(from.WindowsIconFile, from.WindowsIconFile_FileName);
            UpdatePngImageFileAsBase64(from.PngImageFile, from.PngImageFile_FileName);
            this.AccentColor1Css = from.AccentColor1Css;
            this.AccentColor2Css = from.AccentColor2Css;
            this.OnlySelectedUserEntryPoints = from.OnlySelectedUserEntryPoints;
        }
        finally {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Null or empty input returns null. The type is read from the "TypeLoid" key. Files and entry
    /// points are not read. Any parse error is logged together with the input text, and null is
    /// returned.
    /// </summary>
    public static DataObjects.Application? Deserialize(string? json) {
        if (string.IsNullOrEmpty(json)) {
            return null;
        }
        try {
            using var document = System.Text.Json.JsonDocument.Parse(json)!;
            var root = document.RootElement;
            return new DataObjects.Application {
                Loid = root.GetGuidValue("Loid"), 
                CreatedOn = root.GetInstantValue("CreatedOn"), 
                UpdatedOn = root.GetInstantValue("UpdatedOn"), 
                SortKey = root.GetIntegerValue("SortKey"), 
                Name = root.GetStringValue("Name"), 
                TechnicalName = root.GetStringValue("TechnicalName"), 
                Type = root.GetGuidValue("TypeLoid"), 
                AccentColor1Css = root.GetStringValue("AccentColor1Css"), 
                AccentColor2Css = root.GetStringValue("AccentColor2Css"), 
                OnlySelectedUserEntryPoints = root.GetBooleanValue("OnlySelectedUserEntryPoints"), 
            };
        }
        catch (Exception e) {
            Conf.Tracing.Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }

    public override string EntityName {
        get {
            return "application";
        }
    }

    public override string EntityTechnicalName {
        get {
            return "Application";
        }
    }

    public override bool IsModelData {
        get {
            return false;
        }
    }

    /// <summary>
    /// For prefix "x" each name becomes "x.[Id]", "x.[Loid]" and so on, joined by
    /// ToCommaSeparatedString. File columns are not included.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) {
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    // --- Static ----------------------------------------------------

    public static readonly String TableName = "Application";

    public static readonly String[] ColumnNames = { 
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Name",
        "TechnicalName",
        "Type",
        "AccentColor1Css",
        "AccentColor2Css",
        "OnlySelectedUserEntryPoints",
    };

    /// <summary>
    /// Same as ColumnNames plus the two file columns, in table order.
    /// </summary>
    public static readonly String[] AllColumnNames = { 
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Name",
        "TechnicalName",
        "Type",
        "WindowsIconFile",
        "PngImageFile",
        "AccentColor1Css",
        "AccentColor2Css",
        "OnlySelectedUserEntryPoints",
    };

    /// <summary>
    /// Must match the composition case in AddObjectFor.
    /// </summary>
    public static readonly String[] CompositionPropertyNames = { 
        "UserEntryPoints",
    };

    public static readonly string IdentifyingAttributeName = "Name";

    /// <summary>
    /// Instantiates a new object.
    /// </summary>
    /// <returns>
    /// Returns the new object.
    /// </returns>
    public static Application NewObject() {
        return Application.NewObject<Application>();
    }

    /// <summary>
    /// Selects the objects from database and returns a map from a display key to the object id.
    /// 
    /// The key is evaluated from the corresponding object as follows:
    /// -> x => $"{x} {x.v_Id.ToTechnicalString()}"
    /// </summary>
    /// <param name="inverseAttributeName">
    /// Optional parameter to specify the inverse attribute name;
    /// if specified, the method will use the method 'ObjectsByValue' (instead of 'AllObjects').
    /// </param>
    /// <param name="inverseAttributeTarget">
    /// Optional parameter to specify the inverse attribute target whose id is matched
    /// against the inverse attribute.
    /// </param>
    public static IDictionary<string, int> KeyIdMap(
        string? inverseAttributeName = null,
        object? inverseAttributeTarget =  null) {
        // The key is ToString() followed by a space and v_Id.ToTechnicalString(), which keeps keys
        // distinct when names repeat. Objects without an Id are skipped. A target that is not an
        // Object gives a null id to the lookup. ToDictionary throws ArgumentException if two keys
        // are still equal.
        var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
            .Where(x => x.Id != null)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
    }
    /// <summary>
    /// Instantiates a list of all objects in database.
    /// </summary>
    /// <param name="settings">
    /// The database settings to be used.
    /// If null, the configured default settings are used.
    /// </param>
    /// <returns>
    /// Returns the new list of objects instantiated from database.
    /// </returns>
    public static IList<Application> AllObjects(DatabaseSettings? settings = null) {
        return AllObjects<Application>(settings);
    }

    /// <summary>
    /// Instantiates up to 10 objects using the given joins and conditions,
    /// ordered by update time and id, following the given known position.
    /// </summary>
    public static IList<Application> AllObjects(
        string? additionalJoins,
        string? additionalConditions,
        DateTime? knownUpTo, int? knownUpToId) {
        // Pages through the table 10 rows at a time, ordered by UpdatedOn and then Id. To get the
        // next page, pass the UpdatedOn and Id of the last row already received.
        // additionalConditions is placed after "1=1", so it must start with "and". Both strings
        // are inserted into the SQL as given.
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
        return ObjectsUsingSql<Application>(sql);
    }

    /// <summary>
    /// Instantiates an object by id from database.
    /// </summary>
    /// <param name="id">
    /// The id value.
    /// </param>
    /// <param name="settings">
    /// The database settings to be used.
    /// If null, the configured default settings are used.
    /// </param>
    /// <returns>
    /// Returns the new object.
    /// </returns>
    public static Application? ObjectById(int? id, DatabaseSettings? settings = null) {
        return Application.ObjectById<Application>(id, settings);
    }

    /// <summary>
    /// Instantiates an object by loid from database.
    /// </summary>
    /// <param name="loid">
    /// The loid value.
    /// </param>
    /// <param name="settings">
    /// The database settings to be used.
    /// If null, the configured default settings are used.
    /// </param>
    /// <returns>
    /// Returns the new object.
    /// </returns>
    public static Application? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) {
        return Application.ObjectByLoid<Application>(loid, settings);
    }

    /// <summary>
    /// Instantiates the own object from database.
    /// </summary>
    /// <returns>
    /// Returns the own object, or null if there is none.
    /// </returns>
    public static Application? OwnObject() {
        return Application.OwnObject<Application>();
    }

    /// <summary>
    /// Instantiates a list of objects from database which match the given column value.
    /// </summary>
    /// <param name="columnName">
    /// The database column name.
    /// </param>
    /// <param name="value">
    /// The value to be matched.
    /// </param>
    /// <returns>
    /// Returns the new list of objects matching the given specification.
    /// </returns>
    public static IList<Application> ObjectsByValue(string columnName, bool? value) {
        return ObjectsByValue<Application>(columnName, value);
    }

    /// <summary>
    /// Instantiates a list of objects from database which match the given column value.
    /// </summary>
    /// <param name="columnName">
    /// The database column name.
    /// </param>
    /// <param name="value">
    /// The value to be matched.
    /// </param>
    /// <returns>
    /// Returns the new list of objects matching the given specification.
    /// </returns>
    public static IList<Application> ObjectsByValue(string columnName, Guid? value) {
        return ObjectsByValue<Application>(columnName, value);
    }

    /// <summary>
    /// Instantiates a list of objects from database which match the given column value.
    /// </summary>
    /// <param name="columnName">
    /// The database column name.
    /// </param>
    /// <param name="value">
    /// The value to be matched.
    /// </param>
    /// <returns>
    /// Returns the new list of objects matching the given specification.
    /// </returns>
    public static IList<Application> ObjectsByValue(string columnName, DateTime? value) {
        return ObjectsByValue<Application>(columnName, value);
    }

    /// <summary>
    /// Instantiates a list of objects from database which match the given column value.
    /// </summary>
    /// <param name="columnName">
    /// The database column name.
    /// </param>
    /// <param name="value">
    /// The value to be matched.
    /// </param>
    /// <returns>
    /// Returns the new list of objects matching the given specification.
    /// </returns>
    public static IList<Application> ObjectsByValue(string columnName, int? value) {
        return ObjectsByValue<Application>(columnName, value);
    }

    /// <summary>
    /// Instantiates a list of objects from database which match the given column value.
    /// </summary>
    /// <param name="columnName">
    /// The database column name.
    /// </param>
    /// <param name="value">
    /// The value to be matched.
    /// </param>
    /// <returns>
    /// Returns the new list of objects matching the given specification.
    /// </returns>
    public static IList<Application> ObjectsByValue(string columnName, decimal? value) {
        return ObjectsByValue<Application>(columnName, value);
    }

    /// <summary>
    /// Instantiates a list of objects from database which match the given column value.
    /// </summary>
    /// <param name="columnName">
    /// The database column name.
    /// </param>
    /// <param name="value">
    /// The value to be matched.
    /// </param>
    /// <returns>
    /// Returns the new list of objects matching the given specification.
    /// </returns>
    public static IList<Application> ObjectsByValue(string columnName, string? value) {
        return ObjectsByValue<Application>(columnName, value);
    }

    /// <summary>
    /// Instantiates a list of objects from database which match the given SQL statement.
    /// </summary>
    /// <param name="sql">
    /// The SQL statement to be used.
    /// </param>
    /// <param name="settings">
    /// The database settings to be used.
    /// If null, the configured default settings are used.
    /// </param>
    /// <returns>
    /// Returns the new list of objects matching the given SQL statement.
    /// </returns>
    public static IList<Application> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) {
        return ObjectsUsingSql<Application>(sql, settings);
    }

    /// <summary>
    /// Builds an SQL statement to select from database which match the given column value 
    /// using LIKE-comparison.
    /// </summary>
    /// <param name="value">
    /// The string value to be searched for.
    /// </param>
    /// <returns>
    /// Returns the SQL statement for BuildSelectStatementUsingLike.
    /// </returns>
    public static string BuildSelectStatementUsingLike(string columnName, object? value) {
        // A value that is not a string is passed to LikeCondition as null.
        var condition = new LikeCondition(columnName, value as string) {
        };
        return Object.BuildSelectStatement(typeof(Application), condition: condition);
    }

    /// <summary>
    /// Builds an SQL statement to select from database which match the given column value.
    /// </summary>
    /// <param name="columnName">
    /// The database column name.
    /// </param>
    /// <param name="value">
    /// The value to be matched.
    /// </param>
    /// <returns>
    /// Returns the SQL statement for BuildSelectStatement.
    /// </returns>
    public static string BuildSelectStatement(string columnName, object? value) {
        var condition = new EqualCondition(new EqualColumn(columnName), value);
        return Object.BuildSelectStatement(typeof(Application), condition: condition);
    }

    /// <summary>
    /// Builds an SQL statement to select from database which match the given condition.
    /// </summary>
    /// <param name="condition">
    /// The condition to be matched.
    /// </param>
    /// <returns>
    /// Returns the SQL statement for BuildSelectStatement.
    /// </returns>
    public static string BuildSelectStatement(SqlCondition condition) {
        return Object.BuildSelectStatement(typeof(Application), condition, (OrderByColumn?)null);
    }

    /// <summary>
    /// Builds an SQL statement to select from database which match the given condition.
    /// </summary>
    /// <param name="condition">
    /// The condition to be matched.
    /// </param>
    /// <param name="orderByColumns">
    /// The columns to be used for ordering the result set.
    /// </param>
    /// <returns>
    /// Returns the SQL statement for BuildSelectStatement.
    /// </returns>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
        return Object.BuildSelectStatement(typeof(Application), condition, orderByColumns, (string?)null);
    }

    /// <summary>
    /// Builds an SQL statement to select from database which match the given condition.
    /// </summary>
    /// <param name="condition">
    /// The condition to be matched.
    /// </param>
    /// <param name="orderByColumns">
    /// The columns to be used for ordering the result set.
    /// </param>
    /// <param name="name">
    /// The table name to be used in the SQL statement.
    /// </param>
    /// <returns>
    /// Returns the SQL statement for BuildSelectStatement.
    /// </returns>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
        // A null order column is passed on as a null list, not as an empty one.
        return Object.BuildSelectStatement(typeof(Application), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    /// <summary>
    /// Builds an SQL statement to select from database which match the given condition.
    /// </summary>
    /// <param name="condition">
    /// The condition to be matched.
    /// </param>
    /// <param name="orderByColumns">
    /// The columns to be used for ordering the result set.
    /// </param>
    /// <returns>
    /// Returns the SQL statement for BuildSelectStatement.
    /// </returns>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns) {
        return Object.BuildSelectStatement(typeof(Application), condition, orderByColumns, (string?)null);
    }

    /// <summary>
    /// Builds an SQL statement to select from database which match the given condition.
    /// </summary>
    /// <param name="condition">
    /// The condition to be matched.
    /// </param>
    /// <param name="orderByColumns">
    /// The columns to be used for ordering the result set.
    /// </param>
    /// <param name="tableNameInSql">
    /// The table name to be used in the SQL statement.
    /// </param>
    /// <returns>
    /// Returns the SQL statement for BuildSelectStatement.
    /// </returns>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql) {
        return Object.BuildSelectStatement(typeof(Application), condition, orderByColumns, tableNameInSql);
    }


}
}
#nullable restore
#pragma warning restore CS1591
