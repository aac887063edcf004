/*
 * Generates a project for each application object: it advances a shared step counter, reports
 * progress through the optional BackgroundWorker, ensures the project exists via AssureProject,
 * copies image files, then hands off to a type-specific generator. The step counter is passed into
 * each sub-generator and replaced by its return value, so numbering continues across them, and
 * Generate returns the final count.
 */
using System.ComponentModel;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public class ApplicationGenerator : ProjectGeneratorBase
{
  private readonly BackgroundWorker? worker;
  private readonly int maxGenerateSteps;
  /// <summary>
  /// Starts at the constructor value and is raised here and by sub-generators.
  /// </summary>
  private int currentGenerateStep;

  public ApplicationGenerator(BackgroundWorker? worker, int maxGenerateSteps, int currentGenerateStep)
  {
    this.worker = worker;
    this.maxGenerateSteps = maxGenerateSteps;
    this.currentGenerateStep = currentGenerateStep;
  }

  #region Generator

  public int Generate()
  {
    IList<Application>? applications = ApplicationBase.AllObjects();
    // With no applications the incoming step count is returned unchanged.
    if (applications == null || !applications.Any()) return currentGenerateStep;
    foreach (Application application in applications)
    {
      // Incremented before reporting, so starting at step 4 the first application reports step 5.
      currentGenerateStep++;
      worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps),
        $"application project for \"{application.Name}\"");

      // The project is assured before content is generated into its folder; a throw here aborts
      // the remaining applications.
      assureApplicationProject(application);
      generateApplicationProjectContent(application);
    }

    return currentGenerateStep;
  }

  private void generateApplicationProjectContent(Application application)
  {
    string projectFolder = application.GetProjectFoldername();

    copyApplicationIcon(application, projectFolder);
    copyApplicationImage(application, projectFolder);

    // Only these two types get a sub-generator; any other type gets only the assured project and
    // no copied images.
    if (object.Equals(ApplicationTypeBase.BlazorWebApp, application.Type))
    {
      BlazorWebAppGenerator blazorWebAppGenerator =
        new BlazorWebAppGenerator(application, worker, maxGenerateSteps, currentGenerateStep);
      currentGenerateStep = blazorWebAppGenerator.Generate();
    }

    else if (object.Equals(ApplicationTypeBase.WindowsForms, application.Type))
    {
      WindowsFormsGenerator windowsFormsGenerator =
        new WindowsFormsGenerator(application, worker, maxGenerateSteps, currentGenerateStep);
      currentGenerateStep = windowsFormsGenerator.Generate();
    }
  }

  private void copyApplicationIcon(Application application, string folderPath)
  {
    // Windows Forms projects get both files in the folder root; a null file is skipped.
    if (!object.Equals(ApplicationTypeBase.WindowsForms, application.Type)) return;
    application.WindowsIconFile?.GetLocalCopy(folderPath, "application.ico");
    application.PngImageFile?.GetLocalCopy(folderPath, "application.png");
  }

  private void copyApplicationImage(Application application, string folderPath)
  {
    // Blazor projects get only the PNG, placed under wwwroot.
    if (!object.Equals(ApplicationTypeBase.BlazorWebApp, application.Type)) return;
    string wwwrootFolderPath = Path.Combine(folderPath, "wwwroot");

    application.PngImageFile?.GetLocalCopy(wwwrootFolderPath, "application.png");
  }

  private void assureApplicationProject(ApplicationBase application)
  {
    ApplicationType applicationType = application.Type ?? throw new Exception("application has not type");
    string typename = applicationType.TechnicalName;
    if (String.IsNullOrWhiteSpace(typename))
      throw new Exception("application type has no technical name");
    Guid templateProjectGuid = applicationType.TemplateProjectGuid ??
                               throw new Exception("application type has no template project GUID");

    string repositoryTechnicalName = application.TechnicalName;
    if (String.IsNullOrWhiteSpace(repositoryTechnicalName))
      throw new Exception("application has no technical name");
    // Namespace and startup object are fixed literals, not taken from the application.
    string applicationRootNamespace = "de.ixvivia.Training01";
    string applicationStartupObject = "Main";

    AssureProject(typename, templateProjectGuid, repositoryTechnicalName,
      applicationRootNamespace, applicationStartupObject);
  }

  #endregion
}
