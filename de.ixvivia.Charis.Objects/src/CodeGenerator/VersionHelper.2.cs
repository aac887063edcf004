/*
 * Stamps a time-based version number into the solution's files and reports progress to an optional
 * BackgroundWorker. Each public method advances the step counter by one and reports it as a
 * percentage of maxGenerateSteps. It returns the new counter for the caller to pass on.
 * TouchVersionFile only rewrites version.txt. IncreaseVersion also writes the version into every
 * AssemblyInfo.cs, .csproj and .pubxml under the solution folder. It does the same for
 * AssemblyInfo.cs files in projects whose references name the namespace. Paths and names come from
 * SourceCodeSettings.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Tools.CodeFiles;
using Humanizer;

namespace de.ixvivia.Charis.Objects.CodeGenerator
{
    public class VersionHelper
    {
        private readonly System.ComponentModel.BackgroundWorker worker;
        private readonly int maxGenerateSteps;
        private int currentGenerateStep;

        public VersionHelper(System.ComponentModel.BackgroundWorker worker, int maxGenerateSteps, int currentGenerateStep)
        {
            this.worker = worker;
            this.maxGenerateSteps = maxGenerateSteps;
            this.currentGenerateStep = currentGenerateStep;
        }

        public int TouchVersionFile()
        {
            // Post-increment reports before counting: with step 3 of 10, the percentage comes from
            // 3 and 10 and the method returns 4.
            worker?.ReportProgress(currentGenerateStep++.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");

            var version = getVersionsnummerFromNow();
            touchVersionFile(version);

            return currentGenerateStep;
        }

        public int IncreaseVersion()
        {
            worker?.ReportProgress(currentGenerateStep++.PercentageFrom(maxGenerateSteps), System.Reflection.MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");

            var version = getVersionsnummerFromNow();
            writeVersionFile(version);
            increaseAssemblyVersion(version);
            increaseProjectVersion(version);
            increasePublishVersion(version);
            increaseReferencingAssemblyVersions(version);

            return currentGenerateStep;
        }

        private static void increaseAssemblyVersion(string version)
        {
            increaseAssemblyVersion(SourceCodeSettings.SolutionFolder, version);
        }

        private static void increaseProjectVersion(string version)
        {
            increaseProjectVersion(SourceCodeSettings.SolutionFolder, version);
        }

        private static void increasePublishVersion(string version)
        {
            increasePublishXmlVersion(SourceCodeSettings.SolutionFolder, version);
        }

        private static void increaseReferencingAssemblyVersions(string version)
        {
            // A project counts when any of its ProjectReference lines contains the namespace text.
            foreach (var folder in getAllProjectFoldersReferencing(SourceCodeSettings.Namespace))
            {
                increaseAssemblyVersion(folder, version);
            }
        }

        private static void increaseProjectVersion(string folder, string version)
        {
            var projectFiles = new DirectoryInfo(folder).GetFiles("*.csproj", SearchOption.AllDirectories).ToList();
            foreach (var projectFile in projectFiles)
            {
                var csProj = new CsProjFile(projectFile.FullName);
                csProj.SetVersion(version);
            }
        }

        private static void increasePublishXmlVersion(string folder, string version)
        {
            var projectFiles = new DirectoryInfo(folder).GetFiles("*.pubxml", SearchOption.AllDirectories).ToList();
            foreach (var projectFile in projectFiles)
            {
                var pubXml = new PubXmlFile(projectFile.FullName);
                pubXml.SetVersion(version);
            }
        }

        private static void increaseAssemblyVersion(string folder, string version)
        {
            var assemblyInfoFiles = new DirectoryInfo(folder).GetFiles("AssemblyInfo.cs", SearchOption.AllDirectories).ToList();
            foreach (var assemblyInfoFile in assemblyInfoFiles)
            {
                var assemblyInfo = new AssemblyInfoFile(assemblyInfoFile.FullName);
                assemblyInfo.SetVersion(version);
                assemblyInfo.SetValue("AssemblyProduct", SourceCodeSettings.SolutionName);
                assemblyInfo.SetValue("AssemblyCopyright", $"{DateTime.Now.Year} © ixvivia GmbH, Germany");
            }
        }

        private void touchVersionFile(string version)
        {
            writeVersionFile(version);
        }

        private void writeVersionFile(string version)
        {
            // Any old file is deleted, then the file is written as the namespace, a colon and the
            // version.
            var versionFilePath = System.IO.Path.Combine(SourceCodeSettings.ProjectFolder, "version.txt");
            if (File.Exists(versionFilePath))
            {
                File.Delete(versionFilePath);
            }

            string content = $"{SourceCodeSettings.Namespace}:{version}";
            File.WriteAllText(versionFilePath, content);
        }

        private static IEnumerable<string> getAllProjectFoldersReferencing(string name)
        {
            var files = System.IO.Directory.GetFiles(SourceCodeSettings.SolutionFolder, "*.csproj", SearchOption.AllDirectories)
                .Where(filePath => isReferencing(filePath, name))
                .Select(filePath => System.IO.Path.GetDirectoryName(filePath))
                .ToList();
            return files;
        }

        private static bool isReferencing(string projectFile, string name)
        {
            // Only lines containing <ProjectReference are searched, with a case-sensitive
            // substring match.
            var result = File.ReadLines(projectFile).Where(line => line.Contains("<ProjectReference")).Any(line => line.Contains(name));
            return result;
        }

        /// <summary>
        /// Times before 10:00 count toward the previous day. At 09:05 hotfix is the day of month
        /// minus one and build is (24 + 9) * 100 + 5 = 3305. At 15:30 the day is kept and build is
        /// 1530. On the first of a month before 10:00 this gives hotfix 0.
        /// </summary>
        private static string getVersionsnummerFromNow()
        {
            var now = System.DateTime.Now;
            var major = now.Year - 2020;
            var minor = now.Month;
            var hotfix = now.Hour < 10 ? now.Day - 1 : now.Day;
            var build = now.Hour < 10 ? (24 + now.Hour) * 100 + now.Minute : now.Hour * 100 + now.Minute;
            var version = $"{major}.{minor}.{hotfix}.{build}";
            return version;
        }
    }
}
