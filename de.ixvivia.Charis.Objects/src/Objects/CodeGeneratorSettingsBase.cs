#nullable enable
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// universal code generator settings
/// </summary>
public abstract class CodeGeneratorSettingsBase : Abstract.Object
{
    public abstract string Init(IObjectAdministration admin);

    public abstract string Generate(IObjectAdministration admin);

    protected IList<ApplicationTypeReference>? applicationTypes;

    #region meta methods

    /// <summary>
    /// gets the name of associated database table
    /// </summary>
    /// <returns>name of the database table</returns>
    public override string DbTableName => TableName;

    /// <summary>
    /// creates and adds a new composition of the given attribute
    /// </summary>
    /// <param name="attributeName">the name of the attribute representing the references to the composition</param>
    /// <returns>the composition for the given attribute, or null if the attribute is not a composition</returns>
    public override Abstract.Object? AddObjectFor(string attributeName)
    {
        switch (attributeName)
        {
            case "ApplicationTypes":
                return NewComposition<ApplicationTypeReference>("CodeGeneratorSettingsOwner");
            default:
                return null;
        }
    }

    /// <summary>
    /// gets the number of associated composition objects
    /// </summary>
    /// <returns>the sum of the number of composition and all children's composition objects, i.e. the whole deep structure</returns>
    public int GetCompositionObjectsCount()
    {
        return 1 + (ApplicationTypes?.Sum(x => x.GetCompositionObjectsCount()) ?? 0);
    }

    public virtual void DeepCopyFrom(CodeGeneratorSettings? source, ProgressObserver? progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        base.DeepCopyFrom(source);

        StartQuietMode();   // speed up copying
        try
        {
            Owner = source?.Owner;
            ValidateModel = source?.ValidateModel;
            AssureObjectsProjectIsPublished = source?.AssureObjectsProjectIsPublished;
            ReGenerateAllEntities = source?.ReGenerateAllEntities;
            IncrementVersion = source?.IncrementVersion;
            UpdatePackageReferences = source?.UpdatePackageReferences;
            GenerateApplicationProjects = source?.GenerateApplicationProjects;
            GenerateServiceProjects = source?.GenerateServiceProjects;
            GenerateDatabaseFile = source?.GenerateDatabaseFile;
            GenerateDatabaseBackup = source?.GenerateDatabaseBackup;
            TargetFolder = source?.TargetFolder;

            DeleteAllApplicationTypes();
            CopyApplicationTypesFrom(source?.ApplicationTypes, progressObserver);
        }
        finally
        {
            StopQuietMode();
        }
    }

    public void DeleteAllApplicationTypes()
    {
        if (ApplicationTypes is null)
        {
            return;
        }
        foreach (var x in ApplicationTypes)
        {
            x.DeleteInDatabase();
        }
    }

    public void CopyApplicationTypesFrom(IList<ApplicationTypeReference>? sourceComps, ProgressObserver? progressObserver = null)
    {
        if (sourceComps is null)
        {
            return;
        }
        foreach (var x in sourceComps)
        {
            var comp = NewComposition<ApplicationTypeReference>("CodeGeneratorSettingsOwner");
            comp.DeepCopyFrom(x, progressObserver);
            comp.CodeGeneratorSettingsOwner = this as CodeGeneratorSettings;
            comp.WriteToDatabase(true);
        }
    }

    public override void DeepLoad()
    {
    #if DEBUG || PROD2TEST
        var startTime = DateTime.Now;
    #endif
        base.DeepLoad();

        StartQuietMode();   // just copying, no observing needed
        try
        {
            if (Id is null) { doNothing(); }
            if (Loid is null) { doNothing(); }
            if (CreatedOn is null) { doNothing(); }
            if (UpdatedOn is null) { doNothing(); }
            if (SortKey is null) { doNothing(); }
            if (Owner is null) { doNothing(); }
            if (ValidateModel is null) { doNothing(); }
            if (AssureObjectsProjectIsPublished is null) { doNothing(); }
            if (ReGenerateAllEntities is null) { doNothing(); }
            if (IncrementVersion is null) { doNothing(); }
            if (UpdatePackageReferences is null) { doNothing(); }
            if (GenerateApplicationProjects is null) { doNothing(); }
            if (GenerateServiceProjects is null) { doNothing(); }
            if (GenerateDatabaseFile is null) { doNothing(); }
            if (GenerateDatabaseBackup is null) { doNothing(); }
            if (TargetFolder is null) { doNothing(); }
            if (ApplicationTypes is not null)
            {
                foreach (var x in ApplicationTypes)
                {
                    x.DeepLoad();
                }
            }
        }
        finally
        {
            StopQuietMode();
        #if DEBUG || PROD2TEST
            System.Reflection.MethodBase.GetCurrentMethod()
                ?.LogDuration(startTime, ToString());
        #endif
        }
    }

    #endregion


    #region constructors and destructors

