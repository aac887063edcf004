/*
 * Regenerates one Web API controller file per entity in the application's Controllers folder, then
 * removes any .cs files there that no entity accounts for. Progress is reported but the step is
 * never advanced, so Generate returns the step it was given.
 */
using System.ComponentModel;
using System.IO;
using Humanizer;
using de.ixvivia.Charis.Objects.Objects;
using File = System.IO.File;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public class WebApiGenerator(Application application, BackgroundWorker worker, int maxGenerateSteps, int currentGenerateStep) {
    private readonly int maxGenerateSteps = maxGenerateSteps;
    private int          currentGenerateStep = currentGenerateStep;

    public int Generate() {
        if (application == null) {
            return currentGenerateStep;
        }

        worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"Blazor WebApp project for \"{application.Name}\"");

        var folderPath = application.GetProjectFolderPath();

        generateControllers(folderPath);

        deleteObsoleteControllers(folderPath);

        return currentGenerateStep;
    }
		
    private void deleteObsoleteControllers(string folderPath) {
        // With no entities this list is empty, so every .cs file in Controllers is deleted.
        var entities = EntityBase.AllObjects() 
                        ?? new List<Entity>();
			
        var di = new DirectoryInfo(Path.Combine(folderPath, "Controllers"));

        if (!di.Exists) {
            return;
        }
			
        foreach (var file in di.GetFiles("*.cs", SearchOption.TopDirectoryOnly)) {
            // A file without the Controller.cs suffix keeps its full name, e.g. "Helper.cs". It is
            // deleted unless an entity has exactly that technical name.
            var name = file.Name.Replace("Controller.cs", "");

            if (!entities.Any(x => Equals(x.TechnicalName, name))) {
                File.Delete(file.FullName);
            }
        }
    }

    private void generateControllers(string folderPath) {
        if (application == null) {
            return;
        }
			
        var entities = EntityBase.AllObjects();

        // With no entities the folder is left untouched here, and deleteObsoleteControllers then
        // clears it.
        if (entities == null || !entities.Any()) {
            return;
        }

        var path = Path.Combine(folderPath, "Controllers");

        assureFolder(path);

        // All existing controllers are removed before writing, so an entity whose generated code
        // is empty ends up with no controller file.
        deleteAllControllers(path);

        foreach (var entity in entities) {
            worker?.ReportProgress(    currentGenerateStep.PercentageFrom(maxGenerateSteps)
                                    ,   $"generating {application.Type?.Name}, "
                                      + $"entity \"{entity.Name}\"");    

            var content = entity.GenerateWebApiControllerCode(application);

            if (string.IsNullOrEmpty(content)) {
                continue;
            }

            var filename = Path.Combine(path, entity.TechnicalName + "Controller.cs");

            File.WriteAllText(filename, content, System.Text.Encoding.UTF8);
        }
    }

    private static void deleteAllControllers(string folderPath) {
        if (!Directory.Exists(folderPath)) {
            return;
        }

        var files = Directory.GetFiles(folderPath, "*Controller.cs", SearchOption.TopDirectoryOnly);

        foreach (var file in files) {
            File.Delete(file);
        }
    }

    /// <summary>
    /// The folder is created only when missing, and CreateDirectory also builds any missing parent
    /// folders.
    /// </summary>
    private static void assureFolder(string name) {
        if (Directory.Exists(name)) {
            return;
        }

        Directory.CreateDirectory(name);
    }
}
