/*
 * Builds a deployment package for a Windows service from a real git repository. A bare remote and
 * a working copy with branches Main and Dev, Dev one commit ahead, are set up in the database
 * folder. Creating the package must return null, bring Main on the remote up to Dev, and leave the
 * working copy on Dev without build output. It must also store the zipped build as parts that,
 * joined in ordinal order of their names, give a zip containing the service dll. The git helper
 * runs each command in a given folder and fails the test on a non-zero exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.SolutionManager.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.SolutionManager
{
    [Collection("CharisConf")]
    public class PackageTests
    {
        [Fact]
        public void APackageIsBuiltFromTheMergedReleaseBranchAndStoredInParts()
        {
            using var db = new SolutionManagerDatabase();
            var (admin, _) = Gui.Create();
            // Personal and host settings are ensured first, so the root folder for solutions can
            // be pointed at the test's database folder.
            Object.OwnObject<PersönlicheEinstellungenSolutionManager>().PersönlicheEinstellungenSicherstellen(admin);
            var eigene = HostAbhängigeEinstellungenSolutionManager.GetOwn();
            eigene.StammverzeichnisFürLösungen = db.Folder;
            eigene.WriteToDatabase(true);
            var lösung = Lösung.NewObject();
            lösung.Namensraum = "de.ixvivia";
            lösung.Name = "Dienst";
            lösung.WriteToDatabase(true);
            var b = Anwendungsbereitstellung.NewObject();
            b.Lösung = lösung;
            b.Anwendungstyp = AnwendungstypBase.WindowsService;
            b.Projektordner = "Dienst";
            b.GitZweig = "Main";
            b.WriteToDatabase(true);

            // A local repository with its remote: Dev is one commit ahead of Main.
            var projekt = Directory.CreateDirectory(b.Projektpfad).FullName;
            var origin = Path.Combine(db.Folder, "origin.git");
            // The bare remote starts with Main as its default branch.
            git(db.Folder, "init", "--bare", "-b", "Main", origin);
            File.WriteAllText(Path.Combine(projekt, "Dienst.csproj"), "<Project Sdk=\"Microsoft.NET.Sdk\"><PropertyGroup><TargetFramework>net10.0</TargetFramework></PropertyGroup></Project>");
            File.WriteAllText(Path.Combine(projekt, "Dienst.cs"), "public class Dienst { }");
            git(projekt, "init", "-b", "Main");
            git(projekt, "add", ".");
            git(projekt, "commit", "-m", "Dienst");
            git(projekt, "switch", "-c", "Dev");
            File.WriteAllText(Path.Combine(projekt, "Dienst.cs"), "public class Dienst { public const string Version = \"2\"; }");
            git(projekt, "commit", "-am", "Version 2");
            git(projekt, "remote", "add", "origin", origin);
            // Both branches are pushed, so the remote holds Main and Dev with Dev one commit
            // ahead.
            git(projekt, "push", "-u", "origin", "Main", "Dev");

            Assert.Null(b.AnwendungspaketErstellen(admin));

            // Equal commit ids on the remote show that Main was brought up to Dev.
            Assert.Equal(git(origin, "rev-parse", "Dev"), git(origin, "rev-parse", "Main"));
            Assert.Equal("Dev", git(projekt, "branch", "--show-current"));
            Assert.False(Directory.Exists(Path.Combine(projekt, "bin")));
            // Reloaded so the times set while building are read from the database.
            b = Anwendungsbereitstellung.ObjectById(b.Id);
            Assert.NotNull(b.AnwendungspaketErstelltAm);
            Assert.Null(b.AnwendungspaketInstalliertAm);
            var paket = new MemoryStream();
            // Ordinal order of the part names restores the byte order of the split zip.
            foreach (var teil in b.Anwendungspaketteile.OrderBy(x => x.Bezeichnung, StringComparer.Ordinal))
                paket.Write(teil.Datei.Content);
            paket.Position = 0;
            using var zip = new ZipArchive(paket);
            Assert.Contains(zip.Entries, x => x.FullName == "Dienst.dll");
        }

        /// <summary>
        /// Output is trimmed so results such as commit ids and branch names compare directly;
        /// standard error becomes the assertion message when the command fails.
        /// </summary>
        private static string git(string folder, params string[] args)
        {
            var start = new ProcessStartInfo("git") { WorkingDirectory = folder, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (var arg in args)
                start.ArgumentList.Add(arg);
            // Author and committer are set in the environment, so commits work without any git
            // configuration on the machine.
            start.Environment["GIT_AUTHOR_NAME"] = start.Environment["GIT_COMMITTER_NAME"] = "Test";
            start.Environment["GIT_AUTHOR_EMAIL"] = start.Environment["GIT_COMMITTER_EMAIL"] = "test@example.org";
            using var process = Process.Start(start);
            var output = process.StandardOutput.ReadToEnd().Trim();
            var error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            Assert.True(process.ExitCode == 0, error);
            return output;
        }
    }
}
