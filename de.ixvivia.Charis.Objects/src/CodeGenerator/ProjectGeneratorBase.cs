/*
 * Creates a project in the solution folder by copying a template, rewriting names, GUIDs and a key
 * in its file names and contents, and then registering it with the solution through the dotnet
 * CLI. AssureProject runs this sequence. It does nothing when the target folder already exists,
 * and it shields Main declarations while contents are rewritten. All content rewriting goes
 * through AdjustContentInFolder, which walks the tree and calls AdjustContentInFile for each file.
 * Derived generators also get helpers that delete and recreate folders.
 */
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using File = System.IO.File;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public abstract class ProjectGeneratorBase
{
    /// <summary>
    /// UTF-8 with a byte order mark, used for every file that AdjustContentInFile rewrites.
    /// </summary>
    public Encoding DefaultFileEncoding = new UTF8Encoding(true);

    protected void AssureProject(string applicationTypeTechnicalName, Guid templateProjectGuid,
        string applicationName, string templateNamespace, string templateApplicationName)
    {
        // For example, solution "Sol", type "Service" and application "Orders" give
        // "Sol.Service.Orders", which serves as both the folder name and the project file name.
        var projectFolderName = $"{SourceCodeSettings.SolutionName}.{applicationTypeTechnicalName}.{applicationName}";
        if (string.IsNullOrWhiteSpace(SourceCodeSettings.SolutionFolder)) throw new Exception("Solution folder is not specified.");
        // An existing top-level folder of that name means the project is already there, and
        // nothing is touched, so repeated runs leave earlier projects alone.
        if (new DirectoryInfo(SourceCodeSettings.SolutionFolder)
            .GetDirectories(projectFolderName, SearchOption.TopDirectoryOnly)
            .Any()) return;
        var destinationFolder = Path.Combine(SourceCodeSettings.SolutionFolder, projectFolderName);
        Directory.CreateDirectory(destinationFolder);
        ArchiveHelper.CopyProject(destinationFolder, templateNamespace, applicationTypeTechnicalName,
            templateApplicationName);
        this.renameFiles(destinationFolder, $"{templateNamespace}.{applicationTypeTechnicalName}.{templateApplicationName}",
            projectFolderName);
        this.renameFiles(destinationFolder, templateNamespace, SourceCodeSettings.SolutionName);
        this.renameFiles(destinationFolder, templateApplicationName, applicationName);
        // Replaces the Main declaration with a placeholder so that none of the content
        // replacements that follow can change it; the call after adjustProjectContent restores it.
        this.AdjustContentInFolder(destinationFolder, "public static void Main", "public static void ____", false);
        this.adjustProjectContent(destinationFolder, applicationTypeTechnicalName, templateProjectGuid, applicationName,
            templateNamespace, templateApplicationName);
        this.AdjustContentInFolder(destinationFolder, "public static void ____", "public static void Main",false);
        this.addProjectToSolution(applicationTypeTechnicalName, applicationName);
    }

    private void addProjectToSolution(string applicationType, string applicationName)
    {
        var projectFolderName = $"{SourceCodeSettings.SolutionName}.{applicationType}.{applicationName}";
        var fileName = "dotnet";
        // The project path is relative to the solution folder, which is set as the working
        // directory.
        var arguments = $"sln {SourceCodeSettings.SolutionName}.sln " +
                        $"add {projectFolderName}\\{projectFolderName}.csproj";
        var processStartInfo = new ProcessStartInfo
        {
            FileName = fileName,
            Arguments = arguments,
            WorkingDirectory = SourceCodeSettings.SolutionFolder
        };
        var process = new ConsoleProcess(processStartInfo, null);
        // Any failure is rethrown with the process output attached, so the CLI's message is kept.
        try
        {
            process.Start(0);
        }
        catch (Exception e)
        {
            throw new Exception($"{MethodBase.GetCurrentMethod()?.Name} failed: " + process.Output(), e);
        }
    }

    private void adjustProjectContent(string folder, string applicationTypeTechnicalName, Guid templateProjectGuid,
        string applicationName, string templateNamespace, string templateApplicationName)
    {
        // "D" gives the hyphenated lower-case form. The template GUID is searched ignoring case,
        // and matches are replaced by freshly generated GUIDs.
        var templateGuid = templateProjectGuid.ToString("D");
        var projectFolderName = $"{SourceCodeSettings.SolutionName}.{applicationTypeTechnicalName}.{applicationName}";
        this.AdjustContentInFolder(folder, $"{templateNamespace}.{applicationTypeTechnicalName}.{templateApplicationName}", projectFolderName);
        this.AdjustContentInFolder(folder, templateNamespace, SourceCodeSettings.SolutionName);
        this.AdjustContentInFolder(folder, templateGuid.ToLower(), Guid.NewGuid().ToString("D"), true);
        this.AdjustContentInFolder(folder, templateGuid.ToUpper(), Guid.NewGuid().ToString("D"), true);
        this.AdjustContentInFolder(folder, "C538C138-EA38-4210-B339-51180372C485", Guid.NewGuid().ToString("D"), true);
        this.AdjustContentInFolder(folder, templateApplicationName, applicationName);
        // For example, the "Training01" at the end of "de.ixvivia.Training01" is replaced by the
        // last segment of the solution name.
        this.AdjustContentInFolder(folder, this.getName(templateNamespace), this.getName(SourceCodeSettings.SolutionName));
        this.adjustApplicationKey(folder);
    }

    private void adjustApplicationKey(string folder)
    {
        var key = RuntimeSettings.GetSolutionLoid(SourceCodeSettings.SolutionName);
        // A fixed key text in the template is replaced, ignoring case, by the solution's key from
        // RuntimeSettings.
        this.AdjustContentInFolder(folder, "8571bca1-2b50-4bcc-9aaa-c0902e318a2c", key, true);
    }

    /// <summary>
    /// Walks every file in folder and, unless includeSubFolders is false, its subfolders. Nothing
    /// happens when either text is null or empty.
    /// </summary>
    public void AdjustContentInFolder(string folderPath, string oldContent, string newContent,
        bool ignoreCase = false, bool includeSubFolders = true)
    {
        // Checked here as well as per file, so an empty text ends the walk before any directory is
        // listed.
        if(string.IsNullOrEmpty(oldContent)) return;
        if(string.IsNullOrEmpty(newContent)) return;
        var directory = new DirectoryInfo(folderPath);
        foreach (var file in directory.GetFiles())
            this.AdjustContentInFile(file.FullName, oldContent, newContent, ignoreCase);
        if (!includeSubFolders) return;
        foreach (var subDirectory in directory.GetDirectories())
            this.AdjustContentInFolder(subDirectory.FullName, oldContent, newContent, ignoreCase);
    }

    /// <summary>
    /// includeSubFolders mirrors AdjustContentInFolder for callers naming it; a file has none.
    /// </summary>
    public void AdjustContentInFile(string filePath, string oldContent, string newContent,
        bool ignoreCase = false, bool includeSubFolders = false)
    {
        if(string.IsNullOrEmpty(oldContent)) return;
        if(string.IsNullOrEmpty(newContent)) return;
        var content = File.ReadAllText(filePath);
        // An empty file, or one without a match, is not rewritten, so its encoding and timestamp
        // stay as they were.
        if(string.IsNullOrEmpty(content)) return;
        // The presence test treats oldContent as literal text. In the rewrite, though, a '.' in a
        // name matches any character.
        if (ignoreCase)
        {
            if (content.IndexOf(oldContent, StringComparison.OrdinalIgnoreCase)<0) return;
        }
        else
        {
            if (!content.Contains(oldContent)) return;
        }
        // oldContent is used as a regular expression pattern, not as literal text.
        File.WriteAllText(filePath, Regex.Replace(content, oldContent, newContent, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None),
            DefaultFileEncoding);
    }

    private string? getName(string? fullname)
    {
        // Blank input gives null, which AdjustContentInFolder ignores. Otherwise the method
        // returns the text after the last dot, or the whole text when there is no dot.
        if (string.IsNullOrWhiteSpace(fullname)) return null;
        return fullname.Split('.').Last();
    }

    protected void CleanFolder(string folderPath)
    {
        this.DeleteFolder(folderPath);
        this.AssureFolder(folderPath);
    }

    protected void AssureFolder(string folderPath) => Directory.CreateDirectory(folderPath);

    protected void DeleteFolder(string folderPath)
    {
        if (!Directory.Exists(folderPath)) return;
        Directory.Delete(folderPath, true);
    }

    /// <summary>
    /// Renames files, not folders, in the whole tree, replacing every occurrence of from in each
    /// file name. For example, "X.Service01.csproj" with from "Service01" and to "Orders" becomes
    /// "X.Orders.csproj". File.Move throws if the new name already exists.
    /// </summary>
    private void renameFiles(string folder, string from, string to)
    {
        var directory = new DirectoryInfo(folder);
        foreach (var file in directory.GetFiles())
        {
            if (file.Name.Contains(from))
            {
                var oldPath = file.FullName;
                var newPath = Path.Combine(directory.FullName, file.Name.Replace(from, to));
                File.Move(oldPath, newPath);
            }
        }

        foreach (var subDirectory in directory.GetDirectories())
            this.renameFiles(subDirectory.FullName, from, to);
    }
}