    protected CodeGeneratorSettingsBase() // call from default constructor
    {
        v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
        v_ValidateModel = new BooleanValue(this, "ValidateModel", false);
        v_AssureObjectsProjectIsPublished = new BooleanValue(this, "AssureObjectsProjectIsPublished", false);
        v_ReGenerateAllEntities = new BooleanValue(this, "ReGenerateAllEntities", false);
        v_IncrementVersion = new BooleanValue(this, "IncrementVersion", false);
        v_UpdatePackageReferences = new BooleanValue(this, "UpdatePackageReferences", false);
        v_GenerateApplicationProjects = new BooleanValue(this, "GenerateApplicationProjects", false);
        v_GenerateServiceProjects = new BooleanValue(this, "GenerateServiceProjects", false);
        v_GenerateDatabaseFile = new BooleanValue(this, "GenerateDatabaseFile", false);
        v_GenerateDatabaseBackup = new BooleanValue(this, "GenerateDatabaseBackup", false);
        v_TargetFolder = new StringValue(this, "TargetFolder", false);
    }

    #endregion


    #region properties

    /// <summary>
    /// the associated owner
    /// </summary>
    /// <value>The <see cref="User"/> value of the <see cref="Owner"/> property</value>
    public User? Owner
    {
        get => v_Owner._Value;
        set
        {
            if (!Equals(v_Owner._Value, value)) // do not trigger any value changed action at all if assigned value is equal to old value (case-sensitive for strings)
            {
                v_Owner._Value = value;
            }
        }
    }

    /// <summary>
    /// direct access method for property Owner
    /// </summary>
    /// <returns>The <see cref="ReferenceByIdValue{User}"/> value of the property</returns>
    public ReferenceByIdValue<User> v_Owner { get; }

    /// <summary>
    /// Gets or sets the ValidateModel value
    /// </summary>
    /// <value>The <see cref="bool"/> value of the <see cref="ValidateModel"/> property</value>
    public bool? ValidateModel
    {
        get => v_ValidateModel._Value;
        set => v_ValidateModel._Value = value;
    }

    /// <summary>
    /// direct access method for property ValidateModel
    /// </summary>
    /// <returns>The <see cref="BooleanValue"/> value of the property</returns>
    public BooleanValue v_ValidateModel { get; }

    /// <summary>
    /// Gets or sets the AssureObjectsProjectIsPublished value
    /// </summary>
    /// <value>The <see cref="bool"/> value of the <see cref="AssureObjectsProjectIsPublished"/> property</value>
    public bool? AssureObjectsProjectIsPublished
    {
        get => v_AssureObjectsProjectIsPublished._Value;
        set => v_AssureObjectsProjectIsPublished._Value = value;
    }

    /// <summary>
    /// direct access method for property AssureObjectsProjectIsPublished
    /// </summary>
    /// <returns>The <see cref="BooleanValue"/> value of the property</returns>
    public BooleanValue v_AssureObjectsProjectIsPublished { get; }

    /// <summary>
    /// Gets or sets the ReGenerateAllEntities value
    /// </summary>
    /// <value>The <see cref="bool"/> value of the <see cref="ReGenerateAllEntities"/> property</value>
    public bool? ReGenerateAllEntities
    {
        get => v_ReGenerateAllEntities._Value;
        set => v_ReGenerateAllEntities._Value = value;
    }

    /// <summary>
    /// direct access method for property ReGenerateAllEntities
    /// </summary>
    /// <returns>The <see cref="BooleanValue"/> value of the property</returns>
    public BooleanValue v_ReGenerateAllEntities { get; }

    /// <summary>
    /// Gets or sets the IncrementVersion value
    /// </summary>
    /// <value>The <see cref="bool"/> value of the <see cref="IncrementVersion"/> property</value>
    public bool? IncrementVersion
    {
        get => v_IncrementVersion._Value;
        set => v_IncrementVersion._Value = value;
    }

    /// <summary>
    /// direct access method for property IncrementVersion
    /// </summary>
    /// <returns>The <see cref="BooleanValue"/> value of the property</returns>
    public BooleanValue v_IncrementVersion { get; }

    /// <summary>
    /// Gets or sets the UpdatePackageReferences value
    /// </summary>
    /// <value>The <see cref="bool"/> value of the <see cref="UpdatePackageReferences"/> property</value>
    public bool? UpdatePackageReferences
    {
        get => v_UpdatePackageReferences._Value;
        set => v_UpdatePackageReferences._Value = value;
    }

    /// <summary>
    /// direct access method for property UpdatePackageReferences
    /// </summary>
    /// <returns>The <see cref="BooleanValue"/> value of the property</returns>
    public BooleanValue v_UpdatePackageReferences { get; }

    /// <summary>
    /// Gets or sets the GenerateApplicationProjects value
    /// </summary>
    /// <value>The <see cref="bool"/> value of the <see cref="GenerateApplicationProjects"/> property</value>
    public bool? GenerateApplicationProjects
    {
        get => v_GenerateApplicationProjects._Value;
        set => v_GenerateApplicationProjects._Value = value;
    }

    /// <summary>
    /// direct access method for property GenerateApplicationProjects
    /// </summary>
    /// <returns>The <see cref="BooleanValue"/> value of the property</returns>
    public BooleanValue v_GenerateApplicationProjects { get; }

    /// <summary>
    /// the associated application types
    /// </summary>
    /// <value>The <see cref="ApplicationTypeReference"/> values of the <see cref="ApplicationTypes"/> property</value>
    public IList<ApplicationTypeReference>? ApplicationTypes =>
        applicationTypes ?? (applicationTypes = ObjectsByValue<ApplicationTypeReference>("CodeGeneratorSettingsOwner", Id, DbSettings));

