using System.Xml.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects;

/// <summary>
/// Source code file management for Charis DataObject projects.
/// Provides utilities for managing files after source code generation.
/// </summary>
/// <remarks>
/// After generating code, these methods manage the project file content:
/// <list type="bullet">
///   <item>Remove files from project (when regenerating)</item>
///   <item>Add files to project (when generating new files)</item>
/// </list>
/// </remarks>
public static class CodeGenrator
{
    /// <summary>
    /// Removes a file from the project's Compile ItemGroup.
    /// </summary>
    /// <param name="relativePathToFile">Relative path to the file.</param>
    public static void RemoveFileFromProject(string relativePathToFile)
    {
        try
        {
            // Each call loads and saves the project file separately, so a batch of changes
            // rewrites it once per file.
            XDocument document = XDocument.Load(SourceCodeSettings.ProjectFile);
            XElement? root = document.Root;

            if (root == null)
                throw new ProjectFileUnexpectedFormat(SourceCodeSettings.ProjectFile);

            // SDK-style projects don't need explicit file entries
            if (root.Attributes().FirstOrDefault(x => "Sdk".Equals(x.Name.LocalName)) != null)
                return;

            // Find the element to remove
            XElement? referenceElement = root.Descendants().FirstOrDefault(x =>
                x.Name.LocalName.Equals("Compile")
                && x.Attributes().Any(a => a.Value.Equals(relativePathToFile)));

            if (referenceElement == null) return;

            referenceElement.Remove();
            document.Save(SourceCodeSettings.ProjectFile);
        }
        catch (Exception)
        {
            // Errors, including an empty root, are logged as a warning and swallowed. Callers
            // cannot tell whether the project changed.
            Tracing.Log.Warning(
                $"file {relativePathToFile} could not be removed from project");
        }
    }

    /// <summary>
    /// Ensures a file is included in the project's Compile ItemGroup.
    /// </summary>
    /// <param name="relativePathToFile">Relative path to the file.</param>
    public static void AssureFileIncludedProject(string relativePathToFile)
    {
        try
        {
            XDocument document = XDocument.Load(SourceCodeSettings.ProjectFile);
            XElement? root = document.Root;

            if (root == null)
                throw new ProjectFileUnexpectedFormat(SourceCodeSettings.ProjectFile);

            // SDK-style projects don't need explicit file entries
            if (root.Attributes().FirstOrDefault(x => "Sdk".Equals(x.Name.LocalName)) != null)
                return;

            // New elements take the root's default namespace. Classic MSBuild files use the
            // msbuild namespace, and elements without it would not be recognised.
            XNamespace ns = root.GetDefaultNamespace();
            XElement itemGroup = new(ns + "ItemGroup");
            XElement fileElement = new(ns + "Compile");

            // Check if already present
            XElement? referenceElement = root.Descendants().FirstOrDefault(x =>
                x.Name.LocalName.Equals("Compile")
                && x.Attributes().Any(a => a.Value.Equals(relativePathToFile)));

            if (referenceElement != null) return;

            fileElement.Add(new XAttribute("Include", relativePathToFile));
            itemGroup.Add(fileElement);
            // Every added file gets its own new ItemGroup at the end of the project instead of
            // joining an existing one.
            root.Add(itemGroup);
            document.Save(SourceCodeSettings.ProjectFile);
        }
        catch (Exception)
        {
            // Failures are only logged, so a missing include shows up later as a build error.
            Tracing.Log.Warning(
                $"file {relativePathToFile} could not be added to project");
        }
    }
}
