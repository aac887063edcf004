/*
 * Holds the options for a code generation run and turns them into a configured CodeGenerator. New
 * instances start with every option switched on. Switching GenerateApplicationProjects on adds a
 * reference for each known application type that is not yet referenced. Switching it off deletes
 * every existing reference. Init sets the target folder from the runtime settings. Generate copies
 * the flags into a new generator, with null read as false, and returns the generator's result.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes.CodeGeneratorSettings;

namespace de.ixvivia.Charis.Objects.Objects;

public class CodeGeneratorSettings : CodeGeneratorSettingsBase, ICodeGeneratorSettings
{
  #region  Properties
  #endregion

  #region  Methods

  #region Initialization for new instances instead of constructors
  /// <summary>
  /// The base initialization runs first, so the nine assignments below are the values a new
  /// instance ends up with.
  /// </summary>
  public override void InitializeNewObject()
  {
    base.InitializeNewObject();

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
  #endregion

  #region  Events Changed

  #region GenerateApplicationProjects
  /// <summary>
  /// Both parameters are ignored; the handler reads the current GenerateApplicationProjects value
  /// instead.
  /// </summary>
  public void GenerateApplicationProjectsChanged(bool? previousValue, bool? newValue)
  {
    updateSelectedApplicationTypes();
  }

  private void updateSelectedApplicationTypes()
  {
    if (GenerateApplicationProjects == true)
      selectAllApplicationTypes();
    else
      unselectAllApplicationTypes();
  }

  private void selectAllApplicationTypes()
  {
    // A null result from AllObjects counts as an empty list. Types that are already referenced are
    // skipped, so selecting again creates no duplicates.
    foreach (ApplicationType applicationType in ApplicationTypeBase.AllObjects(null) ?? new List<ApplicationType>())
      if (!hasReferenceTo(applicationType))
        createReferenceTo(applicationType);
  }

  private bool hasReferenceTo(ApplicationType applicationType)
  {
    // object.Equals also handles references whose ApplicationType is null.
    return (ApplicationTypes ?? new List<ApplicationTypeReference>()).Any(x => object.Equals(x.ApplicationType, applicationType));
  }

  private void createReferenceTo(ApplicationType applicationType)
  {
    // The reference is created as a composition through the CodeGeneratorSettingsOwner attribute
    // and written to the database straight away.
    var reference = NewComposition<ApplicationTypeReference>(Names.Attributes.ApplicationTypeReference.CodeGeneratorSettingsOwner);
    reference.ApplicationType = applicationType;
    reference.WriteToDatabase(true);
  }

  private void unselectAllApplicationTypes()
  {
    foreach (var reference in ApplicationTypes ?? new List<ApplicationTypeReference>())
      reference.DeleteInDatabase();
    RefreshDynamicValues();
  }
  #endregion
  #endregion

  #region  Methods
  public override string? Init(IObjectAdministration admin)
  {
    // The admin argument is not used, and returning null is the only outcome.
    TargetFolder = RuntimeSettings.CodingFolder;
    return null;
  }

  public override string? Generate(IObjectAdministration admin)
  {
    // The three per-type flags depend only on which references exist, not on
    // GenerateApplicationProjects. For example, a single WebAPI reference gives WebApi true and
    // the other two false; null ApplicationTypes gives false for all three.
    var generator = new CodeGenerator.CodeGenerator(admin)
    {
      ValidateModel = (ValidateModel ?? false),
      AssureObjectsProjectIsPublished = (AssureObjectsProjectIsPublished ?? false),
      ReGenerateAllEntities = (ReGenerateAllEntities ?? false),
      IncrementVersion = (IncrementVersion ?? false),
      UpdatePackageReferences = (UpdatePackageReferences ?? false),
      GenerateApplicationProjects = (GenerateApplicationProjects ?? false),
      //-------------------------------------------------------
      // Just a special case as long as BlazorWebApp, WebAPI and FlutterApp are the only available application types to generate
      GenerateApplicationProjectsBlazorWebApp = ApplicationTypes?.Any(x => object.Equals(x.ApplicationType, ApplicationTypeBase.BlazorWebApp)) ?? false,
      GenerateApplicationProjectsWebApi = ApplicationTypes?.Any(x => object.Equals(x.ApplicationType, ApplicationTypeBase.WebAPI)) ?? false,
      GenerateApplicationProjectsFlutterApp = ApplicationTypes?.Any(x => object.Equals(x.ApplicationType, ApplicationTypeBase.FlutterApp)) ?? false,
      //-------------------------------------------------------
      GenerateServiceProjects = (GenerateServiceProjects ?? false),
      GenerateDatabaseFile = (GenerateDatabaseFile ?? false),
      GenerateDatabaseBackup = (GenerateDatabaseBackup ?? false)
    };
    return generator.Generate();
  }
  #endregion
}
#endregion