    /// <summary>
    /// Gets or sets the GenerateServiceProjects value
    /// </summary>
    /// <value>The <see cref="bool"/> value of the <see cref="GenerateServiceProjects"/> property</value>
    public bool? GenerateServiceProjects
    {
        get => v_GenerateServiceProjects._Value;
        set => v_GenerateServiceProjects._Value = value;
    }

    /// <summary>
    /// direct access method for property GenerateServiceProjects
    /// </summary>
    /// <returns>The <see cref="BooleanValue"/> value of the property</returns>
    public BooleanValue v_GenerateServiceProjects { get; }

    /// <summary>
    /// Gets or sets the GenerateDatabaseFile value
    /// </summary>
    /// <value>The <see cref="bool"/> value of the <see cref="GenerateDatabaseFile"/> property</value>
    public bool? GenerateDatabaseFile
    {
        get => v_GenerateDatabaseFile._Value;
        set => v_GenerateDatabaseFile._Value = value;
    }

    /// <summary>
    /// direct access method for property GenerateDatabaseFile
    /// </summary>
    /// <returns>The <see cref="BooleanValue"/> value of the property</returns>
    public BooleanValue v_GenerateDatabaseFile { get; }

    /// <summary>
    /// Gets or sets the GenerateDatabaseBackup value
    /// </summary>
    /// <value>The <see cref="bool"/> value of the <see cref="GenerateDatabaseBackup"/> property</value>
    public bool? GenerateDatabaseBackup
    {
        get => v_GenerateDatabaseBackup._Value;
        set => v_GenerateDatabaseBackup._Value = value;
    }

    /// <summary>
    /// direct access method for property GenerateDatabaseBackup
    /// </summary>
    /// <returns>The <see cref="BooleanValue"/> value of the property</returns>
    public BooleanValue v_GenerateDatabaseBackup { get; }

    /// <summary>
    /// Gets or sets the TargetFolder value
    /// </summary>
    /// <value>The <see cref="string"/> value of the <see cref="TargetFolder"/> property</value>
    public string? TargetFolder
    {
        get => v_TargetFolder._Value;
        set => v_TargetFolder._Value = value;
    }

    /// <summary>
    /// direct access method for property TargetFolder
    /// </summary>
    /// <returns>The <see cref="StringValue"/> value of the property</returns>
    public StringValue v_TargetFolder { get; }

    #endregion


    #region methods

    #region callbacks and help methods

