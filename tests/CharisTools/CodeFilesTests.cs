/*
 * Tests that one four-part version number is stamped into a NuGet manifest, a publish profile, a
 * project file and an AssemblyInfo file. The versions are checked by reading them back through new
 * instances and by comparing whole file text. Each file is written by a small local helper into a
 * GUID-named temp folder.
 */
using System;
using System.IO;
using de.ixvivia.Charis.Tools.CodeFiles;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    public class CodeFilesTests
    {
        [Fact]
        public void VersionIsStampedIntoManifestPubXmlProjectAndAssemblyInfo()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // Writes the content to the named file in the temp folder and returns its path.
            string write(string name, string content)
            {
                var path = Path.Combine(folder, name);
                File.WriteAllText(path, content);
                return path;
            }

            var nuspec = write("Shop.nuspec", "<package><metadata><id>Shop</id><version>1.0.0</version></metadata></package>");
            var pubxml = write("Shop.pubxml", "<Project><PropertyGroup><ApplicationRevision>0</ApplicationRevision>"
                + "<ApplicationVersion>1.0.0.0</ApplicationVersion><MinimumRequiredVersion>1.0.0.0</MinimumRequiredVersion></PropertyGroup></Project>");
            var csproj = write("Shop.csproj", "<Project><PropertyGroup><Version>1.0.0</Version><FileVersion>1.0.0.0</FileVersion></PropertyGroup></Project>");
            // The first line is a commented-out AssemblyVersion. The expected text keeps it as
            // "1.0.*", so the stamping changes attribute lines only, not comments.
            var assemblyInfo = write("AssemblyInfo.cs", "// [assembly: AssemblyVersion(\"1.0.*\")]\n[assembly: AssemblyVersion(\"1.0.0.0\")]\n"
                + "[assembly: AssemblyFileVersion(\"1.0.0.0\")]\n[assembly: AssemblyProduct(\"Old\")]\n");

            new NuGetManifestFile(nuspec).SetVersion("5.3.14.1530");
            new PubXmlFile(pubxml).SetVersion("5.3.14.1530");
            new CsProjFile(csproj).SetVersion("5.3.14.1530");
            var info = new AssemblyInfoFile(assemblyInfo);
            info.SetVersion("5.3.14.1530");
            info.SetValue("AssemblyProduct", "Shop");

            // A new instance reads the file again, so the check sees what was saved, not what is
            // held in memory.
            Assert.Equal("5.3.14.1530", new NuGetManifestFile(nuspec).GetVersion());
            Assert.Equal("5.3.14.1530", new PubXmlFile(pubxml).GetVersion());
            // The publish profile's revision is the version's last part: 5.3.14.1530 gives 1530.
            Assert.Equal("1530", new PubXmlFile(pubxml).GetContentInTag("ApplicationRevision"));
            // The minimum required version is raised to the full new version as well.
            Assert.Equal("5.3.14.1530", new PubXmlFile(pubxml).GetContentInTag("MinimumRequiredVersion"));
            // Compared as whole text: both Version and FileVersion get the four-part version, and
            // nothing else in the file changes.
            Assert.Equal("<Project><PropertyGroup><Version>5.3.14.1530</Version><FileVersion>5.3.14.1530</FileVersion></PropertyGroup></Project>",
                File.ReadAllText(csproj));
            Assert.Equal("// [assembly: AssemblyVersion(\"1.0.*\")]\n[assembly: AssemblyVersion(\"5.3.14.1530\")]\n"
                + "[assembly: AssemblyFileVersion(\"5.3.14.1530\")]\n[assembly: AssemblyProduct(\"Shop\")]\n", File.ReadAllText(assemblyInfo));
            Directory.Delete(folder, true);
        }
    }
}
