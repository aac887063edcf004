/*
 * Holds the options for a code generation run. New objects start with every option switched on,
 * and Init sets the target folder to the runtime coding folder. Generate copies the options into a
 * CodeGenerator, runs it and returns its result.
 */
using System.Diagnostics.CodeAnalysis;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

[SuppressMessage("ReSharper", "ClassWithVirtualMembersNeverInherited.Global")]
public class CodeGeneratorSettings : CodeGeneratorSettingsBase, ICodeGeneratorSettings
{
    #region implicit

    public override void InitializeNewObject()
    {
        base.InitializeNewObject();
        // Every option starts as true for a new settings object, so a first run does the full
        // generation.
        ValidateModel = true;
        AssureObjectsProjectIsPublished = true;
        ReGenerateAllEntities = true;
        IncrementVersion = true;
        UpdatePackageReferences = true;
        GenerateApplicationProjects = true;
        GenerateServiceProjects = true;
        GenerateDatabaseFile = true;
        GenerateDatabaseBackup = true;
    }

    public override string Init(IObjectAdministration admin)
    {
        // Always returns null, and the admin argument is not used here.
        TargetFolder = RuntimeSettings.CodingFolder;
        return null;
    }

    public override string Generate(IObjectAdministration admin)
    {
        // Options left unset (null) reach the generator as false through GetValueOrDefault.
        var codeGenerator = new CodeGenerator.CodeGenerator(admin)
        {
            ValidateModel = ValidateModel.GetValueOrDefault(),
            AssureObjectsProjectIsPublished = AssureObjectsProjectIsPublished.GetValueOrDefault(),
            ReGenerateAllEntities = ReGenerateAllEntities.GetValueOrDefault(),
            IncrementVersion = IncrementVersion.GetValueOrDefault(),
            UpdatePackageReferences = UpdatePackageReferences.GetValueOrDefault(),
            GenerateApplicationProjects = GenerateApplicationProjects.GetValueOrDefault(),
            GenerateServiceProjects = GenerateServiceProjects.GetValueOrDefault(),
            GenerateDatabaseFile = GenerateDatabaseFile.GetValueOrDefault(),
            GenerateDatabaseBackup = GenerateDatabaseBackup.GetValueOrDefault()
        };
        // The generator's result string is returned unchanged to the caller.
        return codeGenerator.Generate();
    }

    #endregion
}
