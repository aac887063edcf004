/*
 * Makes sure each stored service has its own project in the solution and writes the service's wait
 * times into that project's code. Generate creates missing projects through the base class and
 * then edits the wait-time constants. It advances the shared step counter once per service for
 * progress reporting. The updated counter is returned so the caller can continue numbering its own
 * steps.
 */
using System.ComponentModel;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public class ServiceGenerator(BackgroundWorker? worker, int maxGenerateSteps, int currentGenerateStep)
    : ProjectGeneratorBase
{
    public int Generate()
    {
        var services = ServiceBase.AllObjects();
        // With no services, the counter comes back unchanged.
        if (services == null || !services.Any()) return currentGenerateStep;
        
        foreach (var service in services)
        {
            worker?.ReportProgress(currentGenerateStep++.PercentageFrom(maxGenerateSteps), "service project for \"" + service.Name + "\"");
            assureServiceProject(service);
            updateServiceWaitTime(service);
        }

        return currentGenerateStep;
    }
    
    private void assureServiceProject(Service service)
    {
        if (string.IsNullOrWhiteSpace(service.TechnicalName)) throw new Exception("service has not technical name");
        var templateApplicationType = "Service";
        var applicationName = service.TechnicalName;
        var templateNamespace = "de.ixvivia.Training01";
        var templateApplicationName = "Service01";
        
        // The copied template's names and project GUID are rewritten from these values.
        var templateProjectGuid = new Guid("DEC4BEDE-69C9-473F-8C41-B3980CFB2598");
        
        AssureProject(templateApplicationType, templateProjectGuid, applicationName!, templateNamespace, templateApplicationName);
    }
    
    private void updateServiceWaitTime(Service service)
    {
        var serviceName = service.TechnicalName;
        var projectName = SourceCodeSettings.SolutionName + ".Service." + serviceName;
        var projectFolder = Path.Combine(SourceCodeSettings.SolutionFolder!, projectName);
        var directory = new DirectoryInfo(projectFolder);
        // Only .cs files directly in the project folder are examined.
        var files = directory.GetFiles("*.cs", SearchOption.TopDirectoryOnly);

        foreach (var file in files)
        {
            var filePath = file.FullName;
            
            if (!containsPatterns(filePath, "private const int waitTimeInSeconds", "private const int initialWaitTimeInSeconds")) continue;

            var newContent = new List<string>();

            foreach (string? line in File.ReadAllLines(filePath, Encoding.UTF8))
            {
                // A matching line is replaced whole by a new declaration indented by eight spaces,
                // so any other text on that line is dropped. A null wait time becomes 30, and a
                // null initial wait time becomes 0.
                if (line?.Contains("private const int waitTimeInSeconds") == true)
                {
                    var newValue = service.WaitTimeInSeconds ?? 30;
                    newContent.Add($"        private const int waitTimeInSeconds = {newValue:0};");
                    continue;
                }
                
                if (line?.Contains("private const int initialWaitTimeInSeconds") == true)
                {
                    var newValue = service.InitialWaitTimeInSeconds ?? 0;
                    newContent.Add($"        private const int initialWaitTimeInSeconds = {newValue:0};");
                    continue;
                }
                
                newContent.Add(line!);
            }
            
            // The file is deleted and rewritten as UTF-8, with lines joined by the platform
            // newline.
            File.Delete(filePath);
            File.WriteAllLines(filePath, newContent, Encoding.UTF8);
        }
    }
    
    /// <summary>
    /// Checks the whole text first, so files with neither constant are never rewritten.
    /// </summary>
    private static bool containsPatterns(string filePath, string pattern1, string pattern2)
    {
        var fileContent = File.ReadAllText(filePath);
        return fileContent.Contains(pattern1) || fileContent.Contains(pattern2);
    }
}
