/*
 * Creates a new project in the solution from a template. The template is copied into a new folder,
 * and file names and contents are rewritten from the template's names and identifiers to the new
 * ones. The project is then added to the solution with the dotnet CLI. AssureProject drives the
 * whole sequence for derived classes, and the helpers walk the folder tree recursively. If a
 * folder with the project's name already exists, AssureProject returns at once and changes
 * nothing.
 */
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public abstract class ProjectGeneratorBase
{
    protected void AssureProject(string applicationTypeTechnicalName, Guid templateProjectGuid, string applicationName, string templateNamespace, string templateApplicationName)
    {
        {
            // The project name has the form '<solution>.<application type>.<application name>'.
            // Its presence as a top-level folder of the solution is the only check made.
            var project = $"{SourceCodeSettings.SolutionName}.{applicationTypeTechnicalName}.{applicationName}";
            var solutionDirectory = new DirectoryInfo(SourceCodeSettings.SolutionFolder);
            var projectDirectories = solutionDirectory.GetDirectories(project, SearchOption.TopDirectoryOnly);
            if (projectDirectories.Any()) return;
        }

        {
            var projectFolder = Path.Combine(SourceCodeSettings.SolutionFolder, $"{SourceCodeSettings.SolutionName}.{applicationTypeTechnicalName}.{applicationName}");
            
            Directory.CreateDirectory(projectFolder);
            ArchiveHelper.CopyProject(projectFolder, templateNamespace, applicationTypeTechnicalName, templateApplicationName);
            
            // Renames run from the most specific name to the least: the full template project name
            // first, then the namespace, then the application name. Example with solution
            // 'MySolution' and name 'Orders': 'de.ixvivia.Training01.Service.Service01.csproj'
            // becomes 'MySolution.Service.Orders.csproj'.
            renameFiles(projectFolder, $"{templateNamespace}.{applicationTypeTechnicalName}.{templateApplicationName}", $"{SourceCodeSettings.SolutionName}.{applicationTypeTechnicalName}.{applicationName}");
            renameFiles(projectFolder, templateNamespace, SourceCodeSettings.SolutionName);
            renameFiles(projectFolder, templateApplicationName, applicationName);
            
            // The entry-point signature is swapped for a placeholder before the content
            // replacements and restored afterwards, so none of those replacements can alter it.
            adjustContent(projectFolder, "public static void Main", "public static void ____");
            
            adjustProjectContent(projectFolder, applicationTypeTechnicalName, templateProjectGuid, applicationName, templateNamespace, templateApplicationName);
            
            adjustContent(projectFolder, "public static void ____", "public static void Main");

            addProjectToSolution(applicationTypeTechnicalName, applicationName);
        }

    }

    private void addProjectToSolution(string applicationType, string applicationName)
    {
        // Double quotes are removed so the names cannot break the quoted arguments on the command
        // line.
        var fileName = $"{SourceCodeSettings.SolutionName}.{applicationType}.{applicationName}".Replace("\"", "");
        var command = "dotnet";

        var startInfo = new System.Diagnostics.ProcessStartInfo
        {
            FileName = command,
            Arguments = $"sln \"{SourceCodeSettings.SolutionName?.Replace("\"", "")}.sln\" " +
                        $"add \"{fileName}\\{fileName}.csproj\"",
            WorkingDirectory = SourceCodeSettings.SolutionFolder
        };

        var process = new ConsoleProcess(startInfo);
        try
        {
            process.Start();
        }
        catch (Exception e)
        {
            // Any failure is rethrown with the process output attached to the message.
            throw new Exception(MethodBase.GetCurrentMethod()?.Name + " failed: " + process.Output(), e);
        }
    }
    
    private void adjustProjectContent(string folder, string applicationTypeTechnicalName, Guid templateProjectGuid, string applicationName, string templateNamespace, string templateApplicationName)
    {
        var projectProjectGuid = templateProjectGuid.ToString("D");
            
        string project = $"{SourceCodeSettings.SolutionName}.{applicationTypeTechnicalName}.{applicationName}";
        adjustContent(folder, $"{templateNamespace}.{applicationTypeTechnicalName}.{templateApplicationName}", project);
        adjustContent(folder, templateNamespace, SourceCodeSettings.SolutionName);

        // Each occurrence of the template project GUID, matched without regard to case, is
        // replaced by a newly generated GUID.
        adjustContent(folder, projectProjectGuid.ToLower(), Guid.NewGuid().ToString("D"), true);
        adjustContent(folder, projectProjectGuid.ToUpper(), Guid.NewGuid().ToString("D"), true);

        adjustContent(folder, "C538C138-EA38-4210-B339-51180372C485", Guid.NewGuid().ToString("D"), true);

        adjustContent(folder, templateApplicationName, applicationName);

        // Replaces the last segment of the template namespace with the last segment of the
        // solution name.
        adjustContent(folder, getName(templateNamespace), getName(SourceCodeSettings.SolutionName));

        adjustApplicationKey(folder);
    }
    
    private void adjustApplicationKey(string folder)
    {
        var solutionLoid = RuntimeSettings.GetSolutionLoid(SourceCodeSettings.SolutionName);
        adjustContent(folder, "8571bca1-2b50-4bcc-9aaa-c0902e318a2c", solutionLoid, true);
    }
    
    /// <summary>
    /// Replaces text recursively in every file below folder. existingContent is used as a
    /// regular-expression pattern, so a '.' in a namespace matches any character. Empty files and
    /// files without a match are not written. Changed files are written as UTF-8 with a byte order
    /// mark. A null or empty search or replacement makes the call do nothing.
    /// </summary>
    private static void adjustContent(string folder, string? existingContent, string? newContent, bool ignoreCase = false)
    {
        if (string.IsNullOrEmpty(existingContent)) return;
        if (string.IsNullOrEmpty(newContent)) return;
        
        var directory = new DirectoryInfo(folder);
        foreach (var file in directory.GetFiles())
        {
            var content = File.ReadAllText(file.FullName);

            if (string.IsNullOrEmpty(content))
            {
                continue;
            }

            if (ignoreCase)
            {
                if (content.IndexOf(existingContent, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    continue;
                }
            }
            else
            {
                if (!content.Contains(existingContent))
                {
                    continue;
                }
            }

            File.WriteAllText(file.FullName, Regex.Replace(content, existingContent, newContent, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None), new UTF8Encoding(true));
        }

        foreach (var subdirectory in directory.GetDirectories())
        {
            adjustContent(subdirectory.FullName, existingContent, newContent, ignoreCase);
        }
    }
    
    /// <summary>
    /// Returns the last dot-separated segment, so 'de.ixvivia.Training01' gives 'Training01'. Blank
    /// input gives null, which adjustContent ignores.
    /// </summary>
    private string? getName(string? fullname)
    {
        if (string.IsNullOrWhiteSpace(fullname)) return null;
        var parts = fullname.Split('.');
        return parts.Last();
    }
    
    /// <summary>
    /// Only files are renamed; folder names stay as copied, though the walk descends into every
    /// subfolder. Each file name has all occurrences of from replaced.
    /// </summary>
    private void renameFiles(string folder, string? from, string? to)
    {
        var directory = new DirectoryInfo(folder);
        foreach (var file in directory.GetFiles())
        {
            if (!file.Name.Contains(from!)) continue;
            var existingFile = file.FullName;
            var newFile = Path.Combine(directory.FullName, file.Name.Replace(from!, to));
            File.Move(existingFile, newFile);
        }

        foreach (var subdirectory in directory.GetDirectories())
        {
            renameFiles(subdirectory.FullName, from, to);
        }
    }
}
