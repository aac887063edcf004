/*
 * Builds a version number from the current time and writes it into the solution's files.
 * TouchVersionFile only rewrites version.txt in the project folder. IncreaseVersion also stamps
 * every AssemblyInfo.cs, .csproj and .pubxml under the solution folder, plus the AssemblyInfo.cs
 * files in folders of projects that reference the configured namespace. Both calls advance a
 * progress step and return it so the caller can keep counting.
 */
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Humanizer;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Tools.CodeFiles;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public class VersionHelper(BackgroundWorker worker, int maxGenerateSteps, int currentGenerateStep) {
    private readonly BackgroundWorker worker = worker;
    private readonly int              maxGenerateSteps = maxGenerateSteps;
    private          int              currentGenerateStep = currentGenerateStep;
		
    public int TouchVersionFile() {
        if (worker != null) {
            // The step only advances when a worker is present, so without one the returned step
            // equals the one passed in.
            worker.ReportProgress(currentGenerateStep++.PercentageFrom(maxGenerateSteps), MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
        }

        var versionNumber = getVersionsnummerFromNow();
			
        touchVersionFile(versionNumber);
			
        return currentGenerateStep;
    }

    public int IncreaseVersion() {
        if (worker != null) {
            worker.ReportProgress(currentGenerateStep++.PercentageFrom(maxGenerateSteps), MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
        }

        var versionNumber = getVersionsnummerFromNow();
			
        writeVersionFile(versionNumber);
			
        increaseAssemblyVersion(versionNumber);
			
        increaseProjectVersion(versionNumber);
			
        increasePublishVersion(versionNumber);
			
        increaseReferencingAssemblyVersions(versionNumber);
			
        return currentGenerateStep;
    }

    private static void increaseAssemblyVersion(string version) {
        increaseAssemblyVersion(SourceCodeSettings.SolutionFolder!, version);
    }

    private static void increaseProjectVersion(string version) {
        increaseProjectVersion(SourceCodeSettings.SolutionFolder!, version);
    }

    private static void increasePublishVersion(string version) {
        increasePublishXmlVersion(SourceCodeSettings.SolutionFolder!, version);
    }

    private static void increaseReferencingAssemblyVersions(string version) {
        // A project counts as referencing when any of its ProjectReference lines contains the
        // namespace as a substring, so longer names that contain it match too.
        var all = getAllProjectFoldersReferencing(SourceCodeSettings.Namespace);

        foreach (var item in all) {
            increaseAssemblyVersion(item, version);
        }
    }
		
    #region private methods
		
    private static void increaseProjectVersion(string folder, string version) {
        var folderInfo  = new DirectoryInfo(folder);
        // The search covers all subfolders, so every project file in the tree gets the version,
        // not just the top-level one.
        var fileInfos   = folderInfo.GetFiles("*.csproj", SearchOption.AllDirectories).ToList();

        foreach (var fileInfo in fileInfos) {
            var file = new CsProjFile(fileInfo.FullName);
					
            file.SetVersion(version);
        }
    }
		
    private static void increasePublishXmlVersion(string folder, string version) {
        var folderInfo  = new DirectoryInfo(folder);
        var fileInfos   = folderInfo.GetFiles("*.pubxml", SearchOption.AllDirectories).ToList();

        foreach (var fileInfo in fileInfos) {
            var file = new PubXmlFile(fileInfo.FullName);
					
            file.SetVersion(version);
        }
    }

    private static void increaseAssemblyVersion(string folder, string version) {
        var folderInfo  = new DirectoryInfo(folder);
        var fileInfos   = folderInfo.GetFiles("AssemblyInfo.cs", SearchOption.AllDirectories).ToList();

        foreach (var fileInfo in fileInfos) {
            var file = new AssemblyInfoFile(fileInfo.FullName);
					
            file.SetVersion(version);

            file.SetValue("AssemblyProduct", SourceCodeSettings.SolutionName);

            var key = "AssemblyCopyright";

            file.SetValue(key, $"{DateTime.Now.Year} © ixvivia GmbH, Germany");
        }
    }

    private void touchVersionFile(string version) {
        writeVersionFile(version);
    }

    private void writeVersionFile(string version) {
        var path = Path.Combine(SourceCodeSettings.ProjectFolder, "version.txt");

        if (File.Exists(path)) {
            File.Delete(path);
        }

        // The file holds a single line: the namespace and the version separated by a colon, ended
        // by CRLF.
        var content = $"{SourceCodeSettings.Namespace}:{version}\r\n";
			
        File.WriteAllText(path, content);
    }

    private static IEnumerable<string> getAllProjectFoldersReferencing(string name) {
        var all = Directory.GetFiles(SourceCodeSettings.SolutionFolder!, "*.csproj", SearchOption.AllDirectories)
            .Where(filePath => isReferencing(filePath, name))
            .Select(filePath => Path.GetDirectoryName(filePath));

        return all.ToList();
    }

    private static bool isReferencing(string projectFile, string name) {
        var lines = File.ReadLines(projectFile);
			
        return lines.Where(line => line.Contains("<ProjectReference")).Any(line => line.Contains(name));
    }

    /// <summary>
    /// Yields year minus 2020, month, day, and hour*100+minute. Before 10:00 the previous day's
    /// date is used and 24 is added to the hour. At 09:30 the last part is (24+9)*100+30 = 3330
    /// under yesterday's date, which is above the 2359 that day could reach in the evening. At
    /// 14:05 it is 1405 under today's date. The last part never exceeds 3359.
    /// </summary>
    private static string getVersionsnummerFromNow() {
        var now = DateTime.Now;
			
        if (now.Hour < 10) {
            var yesterday = now.AddDays(-1);
					
            return $"{yesterday.Year - 2020}.{yesterday.Month}.{yesterday.Day}.{(24 + now.Hour) * 100 + now.Minute}";
        }
			
        return $"{now.Year - 2020}.{now.Month}.{now.Day}.{now.Hour * 100 + now.Minute}";
    }
		
    #endregion
}