    /// <summary>
    /// the On-Amended Callback of the object. This callback method is called directly after an object has been saved to database (write or update, but not delete) after 
    /// the respective database operation has successfully completed, without rollback etc. It also is always called after the OnAmended callbacks of
    /// its properties.
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
    }

    public override bool IsAmended()
    {
        if (base.IsAmended()) { return true; }
        if (v_Owner.IsAmended()) { return true; }
        if (v_ValidateModel.IsAmended()) { return true; }
        if (v_AssureObjectsProjectIsPublished.IsAmended()) { return true; }
        if (v_ReGenerateAllEntities.IsAmended()) { return true; }
        if (v_IncrementVersion.IsAmended()) { return true; }
        if (v_UpdatePackageReferences.IsAmended()) { return true; }
        if (v_GenerateApplicationProjects.IsAmended()) { return true; }
        if (v_GenerateServiceProjects.IsAmended()) { return true; }
        if (v_GenerateDatabaseFile.IsAmended()) { return true; }
        if (v_GenerateDatabaseBackup.IsAmended()) { return true; }
        if (v_TargetFolder.IsAmended()) { return true; }
        return false;
    }

    /// <summary>
    /// undoes all value changes and restores previous property valus
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        
        v_Owner.Reinit();
        v_ValidateModel.Reinit();
        v_AssureObjectsProjectIsPublished.Reinit();
        v_ReGenerateAllEntities.Reinit();
        v_IncrementVersion.Reinit();
        v_UpdatePackageReferences.Reinit();
        v_GenerateApplicationProjects.Reinit();
        v_GenerateServiceProjects.Reinit();
        v_GenerateDatabaseFile.Reinit();
        v_GenerateDatabaseBackup.Reinit();
        v_TargetFolder.Reinit();
    }

    /// <summary>
    /// resets transient property values
    /// </summary>
    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
    }

    /// <summary>
    /// writes single value compositions to their corresponding tables
    /// </summary>
    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }

    /// <summary>
    /// deletes compositions in other tables
    /// </summary>
    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        if (ApplicationTypes is not null) {foreach (var x in ApplicationTypes)
        {
            x.DeleteInDatabase();
        }}
    }

    /// <summary>
    /// refreshes dynamic values triggered after a database update
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        applicationTypes = null;
    }

    /// <summary>
    /// updates the object from given persistent values
    /// </summary>
    /// <param name="value"></param>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?>? value)
    {
        base.UpdateObjectFromPersistentValues(value);

        if (value.ContainsKey("Owner"))
        {
            v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        if (value.ContainsKey("ValidateModel"))
        {
            v_ValidateModel.AssignValueQuietly(value["ValidateModel"], "ValidateModel");
        }

        if (value.ContainsKey("AssureObjectsProjectIsPublished"))
        {
            v_AssureObjectsProjectIsPublished.AssignValueQuietly(value["AssureObjectsProjectIsPublished"], "AssureObjectsProjectIsPublished");
        }

        if (value.ContainsKey("ReGenerateAllEntities"))
        {
            v_ReGenerateAllEntities.AssignValueQuietly(value["ReGenerateAllEntities"], "ReGenerateAllEntities");
        }

        if (value.ContainsKey("IncrementVersion"))
        {
            v_IncrementVersion.AssignValueQuietly(value["IncrementVersion"], "IncrementVersion");
        }

        if (value.ContainsKey("UpdatePackageReferences"))
        {
            v_UpdatePackageReferences.AssignValueQuietly(value["UpdatePackageReferences"], "UpdatePackageReferences");
        }

        if (value.ContainsKey("GenerateApplicationProjects"))
        {
            v_GenerateApplicationProjects.AssignValueQuietly(value["GenerateApplicationProjects"], "GenerateApplicationProjects");
        }

        if (value.ContainsKey("GenerateServiceProjects"))
        {
            v_GenerateServiceProjects.AssignValueQuietly(value["GenerateServiceProjects"], "GenerateServiceProjects");
        }

        if (value.ContainsKey("GenerateDatabaseFile"))
        {
            v_GenerateDatabaseFile.AssignValueQuietly(value["GenerateDatabaseFile"], "GenerateDatabaseFile");
        }

        if (value.ContainsKey("GenerateDatabaseBackup"))
        {
            v_GenerateDatabaseBackup.AssignValueQuietly(value["GenerateDatabaseBackup"], "GenerateDatabaseBackup");
        }

        if (value.ContainsKey("TargetFolder"))
        {
            v_TargetFolder.AssignValueQuietly(value["TargetFolder"], "TargetFolder");
        }
    }

    /// <summary>
    /// adds given properties to collection used for building the sql update statement
    /// </summary>
    /// <param name="assignments"></param>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);

        AddUpdateAssignment(assignments, "Owner");
        AddUpdateAssignment(assignments, "ValidateModel");
        AddUpdateAssignment(assignments, "AssureObjectsProjectIsPublished");
        AddUpdateAssignment(assignments, "ReGenerateAllEntities");
        AddUpdateAssignment(assignments, "IncrementVersion");
        AddUpdateAssignment(assignments, "UpdatePackageReferences");
        AddUpdateAssignment(assignments, "GenerateApplicationProjects");
        AddUpdateAssignment(assignments, "GenerateServiceProjects");
        AddUpdateAssignment(assignments, "GenerateDatabaseFile");
        AddUpdateAssignment(assignments, "GenerateDatabaseBackup");
        AddUpdateAssignment(assignments, "TargetFolder");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);

        AddDbParameter(parameters, "Owner", v_Owner.Id);
        AddDbParameter(parameters, "ValidateModel", ValidateModel);
        AddDbParameter(parameters, "AssureObjectsProjectIsPublished", AssureObjectsProjectIsPublished);
        AddDbParameter(parameters, "ReGenerateAllEntities", ReGenerateAllEntities);
        AddDbParameter(parameters, "IncrementVersion", IncrementVersion);
        AddDbParameter(parameters, "UpdatePackageReferences", UpdatePackageReferences);
        AddDbParameter(parameters, "GenerateApplicationProjects", GenerateApplicationProjects);
        AddDbParameter(parameters, "GenerateServiceProjects", GenerateServiceProjects);
        AddDbParameter(parameters, "GenerateDatabaseFile", GenerateDatabaseFile);
        AddDbParameter(parameters, "GenerateDatabaseBackup", GenerateDatabaseBackup);
        AddDbParameter(parameters, "TargetFolder", TargetFolder);
    }

    /// <summary>
    /// updates the composition of itself from given xml
    /// </summary>
    /// <param name="node"></param>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);

        StartQuietMode();
        try
        {
            foreach (XmlNode x in node.ChildNodes)
            {
                var value = x.InnerText;
                var loid = x.Attributes?["Loid"]?.Value;
                switch (x.Name)
                {
                    case "Loid":
                        Loid = !string.IsNullOrEmpty(value)
                            ? new Guid(value)
                            : null;
                        UpdateObjectInDatabase();
                        break;
                    case "Owner":
                        Owner = !string.IsNullOrEmpty(loid)
                                ? UserBase.ObjectByLoid(Guid.Parse(loid)) ?? UserBase.ObjectByValue<User>("Fullname", value)
                            : null;
                        break;
                    case "ValidateModel":
                        ValidateModel = !string.IsNullOrEmpty(value)
                            ? bool.Parse(value)
                            : null;
                        break;
                    case "AssureObjectsProjectIsPublished":
                        AssureObjectsProjectIsPublished = !string.IsNullOrEmpty(value)
                            ? bool.Parse(value)
                            : null;
                        break;
                    case "ReGenerateAllEntities":
                        ReGenerateAllEntities = !string.IsNullOrEmpty(value)
                            ? bool.Parse(value)
                            : null;
                        break;
                    case "IncrementVersion":
                        IncrementVersion = !string.IsNullOrEmpty(value)
                            ? bool.Parse(value)
                            : null;
                        break;
                    case "UpdatePackageReferences":
                        UpdatePackageReferences = !string.IsNullOrEmpty(value)
                            ? bool.Parse(value)
                            : null;
                        break;
                    case "GenerateApplicationProjects":
                        GenerateApplicationProjects = !string.IsNullOrEmpty(value)
                            ? bool.Parse(value)
                            : null;
                        break;
                    case "ApplicationTypes":
                        UpdateObjectInDatabase();
                        var unconfirmed = ApplicationTypes?.Cast<Abstract.Object>().ToList() ?? [];
                        foreach (XmlNode compositionNode in x.ChildNodes)
                        {
                            var childLoid = compositionNode.GetChildNodeValue("Loid");
                            // ReSharper disable once UnusedVariable
                            var childDescription = compositionNode.GetChildNodeValue("AsString");
                            var child = !string.IsNullOrEmpty(childLoid) ? CompositionByValue<ApplicationTypeReference>("CodeGeneratorSettingsOwner","Loid", Guid.Parse(childLoid)) : null;
                            child ??= NewComposition<ApplicationTypeReference>("CodeGeneratorSettingsOwner");
                            unconfirmed.Remove(child);
                            child.UpdateFromXml(compositionNode);
                            child.CodeGeneratorSettingsOwner = this as CodeGeneratorSettings;
                            child.UpdateObjectInDatabase();
                        }
                        foreach (var composition in unconfirmed)
                        {
                            composition.DeleteInDatabase();
                        }
                        break;
                    case "GenerateServiceProjects":
                        GenerateServiceProjects = !string.IsNullOrEmpty(value)
                            ? bool.Parse(value)
                            : null;
                        break;
                    case "GenerateDatabaseFile":
                        GenerateDatabaseFile = !string.IsNullOrEmpty(value)
                            ? bool.Parse(value)
                            : null;
                        break;
                    case "GenerateDatabaseBackup":
                        GenerateDatabaseBackup = !string.IsNullOrEmpty(value)
                            ? bool.Parse(value)
                            : null;
                        break;
                    case "TargetFolder":
                        TargetFolder = value;
                        break;
                }
            }
            ExecuteSubsequentTasks();   // execute e.g. relations, which need all properties being populated since they might use properties themselves to setup objects
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// write properties to xml
    /// </summary>
    /// <param name="writer"></param>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);

        writer.WriteElement("Owner", Owner);
        writer.WriteElement("ValidateModel", ValidateModel);
        writer.WriteElement("AssureObjectsProjectIsPublished", AssureObjectsProjectIsPublished);
        writer.WriteElement("ReGenerateAllEntities", ReGenerateAllEntities);
        writer.WriteElement("IncrementVersion", IncrementVersion);
        writer.WriteElement("UpdatePackageReferences", UpdatePackageReferences);
        writer.WriteElement("GenerateApplicationProjects", GenerateApplicationProjects);
        writer.IncludeElement("ApplicationTypes", ApplicationTypes?.Select<ApplicationTypeReference, Abstract.Object>(x => x).ToArray<Abstract.Object>());
        writer.WriteElement("GenerateServiceProjects", GenerateServiceProjects);
        writer.WriteElement("GenerateDatabaseFile", GenerateDatabaseFile);
        writer.WriteElement("GenerateDatabaseBackup", GenerateDatabaseBackup);
        writer.WriteElement("TargetFolder", TargetFolder);
    }

    public DataObjects.CodeGeneratorSettings ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        var view = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.CodeGeneratorSettings
        {
            Id = Id, 
            Loid = Loid, 
            CreatedOn = CreatedOn, 
            UpdatedOn = UpdatedOn, 
            SortKey = SortKey
        };
        if (view is null)
        {
            return result;
        }
        
        var entity = EntityBase.ObjectByLoid(new Guid("d903c3c0-2a56-4d39-a3a4-165650cfa79a"), DatabaseSettings.ModelDatabase);
        var attributes = entity?.Attributes;
        if (attributes is null || !attributes.Any())
        {
            return result;
        }

        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("932e8c7a-ee5a-4ff3-9ed6-175142d45e03"))))   // Owner
        {
            result.Owner = Owner?.Loid;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7d275918-a2e6-4f43-8f04-be58e50252d0"))))   // ValidateModel
        {
            result.ValidateModel = ValidateModel;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7ec60c96-5c9d-4554-bdde-053fd2615426"))))   // AssureObjectsProjectIsPublished
        {
            result.AssureObjectsProjectIsPublished = AssureObjectsProjectIsPublished;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("9aaac8e2-8074-4f0c-b68d-d4c8466c5fce"))))   // ReGenerateAllEntities
        {
            result.ReGenerateAllEntities = ReGenerateAllEntities;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b3efc721-3952-4a0d-b599-c4bfdd340f36"))))   // IncrementVersion
        {
            result.IncrementVersion = IncrementVersion;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("3dfed794-94cc-4f84-b21f-c56d1f3d57af"))))   // UpdatePackageReferences
        {
            result.UpdatePackageReferences = UpdatePackageReferences;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("5516b64e-4f05-4e93-81e8-87d42826a90f"))))   // GenerateApplicationProjects
        {
            result.GenerateApplicationProjects = GenerateApplicationProjects;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("cb7ab478-78e8-4019-87e8-ea4007e22771"))))   // ApplicationTypes
        {
            result.ApplicationTypes = ApplicationTypes?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("bb783e65-a4aa-461f-b714-80b956ff0fb7"))))   // GenerateServiceProjects
        {
            result.GenerateServiceProjects = GenerateServiceProjects;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("459d917e-cb99-459a-b2a2-43cb94a556b4"))))   // GenerateDatabaseFile
        {
            result.GenerateDatabaseFile = GenerateDatabaseFile;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8db220f1-bca0-4722-a691-6f31720ceddf"))))   // GenerateDatabaseBackup
        {
            result.GenerateDatabaseBackup = GenerateDatabaseBackup;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("dd751774-a185-455b-9169-169d1b0ea999"))))   // TargetFolder
        {
            result.TargetFolder = TargetFolder;
        }
        return result;
    }

    public DataObjects.CodeGeneratorSettings ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var view = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.CodeGeneratorSettings
        {
            Id = Id, 
            Loid = Loid, 
            CreatedOn = CreatedOn, 
            UpdatedOn = UpdatedOn, 
            SortKey = SortKey
        };
        if (view is null)
        {
            return result;
        }
        
        var entity = EntityBase.ObjectByLoid(new Guid("d903c3c0-2a56-4d39-a3a4-165650cfa79a"), DatabaseSettings.ModelDatabase);
        var attributes = entity?.Attributes;
        if (attributes is null || !attributes.Any())
        {
            return result;
        }

        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("932e8c7a-ee5a-4ff3-9ed6-175142d45e03"))))   // Owner
        {
            result.Owner = Owner?.Loid;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7d275918-a2e6-4f43-8f04-be58e50252d0"))))   // ValidateModel
        {
            result.ValidateModel = ValidateModel;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7ec60c96-5c9d-4554-bdde-053fd2615426"))))   // AssureObjectsProjectIsPublished
        {
            result.AssureObjectsProjectIsPublished = AssureObjectsProjectIsPublished;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("9aaac8e2-8074-4f0c-b68d-d4c8466c5fce"))))   // ReGenerateAllEntities
        {
            result.ReGenerateAllEntities = ReGenerateAllEntities;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b3efc721-3952-4a0d-b599-c4bfdd340f36"))))   // IncrementVersion
        {
            result.IncrementVersion = IncrementVersion;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("3dfed794-94cc-4f84-b21f-c56d1f3d57af"))))   // UpdatePackageReferences
        {
            result.UpdatePackageReferences = UpdatePackageReferences;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("5516b64e-4f05-4e93-81e8-87d42826a90f"))))   // GenerateApplicationProjects
        {
            result.GenerateApplicationProjects = GenerateApplicationProjects;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("cb7ab478-78e8-4019-87e8-ea4007e22771"))))   // ApplicationTypes
        {
            result.ApplicationTypes = ApplicationTypes?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("bb783e65-a4aa-461f-b714-80b956ff0fb7"))))   // GenerateServiceProjects
        {
            result.GenerateServiceProjects = GenerateServiceProjects;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("459d917e-cb99-459a-b2a2-43cb94a556b4"))))   // GenerateDatabaseFile
        {
            result.GenerateDatabaseFile = GenerateDatabaseFile;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8db220f1-bca0-4722-a691-6f31720ceddf"))))   // GenerateDatabaseBackup
        {
            result.GenerateDatabaseBackup = GenerateDatabaseBackup;
        }
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("dd751774-a185-455b-9169-169d1b0ea999"))))   // TargetFolder
        {
            result.TargetFolder = TargetFolder;
        }
        return result;
    }
    
    public DataObjects.CodeGeneratorSettings ToLightWeightDataObject()
    {
        return new DataObjects.CodeGeneratorSettings
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
    }

    public DataObjects.CodeGeneratorSettings ToDataObject()
    {
        var result = new DataObjects.CodeGeneratorSettings
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        result.Owner = Owner?.Loid;
        result.ValidateModel = ValidateModel;
        result.AssureObjectsProjectIsPublished = AssureObjectsProjectIsPublished;
        result.ReGenerateAllEntities = ReGenerateAllEntities;
        result.IncrementVersion = IncrementVersion;
        result.UpdatePackageReferences = UpdatePackageReferences;
        result.GenerateApplicationProjects = GenerateApplicationProjects;
        result.ApplicationTypes = ApplicationTypes?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
        result.GenerateServiceProjects = GenerateServiceProjects;
        result.GenerateDatabaseFile = GenerateDatabaseFile;
        result.GenerateDatabaseBackup = GenerateDatabaseBackup;
        result.TargetFolder = TargetFolder;
        return result;
    }

    public void UpdateFromDataObject(DataObjects.CodeGeneratorSettings from)
    {
        StartBatchMode();
        try
        {
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            Owner = ObjectByLoid<User>(from.Owner);
            ValidateModel = from.ValidateModel;
            AssureObjectsProjectIsPublished = from.AssureObjectsProjectIsPublished;
            ReGenerateAllEntities = from.ReGenerateAllEntities;
            IncrementVersion = from.IncrementVersion;
            UpdatePackageReferences = from.UpdatePackageReferences;
            GenerateApplicationProjects = from.GenerateApplicationProjects;
            GenerateServiceProjects = from.GenerateServiceProjects;
            GenerateDatabaseFile = from.GenerateDatabaseFile;
            GenerateDatabaseBackup = from.GenerateDatabaseBackup;
            TargetFolder = from.TargetFolder;
        }
        finally
        {
            StopBatchMode();
        }
    }
    #endregion

    #region static conversion methods (serialization and xml)

    public static DataObjects.CodeGeneratorSettings? Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        try
        {
            using var doc = System.Text.Json.JsonDocument.Parse(json);
            var root = doc.RootElement;
            return new DataObjects.CodeGeneratorSettings
            {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),
                Owner = root.GetGuidValue("OwnerLoid"),
                ValidateModel = root.GetBooleanValue("ValidateModel"),
                AssureObjectsProjectIsPublished = root.GetBooleanValue("AssureObjectsProjectIsPublished"),
                ReGenerateAllEntities = root.GetBooleanValue("ReGenerateAllEntities"),
                IncrementVersion = root.GetBooleanValue("IncrementVersion"),
                UpdatePackageReferences = root.GetBooleanValue("UpdatePackageReferences"),
                GenerateApplicationProjects = root.GetBooleanValue("GenerateApplicationProjects"),
                GenerateServiceProjects = root.GetBooleanValue("GenerateServiceProjects"),
                GenerateDatabaseFile = root.GetBooleanValue("GenerateDatabaseFile"),
                GenerateDatabaseBackup = root.GetBooleanValue("GenerateDatabaseBackup"),
                TargetFolder = root.GetStringValue("TargetFolder"),
            };
        }
        catch (Exception ex)
        {
            Tracing.Log.Error(ex, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            return null;
        }
    }
    #endregion

    #region static object retrieval methods and predicates

    /// <summary>
    /// gets the model entity name
    /// </summary>
    /// <returns>"code generator settings"</returns>
    public override string EntityName => "code generator settings";

    /// <summary>
    /// gets the model entity technical name
    /// </summary>
    /// <returns>"CodeGeneratorSettings"</returns>
    public override string EntityTechnicalName => "CodeGeneratorSettings";

    /// <summary>
    /// gets a value indicating whether the entity is model data (model definition)
    /// </summary>
    /// <returns>False</returns>
    public override bool IsModelData => false;

    // ReSharper disable MemberHidesStaticFromOuterClass

    /// <summary>
    /// the sql code adding the table name in- front every column name;
    /// </summary>
    /// <param name="prefix"></param>
    /// <returns></returns>
    public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();

    public static readonly string TableName = "CodeGeneratorSettings";

    /// <summary>
    /// the column names
    /// </summary>
    public static readonly string[] ColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "ValidateModel", "AssureObjectsProjectIsPublished", "ReGenerateAllEntities", "IncrementVersion", "UpdatePackageReferences", "GenerateApplicationProjects", "GenerateServiceProjects", "GenerateDatabaseFile", "GenerateDatabaseBackup", "TargetFolder"];
    public static readonly string[] AllColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "ValidateModel", "AssureObjectsProjectIsPublished", "ReGenerateAllEntities", "IncrementVersion", "UpdatePackageReferences", "GenerateApplicationProjects", "GenerateServiceProjects", "GenerateDatabaseFile", "GenerateDatabaseBackup", "TargetFolder"];
    public static readonly string[] CompositionPropertyNames = ["ApplicationTypes"];

    public static readonly string IdentifyingAttributeName = "";

    /// <summary>
    /// factory method which creates a new object and inserts it into the database
    /// </summary>
    /// <returns>new object of type CodeGeneratorSettings</returns>
    public static CodeGeneratorSettings NewObject() => NewObject<CodeGeneratorSettings>();

    /// <summary>
    /// gets a dictionary mapping each object's description and technical id to its id
    /// </summary>
    /// <param name="inverseAttributeName">Name of an own composition's roleName (allows to limit the output to a subset</param>
    /// <param name="inverseAttributeTarget">Target of an own composition (allows to limit the output to a subset)</param>
    /// <returns>the named dictionary</returns>
    public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
    {
        var ownId = (inverseAttributeTarget as Abstract.Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<CodeGeneratorSettings>()
                    : ObjectsByValue<CodeGeneratorSettings>(inverseAttributeName, ownId))
                        .Where(x => x.Id.HasValue)
                        .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}" , x => x.Id!.Value);
    }

    /// <summary>
    /// gets all objects
    /// </summary>
    /// <returns>List of all CodeGeneratorSettings objects</returns>
    public static IList<CodeGeneratorSettings> AllObjects(DatabaseSettings? settings = null) => AllObjects<CodeGeneratorSettings>(settings);
    
    /// <summary>
    /// gets all objects using additional joins and conditions
    /// </summary>
    /// <returns>List of all CodeGeneratorSettings objects found</returns>
    public static IList<CodeGeneratorSettings> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => ObjectsUsingSql<CodeGeneratorSettings>(
        $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc");

    /// <summary>
    /// gets the object with given id
    /// </summary>
    /// <param name="id">Transient Id of searched CodeGeneratorSettings object</param>
    /// <returns>the CodeGeneratorSettings object with given  transient object id</returns>
    public static CodeGeneratorSettings? ObjectById(int? id, DatabaseSettings? settings = null) => ObjectById<CodeGeneratorSettings>(id, settings);

    /// <summary>
    /// gets the object with given loid
    /// </summary>
    /// <param name="loid">Loid of searched CodeGeneratorSettings object</param>
    /// <returns>the object with given Loid</returns>
    public static CodeGeneratorSettings? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) => ObjectByLoid<CodeGeneratorSettings>(loid, settings);

    /// <summary>
    /// gets the responsible meta object
    /// </summary>
    /// <returns></returns>
    public static CodeGeneratorSettings? OwnObject() => OwnObject<CodeGeneratorSettings>();

    /// <summary>
    /// gets all objects with the given attribute value
    /// </summary>
    /// <param name="columnName">the name of the property</param>
    /// <param name="value">at least one property must have that value</param>
    /// <returns>the objects found</returns>
    public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<CodeGeneratorSettings>(columnName, value);

    /// <summary>
    /// gets all objects with the given attribute value
    /// </summary>
    /// <param name="columnName">the name of the property</param>
    /// <param name="value">at least one property must have that value</param>
    /// <returns>the objects found</returns>
    public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<CodeGeneratorSettings>(columnName, value);

    /// <summary>
    /// gets all objects with the given attribute value
    /// </summary>
    /// <param name="columnName">the name of the property</param>
    /// <param name="value">at least one property must have that value</param>
    /// <returns>the objects found</returns>
    public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<CodeGeneratorSettings>(columnName, value);

    /// <summary>
    /// gets all objects with the given attribute value
    /// </summary>
    /// <param name="columnName">the name of the property</param>
    /// <param name="value">at least one property must have that value</param>
    /// <returns>the objects found</returns>
    public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, int? value) => ObjectsByValue<CodeGeneratorSettings>(columnName, value);

    /// <summary>
    /// gets all objects with the given attribute value
    /// </summary>
    /// <param name="columnName">the name of the property</param>
    /// <param name="value">at least one property must have that value</param>
    /// <returns>the objects found</returns>
    public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<CodeGeneratorSettings>(columnName, value);

    /// <summary>
    /// gets all objects with the given attribute value
    /// </summary>
    /// <param name="columnName">the name of the property</param>
    /// <param name="value">at least one property must have that value</param>
    /// <returns>the objects found</returns>
    public static IList<CodeGeneratorSettings> ObjectsByValue(string columnName, string value) => ObjectsByValue<CodeGeneratorSettings>(columnName, value);

    /// <summary>
    /// gets all objects selected by the given sql
    /// </summary>
    /// <param name="sql">any Sql string</param>
    /// <returns>the objects found</returns>
    public static IList<CodeGeneratorSettings> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) => ObjectsUsingSql<CodeGeneratorSettings>(sql, settings);

    #endregion

    #region secondary static object retrieval methods and predicates

    /// <summary>
    /// gets the Select statement out of the columns and values specified
    /// </summary>
    /// <param name="columnName">the name of the property</param>
    /// <param name="value">the value of the property</param>
    /// <returns>the select Sql statement</returns>
    public static string BuildSelectStatementUsingLike(string columnName, object? value) => BuildSelectStatement(typeof(CodeGeneratorSettings), new LikeCondition(columnName, value as string), false);

    /// <summary>
    /// gets the Select statement out of the columns and values specified
    /// </summary>
    /// <param name="columnName">the name of the property</param>
    /// <param name="value">the value of the property</param>
    /// <returns>the select Sql statement</returns>
    public static string BuildSelectStatement(string columnName, object? value) => BuildSelectStatement(typeof(CodeGeneratorSettings), new EqualCondition(new EqualColumn(columnName), value), false);

    /// <summary>
    /// gets the Select statement out of the specified condition
    /// </summary>
    /// <param name="condition">the Sql condition</param>
    /// <returns>the select Sql statement</returns>
    public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(CodeGeneratorSettings), condition, (OrderByColumn?)null, false);

    /// <summary>
    /// gets the Select statement out of the columns and values specified
    /// </summary>
    /// <param name="condition">the Sql condition</param>
    /// <param name="orderByColumns">the Sql order by column definition</param>
    /// <returns>the select Sql statement</returns>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns) => BuildSelectStatement(typeof(CodeGeneratorSettings), condition, orderByColumns, null, false);

    /// <summary>
    /// gets the Select statement out of the columns and values specified
    /// </summary>
    /// <param name="condition">the Sql condition</param>
    /// <param name="orderByColumns">the Sql order by column definition</param>
    /// <param name="name">associated selectiion name</param>
    /// <returns>the select Sql statement</returns>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name) => BuildSelectStatement(typeof(CodeGeneratorSettings), condition, orderByColumns != null? new[] {orderByColumns} : null, name, false);

    /// <summary>
    /// gets the Select statement out of the specified condition
    /// </summary>
    /// <param name="condition">the Sql condition</param>
    /// <param name="orderByColumns">the Sql order by column definition</param>
    /// <returns>the select Sql statement</returns>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns) => BuildSelectStatement(typeof(CodeGeneratorSettings), condition, orderByColumns, null, false);

    /// <summary>
    /// gets the Select statement out of the specified condition
    /// </summary>
    /// <param name="condition">the Sql condition</param>
    /// <param name="orderByColumns">the Sql order by column define</param>
    /// <param name="tableNameInSql">to be used in selection to identify the table</param>
    /// <returns>the select Sql statement</returns>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(CodeGeneratorSettings), condition, orderByColumns, tableNameInSql, false);
    #endregion


    // ReSharper restore MemberHidesStaticFromOuterClass
    #endregion
}
