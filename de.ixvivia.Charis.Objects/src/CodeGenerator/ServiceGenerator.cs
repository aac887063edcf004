/*
 * Generates one project per service from a fixed template and writes the service's wait times into
 * that project's code. Generate advances the progress counter it was constructed with by one per
 * service and returns it, so a caller can continue numbering later steps. For example, starting at
 * 3 with two services, it reports 3 and 4 and returns 5; with no services, the counter comes back
 * unchanged.
 */
using System.ComponentModel;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Objects;
using File = System.IO.File;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public class ServiceGenerator(BackgroundWorker? worker, int maxGenerateSteps, int currentGenerateStep) : ProjectGeneratorBase
{
    public int Generate()
    {
        var services = ServiceBase.AllObjects(null);
        if (services is null or {Count: 0}) return currentGenerateStep;
        foreach (var service in services)
        {
            worker?.ReportProgress(currentGenerateStep++.PercentageFrom(maxGenerateSteps), "service project for \"" + service.Name + "\"");
            this.assureServiceProject(service);
            this.updateServiceWaitTime(service);
        }
        return currentGenerateStep;
    }

    private void assureServiceProject(Service service)
    {
        // The technical name becomes the last part of the project folder name, so it must not be
        // blank.
        if (string.IsNullOrWhiteSpace(service.TechnicalName)) throw new Exception("service has not technical name");
        const string applicationType = "Service";
        var applicationName = service.TechnicalName;
        var templateNamespace = "de.ixvivia.Training01";
        var templateApplicationName = "Service01";
        var templateProjectGuid = new Guid("DEC4BEDE-69C9-473F-8C41-B3980CFB2598");
        this.AssureProject(applicationType, templateProjectGuid, applicationName, templateNamespace, templateApplicationName);
    }

    private void updateServiceWaitTime(Service service)
    {
        var name = service.TechnicalName;
        var dll = SourceCodeSettings.SolutionName + ".Service." + name;
        var directory = new DirectoryInfo(Path.Combine(SourceCodeSettings.SolutionFolder!, dll));
        var files = directory.GetFiles("*.cs", SearchOption.TopDirectoryOnly);
        foreach (var file in files)
        {
            var filePath = file.FullName;
            // Only top-level .cs files that declare either constant are rewritten.
            if(ServiceGenerator.containsPatterns(filePath, "private const int waitTimeInSeconds", "private const int initialWaitTimeInSeconds"))
            {
                var buffer = new List<string>();
                // A matching line is replaced whole, with an eight-space indent. The first test
                // needs "int waitTime…", so the initialWaitTimeInSeconds line, where "int " is
                // followed by "initial", falls through to the second test. A missing wait time
                // takes Service.DefaultWaitTimeInSeconds, and a missing initial wait takes 0.
                foreach (var line in File.ReadAllLines(filePath, Encoding.UTF8))
                    if(line is {} && line is {} && line.Contains("private const int waitTimeInSeconds"))
                        buffer.Add($"        {"private const int waitTimeInSeconds"} = {service.WaitTimeInSeconds.GetValueOrDefault(Service.DefaultWaitTimeInSeconds):0};");
                    else if (line is {} && line.Contains("private const int initialWaitTimeInSeconds"))
                        buffer.Add($"        {"private const int initialWaitTimeInSeconds"} = {service.InitialWaitTimeInSeconds.GetValueOrDefault():0};");
                    else
                        buffer.Add(line);
                File.Delete(filePath);
                File.WriteAllLines(filePath, buffer, Encoding.UTF8);
            }
        }
    }

    private static bool containsPatterns(string filePath, string pattern1, string pattern2)
    {
        var content = File.ReadAllText(filePath);
        return content.Contains(pattern1) || content.Contains(pattern2);
    }
}
